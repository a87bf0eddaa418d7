using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of relative rules.
  /// </summary>
  [Serializable]
  [Guid("B9277EF1-D55E-43EB-8E5D-1DB83DAC44FB")]
  public enum RelativeRuleKind
  {
    /// <summary>
    /// 0 marks a rule kind that has not been determined.
    /// </summary>
    Unknown = 0,
    Prefix = 1,
    Relative = 2,
    Absolute = 3
  }
}
