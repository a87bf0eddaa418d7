using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Options applied when splitting text.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("4E440026-1D58-4F3B-B518-E451B36F0081")]
  public enum SplitOptions
  {
    /// <summary>
    /// Flags enum. None keeps empty entries.
    /// </summary>
    None = 0,
    /// <summary>
    /// Drops empty entries from the split result.
    /// </summary>
    RemoveEmptyEntries = 1
  }
}
