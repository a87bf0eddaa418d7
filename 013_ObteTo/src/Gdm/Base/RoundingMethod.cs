/*
 * Rounding methods, one value at a time; None is 0, so it is also what an unset field holds.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Methods used to round values.
  /// </summary>
  [Serializable]
  [Guid("6ADE53C6-C554-4FD2-8AEE-80C9FD34D95A")]
  public enum RoundingMethod
  {
    None = 0,
    HalfUp = 1,
    HalfDown = 2,
    HalfEven = 3,
    Up = 4,
    Down = 5,
    Ceiling = 6,
    Floor = 7,
    Quarters = 8,
    Halves = 9
  }
}
