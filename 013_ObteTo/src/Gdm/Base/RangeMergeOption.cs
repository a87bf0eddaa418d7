/*
 * Bit options for merging ranges; no member has the value 0.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Options applied when merging ranges.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("55C2C8E3-A2EB-418E-9AC2-64385A617E57")]
  public enum RangeMergeOption
  {
    Frequency = 1,
    Scale = 2,
    Range = 4,
    Parameters = 8,
    Combine = 16,
    /// <summary>
    /// All (15) leaves out Combine; Default is OnlyIfDefault, the sign bit, or-ed with All.
    /// </summary>
    All = 15,
    OnlyIfDefault = -2147483648,
    Default = -2147483633
  }
}
