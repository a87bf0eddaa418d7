using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Methods used to rescale values.
  /// </summary>
  [Serializable]
  [Guid("773C2A87-2471-424D-ABB4-44514AFCCB8F")]
  public enum RescaleMethod
  {
    /// <summary>
    /// First is 0, so it is the default(RescaleMethod) value.
    /// </summary>
    First = 0,
    Last = 1,
    Min = 2,
    Max = 3,
    MinMax = 4
  }
}
