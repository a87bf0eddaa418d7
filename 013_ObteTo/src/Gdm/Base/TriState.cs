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
    Default = -2,
    /// <summary>
    /// Other names the suite uses: each stands for True, False or Default.
    /// </summary>
    Any = Default,
    Unspecified = Default,
    None = Default,
    UseDefault = Default,
    NotSet = Default,
    Null = Default,
    Undefined = Default,
    Cancel = -3,
    OnlyTrue = True,
    Indeterminate = Default,
    Unchecked = False,
    Checked = True,
    Either = Default,
    Mixed = Default,
    Intermediate = Default,
    No = False,
    IndeterminateFalse = Default,
    Unknown = Default,
    EitherState = Default,
    All = Default,
    ByProfile = -4,
    ByDefault = Default,
    Skip = -5,
    Yes = True,
    Gray = Default,
    Off = False,
    Swung = -6,
    IndeterminateValue = Default,
    Free = -7,
    TriStateUseDefault = Default,
    Auto = Default,
    Inherit = Default,
  }
}
