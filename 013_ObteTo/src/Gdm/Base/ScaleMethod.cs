using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Methods used to aggregate values when scaling.
  /// </summary>
  [Serializable]
  [Guid("3B393357-2276-468c-93B0-1ECF8F610CCE")]
  public enum ScaleMethod
  {
    /// <summary>
    /// Default is 0. None is a separate value, 8.
    /// </summary>
    Default = 0,
    Averaged = 1,
    Summed = 2,
    Beginning = 3,
    End = 4,
    High = 5,
    Low = 6,
    Multiplied = 7,
    /// <summary>
    /// None is 8, not 0, so default(ScaleMethod) is Default rather than None.
    /// </summary>
    None = 8,
    MissingAmounted = 9,
    NonMissingAmounted = 10,
    /// <summary>
    /// And and Or are logical aggregations and are the last two members.
    /// </summary>
    And = 11,
    Or = 12
  }
}
