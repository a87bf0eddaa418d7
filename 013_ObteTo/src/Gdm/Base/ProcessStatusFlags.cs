/*
 * Bit flag form of process status, so several states can be held at once; names mostly match
 * ProcessStatus but the values differ.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Combinable status flags of a process.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("94C8A439-6961-454D-B63D-3FD0EF13F825")]
  public enum ProcessStatusFlags
  {
    None = 0,
    Waiting = 1,
    Ready = 2,
    Running = 4,
    Success = 8,
    Warning = 16,
    Failed = 32,
    Skipped = 64,
    /// <summary>
    /// Valid and Plausible have no ProcessStatus counterpart; bits 512 to 524288 are unused before
    /// Started.
    /// </summary>
    Valid = 128,
    Plausible = 256,
    Started = 1048576,
    Paused = 2097152,
    Completed = 4194304,
    Shield = 8388608,
    Idle = 16777216,
    Busy = 33554432,
    Canceled = 67108864
  }
}
