/*
 * Holds the configurable state of a curve chart control and applies each change to the chart. Most
 * boolean settings are bits in the single _Options field: each property sets or clears its bit
 * and, if the value really changed, calls a Toggle or redraw method so the chart follows. Enum
 * settings first pull out-of-range values back to a fixed fallback, compare with the stored value,
 * then store it and re-render. The settings dialog handler copies chart edits back into _Options
 * so the getters stay in step with what is drawn. Clear and ClearAll reset view state and loaded
 * data, and a set of list-backed events lets hosts observe the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;
using Keys = System.Windows.Forms.Keys;

namespace ObteTo.Gdm.Extensibility
{
    using System.Runtime.Serialization;
    using Steema.TeeChart.Tools;

    /// <summary xml:lang="en-GB">Represents a general-purpose chart control that supports multi series</summary>
    /// <see cref="IAppExt" />
    /// <see cref="IDataChartExt" />
    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        [Browsable(false)]
        public DataChartAttribute DataChartAttributes => _Attributes;

        /// <summary>
        /// Reset to false by Clear; the setter is protected internal, so code outside the assembly
        /// or its subclasses can only read whether the chart holds unsaved edits.
        /// </summary>
        [Browsable(false)]
        public bool Changed
        {
            get { return _Changed; }
            protected internal set { _Changed = value; }
        }

        [Browsable(false)]
        public int SeriesCount => _SeriesList.Count;

        [Browsable(false)]
        public int ColumnCount => _ColumnList.Count;

        [Browsable(false)]
        public string DisplayName => "Curves";

        /// <summary>
        /// Only flips the Restricted bit; nothing is re-rendered here, so the effect shows up
        /// wherever the flag is read later.
        /// </summary>
        [DefaultValue(false)]
        public bool Restricted
        {
            get { return _Options.HasFlag(DataChartOption.Restricted); }
            set { _Options = value ? (_Options | DataChartOption.Restricted) : (_Options & ~DataChartOption.Restricted); }
        }

        [DefaultValue(false)]
        public bool LiveUpdates
        {
            get { return _Options.HasFlag(DataChartOption.LiveUpdates); }
            set
            {
                // Returning early when the value is unchanged keeps ToggleLiveUpdates from running
                // twice for the same state.
                if (value == LiveUpdates)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.LiveUpdates)
                               : (_Options & ~DataChartOption.LiveUpdates);
                ToggleLiveUpdates();
            }
        }

        [DefaultValue(false)]
        public bool DisableMenu
        {
            get { return _Options.HasFlag(DataChartOption.DisableMenu); }
            set { _Options = value ? (_Options | DataChartOption.DisableMenu) : (_Options & ~DataChartOption.DisableMenu); }
        }

        [DefaultValue(false)]
        public bool DisableView
        {
            get { return _Options.HasFlag(DataChartOption.DisableView); }
            set { _Options = value ? (_Options | DataChartOption.DisableView) : (_Options & ~DataChartOption.DisableView); }
        }

        [DefaultValue(false)]
        public bool ReportMode
        {
            get { return _Options.HasFlag(DataChartOption.ReportMode); }
            set
            {
                // Turning report mode on cascades: ReportMode true sets PreviewMode true, which in
                // turn sets ReadOnly true. Turning it off clears only its own bit and leaves
                // PreviewMode and ReadOnly as they are.
                if (value == ReportMode)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.ReportMode)
                               : (_Options & ~DataChartOption.ReportMode);
                if (value)
                    PreviewMode = true;
            }
        }

        [DefaultValue(false)]
        public bool PreviewMode
        {
            get { return _Options.HasFlag(DataChartOption.PreviewMode); }
            set
            {
                if (value == PreviewMode)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.PreviewMode)
                               : (_Options & ~DataChartOption.PreviewMode);
                // A preview is never editable, so enabling it forces ReadOnly on; disabling
                // preview does not restore editing.
                if (value)
                    ReadOnly = true;
            }
        }

        [DefaultValue(typeof(DataChartRenderingMode), nameof(DataChartRenderingMode.HighQuality))]
        public DataChartRenderingMode RenderingMode
        {
            // The rendering mode is not kept in _Options; it is read back from the chart's
            // graphics smoothing mode by numeric cast, so DataChartRenderingMode values must line
            // up with SmoothingMode values.
            get { return (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode; }
            set
            {
                if (value == RenderingMode)
                    return;

                // Both the 3D graphics and the aspect smoothing are set so the drawing surface and
                // the chart aspect render with the same quality.
                DataChart.Graphics3D.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
                DataChart.Aspect.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
            }
        }

        [DefaultValue(typeof(DataChartBehavior), nameof(DataChartBehavior.Simple))]
        public DataChartBehavior Behavior
        {
            get { return _Behavior; }
            set
            {
                // Values cast from stored integers can fall outside the enum; anything IsBetween
                // rejects against Simple..Extended falls back to Simple before the comparison. For
                // example, a stored 99 becomes Simple and triggers ToggleBehavior only if the
                // current behavior is not already Simple.
                if (!Convert.ToInt32(value).IsBetween((int)DataChartBehavior.Simple, (int)DataChartBehavior.Extended))
                    value = DataChartBehavior.Simple;

                if (value == Behavior)
                    return;

                _Behavior = value;
                ToggleBehavior();
            }
        }

        [DefaultValue(typeof(CurveViewKind), nameof(CurveViewKind.Tenors))]
        public CurveViewKind CurveView
        {
            get { return _ViewKind; }
            set
            {
                // _ViewKind is not assigned in this setter; the chosen kind is handed to
                // DrawDataChart(value), and anything IsBetween rejects against 0..DateHistory is
                // replaced by Tenors first.
                if (!Convert.ToInt32(value).IsBetween(0, (int)CurveViewKind.DateHistory))
                    value = CurveViewKind.Tenors;

                if (value != CurveView)
                    DrawDataChart(value);
            }
        }

        [DefaultValue(typeof(TenorViewKind), nameof(TenorViewKind.Original))]
        public TenorViewKind TenorView
        {
            get { return _TenorKind; }
            set
            {
                // Out-of-range tenor views fall back to Original; only a real change stores the
                // kind and calls ToggleTenorViews.
                if (!Convert.ToInt32(value).IsBetween((int)TenorViewKind.Original, (int)TenorViewKind.Relatives))
                    value = TenorViewKind.Original;

                if (value == TenorView)
                    return;

                _TenorKind = value;
                ToggleTenorViews();
            }
        }

        [DefaultValue(typeof(TenorSortOrder), nameof(TenorSortOrder.Default))]
        public TenorSortOrder TenorSortOrder
        {
            get { return _TenorSortOrder; }
            set
            {
                // Values outside Default..Descending fall back to Ascending, not to Default; a
                // real change redraws the whole chart so the tenors are laid out in the new order.
                if (!Convert.ToInt32(value).IsBetween((int)TenorSortOrder.Default, (int)TenorSortOrder.Descending))
                    value = TenorSortOrder.Ascending;
                if (_TenorSortOrder == value)
                    return;

                _TenorSortOrder = value;
                DrawDataChart();
            }
        }

        [DefaultValue(typeof(ChartType), nameof(ChartType.FastLine))]
        public ChartType ChartType
        {
            get { return _ChartType; }
            set
            {
                // Only 2D types are accepted here; any 3D type becomes FastLine. SurfaceType keeps
                // the 3D choice separately, and both feed SetChartType.
                if (!value.Is2D())
                    value = ChartType.FastLine;

                if (value == ChartType)
                    return;

                _ChartType = value;
                SetChartType();
            }
        }

        [Browsable(false)]
        public ChartType SeriesType
        {
            get
            {
                // Reports the type of the series under the last chart hit; (ChartType)(-1) serves
                // as the "no series" value when nothing was hit.
                Series aSeries = _ChartHitInfo.ASeries;
                return aSeries == null ? (ChartType)(-1) : aSeries.GetChartType();
            }
        }

        [DefaultValue(typeof(ChartType), nameof(ChartType.Surface))]
        public ChartType SurfaceType
        {
            get { return _SurfaceType; }
            set
            {
                // Any type that is not 3D becomes Surface, so this property and ChartType never
                // hold each other's kind of type.
                if (!value.Is3D())
                    value = ChartType.Surface;

                if (value == SurfaceType)
                    return;

                _SurfaceType = value;
                SetChartType();
            }
        }

        [DefaultValue(typeof(ChartTheme), nameof(ChartTheme.Default))]
        public ChartTheme ChartTheme
        {
            get { return _ChartTheme; }
            set
            {
                // Theme and palette validity are decided by DataCharts; an invalid value becomes
                // Default before the unchanged check.
                if (!DataCharts.IsChartThemeValid(value))
                    value = ChartTheme.Default;

                if (value == ChartTheme)
                    return;

                _ChartTheme = value;
                SetChartTheme();
            }
        }

        [DefaultValue(typeof(ChartPalette), nameof(ChartPalette.Default))]
        public ChartPalette ChartPalette
        {
            get { return _ChartPalette; }
            set
            {
                if (!DataCharts.IsChartPaletteValid(value))
                    value = ChartPalette.Default;

                if (value == ChartPalette)
                    return;

                _ChartPalette = value;
                SetChartPalette();
            }
        }

        // Explicit implementation for DataCharting!!
        bool IDataChart.AllowDragPoint
        {
            // Routes the interface member to the private property below, so drag-point editing can
            // be switched only through an IDataChart reference.
            get { return AllowDragPoint; }
            set { AllowDragPoint = value; }
        }

        [DefaultValue(true)]
        private bool AllowDragPoint
        {
            // The DragPoint bit lives in _Options like the public flags, but it is reachable only
            // via the IDataChart implementation above.
            get { return _Options.HasFlag(DataChartOption.DragPoint); }
            set { _Options = value ? (_Options | DataChartOption.DragPoint) : (_Options & ~DataChartOption.DragPoint); }
        }

        [DefaultValue(false)]
        public bool ShowUnseenTenors
        {
            get { return _Options.HasFlag(DataChartOption.UnseenTenors); }
            set
            {
                if (value == ShowUnseenTenors)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.UnseenTenors)
                               : (_Options & ~DataChartOption.UnseenTenors);
                ToggleUnseenTenors();
            }
        }

        [DefaultValue(false)]
        public bool ShowTenorSources
        {
            get { return _Options.HasFlag(DataChartOption.TenorSources); }
            set
            {
                if (value == ShowTenorSources)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.TenorSources)
                               : (_Options & ~DataChartOption.TenorSources);
                ToggleTenorSources();
            }
        }

        [DefaultValue(false)]
        public bool ShowStatuses
        {
            get { return _Options.HasFlag(DataChartOption.Statuses); }
            set
            {
                if (value == ShowStatuses)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Statuses)
                               : (_Options & ~DataChartOption.Statuses);
                ToggleStatuses();
            }
        }

        [DefaultValue(false)]
        public bool ShowActions
        {
            get { return _Options.HasFlag(DataChartOption.Actions); }
            set
            {
                if (value == ShowActions)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Actions)
                               : (_Options & ~DataChartOption.Actions);
                ToggleActions();
            }
        }

        [DefaultValue(false)]
        public bool ShowLabels
        {
            get { return _Options.HasFlag(DataChartOption.Labels); }
            set
            {
                if (value == ShowLabels)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Labels)
                               : (_Options & ~DataChartOption.Labels);
                ToggleLabels();
            }
        }

        [DefaultValue(false)]
        public bool ShowLegends
        {
            get { return _Options.HasFlag(DataChartOption.Legends); }
            set
            {
                if (value == ShowLegends)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Legends)
                               : (_Options & ~DataChartOption.Legends);
                ToggleLegends();
            }
        }

        [DefaultValue(false)]
        public bool ZoomAnimation
        {
            get { return _Options.HasFlag(DataChartOption.ZoomAnimation); }
            set
            {
                if (value == ZoomAnimation)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.ZoomAnimation)
                               : (_Options & ~DataChartOption.ZoomAnimation);
                // Zoom animation and zoom history are pushed straight to the chart's Zoom object
                // instead of going through a Toggle method.
                DataChart.Zoom.Animated = value;
            }
        }

        [DefaultValue(false)]
        public bool ZoomHistory
        {
            get { return _Options.HasFlag(DataChartOption.ZoomHistory); }
            set
            {
                if (value == ZoomHistory)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.ZoomHistory)
                               : (_Options & ~DataChartOption.ZoomHistory);
                DataChart.Zoom.History = value;
            }
        }

        [DefaultValue(false)]
        public bool AllowRotate
        {
            get { return _Options.HasFlag(DataChartOption.Rotate); }
            set
            {
                if (value == AllowRotate)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Rotate)
                               : (_Options & ~DataChartOption.Rotate);
                ToggleRotate();
            }
        }

        [DefaultValue(false)]
        public bool View3D
        {
            get { return _Options.HasFlag(DataChartOption.View3D); }
            set
            {
                if (value == View3D)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.View3D)
                               : (_Options & ~DataChartOption.View3D);
                ToggleView3D();
            }
        }

        [DefaultValue(false)]
        public bool ShowHeader
        {
            get { return _Options.HasFlag(DataChartOption.Header); }
            set
            {
                if (value == ShowHeader)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Header)
                               : (_Options & ~DataChartOption.Header);
                // Header and footer visibility map directly to the chart titles; the settings
                // dialog handler copies the chart's values back when they are edited there.
                DataChart.Header.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowFooter
        {
            get { return _Options.HasFlag(DataChartOption.Footer); }
            set
            {
                if (value == ShowFooter)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.Footer)
                               : (_Options & ~DataChartOption.Footer);
                DataChart.Footer.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool UseTextAxis
        {
            get { return _Options.HasFlag(DataChartOption.TextAxis); }
            set
            {
                if (value == UseTextAxis)
                    return;

                _Options = value
                               ? (_Options | DataChartOption.TextAxis)
                               : (_Options & ~DataChartOption.TextAxis);
                // Switching between a text axis and a value axis changes how the tenors are
                // placed, so the whole chart is redrawn instead of toggled.
                DrawDataChart();
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _Options.HasFlag(DataChartOption.ReadOnly); }
            // Plain flag with no refresh; PreviewMode also sets it, and Options applies it before
            // the preview and report flags.
            set { _Options = value ? (_Options | DataChartOption.ReadOnly) : (_Options & ~DataChartOption.ReadOnly); }
        }

        [Browsable(false)]
        public DataChartOption Options
        {
            get { return _Options; }
            set
            {
                // The setter goes through each property rather than assigning _Options, so every
                // Toggle method runs for the bits that really change.
                if (value == _Options)
                    return;

                // Order matters: ReadOnly, then PreviewMode, then ReportMode. If value has
                // ReportMode but neither PreviewMode nor ReadOnly, ReadOnly is first cleared,
                // PreviewMode is cleared, and ReportMode then turns both on again, so _Options
                // ends up with more bits than value had.
                ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
                PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
                ReportMode = value.HasFlag(DataChartOption.ReportMode);
                Restricted = value.HasFlag(DataChartOption.Restricted);
                UseTextAxis = value.HasFlag(DataChartOption.TextAxis);
                ShowFooter = value.HasFlag(DataChartOption.Footer);
                ShowHeader = value.HasFlag(DataChartOption.Header);
                ShowLabels = value.HasFlag(DataChartOption.Labels);
                ShowLegends = value.HasFlag(DataChartOption.Legends);
                AllowRotate = value.HasFlag(DataChartOption.Rotate);
                View3D = value.HasFlag(DataChartOption.View3D);
                // ShowStatuses is cleared whatever value holds, so a flag set passed in here never
                // turns statuses on.
                ShowStatuses = false;
                ShowActions = value.HasFlag(DataChartOption.Actions);
                LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
                ShowUnseenTenors = value.HasFlag(DataChartOption.UnseenTenors);
                ShowTenorSources = value.HasFlag(DataChartOption.TenorSources);
                ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
                ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
            }
        }

        [DefaultValue(typeof(DataChartViewMode), nameof(DataChartViewMode.Both))]
        public DataChartViewMode ViewMode
        {
            get { return _ViewMode; }
            set
            {
                if (value == ViewMode)
                    return;

                // Redraw is worked out from the old mode before _ViewMode is overwritten; only a
                // result of Both asks ToggleViewMode for a full rebuild.
                DataChartViewMode mode = _ViewMode.Redraw(value);
                _ViewMode = value;
                ToggleViewMode(mode == DataChartViewMode.Both);
            }
        }

        [DefaultValue(typeof(DataGridPlacement), nameof(DataGridPlacement.Bottom))]
        public DataGridPlacement GridPlacement
        {
            get { return _GridPlacement; }
            set
            {
                // Out-of-range placements fall back to Bottom; a new placement always reruns
                // ToggleViewMode(false) to move the grid without a full rebuild.
                if (!Convert.ToInt32(value).IsBetween((int)DataGridPlacement.Left, (int)DataGridPlacement.Bottom))
                    value = DataGridPlacement.Bottom;
                if (value == GridPlacement)
                    return;

                _GridPlacement = value;
                ToggleViewMode(false);
            }
        }

        /// <summary>
        /// Joins the two formats with one space, e.g. "dd/MM/yyyy" and "HH:mm:ss" give "dd/MM/yyyy
        /// HH:mm:ss". This is separate from the _DateTimeFormat field that InitializeSettings loads
        /// from the global settings.
        /// </summary>
        string DateTimeFormat =>
            string.Concat(_DateFormat, " ", _TimeFormat);

        [DefaultValue("dd/MM/yyyy")]
        public string DateFormat
        {
            get { return _DateFormat; }
            set
            {
                // Null or blank input, judged after Strings.Trim, falls back to the default
                // pattern; any other input is stored untrimmed.
                if (string.IsNullOrEmpty(Strings.Trim(value)))
                    value = "dd/MM/yyyy";
                _DateFormat = value;
            }
        }

        [DefaultValue("HH:mm:ss")]
        public string TimeFormat
        {
            get { return _TimeFormat; }
            set
            {
                // Same rule as DateFormat: an empty or blank value restores "HH:mm:ss", and
                // nothing here checks that the pattern is a valid format string.
                if (string.IsNullOrEmpty(Strings.Trim(value)))
                    value = "HH:mm:ss";
                _TimeFormat = value;
            }
        }

        public DataGridViewCellStyle LockedCellStyle => _LockedCellStyle;

        public DataGridViewCellStyle EditedCellStyle => _EditedCellStyle;

        public DataGridViewCellStyle ValueCellStyle => _ValueCellStyle;

        public DataGridViewCellStyle IndexCellStyle => _IndexCellStyle;

        public void ResetGridStyles()
        {
            // Index and locked cells are drawn in a lightened window-text colour so they read as
            // non-editable; value cells keep the normal colour, and edited cells stand out in
            // blue. Every style except the index column is right-aligned for numbers.
            _IndexCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _IndexCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);
            _ValueCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ValueCellStyle.ForeColor = SystemColors.WindowText;
            _LockedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _LockedCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);
            _EditedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _EditedCellStyle.ForeColor = Color.DodgerBlue;
        }

        public void ResetStyles()
        {
            // The fields are assigned directly, bypassing the setters; the values are already the
            // defaults those setters would fall back to.
            _DateFormat = "dd/MM/yyyy";
            _TimeFormat = "HH:mm:ss";
            ResetGridStyles();
        }

        public void Clear()
        {
            // Resets only what is shown: chart, grid, range, actions, tooltips and the derived
            // index and tenor arrays. Loaded curve data and caches stay, so the view can be
            // rebuilt without reloading.
            _Attributes = DataChartAttribute.None;
            ClearChart();
            ClearGrid();
            ClearRange();
            ResetActions();
            ResetToolTips();
            _Changed = false;
            _ViewTenors.Clear();
            // Empty arrays replace the old ones instead of null, so code that walks indexes or
            // tenors after a Clear sees zero items rather than failing.
            _Indexes = new DateTime[0];
            _Tenors = new string[0];
            _Absolutes = new string[0];
            _Relatives = new string[0];
        }

        public void ClearAll()
        {
            // Clear runs first so the view is emptied before the data it was built from; the
            // stores below then drop loaded curves, per-date data and URI caches.
            Clear();
            _DataContext.Clear();
            _CurveDatas.Clear();
            _ViewDatas.Clear();
            _NormeZas.Clear();
            _OnDates.Clear();
            _CachedUris.Clear();
            _OriginalUris.Clear();
        }

        /// <summary>
        /// Tooltips are chosen by the flags in type; each is skipped while it is still null, which
        /// is the case until InitializeToolTips has run. Besides hiding, each is deactivated and
        /// its title and text are wiped so stale content cannot reappear.
        /// </summary>
        void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.All)
        {
            if (type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip != null)
            {
                _GridToolTip.Hide();
                _GridToolTip.Active = false;
                _GridToolTip.ToolTipTitle = null;
                _GridToolTip.ToolTipText = null;
            }
            if (!type.HasFlag(DataChartToolTipType.Chart) || _ChartToolTip == null)
                return;

            _ChartToolTip.Hide();
            _ChartToolTip.Active = false;
            _ChartToolTip.ToolTipTitle = null;
            _ChartToolTip.ToolTipText = null;
        }

        public void Print()
        {
            DataChart.Printer.Print();
        }

        public void PrintPreview()
        {
            DataChart.Printer.Preview();
        }

        public void ShowChartSettings()
        {
            // Opens at the point of the last chart hit, then forgets it, so a later call without a
            // fresh hit opens at Point.Empty.
            ShowChartSettings(_ChartHitPoint);
            _ChartHitPoint = Point.Empty;
        }

        void ShowChartSettings(Point location)
        {
            #region Delegates

            // Changes made in the settings dialog go straight to the chart; this handler copies
            // the ones that matter back into _Options so properties such as View3D, ShowLegends,
            // ShowHeader and ShowFooter still report what is drawn.
            DialogActionEventHandler handler = delegate(object s, DialogActionEventArgs e)
                                                   {
                                                       // Only chart-setting actions that carry
                                                       // ChartSettingEventArgs are mirrored; any other
                                                       // dialog action is ignored.
                                                       if ((e.Action != DialogAction.ChartSetting) || !(e.WParam is ChartSettingEventArgs))
                                                           return;

                                                       var args = (ChartSettingEventArgs)e.WParam;

                                                       if (args.Type == typeof(Aspect) && string.Compare(args.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
                                                       {
                                                           _Options = DataChart.Aspect.View3D ? (_Options | DataChartOption.View3D) : (_Options & ~DataChartOption.View3D);
                                                           return;
                                                       }

                                                       if (args.Type == typeof(Legend) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                                                       {
                                                           _Options = DataChart.Legend.Visible ? (_Options | DataChartOption.Legends) : (_Options & ~DataChartOption.Legends);
                                                           return;
                                                       }

                                                       // A Title edit cannot tell header from footer here,
                                                       // so both bits are re-read from the chart.
                                                       if (typeof(Title).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                                                       {
                                                           _Options = DataChart.Header.Visible ? (_Options | DataChartOption.Header) : (_Options & ~DataChartOption.Header);
                                                           _Options = DataChart.Footer.Visible ? (_Options | DataChartOption.Footer) : (_Options & ~DataChartOption.Footer);
                                                           return;
                                                       }

                                                       // A series colour change repaints the grid, so it is
                                                       // drawn again with the new colours.
                                                       if (typeof(Series).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
                                                           DataGrid.Invalidate();
                                                   };
            #endregion
            
            DataCharts.ShowSettings(DataChart, location, handler, ParentForm);
        }

        public void UpdateSettings()
        {
            // Passing false reapplies theme, tooltips and shared chart settings but skips
            // reloading behavior, views, sort order and surface type, so a user's current choices
            // survive a settings refresh.
            InitializeSettings(false);
            DatePkr.Redraw();
            blTenors.Redraw();
            blStatuses.Redraw();
            blActions.Redraw();
            DataGrid.Refresh();
        }

        void InitializeSettings(bool initial)
        {
            SettingsManager.ApplyTheme(this);
            // The tooltips are rebuilt on every call; a stored DataChartToolTipStyle of 1 gives
            // balloon tooltips, and any other value, including the default 0, gives plain ones.
            InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);
            DataChartsExt.ApplySettings(this, initial);
            _DateTimeFormat = GlobalSettings.ShortDateTimeFormat;
            if (initial)
            {
                // Stored integers are cast straight to enums; the property setters catch
                // out-of-range values, e.g. a CurveView of 42 is drawn as Tenors. Missing keys use
                // the defaults passed here, such as Extended for the behavior.
                Behavior = (DataChartBehavior)SettingsManager.GetValueAsInteger("CurveBehavior", (int)DataChartBehavior.Extended);
                CurveView = (CurveViewKind)SettingsManager.GetValueAsInteger("CurveView", (int)CurveViewKind.Tenors);
                TenorView = (TenorViewKind)SettingsManager.GetValueAsInteger("TenorView", (int)TenorViewKind.Original);
                TenorSortOrder = (TenorSortOrder)SettingsManager.GetValueAsInteger("TenorSortOrder", (int)TenorSortOrder.Ascending);
                SurfaceType = (ChartType)SettingsManager.GetValueAsInteger("ChartSurfaceType", (int)ChartType.Surface);
                // In Simple behavior the tenors are shown right after loading, and statuses are
                // initialised last whether or not this is the first call.
                if (Behavior == DataChartBehavior.Simple)
                    ShowTenors();
            }
            InitializeStatuses();
        }

        void InitializeToolTips(bool balloon)
        {
            // Each call replaces both tooltip objects. The grid's and chart's Handle are read to
            // bind them, and reading Control.Handle creates the window handle if it does not exist
            // yet.
            _GridToolTip = new ContextToolTip
                               {
                                   IsBalloon = balloon,
                                   StripAmpersands = false,
                                   MaxWidth = 700,
                                   Active = false
                               };
            _GridToolTip.Initialize(DataGrid.Handle);
            _ChartToolTip = new ContextToolTip
                                {
                                    IsBalloon = balloon,
                                    StripAmpersands = false,
                                    MaxWidth = 700,
                                    Active = false
                                };
            _ChartToolTip.Initialize(DataChart.Handle);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-down messages (WM_KEYDOWN, WM_SYSKEYDOWN) are handled here; all others pass
            // straight to the base.
            if (m.Msg.EqualsNone(0x0100, 0x0104))
                return base.ProcessKeyPreview(ref m);

            // The virtual key from WParam is OR-ed with the current modifier state to form the
            // full key data; a plain F9 is consumed by returning true, so it never reaches the
            // focused child, while F9 with any modifier passes on.
            var e = new KeyEventArgs((Keys)(m.WParam.ToInt32() | (int)ModifierKeys));
            // toggle fullscreen
            if ((e.Modifiers == 0) && (e.KeyCode == Keys.F9))
            {
                DataChart.ToggleFullScreen();
                return true;
            }
            return base.ProcessKeyPreview(ref m);
        }

        #region IMsgProcessor Members

        void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            // The explicit interface member only forwards to the internal method, so other classes
            // in the assembly can feed messages in without an IMsgProcessor cast.
            ProcessMessage(sender, e);
        }

        internal void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            // Only notifications are handled, and their WParam is cast directly, so a notification
            // carrying another payload type throws InvalidCastException.
            if (e.Msg == IdeMsg.Notification)
                OnNotification((NotificationEventArgs)((MsgEventArgs)e).WParam);
        }

        #endregion

        public event OnSkippedUrisEventHandler OnSkippedUris
        {
            // Handlers are kept in a list that is created on first subscribe instead of a
            // multicast delegate. The same handler can be added twice and runs twice, and remove
            // drops only its first match.
            add { (e_OnSkippedUris ?? (e_OnSkippedUris = new List<OnSkippedUrisEventHandler>())).Add(value); }
            remove { e_OnSkippedUris?.Remove(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Reviewed.")]
        protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
            => e_OnSkippedUris?.ForEach(handler => handler?.Invoke(sender, e));

        public event EventHandler RangeChanged
        {
            add { (e_RangeChanged ?? (e_RangeChanged = new List<EventHandler>())).Add(value); }
            remove { e_RangeChanged?.Remove(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Reviewed.")]
        protected internal void RaiseRangeChanged(object sender, EventArgs e)
            => e_RangeChanged?.ForEach(handler => handler?.Invoke(sender, e));

        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler CmdExecute
        {
            add { (e_CmdExecute ?? (e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
            remove { e_CmdExecute?.Remove(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Reviewed.")]
        [CLSCompliant(false)]
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
            => e_CmdExecute?.ForEach(e, handler => handler?.Invoke(sender, e));

        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler CmdUpdate
        {
            add { (e_CmdUpdate ?? (e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
            remove { e_CmdUpdate?.Remove(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Reviewed.")]
        [CLSCompliant(false)]
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
            => e_CmdUpdate?.ForEach(e, handler => handler?.Invoke(sender, e));

        public event ExceptionEventHandler OnException
        {
            add { (e_OnException ?? (e_OnException = new List<ExceptionEventHandler>())).Add(value); }
            remove { e_OnException?.Remove(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Reviewed.")]
        protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
            => e_OnException?.ForEach(handler => handler?.Invoke(sender, e));

        /// <summary>
        /// Every host-facing member below reads through _IdeApp; the derived ones dereference it,
        /// so they throw until the host object has been assigned.
        /// </summary>
        protected IdeAppExt IdeApp => _IdeApp;

        /// <summary>
        /// Permissions are asked of PolicyControl per URI; this class does not cache the result.
        /// </summary>
        protected Permission GetPermission(string uri)
            => PolicyControl.GetPermission(uri);

        ServerUri IGdmBaseAPI.ServerUri => ServerUri;

        protected ServerUri ServerUri => _IdeApp.ServerUri;

        System.Version IGdmBaseAPI.VersionInfo => VersionInfo;

        protected System.Version VersionInfo => _IdeApp.VersionInfo;

        GdmActions IGdmAPI.API => API;

        GdmBaseActions IGdmBaseAPI.API => API;

        /// <summary>
        /// IGdmAPI and IGdmBaseAPI both expose API, and both explicit members route to this one
        /// property, so callers get the same host actions object whichever interface they use.
        /// </summary>
        protected GdmActions API => _IdeApp.API;
        
        ToolsManager IAppExt.Tools => Tools;

        protected ToolsManager Tools => _IdeApp.Tools;
    }
}
