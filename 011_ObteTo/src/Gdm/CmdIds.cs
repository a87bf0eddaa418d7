/*
 * Holds numeric command ids as public integer constants, grouped by value into blocks: menus from
 * 300, toolbars from 400, panes from 451, file commands from 500, new-item commands from 599,
 * folders from 701, edit from 751, view from 801, server and search from 900, windows from 1001,
 * help from 1050, then item kinds, charts, scripts, security, icons, wizards, editor and quality
 * ids, with control ids from 34999. The class has no methods and no state, and each id is read as
 * CmdIds.Name. Because each value is a const, it is copied into every assembly that uses it when
 * that assembly is compiled. A changed number therefore reaches a caller only once that caller is
 * rebuilt.
 */
using System;

namespace ObteTo.Gdm {
	/// <summary>
	/// Only public const int fields are declared, and a const is implicitly static, so no instance
	/// is needed to read them. Sealed stops a subclass from adding ids under this type's name. C#
	/// accepts two constants with the same number, but a switch that uses both as case labels fails
	/// to compile, and a Dictionary keyed by id throws on the second Add. A new id therefore has to
	/// be checked by hand against every value below.
	/// </summary>
	public sealed class CmdIds {
		/// <summary>
		/// Ids 1 to 8 are the lowest here apart from Ghost at 0. The white variants repeat the
		/// three styles of 3 to 5 in the same order at 6 to 8, so each white id is its base id plus
		/// three: IxdeviaShadow 4 gives IxdeviaShadowWhite 7.
		/// </summary>
		public const int Gdm = 1;					// <OPTIONAL> recommended not to use this id
		public const int WebService = 2;				// <OPTIONAL> recommended not to use this id
		public const int IxdeviaFlat = 3;				// <OPTIONAL> recommended not to use this id I
		public const int IxdeviaShadow = 4;				// <OPTIONAL> recommended not to use this id II
		public const int Ixdevia3D = 5;					// <OPTIONAL> recommended not to use this id III
		public const int IxdeviaFlatWhite = 6;				// <OPTIONAL> recommended not to use this id I
		public const int IxdeviaShadowWhite = 7;			// <OPTIONAL> recommended not to use this id II
		public const int Ixdevia3DWhite = 8;				// <OPTIONAL> recommended not to use this id III
		/// <summary>
		/// Menu ids run from 300 to 320 with no gap. Adding 100 gives the matching toolbar for
		/// File, Edit, View, Tools and Window, so WindowMenu 304 becomes WindowToolbar 404, but the
		/// rule stops there. SearchMenu 314 plus 100 is 414, which no constant holds, while
		/// SearchToolbar is 406, so a menu-to-toolbar mapping has to name each pair.
		/// </summary>
		public const int FileMenu = 300;
		public const int EditMenu = 301;
		public const int ViewMenu = 302;
		public const int ToolsMenu = 303;				// <OPTIONAL>
		public const int WindowMenu = 304;
		public const int HelpMenu = 305;
		public const int ProjectMenu = 306;				// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int BuildMenu = 307;				// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int DebugMenu = 308;				// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int HomeMenu = 309;                                // <OPTIONAL>
		public const int LayoutMenu = 310;                              // <OPTIONAL>
		public const int DataMenu = 311;                                // <OPTIONAL>
		public const int ServerMenu = 312;                              // <OPTIONAL>
		public const int ResultsMenu = 313;                             // <OPTIONAL>
		public const int SearchMenu = 314;                              // <OPTIONAL>
		public const int CommitMenu = 315;                              // <OPTIONAL>
		public const int PrintMenu = 316;                               // <OPTIONAL>
		public const int ReportMenu = 317;                              // <OPTIONAL>
		public const int WorkspaceMenu = 318;                        // <OPTIONAL>
		public const int PluginsMenu = 319;                             // <OPTIONAL>
		public const int ChartMenu = 320;                               // <OPTIONAL>
		/// <summary>
		/// Toolbar ids take 400 to 408 with no gap. MacroToolbar at 405 has no menu partner, and
		/// Search and Results come in the opposite order from the menu block: SearchToolbar 406 is
		/// before ResultsToolbar 407, while ResultsMenu 313 is before SearchMenu 314.
		/// </summary>
		public const int FileToolbar = 400;
		public const int EditToolbar = 401;
		public const int ViewToolbar = 402;
		public const int ToolsToolbar = 403;				// <OPTIONAL>
		public const int WindowToolbar = 404;				// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int MacroToolbar = 405;				// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int SearchToolbar = 406;                           // <OPTIONAL>
		public const int ResultsToolbar = 407;                          // <OPTIONAL>
		public const int ChartToolbar = 408;				// <OPTIONAL>
		/// <summary>
		/// Pane ids take 451 to 465 with no gap, and nothing here holds 409 to 450, which sets them
		/// apart from the toolbars. FoldersPane sits at 830, outside this run, so a test for 451 to
		/// 465 does not match it or any id from 830 to 852.
		/// </summary>
		public const int BrowserPane = 451;				// <OPTIONAL>, recommended to be less that 256
		public const int FiltersPane = 452;				// <OPTIONAL>, recommended to be less that 256
		public const int SeriesPane = 453;				// <OPTIONAL>, recommended to be less that 256
		public const int VectorsPane = 454;				// <OPTIONAL>, recommended to be less that 256
		public const int CurvesPane = 455;				// <OPTIONAL>, recommended to be less that 256
		public const int AggCurvesPane = 456;                           // <OPTIONAL>, recommended to be less that 256
		public const int MatricesPane = 457;				// <OPTIONAL>, recommended to be less that 256
		public const int StructuresPane = 458;                          // <OPTIONAL>, recommended to be less that 256
		public const int EditorPane = 459;				// <OPTIONAL>, recommended to be less that 256
		public const int MainPane = 460;                                // <OPTIONAL>, recommended to be less that 256
		public const int ClientPane = 461;                              // <OPTIONAL>, recommended to be less that 256
		public const int LeftPane = 462;                                // <OPTIONAL>, recommended to be less that 256
		public const int TopPane = 463;                                 // <OPTIONAL>, recommended to be less that 256
		public const int RightPane = 464;                               // <OPTIONAL>, recommended to be less that 256
		public const int BottomPane = 465;                              // <OPTIONAL>, recommended to be less that 256
		/// <summary>
		/// These five ids are consecutive from 34999 to 35003. With ToolbarListControl they are the
		/// only values here above 4405, so they stand apart from every block the class numbers
		/// itself. No constant lies between 35003 and ToolbarListControl.
		/// </summary>
		public const int ColorSelectorControl = 34999;			// <OPTIONAL> fixed value not to be overriden, reserved by CommandBar-Framework
		public const int WindowListControl = 35000;			// <OPTIONAL> fixed value not to be overriden, reserved by CommandBar-Framework
		public const int CustomizeControl = 35001;			// <OPTIONAL> fixed value not to be overriden, reserved by CommandBar-Framework
		public const int WorkspaceControl = 35002;			// <OPTIONAL> fixed value not to be overriden, reserved by CommandBar-Framework
		public const int RecentFileListControl = 35003;			// <OPTIONAL> fixed value not to be overriden, reserved by CommandBar-Framework
		public const int ToolbarListControl = 59392;			// <OPTIONAL> fixed value not to be overriden
		/// <summary>
		/// File commands fill 500 to 562 with no gap, ending at SaveToFile 562. Nothing holds 563
		/// to 598, and NewOverlay at 599 bounds that room from above, which leaves 36 numbers for
		/// further file ids.
		/// </summary>
		public const int New = 500;
		public const int Open = 501;
		public const int Close = 502;
		public const int Save = 503;
		public const int SaveAs = 504;
		public const int Preview = 505;
		public const int Print = 506;
		public const int PageSetup = 507;
		public const int CopyTo = 508;                                  // <OPTIONAL>
		public const int MoveTo = 509;                                  // <OPTIONAL>
		public const int Export = 510;
		public const int Import = 511;
		public const int Report = 512;
		public const int Excel = 513;
		public const int Exit = 514;
		public const int SaveSnapshots = 515;				// <OPTIONAL>
		public const int Sharing = 516;					// <OPTIONAL>
		public const int AddToWorkspace = 517;				// <OPTIONAL>
		public const int DeleteFromWorkspace = 518;			// <OPTIONAL>
		public const int AddToGroup = 519;				// <OPTIONAL>
		public const int CloneModel = 520;				// <OPTIONAL>
		public const int AddItem = 521;					// <OPTIONAL>
		public const int Browse = 522;					// <OPTIONAL>
		public const int AddToChart = 523;				// <OPTIONAL>
		public const int AddToChartTab = 524;				// <OPTIONAL>
		public const int AddToChartWindow = 525;			// <OPTIONAL>
		public const int AddToWorkspaceWindow = 526;			// <OPTIONAL>
		public const int SaveWorkspace = 527;				// <OPTIONAL>
		public const int SaveDataChart = 528;				// <OPTIONAL>
		public const int SaveWindow = 529;				// <OPTIONAL>
		public const int SaveDashboard = 530;                           // <OPTIONAL>
		public const int SaveExport = 531;				// <OPTIONAL>
		public const int SaveImport = 532;				// <OPTIONAL>
		public const int BatchUpdates = 533;				// <OPTIONAL>
		public const int ReportSmall = 534;				// <OPTIONAL>
		public const int AddToCalendar = 535;				// <OPTIONAL>
		public const int AddToExistingChart = 536;			// <OPTIONAL>
		public const int AddToExistingWorkspace = 537;			// <OPTIONAL>
		public const int Clone = 538;                                   // <OPTIONAL>
		public const int SaveTable = 539;                               // <OPTIONAL>
		public const int Office = 540;                                  // <OPTIONAL>
		public const int SavedItems = 541;                              // <OPTIONAL>
		public const int SavedSettings = 542;                           // <OPTIONAL>
		public const int SavedViews = 543;                              // <OPTIONAL>
		public const int SaveView = 544; 				// <OPTIONAL>
		public const int DeleteSavedView = 545;	                 // <OPTIONAL>
		public const int DeleteRange = 546;	                 // <OPTIONAL>
		public const int EditRange = 547; 				// <OPTIONAL>
		public const int OpenSavedItem = 548; 				// <OPTIONAL>
		public const int CloseAll = 549; 				// <OPTIONAL>
		public const int SaveAll = 550; 				// <OPTIONAL>
		public const int UpdateFile = 551; 				// <OPTIONAL>
		public const int AddReference = 552; 				// <OPTIONAL>
		public const int OpenTransform = 553; 				// <OPTIONAL>
		public const int SaveTransform = 554; 				// <OPTIONAL>
		public const int CloneRulePackage = 555; 			// <OPTIONAL>
		public const int Monitor = 556; 				// <OPTIONAL>
		public const int PrinterSettings = 557; 			// <OPTIONAL>
		public const int ExportToExcel = 558; 				// <OPTIONAL>
		public const int SaveRulePackage = 559;
		public const int Upload = 560;
		public const int AutoSave = 561;
		public const int SaveToFile = 562;				// <OPTIONAL> the data charts' grid copy dialog
		/// <summary>
		/// NewOverlay is the one new-item id below 600; the rest of that group runs from NewItem
		/// 600 to NewPage 663. No fixed offset leads from a New id to the id of the same name
		/// without New. NewModel 603 and Model 1204 are 601 apart, NewProfile 604 and Profile 1206
		/// are 602 apart, and NewUser 612 and User 1603 are 991 apart, so each pairing has to be
		/// written out.
		/// </summary>
		public const int NewOverlay = 599;
		public const int NewItem = 600;
		public const int NewProject = 601;
		public const int NewGroup = 602;
		public const int NewModel = 603;
		public const int NewProfile = 604;
		public const int NewVersion = 605;
		public const int NewEvent = 606;
		public const int NewIdentity = 607;
		public const int NewAction = 608;
		public const int NewTemplate = 609;
		public const int NewPolicy = 610;
		public const int NewPolicyGroup = 611;
		public const int NewUser = 612;
		public const int NewWorkgroup = 613;
		public const int NewAuditPolicy = 614;
		public const int AddModel = 615;			// <OPTIONAL>
		public const int NewPropertyItem = 616;		// <OPTIONAL>
		public const int NewTemplateView = 617;		// <OPTIONAL>
		public const int NewDataResource = 618;
		public const int NewDataSource = 619;
		public const int NewSearch = 620;			// <OPTIONAL>
		public const int NewDynamicGroup = 621;			// <OPTIONAL>
		public const int NewGroupModels = 622;		// <OPTIONAL>
		public const int NewCurve = 623;
		public const int NewCurveDate = 624;
		public const int NewTenor = 625;
		public const int NewCurveVersion = 626;
		public const int NewTenorVersion = 627;
		public const int NewChart = 628;			// <OPTIONAL> due to providing ChartWizard
		/// <summary>
		/// NewWorkspace is 630, two above NewChart at 628. No constant holds 629, so this is the
		/// single break in the run from 600 to 663.
		/// </summary>
		public const int NewWorkspace = 630;				// <OPTIONAL> due to providing WorkspaceWizard
		public const int NewMatrix = 631;
		public const int NewMatrixDate = 632;
		public const int NewMatrixVersion = 633;
		public const int NewOnDate = 634;			// <OPTIONAL>
		public const int NewDataSupplier = 635;
		public const int NewCategories = 636;
		public const int NewCategory = 637;
		public const int NewDataPackage = 638;
		public const int NewDatasetPackage = 639;
		public const int NewRule = 640;
		public const int NewRulePackage = 641;
		public const int NewSetting = 642;			// <OPTIONAL>
		public const int NewLinkedModel = 643;			// <OPTIONAL>
		public const int NewOption = 644;			// <OPTIONAL>
		public const int NewSubscription = 645;			// <OPTIONAL>
		public const int NewDataSubscription = 646;
		public const int NewRange = 647;			// <OPTIONAL>
		public const int NewDataOutputFile = 648;
		public const int NewFile = 649;							// <OPTIONAL>
		public const int NewDataInputFile = 650;
		public const int NewScheduledTask = 651;
		public const int NewAlertGroup = 652;
		public const int NewOptionDate = 653;
		public const int NewOptionVersion = 654;
		public const int NewCompany = 655;
		public const int NewStructure = 656;
		public const int NewStructureDate = 657;
		public const int NewStructureVersion = 658;
		public const int NewFormula = 659;
		public const int NewRuleScript = 660; // <OPTIONAL>
		public const int NewJob = 661;               // <OPTIONAL>
		public const int NewFolder = 662;            // <OPTIONAL>
		public const int NewPage = 663;              // <OPTIONAL>
		/// <summary>
		/// Folder and group ids take 701 to 729 with no gap. Many come as a collection followed by
		/// its single item at the next number: Folders 701 and Folder 702, LocalGroups 707 and
		/// LocalGroup 708 through DynamicGroups 713 and DynamicGroup 714, and Processes 720 and
		/// Process 721. Cloud 727 and CloudHot 728 likewise put the hot form directly after the
		/// plain one.
		/// </summary>
		public const int Folders = 701;
		public const int Folder = 702;
		public const int TrashEmpty = 703;
		public const int TrashFull = 704;
		public const int LevelUp = 705;
		public const int LevelIn = 706;
		public const int LocalGroups = 707;
		public const int LocalGroup = 708;
		public const int SharedGroups = 709;
		public const int SharedGroup = 710;
		public const int GlobalGroups = 711;
		public const int GlobalGroup = 712;
		public const int DynamicGroups = 713;
		public const int DynamicGroup = 714;
        /// <summary>
        /// AutoGroups at 715 has no single-item partner after it, because 716 is already Workspace.
        /// Every number from 701 to 729 is taken, so a new id for this group has to lie outside
        /// that run.
        /// </summary>
        public const int AutoGroups = 715;
		public const int Workspace = 716;
		public const int SearchFolder = 717;
		public const int SavedFolder = 718;
		public const int Plugins = 719;
		public const int Processes = 720;
		public const int Process = 721;
		public const int SettingsFolder = 722;
		public const int CloseFolder = 723;
		public const int OpenFolder = 724;
		public const int FolderSet = 725;
		public const int CloudFolder = 726;
		public const int Cloud = 727;
		public const int CloudHot = 728;
		public const int GoToFolder = 729;           // <OPTIONAL>
		/// <summary>
		/// Edit ids run from 751 to 785 with no gap. Nothing holds 786 to 800, and ActivePanes at
		/// 801 starts the view block.
		/// </summary>
		public const int Undo = 751;
		public const int Redo = 752;
		public const int Cut = 753;
		public const int Copy = 754;
		public const int Paste = 755;
		public const int EditItem = 756;
		public const int DeleteItem = 757;
		public const int OpenEdit = 758;
        /// <summary>
        /// Delete 759 and DeleteItem 757 are separate numbers, as are DeleteAll 765 and
        /// DeleteSelected 774. A test against one of them does not match the others. DeleteRow and
        /// DeleteColumn lie far off at 1847 and 1848.
        /// </summary>
        public const int Delete = 759;					// <OPTIONAL> better use DeleteItem
		public const int SelectAll = 760;				// <OPTIONAL>
		public const int DeselectAll = 761;				// <OPTIONAL>
		public const int InvertSelected = 762;				// <OPTIONAL>
		public const int Replace = 763;					// <OPTIONAL>
		public const int Revert = 764;					// <OPTIONAL>
		public const int DeleteAll = 765;				// <OPTIONAL>
		public const int CopyTable = 766;				// <OPTIONAL>
		public const int CopyUri = 767;					// <OPTIONAL>
		public const int PasteUri = 768;                                // <OPTIONAL>
		public const int SendToBack = 769;                              // <OPTIONAL>
		public const int BringToFront = 770;                            // <OPTIONAL>
		public const int PasteCalendar = 771;                           // <OPTIONAL>
		public const int Rename = 772;					// <OPTIONAL>
		public const int DiscardChanges = 773;				// <OPTIONAL>
		public const int DeleteSelected = 774;				// <OPTIONAL>
		public const int SaveItem = 775;				// <OPTIONAL>
		public const int PrintItem = 776;				// <OPTIONAL>
		public const int FindNext = 777;				// <OPTIONAL>
		public const int FindPrevious = 778;			 	// <OPTIONAL>
		public const int ReplaceAll = 779;			 	// <OPTIONAL>
		public const int EditFile = 780;					// <OPTIONAL>
		public const int EditSetting = 781;					// <OPTIONAL>
		/// <summary>
		/// The data charts' own edit commands take 782 on, past the edit block.
		/// </summary>
		public const int EditCells = 782;				// <OPTIONAL>
		public const int SelectCells = 783;				// <OPTIONAL>
		public const int MoveUp = 784;					// <OPTIONAL>
		public const int MoveDown = 785;				// <OPTIONAL>
		/// <summary>
		/// View ids fill 801 to 811 with no gap, and nothing holds 812 to 829 before FoldersPane at
		/// 830.
		/// </summary>
		public const int ActivePanes = 801;
		public const int Toolbars = 802;
		public const int StatusBar = 803;
		public const int Refresh = 804;					// <OPTIONAL>
		public const int Invert = 805;					// <OPTIONAL>
		public const int DocLabels = 806;				// <OPTIONAL>
		public const int DocLegend = 807;				// <OPTIONAL>
		public const int ViewProperty = 808;				// <OPTIONAL>
		public const int NoConnections = 809;				// <OPTIONAL>
		public const int Rotate = 810;					// <OPTIONAL>
		public const int UnitProperties = 811;				// <OPTIONAL>
		/// <summary>
		/// A second view-related run takes 830 to 852 with no gap. Search 848 and SearchBar 834 are
		/// distinct from the search block at 950 to 981. GoTo 852 is distinct from GoToFolder 729
		/// and from the GoTo ids at 1318 to 1324.
		/// </summary>
		public const int FoldersPane = 830;
		public const int TaskManager = 831;
		public const int Explorer = 832;
		public const int Properties = 833;
		public const int SearchBar = 834;
		public const int History = 835;
		public const int ErrorList = 836;
		public const int ViewCalendar = 837;
		public const int ViewLinks = 838;
		public const int ViewDocument = 839;
		public const int Views = 840;
		public const int ViewErrors = 841;                            // <OPTIONAL>
		public const int Designer = 842;                              // <OPTIONAL>
		public const int Organization = 843;                          // <OPTIONAL>
		public const int Business = 844;                              // <OPTIONAL>
		public const int Team = 845;                                  // <OPTIONAL>
		/// <summary>
		/// Inside CmdIds a simple name is looked up among the class's own members before any using
		/// directive, so Console here hides System.Console, and code written in this class must
		/// spell System.Console out. Convert, Version, Action, Uri, DateTime and Environment below
		/// hide their System types the same way.
		/// </summary>
		public const int Console = 846;                               // <OPTIONAL>
		public const int DataProperties = 847;
		public const int Search = 848;                                // <OPTIONAL>
		public const int RunHistory = 849;                            // <OPTIONAL>
		public const int GoToViews = 850;                             // <OPTIONAL>
		public const int GoToStatuses = 851;                          // <OPTIONAL>
		public const int GoTo = 852;                                 // <OPTIONAL>
		/// <summary>
		/// Server, tool and search ids run from 900 to 981 with no gap. Nothing holds 982 to 1000
		/// before Split at 1001.
		/// </summary>
		public const int Server = 900;
		public const int Servers = 901;
		public const int Connect = 902;
		public const int Options = 903;					// <OPTIONAL>
		public const int Settings = 904;				// <OPTIONAL>
		public const int Functions = 905;
		public const int FunctionCategory = 906;
		public const int FunctionProcedure = 907;
		public const int Analyze = 908;
		public const int Forecast = 909;
		/// <summary>
		/// Inside this class the bare name Convert means 910, not System.Convert.
		/// </summary>
		public const int Convert = 910;
		public const int FunctionReport = 911;
		public const int Scheduler = 912;
		public const int UserAccount = 913;
		public const int ServerRegistrations = 914;
		public const int Disconnect = 915;
		public const int Transform = 916;
		public const int Dashboard = 917;                           // <OPTIONAL>
		public const int FunctionViewer = 918;                      // <OPTIONAL>
		public const int Commodities = 919;                         // <OPTIONAL>
		public const int Markets = 920;                             // <OPTIONAL>
		public const int Relationships = 921;                             // <OPTIONAL>
		/// <summary>
		/// Connection states are spread across the block rather than kept in one run. The server
		/// uses ServerActive 922, ServerError 923, ServerInactive 932 and ServerAlert 947;
		/// WebSocket uses 930, 931, 948 and 949. No fixed step leads from one state to another:
		/// active to inactive is 10 for the server and 1 for WebSocket.
		/// </summary>
		public const int ServerActive = 922;
		public const int ServerError = 923;
        public const int Signal = 924;
		public const int ScheduledTask = 925;                             // <OPTIONAL>
        public const int GenericVersion = 926;                             // <OPTIONAL>
        public const int Deploy = 927;                                     // <OPTIONAL>
		public const int DataLinks = 928;
		public const int Configure = 929;
		public const int WebSocketActive = 930;
		public const int WebSocketInactive = 931;
		public const int ServerInactive = 932;
		public const int ConnectServer = 933;						// <OPTIONAL> NOT USED IN VERSION >= 6.0
		public const int DisconnectServer = 934;					// <OPTIONAL> NOT USED IN VERSION >= 6.0
        public const int DownloadServer = 935;                      // <OPTIONAL>
        public const int ServerOptions = 936;                       // <OPTIONAL>
		public const int SiteMap = 937;
		public const int LiveDataUpdates = 938;
		public const int SystemUpdates = 939;
		public const int ToolKit = 940;						// <OPTIONAL>
		public const int Tools = 941;                      // <OPTIONAL>
		public const int ScheduledTasks = 942;                     // <OPTIONAL>
		public const int CompareVersions = 943;                     // <OPTIONAL>
		public const int Recover = 944;                      // <OPTIONAL>
		public const int Swap = 945;                      // <OPTIONAL>
		public const int Rollback = 946;                      // <OPTIONAL>
		public const int ServerAlert = 947;                      // <OPTIONAL>
		public const int WebSocketAlert = 948;                      // <OPTIONAL>
		public const int WebSocket = 949;                      // <OPTIONAL>
		/// <summary>
		/// Search ids fill 950 to 981. Stop at 953 and the pointer run at 954 to 960 lie inside
		/// that range, so a test for 950 to 981 matches them too.
		/// </summary>
		public const int Find = 950;                      // <OPTIONAL>
		public const int SearchResults = 951;                      // <OPTIONAL>
		public const int SearchExpression = 952;                      // <OPTIONAL>
		public const int Stop = 953;
		/// <summary>
		/// FirstPtr to LastPtr are seven consecutive ids, 954 to 960, in first, previous, fetch,
		/// find-in, label, next and last order. FirstPtr and LastPtr therefore bound the run.
		/// </summary>
		public const int FirstPtr = 954;
		public const int PreviousPtr = 955;
		public const int FetchPtr = 956;
		public const int FindInPtr = 957;
		public const int LabelPtr = 958;
		public const int NextPtr = 959;
		public const int LastPtr = 960;
		public const int FilterResults = 961;                      // <OPTIONAL>
		public const int SearchFor = 962;			// <OPTIONAL>
		public const int SearchBy = 963;                      // <OPTIONAL>
		public const int SearchOptions = 964; // <OPTIONAL>
		public const int SimpleSearch = 965;                      // <OPTIONAL>
		public const int QuickSearch = 966;                      // <OPTIONAL>
		public const int SearchCriteria = 967;                      // <OPTIONAL>
		public const int CustomSearch = 968;                      // <OPTIONAL>
		public const int ClearSearch = 969;                      // <OPTIONAL>
		public const int ClearCriteria = 970;                      // <OPTIONAL>
		public const int SaveSearch = 971;                      // <OPTIONAL>
		public const int StrictMatch = 972;                      // <OPTIONAL>
		public const int SelectedRows = 973;                      // <OPTIONAL>
		public const int SelectedItems = 974;                      // <OPTIONAL>
		/// <summary>
		/// The hot forms keep no fixed offset from their plain ids. PreviousPtrHot 975 is 20 above
		/// PreviousPtr 955, but NextPtrHot 976 is 17 above NextPtr 959, so each pairing must be
		/// written per id.
		/// </summary>
		public const int PreviousPtrHot = 975;                      // <OPTIONAL>
		public const int NextPtrHot = 976;                      // <OPTIONAL>
		public const int ShowAll = 977;                      // <OPTIONAL>
		public const int EditCriteria = 978;                      // <OPTIONAL>
		public const int SearchQuery = 979;                      // <OPTIONAL>
		public const int SearchLens = 980;                      // <OPTIONAL>
		public const int FindGo = 981;                      // <OPTIONAL>
		/// <summary>
		/// Window layout ids fill 1001 to 1012. The four dock sides take 1007 to 1010 in left, top,
		/// right and bottom order, followed by DockTab 1011 and Docking 1012. Nothing holds 1013 to
		/// 1049.
		/// </summary>
		public const int Split = 1001;
		public const int TileHorizontal = 1002;
		public const int TileVertical = 1003;
		public const int Arrange = 1004;
		public const int Cascade = 1005;
		public const int Windows = 1006;
		public const int DockLeft = 1007;
		public const int DockTop = 1008;
		public const int DockRight = 1009;
		public const int DockBottom = 1010;
		public const int DockTab = 1011;
		public const int Docking = 1012;
		/// <summary>
		/// Help ids fill 1050 to 1063 with no gap, and nothing holds 1064 to 1099 before
		/// TypesManager at 1100.
		/// </summary>
		public const int Help = 1050;				// <OPTIONAL> recommended not to be added, WebHelp is used
		public const int HelpTopics = 1051;				// <OPTIONAL> recommended not to be added, HTML is used
		public const int TipOfDay = 1052;				// <OPTIONAL>
		public const int TechnicalSupport = 1053;			// <OPTIONAL>
		public const int ProductLicensing = 1054;			// <OPTIONAL> CARE, License is not a real command but a URI to Contect Windows
		public const int LiveUpdates = 1055;				// <OPTIONAL>
		public const int AppAbout = 1056;				// <OPTIONAL> CARE, dialog is not supported by CommandBar-Framework
		public const int KeywordHelp = 1057;				// <OPTIONAL>
		public const int FindOnline = 1058;				// <OPTIONAL>
		public const int WebLink = 1059;				// <OPTIONAL>
		public const int Community = 1060;				// <OPTIONAL>
		public const int Training = 1061;				// <OPTIONAL>
		public const int Home = 1062;                                   // <OPTIONAL> 
		public const int Star = 1063;                                   // <OPTIONAL> 
		/// <summary>
		/// Type ids mostly come as a collection at one number and its single item at the next, as
		/// with AccessTypes 1101 and AccessType 1102. Through Category 1120 the collection is odd
		/// and the item even. From DataResources 1122 on the parity flips, so an item id is found
		/// as its collection plus one, not by odd or even.
		/// </summary>
		public const int TypesManager = 1100;
		public const int AccessTypes = 1101;
		public const int AccessType = 1102;
		public const int DataTypes = 1103;
		public const int DataType = 1104;
		public const int GroupTypes = 1105;
		public const int GroupType = 1106;
		public const int ModelTypes = 1107;
		public const int ModelType = 1108;
		public const int IdentityTypes = 1109;
		public const int IdentityType = 1110;
		public const int EventTypes = 1111;
		public const int EventType = 1112;
		public const int EventStatusTypes = 1113;
		public const int EventStatusType = 1114;
		/// <summary>
		/// Nothing holds 1117 or 1118, which lie between Unit 1116 and Categories 1119.
		/// </summary>
		public const int Units = 1115;
		public const int Unit = 1116;
		public const int Categories = 1119;
		public const int Category = 1120;
		public const int DataResourceManager = 1121;
		public const int DataResources = 1122;
		public const int DataResource = 1123;
		public const int DataSource = 1124;
		/// <summary>
		/// This block has many holes. Nothing holds 1125 to 1130, 1132, 1138 to 1140, 1143, 1147,
		/// 1150, 1153, 1156, 1159, 1169, 1172 or 1185 to 1199, so a new type id can take one of
		/// those without clashing with any id here.
		/// </summary>
		public const int DataResourceShield = 1131;
		public const int CalendarTypes = 1133;
		public const int CalendarType = 1134;
		public const int ValidateCalendarRule = 1135;
		public const int CalendarRule = 1136;
		public const int Transforms = 1137;                  // <OPTIONAL>
		public const int NotificationEvents = 1141;                     // <OPTIONAL>
		public const int NotificationEvent = 1142;                     // <OPTIONAL>
		public const int SelectionRule = 1144;
		public const int DataSuppliers = 1145;
		public const int DataSupplier = 1146;
		public const int Packages = 1148;
		public const int Package = 1149;
		public const int DataPackages = 1151;
		public const int DataPackage = 1152;
		public const int DatasetPackages = 1154;
		public const int DatasetPackage = 1155;
		public const int LinkTypes = 1157;
		public const int LinkType = 1158;
		public const int ContentManager = 1160;                      // <OPTIONAL>
		public const int ContentWizard = 1161;                      // <OPTIONAL>
		public const int DataSubscriptions = 1162;
		public const int DataSubscription = 1163;
		public const int DataOutputFiles = 1164;
		public const int DataOutputFile = 1165;
		public const int QueryReporting = 1166;                              // <OPTIONAL>
		public const int ReasonTypes = 1167;
		public const int ReasonType = 1168;
		public const int TimeZoneTypes = 1170;
		public const int TimeZoneType = 1171;
		public const int DataInputFiles = 1173;
		public const int DataInputFile = 1174;
	    public const int QualityManager = 1175;		// <OPTIONAL>
	    public const int QualityViewer = 1176;		// <OPTIONAL>
        public const int RuleScripts = 1177;
        public const int RuleScript = 1178;
        /// <summary>
        /// RuleScriptLocked gives the locked form its own id directly after RuleScript 1178.
        /// RulePackageLocked is at 1559 and VersionLocked at 1303, so locked forms follow no shared
        /// offset from their plain ids.
        /// </summary>
        public const int RuleScriptLocked = 1179;
        public const int Jobs = 1180;                // <OPTIONAL>
        public const int Job = 1181;                 // <OPTIONAL>
        public const int Contacts = 1182;            // <OPTIONAL>
        public const int Contact = 1183;             // <OPTIONAL>
		public const int TemplatesManager = 1184;                            // <OPTIONAL>
		/// <summary>
		/// Item ids from 1200 to 1324 run without a gap except at 1263 and 1266. Nothing lies
		/// between Rule 1262 and RulePackages 1264, or between RulePackage 1265 and PropertyVersion
		/// 1267.
		/// </summary>
		public const int ModelVersions = 1200;                      // <OPTIONAL> icon needed by "NewItem" command
		public const int Templates = 1201;
		public const int Template = 1202;
		public const int Models = 1203;
		public const int Model = 1204;
		public const int Profiles = 1205;
		public const int Profile = 1206;
		public const int Versions = 1207;
		/// <summary>
		/// Version hides System.Version inside this class. VersionDefault sits apart at 1233, 25
		/// above Version, not directly after it as a default does in the curve triples.
		/// </summary>
		public const int Version = 1208;
		public const int Events = 1209;
		public const int Event = 1210;
		public const int Identities = 1211;
		public const int Identity = 1212;
		public const int Meters = 1213;
		public const int Meter = 1214;
		public const int Actions = 1215;
		/// <summary>
		/// Action hides the System.Action delegate type inside this class, so a delegate declared
		/// here must write System.Action. RunAction 1495 and ActionExt 1882 are separate ids.
		/// </summary>
		public const int Action = 1216;
		public const int TemplateProperties = 1217;
		public const int TemplateProperty = 1218;
		public const int Snapshots = 1219;
		public const int Snapshot = 1220;
		/// <summary>
		/// TemplateShield 1221, ModelShield 1222, TemplateViewShield 1231 and DataResourceShield
		/// 1131 are each tied to one kind. The general shields are in the security block at 1619 to
		/// 1645.
		/// </summary>
		public const int TemplateShield = 1221;
		public const int ModelShield = 1222;
		public const int AggregateModels = 1223;
		public const int GroupModels = 1224;
		public const int PropertyItems = 1225;
		public const int PropertyItem = 1226;
		public const int TemplateViews = 1227;
		public const int TemplateView = 1228;
		public const int TemplateViewProperties = 1229;
		public const int TemplateViewProperty = 1230;
		public const int TemplateViewShield = 1231;
		public const int ProfileDefault = 1232;
		public const int VersionDefault = 1233;
		/// <summary>
		/// Curve-style kinds come in triples of collection, item and default at n, n+1 and n+2,
		/// from Curves 1234 to CurveDefault 1236 and on through TenorVersions 1247 to 1249.
		/// ModelData at 1237 breaks the step, so stepping by three from Curves 1234 lands on
		/// ModelData rather than CurveDates 1238. Only from 1238 does a step of three stay on
		/// collection ids, through MatrixVersions 1256.
		/// </summary>
		public const int Curves = 1234;
		public const int Curve = 1235;
		public const int CurveDefault = 1236;
		public const int ModelData = 1237;				// <OPTIONAL>
		public const int CurveDates = 1238;
		public const int CurveDate = 1239;
		public const int CurveDateDefault = 1240;
		public const int Tenors = 1241;
		public const int Tenor = 1242;
		public const int TenorDefault = 1243;
		public const int CurveVersions = 1244;
		public const int CurveVersion = 1245;
		public const int CurveVersionDefault = 1246;
		public const int TenorVersions = 1247;
		public const int TenorVersion = 1248;
		public const int TenorVersionDefault = 1249;
		public const int Matrices = 1250;
		public const int Matrix = 1251;
		public const int MatrixDefault = 1252;
		public const int MatrixDates = 1253;
		public const int MatrixDate = 1254;
		public const int MatrixDateDefault = 1255;
		public const int MatrixVersions = 1256;
		public const int MatrixVersion = 1257;
		public const int MatrixVersionDefault = 1258;
		/// <summary>
		/// OnDates and OnDate at 1259 and 1260 have no default id after them, because 1261 is
		/// already Rules.
		/// </summary>
		public const int OnDates = 1259;                           // <OPTIONAL>
		public const int OnDate = 1260;                   // <OPTIONAL>
		public const int Rules = 1261;                 // <OPTIONAL>
		public const int Rule = 1262;                  // <OPTIONAL>
		public const int RulePackages = 1264;
		public const int RulePackage = 1265;                  // <OPTIONAL>
		public const int PropertyVersion = 1267;                  // <OPTIONAL>
		/// <summary>
		/// Version state ids take 1268 to 1278 in one run with CurveDateLocked at 1274 in the
		/// middle, while VersionLocked lies apart at 1303. A test for 1268 to 1278 therefore also
		/// matches CurveDateLocked.
		/// </summary>
		public const int VersionApprovedUnchecked = 1268;
		public const int VersionApprovedLockedUnchecked = 1269;
		public const int VersionFinal = 1270;
		public const int VersionFinalLocked = 1271;
		public const int VersionValid = 1272;
		public const int VersionFailed = 1273;
		public const int CurveDateLocked = 1274;
		public const int VersionApprovedValid = 1275;
		public const int VersionApprovedLockedValid = 1276;
		public const int VersionApprovedFailed = 1277;
		public const int VersionApprovedFailedLocked = 1278;
        /// <summary>
        /// The option kinds repeat the triple shape five times from 1279 to 1293: model, dates,
        /// versions, tenors and tenor versions, each as collection, item and default. For example,
        /// OptionTenorDefault 1290 is OptionTenors 1288 plus two.
        /// </summary>
        public const int OptionsModel = 1279;			// <OPTIONAL>
        public const int OptionModel = 1280;			// <OPTIONAL>
        public const int OptionModelDefault = 1281;			// <OPTIONAL>
        public const int OptionDates = 1282;			// <OPTIONAL>
        public const int OptionDate = 1283;			// <OPTIONAL>
        public const int OptionDateDefault = 1284;			// <OPTIONAL>
        public const int OptionVersions = 1285;			// <OPTIONAL>
        public const int OptionVersion = 1286;			// <OPTIONAL>
        public const int OptionVersionDefault = 1287;			// <OPTIONAL>
        public const int OptionTenors = 1288;			// <OPTIONAL>
        public const int OptionTenor = 1289;			// <OPTIONAL>
        public const int OptionTenorDefault = 1290;			// <OPTIONAL>
        public const int OptionTenorVersions = 1291;			// <OPTIONAL>
        public const int OptionTenorVersion = 1292;			// <OPTIONAL>
        public const int OptionTenorVersionDefault = 1293;			// <OPTIONAL>
		/// <summary>
		/// Locked date ids are scattered: CurveDateLocked 1274, MatrixDateLocked 1294,
		/// OptionDateLocked 1295, OnDateLocked 1296 and StructureDateLocked 1313. No single offset
		/// reaches them from their date ids: MatrixDate 1254 to MatrixDateLocked 1294 is 40, while
		/// OptionDate 1283 to OptionDateLocked 1295 is 12.
		/// </summary>
		public const int MatrixDateLocked = 1294;
		public const int OptionDateLocked = 1295;
		public const int OnDateLocked = 1296;
		/// <summary>
		/// Matrix tenors repeat the triple shape at 1297 to 1302. They come after the locked date
		/// ids rather than beside the other matrix ids at 1250 to 1258.
		/// </summary>
		public const int MatrixTenors = 1297;
		public const int MatrixTenor = 1298;
		public const int MatrixTenorDefault = 1299;
		public const int MatrixTenorVersions = 1300;
		public const int MatrixTenorVersion = 1301;
		public const int MatrixTenorVersionDefault = 1302;
		public const int VersionLocked = 1303;
		/// <summary>
		/// Structure kinds take three triples at 1304 to 1312. StructureDateLocked follows directly
		/// at 1313, the one locked date id placed right after its own triples.
		/// </summary>
		public const int StructuresModel = 1304;			// <OPTIONAL>
		public const int StructureModel = 1305;			// <OPTIONAL>
		public const int StructureModelDefault = 1306;			// <OPTIONAL>
		public const int StructureDates = 1307;			// <OPTIONAL>
		public const int StructureDate = 1308;			// <OPTIONAL>
		public const int StructureDateDefault = 1309;			// <OPTIONAL>
		public const int StructureVersions = 1310;			// <OPTIONAL>
		public const int StructureVersion = 1311;			// <OPTIONAL>
		public const int StructureVersionDefault = 1312;			// <OPTIONAL>
		public const int StructureDateLocked = 1313;			// <OPTIONAL>
		public const int DeleteSnapshots = 1314;			// <OPTIONAL>
		public const int FormulaModel = 1315;			// <OPTIONAL>
		public const int LinkedModels = 1316;			// <OPTIONAL>
		public const int LinkedModel = 1317;			// <OPTIONAL>
		/// <summary>
		/// GoTo ids for the item kinds take 1318 to 1324. They are apart from GoToFolder 729 and
		/// from GoTo, GoToViews and GoToStatuses at 850 to 852.
		/// </summary>
		public const int GoToTemplateView = 1318;                         // <OPTIONAL>
		public const int GoToTemplate = 1319;                         // <OPTIONAL>
		public const int GoToModels = 1320;                         // <OPTIONAL>
		public const int GoToModel = 1321;                         // <OPTIONAL>
		public const int GoToDataSupplier = 1322;// <OPTIONAL>
		public const int GoToDataPackage = 1323;// <OPTIONAL>
		public const int GoToCategory = 1324;// <OPTIONAL>
		/// <summary>
		/// Chart kinds past 1486 (the chart block is full) take 1325 on, below ChartType.
		/// </summary>
		public const int ErrorRangeChart = 1325;			// <OPTIONAL>
		public const int ErrorShapeChart = 1326;			// <OPTIONAL>
		public const int TickBirdChart = 1327;			// <OPTIONAL>
		public const int IndexChart = 1328;			// <OPTIONAL>
		public const int RigByTideChart = 1329;			// <OPTIONAL>
		public const int RoseChart = 1330;			// <OPTIONAL>
		public const int WindRoseChart = 1331;			// <OPTIONAL>
		public const int AreaTableChart = 1332;			// <OPTIONAL>
		public const int ProportionalChart = 1333;			// <OPTIONAL>
		public const int FlowChart = 1334;			// <OPTIONAL>
		public const int IvpChart = 1335;			// <OPTIONAL>
		public const int IvnpChart = 1336;			// <OPTIONAL>
		public const int VectorBarChart = 1337;			// <OPTIONAL>
		public const int StackedColumnChart = 1338;			// <OPTIONAL>
		public const int CylinderChart = 1339;			// <OPTIONAL>
		public const int PolarLineChart = 1340;			// <OPTIONAL>
		public const int PolarBarChart = 1341;			// <OPTIONAL>
		public const int PolarPieChart = 1342;			// <OPTIONAL>
		public const int PolarColumnChart = 1343;			// <OPTIONAL>
		public const int FunnelChart = 1344;			// <OPTIONAL>
		public const int RibbonChart = 1345;			// <OPTIONAL>
		public const int PressChart = 1346;			// <OPTIONAL>
		public const int WaterfallChart = 1347;			// <OPTIONAL>
		public const int PlanarChart = 1348;			// <OPTIONAL>
		public const int MeterChart = 1349;			// <OPTIONAL>
		public const int ColorGridChart = 1350;			// <OPTIONAL>
		public const int PolarStackChart = 1351;			// <OPTIONAL>
		public const int SurfaceTapeChart = 1352;			// <OPTIONAL>
		public const int BoxChart = 1353;			// <OPTIONAL>
		/// <summary>
		/// PointChart 1354 and PointsChart 1456 are separate numbers 102 apart. HighLowSeriesChart
		/// 1355 and HighLowChart 1463 are 108 apart, as are CandleStickChart 1365 and CandleChart
		/// 1473. A test for one of each pair does not match the other.
		/// </summary>
		public const int PointChart = 1354;			// <OPTIONAL> the series and structure charts' points (1456 is unsupported there)
		public const int HighLowSeriesChart = 1355;			// <OPTIONAL> the series chart's high-low (1463 is unsupported there)
		public const int AreaPercentChart = 1356;			// <OPTIONAL>
		public const int BarBundleChart = 1357;			// <OPTIONAL>
		public const int BarJoinChart = 1358;			// <OPTIONAL>
		public const int CandleBarChart = 1359;			// <OPTIONAL>
		public const int CandleStickLineChart = 1360;			// <OPTIONAL>
		public const int HistogramPercentChart = 1361;			// <OPTIONAL>
		public const int HistogramLineChart = 1362;			// <OPTIONAL>
		public const int LineStackedChart = 1363;			// <OPTIONAL>
		public const int PercentAreasChart = 1364;			// <OPTIONAL>
		public const int CandleStickChart = 1365;			// <OPTIONAL> the structure chart's candles (1473 is unsupported there)
		/// <summary>
		/// HideGrid and FloatGrid at 1366 and 1367 are grid placements, not chart kinds, yet they
		/// lie inside 1325 to 1367, so a range test over that run matches them too. Nothing holds
		/// 1368 to 1399.
		/// </summary>
		public const int HideGrid = 1366;			// <OPTIONAL> the structure chart's grid placements past DockLeft to DockBottom
		public const int FloatGrid = 1367;			// <OPTIONAL>
		/// <summary>
		/// Chart ids take 1400 to 1486, before Code at 1487.
		/// </summary>
		public const int ChartType = 1400;				// <OPTIONAL>
		/// <summary>
		/// The run from 1400 to 1486 mixes chart kinds with other ids, such as DatePicker 1401,
		/// Calendar 1405, SelectOdd 1426, CurrencyConversions 1440, the correction ids 1444 to 1447
		/// and the fill ids 1448 to 1451. Being in that range does not by itself mark an id as a
		/// chart kind.
		/// </summary>
		public const int DatePicker = 1401;				// <OPTIONAL> calendar popup
		public const int Frequency = 1402;				// <OPTIONAL>
		public const int Scale = 1403;                                  // <OPTIONAL>
		public const int Range = 1404;                                  // <OPTIONAL>
		public const int Calendar = 1405;
		/// <summary>
		/// The digits at the end of CalDate1, CalDate5, CalDate7 and CalDate31 belong to the names
		/// only. The values are 1406 to 1409 in steps of one, so no number in a name can be read
		/// back from its id.
		/// </summary>
		public const int CalDate1 = 1406;
		public const int CalDate5 = 1407;
		public const int CalDate7 = 1408;
		public const int CalDate31 = 1409;
		public const int Chart = 1410;
		public const int Grid = 1411;					// <OPTIONAL>
		public const int FreeRotate = 1412;				// <OPTIONAL>
		public const int Legends = 1413;				// <OPTIONAL>
		public const int ZoomIn = 1414;					// <OPTIONAL>
		public const int ZoomOut = 1415;				// <OPTIONAL>
		public const int ColorPicker = 1416;				// <OPTIONAL>
		public const int ChartToPicture = 1417;				// <OPTIONAL>
		public const int View3D = 1418;					// <OPTIONAL>
		public const int PenColor = 1419;				// <OPTIONAL>
		/// <summary>
		/// Chart kinds in this run are not contiguous. AreaChart to DonutChart take 1420 to 1425
		/// and LineChart to BezierChart take 1429 to 1437. VectorChart to IsoSurfaceChart take 1454
		/// to 1457 and HighLowChart to TowerChart take 1463 to 1465. CandleChart to StepChart take
		/// 1473 to 1486, apart from ChartSettings 1479 and EraseChart 1480.
		/// </summary>
		public const int AreaChart = 1420;
		public const int FastLineChart = 1421;
		public const int PieChart = 1422;
		public const int VerticalBarChart = 1423;
		public const int HorizontalBarChart = 1424;
		public const int DonutChart = 1425;
		public const int SelectOdd = 1426;
		public const int SelectEven = 1427;				// <OPTIONAL>
		public const int ExtendedRange = 1428;				// <OPTIONAL>
		public const int LineChart = 1429;
		public const int BubbleChart = 1430;
		public const int RadarChart = 1431;
		public const int ScatterChart = 1432;
		public const int SurfaceChart = 1433;
		public const int BarChart = 1434;
		public const int HistogramChart = 1435;
		public const int PyramidChart = 1436;
		public const int BezierChart = 1437;
		public const int Labels = 1438;
		public const int Zoom100Percent = 1439;
		public const int CurrencyConversions = 1440;
		public const int UnitConversions = 1441;
		public const int TimeZoneConversions = 1442;
		public const int HandPointerLeft = 1443;
		/// <summary>
		/// Correction ids take 1444 to 1447. FillMethod 1448 heads the three fill choices
		/// FillForward, FillInterpolate and FillNone at 1449 to 1451.
		/// </summary>
		public const int CorrectionReport = 1444;				// <OPTIONAL>
		public const int CorrectionVersion = 1445;				// <OPTIONAL>
		public const int CorrectionResults = 1446;				// <OPTIONAL>
		public const int CorrectionFilter = 1447;				// <OPTIONAL>
		public const int FillMethod = 1448;                       // <OPTIONAL>
		public const int FillForward = 1449;                      // <OPTIONAL>
		public const int FillInterpolate = 1450;                  // <OPTIONAL>
		public const int FillNone = 1451;
		public const int Statuses = 1452;                      // <OPTIONAL>
		public const int OpenGL = 1453;                      // <OPTIONAL>
		public const int VectorChart = 1454;
		public const int TriSurfaceChart = 1455;
		public const int PointsChart = 1456;
	    public const int IsoSurfaceChart = 1457;
        public const int TimeScale = 1458;
        /// <summary>
        /// ChartTheme 1459 and Theme 1461 are distinct numbers, as are ChartPalette 1460 and
        /// Palette 1462. Each chart form is its plain form minus two.
        /// </summary>
        public const int ChartTheme = 1459;
        public const int ChartPalette = 1460;
        public const int Theme = 1461;
        public const int Palette = 1462;
        public const int HighLowChart = 1463;
        public const int ContourChart = 1464;
        public const int TowerChart = 1465;
		/// <summary>
		/// ChangeStatuses and the tenor display ids TenorSmall to Original take 1466 to 1472. They
		/// lie inside the chart run, between TowerChart 1465 and CandleChart 1473.
		/// </summary>
		public const int ChangeStatuses = 1466;                      // <OPTIONAL>
		public const int TenorSmall = 1467;                      // <OPTIONAL>
		public const int UnseenTenors = 1468;                      // <OPTIONAL>
		public const int TenorSources = 1469;                      // <OPTIONAL>
		public const int Absolutes = 1470;                      // <OPTIONAL>
		public const int Relatives = 1471;                      // <OPTIONAL>
		public const int Original = 1472;                  // <OPTIONAL>
        public const int CandleChart = 1473;                      // <OPTIONAL>
        public const int SmithChart = 1474;                      // <OPTIONAL>
        public const int ArrowChart = 1475;                      // <OPTIONAL>
        public const int GanttChart = 1476;                      // <OPTIONAL>
        public const int VolumeChart = 1477;                      // <OPTIONAL>
        public const int PolarChart = 1478;                      // <OPTIONAL>
        public const int ChartSettings = 1479;                      // <OPTIONAL>
        public const int EraseChart = 1480;                      // <OPTIONAL>
        public const int SmoothLineChart = 1481;                      // <OPTIONAL>
        public const int LineScatterChart = 1482;                      // <OPTIONAL>
        public const int StackedAreaChart = 1483;                      // <OPTIONAL>
        public const int PieTrendChart = 1484;                      // <OPTIONAL>
        public const int ErrorBarChart = 1485;                      // <OPTIONAL>
        public const int StepChart = 1486;                      // <OPTIONAL>
        /// <summary>
        /// Code to Namespaces take 1487 to 1499 with no gap, directly after StepChart 1486, and
        /// RunMacro starts the next run at 1500. No number between the chart ids and the script ids
        /// is left open.
        /// </summary>
        public const int Code = 1487;
		public const int Assembly = 1488;
		public const int Formulas = 1489;
		public const int BuildStopped = 1490;
		public const int BuildWaiting = 1491;
		/// <summary>
		/// The build states sit at 1490 to 1494 and 1496 to 1498, with RunAction at 1495 between
		/// them. A test for 1490 to 1498 therefore also matches RunAction.
		/// </summary>
		public const int BuildCanceled = 1492;
		public const int BuildRunning = 1493;
		public const int BuildWarning = 1494;
		public const int RunAction = 1495;
		public const int BuildIdle = 1496;
		public const int BuildCompleted = 1497;
		public const int BuildFailed = 1498;
		public const int Namespaces = 1499;                           // <OPTIONAL>
		/// <summary>
		/// Macro, script and rule-package ids run from 1500 to 1559 with no gap. The script kinds
		/// are scattered within it: GdmScript 1518, VBScript 1543 and CSharpScript 1544. Their New
		/// forms sit at 1517, 1541 and 1542, one or two below.
		/// </summary>
		public const int RunMacro = 1500;
		public const int StopMacro = 1501;
		public const int PauseMacro = 1502;					// <OPTIONAL>
		public const int RecordMacro = 1503;					// <OPTIONAL>
		public const int Vba = 1504;
		public const int Projects = 1505;
		public const int Project = 1506;
		public const int AddIns = 1507;
		public const int ComAddIns = 1508;
		public const int Scripts = 1509;
		public const int Program = 1510;
		public const int Formula = 1511;
		public const int Run = 1512;
		public const int Macros = 1513;
		public const int Plugin = 1514;
		public const int Pause = 1515;
		public const int RunFailed = 1516;
		public const int NewGdmScript = 1517;				// <OPTIONAL>
		public const int GdmScript = 1518;				// <OPTIONAL>
		public const int GdmScriptEx = 1519;				// <OPTIONAL>
		public const int RunWarning = 1520;
		public const int ErrorListGray = 1521;
		public const int Comment = 1522;                        // <OPTIONAL>
		public const int Uncomment = 1523;                      // <OPTIONAL>
		public const int Build = 1524;
		public const int BuildProject = 1525;
		public const int Compile = 1526;
		public const int FormatDocument = 1527;              // <OPTIONAL>
		public const int FormatSelection = 1528;             // <OPTIONAL>
		public const int GoToLine = 1529;                    // <OPTIONAL>
		public const int ListMembers = 1530;                 // <OPTIONAL>
		public const int ParameterInfo = 1531;               // <OPTIONAL>
		public const int QuickFind = 1532;                   // <OPTIONAL>
		public const int QuickInfo = 1533;                   // <OPTIONAL>
		public const int Restart = 1534;
		public const int Snippet = 1535;                     // <OPTIONAL>
		public const int RunAllTests = 1536;                 // <OPTIONAL>
		public const int RunTest = 1537;                     // <OPTIONAL>
		public const int TestEditor = 1538;                  // <OPTIONAL>
		public const int TestRuns = 1539;                    // <OPTIONAL>
		public const int TestView = 1540;                    // <OPTIONAL>
		public const int NewVBScript = 1541;					// <OPTIONAL>
		public const int NewCSharpScript = 1542;				// <OPTIONAL>
		public const int VBScript = 1543;					// <OPTIONAL>
		public const int CSharpScript = 1544;					// <OPTIONAL>
		public const int ScriptEditor = 1545;                        // <OPTIONAL>
		public const int EditAction = 1546;                         // <OPTIONAL>
		public const int DeleteAction = 1547;                         // <OPTIONAL>
		public const int ConfigureAction = 1548;                         // <OPTIONAL>
		public const int RefreshActions = 1549;                         // <OPTIONAL>
		/// <summary>
		/// ActionVersion, RuleVersion and RulePackageVersion take 1550 to 1552. They are apart from
		/// PropertyVersion 1267 and GenericVersion 926.
		/// </summary>
		public const int ActionVersion = 1550;                         // <OPTIONAL>
		public const int RuleVersion = 1551;                         // <OPTIONAL>
		public const int RulePackageVersion = 1552;                         // <OPTIONAL>
		public const int Namespace = 1553;					// <OPTIONAL>
		public const int CompareRulePackage = 1554;					// <OPTIONAL>
        public const int RollbackRulePackage = 1555; // <OPTIONAL>
		public const int DevelopmentRulePackage = 1556;					// <OPTIONAL>
		public const int ProductionRulePackage = 1557;					// <OPTIONAL>
		public const int TestRulePackage = 1558;					// <OPTIONAL>
		public const int RulePackageLocked = 1559;					// <OPTIONAL>
		/// <summary>
		/// Notification and mail ids fill 1560 to 1589 with no gap, and nothing holds 1590 to 1599
		/// before Security at 1600.
		/// </summary>
		public const int Notifications = 1560;
		public const int AlertGroups = 1561;								// <OPTIONAL>
		public const int AlertGroup = 1562;									// <OPTIONAL>
		public const int AlertOptions = 1563;								// <OPTIONAL>
		public const int DigestOptions = 1564;								// <OPTIONAL>
		public const int MailTemplate = 1565;								// <OPTIONAL>
		public const int DirectAlert = 1566;								// <OPTIONAL>
		public const int DigestEmail = 1567;								// <OPTIONAL>
		public const int DirectEmail = 1568;								// <OPTIONAL>
		public const int SummaryEmail = 1569;								// <OPTIONAL>
		public const int AlertSettings = 1570;								// <OPTIONAL>
		public const int AlertTheme = 1571;									// <OPTIONAL>
		public const int AddDeleteNotificationEvents = 1572;				// <OPTIONAL>
		public const int EditNotificationEvents = 1573;						// <OPTIONAL>
		public const int AlertGroupWizard = 1574;							// <OPTIONAL>
		public const int AlertEvent = 1575;									// <OPTIONAL>
		/// <summary>
		/// The five connection states take 1576 to 1580 in busy, error, idle, receive and send
		/// order, which is also alphabetical by name. ConnectionBusy and ConnectionSend bound the
		/// run.
		/// </summary>
		public const int ConnectionBusy = 1576;       // <OPTIONAL>
		public const int ConnectionError = 1577;      // <OPTIONAL>
		public const int ConnectionIdle	= 1578;       // <OPTIONAL>
		public const int ConnectionReceive = 1579;    // <OPTIONAL>
		public const int ConnectionSend = 1580;       // <OPTIONAL>
		public const int InjectEvent = 1581;                 // <OPTIONAL>
		public const int PublicAlertGroup = 1582;                 // <OPTIONAL>
		public const int NewEmail = 1583;                 // <OPTIONAL>
		public const int SendEmail = 1584;                 // <OPTIONAL>
		public const int Email = 1585;                 // <OPTIONAL>
		public const int ViewEmail = 1586;                 // <OPTIONAL>
		public const int PublishEmail = 1587;                 // <OPTIONAL>
		public const int DataEmail = 1588;                 // <OPTIONAL>
        public const int Envelop = 1589;                 // <OPTIONAL> 
		/// <summary>
		/// Security ids run from 1600 to 1650. Nothing holds 1621 to 1623, between ShieldIcon 1620
		/// and ShieldMedium 1624, and nothing holds 1651 to 1699.
		/// </summary>
		public const int Security = 1600;
		public const int Auditing = 1601;
		public const int Users = 1602;
		public const int User = 1603;
		public const int Policies = 1604;
		public const int Policy = 1605;
		public const int PolicyGroups = 1606;
		public const int PolicyGroup = 1607;
		public const int Workgroups = 1608;
		public const int Workgroup = 1609;
		public const int AuditGroup = 1610;
		public const int AuditPolicies = 1611;
		public const int AuditPolicy = 1612;
		public const int AuditEvents = 1613;
		public const int AuditEvent = 1614;
		public const int NewPassword = 1615;
		public const int ChangePassword = 1616;
		public const int UserProfile = 1617;
		public const int AuditGroups = 1618;
		/// <summary>
		/// Shield ids take 1619, 1620 and 1624, plus the four outcome shields at 1642 to 1645 in
		/// success, question, warning and error order. Success, Question, Warning and Error in the
		/// icon run use other numbers: 1758, 1764, 1760 and 1762.
		/// </summary>
		public const int Shield = 1619;
		public const int ShieldIcon = 1620;
		public const int ShieldMedium = 1624;
		public const int AuditReport = 1625;
		public const int AddDeletePolicies = 1626;
		public const int EditPolicies = 1627;
		public const int Subscription = 1628;
		public const int Password = 1629;
		public const int ShareUsers = 1630;
		public const int SwitchUser = 1631;
		public const int CompareUsers = 1632;
		public const int ServerSettings = 1633;
		public const int UsersInfo = 1634;
		public const int JoinUser = 1635;
		public const int BuildTeam = 1636;
		public const int CustomEvent = 1637;
		public const int DownloadHeaders = 1638;
		public const int DownloadContent = 1639;
		public const int Companies = 1640;
		public const int Company = 1641;
		public const int SuccessShield = 1642;
		public const int QuestionShield = 1643;
		public const int WarningShield = 1644;
		public const int ErrorShield = 1645;
		public const int UserPolicies = 1646;
		public const int Certificate = 1647;
		public const int Briefcase = 1648;
		public const int ServerCluster = 1649;
		public const int Signature = 1650;
		/// <summary>
		/// Ghost is the only id at 0 and is listed out of numeric order. In C# an int field that is
		/// never set reads as 0, and int.TryParse sets its out value to 0 on failure. Such a value
		/// equals Ghost and cannot be told apart from it.
		/// </summary>
		public const int Ghost = 0;
		/// <summary>
		/// Icon and state ids run from 1700 to Archive at 1928. Nothing holds 1766, 1789, 1897 or
		/// 1898, and nothing holds 1929 to 2000.
		/// </summary>
		public const int Icon = 1700;
		public const int CheckIcon = 1701;
		/// <summary>
		/// The check states are Checked 1702, Unchecked 1703, CheckGray 1704 and UncheckGray 1705,
		/// each gray form two above its plain one. The radio set at 1749 to 1752 instead puts each
		/// gray form one above its plain one.
		/// </summary>
		public const int Checked = 1702;
		public const int Unchecked = 1703;
		public const int CheckGray = 1704;
		public const int UncheckGray = 1705;
		public const int InfoTip = 1706;
		public const int Importance = 1707;
		public const int MinusBig = 1708;
		public const int PlusBig = 1709;
		public const int Left = 1710;
		public const int Up = 1711;
		public const int Right = 1712;
		public const int Down = 1713;
		public const int Go = 1714;
		public const int MinusSmall = 1715;
		public const int PlusSmall = 1716;
        public const int DeleteSmall = 1717;
		public const int DropDown = 1718;
		public const int ExpandButton = 1719;
		public const int ExpandButtonGray = 1720;
		public const int ExpandButtonIcon = 1721;
		public const int EditSmall = 1722;
		public const int Ticked = 1723;
		public const int TickGray = 1724;
		public const int AddSelected = 1725;
		public const int RemoveSelected = 1726;
		public const int GetSelected = 1727;
		public const int Method = 1728;
		public const int Variable = 1729;
		public const int Fragment = 1730;
		public const int OK = 1731;
		public const int Cancel = 1732;
		public const int DropUp = 1733;
		public const int SortAsc = 1734;
		public const int SortDesc = 1735;
		public const int InsertAbove = 1736;
		public const int InsertBelow = 1737;
		public const int InsertLeft = 1738;
		public const int InsertRight = 1739;
		/// <summary>
		/// Uri 1740 and Uris 1765 are 25 apart, not adjacent. Uri also hides System.Uri inside this
		/// class.
		/// </summary>
		public const int Uri = 1740;
		public const int Offline = 1741;
		public const int Online = 1742;
		public const int Busy = 1743;
		public const int Idle = 1744;
		public const int Timer = 1745;
		public const int SplitDropDown = 1746;
		public const int Indeterminate = 1747;
		public const int IndeterminateGray = 1748;
		public const int RadioCheck = 1749;
		public const int RadioCheckGray = 1750;
		public const int RadioUncheck = 1751;
		public const int RadioUncheckGray = 1752;
		public const int RadioIcon = 1753;
		public const int Link = 1754;
		public const int Unlink = 1755;
		public const int FragmentIcon = 1756;
		public const int DatedCopy = 1757;
		public const int Success = 1758;
		public const int Information = 1759;
		public const int Warning = 1760;
		public const int Restricted = 1761;
		public const int Error = 1762;
		public const int SortFilters = 1763;
        public const int Question = 1764;
        public const int Uris = 1765;
        public const int CheckAll = 1767;
        public const int UncheckAll = 1768;
		public const int Collapse = 1769;                   // <OPTIONAL>
		public const int CollapseAll = 1770;                   // <OPTIONAL>
		public const int Expand = 1771;                   // <OPTIONAL>
		public const int ExpandAll = 1772;                   // <OPTIONAL>
		public const int Hide = 1773;					// <OPTIONAL>
		public const int Remarks = 1774;				// <OPTIONAL>
		public const int Input = 1775;				// <OPTIONAL>
		public const int Output = 1776;				// <OPTIONAL>
		public const int Validate = 1777;				// <OPTIONAL>
		public const int Ellipsis = 1778;				// <OPTIONAL>
		public const int ExpandButtonSmall = 1779;				// <OPTIONAL>
		public const int Filter = 1780;				// <OPTIONAL>
		public const int StatusIcon = 1781;				// <OPTIONAL>
		public const int Clear = 1782;				// <OPTIONAL>
		public const int Location = 1783;				// <OPTIONAL>
		public const int AddRemove = 1784;				// <OPTIONAL>
		public const int Speaker = 1785;				// <OPTIONAL>
		public const int Enable = 1786;				// <OPTIONAL>
		public const int Disable = 1787;				// <OPTIONAL>
		public const int ClearGray = 1788;				// <OPTIONAL>
		public const int Expiry = 1790;				// <OPTIONAL>
		public const int Inspect = 1791;				// <OPTIONAL>
		public const int FieldValidation = 1792;				// <OPTIONAL>
		public const int FieldAction = 1793;				// <OPTIONAL>
		public const int SetValue = 1794;				// <OPTIONAL>
		public const int ShowValue = 1795;				// <OPTIONAL>
		public const int Tree = 1796;				// <OPTIONAL>
		public const int SetDefaults = 1797;				// <OPTIONAL>
		public const int Approve = 1798;				// <OPTIONAL>
		public const int Reassign = 1799;				// <OPTIONAL>
		public const int Chase = 1800;				// <OPTIONAL>
		public const int Forbidden = 1801;				// <OPTIONAL>
		public const int Ignore = 1802;				// <OPTIONAL>
		public const int Final = 1803;				// <OPTIONAL>
		public const int Reply = 1804;				// <OPTIONAL>
		public const int ErrorCheck = 1805;				// <OPTIONAL>
		public const int Accept = 1806;				// <OPTIONAL>
		public const int Reject = 1807;				// <OPTIONAL>
		public const int ImportanceIcon = 1808;				// <OPTIONAL>
		public const int Low = 1809;				// <OPTIONAL>
		public const int High = 1810;				// <OPTIONAL>
		public const int Average = 1811;				// <OPTIONAL>
		public const int Highest = 1812;				// <OPTIONAL>
		public const int Lowest = 1813;				// <OPTIONAL>
		public const int Setting = 1814;				// <OPTIONAL>
		public const int DrillInto = 1815;				// <OPTIONAL>
		public const int DrillOut = 1816;				// <OPTIONAL>
		/// <summary>
		/// Gray forms of the arrow and delete icons lie far from their plain forms, with no shared
		/// distance. DropDown 1718 to DropDownGray 1817 is 99, DropUp 1733 to DropUpGray 1818 is
		/// 85, and DeleteSmall 1717 to DeleteSmallGray 1819 is 102. DropLeft 1820 and DropRight
		/// 1822, by contrast, each have their gray form one above.
		/// </summary>
		public const int DropDownGray = 1817;				// <OPTIONAL>
		public const int DropUpGray = 1818;				// <OPTIONAL>
		public const int DeleteSmallGray = 1819;				// <OPTIONAL>
		public const int DropLeft = 1820;				// <OPTIONAL>
		public const int DropLeftGray = 1821;				// <OPTIONAL>
		public const int DropRight = 1822;				// <OPTIONAL>
		public const int DropRightGray = 1823;				// <OPTIONAL>
		public const int Details = 1824;				// <OPTIONAL>
		public const int Consolidate = 1825;				// <OPTIONAL>
		/// <summary>
		/// Locked 1826, Lock 1827 and Unlock 1828 are three separate ids. The kind-specific locked
		/// forms such as VersionLocked 1303 are elsewhere.
		/// </summary>
		public const int Locked = 1826;				// <OPTIONAL>
		public const int Lock = 1827;				// <OPTIONAL>
		public const int Unlock = 1828;				// <OPTIONAL>
		public const int SubTotal = 1829;				// <OPTIONAL>
		public const int WhatIf = 1830;				// <OPTIONAL>
		public const int Backward = 1831;				// <OPTIONAL>
		public const int Forward = 1832;				// <OPTIONAL>
		public const int BackwardArrow = 1833;				// <OPTIONAL>
		public const int ForwardArrow = 1834;				// <OPTIONAL>
		/// <summary>
		/// The four status discs take 1835 to 1838 in blue, red, green and yellow order. StatusIcon
		/// at 1781 is a separate id.
		/// </summary>
		public const int StatusDiscBlue = 1835;				// <OPTIONAL>
		public const int StatusDiscRed = 1836;				// <OPTIONAL>
		public const int StatusDiscGreen = 1837;				// <OPTIONAL>
		public const int StatusDiscYellow = 1838;				// <OPTIONAL>
		public const int ResetGrouping = 1839;				// <OPTIONAL>
		public const int Tags = 1840;				// <OPTIONAL>
		public const int Tag = 1841;				// <OPTIONAL>
		public const int WarningSmall = 1842;				// <OPTIONAL>
		public const int Valid = 1843;				// <OPTIONAL>
		public const int Failed = 1844;				// <OPTIONAL>
		public const int SortChecked = 1845;				// <OPTIONAL>
		public const int SortUnchecked = 1846;				// <OPTIONAL>
		public const int DeleteRow = 1847;				// <OPTIONAL>
        public const int DeleteColumn = 1848;				// <OPTIONAL>
		public const int BestFit = 1849;				// <OPTIONAL>
		public const int SettingsButtonSmall = 1850;				// <OPTIONAL>
		/// <summary>
		/// ViewChecked, ViewUnchecked and ViewIndeterminate take 1851 to 1853, in the same order as
		/// Checked 1702, Unchecked 1703 and Indeterminate 1747 but at no shared offset. ViewChecked
		/// is 149 above Checked, while ViewIndeterminate is 106 above Indeterminate.
		/// </summary>
		public const int ViewChecked = 1851;				// <OPTIONAL>
		public const int ViewUnchecked = 1852;				// <OPTIONAL>
		public const int ViewIndeterminate = 1853;				// <OPTIONAL>
		public const int ViewTriState = 1854;				// <OPTIONAL>
		public const int External = 1855;				// <OPTIONAL>
		public const int MenuRadio = 1856;				// <OPTIONAL>
		public const int ExpandChevron = 1857;				// <OPTIONAL>
		public const int CollapseChevron = 1858;				// <OPTIONAL>
		public const int ClearGrid = 1859;				// <OPTIONAL>
		public const int SortOrder = 1860;				// <OPTIONAL>
		public const int GroupBy = 1861;				// <OPTIONAL>
		public const int Rescale = 1862;				// <OPTIONAL>
		public const int Synchronize = 1863;				// <OPTIONAL>
		public const int Pin = 1864;				// <OPTIONAL>
		public const int Unpin = 1865;				// <OPTIONAL>
		public const int Progress = 1866;				// <OPTIONAL>
		public const int Comments = 1867;				// <OPTIONAL>
		public const int Columns = 1868;				// <OPTIONAL>
		public const int Idea = 1869;				// <OPTIONAL>
		public const int SyntaxCheck = 1870;				// <OPTIONAL>
		public const int Reverse = 1871;				// <OPTIONAL>
		public const int Position = 1872;				// <OPTIONAL>
		public const int Task = 1873;				// <OPTIONAL>
		public const int Availability = 1874;				// <OPTIONAL>
		public const int Remaining = 1875;				// <OPTIONAL>
		public const int Allocation = 1876;				// <OPTIONAL>
		public const int Overdue = 1877;				// <OPTIONAL>
		public const int Performance = 1878;				// <OPTIONAL>
		public const int Delay = 1879;				// <OPTIONAL>
		public const int Duration = 1880;				// <OPTIONAL>
		public const int Path = 1881;				// <OPTIONAL>
		public const int ActionExt = 1882;				// <OPTIONAL>
		public const int Reset = 1883;				// <OPTIONAL>
		/// <summary>
		/// DateTime hides System.DateTime inside this class, so the type must be written with its
		/// namespace there. DateAndTime at 1917 is a separate id.
		/// </summary>
		public const int DateTime = 1884;				// <OPTIONAL>
		public const int Appointment = 1885;				// <OPTIONAL>
		public const int CalToday = 1886;				// <OPTIONAL>
		public const int MaximizeCtl = 1887;				// <OPTIONAL>
		public const int RestoreCtl = 1888;				// <OPTIONAL>
		public const int PopInCtl = 1889;				// <OPTIONAL>
		public const int PopOutCtl = 1890;				// <OPTIONAL>
		public const int Promote = 1891;				// <OPTIONAL>
		public const int Demote = 1892;				// <OPTIONAL>
		public const int ConfigureValidate = 1893;				// <OPTIONAL>
		public const int RunValidate = 1894;				// <OPTIONAL>
		public const int FindValidate = 1895;				// <OPTIONAL>
		public const int Dismiss = 1896;				// <OPTIONAL>
		public const int Extensions = 1899;				// <OPTIONAL> owned by package UGA
		public const int Feedback = 1900;				// <OPTIONAL> owned by package UGA
		public const int Fx = 1901;				// <OPTIONAL> owned by package UGA
		public const int Hierarchy = 1902;				// <OPTIONAL> owned by package UGA
		public const int PaperClip = 1903;				// <OPTIONAL> owned by package UGA
		public const int RelatedItems = 1904;				// <OPTIONAL> owned by package UGA
		public const int Dependents = 1905;				// <OPTIONAL> owned by package UGA
		public const int Dependencies = 1906;				// <OPTIONAL> owned by package UGA
		public const int LegendHorizontal = 1907;				// <OPTIONAL>
		public const int LegendVertical = 1908;				// <OPTIONAL>
		public const int SettingPage = 1909;				// <OPTIONAL>
		public const int ProcessLog = 1910;				// <OPTIONAL>
		public const int Asterisk = 1911;				// <OPTIONAL>
		public const int LinkIcon = 1912;				// <OPTIONAL>
        public const int EmojiSmiley = 1913;				// <OPTIONAL>
        public const int EmojiSad = 1914;				// <OPTIONAL>
        public const int MoveColumn = 1915;				// <OPTIONAL>
        public const int MoveRow = 1916;				// <OPTIONAL>
        public const int DateAndTime = 1917;				// <OPTIONAL>
        public const int Schedule = 1918;				// <OPTIONAL>
        public const int Bluetooth = 1919;				// <OPTIONAL>
        public const int Favorite = 1920;				// <OPTIONAL>
        public const int Eyes = 1921;				// <OPTIONAL>
        public const int Globe = 1922;				// <OPTIONAL>
        public const int Prototype = 1923;				// <OPTIONAL>
        public const int Coins = 1924;				// <OPTIONAL>
		public const int ToDo = 1925;				// <OPTIONAL>
        public const int DoubleTicked = 1926;				// <OPTIONAL>
		public const int Shredder = 1927;				// <OPTIONAL>
		public const int Archive = 1928;				// <OPTIONAL>
		/// <summary>
		/// Wizard and settings ids fill 2001 to 2026 with no gap, and nothing holds 2027 to 2099
		/// before Bold at 2100. ChartWizard 2022 is a different number from NewChart 628.
		/// </summary>
		public const int ModelWizard = 2001;
		public const int ProfileWizard = 2002;
		public const int CurveWizard = 2003;
		public const int VersionWizard = 2004;
		public const int ImportDataWizard = 2005;
		public const int ImportExcelData = 2006;
		public const int ImportXmlData = 2007;
		public const int MatrixWizard = 2008;
		public const int OptionWizard = 2009;
		public const int SelGrayBackground = 2010;				// <OPTIONAL> ImageUp and ImageDown are main preciousity
		public const int SelNormalBackground = 2011;				// <OPTIONAL> ImageExpand is main preciousity
		public const int SelHoverBackground = 2012;				// <OPTIONAL> ImageHot is main preciousity
		public const int VisualThemes = 2013;				// <OPTIONAL>
		/// <summary>
		/// Environment hides System.Environment inside this class, so System.Environment must be
		/// spelled out in code added here.
		/// </summary>
		public const int Environment = 2014;
		public const int Formatting = 2015;
		public const int DataFiles = 2016;                           // <OPTIONAL>
		public const int ErrorReport = 2017;                          // <OPTIONAL>
		public const int DataChartViewer = 2018;                           // <OPTIONAL>
		public const int StructureWizard = 2019;
		public const int UserWizard = 2020;
		public const int DataFile = 2021;                                // <OPTIONAL>
		public const int ChartWizard = 2022;                             // <OPTIONAL>
		public const int ExportSettings = 2023;                            // <OPTIONAL>
		public const int ImportSettings = 2024;                            // <OPTIONAL>
		public const int ResetSettings = 2025;                            // <OPTIONAL>
		public const int SettingVersions = 2026;                            // <OPTIONAL>
		/// <summary>
		/// Editor ids fill 2100 to 2168 with no gap. The text styles Bold to Strikeout take 2100 to
		/// 2103, then the alignments AlignLeft to Justify take 2104 to 2107 in left, center, right
		/// and justify order.
		/// </summary>
		public const int Bold = 2100;
		public const int Italic = 2101;
		public const int Underline = 2102;
		public const int Strikeout = 2103;
		public const int AlignLeft = 2104;
		public const int AlignCenter = 2105;
		public const int AlignRight = 2106;
		public const int Justify = 2107;
		public const int Numbering = 2108;
		public const int Bullets = 2109;
		public const int Indent = 2110;
		public const int Unindent = 2111;
		public const int BackColor = 2112;
		public const int ForeColor = 2113;
		public const int FontFace = 2114;
		public const int FontSize = 2115;
		/// <summary>
		/// The editor kinds do not form one run: RtfEditor 2116, DiffEditor 2117, HtmlEditor to
		/// XsltEditor at 2120 to 2123, MetaEditor 2130 and TextEditor 2131. ScriptEditor 1545 and
		/// TestEditor 1538 sit in the script block.
		/// </summary>
		public const int RtfEditor = 2116;
		public const int DiffEditor = 2117;
		public const int Preferences = 2118;
		public const int VersionDiff = 2119;
		public const int HtmlEditor = 2120;
		public const int XmlEditor = 2121;
		public const int XsdEditor = 2122;
		public const int XsltEditor = 2123;
		/// <summary>
		/// CharacterCasing 2124 heads the five case modes at 2125 to 2129.
		/// </summary>
		public const int CharacterCasing = 2124;				// <OPTIONAL>
		public const int SentenceCase = 2125;				// <OPTIONAL>
		public const int LowerCase = 2126;				// <OPTIONAL>
		public const int UpperCase = 2127;				// <OPTIONAL>
		public const int ToggleCase = 2128;				// <OPTIONAL>
		public const int WordCase = 2129;				// <OPTIONAL>
		public const int MetaEditor = 2130;
		public const int TextEditor = 2131;
		public const int InsertFile = 2132;				// <OPTIONAL>
		public const int EditorOptions = 2133;				// <OPTIONAL>
		public const int Intellisense = 2134;				// <OPTIONAL>
		public const int Tabify = 2135;				// <OPTIONAL>
		public const int Untabify = 2136;				// <OPTIONAL>
		public const int Balloons = 2137;				// <OPTIONAL>
		public const int CheckIn = 2138;				// <OPTIONAL>
		public const int CheckOut = 2139;				// <OPTIONAL>
		public const int Combine = 2140;				// <OPTIONAL>
		public const int Compare = 2141;				// <OPTIONAL>
		public const int Merge = 2142;				// <OPTIONAL>
		public const int Duplicate = 2143;				// <OPTIONAL> FILE TYPE NOT FOLDER
		public const int LinkNext = 2144;				// <OPTIONAL> FILE TYPE NOT FOLDER
		public const int LinkPrevious = 2145;				// <OPTIONAL> FILE TYPE NOT FOLDER
		public const int Prepare = 2146;				// <OPTIONAL> FILE TYPE NOT FOLDER
		public const int Transformation = 2147;				// <OPTIONAL> FILE TYPE NOT FOLDER
		public const int InvalidData = 2148;				// <OPTIONAL>
		public const int Circular = 2149;				// <OPTIONAL>
		public const int ShowCode = 2150;				// <OPTIONAL>
		public const int ViewCode = 2151;				// <OPTIONAL>
		public const int DecreaseDecimal = 2152;				// <OPTIONAL>
		public const int IncreaseDecimal = 2153;				// <OPTIONAL>
		public const int FieldHeaders = 2154;				// <OPTIONAL>
		public const int FieldList = 2155;				// <OPTIONAL>
		/// <summary>
		/// The status bar field ids take 2156 to 2160 as one run, in line, column, insert, info and
		/// progress order.
		/// </summary>
		public const int LineStatus = 2156;				// <OPTIONAL>
		public const int ColumnStatus = 2157;				// <OPTIONAL>
		public const int InsertStatus = 2158;				// <OPTIONAL>
		public const int InfoStatus = 2159;				// <OPTIONAL>
		public const int ProgressStatus = 2160;				// <OPTIONAL>
		public const int Header = 2161;				// <OPTIONAL>
		public const int Footer = 2162;				// <OPTIONAL>
		public const int ReadingMode = 2163;				// <OPTIONAL>
		public const int AutoAlign = 2164;				// <OPTIONAL>
		public const int ColorSlider = 2165;				// <OPTIONAL>
		public const int Picture = 2166;				// <OPTIONAL>
		public const int Table = 2167;				// <OPTIONAL>
		public const int Highlight = 2168; // <OPTIONAL>
		/// <summary>
		/// Quality ids fill 2300 to 2325 with no gap. Here the single item comes before its
		/// collection: QualityCheck 2300 precedes QualityChecks 2301, and ClosedIssue 2312 precedes
		/// ClosedIssues 2313. A collection id is its item plus one in this block, but its item
		/// minus one in blocks such as the types from 1101.
		/// </summary>
		public const int QualityCheck = 2300;
		public const int QualityChecks = 2301;
		public const int DataSuspect = 2302;
		public const int DataSuspects = 2303;
		public const int AlertCheck = 2304;
		public const int PreUpdateCheck = 2305;
		public const int PostUpdateCheck = 2306;
		public const int IntegrationCheck = 2307;
		public const int DerivationCheck = 2308;
		public const int MultiSourceCheck = 2309;
		public const int NewQualityCheck = 2310;  			// <OPTIONAL>
		public const int AllIssues = 2311;
		public const int ClosedIssue = 2312;
		public const int ClosedIssues = 2313;
		public const int OpenIssue = 2314;
		public const int OpenIssues = 2315;
		public const int GlobalIssues = 2316;
		public const int MyIssues = 2317;
		public const int TeamIssues = 2318;
		public const int Issue = 2319;    					// <OPTIONAL>
		public const int NewIssue = 2320;     			// <OPTIONAL>
		public const int ProgressIssue = 2321;    			// <OPTIONAL>
		public const int PreUpdatePropertyCheck = 2322;    	// <OPTIONAL>
		public const int PostUpdatePropertyCheck = 2323;    // <OPTIONAL>
		public const int ApprovePage = 2324;    			// <OPTIONAL>
		public const int Correct = 2325;    				// <OPTIONAL>
		/// <summary>
		/// The cube ids at 3897 to 3899 and the color ids from 3901 both keep red, green and blue
		/// order, four apart. RedCube 3897 plus 4 is Red 3901, and BlueCube 3899 plus 4 is Blue
		/// 3903. Nothing holds 3900.
		/// </summary>
		public const int RedCube = 3897;    				// <OPTIONAL>
		public const int GreenCube = 3898;    				// <OPTIONAL>
		public const int BlueCube = 3899;    				// <OPTIONAL>
		public const int Red = 3901;    					// <OPTIONAL>
		public const int Green = 3902;    					// <OPTIONAL>
		public const int Blue = 3903;    					// <OPTIONAL>
		public const int Maroon = 3904;    					// <OPTIONAL>
		public const int Magenta = 3905;    				// <OPTIONAL>
		public const int DarkOrange = 3906;    				// <OPTIONAL>
		public const int BlueViolet = 3907;    				// <OPTIONAL>
		public const int Black = 3908;    					// <OPTIONAL>
		public const int White = 3909;    					// <OPTIONAL>
		/// <summary>
		/// JobExecutions and PrintPreview take 3950 and 3951. They are apart from Jobs at 1180 and
		/// Preview at 505.
		/// </summary>
		public const int JobExecutions = 3950;    			// <OPTIONAL>
		public const int PrintPreview = 3951;    			// <OPTIONAL>
		public const int Seasons = 4001;    				// <OPTIONAL>
		public const int UK = 4021;    						// <OPTIONAL>
		/// <summary>
		/// The four season ids take 4301 to 4304, with Spring first. Spring is Seasons 4001 plus
		/// 300.
		/// </summary>
		public const int Spring = 4301;    					// <OPTIONAL>
		public const int Summer = 4302;    					// <OPTIONAL>
		public const int Autumn = 4303;    					// <OPTIONAL>
		public const int Winter = 4304;    					// <OPTIONAL>
		/// <summary>
		/// Custom1 to Custom5 take 4401 to 4405, so CustomN is 4400 plus N; Custom3, for example,
		/// is 4403. These are the highest ids here below the control ids from 34999.
		/// </summary>
		public const int Custom1 = 4401;    				// <OPTIONAL>
		public const int Custom2 = 4402;    				// <OPTIONAL>
		public const int Custom3 = 4403;    				// <OPTIONAL>
		public const int Custom4 = 4404;    				// <OPTIONAL>
		public const int Custom5 = 4405;    				// <OPTIONAL>
	}
}
