namespace ObteTo.Gcb.API
{

using System;
using System.Runtime.InteropServices;

// Enums

/// <summary>
/// Specifies the approval required for the curve
/// </summary>
[Serializable]
[Guid("9E2220C4-65AC-4021-8F29-B1F38B7BD2C1")]
public enum ApprovalMethod
{
    /// <summary>
    /// Members have no explicit values, so each one's number is its position; inserting or
    /// reordering members changes what stored or COM-marshalled values mean.
    /// </summary>
    None,
    Automatic,
    Manual
}

/// <summary>
/// Specifies the audit action type
/// </summary>
[Serializable]
[Guid("6E8FA1D2-AC94-408A-91A6-B4BC3CD87CEA")]
public enum AuditAction
{
    Update,
    Read,
    Delete,
    Run,
    Configure,
    ManualAction
}

/// <summary>
/// Specifies the audit log type
/// </summary>
[Serializable]
[Guid("F68C23C1-45DE-4012-9323-6406A13DE313")]
public enum AuditLevel
{
    Information,
    Warning,
    Error
}

/// <summary>
/// Specifies the priority for a build
/// </summary>
[Serializable]
[Guid("789C6F8A-C5A1-44E8-A591-5D0B119FA363")]
public enum BuildPriority
{
    /// <summary>
    /// High is 0 and lower priorities are negative, so comparing the underlying numbers ranks High
    /// above Medium above Low.
    /// </summary>
    Low = -2,
    Medium = -1,
    High = 0
}

/// <summary>
/// Specifies the kind of curve folder
/// </summary>
[Flags]
[Serializable]
[Guid("DE66A203-6BE8-4E6F-900D-3B2AD789C830")]
public enum CurveFolderKind
{
    /// <summary>
    /// Bit values let folder kinds be combined; All is 7, the union of Private (1), Shared (2) and
    /// Global (4).
    /// </summary>
    None = 0,
    Private = 1,
    Shared = 2,
    Global = 4,
    /// <summary>
    /// Any new kind must take the next free power of two, and All must be widened to include it.
    /// </summary>
    All = 7
}


/// <summary>
/// Speficies the input type of the curve
/// </summary>
[Serializable]
[Guid("7BCCD7DD-8569-430C-B6F4-B7E9E1A36C7D")]
public enum CurveInputType
{
    ForwardContract,
    ForwardCurve
}

/// <summary>
/// Specifies the rounding method for a curve
/// </summary>
[Serializable]
[Guid("ACAE26EA-52A1-4EA9-A74B-A2D137FBE9E8")]
public enum CurveRoundingMethod
{
    /// <summary>
    /// Members are upper case, so any parsing or formatting by enum name has to keep this exact
    /// spelling.
    /// </summary>
    UNNECESSARY,
    HALF_UP,
    HALF_DOWN,
    HALF_EVEN,
    UP,
    DOWN,
    CEILING,
    FLOOR,
    TO_QUARTERS,
    TO_HALVES
}

/// <summary>
/// Speficies the status of a curve
/// </summary>
[Serializable]
[Guid("19CB0A70-9FF6-4D45-B878-4AB173BC8135")]
public enum CurveStatus
{
    /// <summary>
    /// Unknown is first, so a status that has never been set reads as Unknown.
    /// </summary>
    Unknown,
    Waiting,
    Failed,
    NoData,
    Holiday,
    Timeout,
    Warnings,
    Stale,
    Success
}
/// <summary>
/// Flags used for curve build status.
/// </summary>
[Flags]
[ComVisible(false)]
public enum CurveStatusFlags
{
    /// <summary>
    /// This flags set has one bit per status except Unknown and Timeout, which have no flag.
    /// </summary>
    None = 0,
    /// <summary>
    /// A mask such as Failed | Stale (2 | 32 = 34) selects several statuses together.
    /// </summary>
    Waiting = 1,
    Failed = 2,
    NoData = 4,
    Holiday = 8,
    Warnings = 16,
    Stale = 32,
    Success = 64
}


/// <summary>
/// Specifies the version type for a curve
/// </summary>
[Serializable]
[Guid("3C6CF9C2-632E-4F1B-BD98-8E7C21999765")]
public enum CurveVersionType
{
    /// <summary>
    /// Default version type is AlwaysNewVersion, because it has value 0.
    /// </summary>
    AlwaysNewVersion,
    SingleFinalVersion
}

/// <summary>
/// Specifies the spot/forward preference into which an instrument is converted
/// </summary>
[Serializable]
[Guid("C1FE15B6-CDED-42D3-B39A-7D69F4E5E891")]
public enum DateMatch
{
    Spot,
    NextExpiry,
    PreviousExpiry
}

/// <summary>
/// Specifies the definition type for a model
/// </summary>
[Serializable]
[Guid("E2E1B17F-BCD3-403F-A1B7-C59654D79A16")]
public enum DefinitionType
{
    Simple,
    Rule,
    Custom,
    DirectFormula,
    FormulaPackage
}

/// <summary>
/// Specifies the execution status of a request
/// </summary>
[Serializable]
[Guid("AB784AA5-2FC7-4B55-A7CA-20CA6BC1498C")]
public enum ExecutionStatus
{
    Success,
    RuleErrors,
    Failed,
    Cancelled,
    Timeout
}

/// <summary>
/// Specifies the finaliser used to construct a standard curve
/// </summary>
[Serializable]
[Guid("4D623926-4220-4EEC-94D0-511A5C9FA1D1")]
public enum FinaliserType
{
    Fail,
    Output,
    Manual
}

/// <summary>
/// Specifies the type of frequency for a curve
/// </summary>
[Serializable]
[Guid("8E07EB72-9835-4C49-8A60-BB883846287F")]
public enum FrequencyType
{
    Default,
    Daily,
    Hourly
}


/// <summary>
/// Specifies the normalisation method for a curve
/// </summary>
[Serializable]
[Guid("3E06ECED-E356-4C7C-9156-CCB1722CEF92")]
public enum NormalisationMethod
{
    /// <summary>
    /// None is 0, so an unset normalisation method means no normalisation.
    /// </summary>
    None,
    ArbitrageFree,
    ArbitrageFreeSmoothed
}

/// <summary>
/// Specifies the package content type
/// </summary>
[Serializable]
[Guid("1DF86C22-A818-41BF-B1CA-94956ED366B8")]
public enum PackageContentType
{
    None,
    Rules,
    Functions,
    Imports,
    Formulas
}

/// <summary>
/// Specifies the data type of a parameter
/// </summary>
[Serializable]
[Guid("7AED642F-6AB4-4D24-829C-7A545405A535")]
public enum ParameterType
{
    String,
    Boolean,
    Integer,
    Decimal,
    Date,
    Enumeration,
    StringArray
}

/// <summary>
/// Specifies the quality status of a series value
/// </summary>
[Serializable]
[Guid("42DB1D33-970E-4256-86A1-83D75BBBB1F0")]
public enum QualityStatus
{
    /// <summary>
    /// Unchecked is 0, so a value whose quality was never set reads as Unchecked.
    /// </summary>
    Unchecked,
    Valid,
    Plausible,
    Failed
}

/// <summary>
/// Flags used for series value quality.
/// </summary>
[Flags]
[ComVisible(false)]
public enum QualityStatusFlags
{
    /// <summary>
    /// Each quality status has one bit here, so Valid | Plausible (2 | 4 = 6) matches either.
    /// </summary>
    None = 0,
    Unchecked = 1,
    Valid = 2,
    Plausible = 4,
    Failed = 8
}

/// <summary>
/// Specifies the type of a rule package
/// </summary>
[Serializable]
[Guid("BCB54071-D503-48E6-AC62-43798C969887")]
public enum RulePackageType
{
    CurveConstruction,
    CurvePreConstruction,
    CurvePostConstruction,
    CurveValidation,
    CurveAnalysis,
    TimeSeriesValidation,
    ManualActions,
    System,
    FormulaCurveConstruction
}

/// <summary>
/// Specifies the run type for a run or curve
/// </summary>
[Serializable]
[Guid("C53E3D62-BFDC-4EAF-9BC6-F470BAD8D2BE")]
public enum RunType
{
    /// <summary>
    /// Values are positional: Auto 0, Scheduled 1, Manual 2, Live 3, None 4; None being last means
    /// it is not the default.
    /// </summary>
    Auto,
    Scheduled,
    Manual,

