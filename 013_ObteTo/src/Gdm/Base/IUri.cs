namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read/write interface to the Uri of an object.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IUri : IReadOnlyUri
  {
    /// <summary>
    /// The Uri of an object.
    /// </summary>
    new string Uri { get; set; }
  }
}
