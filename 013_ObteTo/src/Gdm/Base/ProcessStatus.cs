/*
 * Status codes of a process, one value at a time; codes run 0 to 7 and then 21 to 27, so 8 to 20
 * name nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Status of a process.
  /// </summary>
  [Serializable]
  [Guid("EB51F35C-96AF-47DE-B3BA-E1A46D639EA3")]
  public enum ProcessStatus
  {
    None = 0,
    Waiting = 1,
    Ready = 2,
    Running = 3,
    Success = 4,
    Warning = 5,
    Failed = 6,
    Skipped = 7,
    Started = 21,
    Paused = 22,
    Completed = 23,
    Shield = 24,
    Idle = 25,
    Busy = 26,
    Canceled = 27
  }
}