    Live,
    None
}

/// <summary>
/// Specifies the language in which a script is written
/// </summary>
[Serializable]
[Guid("FBCB5316-720A-4A0D-9BCE-ABE01FCCF497")]
public enum ScriptLanguage
{
    Java
}

/// <summary>
/// Specifies the script type
/// </summary>
[Serializable]
[Guid("3C1660E8-282D-4ACE-BFEA-91D7E9FCEEF6")]
public enum ScriptType
{
    CurveConstruction,
    CurvePreConstruction,
    CurvePostConstruction,
    CurveValidation,
    CurveAnalysis,
    ShapeConstruction,
    TimeSeriesValidation,
    ManualActions,
    System,
    FailHandler,
    OutputService
}

/// <summary>
/// Specifies how a shape is built.
/// </summary>
[Serializable]
[Guid("C0A269F9-2B89-483F-9343-2420E322D1CE")]
public enum ShapeBuildType
{
    Manual,
    Script
}

/// <summary>
/// Specifies how shape build jobs are run.
/// </summary>
[Serializable]
[Guid("92A849B9-B4F0-4F1F-8A01-9738B653C354")]
public enum ShapeRunType
{
    Manual,
    Scheduled,
}

/// <summary>
/// Specifies the status value
/// </summary>
[Serializable]
[Guid("D98732F0-5B80-475C-9141-32EEB0885AB6")]
public enum StatusValue
{
    /// <summary>
    /// Success is 0, so a default status value reads as Success, not NotRun.
    /// </summary>
    Success,
    Warning,
    Failure,
    SuccessRebuilt,
    NotRun
}

/// <summary>
/// Specifies the category of a value
/// </summary>
[Serializable]
[Guid("5DEE378C-5D2F-4C14-8B6C-3D487DE04C39")]
public enum ValueCategory
{
    /// <summary>
    /// Unknown is 0 and is the value of an unset category.
    /// </summary>
    Unknown,
    Password,
    Group,
    Model,
    Template,
    Transform,
    Range,
    Calendar,
    DataFile,
    CronRule
}

}
