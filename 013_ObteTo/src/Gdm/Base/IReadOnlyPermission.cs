namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read-only interface to the Permission of an object.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyPermission : IReadOnlyUri
  {
    /// <summary>
    /// The Permission of an object.
    /// </summary>
    Permission Permission { get; }
    /// <summary>
    /// The Permission text of an object.
    /// </summary>
    string PermissionText { get; }
    /// <summary>
    /// Checks if IReadOnlyPermission contains a given Permission value.
    /// </summary>
    /// <param name="permission"></param>
    /// <returns></returns>
    bool HasPermission(Permission permission);
  }
}
