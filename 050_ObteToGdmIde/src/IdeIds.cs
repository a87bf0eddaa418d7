// The IDE's own command, menu and pane ids: a command that 011 CmdIds holds keeps its number there;
// the rest take numbers of their own from 70000 up (above every CmdIds block), a block of 200 (or 100) per set.
using System;

namespace ObteTo.Gdm.Ide
{
    /// <summary>The data-chart and formula forms' actions (their command-bar and ribbon buttons).</summary>
    public static class ActionIds
    {
        /// <summary>
        /// Being const, these numbers are copied into each calling assembly when it compiles, so a
        /// changed value reaches callers in other assemblies only after they are rebuilt.
        /// </summary>
        public const int AreaCtChart = 70000;
        /// <summary>
        /// Own numbers in this class run from 70000 to 70045 in name order and skip the members
        /// bound to CmdIds, so the next free own number here is 70046.
        /// </summary>
        public const int ArrowCtChart = 70001;
        public const int BarCtChart = 70002;
        public const int BezierCtChart = 70003;
        public const int BubbleCtChart = 70004;
        public const int CandleCtChart = 70005;
        /// <summary>
        /// A member bound to CmdIds has that class's number and so shares its id with every other
        /// member bound to the same entry: Copy equals MenuId.EditCopy and Cb.EditCopy.
        /// </summary>
        public const int Chart = CmdIds.Chart;
        public const int ContourCtChart = 70006;
        public const int Copy = CmdIds.Copy;
        public const int CopyAsPicture = 70007;
        public const int CopyAsTable = 70008;
        public const int Cut = CmdIds.Cut;
        /// <summary>
        /// The four Dock actions all keep CmdIds numbers, so they are the same ids wherever CmdIds'
        /// docking commands are handled.
        /// </summary>
        public const int DockBottom = CmdIds.DockBottom;
        public const int DockLeft = CmdIds.DockLeft;
        public const int DockRight = CmdIds.DockRight;
        public const int DockTop = CmdIds.DockTop;
        public const int DonutCtChart = 70009;
        public const int ExportToCorrectionReport = 70010;
        public const int ExportToExcel = CmdIds.ExportToExcel;
        public const int FastLineCtChart = 70011;
        /// <summary>
        /// FilePrint (70012) and Print (CmdIds.Print) are separate ids, as are FilePrintPreview
        /// (70013) and PrintPreview (70025).
        /// </summary>
        public const int FilePrint = 70012;
        public const int FilePrintPreview = 70013;
        public const int GanttCtChart = 70014;
        public const int Grids = 70015;
        public const int HighLowCtChart = 70016;
        public const int HistogramCtChart = 70017;
        public const int HorizontalBarCtChart = 70018;
        public const int IsoSurfaceCtChart = 70019;
        public const int LineCtChart = 70020;
        public const int Live = 70021;
        public const int Paste = CmdIds.Paste;
        public const int PieCtChart = 70022;
        public const int PointsCtChart = 70023;
        public const int PolarCtChart = 70024;
        public const int Print = CmdIds.Print;
        public const int PrintPreview = 70025;
        public const int PyramidCtChart = 70026;
        public const int RadarCtChart = 70027;
        public const int RangePicker = 70028;
        public const int Redo = CmdIds.Redo;
        public const int Refresh = CmdIds.Refresh;
        public const int Save = CmdIds.Save;
        public const int ScatterCtChart = 70029;
        public const int SelectChartType = 70030;
        public const int ShowChartActions = 70031;
        public const int ShowChartSettings = 70032;
        public const int ShowDataStatus = 70033;
        public const int ShowLabels = 70034;
        public const int ShowLegends = 70035;
        public const int SmithCtChart = 70036;
        public const int SurfaceCtChart = 70037;
        /// <summary>
        /// Toggle3DView and ToggleRotate take 70038 and 70039, between the chart-type ids rather
        /// than in a block of their own.
        /// </summary>
        public const int Toggle3DView = 70038;
        public const int ToggleRotate = 70039;
        public const int TowerCtChart = 70040;
        public const int TriSurfaceCtChart = 70041;
        public const int Undo = CmdIds.Undo;
        public const int VectorCtChart = 70042;
        public const int VerticalBarCtChart = 70043;
        public const int VolumeCtChart = 70044;
        public const int Zoom100 = 70045;
        public const int ZoomIn = CmdIds.ZoomIn;
        public const int ZoomOut = CmdIds.ZoomOut;
    }
    /// <summary>The explorer's and workspace's context-menu commands.</summary>
    public static class CommandIDs
    {
        /// <summary>
        /// Own numbers here start at 70203; 70200 to 70202 hold no member of this class, and the
        /// CmdIds-bound members take no number from the 70200 block.
        /// </summary>
        public const int CmdDesigner = CmdIds.Designer;
        public const int CmdFormula = CmdIds.Formula;
        public const int EditDeselectAll = CmdIds.DeselectAll;
        public const int EditDeselectCol = 70203;
        public const int EditSelAll = CmdIds.SelectAll;
        public const int EditSelCol = 70205;
        public const int FileList = 70206;
        /// <summary>
        /// FileNewCurve is CmdIds.NewCurve, the same id as CmdId.CreateCurve and
        /// IdeDevCmdIds.kIdeDevCreateCurve, so code that keys on the number alone cannot tell the
        /// three apart.
        /// </summary>
        public const int FileNewCurve = CmdIds.NewCurve;
        public const int FileNewDataSetProps = 70208;
        public const int FileNewEquation = 70209;
        public const int FileNewEvent = CmdIds.NewEvent;
        public const int FileNewGroup = CmdIds.NewGroup;
        public const int FileNewIdentity = CmdIds.NewIdentity;
        public const int FileNewMatrix = CmdIds.NewMatrix;
        public const int FileNewModel = CmdIds.NewModel;
        public const int FileNewProfile = CmdIds.NewProfile;
        public const int FileNewSearchGroup = 70216;
        public const int FileNewVersion = CmdIds.NewVersion;
        public const int FileProperties = CmdIds.Properties;
        public const int FileSaveProperties = 70219;
        public const int HelpInfo = 70220;
        public const int Options = CmdIds.Options;
        public const int ScriptNew = 70221;
        public const int SearchClearNotif = 70222;
        public const int ViewColumnsSM = 70223;
        public const int ViewFavorites = 70224;
        public const int ViewFavoritesRef = 70225;
        /// <summary>
        /// ViewRefresh is CmdIds.Refresh, as are ActionIds.Refresh and Cb.ViewRefresh.
        /// </summary>
        public const int ViewRefresh = CmdIds.Refresh;
    }
    /// <summary>The main window's menu and ribbon commands (frmIde); an enum, as frmIde casts it to int.</summary>
    public enum MenuId
    {
        /// <summary>
        /// Every member has an explicit value, so inserting one in name order changes no other
        /// value; own numbers run from 70400 to 70477 with gaps.
        /// </summary>
        ConnectFilesRecent01 = 70400,
        ConnectRegistries = 70401,
        ConnectServers = 70402,
        ConnectServersRecent01 = 70403,
        CreateBatchUpdates = 70404,
        /// <summary>
        /// CreateCSharpScript and CreateVBScript keep their CmdIds numbers, while CreateDashboard,
        /// CreateDataChart and CreateQuery take 70406, 70407 and 70409.
        /// </summary>
        CreateCSharpScript = CmdIds.NewCSharpScript,
        CreateDashboard = 70406,
        CreateDataChart = 70407,
        CreateFormula = CmdIds.NewFormula,
        CreateQuery = 70409,
        CreateVBScript = CmdIds.NewVBScript,
        CreateWorkspace = CmdIds.NewWorkspace,
        Disconnect = CmdIds.Disconnect,
        EditCopy = CmdIds.Copy,
        EditCut = CmdIds.Cut,
        EditPaste = CmdIds.Paste,
        EditRedo = CmdIds.Redo,
        EditSelectAll = CmdIds.SelectAll,
        EditUndo = CmdIds.Undo,
        Exit = CmdIds.Exit,
        ExportLoad = 70418,
        FileClose = CmdIds.Close,
        FileCloseAll = CmdIds.CloseAll,
        FileNew = CmdIds.New,
        FileNew1 = 70422,
        FileOpen = CmdIds.Open,
        FileOpenTransform = CmdIds.OpenTransform,
        /// <summary>
        /// FilePrint equals ActionIds.Print and Cb.Print (all CmdIds.Print), while FilePrintPreview
        /// (70426) differs from ActionIds.FilePrintPreview (70013) and Cb.PrintPreview (70705).
        /// </summary>
        FilePrint = CmdIds.Print,
        FilePrintPreview = 70426,
        FileSaveAll = CmdIds.SaveAll,
        FindNext = CmdIds.FindNext,
        /// <summary>
        /// The FolderClear and FolderShow commands hold consecutive numbers, 70428 to 70436.
        /// </summary>
        FolderClearCtx = 70428,
        FolderClearPlugins = 70429,
        FolderClearResults = 70430,
        FolderClearSaved = 70431,
        FolderClearWork = 70432,
        FolderShowAuto = 70433,
        FolderShowGlobal = 70434,
        FolderShowLocal = 70435,
        FolderShowShared = 70436,
        /// <summary>
        /// The Help entries hold 70437 to 70441, and ImportLoad through ToolsUserPolicies hold
        /// 70442 to 70455, all of them own numbers.
        /// </summary>
        HelpAbout = 70437,
        HelpIndex = 70438,
        HelpLicensing = 70439,
        HelpSearchInfo = 70440,
        HelpSupport = 70441,
        ImportLoad = 70442,
        InsPane = 70443,
        MsgBarServerLicense = 70444,
        PrintPageSetup = 70445,
        SecurityManager = 70446,
        ShowFormulaViewer = 70447,
        ToolsAuditing = 70448,
        ToolsComponents = 70449,
        ToolsExportState = 70450,
        ToolsNotifications = 70451,
        ToolsResetState = 70452,
        ToolsScheduledTasks = 70453,
        ToolsSettings = 70454,
        ToolsUserPolicies = 70455,
        ViewCalViewer = 70456,
        ViewChangePassword = CmdIds.ChangePassword,
        ViewDocViewer = 70458,
        /// <summary>
        /// ViewErrorList, ViewEvents, ViewExplorer and ViewFolders keep CmdIds numbers, while
        /// ViewDocViewer (70458) and ViewFindReplace (70462) take their own.
        /// </summary>
        ViewErrorList = CmdIds.ErrorList,
        ViewEvents = CmdIds.Events,
        ViewExplorer = CmdIds.Explorer,
        ViewFindReplace = 70462,
        ViewFolders = CmdIds.Folders,
        ViewResourceManager = 70464,
        ViewResultsToolBar = CmdIds.ResultsToolbar,
        ViewSearchOptions = CmdIds.SearchOptions,
        ViewStatusBar = CmdIds.StatusBar,
        ViewTaskManager = CmdIds.TaskManager,
        ViewTaskPaneDocked = 70469,
        ViewTaskPaneMinimized = 70470,
        ViewTemplatesManager = CmdIds.TemplatesManager,
        ViewTypesManager = CmdIds.TypesManager,
        /// <summary>
        /// The window-layout commands take 70473 to 70477, the highest own numbers in this enum.
        /// </summary>
        WindowArrangeIcons = 70473,
        WindowCascade = 70474,
        WindowDisplayWindows = 70475,
        WindowTileH = 70476,
        WindowTileV = 70477,
    }
    /// <summary>The explorer's and workspace's command-bar buttons.</summary>
    public static class Cb
    {
        /// <summary>
        /// Own numbers start at 70600 and follow name order, so ChartCmd2 (70615) comes after
        /// ChartCmd19 (70614) and ChartCmd3 is 70626. The id of ChartCmdN therefore cannot be
        /// worked out as a base plus N.
        /// </summary>
        public const int BatchUpdate = 70600;
        public const int ChartAlienCrv = 70601;
        public const int ChartAll = 70602;
        public const int ChartCalc = 70603;
        public const int ChartCmd = 70604;
        public const int ChartCmd10 = 70605;
        public const int ChartCmd11 = 70606;
        public const int ChartCmd12 = 70607;
        public const int ChartCmd13 = 70608;
        public const int ChartCmd14 = 70609;
        public const int ChartCmd15 = 70610;
        public const int ChartCmd16 = 70611;
        public const int ChartCmd17 = 70612;
        public const int ChartCmd18 = 70613;
        public const int ChartCmd19 = 70614;
        public const int ChartCmd2 = 70615;
        public const int ChartCmd20 = 70616;
        public const int ChartCmd21 = 70617;
        public const int ChartCmd22 = 70618;
        public const int ChartCmd23 = 70619;
        public const int ChartCmd24 = 70620;
        public const int ChartCmd25 = 70621;
        public const int ChartCmd26 = 70622;
        public const int ChartCmd27 = 70623;
        public const int ChartCmd28 = 70624;
        public const int ChartCmd29 = 70625;
        public const int ChartCmd3 = 70626;
        public const int ChartCmd30 = 70627;
        public const int ChartCmd31 = 70628;
        public const int ChartCmd32 = 70629;
        public const int ChartCmd4 = 70630;
        public const int ChartCmd5 = 70631;
        public const int ChartCmd6 = 70632;
        public const int ChartCmd7 = 70633;
        public const int ChartCmd8 = 70634;
        public const int ChartCmd9 = 70635;
        public const int ChartCrv = 70636;
        /// <summary>
        /// ChartLink is CmdIds.Link, the only Chart entry bound to CmdIds; ChartList follows at
        /// 70638.
        /// </summary>
        public const int ChartLink = CmdIds.Link;
        public const int ChartList = 70638;
        public const int ClearData = 70639;
        public const int ClearNotifications = 70640;
        public const int CopyToClipboard = 70641;
        public const int DeleteChartItem = 70642;
        public const int DeleteData = 70643;
        public const int DeleteRow = CmdIds.DeleteRow;
        public const int EditClear = CmdIds.Clear;
        public const int EditCopy = CmdIds.Copy;
        public const int EditCut = CmdIds.Cut;
        public const int EditDelete = CmdIds.Delete;
        public const int EditFind = CmdIds.Find;
        /// <summary>
        /// EditFind is CmdIds.Find, while EditFind2 has its own 70649, so the two are distinct
        /// commands by number.
        /// </summary>
        public const int EditFind2 = 70649;
        public const int EditPaste = CmdIds.Paste;
        public const int EditPasteSpecial = 70651;
        public const int EditSelectAll = CmdIds.SelectAll;
        public const int EditSelectNone = 70653;
        public const int EditStop = CmdIds.Stop;
        public const int Export = CmdIds.Export;
        public const int ExportToFile = 70655;
        public const int FileNew = CmdIds.New;
        public const int FileOpen = CmdIds.Open;
        public const int FileSaveAs = CmdIds.SaveAs;
        public const int File_Save = CmdIds.Save;
        /// <summary>
        /// The Folders_ entries bound to CmdIds share ids with like entries elsewhere:
        /// Folders_AddToGroup equals CmdId.ADD_TO_GROUP and CommandIdType.AddToGroup.
        /// </summary>
        public const int Folders_AddToChart = CmdIds.AddToChart;
        public const int Folders_AddToGroup = CmdIds.AddToGroup;
        public const int Folders_AddToWorkspace = CmdIds.AddToWorkspace;
        public const int Folders_ApproveVersion = 70663;
        public const int Folders_Calendar = CmdIds.Calendar;
        public const int Folders_ClneData = 70665;
        public const int Folders_CloneData = 70666;
        public const int Folders_CopyData = 70667;
        /// <summary>
        /// Folders_CreateGroup is CmdIds.NewGroup, the same id as CommandIDs.FileNewGroup, while
        /// Folders_CreateGroup2 takes 70669.
        /// </summary>
        public const int Folders_CreateGroup = CmdIds.NewGroup;
        public const int Folders_CreateGroup2 = 70669;
        public const int Folders_DeleteData = 70670;
        public const int Folders_GoToDataIntern = 70671;
        public const int Folders_GoToDataSource = 70672;
        public const int Folders_GoToDataSourceLocal = 70673;
        public const int Folders_GoToModelHier = 70674;
        public const int Folders_GoToModelInd = 70675;
        public const int Folders_LockCurveDate = 70676;
        public const int Folders_MoveData = 70677;
        public const int Folders_NewCurveDate = CmdIds.NewCurveDate;
        public const int Folders_NewData = 70679;
        public const int Folders_NewIdentity = CmdIds.NewIdentity;
        public const int Folders_NewMatrixDate = CmdIds.NewMatrixDate;
        public const int Folders_NewOption = CmdIds.NewOption;
        public const int Folders_NewProfile = CmdIds.NewProfile;
        public const int Folders_NewVersion = CmdIds.NewVersion;
        public const int Folders_Properties = CmdIds.Properties;
        public const int Folders_RemoveFromWorkspace = 70686;
        public const int Folders_SaveData = 70687;
        public const int Folders_SaveToSavedFolder = 70688;
        /// <summary>
        /// Folders_SendTo_Chart (70689) and Folders_SendTo_Workspace (70690) are separate numbers
        /// from the MenuAliasBook_, MenuModel_ and MenuOption_ SendTo entries (70694 to 70698).
        /// </summary>
        public const int Folders_SendTo_Chart = 70689;
        public const int Folders_SendTo_Workspace = 70690;
        public const int Folders_ShowHierarchyTree = 70691;
        public const int Folders_Update = 70692;
        public const int Folders_VectorFetchData = 70693;
        public const int Import = CmdIds.Import;
        public const int MenuAliasBook_SendTo_Chart = 70694;
        public const int MenuModel_SendTo_Chart = 70695;
        public const int MenuModel_SendTo_Workspace = 70696;
        public const int MenuModel_SendTo_Workspace2 = 70697;
        public const int MenuOption_SendTo_Chart = 70698;
        /// <summary>
        /// The paging commands hold 70699 to 70704 in name order (First, Goto, Last, Next, Prev,
        /// ShowAll), not in page order.
        /// </summary>
        public const int Page_First = 70699;
        public const int Page_Goto = 70700;
        public const int Page_Last = 70701;
        public const int Page_Next = 70702;
        public const int Page_Prev = 70703;
        public const int Page_ShowAll = 70704;
        public const int Print = CmdIds.Print;
        public const int PrintPreview = 70705;
        public const int SearchStop = 70706;
        public const int SearchTypeMulti = 70707;
        public const int SearchTypeSingle = 70708;
        public const int SearchTypeWildcard = 70709;
        public const int SearchType_BookOrFolder = 70710;
        public const int Search_Clear = 70711;
        public const int Search_Go = 70712;
        public const int Search_Select = 70713;
        /// <summary>
        /// The SetViewType entries hold the consecutive numbers 70714 to 70718.
        /// </summary>
        public const int SetViewTypeHierarchy = 70714;
        public const int SetViewTypeModelEditor = 70715;
        public const int SetViewTypeNormal = 70716;
        public const int SetViewTypeOptionEditor = 70717;
        public const int SetViewTypeTermRates = 70718;
        public const int ShowCalendar = 70719;
        public const int Statuses = CmdIds.Statuses;
        public const int Statuses2 = 70720;
        public const int UndockChart = 70721;
        public const int ViewAttributes = 70722;
        public const int ViewCorrectionFactors = 70723;
        public const int ViewDemandAlgo = 70724;
        public const int ViewRefresh = CmdIds.Refresh;
        /// <summary>
        /// WorkspaceClear (70726) is a different id from CmdId.WORKSPACE_CLEAR (70834), though both
        /// are named for clearing the workspace.
        /// </summary>
        public const int WorkspaceClear = 70726;
    }
    /// <summary>The workspace's and folders' commands.</summary>
    public static class CmdId
    {
        /// <summary>
        /// Own numbers here run from 70800 to 70834. Members bound to CmdIds share numbers with the
        /// same entries elsewhere; for example, CreateCurve equals CommandIDs.FileNewCurve.
        /// </summary>
        public const int ADD_TO_GROUP = CmdIds.AddToGroup;
        public const int APPROVE_CURVE_BASKET = 70800;
        public const int APPROVE_SCEN_BASKET_VERSION = 70801;
        public const int ART_ADD = 70802;
        public const int ART_ADD_TO_CHART = CmdIds.AddToChart;
        public const int ART_CONTEXT_VIEW = 70804;
        public const int ART_DELETE = CmdIds.Delete;
        public const int ART_MODEL_SAVE = 70806;
        public const int ART_SAVE_WORKSPACE = CmdIds.SaveWorkspace;
        public const int ART_SECURITY_VIEW = 70808;
        public const int ART_UPDATE = 70809;
        public const int AUDIT_REPORTS = 70810;
        public const int BLOOMBERG_SECS = 70811;
        /// <summary>
        /// COPY_CLIP (70812) is its own number, apart from Cb.CopyToClipboard (70641) and
        /// IdeDevCmdIds.kIdeDevClipboardCopy (71102).
        /// </summary>
        public const int COPY_CLIP = 70812;
        public const int CloneModel = CmdIds.CloneModel;
        public const int CopyModelData = 70813;
        public const int CorrectionList = 70814;
        public const int CorrectionsReport = 70815;
        public const int CreateCurve = CmdIds.NewCurve;
        public const int CreateMatrix = CmdIds.NewMatrix;
        public const int CreateModel = CmdIds.NewModel;
        public const int CreateModelLike = 70819;
        public const int CreateProfile = CmdIds.NewProfile;
        public const int CreateVersion = CmdIds.NewVersion;
        public const int DATA_VIEW = 70822;
        public const int EXPORT_FILE = 70823;
        public const int ModelShowProperties = 70824;
        public const int MoveModelData = 70825;
        /// <summary>
        /// PRINT is CmdIds.Print like MenuId.FilePrint, while PRINT_PREVIEW is 70826.
        /// </summary>
        public const int PRINT = CmdIds.Print;
        public const int PRINT_PREVIEW = 70826;
        public const int PropertiesPane1 = 70827;
        public const int REFERENCES = 70828;
        public const int REFRESH_MODELS = 70829;
        public const int RELATIONSHIPS = CmdIds.Relationships;
        public const int RemoveFromModel = 70830;
        public const int SECURITY_VIEW = 70831;
        public const int VIEW_CAL_BASKET_DETAILS = 70832;
        public const int WORKSPACE_ADD = 70833;
        public const int WORKSPACE_CLEAR = 70834;
    }
    /// <summary>
    /// Docking-pane ids of the IDE's forms: the explorer, workspace and data-chart windows create the
    /// browser as 451, the filters as 452 and the six data charts as 453 (series) to 458 (structures);
    /// the explorer's chart panes go by the same numbers.
    /// </summary>
    public static class PaneId
    {
        /// <summary>
        /// The browser, filters and chart panes use the small fixed ids 451 to 458. The other panes
        /// take 71003, 71004, 71007 and 71010, and QuickFind takes a CmdIds number.
        /// </summary>
        public const int AggregatedCurveDataChart = 456;
        public const int Browser = 451;
        public const int CurveDataChart = 455;
        public const int DataSheetEditor = 71003;
        public const int ErrHeader = 71004;
        public const int MatrixDataChart = 457;
        public const int QuickFind = CmdIds.QuickFind;
        public const int SeriesDataChart = 453;
        public const int SeriesFormulaEditor = 71007;
        public const int StructureDataChart = 458;
        public const int VectorDataChart = 454;
        public const int VectorFormulaEditor = 71010;
        public const int ViewFilters = 452;
        /// <summary>
        /// These six are second names for values above: FolderTreeViewPane is 451 like Browser,
        /// TermStructureChartPane is 453 like SeriesDataChart, and so on to StructureChartPane at
        /// 458. They repeat the numbers as literals instead of referring to the first names, so
        /// changing one name's number leaves its twin unchanged.
        /// </summary>
        public const int FolderTreeViewPane = 451;
        public const int TermStructureChartPane = 453;
        public const int VectorChartPane = 454;
        public const int CurveChartPane = 455;
        public const int AggregatedCurveChartPane = 456;
        public const int MatrixChartPane = 457;
        public const int StructureChartPane = 458;
    }
    /// <summary>The folder manager's model and explorer-view commands.</summary>
    public static class IdeDevCmdIds
    {
        /// <summary>
        /// Own numbers run from 71100 to 71122. The five Create entries bound to CmdIds (Curve,
        /// Matrix, Model, Profile, Version) leave their slots unused, so 71105, 71108, 71109, 71111
        /// and 71115 hold no member here.
        /// </summary>
        public const int kIdeDevChangeCalendar = 71100;
        public const int kIdeDevChangeRelationships = 71101;
        public const int kIdeDevClipboardCopy = 71102;
        public const int kIdeDevClipboardPaste = 71103;
        public const int kIdeDevCopyMenu = 71104;
        public const int kIdeDevCreateCurve = CmdIds.NewCurve;
        public const int kIdeDevCreateExplorerViewMenu = 71106;
        public const int kIdeDevCreateLinkExplorerViewMenu = 71107;
        public const int kIdeDevCreateMatrix = CmdIds.NewMatrix;
        public const int kIdeDevCreateModel = CmdIds.NewModel;
        public const int kIdeDevCreateModelLink = 71110;
        public const int kIdeDevCreateProfile = CmdIds.NewProfile;
        public const int kIdeDevCreatePublishingControllerViewMenu = 71112;
        public const int kIdeDevCreateRepositoryBrowserViewMenu = 71113;
        public const int kIdeDevCreateSystemsModelingViewMenu = 71114;
        public const int kIdeDevCreateVersion = CmdIds.NewVersion;
        public const int kIdeDevDeleteAllModelLink = 71116;
        public const int kIdeDevDeleteModel = 71117;
        public const int kIdeDevDeleteModelLink = 71118;
        public const int kIdeDevEditModel = 71119;
        public const int kIdeDevModelProperty = 71120;
        public const int kIdeDevMoveMenu = 71121;
        public const int kIdeDevRefreshFolder = 71122;
    }
    /// <summary>The model and document property grid's commands (ModelManager).</summary>
    public static class CommandIdType
    {
        public const int AddToGroup = CmdIds.AddToGroup;
        public const int AddToWorkspace = CmdIds.AddToWorkspace;
        /// <summary>
        /// GridAdd and GridDelete take 71200 and 71201, while AddToGroup and AddToWorkspace keep
        /// CmdIds numbers.
        /// </summary>
        public const int GridAdd = 71200;
        public const int GridDelete = 71201;
        /// <summary>
        /// GridOpen, ObjectPrint and ObjectSaveAs copy DataManager's document constants, so they
        /// carry whatever numbers that class defines when this assembly is built.
        /// </summary>
        public const int GridOpen = ObteTo.Gdm.Data.DataManager.DocumentOpen;
        public const int ObjectPrint = ObteTo.Gdm.Data.DataManager.DocumentPrint;
        public const int ObjectSaveAs = ObteTo.Gdm.Data.DataManager.DocumentSaveAs;
    }
    /// <summary>The formula view's commands.</summary>
    public static class IdeCmdId
    {
        /// <summary>
        /// ExecFormula and the Pane and Show entries take 71300 to 71307, while FindNext is
        /// CmdIds.FindNext, the same id as MenuId.FindNext.
        /// </summary>
        public const int ExecFormula = 71300;
        public const int FindNext = CmdIds.FindNext;
        public const int PaneColumn = 71301;
        public const int PaneInsert = 71302;
        public const int PaneLine = 71303;
        public const int ShowErrorList = 71304;
        public const int ShowFindReplace = 71305;
        public const int ShowRange = 71306;
        public const int ShowSearch = 71307;
    }
    /// <summary>The IDE's image ids (tree and list icons) of its own: GlobalResources gives a blank image for an id it lacks.</summary>
    public static class Forms
    {
        /// <summary>
        /// Only DataChart, Workspace and WorkspaceFolderSaved are set explicitly; the members
        /// between count up from DataChart, so DataChartFolderSaved is 71401 and ModelViews is
        /// 71408.
        /// </summary>
        public enum GdmImage
        {
            DataChart = 71400,
            /// <summary>
            /// Inserting a member in this implicit run shifts every later one up by one. A member
            /// added after IoGroup would push ModelViews to 71409, the value WorkspaceFolderSaved
            /// already holds, and the compiler accepts the duplicate.
            /// </summary>
            DataChartFolderSaved,
            IoGroup,
            ModelCategories,
            ModelDetails,
            ModelPackages,
            ModelSuppliers,
            ModelTemplates,
            ModelViews,
            /// <summary>
            /// Workspace takes CmdIds.Workspace, so the member after it needs its explicit value:
            /// left implicit, WorkspaceFolderSaved would be CmdIds.Workspace + 1 instead of 71409.
            /// </summary>
            Workspace = CmdIds.Workspace,
            WorkspaceFolderSaved = 71409,
        }
    }

