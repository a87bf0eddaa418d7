using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Options applied to validation criteria.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("D75BB79C-1938-42DD-8E2C-658D0B01DC5F")]
  public enum ValidationCriteriaOption
  {
    /// <summary>
    /// Flags enum. Each option narrows or extends the validation and uses its own bit.
    /// </summary>
    None = 0,
    OnlyDefaults = 1,
    Synchronized = 2,
    CompleteUris = 4,
    OnlyProfiles = 8,
    CurveInputs = 16,
    DatedVersions = 32,
    ModelUris = 64,
    MatrixInputs = 128,
    AliasUris = 256,
    Partial = 512,
    /// <summary>
    /// Range is the highest bit in use. New options start at 2048.
    /// </summary>
    Range = 1024,
    /// <summary>
    /// One result per input uri, in input order (the first option after Range).
    /// </summary>
    UniqueUris = 2048
  }
}
