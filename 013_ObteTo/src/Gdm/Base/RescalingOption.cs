using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Options applied when rescaling values.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("55600204-7D74-4e6b-9550-58544EBF2BBE")]
  public enum RescalingOption
  {
    /// <summary>
    /// Flags enum. None applies no rescaling options.
    /// </summary>
    None = 0,
    /// <summary>
    /// Skips missing values while rescaling.
    /// </summary>
    IgnoreMissing = 1
  }
}
