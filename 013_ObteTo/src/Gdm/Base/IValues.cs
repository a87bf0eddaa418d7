using System.Collections;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Defines methods and properties applicable to an indexed set of typed values.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IValues<T>
  {
    /// <summary>
    /// Gets or Sets the data values of the object.
    /// </summary>
    T[] Data { get; set; }
    /// <summary>
    /// Gets or Sets the value at the specified index of the object.
    /// </summary>
    T this[int index] { get; set; }
    /// <summary>
    /// Returns the number of elements stored in the object.
    /// </summary>
    int Size { get; }
    /// <summary>
    /// Returns true if the object contains no data.
    /// </summary>
    bool IsEmpty();
    /// <summary>
    /// Returns false if the object contains no data.
    /// </summary>
    bool IsValid();
    /// <summary>
    /// Returns true if the specified value has been assigned missing status.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool IsMissing(T value);

    /// <summary>
    /// Returns an enumerator that iterates through the values of the object.
    /// </summary>
    /// <returns></returns>
    IEnumerator GetEnumerator();
  }
}