    /// <summary>The docking panes the explorer reaches by their old names: the same ids as <see cref="PaneId"/>.</summary>
    public enum fpPanes
    {
        /// <summary>
        /// Each member takes its value from PaneId, so casting it to int yields the PaneId number;
        /// for example, (int)fpPanes.UxrBrowser is 451, and editing PaneId moves these values with
        /// it.
        /// </summary>
        UxrAggregatedCurveDataChart = PaneId.AggregatedCurveDataChart,
        UxrBrowser = PaneId.Browser,
        UxrCurveDataChart = PaneId.CurveDataChart,
        UxrMatrixDataChart = PaneId.MatrixDataChart,
        UxrSeriesDataChart = PaneId.SeriesDataChart,
        UxrStructureDataChart = PaneId.StructureDataChart,
        UxrVectorDataChart = PaneId.VectorDataChart,
        UxrViewFilters = PaneId.ViewFilters,
    }

    /// <summary>The search bar's find-by-subject command.</summary>
    public enum fpMenus
    {
        /// <summary>
        /// ShIdeFindSubj is the only member, at 71420.
        /// </summary>
        ShIdeFindSubj = 71420,
    }

    /// <summary>The explorer's menu-notify commands (search navigator box, filter expression box).</summary>
    public static class Act
    {
        /// <summary>
        /// These are int constants, not enum members, so they need no cast where an int id is
        /// expected.
        /// </summary>
        public const int SearchNavigator = 71430;
        public const int FilterExpression = 71431;
    }

