/*
 * Declares the Gdm layer's shared option sets, error codes and constants. Most enums here are flag
 * sets whose members are single bits combined with bitwise OR. A few are plain enumerations whose
 * values are exclusive choices, and a static class holds string, id and input constants. Several
 * flag enums give one bit more than one name, so those names are interchangeable and cannot be
 * told apart at run time. Nothing here holds state or logic, so renumbering a member changes the
 * meaning of any value already stored or combined with it.
 */
namespace ObteTo.Gdm{[System.Flags()]
public enum ActionOption : int {
        None = 0,
    
    Clickable = 1,
    
    DoubleClickable = 2,
    
    Configurable = 4,
    
    Toggleable = 8,
    
    /// <summary>
    /// Bit 30, well above the low action bits, so it can be added to any combination of them
    /// without overlap.
    /// </summary>
    Disabled = 1073741824,
    
    /// <summary>
    /// Bit 31 of an int is the sign bit, so any ActionOption with Selected set is negative; test it
    /// with a mask or HasFlag, never by comparing with zero.
    /// </summary>
    Selected = -2147483648,
}

/// <summary>
/// Not a flags enum: each value names one host, so 3 is not a combination of 1 and 2.
/// </summary>
public enum AppHostType : int {
        None = 0,
    
    Gdm = 1,
    
    Gdb = 2,
    
    GcbRT = 3,
    
    Excel = 4,
}

/// <summary>
/// Backed by long because its bits run past bit 31, up to bit 44.
/// </summary>
[System.Flags()]
public enum CommandBarControlOption : long {
        None = 0,
    
    BeginGroup = 1,
    
    Enabled = 2,
    
    Checked = 4,
    
    Visible = 8,
    
    DefaultItem = 16,
    
    Toggleable = 32,
    
    Temporary = 64,
    
    Stretched = 128,
    
    RightAlign = 256,
    
    HideCustomize = 512,
    
    Icon = 1024,
    
    Caption = 2048,
    
    Disabled = 4096,
    
    Invisible = 8192,
    
    Wrapped = 16384,
    
    /// <summary>
    /// Default is 8 | 2 = 10, so a control built with it is visible and enabled and nothing else.
    /// </summary>
    Default = Visible | Enabled,
    
    /// <summary>
    /// IconAndCaption is 1024 | 2048 = 3072, two bits; a HasFlag test for it needs both bits set.
    /// </summary>
    IconAndCaption = (Icon | Caption),
    
    ShowPopupBarTip = 32768,
    
    /// <summary>
    /// This and the other members set equal to an existing name reuse that value instead of taking
    /// a new bit, so the two names mean the same bit.
    /// </summary>
    xtpFlagRightAlign = RightAlign,
    
    xtpFlagShowPopupBarTip = ShowPopupBarTip,
    
    xtpOptionNone = None,
    
    xtpOptionBeginGroup = BeginGroup,
    
    NewGroup = BeginGroup,
    
    StartGroup = BeginGroup,
    
    Hidden = Invisible,
    
    /// <summary>The button is drawn with its caption below the icon.</summary>
    TextBelow = 65536,
    
    /// <summary>The control's popup opens to the left.</summary>
    xtpFlagLeftPopup = 131072,
    
    /// <summary>The user cannot move the control while customizing.</summary>
    xtpFlagNoMovable = 262144,
    
    xtpFlagBeginGroup = BeginGroup,
    
    xtpFlagShowCaption = IconAndCaption,
    
    xtpFlagRight = RightAlign,
    
    /// <summary>Keyboard navigation skips the control (the control flag xtpFlagSkipFocus).</summary>
    xtpFlagSkipFocus = 524288,
    
    xtpCommandBarControlOptionByPassKeyboard = xtpFlagSkipFocus,
    
    xtpOptionBeginRowGroup = 1048576,
    
    Tear = 2097152,
    
    Place = 4194304,
    
    Vista = 8388608,
    
    xtpOptionAllowReorder = 16777216,
    
    xtpOptionLeftAlignUnderIconText = 33554432,
    
    xtpOptionShowDropDown = 67108864,
    
    xtpOptionShowOnToolPane = 134217728,
    
