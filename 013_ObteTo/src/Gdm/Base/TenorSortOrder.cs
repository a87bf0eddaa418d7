using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Orders in which tenors are sorted.
  /// </summary>
  [Serializable]
  [Guid("DB9BB282-E350-4D06-9244-FA86975F36D7")]
  public enum TenorSortOrder
  {
    /// <summary>
    /// None is 0. Default is the separate value 1.
    /// </summary>
    None = 0,
    Default = 1,
    Maturity = 2,
    Clusters = 3,
    Labels = 4
  }
}
