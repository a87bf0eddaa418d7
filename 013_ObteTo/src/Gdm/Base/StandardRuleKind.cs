/*
 * Kinds of standard recurrence rule; values 1 to 9 run from Secondly to Annually, with Business
 * between Weekly and Monthly.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of standard recurrence rules.
  /// </summary>
  [Serializable]
  [Guid("E39A8A40-D23B-4E32-87AC-9ACF0E50A87C")]
  public enum StandardRuleKind
  {
    Unknown = 0,
    Secondly = 1,
    Minutely = 2,
    Hourly = 3,
    Daily = 4,
    Weekly = 5,
    Business = 6,
    Monthly = 7,
    Quarterly = 8,
    Annually = 9
  }
}
