namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read-only interface to the Uri of an object.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyUri
  {
    /// <summary>
    /// A Uri string of an object.
    /// </summary>
    string Uri { get; }
  }
}
