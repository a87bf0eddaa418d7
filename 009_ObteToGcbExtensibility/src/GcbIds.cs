using System;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.Extensibility
{
	// Command, pane and image ids the screens of this part name: where 011 CmdIds holds the same
	// command its value is taken, else an id of this part's own block, 112600 and up (GcbCmdIds
	// uses 112000-112026).

	/// <summary>Standard edit/file commands of the curve data chart.</summary>
	internal static class StdIds
	{
		public const int EditUndo = CmdIds.Undo;
		public const int EditRedo = CmdIds.Redo;
		public const int EditCut = CmdIds.Cut;
		public const int EditCopy = CmdIds.Copy;
		public const int EditPaste = CmdIds.Paste;
		public const int EditProperties = CmdIds.Properties;
		public const int SelectAll = CmdIds.SelectAll;
		public const int ClearAll = CmdIds.DeleteAll;
		public const int CopyUris = CmdIds.CopyUri;
		public const int PasteUris = CmdIds.PasteUri;
		public const int FileSave = CmdIds.Save;
		public const int FileExport = CmdIds.Export;
		public const int FileRefresh = CmdIds.Refresh;
		public const int Print = CmdIds.Print;
		public const int PrintPreview = CmdIds.Preview;
		public const int CopyToClipboard = 112600;
		public const int ViewProcessLog = 112601;
	}

	/// <summary>Key commands the chart's grid sends to its own command handler.</summary>
	internal static class IdeCmdType
	{
		public const int Copy = CmdIds.Copy;
		public const int SmartPaste = CmdIds.Paste;
	}

	/// <summary>Framework commands of the chart's context menu.</summary>
	internal static class CommonDialogsCommand
	{
		public const int CmdProperties = CmdIds.Properties;
		public const int FrameworkCmdCopyTable = CmdIds.CopyTable;
		public const int FrameworkCmdCopyUri = CmdIds.CopyUri;
		public const int FrameworkCmdPasteUri = CmdIds.PasteUri;
		public const int FrameworkCmdExportExcel = CmdIds.ExportToExcel;
		public const int FrameworkCmdRemoveAll = CmdIds.DeleteAll;
		public const int FrameworkCmdSave = CmdIds.Save;
		public const int FrameworkCmdCopyPicture = 112610;
		public const int FrameworkCmdPopupSubMenuId = 112611;
		public const int FrameworkCmdProcessLog = StdIds.ViewProcessLog;
	}

	internal static class DesktopCommand
	{
		public const int DesktopCmdRefresh = CmdIds.Refresh;
	}

	internal static class AppCommand
	{
		public const int LiveUpdates = 112615;
	}

	/// <summary>The chart's own view, type, palette and colour menu commands.</summary>
	internal static class CurveDataChartCommand
	{
		public const int AppCmdChart = 112620;
		public const int AppCmdChartGrid = 112621;
		public const int AppCmdChartLegends = 112622;
		public const int AppCmdChartLabels = 112623;
		public const int AppCmdChart3D = 112624;
		public const int AppCmdChartFreeRotate = 112625;
		public const int AppCmdChartColumns = 112626;
		public const int AppCmdConfig = 112627;
		public const int AppCmdPerf = 112628;
		public const int AppMnuChartType = 112629;
		public const int AppMnuChartTheme = 112630;
		public const int AppMnuChartPalette = 112631;
		public const int AppMnuChartSeriesColor = 112632;
	}

	/// <summary>Command bar ids of the product selection screen.</summary>
	internal static class ControlId
	{
		public const int Copy = CmdIds.Copy;
		public const int Paste = CmdIds.Paste;
		public const int Refresh = CmdIds.Refresh;
		public const int SelAll = CmdIds.SelectAll;
		public const int SearchEdit = 112640;
		public const int SearchExecute = 112641;
		public const int SearchClear = 112642;
		public const int FetchGetSet = 112643;
		public const int FetchFirst = 112644;
		public const int FetchPrevious = 112645;
		public const int FetchNext = 112646;
		public const int FetchLast = 112647;
		public const int FetchStop = 112648;
		public const int FetchShowAll = 112649;
		public const int FetchPage = 112650;
		public const int FilterGetSet = 112651;
		public const int Proceed = 112652;
		public const int Cancel = 112653;
		public const int GetSelected = 112654;
		public const int GetCriteria = 112655;
		public const int ViewCurveData = 112656;
	}

	/// <summary>Resource/command ids of the product selection screen's ribbon, panes and buttons.</summary>
	internal static class MainResId
	{
		public const int Search = CmdIds.Search;
		public const int ReportView = 112660;
		public const int CurveProduct = 112661;
	}

	internal static class FrameResId
	{
		public const int Remove = CmdIds.Delete;
		public const int Filter2 = 112665;
		public const int TracksMenu = 112666;
	}

	internal static class ObjectResId
	{
		public const int Folder = CmdIds.Folder;
	}

	/// <summary>Pane ids of the curve explorer.</summary>
	internal static class PaneManager
	{
		internal static class PaneId
		{
			public const int FiltersView = 112670;
			public const int CurvesView = 112671;
			public const int DefinitionData = 112672;
			public const int OtherCurves = 112673;
			public const int DocViewer = 112674;
		}
	}

	/// <summary>
	/// Pane ids of the rule debugger: the panes its commands toggle, show and select take those
	/// commands' ids (Statuses, Variable, ProcessLog for the error list, Input, ResultsMenu for the
	/// results and the expectations).
	/// </summary>
	internal static class ePaneExIDs
	{
		public const int Folders = 112680;
		public const int Actions = 112681;
		public const int Collection = 112682;
		public const int Debug_Log = CmdIds.Statuses;
		public const int Expectation = CmdIds.ResultsMenu;
		public const int Input = CmdIds.Input;
		public const int Options = 112686;
		public const int Results = CmdIds.ResultsMenu;
		public const int Review_List = CmdIds.ProcessLog;
		public const int Script_View = 112689;
		public const int Variables = CmdIds.Variable;
	}

	/// <summary>Commands of the script designer.</summary>
	internal static class BuildableDefinedCommands
	{
		public const int Save = CmdIds.Save;
		public const int Refresh = CmdIds.Refresh;
		public const int Build = 112700;
		public const int RefreshView = 112701;
		public const int Variables = 112702;
		public const int VersionManager = 112703;
	}

	/// <summary>Status bar panes of the script designer (line and column of the caret).</summary>
	internal static class StatusBarDefinedCommands
	{
		public const int SBLine = 112710;
		public const int SBColumn = 112711;
	}

	/// <summary>The ribbon tab the script designer shows while active.</summary>
	internal static class BuildableTabGuid
	{
		public const int GCB = 112720;
	}

	/// <summary>Lock and approval state icons of the explorer's curve list (blank until the images are had).</summary>
	internal static class IdeIcon
	{
		public const int Empty = 112730;
		public const int Lock = 112731;
		public const int Approve = 112732;
		public const int Approve_Lock = 112733;
	}

	/// <summary>Global images of the script designer (blank until the images are had).</summary>
	internal static class BuildableGlobalImages
	{
		public const int Script_Locked = 112740;
		public const int Script_Unlocked = 112741;
	}

	/// <summary>The chart's series command (hide the clicked series).</summary>
	internal static class FrameworkCommand
	{
		public const int Series_Hide = 112750;
	}

	/// <summary>
	/// The curve builder's own pick lists and product folder kinds beside 013 QuickType (which has
	/// no members for them), on bits outside QuickType.All. Activated carries ProductDefinition, so
	/// resetting the activated lists also drops the product caches.
	/// </summary>
	internal static class GcbQuickType
	{
		public const QuickType ProductDefinition = (QuickType)0x00100000;
		public const QuickType ProductGroup = (QuickType)0x00200000;
		public const QuickType ProductFilter = (QuickType)0x00400000;
		public const QuickType ProductFolder = (QuickType)0x00800000;
		public const QuickType Available = (QuickType)0x01000000;
		public const QuickType Favourite = (QuickType)0x02000000;
		public const QuickType Folders = (QuickType)0x04000000;
		public const QuickType Activated = ProductDefinition | (QuickType)0x08000000;
	}

	/// <summary>
	/// The curve builder's own type kinds beside 013 MetaType (which has no members for them), on
	/// bits outside MetaType.All; LibType is the types manager's library (calendar types, units and
	/// finaliser profiles) and All adds these kinds to MetaType.All.
	/// </summary>
	internal static class GcbMetaType
	{
		public const MetaType FinaliserProfile = (MetaType)0x00400000;
		public const MetaType FinaliserReader = (MetaType)0x00800000;
		public const MetaType FinaliserRevise = (MetaType)0x01000000;
		public const MetaType Service = (MetaType)0x02000000;
		public const MetaType LibType = MetaType.CalendarTypes | MetaType.Units | FinaliserProfile;
		public const MetaType All = MetaType.All | FinaliserProfile | FinaliserReader | FinaliserRevise | Service;
	}

	/// <summary>Standard ribbon/menu ids of the product selection screen.</summary>
	internal static class StdResId
	{
		public const int FileMenu = CmdIds.FileMenu;
	}

	/// <summary>Global images of the curve folder dialog.</summary>
	internal static class GlbRes
	{
		public const int Img_OpenBoldFolder32 = CmdIds.OpenFolder;
	}

	/// <summary>
	/// The curve chart's view, chart-type, surface, palette and grid commands: where 011 CmdIds
	/// holds the same command its value is taken, else an id of this part's own block.
	/// </summary>
	internal static class CurveChartCmdIds
	{
		public const int AllowChartRotate = CmdIds.FreeRotate;
		public const int ChartColorPalettePepper = 112800;
		public const int ChartColorPaletteiPad = 112801;
		public const int ChartThemeICE = 112802;
		public const int ChartThemeMetro = 112803;
		public const int ChartToggle3D = CmdIds.View3D;
		public const int ChartZoomIn = CmdIds.ZoomIn;
		public const int ChartZoomOut = CmdIds.ZoomOut;
		public const int CopyChartToClipboard = CmdIds.ChartToPicture;
		public const int DataGridBottom = 112804;
		public const int DataGridFieldVisibilityStart = 112805;
		public const int DataGridLeft = 112806;
		public const int DataGridRight = 112807;
		public const int DataGridVisible = 112808;
		public const int EditChartSettings = CmdIds.ChartSettings;
		public const int RestoreOriginalChartColors = 112809;
		public const int SetChartArea = CmdIds.AreaChart;
		public const int SetChartBar = CmdIds.BarChart;
		public const int SetChartBox = 112810;
		public const int SetChartBubble = CmdIds.BubbleChart;
		public const int SetChartDot = 112811;
		public const int SetChartDoughnut = CmdIds.DonutChart;
		public const int SetChartFunnel = 112812;
		public const int SetChartLine = CmdIds.LineChart;
		public const int SetChartLinearGauge = 112813;
		public const int SetChartMarksman = 112814;
		public const int SetChartNumericGauge = 112815;
		public const int SetChartPie = CmdIds.PieChart;
		public const int SetChartPoint = CmdIds.PointsChart;
		public const int SetChartPyramid = CmdIds.PyramidChart;
		public const int SetChartRoulette = 112816;
		public const int SetChartTagCloud = 112817;
		public const int SetChartTermometer = 112818;
		public const int SetSurfaceArrow = 112819;
		public const int SetSurfaceContour = 112820;
		public const int SetSurfaceCube = 112821;
		public const int SetSurfaceGrid = 112822;
		public const int SetSurfaceLine = 112823;
		public const int SetSurfacePoint = 112824;
		public const int SetSurfacePolygon = 112825;
		public const int SetSurfaceStar = 112826;
		public const int SetSurfaceTriangle = 112827;
		public const int SetSurfaceUnion = 112828;
		public const int SetSurfaceVector = 112829;
		public const int ShowChartLabels = CmdIds.Labels;
		public const int ShowChartLegend = CmdIds.Legends;
		public const int ToggleLiveUpdates = CmdIds.LiveUpdates;
		public const int ToggleShowTenorSources = CmdIds.TenorSources;
		public const int ToggleShowUnseenTenors = CmdIds.UnseenTenors;
		public const int ToggleStatusColumn = 112830;
		public const int ToggleStatuses = CmdIds.Statuses;
		public const int UndoChartChanges = 112831;
		public const int ViewChartGrid = 112832;
		public const int ViewChartSurface = 112833;
		public const int ViewContractConversions = 112834;
	}
}
