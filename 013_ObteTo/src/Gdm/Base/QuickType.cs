/*
 * Quick lookup lists as bit flags, so one request can ask for several lists by or-ing them.
 */
using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of quick lookup types.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ComVisible(false)]
  [Flags]
  public enum QuickType
  {
    None = 0,
    Categories = 1,
    Resources = 2,
    CurrencyProviders = 4,
    Currencies = 8,
    /// <summary>
    /// Bit 16 has no member, so TimeZones follows Currencies at 32.
    /// </summary>
    TimeZones = 32,
    UnitDimensions = 64,
    VersionTypes = 128,
    PeriodCodes = 256,
    ForwardCurrencyProviders = 512,
    DataContents = 1024,
    DataContentSets = 2048,
    DatasetPackages = 4096,
    DataContentFiles = 8192,
    ForwardContracts = 16384,
    Commodities = 32768,
    Products = 65536,
    MarketBasis = 131072,
    Suppliers = 262144,
    Sources = 524288,
    Preference = 1048576,
    SettingStore = 2097152,
    SettingItem = 4194304,
    Column = 8388608,
    FuelTypes = 16777216,
    CImporterType = 33554432,
    OutageNameContract = 67108864,
    /// <summary>
    /// All is 1048559: every bit from Categories to Sources, minus the unused 16; Preference and
    /// the bits above it are not included.
    /// </summary>
    All = 1048559
  }
}
