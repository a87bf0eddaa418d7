/*
 * Kinds of rollover rule, one value at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of rollover rules.
  /// </summary>
  [Serializable]
  [Guid("677CC60F-C07F-41D7-AAEE-0A00745AE533")]
  public enum RolloverRuleKind
  {
    Unknown = 0,
    StartOfMonth = 2,
    DayOfMonth = 3,
    DaysBeforeEOM = 4,
    /// <summary>
    /// EndOfMonth is 1 though declared after the members 2 to 4, so declaration order is not value
    /// order.
    /// </summary>
    EndOfMonth = 1,
    Ordinal = 5,
    EFA = 6,
    Manual = 7
  }
}
