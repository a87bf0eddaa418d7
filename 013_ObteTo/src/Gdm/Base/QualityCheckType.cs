/*
 * Kinds of quality check, one value at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of quality checks.
  /// </summary>
  [Serializable]
  [Guid("D0C06C71-70C6-417E-87F1-CB0C3126F6A4")]
  public enum QualityCheckType
  {
    /// <summary>
    /// Unspecified is -1, so a field left at default(QualityCheckType) reads as PreUpdate, not
    /// Unspecified.
    /// </summary>
    Unspecified = -1,
    PreUpdate = 0,
    PostUpdate = 1,
    Derivation = 2,
    Integration = 3,
    Manual = 4,
    Alert = 5,
    Approve = 6,
    MultiSource = 7,
    PreUpdateProperty = 8,
    PostUpdateProperty = 9
  }
}
