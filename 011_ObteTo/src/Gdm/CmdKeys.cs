/*
 * Gives every command key a fixed text value that the rest of the program can compare against.
 * Each key is a public string constant made only of decimal digits. Bands of values follow the
 * #region headings, so related commands, views and icons sit near each other in number. The class
 * has no methods, no instance fields and no mutable state, so nothing needs to be called or set up
 * before a key is read. Because the keys are strings, equality, sorting and range tests act on
 * text unless a caller parses the digits first.
 */
namespace ObteTo.Gdm
{
    using System;
#region Category 1
    /// <summary>
    /// Enumeration of all command keys
    /// </summary>
    /// <remarks>Command keys are arranged in functional categories</remarks>
    public sealed class CmdKeys
    {
        #region Assemblies [1-598]
        /// <summary>
        /// Every key is a compile-time const, so a consuming assembly copies the digits into its
        /// own code when it is built. Changing a value here reaches a caller only after that caller
        /// is recompiled. Any key already written to storage or sent elsewhere keeps the text it
        /// had when it was written.
        /// </summary>
        public const string Gdm                        = "1";
        public const string WebService                 = "2";
        /// <summary>
        /// The three Ixdevia keys at 3, 4 and 5 line up with the White keys at 6, 7 and 8, so each
        /// White value is its base value plus three. For example, IxdeviaShadow "4" sits beside
        /// IxdeviaShadowWhite "7". Arithmetic needs the text parsed first, because "4" + 3 in C#
        /// concatenates to "43" rather than giving 7.
        /// </summary>
        public const string IxdeviaFlat                = "3";
        public const string IxdeviaShadow              = "4";
        public const string Ixdevia3D                  = "5";
        public const string IxdeviaFlatWhite           = "6";
        public const string IxdeviaShadowWhite         = "7";
        /// <summary>
        /// This opening band ends at 8, and the next key in the class is New at 500. No constant
        /// here holds any value from 9 through 499.
        /// </summary>
        public const string Ixdevia3DWhite             = "8";
        #endregion
        #region Category 2
        #region Files [501-600]
        /// <summary>
        /// The file keys run from 500 to 561 with no gaps. Since the values are strings, an ordinal
        /// sort does not follow numeric order. "1001" (Split) sorts before "500" (New), because the
        /// first characters '1' and '5' decide the comparison before length is considered.
        /// </summary>
        public const string New                        = "500";
        /// <summary>
        /// These values are constants, so they are legal as case labels in a C# switch on a string.
        /// A switch over a key dispatches on exact text, and a value with no matching label falls
        /// to the default branch, or does nothing if there is none.
        /// </summary>
        public const string Open                       = "501";
        public const string Close                      = "502";
        /// <summary>
        /// Save, SaveAs and the later Save keys are separate values: 503, 504, 527 to 532, 539,
        /// 544, 550 and 554. A test against Save matches only "503", because string equality
        /// compares whole values and never prefixes or names.
        /// </summary>
        public const string Save                       = "503";
        public const string SaveAs                     = "504";
        public const string Preview                    = "505";
        public const string Print                      = "506";
        public const string PageSetup                  = "507";
        public const string CopyTo                     = "508";
        public const string MoveTo                     = "509";
        public const string Export                     = "510";
        public const string Import                     = "511";
        public const string Report                     = "512";
        /// <summary>
        /// Excel at 513, Export at 510 and ExportToExcel at 558 are three distinct keys. Code that
        /// handles one of them does not pick up the others unless it lists each value.
        /// </summary>
        public const string Excel                      = "513";
        public const string Exit                       = "514";
        public const string SaveSnapshots              = "515";
        public const string Sharing                    = "516";
        public const string AddToWorkspace             = "517";
        public const string DeleteFromWorkspace        = "518"; 
        public const string AddToGroup                 = "519";
        /// <summary>
        /// CloneModel at 520, Clone at 538 and CloneRulePackage at 555 share part of a name but not
        /// a value. Matching is on the digits, so the shared word in the names has no effect on
        /// comparisons.
        /// </summary>
        public const string CloneModel                 = "520";
        public const string AddItem                    = "521";
        public const string Browse                     = "522";
        public const string AddToChart                 = "523";
        public const string AddToChartTab              = "524";
        public const string AddToChartWindow           = "525";
        public const string AddToWorkspaceWindow       = "526";
        /// <summary>
        /// String equality in C# is exact and case-sensitive. "527" does not equal " 527", "527 "
        /// or "0527". A key read from a file, a UI tag or a network message must be trimmed and
        /// free of leading zeros before it can equal one of these constants.
        /// </summary>
        public const string SaveWorkspace              = "527";
        public const string SaveDataChart              = "528";
        public const string SaveWindow                 = "529";
        public const string SaveDashboard              = "530";
        public const string SaveExport                 = "531";
        public const string SaveImport                 = "532";
        public const string BatchUpdates               = "533";
        public const string ReportSmall                = "534";
        public const string AddToCalendar              = "535";
        public const string AddToExistingChart         = "536";
        public const string AddToExistingWorkspace     = "537";
        public const string Clone                      = "538";
        public const string SaveTable                  = "539";
        public const string Office                     = "540";
        /// <summary>
        /// SavedItems, SavedSettings and SavedViews take three consecutive values, 541 to 543. The
        /// singular SaveView at 544 and DeleteSavedView at 545 follow straight after, so the five
        /// saved-view keys form one unbroken run.
        /// </summary>
        public const string SavedItems                 = "541";
        public const string SavedSettings              = "542";
        public const string SavedViews                 = "543";
        public const string SaveView                   = "544";
        public const string DeleteSavedView            = "545";
        public const string DeleteRange                = "546";
        public const string EditRange                  = "547";
        /// <summary>
        /// OpenSavedItem at 548 is not in the same run as Open at 501. A range check such as 500 to
        /// 510 written to catch "open" style keys would not include it.
        /// </summary>
        public const string OpenSavedItem              = "548";
        public const string CloseAll                   = "549";
        public const string SaveAll                    = "550";
        public const string UpdateFile                 = "551";
        public const string AddReference               = "552";
        public const string OpenTransform              = "553";
        public const string SaveTransform              = "554";
        public const string CloneRulePackage           = "555";
        public const string Monitor                    = "556";
        public const string PrinterSettings            = "557";
        public const string ExportToExcel              = "558";
        public const string SaveRulePackage            = "559";
        public const string Upload                     = "560";
        /// <summary>
        /// AutoSave at 561 is the last file key. No constant here holds 562 through 598, and the
        /// next value, NewOverlay, is 599.
        /// </summary>
        public const string AutoSave                   = "561";
        #endregion
        #region New Items [599-699]
        /// <summary>
        /// NewOverlay takes 599, one below the NewItem value of 600. The creation keys that follow
        /// step by one from there, with a single gap later in the run.
        /// </summary>
        public const string NewOverlay                 = "599";
        /// <summary>
        /// The number in NewItem ("600") is unrelated to NewPage ("663") except by position in this
        /// run. Nothing here derives one key from another, so each new key must be given its own
        /// literal.
        /// </summary>
        public const string NewItem                    = "600";
        public const string NewProject                 = "601";
        public const string NewGroup                   = "602";
        public const string NewModel                   = "603";
        public const string NewProfile                 = "604";
        public const string NewVersion                 = "605";
        public const string NewEvent                   = "606";
        public const string NewIdentity                = "607";
        public const string NewAction                  = "608";
        public const string NewTemplate                = "609";
        public const string NewPolicy                  = "610";
        public const string NewPolicyGroup             = "611";
        public const string NewUser                    = "612";
        public const string NewWorkgroup               = "613";
        public const string NewAuditPolicy             = "614";
        public const string AddModel                   = "615";
        public const string NewPropertyItem            = "616";
        public const string NewTemplateView            = "617";
        public const string NewDataResource            = "618";
        public const string NewDataSource              = "619";
        public const string NewSearch                  = "620";
        public const string NewDynamicGroup            = "621";
        public const string NewGroupModels             = "622";
        public const string NewCurve                   = "623";
        public const string NewCurveDate               = "624";
        public const string NewTenor                   = "625";
        public const string NewCurveVersion            = "626";
        public const string NewTenorVersion            = "627";
        /// <summary>
        /// No constant holds 629. NewWorkspace at 630 follows NewChart at 628 with a one-value gap,
        /// and the run otherwise steps by one from 599 to 663.
        /// </summary>
        public const string NewChart                   = "628";
        public const string NewWorkspace               = "630";
        public const string NewMatrix                  = "631";
        public const string NewMatrixDate              = "632";
        public const string NewMatrixVersion           = "633";
        public const string NewOnDate                  = "634";
        public const string NewDataSupplier            = "635";
        public const string NewCategories              = "636";
        public const string NewCategory                = "637";
        public const string NewDataPackage             = "638";
        public const string NewDatasetPackage          = "639";
        public const string NewRule                    = "640";
        public const string NewRulePackage             = "641";
        public const string NewSetting                 = "642";
        public const string NewLinkedModel             = "643";
        public const string NewOption                  = "644";
        public const string NewSubscription            = "645";
        public const string NewDataSubscription        = "646";
        /// <summary>
        /// NewRange at 647 sits among the creation keys, while EditRange at 547 and DeleteRange at
        /// 546 sit in the file band. Range-related actions are therefore split across two numeric
        /// bands.
        /// </summary>
        public const string NewRange                   = "647";
        public const string NewDataOutputFile          = "648";
        public const string NewFile                    = "649";
        public const string NewDataInputFile           = "650";
        public const string NewScheduledTask           = "651";
        public const string NewAlertGroup              = "652";
        public const string NewOptionDate              = "653";
        public const string NewOptionVersion           = "654";
        public const string NewCompany                 = "655";
        public const string NewStructure               = "656";
        public const string NewStructureDate           = "657";
        public const string NewStructureVersion        = "658";
        public const string NewFormula                 = "659";
        public const string NewRuleScript              = "660";
        public const string NewJob                     = "661";
        public const string NewFolder                  = "662";
        /// <summary>
        /// NewPage at 663 ends the creation run. Other keys whose names begin with New are outside
        /// 599 to 663: NewGdmScript 1517, NewVBScript 1541, NewCSharpScript 1542, NewEmail 1583,
        /// NewPassword 1615, NewQualityCheck 2310 and NewIssue 2320. A numeric range test for this
        /// block would not include them.
        /// </summary>
        public const string NewPage                    = "663";
        #endregion
        #region View Items [701-749]
        /// <summary>
        /// The view item keys run from 701 to 729 with no gaps. No constant holds 700, and nothing
        /// between 664 and 700 is assigned.
        /// </summary>
        public const string Folders                    = "701";
        public const string Folder                     = "702";
        /// <summary>
        /// TrashEmpty at 703 and TrashFull at 704 are separate values for the two trash states.
        /// Code choosing between them picks one string, and the values share nothing that could be
        /// tested as a flag.
        /// </summary>
        public const string TrashEmpty                 = "703";
        public const string TrashFull                  = "704";
        public const string LevelUp                    = "705";
        public const string LevelIn                    = "706";
        /// <summary>
        /// Group keys come in adjacent plural-then-singular pairs, from LocalGroups 707 and
        /// LocalGroup 708 through DynamicGroups 713 and DynamicGroup 714. In each pair the singular
        /// value is the plural value plus one. AutoGroups at 715 has no singular partner.
        /// </summary>
        public const string LocalGroups                = "707";
        public const string LocalGroup                 = "708";
        public const string SharedGroups               = "709";
        public const string SharedGroup                = "710";
        public const string GlobalGroups               = "711";
        public const string GlobalGroup                = "712";
        public const string DynamicGroups              = "713";
        public const string DynamicGroup               = "714";
        public const string AutoGroups                 = "715";
        public const string Workspace                  = "716";
        public const string SearchFolder               = "717";
        public const string SavedFolder                = "718";
        public const string Plugins                    = "719";
        public const string Processes                  = "720";
        public const string Process                    = "721";
        public const string SettingsFolder             = "722";
        public const string CloseFolder                = "723";
        /// <summary>
        /// OpenFolder at 724 and CloseFolder at 723 are adjacent, but close comes first in number.
        /// Code that assumes open precedes close by value would pair them the wrong way round.
        /// </summary>
        public const string OpenFolder                 = "724";
        public const string FolderSet                  = "725";
        public const string CloudFolder                = "726";
        /// <summary>
        /// Cloud at 727 and CloudHot at 728 form a pair. A Hot key follows its plain key by one
        /// here, as PreviousPtrHot and NextPtrHot do later, though those two are not next to their
        /// plain keys.
        /// </summary>
        public const string Cloud                      = "727";
        public const string CloudHot                   = "728";
        /// <summary>
        /// GoToFolder at 729 ends the view item run. The GoTo family is spread out: GoToViews 850,
        /// GoToStatuses 851, GoTo 852, and GoToTemplateView through GoToCategory at 1318 to 1324.
        /// </summary>
        public const string GoToFolder                 = "729";
        #endregion
        #region View Edit [751-799]
        /// <summary>
        /// The edit keys run from 751 to 781 with no gaps. Nothing is assigned between 730 and 750.
        /// </summary>
        public const string Undo                       = "751";
        public const string Redo                       = "752";
        public const string Cut                        = "753";
        public const string Copy                       = "754";
        public const string Paste                      = "755";
        public const string EditItem                   = "756";
        public const string DeleteItem                 = "757";
        public const string OpenEdit                   = "758";
        /// <summary>
        /// Delete at 759 is distinct from DeleteItem 757, DeleteAll 765, DeleteSelected 774 and
        /// DeleteSmall 1717. Handling a delete command means checking each of these values that
        /// applies.
        /// </summary>
        public const string Delete                     = "759";
        public const string SelectAll                  = "760";
        public const string DeselectAll                = "761";
        public const string InvertSelected             = "762";
        /// <summary>
        /// Replace at 763 and ReplaceAll at 779 are sixteen values apart. FindNext 777 and
        /// FindPrevious 778 sit just before ReplaceAll, while Find itself is at 950 in the tools
        /// band.
        /// </summary>
        public const string Replace                    = "763";
        public const string Revert                     = "764";
        public const string DeleteAll                  = "765";
        public const string CopyTable                  = "766";
        public const string CopyUri                    = "767";
        public const string PasteUri                   = "768";
        public const string SendToBack                 = "769";
        public const string BringToFront               = "770";
        public const string PasteCalendar              = "771";
        public const string Rename                     = "772";
        public const string DiscardChanges             = "773";
        public const string DeleteSelected             = "774";
        public const string SaveItem                   = "775";
        public const string PrintItem                  = "776";
        public const string FindNext                   = "777";
        public const string FindPrevious               = "778";
        public const string ReplaceAll                 = "779";
        public const string EditFile                   = "780";
        /// <summary>
        /// EditSetting at 781 ends the edit run. The next key, ActivePanes, starts at 801, so no
        /// constant holds 782 to 800.
        /// </summary>
        public const string EditSetting                = "781";
        #endregion
        #region View Command [801-849]
        /// <summary>
        /// This band holds 801 to 805, then jumps to 830. No constant here holds 806 to 829.
        /// </summary>
        public const string ActivePanes                = "801";
        public const string Toolbars                   = "802";
        public const string StatusBar                  = "803";
        public const string Refresh                    = "804";
        public const string Invert                     = "805";
        /// <summary>
        /// From FoldersPane at 830 the values step by one without a gap up to 852. That stretch
        /// includes the three GoTo keys beyond 849.
        /// </summary>
        public const string FoldersPane                = "830";
        public const string TaskManager                = "831";
        public const string Explorer                   = "832";
        public const string Properties                 = "833";
        public const string SearchBar                  = "834";
        public const string History                    = "835";
        public const string ErrorList                  = "836";
        public const string ViewCalendar               = "837";
        public const string ViewLinks                  = "838";
        public const string ViewDocument               = "839";
        public const string Views                      = "840";
        public const string ViewErrors                 = "841";
        public const string Designer                   = "842";
        public const string Organization               = "843";
        public const string Business                   = "844";
        public const string Team                       = "845";
        public const string Console                    = "846";
        public const string DataProperties             = "847";
        /// <summary>
        /// Search at 848 differs from SearchBar 834, SearchFolder 717 and the Search keys 951 to
        /// 980. Each is a separate value, so matching on one never matches another.
        /// </summary>
        public const string Search                     = "848";
        public const string RunHistory                 = "849";
        /// <summary>
        /// GoToViews at 850, GoToStatuses at 851 and GoTo at 852 continue this band upward, and
        /// Server at 900 opens the next. No constant here holds 853 to 899.
        /// </summary>
        public const string GoToViews                  = "850";
        public const string GoToStatuses               = "851";
        public const string GoTo                       = "852";
        #endregion
        #region Tool Command [901-999]
        /// <summary>
        /// The tools band runs from 900 to 981 without gaps. Server at 900 and Servers at 901 put
        /// the singular first, the reverse of the plural-then-singular order used for groups at 707
        /// to 714.
        /// </summary>
        public const string Server                     = "900";
        public const string Servers                    = "901";
        public const string Connect                    = "902";
        public const string Options                    = "903";
        public const string Settings                   = "904";
        public const string Functions                  = "905";
        public const string FunctionCategory           = "906";
        public const string FunctionProcedure          = "907";
        public const string Analyze                    = "908";
        public const string Forecast                   = "909";
        public const string Convert                    = "910";
        public const string FunctionReport             = "911";
        public const string Scheduler                  = "912";
        public const string UserAccount                = "913";
        public const string ServerRegistrations        = "914";
        /// <summary>
        /// Disconnect at 915 and DisconnectServer at 934 are different keys, as are Connect at 902
        /// and ConnectServer at 933. A check for one connect or disconnect key does not cover the
        /// other.
        /// </summary>
        public const string Disconnect                 = "915";
        public const string Transform                  = "916";
        public const string Dashboard                  = "917";
        public const string FunctionViewer             = "918";
        public const string Commodities                = "919";
        public const string Markets                    = "920";
        public const string Relationships              = "921"; 
        /// <summary>
        /// ServerActive at 922 and ServerInactive at 932 are ten apart, while WebSocketActive at
        /// 930 and WebSocketInactive at 931 are adjacent. No fixed offset links an active key to
        /// its inactive partner across the two families.
        /// </summary>
        public const string ServerActive               = "922";
        public const string ServerError                = "923";
        public const string Signal                     = "924";
        public const string ScheduledTask              = "925";
        public const string GenericVersion             = "926";
        public const string Deploy                     = "927";
        public const string DataLinks                  = "928";
        public const string Configure                  = "929";
        public const string WebSocketActive            = "930";
        public const string WebSocketInactive          = "931";
        public const string ServerInactive             = "932";
        public const string ConnectServer              = "933";
        public const string DisconnectServer           = "934";
        public const string DownloadServer             = "935";
        public const string ServerOptions              = "936";
        public const string SiteMap                    = "937";
        public const string LiveDataUpdates            = "938";
        public const string SystemUpdates              = "939";
        public const string ToolKit                    = "940";
        public const string Tools                      = "941";
        public const string ScheduledTasks             = "942";
        public const string CompareVersions            = "943";
        public const string Recover                    = "944";
        public const string Swap                       = "945";
        public const string Rollback                   = "946";
        /// <summary>
        /// ServerAlert at 947, WebSocketAlert at 948 and WebSocket at 949 are consecutive.
        /// ServerError at 923 sits elsewhere, so alert and error keys for the server are not one
        /// block.
        /// </summary>
        public const string ServerAlert                = "947";
        public const string WebSocketAlert             = "948";
        public const string WebSocket                  = "949";
        public const string Find                       = "950";
        public const string SearchResults              = "951";
        public const string SearchExpression           = "952";
        public const string Stop                       = "953";
        /// <summary>
        /// The Ptr keys fill 954 to 960 in one run, ordered FirstPtr, PreviousPtr, FetchPtr,
        /// FindInPtr, LabelPtr, NextPtr, LastPtr. Their Hot forms, PreviousPtrHot at 975 and
        /// NextPtrHot at 976, lie outside that run, so a range test on 954 to 960 leaves them out.
        /// </summary>
        public const string FirstPtr                   = "954";
        public const string PreviousPtr                = "955";
        public const string FetchPtr                   = "956";
        public const string FindInPtr                  = "957";
        public const string LabelPtr                   = "958";
        public const string NextPtr                    = "959";
        public const string LastPtr                    = "960";
        public const string FilterResults              = "961"; 
        public const string SearchFor                  = "962";
        public const string SearchBy                   = "963";
        public const string SearchOptions              = "964";
        public const string SimpleSearch               = "965";
        public const string QuickSearch                = "966";
        public const string SearchCriteria             = "967";
        public const string CustomSearch               = "968";
        /// <summary>
        /// ClearSearch at 969 and ClearCriteria at 970 are adjacent but distinct. EditCriteria at
        /// 978 and SearchCriteria at 967 complete the criteria keys in this band.
        /// </summary>
        public const string ClearSearch                = "969";
        public const string ClearCriteria              = "970"; 
        public const string SaveSearch                 = "971";
        public const string StrictMatch                = "972";
        public const string SelectedRows               = "973"; 
        public const string SelectedItems              = "974"; 
        public const string PreviousPtrHot             = "975";
        public const string NextPtrHot                 = "976";
        public const string ShowAll                    = "977";
        public const string EditCriteria               = "978";
        public const string SearchQuery                = "979";
        public const string SearchLens                 = "980";
        /// <summary>
        /// FindGo at 981 ends the tools band. Parsed as numbers, 981 &lt; 1001. As strings, ordinal
        /// comparison puts "1001" before "981", because '1' &lt; '9' decides the comparison at the
        /// first character.
        /// </summary>
        public const string FindGo                     = "981";
        #endregion
        #region Window Command [1001-1049]
        /// <summary>
        /// The window keys run from 1001 to 1012. This is the first band whose values have four
        /// digits, which matters wherever key length or text order is assumed.
        /// </summary>
        public const string Split                      = "1001";
        public const string TileHorizontal             = "1002";
        public const string TileVertical               = "1003";
        public const string Arrange                    = "1004";
        public const string Cascade                    = "1005";
        public const string Windows                    = "1006";
        public const string DockLeft                   = "1007";
        public const string DockTop                    = "1008";
        public const string DockRight                  = "1009";
        public const string DockBottom                 = "1010";
        public const string DockTab                    = "1011";
        /// <summary>
        /// Docking at 1012 ends the window band. No constant holds 1013 to 1049, and Help opens the
        /// next band at 1050.
        /// </summary>
        public const string Docking                    = "1012";
        #endregion
        #region Help Command [1050-1099]
        /// <summary>
        /// The help keys run from 1050 to 1063 with no gaps. Help at 1050 and HelpTopics at 1051
        /// are separate values, as are KeywordHelp at 1057 and FindOnline at 1058.
        /// </summary>
        public const string Help                       = "1050";
        public const string HelpTopics                 = "1051";
        public const string TipOfDay                   = "1052";
        public const string TechnicalSupport           = "1053";
        public const string ProductLicensing           = "1054";
        public const string LiveUpdates                = "1055";
        public const string AppAbout                   = "1056";
        public const string KeywordHelp                = "1057";
        public const string FindOnline                 = "1058";
        public const string WebLink                    = "1059";
        public const string Community                  = "1060";
        public const string Training                   = "1061";
        public const string Home                       = "1062";
        /// <summary>
        /// Star at 1063 ends the help band. Nothing is assigned from 1064 to 1099.
        /// </summary>
        public const string Star                       = "1063";
        #endregion
        #endregion
        #region Category 3
        #region Type Manager [1100-1139]
        /// <summary>
        /// TypesManager at 1100 opens a band where most types come as plural-then-singular pairs.
        /// For example, AccessTypes is 1101 and AccessType is 1102, and the same holds through
        /// EventStatusTypes 1113 and EventStatusType 1114.
        /// </summary>
        public const string TypesManager               = "1100";
        public const string AccessTypes                = "1101";
        public const string AccessType                 = "1102";
        public const string DataTypes                  = "1103";
        public const string DataType                   = "1104";
        public const string GroupTypes                 = "1105";
        public const string GroupType                  = "1106";
        public const string ModelTypes                 = "1107";
        public const string ModelType                  = "1108";
        public const string IdentityTypes              = "1109";
        public const string IdentityType               = "1110";
        public const string EventTypes                 = "1111";
        public const string EventType                  = "1112";
        public const string EventStatusTypes           = "1113";
        public const string EventStatusType            = "1114";
        /// <summary>
        /// Units at 1115 and Unit at 1116 are followed by Categories at 1119. No constant holds
        /// 1117 or 1118.
        /// </summary>
        public const string Units                      = "1115";
        public const string Unit                       = "1116";
        public const string Categories                 = "1119";
        public const string Category                   = "1120";
        /// <summary>
        /// DataResourceManager through DataSource take 1121 to 1124. DataResourceShield comes next
        /// at 1131, so no constant here holds 1125 to 1130.
        /// </summary>
        public const string DataResourceManager        = "1121";
        public const string DataResources              = "1122";
        public const string DataResource               = "1123";
        public const string DataSource                 = "1124";
        public const string DataResourceShield         = "1131";
        public const string CalendarTypes              = "1133";
        public const string CalendarType               = "1134";
        /// <summary>
        /// ValidateCalendarRule at 1135 sits between CalendarType 1134 and CalendarRule 1136. The
        /// calendar pair and the rule keys therefore share one run.
        /// </summary>
        public const string ValidateCalendarRule       = "1135";
        public const string CalendarRule               = "1136";
        public const string Transforms                 = "1137";
        /// <summary>
        /// From NotificationEvents at 1141 onward, most pairs are followed by one free value.
        /// NotificationEvent is 1142, with 1143 free; DataSuppliers and DataSupplier are 1145 and
        /// 1146, with 1147 free; the pattern repeats through LinkType at 1158.
        /// </summary>
        public const string NotificationEvents         = "1141";
        public const string NotificationEvent          = "1142";
        public const string SelectionRule              = "1144";
        /// <summary>
        /// The step of three between pair starts (1145, 1148, 1151, 1154, 1157) holds only as far
        /// as 1157. ContentManager at 1160 and ContentWizard at 1161 are not a plural and singular
        /// pair.
        /// </summary>
        public const string DataSuppliers              = "1145";
        public const string DataSupplier               = "1146";
        public const string Packages                   = "1148";
        public const string Package                    = "1149";
        public const string DataPackages               = "1151";
        public const string DataPackage                = "1152";
        public const string DatasetPackages            = "1154";
        public const string DatasetPackage             = "1155";
        public const string LinkTypes                  = "1157";
        public const string LinkType                   = "1158";
        public const string ContentManager             = "1160";
        public const string ContentWizard              = "1161";
        /// <summary>
        /// DataSubscriptions 1162 and DataSubscription 1163 are followed at once by DataOutputFiles
        /// 1164 and DataOutputFile 1165, with no spare value between the two pairs.
        /// </summary>
        public const string DataSubscriptions          = "1162";
        public const string DataSubscription           = "1163";
        public const string DataOutputFiles            = "1164";
        public const string DataOutputFile             = "1165";
        public const string QueryReporting             = "1166";
        /// <summary>
        /// ReasonTypes 1167 and ReasonType 1168, TimeZoneTypes 1170 and TimeZoneType 1171, and
        /// DataInputFiles 1173 and DataInputFile 1174 go back to leaving one value free after each
        /// pair.
        /// </summary>
        public const string ReasonTypes                = "1167";
        public const string ReasonType                 = "1168";
        public const string TimeZoneTypes              = "1170";
        public const string TimeZoneType               = "1171";
        public const string DataInputFiles             = "1173";
        public const string DataInputFile              = "1174";
        public const string QualityManager             = "1175";
        public const string QualityViewer              = "1176";
        /// <summary>
        /// RuleScripts at 1177 and RuleScript at 1178 are followed by RuleScriptLocked at 1179,
        /// giving this pair a third, locked member in the next value.
        /// </summary>
        public const string RuleScripts                = "1177";
        public const string RuleScript                 = "1178";
        public const string RuleScriptLocked           = "1179";
        public const string Jobs                       = "1180";
        public const string Job                        = "1181";
        public const string Contacts                   = "1182";
        /// <summary>
        /// Contact at 1183 ends the type band. Jobs and Job at 1180 and 1181, and Contacts and
        /// Contact at 1182 and 1183, fill the values without gaps.
        /// </summary>
        public const string Contact                    = "1183";
        #endregion
        #endregion
        #region Category 4
        #region Model Manager [1200-1399]
        /// <summary>
        /// TemplatesManager holds 1184, carrying on from Contact at 1183, even though it is the
        /// first key under the model heading. Nothing then takes 1185 to 1199, and ModelVersions
        /// opens at 1200.
        /// </summary>
        public const string TemplatesManager           = "1184";
        public const string ModelVersions              = "1200"; 
        public const string Templates                  = "1201";
        public const string Template                   = "1202";
        /// <summary>
        /// Models at 1203 and Model at 1204 keep the plural-then-singular order, with the singular
        /// one higher. For example, int.Parse(Model) - int.Parse(Models) is 1204 - 1203 = 1. That
        /// offset holds for the pairs here and not for every pair in the class.
        /// </summary>
        public const string Models                     = "1203";
        public const string Model                      = "1204";
        public const string Profiles                   = "1205";
        public const string Profile                    = "1206";
        public const string Versions                   = "1207";
        public const string Version                    = "1208";
        public const string Events                     = "1209";
        public const string Event                      = "1210";
        public const string Identities                 = "1211";
        public const string Identity                   = "1212";
        public const string Meters                     = "1213";
        public const string Meter                      = "1214";
        public const string Actions                    = "1215";
        public const string Action                     = "1216";
        public const string TemplateProperties         = "1217";
        public const string TemplateProperty           = "1218";
        public const string Snapshots                  = "1219";
        public const string Snapshot                   = "1220";
        /// <summary>
        /// TemplateShield 1221, ModelShield 1222 and TemplateViewShield 1231 are shield variants
        /// kept next to their own families. DataResourceShield at 1131 and the plain Shield at 1619
        /// are in other bands.
        /// </summary>
        public const string TemplateShield             = "1221";
        public const string ModelShield                = "1222";
        public const string AggregateModels            = "1223";
        public const string GroupModels                = "1224";
        public const string PropertyItems              = "1225";
        public const string PropertyItem               = "1226";
        public const string TemplateViews              = "1227";
        public const string TemplateView               = "1228";
        public const string TemplateViewProperties     = "1229";
        public const string TemplateViewProperty       = "1230";
        public const string TemplateViewShield         = "1231";
        public const string ProfileDefault             = "1232";
        public const string VersionDefault             = "1233";
        /// <summary>
        /// Curve keys come as triples of plural, singular and Default: Curves 1234, Curve 1235,
        /// CurveDefault 1236. ModelData at 1237 sits between the curve triple and the CurveDates
        /// triple that starts at 1238.
        /// </summary>
        public const string Curves                     = "1234";
        public const string Curve                      = "1235";
        public const string CurveDefault               = "1236";
        public const string ModelData                  = "1237";
        public const string CurveDates                 = "1238";
        public const string CurveDate                  = "1239";
        public const string CurveDateDefault           = "1240";
        public const string Tenors                     = "1241";
        public const string Tenor                      = "1242";
        public const string TenorDefault               = "1243";
        public const string CurveVersions              = "1244";
        public const string CurveVersion               = "1245";
        public const string CurveVersionDefault        = "1246";
        public const string TenorVersions              = "1247";
        public const string TenorVersion               = "1248";
        public const string TenorVersionDefault        = "1249";
        /// <summary>
        /// Matrix keys use three triples in a row: Matrices 1250 to MatrixDefault 1252, MatrixDates
        /// 1253 to MatrixDateDefault 1255, and MatrixVersions 1256 to MatrixVersionDefault 1258.
        /// Each Default value is its plural value plus two.
        /// </summary>
        public const string Matrices                   = "1250";
        public const string Matrix                     = "1251";
        public const string MatrixDefault              = "1252";
        public const string MatrixDates                = "1253";
        public const string MatrixDate                 = "1254";
        public const string MatrixDateDefault          = "1255";
        public const string MatrixVersions             = "1256";
        public const string MatrixVersion              = "1257";
        public const string MatrixVersionDefault       = "1258";
        public const string OnDates                    = "1259";
        public const string OnDate                     = "1260";
        /// <summary>
        /// Rules at 1261 and Rule at 1262 are followed by RulePackages at 1264. No constant holds
        /// 1263, and none holds 1266 between RulePackage 1265 and PropertyVersion 1267.
        /// </summary>
        public const string Rules                      = "1261";
        public const string Rule                       = "1262";
        public const string RulePackages               = "1264";
        public const string RulePackage                = "1265";
        public const string PropertyVersion            = "1267";
        /// <summary>
        /// The version state keys are not one run. They take 1268 to 1273 and 1275 to 1278,
        /// CurveDateLocked sits at 1274 between those two stretches, and VersionLocked is far off
        /// at 1303.
        /// </summary>
        public const string VersionApprovedUnchecked   = "1268";
        public const string VersionApprovedLockedUnchecked = "1269";
        public const string VersionFinal               = "1270";
        public const string VersionFinalLocked         = "1271";
        public const string VersionValid               = "1272";
        public const string VersionFailed              = "1273";
        public const string CurveDateLocked            = "1274";
        public const string VersionApprovedValid       = "1275";
        public const string VersionApprovedLockedValid = "1276";
        public const string VersionApprovedFailed      = "1277";
        public const string VersionApprovedFailedLocked = "1278";
        /// <summary>
        /// Option keys use five triples from 1279 to 1293, namely OptionsModel, OptionDates,
        /// OptionVersions, OptionTenors and OptionTenorVersions, each followed by its singular and
        /// Default forms. For example, OptionTenorVersionDefault is 1291 + 2 = 1293.
        /// </summary>
        public const string OptionsModel               = "1279";
        public const string OptionModel                = "1280";
        public const string OptionModelDefault         = "1281";
        public const string OptionDates                = "1282";
        public const string OptionDate                 = "1283";
        public const string OptionDateDefault          = "1284";
        public const string OptionVersions             = "1285";
        public const string OptionVersion              = "1286";
        public const string OptionVersionDefault       = "1287";
        public const string OptionTenors               = "1288";
        public const string OptionTenor                = "1289";
        public const string OptionTenorDefault         = "1290";
        public const string OptionTenorVersions        = "1291";
        public const string OptionTenorVersion         = "1292";
        public const string OptionTenorVersionDefault  = "1293";
        /// <summary>
        /// The date-locked keys are scattered: CurveDateLocked 1274, MatrixDateLocked 1294,
        /// OptionDateLocked 1295, OnDateLocked 1296 and StructureDateLocked 1313. A check for any
        /// locked date has to name each of these values.
        /// </summary>
        public const string MatrixDateLocked           = "1294";
        public const string OptionDateLocked           = "1295";
        public const string OnDateLocked               = "1296";
        /// <summary>
        /// MatrixTenors at 1297 starts two more triples, ending at MatrixTenorVersionDefault 1302.
        /// They are separate from the matrix triples at 1250 to 1258 because the option keys lie
        /// between them.
        /// </summary>
        public const string MatrixTenors               = "1297";
        public const string MatrixTenor                = "1298";
        public const string MatrixTenorDefault         = "1299";
        public const string MatrixTenorVersions        = "1300";
        public const string MatrixTenorVersion         = "1301";
        public const string MatrixTenorVersionDefault  = "1302";
        public const string VersionLocked              = "1303";
        /// <summary>
        /// Structure keys use three triples from 1304 to 1312. StructureDateLocked at 1313 comes
        /// after the last triple rather than beside StructureDate at 1308.
        /// </summary>
        public const string StructuresModel            = "1304";
        public const string StructureModel             = "1305";
        public const string StructureModelDefault      = "1306";
        public const string StructureDates             = "1307";
        public const string StructureDate              = "1308";
        public const string StructureDateDefault       = "1309";
        public const string StructureVersions          = "1310";
        public const string StructureVersion           = "1311";
        public const string StructureVersionDefault    = "1312";
        public const string StructureDateLocked        = "1313";
        public const string DeleteSnapshots            = "1314";
        public const string FormulaModel               = "1315";
        public const string LinkedModels               = "1316";
        public const string LinkedModel                = "1317";
        /// <summary>
        /// The GoTo keys for model items take 1318 to 1324 in one run. GoToCategory at 1324 is the
        /// highest value in the model band, and nothing is assigned from 1325 to 1399.
        /// </summary>
        public const string GoToTemplateView           = "1318";
        public const string GoToTemplate               = "1319";
        public const string GoToModels                 = "1320";
        public const string GoToModel                  = "1321";
        public const string GoToDataSupplier           = "1322";
        public const string GoToDataPackage            = "1323";
        public const string GoToCategory               = "1324";
        #endregion
        #region Chart [1400-1499]
        #region Chart Bars [1400-1449]
        /// <summary>
        /// The chart keys run from 1400 to 1480 without gaps. The values carry on past 1449 inside
        /// the same nested region.
        /// </summary>
        public const string ChartType = "1400";
        public const string DatePicker = "1401";
        public const string Frequency = "1402";
        public const string Scale = "1403";
        public const string Range = "1404";
        public const string Calendar = "1405";
        /// <summary>
        /// CalDate1, CalDate5, CalDate7 and CalDate31 take 1406 to 1409 in order. The digits in
        /// their names are not encoded in the values; CalDate31, for example, holds "1409".
        /// </summary>
        public const string CalDate1 = "1406";
        public const string CalDate5 = "1407";
        public const string CalDate7 = "1408";
        public const string CalDate31 = "1409";
        public const string Chart = "1410";
        public const string Grid = "1411";
        public const string FreeRotate = "1412";
        public const string Legends = "1413";
        public const string ZoomIn = "1414";
        public const string ZoomOut = "1415";
        public const string ColorPicker = "1416";
        public const string ChartToPicture = "1417";
        public const string View3D = "1418";
        public const string PenColor = "1419";
        /// <summary>
        /// The chart type keys are not one run. AreaChart through DonutChart take 1420 to 1425,
        /// LineChart through BezierChart take 1429 to 1437, and further chart types appear at 1454
        /// to 1457, 1463 to 1465 and 1473 to 1478.
        /// </summary>
        public const string AreaChart = "1420";
        public const string FastLineChart = "1421";
        public const string PieChart = "1422";
        public const string VerticalBarChart = "1423";
        public const string HorizontalBarChart = "1424";
        public const string DonutChart = "1425";
        public const string SelectOdd = "1426";
        public const string SelectEven = "1427";
        public const string ExtendedRange = "1428";
        public const string LineChart = "1429";
        public const string BubbleChart = "1430";
        public const string RadarChart = "1431";
        public const string ScatterChart = "1432";
        public const string SurfaceChart = "1433";
        public const string BarChart = "1434";
        public const string HistogramChart = "1435";
        public const string PyramidChart = "1436";
        public const string BezierChart = "1437";
        public const string Labels = "1438";
        public const string Zoom100Percent = "1439";
        public const string CurrencyConversions = "1440";
        public const string UnitConversions = "1441";
        public const string TimeZoneConversions = "1442";
        public const string HandPointerLeft = "1443";
        public const string CorrectionReport = "1444";
        public const string CorrectionVersion = "1445";
        public const string CorrectionResults = "1446";
        public const string CorrectionFilter = "1447";
        /// <summary>
        /// FillMethod at 1448 is followed by its three choices: FillForward 1449, FillInterpolate
        /// 1450 and FillNone 1451. FillForward is the last value within 1400 to 1449, and the other
        /// two are past it.
        /// </summary>
        public const string FillMethod = "1448";
        public const string FillForward = "1449";
        public const string FillInterpolate = "1450";
        public const string FillNone = "1451";
        public const string Statuses = "1452";
        public const string OpenGL = "1453";
        public const string VectorChart = "1454";
        public const string TriSurfaceChart = "1455";
        public const string PointsChart = "1456";
        public const string IsoSurfaceChart = "1457";
        public const string TimeScale = "1458";
        /// <summary>
        /// ChartTheme at 1459 and ChartPalette at 1460 differ from Theme at 1461 and Palette at
        /// 1462. The four are consecutive but remain four separate keys for comparison.
        /// </summary>
        public const string ChartTheme = "1459";
        public const string ChartPalette = "1460";
        public const string Theme = "1461";
        public const string Palette = "1462";
        public const string HighLowChart = "1463";
        public const string ContourChart = "1464";
        public const string TowerChart = "1465";
        public const string ChangeStatuses = "1466";
        public const string TenorSmall = "1467";
        public const string UnseenTenors = "1468";
        public const string TenorSources = "1469";
        /// <summary>
        /// Absolutes at 1470, Relatives at 1471 and Original at 1472 are consecutive. A caller that
        /// needs to choose one of the three can test a span of 1470 to 1472 once the key is parsed.
        /// </summary>
        public const string Absolutes = "1470";
        public const string Relatives = "1471";
        public const string Original = "1472";
        public const string CandleChart = "1473";
        public const string SmithChart = "1474";
        public const string ArrowChart = "1475";
        public const string GanttChart = "1476";
        public const string VolumeChart = "1477";
        public const string PolarChart = "1478";
        public const string ChartSettings = "1479";
        /// <summary>
        /// EraseChart at 1480 ends the chart band. No constant holds 1481 to 1486, and Code opens
        /// the next band at 1487.
        /// </summary>
        public const string EraseChart = "1480";
        #endregion
        #endregion
        #endregion
        #region Category 5
        #region Graph [1489-1599]
        /// <summary>
        /// This band starts at 1487 with Code and Assembly, below the Formulas key at 1489. Values
        /// then step by one without gaps up to 1589.
        /// </summary>
        public const string Code                       = "1487";
        public const string Assembly                   = "1488";
        public const string Formulas                   = "1489";
        /// <summary>
        /// The Build state keys take 1490 to 1498, except that RunAction holds 1495 among them.
        /// BuildIdle at 1496 comes after that value, so a range test on 1490 to 1498 also catches
        /// RunAction.
        /// </summary>
        public const string BuildStopped               = "1490";
        public const string BuildWaiting               = "1491";
        public const string BuildCanceled              = "1492";
        public const string BuildRunning               = "1493";
        public const string BuildWarning               = "1494";
        public const string RunAction                  = "1495";
        public const string BuildIdle                  = "1496";
        public const string BuildCompleted             = "1497";
        public const string BuildFailed                = "1498";
        public const string Namespaces                 = "1499";
        /// <summary>
        /// RunMacro, StopMacro, PauseMacro and RecordMacro take 1500 to 1503. They are separate
        /// from Run at 1512 and Pause at 1515, which do not carry the Macro name.
        /// </summary>
        public const string RunMacro                   = "1500";
        public const string StopMacro                  = "1501";
        public const string PauseMacro                 = "1502";
        public const string RecordMacro                = "1503";
        public const string Vba                        = "1504";
        public const string Projects                   = "1505";
        public const string Project                    = "1506";
        public const string AddIns                     = "1507";
        public const string ComAddIns                  = "1508";
        public const string Scripts                    = "1509";
        public const string Program                    = "1510";
        public const string Formula                    = "1511";
        public const string Run                        = "1512";
        public const string Macros                     = "1513";
        public const string Plugin                     = "1514";
        public const string Pause                      = "1515";
        /// <summary>
        /// RunFailed at 1516 and RunWarning at 1520 are four apart. NewGdmScript, GdmScript and
        /// GdmScriptEx take the three values between them.
        /// </summary>
        public const string RunFailed                  = "1516";
        public const string NewGdmScript               = "1517";
        public const string GdmScript                  = "1518";
        public const string GdmScriptEx                = "1519";
        public const string RunWarning                 = "1520";
        public const string ErrorListGray              = "1521";
        public const string Comment                    = "1522";
        public const string Uncomment                  = "1523";
        public const string Build                      = "1524";
        public const string BuildProject               = "1525";
        public const string Compile                    = "1526";
        public const string FormatDocument             = "1527";
        public const string FormatSelection            = "1528";
        public const string GoToLine                   = "1529";
        public const string ListMembers                = "1530";
        public const string ParameterInfo              = "1531";
        public const string QuickFind                  = "1532";
        public const string QuickInfo                  = "1533";
        public const string Restart                    = "1534";
        public const string Snippet                    = "1535";
        public const string RunAllTests                = "1536";
        public const string RunTest                    = "1537";
        public const string TestEditor                 = "1538";
        public const string TestRuns                   = "1539";
        public const string TestView                   = "1540";
        /// <summary>
        /// NewVBScript 1541 and NewCSharpScript 1542 come just before VBScript 1543 and
        /// CSharpScript 1544. Each creation key is therefore two below its matching script key.
        /// </summary>
        public const string NewVBScript                = "1541";
        public const string NewCSharpScript            = "1542";
        public const string VBScript                   = "1543";
        public const string CSharpScript               = "1544";
        public const string ScriptEditor               = "1545";
        public const string EditAction                 = "1546";
        public const string DeleteAction               = "1547";
        public const string ConfigureAction            = "1548";
        public const string RefreshActions             = "1549";
        /// <summary>
        /// ActionVersion 1550, RuleVersion 1551 and RulePackageVersion 1552 are consecutive.
        /// RulePackage itself is 1265 and RulePackageLocked is 1559, so rule package keys span
        /// three bands.
        /// </summary>
        public const string ActionVersion              = "1550";
        public const string RuleVersion                = "1551";
        public const string RulePackageVersion         = "1552";
        public const string Namespace                  = "1553";
        /// <summary>
        /// CompareRulePackage at 1554 through RulePackageLocked at 1559 form a rule package run.
        /// CloneRulePackage at 555 and SaveRulePackage at 559 sit in the file band instead.
        /// </summary>
        public const string CompareRulePackage         = "1554";
        public const string RollbackRulePackage        = "1555";
        public const string DevelopmentRulePackage     = "1556";
        public const string ProductionRulePackage      = "1557";
        public const string TestRulePackage            = "1558";
        public const string RulePackageLocked          = "1559";
        /// <summary>
        /// Notifications at 1560 starts the alert keys. Note that NotificationEvents and
        /// NotificationEvent are at 1141 and 1142 in the type band, not here.
        /// </summary>
        public const string Notifications              = "1560";
        public const string AlertGroups                = "1561";
        public const string AlertGroup                 = "1562";
        public const string AlertOptions               = "1563";
        public const string DigestOptions              = "1564";
        /// <summary>
        /// MailTemplate at 1565 through SummaryEmail at 1569 are consecutive. DirectAlert at 1566
        /// comes between MailTemplate and DigestEmail, so not every value in this span is an email
        /// key.
        /// </summary>
        public const string MailTemplate               = "1565";
        public const string DirectAlert                = "1566";
        public const string DigestEmail                = "1567";
        public const string DirectEmail                = "1568";
        public const string SummaryEmail               = "1569";
        public const string AlertSettings              = "1570";
        public const string AlertTheme                 = "1571";
        public const string AddDeleteNotificationEvents = "1572";
        public const string EditNotificationEvents     = "1573";
        public const string AlertGroupWizard           = "1574";
        public const string AlertEvent                 = "1575";
        /// <summary>
        /// The connection state keys take 1576 to 1580 in the order Busy, Error, Idle, Receive,
        /// Send. Their order is alphabetical and does not follow a sequence of states.
        /// </summary>
        public const string ConnectionBusy             = "1576";
        public const string ConnectionError            = "1577";
        public const string ConnectionIdle             = "1578";
        public const string ConnectionReceive          = "1579";
        public const string ConnectionSend             = "1580";
        public const string InjectEvent                = "1581";
        public const string PublicAlertGroup           = "1582";
        public const string NewEmail                   = "1583";
        public const string SendEmail                  = "1584";
        public const string Email                      = "1585";
        public const string ViewEmail                  = "1586";
        public const string PublishEmail               = "1587";
        public const string DataEmail                  = "1588";
        /// <summary>
        /// Envelop at 1589 ends this band. No constant holds 1590 to 1599.
        /// </summary>
        public const string Envelop                    = "1589";
        #endregion
        #region Edit [1600-1699]
        /// <summary>
        /// The security keys run from 1600 to 1620, then resume at 1624. Users at 1602 and User at
        /// 1603 keep the plural-then-singular order.
        /// </summary>
        public const string Security                   = "1600";
        public const string Auditing                   = "1601";
        public const string Users                      = "1602"; 
        public const string User                       = "1603";
        public const string Policies                   = "1604";
        public const string Policy                     = "1605";
        public const string PolicyGroups               = "1606";
        public const string PolicyGroup                = "1607";
        public const string Workgroups                 = "1608";
        public const string Workgroup                  = "1609";
        public const string AuditGroup                 = "1610";
        public const string AuditPolicies              = "1611";
        public const string AuditPolicy                = "1612";
        public const string AuditEvents                = "1613";
        public const string AuditEvent                 = "1614";
        public const string NewPassword                = "1615";
        public const string ChangePassword             = "1616";
        public const string UserProfile                = "1617";
        public const string AuditGroups                = "1618";
        public const string Shield                     = "1619";
        public const string ShieldIcon                 = "1620";
        /// <summary>
        /// ShieldMedium takes 1624 after ShieldIcon at 1620. No constant holds 1621 to 1623.
        /// </summary>
        public const string ShieldMedium               = "1624";
        public const string AuditReport                    = "1625";
        public const string AddDeletePolicies          = "1626";
        public const string EditPolicies               = "1627";
        public const string Subscription               = "1628";
        public const string Password                   = "1629";
        public const string ShareUsers                 = "1630";
        public const string SwitchUser                 = "1631";
        public const string CompareUsers               = "1632";
        public const string ServerSettings             = "1633";
        public const string UsersInfo                  = "1634";
        public const string JoinUser                   = "1635";
        public const string BuildTeam                  = "1636";
        public const string CustomEvent                = "1637";
        public const string DownloadHeaders            = "1638";
        public const string DownloadContent            = "1639";
        public const string Companies                  = "1640";
        public const string Company                    = "1641";
        /// <summary>
        /// SuccessShield, QuestionShield, WarningShield and ErrorShield take 1642 to 1645. The
        /// plain Success, Warning, Error and Question keys are at 1758, 1760, 1762 and 1764, so
        /// shield and plain keys sit about 116 to 119 apart, with no single fixed offset.
        /// </summary>
        public const string SuccessShield              = "1642";
        public const string QuestionShield             = "1643";
        public const string WarningShield              = "1644";
        public const string ErrorShield                = "1645";
        public const string UserPolicies               = "1646";
        public const string Certificate                = "1647";
        public const string Briefcase                  = "1648";
        public const string ServerCluster              = "1649";
        /// <summary>
        /// Signature at 1650 ends the security band. No constant holds 1651 to 1699.
        /// </summary>
        public const string Signature                  = "1650";
        #endregion
        #region Icons
        /// <summary>
        /// Ghost holds "0", the only key below 1 and the only key in this band outside 1700 to
        /// 1928. As text it sorts before every other key, and int.Parse turns it into 0.
        /// </summary>
        public const string Ghost                      = "0";
        public const string Icon                       = "1700";
        public const string CheckIcon                  = "1701";
        /// <summary>
        /// Checked 1702, Unchecked 1703, CheckGray 1704 and UncheckGray 1705 are consecutive. Their
        /// Gray forms are plus two from the plain forms, e.g. 1702 + 2 = 1704.
        /// </summary>
        public const string Checked                    = "1702";
        public const string Unchecked                  = "1703";
        public const string CheckGray                  = "1704";
        public const string UncheckGray                = "1705";
        public const string InfoTip                    = "1706";
        public const string Importance                 = "1707";
        public const string MinusBig                   = "1708";
        public const string PlusBig                    = "1709";
        /// <summary>
        /// Left, Up, Right and Down take 1710 to 1713 in that order. Their order by value goes
        /// around the directions and does not pair opposites.
        /// </summary>
        public const string Left                       = "1710";
        public const string Up                         = "1711";
        public const string Right                      = "1712";
        public const string Down                       = "1713";
        public const string Go                         = "1714";
        public const string MinusSmall                 = "1715";
        public const string PlusSmall                  = "1716";
        public const string DeleteSmall                = "1717";
        public const string DropDown                   = "1718";
        public const string ExpandButton               = "1719";
        public const string ExpandButtonGray           = "1720";
        public const string ExpandButtonIcon           = "1721";
        public const string EditSmall                  = "1722";
        public const string Ticked                     = "1723";
        public const string TickGray                   = "1724";
        public const string AddSelected                = "1725";
        public const string RemoveSelected             = "1726";
        public const string GetSelected                = "1727";
        public const string Method                     = "1728";
        public const string Variable                   = "1729";
        public const string Fragment                   = "1730";
        /// <summary>
        /// OK at 1731 and Cancel at 1732 are adjacent. Accept at 1806 and Reject at 1807 are
        /// another adjacent pair with separate values.
        /// </summary>
        public const string OK                         = "1731";
        public const string Cancel                     = "1732";
        public const string DropUp                     = "1733";
        public const string SortAsc                    = "1734";
        public const string SortDesc                   = "1735";
        public const string InsertAbove                = "1736";
        public const string InsertBelow                = "1737";
        public const string InsertLeft                 = "1738";
        public const string InsertRight                = "1739";
        public const string Uri                        = "1740";
        public const string Offline                    = "1741";
        public const string Online                     = "1742";
        public const string Busy                       = "1743";
        public const string Idle                       = "1744";
        public const string Timer                      = "1745";
        public const string SplitDropDown              = "1746";
        public const string Indeterminate              = "1747";
        public const string IndeterminateGray          = "1748";
        /// <summary>
        /// The radio keys take 1749 to 1753. As with the check keys, each Gray form follows its
        /// plain form by one, e.g. RadioCheck 1749 and RadioCheckGray 1750.
        /// </summary>
        public const string RadioCheck                 = "1749";
        public const string RadioCheckGray             = "1750";
        public const string RadioUncheck               = "1751";
        public const string RadioUncheckGray           = "1752";
        public const string RadioIcon                  = "1753";
        public const string Link                       = "1754";
        public const string Unlink                     = "1755";
        public const string FragmentIcon               = "1756";
        public const string DatedCopy                  = "1757";
        /// <summary>
        /// Success 1758, Information 1759, Warning 1760, Restricted 1761 and Error 1762 are
        /// consecutive. Question comes at 1764, after SortFilters at 1763.
        /// </summary>
        public const string Success                    = "1758";
        public const string Information                = "1759";
        public const string Warning                    = "1760";
        public const string Restricted                 = "1761";
        public const string Error                      = "1762";
        public const string SortFilters                = "1763";
        public const string Question                   = "1764";
        /// <summary>
        /// Uris at 1765 is far from Uri at 1740. No constant holds 1766, and CheckAll takes 1767.
        /// </summary>
        public const string Uris                       = "1765";
        public const string CheckAll                   = "1767";
        public const string UncheckAll                 = "1768";
        public const string Collapse                   = "1769";
        public const string CollapseAll                = "1770";
        public const string Expand                     = "1771";
        public const string ExpandAll                  = "1772";
        public const string Hide                       = "1773";
        public const string Remarks                    = "1774";
        public const string Input                      = "1775";
        public const string Output                     = "1776";
        public const string Validate                   = "1777";
        public const string Ellipsis                   = "1778";
        public const string ExpandButtonSmall          = "1779";
        public const string Filter                     = "1780";
        public const string StatusIcon                 = "1781";
        public const string Clear                      = "1782";
        public const string Location                   = "1783";
        public const string AddRemove                  = "1784";
        public const string Speaker                    = "1785";
        public const string Enable                     = "1786";
        public const string Disable                    = "1787";
        /// <summary>
        /// ClearGray at 1788 is followed by Expiry at 1790. No constant holds 1789.
        /// </summary>
        public const string ClearGray                  = "1788";
        public const string Expiry                     = "1790";
        public const string Inspect                    = "1791";
        public const string FieldValidation            = "1792";
        public const string FieldAction                = "1793";
        public const string SetValue                   = "1794";
        public const string ShowValue                  = "1795";
        public const string Tree                       = "1796";
        public const string SetDefaults                = "1797";
        public const string Approve                    = "1798";
        public const string Reassign                   = "1799";
        public const string Chase                      = "1800";
        public const string Forbidden                  = "1801";
        public const string Ignore                     = "1802";
        public const string Final                      = "1803";
        public const string Reply                      = "1804";
        public const string ErrorCheck                 = "1805";
        public const string Accept                     = "1806";
        public const string Reject                     = "1807";
        /// <summary>
        /// Low 1809, High 1810, Average 1811, Highest 1812 and Lowest 1813 are not in order of
        /// level. Sorting these keys by value puts Average between High and Highest, so an ordering
        /// by level needs its own mapping.
        /// </summary>
        public const string ImportanceIcon             = "1808";
        public const string Low                        = "1809";
        public const string High                       = "1810";
        public const string Average                    = "1811";
        public const string Highest                    = "1812";
        public const string Lowest                     = "1813";
        public const string Setting                    = "1814";
        public const string DrillInto                  = "1815";
        public const string DrillOut                   = "1816";
        public const string DropDownGray               = "1817";
        public const string DropUpGray                 = "1818";
        public const string DeleteSmallGray            = "1819";
        public const string DropLeft                   = "1820";
        public const string DropLeftGray               = "1821";
        public const string DropRight                  = "1822";
        public const string DropRightGray              = "1823";
        public const string Details                    = "1824";
        public const string Consolidate                = "1825";
        public const string Locked                     = "1826";
        public const string Lock                       = "1827";
        public const string Unlock                     = "1828";
        public const string SubTotal                   = "1829";
        public const string WhatIf                     = "1830";
        public const string Backward                   = "1831";
        public const string Forward                    = "1832";
        public const string BackwardArrow              = "1833";
        public const string ForwardArrow               = "1834";
        /// <summary>
        /// The four StatusDisc keys take 1835 to 1838 in the order Blue, Red, Green, Yellow. Red,
        /// Green and Blue are also keys in the layout band at 3901 to 3903 under plain names.
        /// </summary>
        public const string StatusDiscBlue             = "1835";
        public const string StatusDiscRed              = "1836";
        public const string StatusDiscGreen            = "1837";
        public const string StatusDiscYellow           = "1838";
        public const string ResetGrouping              = "1839";
        public const string Tags                       = "1840";
        public const string Tag                        = "1841";
        public const string WarningSmall               = "1842";
        public const string Valid                      = "1843";
        public const string Failed                     = "1844";
        public const string SortChecked                = "1845";
        public const string SortUnchecked              = "1846";
        public const string DeleteRow                  = "1847";
        public const string DeleteColumn               = "1848";
        public const string BestFit                    = "1849";
        public const string SettingsButtonSmall        = "1850";
        /// <summary>
        /// ViewChecked, ViewUnchecked, ViewIndeterminate and ViewTriState take 1851 to 1854.
        /// Indeterminate at 1747 and IndeterminateGray at 1748 are separate keys from
        /// ViewIndeterminate.
        /// </summary>
        public const string ViewChecked                = "1851";
        public const string ViewUnchecked              = "1852";
        public const string ViewIndeterminate          = "1853";
        public const string ViewTriState               = "1854";
        public const string External                   = "1855";
        public const string MenuRadio                  = "1856";
        public const string ExpandChevron              = "1857";
        public const string CollapseChevron            = "1858";
        public const string ClearGrid                  = "1859";
        public const string SortOrder                  = "1860";
        public const string GroupBy                    = "1861";
        public const string Rescale                    = "1862";
        public const string Synchronize                = "1863";
        public const string Pin                        = "1864";
        public const string Unpin                      = "1865";
        public const string Progress                   = "1866";
        public const string Comments                   = "1867";
        public const string Columns                    = "1868";
        public const string Idea                       = "1869";
        public const string SyntaxCheck                = "1870";
        public const string Reverse                    = "1871";
        public const string Position                   = "1872";
        public const string Task                       = "1873";
        public const string Availability               = "1874";
        public const string Remaining                  = "1875";
        public const string Allocation                 = "1876";
        public const string Overdue                    = "1877";
        public const string Performance                = "1878";
        public const string Delay                      = "1879";
        public const string Duration                   = "1880";
        public const string Path                       = "1881";
        public const string ActionExt                  = "1882";
        public const string Reset                      = "1883";
        public const string DateTime                   = "1884";
        public const string Appointment                = "1885";
        public const string CalToday                   = "1886";
        /// <summary>
        /// MaximizeCtl, RestoreCtl, PopInCtl and PopOutCtl take 1887 to 1890. Each is a distinct
        /// value, so going from Maximize to Restore is a change of key, not of a flag.
        /// </summary>
        public const string MaximizeCtl                = "1887";
        public const string RestoreCtl                 = "1888";
        public const string PopInCtl                   = "1889";
        public const string PopOutCtl                  = "1890";
        public const string Promote                    = "1891";
        public const string Demote                     = "1892";
        public const string ConfigureValidate          = "1893";
        public const string RunValidate                = "1894";
        public const string FindValidate               = "1895";
        public const string Dismiss                    = "1896";
        /// <summary>
        /// Extensions takes 1899 after Dismiss at 1896. No constant holds 1897 or 1898.
        /// </summary>
        public const string Extensions                 = "1899";
        public const string Feedback                   = "1900";
        public const string Fx                         = "1901";
        public const string Hierarchy                  = "1902";
        public const string PaperClip                  = "1903";
        public const string RelatedItems               = "1904";
        public const string Dependents                 = "1905";
        public const string Dependencies               = "1906";
        public const string LegendHorizontal           = "1907";
        public const string LegendVertical             = "1908";
        public const string SettingPage                = "1909";
        public const string ProcessLog                 = "1910";
        public const string Asterisk                   = "1911";
        public const string LinkIcon                   = "1912";
        public const string EmojiSmiley                = "1913";
        public const string EmojiSad                   = "1914";
        public const string MoveColumn                 = "1915";
        public const string MoveRow                    = "1916";
        public const string DateAndTime                = "1917";
        public const string Schedule                   = "1918";
        public const string Bluetooth                  = "1919";
        public const string Favorite                   = "1920";
        public const string Eyes                       = "1921";
        public const string Globe                      = "1922";
        public const string Prototype                  = "1923";
        public const string Coins                      = "1924";
        public const string ToDo                       = "1925";
        public const string DoubleTicked               = "1926";
        public const string Shredder                   = "1927";
        /// <summary>
        /// Archive at 1928 is the highest key in this band. No constant holds 1929 to 2000.
        /// </summary>
        public const string Archive                    = "1928";
        #endregion
        #endregion
        #region Category 6
        #region Shield Toolbar [1899-2449]
        #region New Forms [2000-2099]
        /// <summary>
        /// The wizard and form keys run from 2001 to 2026 without gaps. No constant holds 2000.
        /// </summary>
        public const string ModelWizard                = "2001";
        public const string ProfileWizard              = "2002";
        public const string CurveWizard                = "2003";
        public const string VersionWizard              = "2004";

