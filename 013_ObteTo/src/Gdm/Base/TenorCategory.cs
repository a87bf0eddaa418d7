/*
 * Tenor categories as bit flags.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Categories of tenors.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("3B3E2058-4C47-44BD-AA33-FCDB7DCAE4BE")]
  public enum TenorCategory
  {
    None = 0,
    Hours = 1,
    Prompt = 2,
    Days = 4,
    Weeks = 8,
    Months = 16,
    Quarters = 32,
    Seasons = 64,
    Years = 128,
    Others = 16777216,
    /// <summary>
    /// All is Hours through Years plus Others (255 plus 16777216); Expiry, Roll, Composite,
    /// ContinuousContract and Standard, declared after it, are not in All.
    /// </summary>
    All = 16777471,
    Expiry = 256,
    Roll = 512,
    Composite = 1024,
    ContinuousContract = 2048,
    Standard = 4096,
  }
}
