using System.Collections;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// The IStatusValues interface implements methods and properties applicable to query status
  /// values. Queries for market data may always return a status value if one is available
  /// whether or not that value is valid. Status values are always doubles and may be defined
  /// using the BaseType BaseType.StatusValue
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IStatusValues
  {
    /// <summary>
    /// Gets or Sets the data values of the object.
    /// </summary>
    double[] Data { get; set; }
    /// <summary>
    /// Gets or Sets the value at the specified index of the object.
    /// </summary>
    double this[int index] { get; set; }
    /// <summary>
    /// Returns the number of elements stored in the object. It does not return the dimensions of the object.
    /// </summary>
    int Size { get; }
    /// <summary>
    /// Returns true if the object contains no data, i.e. all data values are missing or too few data values.
    /// </summary>
    bool IsEmpty();
    /// <summary>
    /// Returns false if the object contains no data, i.e. all data values are missing or too few data values.
    /// </summary>
    bool IsValid();
    /// <summary>
    /// Returns true if the specified value has been assigned missing status.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool IsMissing(double value);

    /// <summary>
    /// Will return an enumerator that iterates through the values of the object. For most objects, only the valid values will be iterated.
    /// </summary>
    /// <returns></returns>
    IEnumerator GetEnumerator();
  }
}