        public const string ImportDataWizard           = "2005"; 
        public const string ImportExcelData            = "2006"; 
        public const string ImportXmlData              = "2007"; 
        public const string MatrixWizard               = "2008";
        public const string OptionWizard               = "2009"; 
        /// <summary>
        /// SelGrayBackground, SelNormalBackground and SelHoverBackground take 2010 to 2012 among
        /// the wizard keys. Their values give no sign that they differ in kind from the keys around
        /// them.
        /// </summary>
        public const string SelGrayBackground          = "2010";
        public const string SelNormalBackground        = "2011";
        public const string SelHoverBackground         = "2012";
        public const string VisualThemes               = "2013";
        public const string Environment                = "2014";
        public const string Formatting                 = "2015";
        public const string DataFiles                  = "2016";
        public const string ErrorReport                = "2017"; 
        public const string DataChartViewer            = "2018"; 
        public const string StructureWizard            = "2019";
        public const string UserWizard                 = "2020";
        public const string DataFile                   = "2021"; 
        public const string ChartWizard                = "2022";
        /// <summary>
        /// ExportSettings, ImportSettings, ResetSettings and SettingVersions take 2023 to 2026.
        /// SavedSettings at 542 and EditSetting at 781 are in earlier bands.
        /// </summary>
        public const string ExportSettings             = "2023";
        public const string ImportSettings             = "2024";
        public const string ResetSettings              = "2025";
        public const string SettingVersions            = "2026";
        #endregion
        #region Editor Options [2100-2199]
        /// <summary>
        /// The editor keys run from 2100 to 2168 without gaps. Bold, Italic, Underline and
        /// Strikeout take the first four values.
        /// </summary>
        public const string Bold                       = "2100";
        public const string Italic                     = "2101";
        public const string Underline                  = "2102";
        public const string Strikeout                  = "2103";
        public const string AlignLeft                  = "2104";
        public const string AlignCenter                = "2105";
        public const string AlignRight                 = "2106";
        public const string Justify                    = "2107";
        public const string Numbering                  = "2108";
        public const string Bullets                    = "2109";
        public const string Indent                     = "2110";
        public const string Unindent                   = "2111";
        public const string BackColor                  = "2112";
        public const string ForeColor                  = "2113";
        public const string FontFace                   = "2114";
        public const string FontSize                   = "2115";
        public const string RtfEditor                  = "2116";
        public const string DiffEditor                 = "2117";
        public const string Preferences                = "2118";
        public const string VersionDiff                = "2119";
        public const string HtmlEditor                 = "2120";
        public const string XmlEditor                  = "2121";
        public const string XsdEditor                  = "2122";
        public const string XsltEditor                 = "2123";
        /// <summary>
        /// CharacterCasing at 2124 is followed by its five case choices, SentenceCase at 2125
        /// through WordCase at 2129. A parsed value from 2125 to 2129 therefore picks one casing
        /// mode.
        /// </summary>
        public const string CharacterCasing            = "2124";
        public const string SentenceCase               = "2125";
        public const string LowerCase                  = "2126";
        public const string UpperCase                  = "2127";
        public const string ToggleCase                 = "2128";
        public const string WordCase                   = "2129";
        public const string MetaEditor                 = "2130";
        public const string TextEditor                 = "2131";
        public const string InsertFile                 = "2132";
        public const string EditorOptions              = "2133";
        public const string Intellisense               = "2134";
        public const string Tabify                     = "2135";
        public const string Untabify                   = "2136";
        public const string Balloons                   = "2137";
        /// <summary>
        /// CheckIn at 2138 and CheckOut at 2139 are adjacent. The check state keys Checked and
        /// Unchecked at 1702 and 1703 are unrelated to them in value.
        /// </summary>
        public const string CheckIn                    = "2138";
        public const string CheckOut                   = "2139";
        public const string Combine                    = "2140";
        public const string Compare                    = "2141";
        public const string Merge                      = "2142";
        public const string Duplicate                  = "2143";
        public const string LinkNext                   = "2144";
        public const string LinkPrevious               = "2145";
        public const string Prepare                    = "2146";
        public const string Transformation             = "2147";
        public const string InvalidData                = "2148";
        public const string Circular                   = "2149";
        public const string ShowCode                   = "2150";
        public const string ViewCode                   = "2151";
        public const string DecreaseDecimal            = "2152";
        public const string IncreaseDecimal            = "2153";
        public const string FieldHeaders               = "2154";
        public const string FieldList                  = "2155";
        /// <summary>
        /// LineStatus, ColumnStatus, InsertStatus, InfoStatus and ProgressStatus take 2156 to 2160.
        /// Progress at 1866 and ProgressIssue at 2321 are separate keys.
        /// </summary>
        public const string LineStatus                 = "2156";
        public const string ColumnStatus               = "2157";
        public const string InsertStatus               = "2158";
        public const string InfoStatus                 = "2159";
        public const string ProgressStatus             = "2160";
        public const string Header                     = "2161";
        public const string Footer                     = "2162";
        public const string ReadingMode                = "2163";
        public const string AutoAlign                  = "2164";
        public const string ColorSlider                = "2165";
        public const string Picture                    = "2166";
        public const string Table                      = "2167";
        /// <summary>
        /// Highlight at 2168 ends the editor band. No constant holds 2169 to 2299.
        /// </summary>
        public const string Highlight                  = "2168";
        #endregion
        #region Quality [2300-2349]
        /// <summary>
        /// Here the singular comes first: QualityCheck is 2300 and QualityChecks is 2301, and
        /// DataSuspect and DataSuspects follow the same order. This is the reverse of pairs such as
        /// Models 1203 and Model 1204, so no single rule links plural and singular values across
        /// the class.
        /// </summary>
        public const string QualityCheck               = "2300"; 
        public const string QualityChecks              = "2301";
        public const string DataSuspect                = "2302"; 
        public const string DataSuspects               = "2303";
        public const string AlertCheck                 = "2304"; 
        /// <summary>
        /// PreUpdateCheck through MultiSourceCheck take 2305 to 2309. The property forms,
        /// PreUpdatePropertyCheck and PostUpdatePropertyCheck, are at 2322 and 2323 rather than
        /// beside them.
        /// </summary>
        public const string PreUpdateCheck             = "2305";
        public const string PostUpdateCheck            = "2306";
        public const string IntegrationCheck           = "2307";
        public const string DerivationCheck            = "2308";
        public const string MultiSourceCheck           = "2309";
        public const string NewQualityCheck            = "2310";
        public const string AllIssues                  = "2311"; 
        /// <summary>
        /// ClosedIssue 2312 and ClosedIssues 2313, then OpenIssue 2314 and OpenIssues 2315, keep
        /// the singular-first order of this band.
        /// </summary>
        public const string ClosedIssue                = "2312";
        public const string ClosedIssues               = "2313";
        public const string OpenIssue                  = "2314";
        public const string OpenIssues                 = "2315";
        public const string GlobalIssues               = "2316"; 
        public const string MyIssues                   = "2317";
        public const string TeamIssues                 = "2318";
        public const string Issue                      = "2319";
        public const string NewIssue                   = "2320";
        public const string ProgressIssue              = "2321";
        public const string PreUpdatePropertyCheck     = "2322";
        public const string PostUpdatePropertyCheck    = "2323";
        public const string ApprovePage                = "2324";
        /// <summary>
        /// Correct at 2325 ends the quality band. No constant holds 2326 to 3896.
        /// </summary>
        public const string Correct                    = "2325";
        #endregion
        #endregion
        #endregion
        #region Category 7
        #region Layout [3897-3999]
        /// <summary>
        /// RedCube, GreenCube and BlueCube take 3897 to 3899. No constant holds 3900, and Red
        /// starts the plain colours at 3901.
        /// </summary>
        public const string RedCube                    = "3897";
        public const string GreenCube                  = "3898";
        public const string BlueCube                   = "3899";
        /// <summary>
        /// Red 3901, Green 3902 and Blue 3903 follow the same order as the cube keys, so each cube
        /// value is its plain colour minus four. For example, 3902 - 4 = 3898 for GreenCube.
        /// </summary>
        public const string Red                        = "3901";
        public const string Green                      = "3902";
        public const string Blue                       = "3903";
        public const string Maroon                     = "3904";
        public const string Magenta                    = "3905";
        public const string DarkOrange                 = "3906";
        /// <summary>
        /// BlueViolet at 3907 ends the layout band. No constant holds 3908 to 4000.
        /// </summary>
        public const string BlueViolet                 = "3907";
        #endregion
        #region Seasons [4000-4099]
        /// <summary>
        /// Seasons at 4001 and UK at 4021 are the only keys between 4001 and 4300. No constant
        /// holds any other value in that span.
        /// </summary>
        public const string Seasons                    = "4001";
        public const string UK                         = "4021";
        /// <summary>
        /// Spring, Summer, Autumn and Winter take 4301 to 4304. The last digit gives each season's
        /// place in that order, e.g. Autumn is "4303".
        /// </summary>
        public const string Spring                     = "4301";
        public const string Summer                     = "4302";
        public const string Autumn                     = "4303";
        public const string Winter                     = "4304";
        /// <summary>
        /// Custom1 to Custom5 take 4401 to 4405, the highest values in the class. Every key is a
        /// short run of ASCII digits with no sign and no leading zero, apart from "0" itself. So
        /// int.Parse accepts each one, giving 0 to 4405, and
        /// 4405.ToString(CultureInfo.InvariantCulture) returns "4405", equal to Custom5.
        /// </summary>
        public const string Custom1                    = "4401";
        public const string Custom2                    = "4402";
        public const string Custom3                    = "4403";
        public const string Custom4                    = "4404";
        public const string Custom5                    = "4405";
        #endregion
        #endregion
    }
#endregion
}