    xtpOptionSmallIcon = 268435456,
    
    xtpSplitButtonGroup = 536870912,
    
    DontHide = 1073741824,
    
    /// <summary>
    /// The 1L literal keeps the shift in 64-bit arithmetic; as int, 1 &lt;&lt; 31 would be negative
    /// and, once widened to long, would set every bit from 31 to 63.
    /// </summary>
    Compress = 1L << 31,
    
    /// <summary>
    /// Bits 32 to 44 do not fit in an int, so casting a value of this enum to int drops them.
    /// </summary>
    DynamicToolbarSizing = 1L << 32,
    
    Left = 1L << 33,
    
    ListSelectAll = 1L << 34,
    
    Managed = 1L << 35,
    
    PopupIsColorMenu = 1L << 36,
    
    RadioCheck = 1L << 37,
    
    Select = 1L << 38,
    
    Additional = 1L << 39,
    
    KeepControlsTogether = 1L << 40,
    
    SplitButton = 1L << 41,
    
    SplitButtonPopup = 1L << 42,
    
    CaptionEdited = 1L << 43,
    
    AutomaticShowPopupBar = 1L << 44,
}

[System.Flags()]
public enum CommandBarOption : int {
        None = 0,
    
    NotCustomizable = 1,
    
    Stretched = 2,
    
    HideMenuBar = 4,
    
    FlatToolBar = 8,
    
    HideWrap = 16,
    
    Hidden = 32,
    
    /// <summary>
    /// Default is 2 | 1 = 3: stretched and not customizable.
    /// </summary>
    Default = (Stretched | NotCustomizable),
    
    ShowGrabber = 64,
    
    xtpFlagStretched = Stretched,
    
    xtpFlagShowGrabber = ShowGrabber,
    
    /// <summary>The bar may be dragged off its dock and float.</summary>
    Floating = 128,
    
    /// <summary>
    /// Alias of Floating: both names are the value 128.
    /// </summary>
    Undockable = Floating,
    
    /// <summary>The bar can be closed (hidden) by the user.</summary>
    Hideable = 256,
    
    /// <summary>The bars show tool tips (screen tips) over their buttons; this applies to every bar of the host.</summary>
    ToolTips = 512,
    
    /// <summary>The bar may dock at the left side.</summary>
    DockLeftAllowed = 1024,
    
    /// <summary>The bar may dock at the top.</summary>
    DockTopAllowed = 2048,
    
    Visible = 4096,
    
    VisibleAlways = 8192,
    
    MenuAnimation = 16384,
    
    Popup = 32768,
    
    xtpMenuToolbar = 65536,
    
    AllowMinimize = 131072,
    
    HideFloating = 262144,
    
    Resizable = 524288,
    
    RotateFloating = 1048576,
    
    Tearable = 2097152,
    
    TreeChanges = 4194304,
    
    RightDockable = 8388608,
}

[System.Flags()]
public enum DirectionMethod : int {
        None = 0,
    
    Left = 1,
    
    Up = 2,
    
    Right = 4,
    
    Down = 8,
    
    UpDown = (Up | Down),
    
    LeftRight = (Left | Right),
    
    /// <summary>
    /// All is 1 | 4 | 2 | 8 = 15, every direction bit.
    /// </summary>
    All = ((Left | Right) 
                | (Up | Down)),
}

/// <summary>
/// Plain enumeration, not flags: one editor kind at a time.
/// </summary>
public enum EditorKind : int {
        None = 0,
    
    VB = 1,
    
    CSharp = 2,
    
    Xml = 3,
    
    XmlSchema = 4,
    
    Xslt = 5,
    
    Html = 6,
    
    Text = 7,
    
    Metadata = 8,
}

[System.Flags()]
public enum EditorOption : int {
        None = 0,
    
    DisableCompile = 1,
    
    DisableRun = 2,
    
    DisableTestRun = 4,
    
    ReadOnly = 8,
    
    /// <summary>The formula is taken once it parses, without its test run (021 frmFormula).</summary>
    SkipValidation = 16,
}

[System.Flags()]
public enum FileSaveOption : int {
        None = 0,
    
    Automatic = 1,
    
