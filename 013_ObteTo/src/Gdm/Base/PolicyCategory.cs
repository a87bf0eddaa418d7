/*
 * Policy categories as bit flags; All, 1023, is the or of all ten categories from Security to
 * MatrixBuilder.
 */
using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Categories of policies.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ComVisible(false)]
  [Flags]
  public enum PolicyCategory
  {
    None = 0,
    Security = 1,
    MetaTypes = 2,
    Models = 4,
    Groups = 8,
    CurveBuilder = 16,
    Workflow = 32,
    ExtendedTypes = 64,
    Features = 128,
    Others = 256,
    MatrixBuilder = 512,
    All = 1023
  }
}
