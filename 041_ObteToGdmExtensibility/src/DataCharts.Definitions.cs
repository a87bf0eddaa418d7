using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Settings;
using XItem = XtremePropertyGrid.XtremePropertyGridItem;
using Steema.TeeChart.Styles;


namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Defines the values for chart types.
	/// </summary>
	public enum ChartType
	{
		/// <summary>
		/// Values are matched by ordinal, so adding a member anywhere but the end shifts every
		/// later value; keep new members last.
		/// </summary>
		FastLine,
		Area,
		Donut,
		HorizontalBar,
		VerticalBar,
		Pie,
		Line,
		Bar,
		Bezier,
		Histogram,
		Pyramid,
		Radar,
		Scatter,
		Surface,
		Vector,
		Points,
		IsoSurface,
		TriSurface,
		HighLow,
		Contour,
		Tower,
		Bubble,
		Candle,
		Smith,
		Arrow,
		Gantt,
		Volume,
		Polar,
		Dot,
		Box,
		Funnel,
		Marksman,
		Roulette,
		TagCloud,
		Circular,
		LinearGauge,
		NumericGauge,
		StackedArea,
		StackedBar,
		StackedHorizBar,
		Step,
		WaterFall,
		ColorGrid,
		Points3D,
		Polar3D,
		Bar3D,
		Vector3D,
		SurfaceLine,
		SurfacePoint,
		SurfaceTriangle,
		SurfaceArrow,
		SurfacePolygon,
		SurfaceStar,
		SurfaceUnion,
		SurfaceContour,
		SurfaceVector,
		SurfaceCube,
		SurfaceGrid,
		SurfaceCustom,
		SmoothLine,
		LineScatter,
		PieTrend,
		ErrorBar,
		SimpleProportional,
		Flow,
		ErrorRange,
		ErrorShape,
		TickBird,
		Index,
		RigByTide,
		Rose,
		WindRose,
		AreaTable,
		Cylinder,
		PolarLine,
		PolarBar,
		PolarPie,
		PolarColumn,
		Ribbon,
		Press,
		Planar,
		Gauge,
		PolarStack,
		SurfaceTape,
		ManhattanPlot,
		AreaPercent,
		BarBundle,
		BarJoin,
		CandleBar,
		CandleStickLine,
		HistogramPercent,
		HistogramLine,
		LineStacked,
		PercentAreas,
		/// <summary>No chart kind: a series of no known style, or no type set.</summary>
		None = -1,
		Undefined = None
	};

	/// <summary>
	/// Defines the values for chart themes.
	/// </summary>
	public enum ChartTheme
	{
		/// <summary>
		/// Default is the first member, so a zero-initialized or unset ChartTheme field reads as
		/// Default.
		/// </summary>
		Default,
		Business,  
		BlackIsBack, 
		BlueSky, 
		Classic, 
		Office, 
		Grayscale,  
		TeeChart, 
		WinXP,
		Web, 
		Random,  
		Lookout, 
		Andros, 
		Flat
	};

	/// <summary>
	/// Defines the values for chart palettes.
	/// </summary>
	public enum ChartPalette
	{
		TeeChart,
		Office,
		Victorian,
		Pastels,
		Solid,
		Classic,
		Web,
		Modern,
		Rainbow,
		WinXP,
		MacOS,
		WinVista,
		Grayscale,
		/// <summary>
		/// Default sits at ordinal 13, so an unset ChartPalette reads as TeeChart, not Default.
		/// </summary>
		Default,
		Warm,
		Cool,
		OnBlack,
		Metro,
		iOS,
		Android,
		Lookout,
		Seawash,
		Activity,
		Delta
	};

	/// <summary>
	/// Defines the options of a chart setting operation.
	/// </summary>
	[Flags]
	internal enum ChartSettingOption
	{
		/// <summary>
		/// Flags combine with bitwise OR; None means no option is set and must stay zero.
		/// </summary>
		None = 0,
		IgnoreSkip = 0x1,
		Relay = 0x2
	};

	/// <summary>
	/// Defines the values for chart options.
	/// </summary>
	[Flags]
	public enum DataChartOption
	{
		/// <summary>
		/// Each option is a single bit, and bit 0x1000 is not assigned between Statuses and
		/// Actions.
		/// </summary>
		None = 0,
		ExtendedRange = 0x1,
		Rotate = 0x2,
		ReadOnly = 0x4,
		Legends = 0x8,
		View3D = 0x10,
		Header = 0x20,
		Footer = 0x40,
		Labels = 0x80,
		DragPoint = 0x100,
		TextAxis = 0x200,
		PreviewMode = 0x400,
		Statuses = 0x800,
		Actions = 0x2000,
		ReportMode = 0x4000,
		DisableMenu = 0x8000,
		DisableView = 0x10000,
		UnseenTenors = 0x20000,
		TenorSources = 0x40000,
		/// <summary>
		/// Restricted, ZoomAnimation, ZoomHistory and LiveUpdates each have a matching bool
		/// property on IDataChart that reads or writes this bit.
		/// </summary>
		Restricted = 0x80000,
		ZoomAnimation = 0x100000,
		ZoomHistory = 0x200000, 
		LiveUpdates = 0x400000,
		/// <summary>
		/// Options the view forms of the chart kinds set for their own charts: a title on the
		/// right axis (curve view), a warning when there is no series to show (aggregated curve
		/// view), models may be deleted (structure view), the data come from the cache (vector
		/// view).
		/// </summary>
		TitleRightAxis = 0x800000,
		WarnNoSeries = 0x1000000,
		CanDeleteModels = 0x2000000,
		CachedData = 0x4000000,
		AsynchronousLoading = 0x1000,
		ContractData = 0x8000000,
		StrictActions = 0x10000000,
		ViewDataSet = 0x20000000,
		LabelButton = 0x40000000
	};

	/// <summary>
	/// Defines the operation mode of an DataChart.
	/// </summary>
	public enum DataChartViewMode
	{
		Both,
		Grid,
		Chart,
		/// <summary>Neither the grid nor the chart is shown.</summary>
		Empty,
		ASeries,
		ChartSurface,
		Interactive,
		LegendNumeric
	};

	/// <summary>
	/// Defines the kind of matrix view.
	/// </summary>
	public enum MatrixViewKind
	{
		Columns,
		Rows
	}

	/// <summary>
	/// Defines the kind of curve view.
	/// </summary>
	public enum CurveViewKind
	{
		Dates,
		Tenors,
		DatePoints,
		TenorHistory,
		DateHistory
	}

	/// <summary>
	/// Defines the kind of tenor view.
	/// </summary>
	[Flags]
	public enum TenorViewKind
	{
		/// <summary>
		/// Original is zero, so it never shows as set in a HasFlag test; compare it for equality
		/// instead.
		/// </summary>
		Original = 0x0,
		Absolutes = 0x1,
		Relatives = 0x2,
		/// <summary>
		/// All is Absolutes | Relatives (0x1 | 0x2 = 0x3), so it must change if a new kind bit is
		/// added.
		/// </summary>
		All	= 0x3
	}

	/// <summary>
	/// Defines the rendering mode of chart (affects end user operation)
	/// </summary>
	public enum DataChartRenderingMode
	{
		/// <summary>
		/// These values are not in declaration order and None is nonzero, so an unset field (0)
		/// matches no member.
		/// </summary>
		None = 0x3,
		Antialiased = 0x4,
		HighQuality = 0x2,
		HighSpeed = 0x1
	}

	/// <summary>
	/// Defines the placement of side data grid.
	/// </summary>
	public enum DataGridPlacement
	{
		Left,
		Top,
		Right,
		Bottom,
		None,
		Floated
	}

	/// <summary>
	///  Defines the kind and behavior of DataChart.
	/// </summary>
	public enum DataChartBehavior
	{
		Simple,
		Standard,
		Extended,
		Curve,
		Forward,
		Historical,
		None,
		Pin,
		PinInMemory,
		SelectedObject
	}

	/// <summary>
	/// Defines the selection mode of tool tip.
	/// </summary>
	[Flags]
	public enum DataChartToolTipType
	{
		None = 0,
		Range = 0x01,
		Grid = 0x02,
		Chart = 0x04,
		/// <summary>
		/// Data is Grid | Chart (0x02 | 0x04 = 0x06) and All adds Range for 0x07, so both
		/// composites widen if a bit is added.
		/// </summary>
		Data = Grid | Chart,
		All = Range | Grid | Chart
	}

	/// <summary>
	/// Defines the attributes of a DataChart
	/// </summary>
	[Flags]
	public enum DataChartAttribute
	{
		/// <summary>
		/// Each attribute is one bit except OneDimension below.
		/// </summary>
		None = 0x0,
		ReadOnly = 0x1,
		Changed = 0x2,
		HasData = 0x4,
		HasChart = 0x8,
		CanConvert = 0x10,
		CanExecute = 0x20,
		Formula = 0x40,
		DatedCopy = 0x80,
		Conversion = 0x100,
		ClientFormula = 0x200,
		Transformed = 0x400,
		Tenor = 0x800,
		Static = 0x1000,
		SurfaceMode = 0x2000,
		OneColumn = 0x4000,
		OneRow = 0x8000,
		CanLiveUpdate = 0x10000,
		/// <summary>
		/// OneDimension is OneColumn | OneRow (0x4000 | 0x8000 = 0xC000), so HasFlag(OneDimension)
		/// is true only when both bits are set.
		/// </summary>
		OneDimension = 0xC000,
		FixedNumberOfCurves = 0x20000,
		Grid3D = 0x40000,
		Allow3D = 0x80000,
		Statistics = 0x100000,
		ColumnNames = 0x200000,
		MeterStyle = 0x400000,
		PolarStyle = 0x800000,
		Disabled3D = 0x1000000,
		SuppressLines = 0x2000000
	}

	/// <summary>
	/// Defines the status kind of data cells.
	/// </summary>
	public enum DataStatusKind
	{
		/// <summary>
		/// None is zero, so an uninitialized status reads as None.
		/// </summary>
		None,
		Approved,
		Rejected,
		Unapproved,
		Valid,
		Failed,
		Plausible,
		Ignored,
		Unchecked,
		Locked,
		Unavailable
	}

	/// <summary>
	/// Occurs when a event about chart setting need be processed.
	/// </summary>
	public delegate void OnChartSettingEventHandler(object sender, ChartSettingEventArgs e);

    /// <summary>
    /// The chart control's public contract; the bool option properties stand alongside the Options
    /// flags in the same interface.
    /// </summary>
    public interface IDataChart : IPersistence, IMsgProcessor
    {
        void ClearAll();
		void Print();
		void PrintPreview();
		void ShowChartSettings();
        void RecalcLayout();
        void UpdateSettings();
        void ResetStyles();
        void ResetGridStyles();

        bool ShowActions { get; set; }
        bool ShowStatuses { get; set; }
        
        event OnSkippedUrisEventHandler OnSkippedUris;
        event ObteTo.Gdm.Base.ExceptionEventHandler OnException;

        /// <summary>
        /// Read-only; the interface gives no way to clear it.
        /// </summary>
        bool Changed { get; }

        int SeriesCount { get; }
        int ColumnCount { get; }

        string DisplayName { get; }

        ObteTo.Gdm.Base.BaseTypeAttribute BaseTypeAttributes { get; }
        DataChartAttribute DataChartAttributes { get; }

        DataChartViewMode ViewMode { get; set; }
        DataGridPlacement GridPlacement { get; set; }
		
        DataChartOption Options { get; set; }
        ChartPalette ChartPalette { get; set; }
        ChartTheme ChartTheme { get; set; }

        ChartType ChartType { get; set; }
        ChartType SurfaceType { get; set; }
        /// <summary>
        /// Read-only, unlike ChartType and SurfaceType.
        /// </summary>
        ChartType SeriesType { get; }
        DataChartRenderingMode RenderingMode { get; set;  }
		bool ReadOnly { get; set; }
		string TimeFormat { get; set; }
		string DateFormat { get; set; }
		bool ShowFooter { get; set; }
		bool ShowHeader { get; set; }
		bool View3D { get; set; }
		bool AllowRotate { get; set; }
		bool ShowLegends { get; set; }
		bool ShowLabels { get; set; }
		bool PreviewMode { get; set; }
		bool ReportMode { get; set; }
		bool DisableView { get; set; }
		bool DisableMenu { get; set; }
		bool UseTextAxis { get; set; }
		bool AllowDragPoint { get; set; }
		bool ZoomAnimation { get; set; }
		bool ZoomHistory { get; set; }
		bool Restricted { get; set; }
		bool LiveUpdates { get; set; }
		
        /// <summary>
        /// Get-only style objects, so callers change their members rather than replace them.
        /// </summary>
        System.Windows.Forms.DataGridViewCellStyle EditedCellStyle { get; }
        System.Windows.Forms.DataGridViewCellStyle LockedCellStyle { get; }
        System.Windows.Forms.DataGridViewCellStyle ValueCellStyle { get; }
        System.Windows.Forms.DataGridViewCellStyle IndexCellStyle { get; }
    }
}
