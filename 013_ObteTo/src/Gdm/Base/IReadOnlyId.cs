namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read-only interface to the Id of an object.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyId
  {
    /// <summary>
    /// An unique 32-bit integer value.
    /// </summary>
    int Id { get; }
  }
}
