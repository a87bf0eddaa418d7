using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Names of the conversion factors a unit conversion can need (BaseGlobals.GetUnitFactors
  /// yields one property per factor, named after the member).
  /// </summary>
  [Serializable]
  public enum UnitFactor
  {
    EnergyContent = 1,
    TimePeriod = 2,
    TimeFactor = 3,
    Density = 4,
    PowerWeightRatio = 5,
    VendorFactor = 6,
    VendorUnit = 7,
    CustomFactor = 8,
    CustomUnit = 9
  }
}
