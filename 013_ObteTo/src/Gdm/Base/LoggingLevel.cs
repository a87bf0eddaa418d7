/*
 * Bit flags for levels of logging detail, combinable with bitwise or.
 */
using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Levels of logging detail.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  [Flags]
  public enum LoggingLevel
  {
    None = 0,
    Critical = 1,
    Error = 2,
    Warning = 4,
    Information = 8,
    Verbose = 16,
    Primary = 32,
    Status = 64,
    /// <summary>
    /// All is 31, Critical through Verbose only; Primary and Status lie outside it.
    /// </summary>
    All = 31
  }
}
