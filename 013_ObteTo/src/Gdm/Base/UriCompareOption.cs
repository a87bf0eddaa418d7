using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Options applied when comparing Uris.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("6372BF50-1E4A-4957-BCB0-763F405A78A2")]
  public enum UriCompareOption
  {
    /// <summary>
    /// Flags enum. Options combine bitwise when comparing Uris.
    /// </summary>
    None = 0,
    IgnoreCase = 1,
    IgnoreFragments = 2,
    IgnoreParameters = 4,
    /// <summary>
    /// Automatic is a separate bit and can be combined with the explicit options.
    /// </summary>
    Automatic = 8
  }
}
