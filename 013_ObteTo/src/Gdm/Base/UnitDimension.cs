/*
 * Physical dimensions of units, numbered 1 to 11 with no member for 0, so an unset field holds an
 * unnamed value.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Physical dimensions of units.
  /// </summary>
  [Serializable]
  [Guid("C5F42BA2-E957-4e4f-9757-4E07D4FEE119")]
  public enum UnitDimension
  {
    Energy = 1,
    Mass = 2,
    Power = 3,
    Speed = 4,
    Volume = 5,
    Length = 6,
    Angle = 7,
    Temperature = 8,
    Pressure = 9,
    Frequency = 10,
    Other = 11
  }
}
