using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Formats used to transform exchanged content.
  /// </summary>
  [Serializable]
  [Guid("5C82EA40-EBDB-4e8a-912C-DA8B4137C350")]
  public enum TransformFormat
  {
    /// <summary>
    /// None is 0, which means no format is selected.
    /// </summary>
    None = 0,
    /// <summary>
    /// The Description attribute holds the display text. The member names are the format codes and
    /// are kept as written.
    /// </summary>
    [Description("Meta Types")]
    GDMXGD21 = 10,
    [Description("Models")]
    GDMXGD34 = 20,
    /// <summary>
    /// The values are grouped in bands of ten by area. Related variants take the next number in the
    /// band.
    /// </summary>
    [Description("NormeZa")]
    GDMXGD35 = 21,
    [Description("NormeZa Serialized")]
    GDMXGD36 = 22,
    /// <summary>
    /// 30 and 31 are a base format and its variant.
    /// </summary>
    [Description("Rule Packages")]
    GDMXGD27 = 30,
    [Description("Curve Rules")]
    GDMXGD27A = 31,
    [Description("Curve Scripts")]
    GDMXGD45 = 32,
    /// <summary>
    /// The curve definition formats take 40 to 43.
    /// </summary>
    [Description("Curve Definitions")]
    GDMXGD26 = 40,
    [Description("Curve Definitions RT")]
    GDMXGD26A = 41,
    [Description("Shape Definitions")]
    GDMXGD46 = 42,
    [Description("Curve Groups")]
    GDMXGD50 = 43,
    [Description("Matrix Definitions")]
    GDMXGD28 = 50,
    [Description("Workflows and Jobs")]
    GDMXGD25 = 60,
    [Description("Query Reporting")]
    GDMXGD23 = 70,
    /// <summary>
    /// The batch book of data suppliers (the explorer's export book). Its server format code is
    /// not known here: the member's name is sent as it stands, and its number is one of its own.
    /// </summary>
    [Description("Batch")]
    Batch = 80,
    /// <summary>
    /// The explorer's other exports: data views as a workbook, user data, transforms and aspects
    /// as an archive, saved folders as a workspace. Like Batch, their names are sent as they stand.
    /// </summary>
    [Description("Workbook")]
    Workbook = 81,
    [Description("Archive")]
    Archive = 82,
    [Description("Workspace")]
    Workspace = 83,
    /// <summary>
    /// Security takes 100 and application settings take 300, leaving room between the bands.
    /// </summary>
    [Description("Security Administration")]
    GDMXGD41 = 100,
    [Description("Application Settings")]
    GDMXGDAPP = 300,
    [Description("Setting Stores")]
    SettingStore = 301,
    [Description("Tools")]
    Tool = 302
  }
}
