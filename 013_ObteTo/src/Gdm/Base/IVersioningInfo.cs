namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Interface for an object that holds versioning information and modifier information.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IVersioningInfo : IId, IReadOnlyId, IModifierInfo
  {
    /// <summary>
    /// Current version of the version information.
    /// </summary>
    int Version { get; set; }
    /// <summary>
    /// Current deployment state of the version information.
    /// </summary>
    DeployState State { get; set; }
  }
}
