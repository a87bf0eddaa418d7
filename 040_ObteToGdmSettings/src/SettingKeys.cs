/*
 * Defines the string names used to look up the application's settings: a first block of dotted
 * names for setting collections, then many flat names for single settings, grouped by comment. The
 * sealed class holds only public const string fields, so callers read them through the type name
 * and no instance, shared state or call order is involved. Each single-setting value is spelled
 * exactly like its field name. The collection values follow a "Settings.Area" or
 * "Settings.Area.Sub" pattern whose last segment often differs from the field name. No code here
 * ties a single key to a collection; the grouping comments are the only link.
 */
namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// Provides constant string values representing the keys to application settings.
    /// </summary>
    public sealed class SettingKeys
    {
        // Setting Collection Keys
        public const string EnvironmentSettings = "Settings.Environment";
        /// <summary>
        /// The value is "Settings.Formatting", not "Settings.Format", so nameof(FormatSettings)
        /// would not reproduce it. Collection keys must be used through their constants rather than
        /// rebuilt from field names.
        /// </summary>
        public const string FormatSettings = "Settings.Formatting";
        public const string FileLocationSettings = "Settings.FileLocations";
        /// <summary>
        /// ErrorReportSettings likewise ends in "ErrorReporting". Because these are const fields,
        /// other assemblies copy the value in at compile time, so an edited value reaches them only
        /// after they are rebuilt.
        /// </summary>
        public const string ErrorReportSettings = "Settings.ErrorReporting";
        /// <summary>
        /// "Settings.ChartViewer" is the prefix of the next ten values, each adding one segment;
        /// for example DataChartSettings is this value plus ".DataChart". Nothing derives them from
        /// the parent, so renaming this segment means editing all eleven strings by hand.
        /// </summary>
        public const string ChartViewerSettings = "Settings.ChartViewer";
        public const string DataChartSettings = "Settings.ChartViewer.DataChart";
        /// <summary>
        /// The value segments are plural ("AggCurves", "Curves", "Matrices") while the field names
        /// are singular.
        /// </summary>
        public const string AggCurveSettings = "Settings.ChartViewer.AggCurves";
        public const string CurveSettings = "Settings.ChartViewer.Curves";
        public const string MatrixSettings = "Settings.ChartViewer.Matrices";
        public const string SeriesSettings = "Settings.ChartViewer.Series";
        public const string StructureSettings = "Settings.ChartViewer.Structures";
        public const string VectorSettings = "Settings.ChartViewer.Vectors";
        /// <summary>
        /// The last segment is "Statuses", not "DataStatus", unlike the field name.
        /// </summary>
        public const string DataStatusSettings = "Settings.ChartViewer.Statuses";
        public const string DataGridSettings = "Settings.ChartViewer.DataGrid";
        public const string RangeScaleSettings = "Settings.ChartViewer.RangeScale";
        /// <summary>
        /// "Settings.VisualThemes" prefixes the five values that follow: Menus, DockingPanes,
        /// Workspace, TaskPanels and Others.
        /// </summary>
        public const string VisualThemeSettings = "Settings.VisualThemes";
        public const string MenuSettings = "Settings.VisualThemes.Menus";
        public const string DockingPaneSettings = "Settings.VisualThemes.DockingPanes";
        public const string WorkspaceSettings = "Settings.VisualThemes.Workspace";
        public const string TaskPanelSettings = "Settings.VisualThemes.TaskPanels";
        public const string OtherVisualThemeSettings = "Settings.VisualThemes.Others";
        /// <summary>
        /// From here the collection values return to a single segment under "Settings".
        /// </summary>
        public const string AlertSettings = "Settings.Alerts";
        public const string HeaderFormatSettings = "Settings.HeaderFormats";
        public const string RangePresetSettings = "Settings.RangePresets";
        public const string CodeEditorSettings = "Settings.CodeEditor";
        /// <summary>
        /// This is one collection for both import and export, although their single keys sit in two
        /// separate groups further down.
        /// </summary>
        public const string ImportExportSettings = "Settings.ImportExport";


        // General Setting Keys
        public const string DefaultPageSize = "DefaultPageSize";
        /// <summary>
        /// Single keys carry no collection prefix, so all of them share one pool of strings across
        /// every group. Every value in the class is distinct today, and a new key must not repeat
        /// any existing value.
        /// </summary>
        public const string SearchPageSize = "SearchPageSize";
        public const string ReportPageSize = "ReportPageSize";
        public const string LongProcessTimeout = "LongProcessTimeout";
        public const string DefaultFiltersView = "DefaultFiltersView";
        public const string DefaultPropertiesView = "DefaultPropertiesView";
        public const string StartupMode = "StartupMode";
        public const string CachingMode = "CachingMode";
        /// <summary>
        /// Const strings can serve as switch case labels and attribute arguments. Changing these
        /// fields to static readonly would break any such use.
        /// </summary>
        public const string FolderOrder = "FolderOrder";
        public const string RememberView = "RememberView";
        public const string ConfirmDelete = "ConfirmDelete";
        public const string ShowDisconnectWarning = "ShowDisconnectWarning";
        public const string CodeCharacterCasing = "CodeCharacterCasing";
        public const string ShowServerConnectionStatus = "ShowServerConnectionStatus";
        public const string AutoCheckServerConnections = "AutoCheckServerConnections";
        public const string AutoConnect = "AutoConnect";

        // Formatting keys
        public const string GroupOnDates = "GroupOnDates";
        /// <summary>
        /// GroupOnDates and UngroupedOnDates are two independent keys; nothing here makes one the
        /// inverse of the other.
        /// </summary>
        public const string UngroupedOnDates = "UngroupedOnDates";
        public const string DefaultModelDisplayView = "DefaultModelDisplayView";
        public const string OverrideFormatting = "OverrideFormatting";
        public const string ShortDateFormat = "ShortDateFormat";
        public const string LongDateFormat = "LongDateFormat";
        /// <summary>
        /// Seven formats have a companion key ending in "Index": ShortDate, LongDate, Time, OnDate,
        /// OnDay, PositiveCurrency and NegativeCurrency. Each pair consists of two unrelated
        /// strings, so editing one does not change the other.
        /// </summary>
        public const string ShortDateFormatIndex = "ShortDateFormatIndex";
        /// <summary>
        /// The declarations are interleaved, with the separator placed between two index keys.
        /// Field order has no effect on any value, because each const stands alone.
        /// </summary>
        public const string DateSeparator = "DateSeparator";
        public const string LongDateFormatIndex = "LongDateFormatIndex";
        public const string TimeFormat = "TimeFormat";
        public const string TimeFormatIndex = "TimeFormatIndex";
        public const string TimeSeparator = "TimeSeparator";
        public const string OnDateFormat = "OnDateFormat";
        public const string OnDayFormat = "OnDayFormat";
        public const string OnDateFormatIndex = "OnDateFormatIndex";
        public const string OnDayFormatIndex = "OnDayFormatIndex";
        public const string PositiveCurrencyFormat = "PositiveCurrencyFormat";
        public const string NegativeCurrencyFormat = "NegativeCurrencyFormat";
        /// <summary>
        /// CurrencySymbol, CurrencyDecimal and CurrencyGrouping have no Index companion.
        /// </summary>
        public const string CurrencySymbol = "CurrencySymbol";
        public const string CurrencyDecimal = "CurrencyDecimal";
        public const string CurrencyGrouping = "CurrencyGrouping";
        public const string PositiveCurrencyFormatIndex = "PositiveCurrencyFormatIndex";
        public const string NegativeCurrencyFormatIndex = "NegativeCurrencyFormatIndex";


        // File Location Setting Keys
        public const string DataLocation = "DataLocation";
        /// <summary>
        /// These three keys share the "Location" suffix; the collection value for them is
        /// "Settings.FileLocations".
        /// </summary>
        public const string ProjectsLocation = "ProjectsLocation";
        public const string ScriptsLocation = "ScriptsLocation";


        // Error Reporting Setting Keys
        public const string UseErrorReport = "UseErrorReport";
        /// <summary>
        /// UseErrorReport, LogErrors and SendErrors are separate keys; nothing in this class
        /// relates them to one another.
        /// </summary>
        public const string LogErrors = "LogErrors";
        public const string SendErrors = "SendErrors";


        // Agg Curve Setting Keys
        public const string AggCurveViewMode = "AggCurveViewMode";
        /// <summary>
        /// Each chart data kind (AggCurve, Curve, Matrix, Series, Structure, Vector) gets keys
        /// prefixed with its kind. ViewMode, GridPlacement and LiveUpdates exist for all six, as in
        /// AggCurveLiveUpdates and VectorLiveUpdates.
        /// </summary>
        public const string AggCurveGridPlacement = "AggCurveGridPlacement";
        public const string AggCurveLiveUpdates = "AggCurveLiveUpdates";


        // Curve Setting Keys
        public const string CurveViewMode = "CurveViewMode";
        public const string CurveGridPlacement = "CurveGridPlacement";
        /// <summary>
        /// Only Curve and Matrix have a Behavior key and a View key. Actions keys exist for every
        /// kind except AggCurve.
        /// </summary>
        public const string CurveBehavior = "CurveBehavior";
        public const string CurveView = "CurveView";
        /// <summary>
        /// The four Tenor keys sit in the curve group but carry no Curve prefix. Their values begin
        /// with "Tenor", and UnseenTenors has no prefix at all.
        /// </summary>
        public const string TenorView = "TenorView";
        public const string TenorSortOrder = "TenorSortOrder";
        public const string UnseenTenors = "UnseenTenors";
        public const string TenorSources = "TenorSources";
        public const string CurveActions = "CurveActions";
        public const string CurveLiveUpdates = "CurveLiveUpdates";


        // Matrix Setting Keys
        public const string MatrixViewMode = "MatrixViewMode";
        public const string MatrixGridPlacement = "MatrixGridPlacement";
        public const string MatrixBehavior = "MatrixBehavior";
        public const string MatrixView = "MatrixView";
        public const string MatrixActions = "MatrixActions";
        public const string MatrixLiveUpdates = "MatrixLiveUpdates";


        // Series Setting Keys
        public const string SeriesViewMode = "SeriesViewMode";
        public const string SeriesGridPlacement = "SeriesGridPlacement";
        /// <summary>
        /// SeriesRangeUri is distinct from StructureSeriesRangeUri further down, so the two kinds
        /// keep separate values for the same concept.
        /// </summary>
        public const string SeriesRangeUri = "SeriesRangeUri";
        /// <summary>
        /// Rescale keys exist only for Series and Vector. SeriesConversionMethod has no counterpart
        /// for any other kind.
        /// </summary>
        public const string SeriesRescaleMethod = "SeriesRescaleMethod";
        public const string SeriesConversionMethod = "SeriesConversionMethod";
        public const string SeriesActions = "SeriesActions";
        /// <summary>
        /// Statuses and ExtendedRange keys exist for Series, Structure and Vector, but not for
        /// Curve, AggCurve or Matrix.
        /// </summary>
        public const string SeriesStatuses = "SeriesStatuses";
        public const string SeriesExtendedRange = "SeriesExtendedRange";
        public const string SeriesLiveUpdates = "SeriesLiveUpdates";


        // Structure Setting Keys
        public const string StructureViewMode = "StructureViewMode";
        public const string StructureGridPlacement = "StructureGridPlacement";
        public const string StructureActions = "StructureActions";
        public const string StructureStatuses = "StructureStatuses";
        public const string StructureExtendedRange = "StructureExtendedRange";
        /// <summary>
        /// Structure has two range URI keys, one for series and one for vectors. Their values are
        /// spelled in full, so they do not collide with SeriesRangeUri or VectorRangeUri.
        /// </summary>
        public const string StructureSeriesRangeUri = "StructureSeriesRangeUri";
        public const string StructureVectorRangeUri = "StructureVectorRangeUri";
        public const string StructureLiveUpdates = "StructureLiveUpdates";

        // Vector Setting Keys
        public const string VectorViewMode = "VectorViewMode";
        public const string VectorGridPlacement = "VectorGridPlacement";
        /// <summary>
        /// VectorRangeUri mirrors SeriesRangeUri but is its own string.
        /// </summary>
        public const string VectorRangeUri = "VectorRangeUri";
        public const string VectorRescaleMethod = "VectorRescaleMethod";
        public const string VectorActions = "VectorActions";
        public const string VectorStatuses = "VectorStatuses";
        public const string VectorExtendedRange = "VectorExtendedRange";
        public const string VectorLiveUpdates = "VectorLiveUpdates";

        // Chart Viewer Setting Keys
        public const string ChartFillRange = "ChartFillRange";
        /// <summary>
        /// This one comment group spans keys for several collections declared above (DataChart,
        /// Statuses, DataGrid, RangeScale). The prefixes ChartFill, DataChart, DataStatus,
        /// Data…Cell and RangeScale are the only grouping in the values themselves.
        /// </summary>
        public const string ChartFillMethod = "ChartFillMethod";
        public const string ShowSaveConfirmDialog = "ShowSaveConfirmDialog";
        public const string DataChartToolTipStyle = "DataChartToolTipStyle";
        public const string DataStatusPosition = "DataStatusPosition";
        public const string DataStatusInfoPosition = "DataStatusInfoPosition";
        public const string DataStatusInfoStyle = "DataStatusInfoStyle";
        public const string DataStatusInfoColor = "DataStatusInfoColor";
        /// <summary>
        /// Eighteen status names each get a key ending in "Color", from Valid through Unseen.
        /// DataStatusInfoColor above follows the same pattern but belongs to the Info position and
        /// style keys.
        /// </summary>
        public const string DataStatusValidColor = "DataStatusValidColor";
        public const string DataStatusUncheckedColor = "DataStatusUncheckedColor";
        public const string DataStatusIgnoredColor = "DataStatusIgnoredColor";
        public const string DataStatusFailedColor = "DataStatusFailedColor";
        public const string DataStatusPlausibleColor = "DataStatusPlausibleColor";
        public const string DataStatusLockedColor = "DataStatusLockedColor";
        public const string DataStatusApprovedColor = "DataStatusApprovedColor";
        public const string DataStatusRejectedColor = "DataStatusRejectedColor";
        /// <summary>
        /// The multi-word statuses keep their full names in the value, for example
        /// "DataStatusVendorCorrectedColor".
        /// </summary>
        public const string DataStatusVendorCorrectedColor = "DataStatusVendorCorrectedColor";
        public const string DataStatusUserCorrectedColor = "DataStatusUserCorrectedColor";
        public const string DataStatusUnavailableColor = "DataStatusUnavailableColor";
        public const string DataStatusMultiSourceValidColor = "DataStatusMultiSourceValidColor";
        public const string DataStatusMultiSourceFailedColor = "DataStatusMultiSourceFailedColor";
        public const string DataStatusRereleasedColor = "DataStatusRereleasedColor";
        public const string DataStatusHighColor = "DataStatusHighColor";
        public const string DataStatusLowColor = "DataStatusLowColor";
        public const string DataStatusNormalColor = "DataStatusNormalColor";
        public const string DataStatusUnseenColor = "DataStatusUnseenColor";
        /// <summary>
        /// Only seven statuses have a Visible key: Valid, Unchecked, Ignored, Failed, Plausible,
        /// Normal and Unseen. The other eleven statuses with colour keys have none here.
        /// </summary>
        public const string DataStatusValidVisible = "DataStatusValidVisible";
        public const string DataStatusUncheckedVisible = "DataStatusUncheckedVisible";
        public const string DataStatusIgnoredVisible = "DataStatusIgnoredVisible";
        public const string DataStatusFailedVisible = "DataStatusFailedVisible";
        public const string DataStatusPlausibleVisible = "DataStatusPlausibleVisible";
        public const string DataStatusNormalVisible = "DataStatusNormalVisible";
        public const string DataStatusUnseenVisible = "DataStatusUnseenVisible";
        /// <summary>
        /// ChartType, ChartSurfaceType and ChartFillStyle are distinct from ChartFillRange and
        /// ChartFillMethod above, even though all share the "Chart" prefix.
        /// </summary>
        public const string ChartType = "ChartType";
        public const string ChartSurfaceType = "ChartSurfaceType";
        public const string ChartFillStyle = "ChartFillStyle";
        public const string ChartTheme = "ChartTheme";
        public const string ChartPalette = "ChartPalette";
        public const string ChartHeader = "ChartHeader";
        public const string ChartFooter = "ChartFooter";
        public const string ChartLabels = "ChartLabels";
        public const string ChartLegends = "ChartLegends";
        public const string ChartLegendPosition = "ChartLegendPosition";
        public const string ChartLegendSymbolPosition = "ChartLegendSymbolPosition";
        public const string ChartRenderingMode = "ChartRenderingMode";
        public const string ChartZoomAnimation = "ChartZoomAnimation";
        public const string ChartZoomHistory = "ChartZoomHistory";
        public const string ChartDragPoint = "ChartDragPoint";
        public const string ChartRotation = "ChartRotation";
        /// <summary>
        /// The value "Chart3D" starts with a digit after the prefix, and it is still spelled
        /// exactly like the field.
        /// </summary>
        public const string Chart3D = "Chart3D";
        /// <summary>
        /// The four cell colour keys use a "Data…CellColor" pattern rather than the DataGrid prefix
        /// of their collection value, "Settings.ChartViewer.DataGrid".
        /// </summary>
        public const string DataIndexCellColor = "DataIndexCellColor";
        public const string DataValueCellColor = "DataValueCellColor";
        public const string DataEditedCellColor = "DataEditedCellColor";
        public const string DataLockedCellColor = "DataLockedCellColor";
        /// <summary>
        /// The RangeScale keys match the last segment of RangeScaleSettings, which is not the case
        /// for most other groups.
        /// </summary>
        public const string RangeScaleHighlightColor = "RangeScaleHighlightColor";
        public const string RangeScaleSelectedColor = "RangeScaleSelectedColor";
        public const string RangeScaleSpecialColor = "RangeScaleSpecialColor";
        public const string RangeScaleAutoFill = "RangeScaleAutoFill";


        // Code Editor Setting Keys
        public const string CodeEditorShowLineNumbers = "CodeEditorShowLineNumbers";
        /// <summary>
        /// The "CodeEditor" prefix matches the last segment of CodeEditorSettings exactly.
        /// </summary>
        public const string CodeEditorWordWrap = "CodeEditorWordWrap";
        public const string CodeEditorWordWrapGlyph = "CodeEditorWordWrapGlyph";
        public const string CodeEditorHighlightCurrentLine = "CodeEditorHighlightCurrentLine";


        // Export Setting Keys
        public const string ExportInteractive = "ExportInteractive";
        /// <summary>
        /// Export has eight keys. The first three have import counterparts further down, and the
        /// last five (data, dated versions, process logs, curve dependents, curve dependencies) are
        /// export-only.
        /// </summary>
        public const string ExportIgnoreErrors = "ExportIgnoreErrors";
        public const string ExportTimeout = "ExportTimeout";
        public const string ExportIncludeData = "ExportIncludeData";
        public const string ExportDatedVersions = "ExportDatedVersions";
        public const string ExportProcessLogs = "ExportProcessLogs";
        public const string ExportCurveDependents = "ExportCurveDependents";
        public const string ExportCurveDependencies = "ExportCurveDependencies";


        // Import Setting Keys
        public const string ImportInteractive = "ImportInteractive";
        /// <summary>
        /// These mirror ExportInteractive, ExportIgnoreErrors and ExportTimeout, differing only in
        /// the prefix.
        /// </summary>
        public const string ImportIgnoreErrors = "ImportIgnoreErrors";
        public const string ImportTimeout = "ImportTimeout";


        // Theme Settings Keys
        public const string VisualTheme = "VisualTheme";
        public const string ColorScheme = "ColorScheme";
        public const string ThemeColors = "ThemeColors";
        public const string ThemeStyles = "ThemeStyles";
        public const string SystemFonts = "SystemFonts";
        /// <summary>
        /// ColumnReorder and HotTracking here have no prefix, while Workspace and DockingPane have
        /// prefixed versions with distinct values. Each is therefore a separate setting.
        /// </summary>
        public const string ColumnReorder = "ColumnReorder";
        public const string HotTracking = "HotTracking";
        public const string HoverSelection = "HoverSelection";
        public const string LabelWrap = "LabelWrap";
        public const string SingleSelection = "SingleSelection";
        public const string HideSelection = "HideSelection";
        public const string GridLines = "GridLines";

        // Menu Theme Setting Keys
        public const string IntelligentMenus = "IntelligentMenus";
        /// <summary>
        /// The first four menu-group keys carry no "Menu" prefix; only the eight from MenuTheme
        /// onward do.
        /// </summary>
        public const string AutoCompleteMode = "AutoCompleteMode";
        public const string SmartDialogs = "SmartDialogs";
        public const string SmartLists = "SmartLists";
        public const string MenuTheme = "MenuTheme";
        public const string MenuIconShadows = "MenuIconShadows";
        public const string MenuPopupShadows = "MenuPopupShadows";
        public const string MenuAltDragCustomization = "MenuAltDragCustomization";
        public const string MenuAcceleratorTips = "MenuAcceleratorTips";
        /// <summary>
        /// The value repeats "Menu" in the middle ("MenuContextMenuAccelerators"); it stays spelled
        /// as the field name.
        /// </summary>
        public const string MenuContextMenuAccelerators = "MenuContextMenuAccelerators";
        public const string MenuStatusBar = "MenuStatusBar";
        public const string MenuNavigationBar = "MenuNavigationBar";
        // Docking Pane Theme Setting Keys
        public const string DockingPaneTheme = "DockingPaneTheme";
        /// <summary>
        /// All ten keys in this group begin with "DockingPane", matching the singular form of the
        /// collection segment "DockingPanes".
        /// </summary>
        public const string DockingPaneSplitterStyle = "DockingPaneSplitterStyle";
        public const string DockingPaneStickerStyle = "DockingPaneStickerStyle";
        public const string DockingPaneHighlightCaption = "DockingPaneHighlightCaption";
        public const string DockingPaneHotTracking = "DockingPaneHotTracking";
        public const string DockingPanePanelIcons = "DockingPanePanelIcons";
        public const string DockingPaneTabBold = "DockingPaneTabBold";
        public const string DockingPaneStickyFrames = "DockingPaneStickyFrames";
        public const string DockingPaneDragContents = "DockingPaneDragContents";
        public const string DockingPaneControlButtons = "DockingPaneControlButtons";
        public const string DockingPaneSplitterTrackers = "DockingPaneSplitterTrackers";
        // Workspace Theme Setting Keys
        public const string WorkspaceTabColor = "WorkspaceTabColor";
        /// <summary>
        /// WorkspaceTabBold is distinct from DockingPaneTabBold, and WorkspacePanelIcons from
        /// DockingPanePanelIcons.
        /// </summary>
        public const string WorkspaceTabBold = "WorkspaceTabBold";
        public const string WorkspaceColumnReorder = "WorkspaceColumnReorder";
        public const string WorkspaceHotTracking = "WorkspaceHotTracking";
        public const string WorkspacePanelIcons = "WorkspacePanelIcons";
        // TaskManager Theme Setting Keys
        public const string TaskManagerTheme = "TaskManagerTheme";
        /// <summary>
        /// No collection value contains "TaskManager". Its keys and the TaskPanel keys below have
        /// different prefixes, although TaskPanelSettings is the only related collection.
        /// </summary>
        public const string TaskManagerBehaviorStyle = "TaskManagerBehaviorStyle";
        public const string TaskManagerTrackingStyle = "TaskManagerTrackingStyle";
        // TaskPanel Theme Setting Keys
        public const string TaskPanelTheme = "TaskPanelTheme";
        public const string TaskPanelBorderStyle = "TaskPanelBorderStyle";
        // ReportControl Theme Setting Keys
        public const string ReportControlTheme = "ReportControlTheme";
        /// <summary>
        /// ReportColumnStyle lacks the "Control" part, so a search for the "ReportControl" prefix
        /// misses it.
        /// </summary>
        public const string ReportColumnStyle = "ReportColumnStyle";
        public const string ReportControlShadeSortColumn = "ReportControlShadeSortColumn";
        // PropertyGrid Theme Setting Keys
        public const string PropertyGridTheme = "PropertyGridTheme";
        /// <summary>
        /// There is no PropertyGrid collection value; these keys are grouped only by the comment
        /// above.
        /// </summary>
        public const string PropertyGridShowToolbar = "PropertyGridShowToolbar";
        public const string PropertyGridTrackChanges = "PropertyGridTrackChanges";


        // Alert Setting Keys
        public const string AlertAutoHideInterval = "AlertAutoHideInterval";
        /// <summary>
        /// AlertAutoHideInterval and AlertDelayInterval are separate keys; nothing here defines
        /// units or ranges for them.
        /// </summary>
        public const string AlertDelayInterval = "AlertDelayInterval";
        public const string AlertGrouping = "AlertGrouping";
        public const string AlertAnimation = "AlertAnimation";
        public const string AlertSound = "AlertSound";
        /// <summary>
        /// AlertTheme closes the class. The class has a public implicit constructor, yet its consts
        /// are read only through the type name, so an instance adds nothing.
        /// </summary>
        public const string AlertTheme = "AlertTheme";
    }
}
