using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// A Boolean value that can also be left at its default.
  /// </summary>
  [Serializable]
  [Guid("BBA850E4-B84A-49a0-8D95-7F93DEA88D06")]
  public enum TriState
  {
    /// <summary>
    /// False is 0 and True is -1, which follows the COM Boolean convention.
    /// </summary>
    False = 0,
    True = -1,
    /// <summary>
    /// -2 leaves the value to the default, which is distinct from both False and True.
    /// </summary>
    Default = -2
  }
}
