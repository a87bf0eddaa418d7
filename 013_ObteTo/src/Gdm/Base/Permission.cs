/*
 * Access rights as bit flags, one bit per right, plus named combinations.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Access permissions granted on an object.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("3EC4C6EA-ED96-4fc6-B885-2EAA78808069")]
  public enum Permission
  {
    None = 0,
    Read = 1,
    Write = 2,
    Delete = 4,
    Create = 8,
    Execute = 16,
    Correction = 32,
    /// <summary>
    /// Combinations carry extra bits: ReadWrite 35 is Read, Write and Correction; WriteDelete
    /// equals ReadWriteDelete (39) and Export equals ReadExecute (17).
    /// </summary>
    ReadWrite = 35,
    ReadWriteDelete = 39,
    ReadCorrection = 33,
    ReadExecute = 17,
    WriteDelete = 39,
    WriteCreate = 43,
    Export = 17,
    Import = 59,
    FullControl = 63
  }
}
