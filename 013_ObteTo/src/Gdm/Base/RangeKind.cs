using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Shapes of a data range.
  /// </summary>
  [Serializable]
  [Guid("BF987D54-A355-4aec-A512-D307F47AB05C")]
  public enum RangeKind
  {
    None = 0,
    /// <summary>
    /// There is no zero member, so default(RangeKind) is not a named kind.
    /// </summary>
    Series = 1,
    Vector = 2,
    Matrix = 3,
    Curve = 4,
    Cube = 5,
    Structure = 6,
    /// <summary>
    /// Values are stored numerically, so append new shapes rather than renumbering these.
    /// </summary>
    Option = 7
  }
}