    /// <summary>Check-box icons of the report rows (021's lists use CmdIds.Checked/Unchecked the same way).</summary>
    public enum CheckIcon
    {
        /// <summary>
        /// IdeExtensions.SetCheckIcon takes the icon as an int, so a member is passed cast, as in
        /// (int)CheckIcon.ItemChecked. Checked and unchecked keep CmdIds numbers; the disabled pair
        /// takes 71440 and 71441.
        /// </summary>
        ItemChecked = CmdIds.Checked,
        ItemUnchecked = CmdIds.Unchecked,
        ItemCheckedDisabled = 71440,
        ItemUncheckedDisabled = 71441,
    }

    /// <summary>Small row icons of the formula tab.</summary>
    public enum ShellIcon
    {
        /// <summary>
        /// Blank, Info and Plus take 71450 to 71452, while Properties reuses CmdIds.Properties, the
        /// number of CommandIDs.FileProperties and Cb.Folders_Properties.
        /// </summary>
        Blank = 71450,
        Info = 71451,
        Plus = 71452,
        Properties = CmdIds.Properties,
    }

    public enum FileIcon
    {
        VeldeliaFormula = 71460,
        VeldeliaStep = 71461,
    }

    public enum GlobalIcon
    {
        Branch = 71470,
    }

    /// <summary>Ribbon tabs.</summary>
    public enum Tab
    {
        /// <summary>
        /// Tab.Home and StrId.Home are both CmdIds.Home, one as an enum member and one as an int
        /// constant.
        /// </summary>
        Home = CmdIds.Home,
    }

    public static class StrId
    {
        public const int Home = CmdIds.Home;
    }

    public static class Icon2
    {
        /// <summary>
        /// Formula24 is CmdIds.Formula, the same number as CommandIDs.CmdFormula.
        /// </summary>
        public const int Formula24 = CmdIds.Formula;
    }

    public enum IdResIcon
    {
        DeveloperTools = 71480,
    }

    /// <summary>Images of the about box's product and plug-in rows.</summary>
    public enum GlobalImages
    {
        /// <summary>
        /// The dashboard and notifications images keep CmdIds numbers, and the other four take
        /// 71490 to 71493.
        /// </summary>
        CUSTOM_Dashboard = CmdIds.Dashboard,
        CUSTOM_Notifications = CmdIds.Notifications,
        IDE_Application = 71490,
        IDE_DotNetScripting = 71491,
        IDE_Scripting = 71492,
        MISC_ExcelXls = 71493,
    }
}
