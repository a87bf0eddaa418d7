using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Presence status of a user.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("3B024A19-256B-4895-807D-A27850B21326")]
  public enum PresenceStatus
  {
    /// <summary>
    /// Flags enum, so a user can carry several statuses at once, for example Online|Busy.
    /// </summary>
    None = 0,
    Online = 1,
    Offline = 2,
    Busy = 4,
    Idle = 8,
    Blocked = 16,
    /// <summary>
    /// DoNotDisturb is the highest bit. A new status must take 64 or above.
    /// </summary>
    DoNotDisturb = 32
  }
}
