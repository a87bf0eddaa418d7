/*
 * Kinds of tenor, one value at a time; Default is 0.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of tenors.
  /// </summary>
  [Serializable]
  [Guid("375297FE-266A-49CE-BF3B-6D735D7E6E0C")]
  public enum TenorType
  {
    Default = 0,
    Relative = 1,
    Absolute = 2,
    Maturity = 3,
    Standard = 4,
    /// <summary>
    /// Invalid is -1, outside the 0 to 4 range of the other kinds.
    /// </summary>
    Invalid = -1,
  }
}
