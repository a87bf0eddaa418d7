namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Marks a type whose instances are identified by an id or a uri (see IId and IUri).
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IIdentifier
  {
  }
}
