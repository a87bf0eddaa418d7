/*
 * Exposes the matrix chart control's configurable state as properties whose setters validate the
 * incoming value, store it in a backing field or as one bit of the shared _Options flag set, and
 * then call a Set or Toggle helper that pushes the change to the chart, grid or layout. The
 * Options setter routes a whole flag set through the individual setters, most of which return
 * early when the value is unchanged. Public methods clear data, print, open the settings dialog
 * and reapply persisted settings. Initialize binds the control to an application host once, after
 * which the protected accessors forward to that host. Events keep their handlers in lazily created
 * lists that the Raise methods walk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using TColor = System.Drawing.Color;
using TPoint = System.Drawing.Point;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// DataChart control for viewing and editing time series as a matrix.
	/// </summary>
	public partial class MatrixDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		#region -- Properties --
		/// <summary>
		/// Rendering mode for the chart. Fully benefits only when the chart's series needs to be redrawn such as onscroll or onscale.
		/// </summary>
		/// <value>The rendering mode.</value>
		[DefaultValue(DataChartRenderingMode.HighQuality)]
		public DataChartRenderingMode RenderingMode
		{
			// The value is cast straight between this enum and the drawing SmoothingMode, so their
			// numeric values must line up; the getter reads only the 3D graphics setting.
			get { return (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode; }
			set
			{
				// Comparing against the getter skips redundant writes to both chart smoothing
				// settings.
				if (value == RenderingMode) return;

				// Both the 3D graphics object and the aspect are set so they stay in step, since
				// the getter reports only the first.
				DataChart.Graphics3D.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
				DataChart.Aspect.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
			}
		}

		/// <summary>
		/// Any action the DataChart should simulate, such as View3D or ZoomAndScroll
		/// </summary>
		/// <value>The simulated action.</value>
		[DefaultValue(DataChartBehavior.Simple)]
		public DataChartBehavior Behavior
		{
			get { return _Behavior; }
			set
			{
				// A value outside the Simple to Extended range, such as an arbitrary integer cast
				// to the enum, falls back to Simple instead of being stored.
				if (!Convert.ToInt32(value).IsBetween((double)DataChartBehavior.Simple, (double)DataChartBehavior.Extended))
					value = DataChartBehavior.Simple;

				if (value == Behavior) return;

				// The field is written before ToggleBehavior runs, so that method sees the new
				// behavior.
				_Behavior = value;
				ToggleBehavior();
			}
		}

		/// <summary>
		/// View kind that the chart is drawn with. Whether it is by columns or rows.
		/// </summary>
		/// <value>The view.</value>
		[DefaultValue(MatrixViewKind.Columns)]
		public MatrixViewKind MatrixView
		{
			get { return _ViewKind; }
			set
			{
				// Values outside the Columns to Rows range fall back to Columns.
				if (!Convert.ToInt32(value).IsBetween((double)MatrixViewKind.Columns, (double)MatrixViewKind.Rows))
					value = MatrixViewKind.Columns;

				// No backing field is assigned here; the new kind is handed to DrawDataChart, so
				// the getter reports it only once that call has stored it.
				if (value != MatrixView)
					DrawDataChart(value);
			}
		}
		
		/// <summary>
		/// Type of the chart.
		/// </summary>
		/// <value>The type of the chart.</value>
		[DefaultValue(ChartType.FastLine)]
		public ChartType ChartType
		{
			get { return _ChartType; }
			set
			{
				// Only 2D types are accepted here; a 3D type such as Surface falls back to
				// FastLine, while SurfaceType below holds the 3D choice.
				if(!value.Is2D())
					value = ChartType.FastLine;

				if(value == this.ChartType)
					return;

				// SetChartType is called by both the ChartType and SurfaceType setters, in each
				// case after that setter's field is stored.
				_ChartType = value;
				SetChartType();
			}
		}

		/// <summary>
		/// Type of the series located on the last mouse hit point.
		/// </summary>
		/// <value>The type of the series.</value>
		[Browsable(false)]
		public ChartType SeriesType
		{
			get
			{
				// Reads the series recorded at the last mouse hit; with no series there, the
				// result is the sentinel (ChartType)(-1), which callers must check before treating
				// it as a real type.
				var series = _ChartHitInfo.ASeries;
				if (series == null) return (ChartType)(-1);
				return series.GetChartType();
			}
		}

		/// <summary>
		/// Type of the chart.
		/// </summary>
		/// <value>The type of the chart.</value>
		[DefaultValue(ChartType.Surface)]
		public ChartType SurfaceType
		{
			get { return _SurfaceType; }
			set
			{
				// Mirrors ChartType the other way round: anything that is not 3D falls back to
				// Surface.
				if (!value.Is3D())
					value = ChartType.Surface;

				if (value == SurfaceType)
					return;

				_SurfaceType = value;
				SetChartType();
			}
		}

		/// <summary>
		/// Current chart theme.
		/// </summary>
		/// <value>The color of the chart.</value>
		[DefaultValue(ChartTheme.Default)]
		public ChartTheme ChartTheme
		{
			get { return _ChartTheme; }
			set
			{
				// An unknown theme becomes Default before the equality check, so setting an
				// invalid theme while already on Default does nothing.
				if (!DataCharts.IsChartThemeValid(value))
					value = ChartTheme.Default;

				if (value == this.ChartTheme)
					return;

				_ChartTheme = value;
				SetChartTheme();
			}
		}

		/// <summary>
		/// Current chart color palette.
		/// </summary>
		/// <value>The chart color palette.</value>
		[DefaultValue(ChartPalette.Default)]
		public ChartPalette ChartPalette
		{
			get { return _ChartPalette; }
			set
			{
				// Same pattern as ChartTheme: an unknown palette becomes Default, and setting it
				// while already on Default is a no-op.
				if (!DataCharts.IsChartPaletteValid(value))
					value = ChartPalette.Default;

				if (value == this.ChartPalette)
					return;

				_ChartPalette = value;
				SetChartPalette();
			}
		}

		[DefaultValue(false)]
		public bool ShowStatuses
		{
			// Each display switch is one bit of _Options tested with HasFlag, so the property
			// needs no field of its own.
			get { return _Options.HasFlag(DataChartOption.Statuses); }
			set
			{
				if (value == ShowStatuses) return;
		
				// OR sets the bit and AND with its complement clears it, so other options survive;
				// with Statuses and Labels set, turning statuses off leaves Labels set.
				_Options = value ? _Options | DataChartOption.Statuses : _Options & (~DataChartOption.Statuses);
				// The toggle runs after the bit changes, so it reads the new state.
				ToggleStatuses();
			}
		}

		[DefaultValue(false)]
		public bool ShowActions
		{
			get { return _Options.HasFlag(DataChartOption.Actions); }
			set
			{
				if (value == ShowActions) return;

				_Options = value ? _Options | DataChartOption.Actions : _Options & (~DataChartOption.Actions);
				ToggleActions();
			}
		}

		[DefaultValue(false)]
		public bool ShowLabels
		{
			get { return _Options.HasFlag(DataChartOption.Labels); }
			set
			{
				if (value == ShowLabels) return;

				_Options = value ? _Options | DataChartOption.Labels : _Options & (~DataChartOption.Labels);
				ToggleLabels();
			}
		}

		[DefaultValue(false)]
		public bool ShowLegends
		{
			get { return _Options.HasFlag(DataChartOption.Legends); }
			set
			{
				if (value == ShowLegends) return;

				_Options = value ? _Options | DataChartOption.Legends : _Options & (~DataChartOption.Legends);
				ToggleLegends();
			}
		}

		[DefaultValue(false)]
		public bool ZoomHistory
		{
			get { return _Options.HasFlag(DataChartOption.ZoomHistory); }
			set
			{
				if (value == ZoomHistory) return;

				_Options = value ? _Options | DataChartOption.ZoomHistory : _Options & (~DataChartOption.ZoomHistory);
				// Zoom history has no toggle method; the chart's own zoom setting is written
				// directly to match the bit.
				DataChart.Zoom.History = value;
			}
		}
		
		[DefaultValue(false)]
		public bool ZoomAnimation
		{
			get { return _Options.HasFlag(DataChartOption.ZoomAnimation); }
			set
			{
				if (value == ZoomAnimation) return;

				_Options = value ? _Options | DataChartOption.ZoomAnimation : _Options & (~DataChartOption.ZoomAnimation);
				// Like ZoomHistory, the bit and the chart's zoom animation setting are kept equal
				// directly.
				DataChart.Zoom.Animated = value;
			}
		}

		[DefaultValue(false)]
		public bool AllowRotate
		{
			get { return _Options.HasFlag(DataChartOption.Rotate); }
			set
			{
				if (value == AllowRotate) return;

				_Options = value ? _Options | DataChartOption.Rotate : _Options & (~DataChartOption.Rotate);
				ToggleRotate();
			}
		}

		[DefaultValue(false)]
		public bool View3D
		{
			get { return _Options.HasFlag(DataChartOption.View3D); }
			set
			{
				if (value == View3D) return;

				_Options = value ? _Options | DataChartOption.View3D : _Options & (~DataChartOption.View3D);
				ToggleView3D();
			}
		}

		[DefaultValue(false)]
		public bool ShowHeader
		{
			get { return _Options.HasFlag(DataChartOption.Header); }
			set
			{
				if (value == ShowHeader) return;

				_Options = value ? _Options | DataChartOption.Header : _Options & (~DataChartOption.Header);
				DataChart.Header.Visible = value;
			}
		}

		/// <summary>
		/// Explicit interface implementation exposes the private property only through IDataChart.
		/// </summary>
		bool IDataChart.AllowDragPoint { get { return AllowDragPoint; } set { AllowDragPoint = value; } }

		[DefaultValue(true)]
		private bool AllowDragPoint
		{
			get { return _Options.HasFlag(DataChartOption.DragPoint); }
			set
			{
				// There is no equality check or toggle: the bit is simply set or cleared and
				// nothing is redrawn here.
				_Options = value ? _Options | DataChartOption.DragPoint : _Options & (~DataChartOption.DragPoint);
			}
		}

		[DefaultValue(false)]
		public bool ShowFooter
		{
			get { return _Options.HasFlag(DataChartOption.Footer); }
			set
			{
				if (value == ShowFooter) return;

				_Options = value ? _Options | DataChartOption.Footer : _Options & (~DataChartOption.Footer);
				DataChart.Footer.Visible = value;
			}
		}

		bool IDataChart.UseTextAxis { get { return UseTextAxis; } set { UseTextAxis = value; } }

		[DefaultValue(true)]
		private bool UseTextAxis
		{
			get { return _Options.HasFlag(DataChartOption.TextAxis); }
			set
			{
				// Like AllowDragPoint, this only flips the bit with no immediate visual effect in
				// this setter.
				_Options = value ? _Options | DataChartOption.TextAxis : _Options & (~DataChartOption.TextAxis);
			}
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return _Options.HasFlag(DataChartOption.ReadOnly); }
			set
			{
				// ReadOnly also only updates its bit, with no redraw.
				_Options = value ? _Options | DataChartOption.ReadOnly : _Options & (~DataChartOption.ReadOnly);
			}
		}

		/// <summary>
		/// Collection of the control options.
		/// </summary>
		/// <value>The options.</value>
		[Browsable(false)]
		public DataChartOption Options
		{
			get { return _Options; }
			set
			{
				// Flags are not copied in one assignment; each is routed through its own setter so
				// the matching toggle runs, and the early return applies only when the whole set
				// is identical.
				if (value == _Options) return;

				// Mode flags are applied first, before the display switches below.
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
				// Statuses is switched off here whatever the incoming set holds, so ShowStatuses
				// has to be set after Options to show them.
				ShowStatuses = false;
				ShowActions = value.HasFlag(DataChartOption.Actions);
				LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
				ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
				ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
			}
		}

		[DefaultValue(DataChartViewMode.Both)]
		public DataChartViewMode ViewMode
		{
			get { return _ViewMode; }
			set
			{
				if (value == ViewMode) return;

				// Redraw compares the old and new modes, and ToggleViewMode gets true only when
				// that yields Both; the field is stored first so the toggle sees the new mode.
				var redraw = _ViewMode.Redraw(value);
				_ViewMode = value;
				ToggleViewMode(redraw == DataChartViewMode.Both);
			}
		}

		[DefaultValue(DataGridPlacement.Bottom)]
		public DataGridPlacement GridPlacement
		{
			get { return _GridPlacement; }
			set
			{
				// A placement outside the Left to Top range falls back to Top, not to the declared
				// Bottom default.
				if (!Convert.ToInt32(value).IsBetween((double)DataGridPlacement.Left, (double)DataGridPlacement.Top))
					value = DataGridPlacement.Top;

				if (value == GridPlacement) return;

				_GridPlacement = value;
				// A placement change re-lays out the view passing false, so it is not the forced
				// case used by ViewMode.
				ToggleViewMode(false);
			}
		}

		/// <summary>
		/// Joins the two patterns with one space; the defaults dd/MM/yyyy and HH:mm:ss give
		/// dd/MM/yyyy HH:mm:ss.
		/// </summary>
		private String DateTimeFormat { get { return _DateFormat + Strings.Space(1) + _TimeFormat; } }

		[DefaultValue("dd/MM/yyyy")]
		public String DateFormat
		{
			get { return _DateFormat; }
			set
			{
				// Null, empty or whitespace-only input restores the default pattern, so a blank
				// format is never stored.
				if (String.IsNullOrEmpty(Strings.Trim(value)))
					value = "dd/MM/yyyy";

				_DateFormat = value;
			}
		}

		[DefaultValue("HH:mm:ss")]
		public String TimeFormat
		{
			get { return _TimeFormat; }
			set
			{
				// Same rule as DateFormat: a blank pattern restores HH:mm:ss.
				if (String.IsNullOrEmpty(Strings.Trim(value)))
					value = "HH:mm:ss";

				_TimeFormat = value;
			}
		}

		/// <summary>
		/// These return the style objects themselves, so a caller that changes a returned style
		/// changes the grid's style.
		/// </summary>
		public DataGridViewCellStyle LockedCellStyle { get { return _LockedCellStyle; } }
		public DataGridViewCellStyle EditedCellStyle { get { return _EditedCellStyle; } }
		public DataGridViewCellStyle ValueCellStyle { get { return _ValueCellStyle; } }
		public DataGridViewCellStyle IndexCellStyle { get { return _IndexCellStyle; } }

		public void ResetGridStyles()
		{
			// Index and locked cells use a lightened window-text color and value cells the plain
			// one, while edited cells are DodgerBlue; every style except the left-aligned index
			// style is right aligned.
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
			// Only the format fields and grid styles are restored; chart options and data are left
			// as they are.
			_DateFormat = "dd/MM/yyyy";
			_TimeFormat = "HH:mm:ss";

			ResetGridStyles();
		}

		#endregion

		#region -- Public Methods --

		/// <summary>
		/// Clears all the fields.
		/// </summary>
		public void Clear()
		{
			// Attributes are reset to Changed alone, dropping any other attribute bits.
			_Attributes = DataChartAttribute.Changed;
			
			// Chart, grid and range are cleared before actions and tooltips are reset.
			ClearChart();
			ClearGrid();
			ClearRange();

			ResetActions();
			ResetToolTips();

			// _Changed is cleared after the helpers run, so any change they record during the
			// clear is discarded.
			_Changed = false;
		}

		/// <summary>
		/// Clears all the fields.
		/// </summary>
		public void ClearAll()
		{
			// Clear resets the display; the collections below then drop the loaded view and matrix
			// data, dates, URI caches and live indexes, and _MatrixData is nulled so nothing
			// refers to the old matrix.
			Clear();
			_ViewDatas.Clear();
			_MatrixDatas.Clear();
			_OnDates.Clear();
            _CachedUris.Clear();
            _OriginalUris.Clear();
			_LiveIndexes.Clear();
			_MatrixData = null;
		}

		/// <summary>
		/// The type is a flag set: All covers both tooltips, Grid or Chart only one, and a tooltip
		/// not yet created is skipped.
		/// </summary>
		private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.All)
		{
			if(type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip!=null)
			{
				// The tooltip is hidden, deactivated and emptied so its old title and text cannot
				// reappear when it is next activated.
				_GridToolTip.Hide();
				_GridToolTip.Active = false;
				_GridToolTip.ToolTipTitle = null;
				_GridToolTip.ToolTipText = null;
			}
			if (type.HasFlag(DataChartToolTipType.Chart) && _ChartToolTip!=null)
			{
				_ChartToolTip.Hide();
				_ChartToolTip.Active = false;
				_ChartToolTip.ToolTipTitle = null;
				_ChartToolTip.ToolTipText = null;
			}
			
		}
		
		/// <summary>
		/// Prints the chart currently being displayed by the control.
		/// </summary>
		public void Print()
		{
			DataChart.Printer.Print();
		}

		/// <summary>
		/// Previews printing of the chart currently being displayed by the control.
		/// </summary>
		public void PrintPreview()
		{
			DataChart.Printer.Preview();
		}

		/// <summary>
		/// Shows the settings of the chart and its series.
		/// </summary>
		public void ShowChartSettings()
		{
			// Uses the point recorded at the last chart hit, then resets it, so a later call
			// without a new hit passes Point.Empty.
			ShowChartSettings(_ChartHitPoint);
			_ChartHitPoint = Point.Empty;
		}

		private void ShowChartSettings(Point location)
		{
			// The callback acts only on setting-changed notifications and copies the chart's new
			// state back into _Options, keeping the flag-based properties in step with edits made
			// in the dialog.
			DataCharts.ShowSettings(DataChart, location, (s, e) =>
			{
				if (e.Action != DialogAction.ChartSettingChanged)
					return;

				// Extract the parameters of the event passed back.
				if (e.WParam is ChartSettingEventArgs)
				{
					var chartSetting = (ChartSettingEventArgs)e.WParam;

					// The bit is written directly rather than through View3D, so ToggleView3D does
					// not run; the chart already holds the new value.
					if (chartSetting.Type == typeof(Aspect) && String.Compare(chartSetting.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
						_Options = DataChart.Aspect.View3D ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;

					else if (chartSetting.Type == typeof(Steema.TeeChart.Legend) && String.Compare(chartSetting.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
						_Options = DataChart.Legend.Visible ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;

					else if (typeof(Title).IsAssignableFrom(chartSetting.Type) && String.Compare(chartSetting.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
					{
						// Header and footer both arrive as a Title setting, so both bits are
						// resynced from the chart.
						_Options = DataChart.Header.Visible ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
						_Options = DataChart.Footer.Visible ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
					}
					else if (typeof(Series).IsAssignableFrom(chartSetting.Type) && String.Compare(chartSetting.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
					{
						// A series color change makes the grid repaint.
						DataGrid.Invalidate();
					}
				}

			}, ParentForm);
		}

		/// <summary>
		/// Updates the settings of the control at run-time.
		/// </summary>
		public void UpdateSettings()
		{
			// Passing false skips the behavior, view and surface reads that happen only on first
			// initialization.
			InitializeSettings(false);
			// The date picker and the slice, status and action bars are redrawn to pick up the
			// reapplied settings.
			DatePkr.Redraw();
			blSlices.Redraw();
			blStatuses.Redraw();
			blActions.Redraw();
			
			DataGrid.Refresh();
			DataGrid.Refresh();
		}

		private void InitializeSettings(bool initial)
		{
			// The theme is applied first; tooltips are then recreated on every call, replacing the
			// previous instances, in balloon style only when the stored setting equals 1.
			SettingsManager.ApplyTheme(this);
			InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);
			DataChartsExt.ApplySettings(this, initial);


			// The format is taken from the global settings each time settings are applied.
			_DateTimeFormat = GlobalSettings.ShortDateTimeFormat;

			if (initial)
			{
				// Persisted numbers are cast straight to enums; invalid values are caught by each
				// setter, which falls back to Simple, Columns or Surface.
				Behavior = (DataChartBehavior)SettingsManager.GetValueAsInteger("MatrixBehavior", 1);
				MatrixView = (MatrixViewKind)SettingsManager.GetValueAsInteger("MatrixView", (int)MatrixViewKind.Columns);
				SurfaceType = (ChartType)SettingsManager.GetValueAsInteger("ChartSurfaceType", (int)ChartType.Surface);
			}

			// Statuses are initialized after the settings above have been applied.
			InitializeStatuses();
		}

		private void InitializeToolTips(bool balloon)
		{
			
			// Both tooltips start inactive; StripAmpersands false keeps ampersands in the text,
			// and reading Handle creates the window handle if it does not yet exist.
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

		#endregion
		#region -- Event Handlers --

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// WM_KEYDOWN, WM_SYSKEYDOWN
			if (m.Msg.EqualsNone(0x0100, 0x0104))
				return base.ProcessKeyPreview(ref m);

			// WParam carries the key code of a WM_KEYDOWN or WM_SYSKEYDOWN message; the current
			// modifier keys are OR-ed in so a plain F9 can be told apart from a modified one.
			var args = new KeyEventArgs((Keys)((int)(long)m.WParam | (int)ModifierKeys));
			// Only an unmodified F9 toggles full screen; Shift+F9, for example, carries a modifier
			// and goes to the base handler.
			if (args.Modifiers != Keys.None || args.KeyCode != Keys.F9)
				return base.ProcessKeyPreview(ref m);

			DataChart.ToggleFullScreen();
			// Returning true marks the key as handled so it is not processed further.
			return true;
		}

		#region -- DataChartExt Extensibility Support --
		/// <summary>
		/// The explicit interface member forwards to the internal method, which code in the same
		/// assembly can also call directly.
		/// </summary>
		void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e) { ProcessMessage(sender, e); }
		internal void ProcessMessage(object sender, IdeMsgEventArgs e)
		{
			// Only notification messages are handled, with their WParam unwrapped as notification
			// arguments; other message kinds are ignored.
			if (e.Msg == IdeMsg.Notification)
				OnNotification((NotificationEventArgs)((MsgEventArgs)e).WParam);
		}
		#endregion

		#region -- DataChart Event Support --
		public event OnSkippedUrisEventHandler OnSkippedUris
		{
			// The handler list is created on first subscription; removing from a list that was
			// never created does nothing.
			add { (e_OnSkippedUris ?? (e_OnSkippedUris = new List<OnSkippedUrisEventHandler>())).Add(value); }
			remove { e_OnSkippedUris?.Remove(value); }
		}
		protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
		{
			// Handlers run in subscription order and null entries are skipped; an exception from
			// one handler stops the rest.
			e_OnSkippedUris?.ForEach(h => { if (h != null) h(sender, e); });
		}

		public event EventHandler RangeChanged
		{
			add { (e_RangeChanged ?? (e_RangeChanged = new List<EventHandler>())).Add(value); }
			remove { e_RangeChanged?.Remove(value); }
		}
		protected internal void RaiseRangeChanged(object sender, EventArgs e)
		{
			e_RangeChanged?.ForEach(h => { if (h != null) h(sender, e); });
		}

		[CLSCompliant(false)]
		public event IdeCmdExecuteEventHandler CmdExecute
		{
			add { (e_CmdExecute ?? (e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
			remove { e_CmdExecute?.Remove(value); }
		}
		[CLSCompliant(false)]
		protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
		{
			// This ForEach overload also receives the event arguments, unlike the plain list
			// ForEach used by the other Raise methods.
			e_CmdExecute?.ForEach(e, h => { if (h != null) h(sender, e); });
		}

		[CLSCompliant(false)]
		public event IdeCmdUpdateEventHandler CmdUpdate
		{
			add { (e_CmdUpdate ?? (e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
			remove { e_CmdUpdate?.Remove(value); }
		}
		[CLSCompliant(false)]
		protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
		{
			e_CmdUpdate?.ForEach(e, h => { if (h != null) h(sender, e); });
		}

		public event ExceptionEventHandler OnException
		{
			add { (e_OnException ?? (e_OnException = new List<ExceptionEventHandler>())).Add(value); }
			remove { e_OnException?.Remove(value); }
		}
		protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
		{
			e_OnException?.ForEach(h => { if (h != null) h(sender, e); });
		}
		#endregion

		#region -- IAppExt Implementation --
		/// <summary>
		/// The protected accessors below forward to the host set by Initialize, so they are usable
		/// only after initialization.
		/// </summary>
		protected IdeAppExt IdeApp { get { return _IdeApp; } }
		protected Permission GetPermission(String uri) { return PolicyControl.GetPermission(uri); }

		ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }
		protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

		Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }
		protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

		GdmActions IGdmAPI.API { get { return API; } }
		GdmBaseActions IGdmBaseAPI.API { get { return API; } }
		protected GdmActions API { get { return _IdeApp.API; } }

		ToolsManager IAppExt.Tools { get { return Tools; } }
		protected ToolsManager Tools { get { return _IdeApp.Tools; } }

		TransformManager IAppExt.Transforms { get { return Transforms; } }
		protected TransformManager Transforms { get { return _IdeApp.Transforms; } }

		SecurityManager IAppExt.Security { get { return Security; } }
		protected SecurityManager Security { get { return _IdeApp.Security; } }

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }
		/// <summary>
		/// Server, license, feature and policy objects come from casting API to ServiceActions, so
		/// the host's API has to be of that type.
		/// </summary>
		protected ReadOnlyPropertyItems ServerInfo { get { return ((ServiceActions)API).ServerInfo; } }

		LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }
		protected LicenseControl LicenseControl { get { return ((ServiceActions)API).LicenseControl; } }

		FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }
		protected FeatureControl FeatureControl { get { return ((ServiceActions)API).FeatureControl; } }

		PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }
		protected PolicyControl PolicyControl { get { return ((ServiceActions)API).PolicyControl; } }

		bool IAppExt.Connected { get { return Connected; } }
		/// <summary>
		/// Connected only reports whether Initialize has run; no live connection is checked.
		/// </summary>
		protected bool Connected { get { return _Initialized; } }

		IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }
		protected IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

		DataManager IAppExt.Data { get { return Data; } }
		protected DataManager Data { get { return _IdeApp.Data; } }

		TypesManager IAppExt.Types { get { return Types; } }
		protected TypesManager Types { get { return _IdeApp.Types; } }

		ObteTo.Gdm.Dialogs.CommonDialogs IApp.Dialogs { get { return Dialogs; } }
		DialogsManager IAppExt.Dialogs { get { return Dialogs; } }
		protected DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

		[Browsable(false)]
		public bool Initialized { get { return _Initialized; } }
		public void Initialize(ServerUri serverUri)
		{
			// Each overload returns without effect once initialized or when given null, so only
			// the first valid call binds the control.
			if (_Initialized || serverUri == null) return;

			// A host is built on a fresh action set and connected to the given server before the
			// common overload runs.
			var iApp = new IdeAppImpl();
			iApp.Initialize(new GdmActions());
			iApp.Connect(serverUri);
			Initialize(iApp);
		}
		public void Initialize(GdmActions gdmActions)
		{
			if (_Initialized || gdmActions == null) return;

			var iApp = new IdeAppImpl();
			// Unlike the server overload, no Connect call is made; the supplied actions are used
			// as they are.
			iApp.Initialize(gdmActions);
			Initialize(iApp);
		}
		public void Initialize(IdeAppExt ideApp)
		{
			if (_Initialized || ideApp == null) return;

			_IdeApp = ideApp;
			// The flag is set before the wiring below, so any Initialize call made during it
			// returns early.
			_Initialized = true;

			ActionScripts.Initialize(_IdeApp);
			SyncActions();

			// If the control has no parent form yet, the closing handler is not attached.
			if (ParentForm != null)
				ParentForm.FormClosing += ParentForm_Closing;

			ActionScripts.OnActionScript += ActionManager_OnActionScript;
			// Settings are applied last with initial true, the only path on which persisted
			// behavior, view and surface type are read.
			InitializeSettings(true);
		}
		#endregion

		#endregion
		#region -- Form Functions --

		private void MatrixDataChart_Load(Object sender, EventArgs e)
		{
			// A closing control skips layout and drawing.
			if (_Closing) return;

			// Suspend the DataChart from any design-time instructions, to conserve resources.
			SuspendLayout();

			// Resume the layout and draw the chart.
			SetViewMode();
			// Layout resumes once SetViewMode has arranged the view.
			ResumeLayout();
		}


		#endregion
	}
}