    Open = 2,
    
    Silent = 4,
}

[System.Flags()]
public enum FormShowOption : int {
        None = 0,
    
    Modeless = 1,
    
    ShowInTaskbar = 2,
    
    AppWindowStyle = 4,
    
    MinimizeBox = 8,
    
    MaximizeBox = 16,
    
    Sizable = 32,
    
    Center = 64,
    
    /// <summary>
    /// SizeBox is 8 | 16 = 24, both caption boxes.
    /// </summary>
    SizeBox = (MinimizeBox | MaximizeBox),
    
    SizableModal = (Sizable | Center),
    
    /// <summary>
    /// SizableNonModal is 32 | 64 | 1 | 8 | 16 = 121: SizableModal plus Modeless and both boxes.
    /// </summary>
    SizableNonModal = (Sizable | Center | Modeless | MinimizeBox | MaximizeBox),
    
    /// <summary>The form opens centred on its owner.</summary>
    OwnerCenter = 128,
    
    InTray = 256,
    
    Readonly = 512,
    
    Reoriented = 1024,
    
    Singleton = 2048,
    
    TopMost = 4096,
    
    StartupLocation = 8192,
    
    NoShowCenter = 16384,
    
    NoShowInTaskbar = 32768,
    
    MdiBringToFront = 65536,
    
    MdiFillMain = 131072,
    
    MdiShowStatus = 262144,
    
    MdiMaximise = 524288,
    
    MdiShowFullPath = 1048576,
}

public static class GdmConstants {
	/// <summary>
	/// Each filter string holds three bracketed ranges followed by single extra characters;
	/// InputFilterCode is InputFilterDBCode with '-' and '.' added.
	/// </summary>
	public const string InputFilterCode = "[A-Z][a-z][0-9]_-.";

    public const string InputFilterDBCode = "[A-Z][a-z][0-9]_";

    public const string InputFilterIdentity = "[A-Z][a-z][0-9] _-.`~!@#$%^*()+={}[]:;\"\'<>,";

    public const string InputFilterPassword = "[A-Z][a-z][0-9] `~!@#$%^*()_+-={}|[]\\:\";\'<>?,./";

    /// <summary>
    /// Same string as InputFilterDBCode.
    /// </summary>
    public const string InputFilterVariable = "[A-Z][a-z][0-9]_";

    /// <summary>
    /// Store names; all ten are distinct strings.
    /// </summary>
    public const string DialogsStore = "Dialogs";

    public const string DataChartStore = "DataCharts";

    public const string WorkspaceStore = "Workspaces";

    public const string SearchFiltersStore = "SearchFilters";

    public const string SeriesActionStore = "SeriesActionScripts";

    public const string VectorActionStore = "VectorActionScripts";

    public const string CurveActionStore = "CurveActionScripts";

    public const string MatrixActionStore = "MatrixActionScripts";

    public const string AggCurveActionStore = "AggCurveActionScripts";

    public const string StructureActionStore = "StructureActionScripts";

    public const int DefaultUnspecifiedId = 0;

    public const string DefaultUnspecifiedText = "";

    /// <summary>
    /// Each special link id pairs with the Text constant of the same stem; the ids run from -2 down
    /// to -7, and -1 is not used.
    /// </summary>
    public const int DefaultNewLinkId = -2;

    public const string DefaultNewLinkText = "<New...>";

    public const int DefaultBrowseLinkId = -3;

    public const string DefaultBrowseLinkText = "<Browse...>";

    public const int DefaultPickLinkId = -4;

    public const string DefaultPickLinkText = "<Pick...>";

    public const int DefaultRuleLinkId = -5;

    public const string DefaultRuleLinkText = "<Rule...>";

    public const int DefaultSearchLinkId = -6;

    public const string DefaultSearchLinkText = "<Search...>";

    public const int DefaultOtherLinkId = -7;

    public const string DefaultOtherLinkText = "<Other...>";

    public const float DefaultDpiX = 96F;

    public const float DefaultDpiY = 96F;

    public const int DefaultExcelUnit = 256;

    /// <summary>
    /// Mouse button values are single bits, so 1 | 4 = 5 means left and middle together.
    /// </summary>
    internal const byte VBLeftButton = 1;
    
