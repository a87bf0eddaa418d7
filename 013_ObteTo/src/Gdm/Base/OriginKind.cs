/*
 * Codes for the kind of object an item originates from, followed by a separate block of search
 * scopes.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of objects an item can originate from.
  /// </summary>
  [Serializable]
  [Guid("6BEB9FF6-73CA-4cd8-826B-47C7A2B9415C")]
  public enum OriginKind
  {
    /// <summary>
    /// The object kinds are plain codes in groups (0 to 10, 21 to 33, 50 to 60, 83 to 84, 100 to
    /// 102) and are not meant to be or-ed; 22 has no member.
    /// </summary>
    None = 0,
    Model = 1,
    Profile = 2,
    Version = 3,
    Group = 4,
    Curve = 5,
    Matrix = 6,
    Option = 7,
    Tenor = 8,
    MatrixTenor = 9,
    Structure = 10,
    CurveDate = 21,
    CurveVersion = 23,
    TenorVersion = 24,
    MatrixDate = 25,
    MatrixVersion = 26,
    OptionDate = 27,
    OptionVersion = 28,
    OptionTenor = 29,
    OptionTenorVersion = 30,
    MatrixTenorVersion = 31,
    StructureDate = 32,
    StructureVersion = 33,
    TemplateView = 50,
    Template = 51,
    DataSupplier = 52,
    DataContent = 53,
    DataContentSet = 54,
    DataContentFile = 55,
    DataLicense = 56,
    DataPackage = 57,
    DatasetPackage = 58,
    DataOutputFile = 59,
    DataSubscription = 60,
    Event = 83,
    Identity = 84,
    RulePackage = 100,
    CurveDefinition = 101,
    Workflow = 102,
    // Search origins (the search screen's scopes; or-ed for templates)
    Repository = 0x100,
    Uris = 0x200,
    Shared = 0x400,
    Global = 0x800,
    Folder = 0x1000,
    All = 0x2000,
    QuickView = 0x4000,
    LocalTemplates = 0x8000,
    SharedTemplates = 0x10000,
    Data = 0x20000
  }
}