    internal const byte VBRightButton = 2;

    internal const byte VBMiddleButton = 4;

    internal const byte VBBeginDrag = 1;
    
    internal const byte VBEndDrag = 2;

    internal const byte VBLeave = 1;

    internal const byte VBEnter = 0;

    internal const byte VBOver = 2;

    internal const byte VBDropEffectCopy = 1;

    internal const byte VBDropEffectNone = 0;

    internal const byte VBDropEffectMove = 2;

    /// <summary>
    /// VBDropEffectScroll is int.MinValue, the sign bit, so unlike the other drop effects it does
    /// not fit a byte and is declared int.
    /// </summary>
    internal const int VBDropEffectScroll = -2147483648;

    /// <summary>
    /// The key masks are bits as well: 2 | 4 = 6 means Ctrl with Alt.
    /// </summary>
    internal const byte VBShiftMask = 1;

    internal const byte VBCtrlMask = 2;

    internal const byte VBAltMask = 4;

    internal const byte VBArrow = 1;
}

/// <summary>
/// Not flags: the codes run contiguously from 0 down to -43, one per failure.
/// </summary>
public enum GenericError : int {
        /// <summary>
        /// Only some members carry a DescriptionAttribute, so text read from that attribute exists
        /// just for them.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Unknown Error")]
    Unknown = 0,
    
    LicenseExpired = -1,
    
    [System.ComponentModel.DescriptionAttribute("Maximum Connections")]
    MaxConnections = -2,
    
    [System.ComponentModel.DescriptionAttribute("Product Access Denied")]
    ProductAccess = -3,
    
    [System.ComponentModel.DescriptionAttribute("User Access Denied")]
    UserAccess = -4,
    
    AccessDenied = -5,
    
    CreateDenied = -6,
    
    UpdateDenied = -7,
    
    DeleteDenied = -8,
    
    DeleteRangeDenied = -9,
    
    ReadDenied = -10,
    
    [System.ComponentModel.DescriptionAttribute("Unknown Data Accessor")]
    UnknownAccessor = -11,
    
    CreateConstraint = -12,
    
    UpdateConstraint = -13,
    
    DeleteConstraint = -14,
    
    [System.ComponentModel.DescriptionAttribute("Multiple Delete Constraint")]
    MultiDeleteConstraint = -15,
    
    CopyDenied = -16,
    
    MoveDenied = -17,
    
    CloneDenied = -18,
    
    ImportDenied = -19,
    
    ExportDenied = -20,
    
    UpdateRangeDenied = -21,
    
    ExecuteDenied = -22,
    
    ExecuteRangeDenied = -23,
    
    ImportRangeDenied = -24,
    
    ExportRangeDenied = -25,
    
    /// <summary>
    /// The description here is "Access Denied", which matches the AccessDenied member's name rather
    /// than this member's own.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Access Denied")]
    CustomDenied = -26,
    
    DataTruncation = -27,
    
    FeatureDenied = -28,
    
    UpdateLocked = -29,
    
    DeleteLocked = -30,
    
    [System.ComponentModel.DescriptionAttribute("Access Denied Not Administrator")]
    AccessDeniedNotAdmin = -31,
    
    RollbackDenied = -32,
    
    [System.ComponentModel.DescriptionAttribute("Approve Denied")]
    AccessApproveDenied = -33,
    
    [System.ComponentModel.DescriptionAttribute("Lock Denied")]
    AccessLockDenied = -34,
    
    BatchStart = -35,
    
    CreateFailed = -36,
    
    DeleteFailed = -37,
    
    UpdateFailed = -38,
    
    ExecuteDelete = -39,
    
    ExecuteNew = -40,
    
    ExecuteUpdate = -41,
    
    InvalidData = -42,
    
    LatestVersionRolledBack = -43,
}

[System.Flags()]
public enum GroupPolicyKind : int {
        /// <summary>
        /// The kinds are bits, so 1 | 2 = 3 means Machine and User together.
        /// </summary>
        None = 0,
    
    Machine = 1,
    
    User = 2,
    
    Preference = 4,
}
}
