/*
 * Routes IDE command ids to actions on a user control that pairs a TeeChart chart with a
 * DataGridView grid. The main ExecCommand first raises the CmdExecute event so outside subscribers
 * can claim a command. If none does, a switch maps each known id to a view toggle, dialog, grid
 * edit, chart type, zoom step, layout change or colour change, and marks the command handled. Ids
 * outside the switch are then tested against DataCharts helper predicates for status, curve view,
 * tenor sort order, theme and palette commands. The menu and task overloads wrap their arguments
 * and reuse this same path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Controls;
using Ixbetia;
using ObteTo.DataLibrary;

using Steema.TeeChart.Export;
using Steema.TeeChart.Tools;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Themes;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : System.Windows.Forms.UserControl, IAppExt, IApp, ObteTo.Gdm.API.IGdmAPI, ObteTo.Gdm.API.IGdmBaseAPI, IDataChartExt, IDataChart, ObteTo.Gdm.Base.IPersistence, IMsgProcessor, ObteTo.Gdm.API.ISubscriber, ICmdHandler
	{
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		internal System.Windows.Forms.Panel pnlBase;
		internal ObteTo.Gdm.Controls.ThemedPanel pnlChart;
		internal Steema.TeeChart.TChart DataChart;
		internal System.Windows.Forms.Panel pnlGrid;
		internal System.Windows.Forms.DataGridView DataGrid;
		internal ObteTo.Gdm.Controls.OnDatePicker DatePkr;
		internal ObteTo.Gdm.Controls.BandList blTenors;
		internal ObteTo.Gdm.Controls.BandList blStatuses;
		internal ObteTo.Gdm.Controls.BandList blActions;
		private IdeAppExt _IdeApp;
		private bool _Initialized;
		/// <summary>
		/// One handler list per event the control exposes, kept as plain generic lists rather than
		/// delegate fields.
		/// </summary>
		private System.Collections.Generic.List<OnSkippedUrisEventHandler> e_OnSkippedUris;
		private System.Collections.Generic.List<EventHandler> e_RangeChanged;
		private System.Collections.Generic.List<IdeCmdExecuteEventHandler> e_CmdExecute;
		private System.Collections.Generic.List<IdeCmdUpdateEventHandler> e_CmdUpdate;
		private System.Collections.Generic.List<ObteTo.Gdm.Base.ExceptionEventHandler> e_OnException;
		/// <summary>
		/// Static, so one script manager is shared by every instance of the control.
		/// </summary>
		private static ActionScriptManager _ActionScripts;
		private readonly System.Windows.Forms.DataGridViewColumnCollection _ColumnList;
		private readonly Steema.TeeChart.Styles.SeriesCollection _SeriesList;
		private DataChartViewMode _HitOrigin;
		private Steema.TeeChart.ChartClickedPart _ChartHitInfo;
		private System.Drawing.Point _ChartHitPoint;
		private Steema.TeeChart.Tools.NearestPoint _SeriesPointTool;
		private Steema.TeeChart.Tools.Rotate _RotateTool;
		/// <summary>
		/// Nullable, so besides true and false it can hold a third, unset state.
		/// </summary>
		private System.Nullable<bool> _SupportsLiveUpdates;
		/// <summary>
		/// Readonly: the reference is fixed once the control is built, though the object it points
		/// to can still change.
		/// </summary>
		private readonly ObteTo.Gdm.Extensibility.DataChartsExt.StatusesInfoExt _Statuses;
		private Ixbetia.WinACL.ContextToolTip _GridToolTip;
		private Ixbetia.WinACL.ContextToolTip _ChartToolTip;
		private System.Drawing.Point _ChartTipHit;
		private bool _Closing;
		private bool _IsBusy;
		private bool _ByCode;
		private bool _Abort;
		private DataChartViewMode _ViewMode;
		private TenorViewKind _TenorKind;
		private ChartType _ChartType;
		private ChartTheme _ChartTheme;
		private bool _Changed;
		private string _IndexFormat;
		private string _DateTimeFormat;
		private string _DateFormat;
		private string _TimeFormat;

		private IContainer components;

		[CLSCompliant(false)]
		public void ExecCommand(IdeCmdExecuteEventArgs e)
		{
			// Subscribers see the command before the built-in handling; if any of them sets
			// Handled, the whole switch below is skipped.
			this.RaiseCmdExecute(this, e);
			if (!e.Handled)
			{
				switch (e.CmdId)
				{
				case CmdIds.Chart:
					// Toggles the chart pane. From Both it goes to Grid, hiding the chart; from
					// any other mode it returns to Both. For example, Chart mode followed by this
					// command gives Both.
					this.ViewMode = ((this._ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Grid : DataChartViewMode.Both);
					e.Handled = true;
					return;
				case CmdIds.Grid:
					// Mirrors the Chart case for the grid pane. From Both it goes to Chart, and
					// from Grid or Chart it returns to Both.
					this.ViewMode = ((this._ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Chart : DataChartViewMode.Both);
					e.Handled = true;
					return;
				case CmdIds.ChartSettings:
					this.ShowChartSettings();
					e.Handled = true;
					return;
				case CmdIds.Convert:
					this.ShowConversions();
					e.Handled = true;
					return;
				case CmdIds.Properties:
					this.ShowProperties();
					e.Handled = true;
					return;
				case CmdIds.ProcessLog:
					this.ShowProcessLog();
					e.Handled = true;
					return;
				case CmdIds.Refresh:
					this.RefreshData();
					e.Handled = true;
					return;
				case CmdIds.Revert:
					this.Revert();
					e.Handled = true;
					return;
				case CmdIds.ExportToExcel:
					this.Export();
					e.Handled = true;
					return;
				case CmdIds.Preview:
					this.PrintPreview();
					e.Handled = true;
					return;
				case CmdIds.Print:
					this.Print();
					e.Handled = true;
					return;
				case CmdIds.Undo:
				case CmdIds.Redo:
				case CmdIds.Cut:
				case CmdIds.Copy:
				case CmdIds.Paste:
					// While a cell editor is open, the edit command goes to the global edit
					// processor so it acts on the cell text. Otherwise only Copy and Paste act on
					// the grid as a whole, and Undo, Redo and Cut do nothing yet are still marked
					// handled.
					if (this.DataGrid.IsCurrentCellInEditMode)
					{
						GdmGlobals.ProcessEditCmd(e.CmdId);
					}
					else
					{
						switch (e.CmdId)
						{
						case CmdIds.Copy:
							this.DataGrid.CopyToClipboard();
							break;
						case CmdIds.Paste:
							this.DataGrid.PasteFromClipboard();
							break;
						}
					}
					e.Handled = true;
					return;
				case CmdIds.CopyTable:
					// Passes a null owner window to the copy dialog.
					this.Dialogs.ShowCopyToClipboard(this.DataGrid, (IWin32Window)null);
					e.Handled = true;
					return;
				case CmdIds.SelectAll:
					this.DataGrid.SelectAll();
					e.Handled = true;
					return;
				case CmdIds.Save:
					this.Save();
					e.Handled = true;
					return;
				case CmdIds.Delete:
					this.Remove();
					e.Handled = true;
					return;
				case CmdIds.DeleteAll:
					this.ClearAll();
					e.Handled = true;
					return;
				case CmdIds.CopyUri:
					this.CopyUris();
					e.Handled = true;
					return;
				case CmdIds.PasteUri:
					this.PasteUris();
					e.Handled = true;
					return;
				case CmdIds.Actions:
					// Each of these toggle commands flips a boolean property, so repeating the
					// command restores the previous state.
					this.ShowActions = !this.ShowActions;
					e.Handled = true;
					return;
				case CmdIds.Statuses:
					this.ShowStatuses = !this.ShowStatuses;
					e.Handled = true;
					return;
				case CmdIds.LiveDataUpdates:
					this.LiveUpdates = !this.LiveUpdates;
					e.Handled = true;
					return;
				case CmdIds.TenorSources:
					this.ShowTenorSources = !this.ShowTenorSources;
					e.Handled = true;
					return;
				case CmdIds.UnseenTenors:
					this.ShowUnseenTenors = !this.ShowUnseenTenors;
					e.Handled = true;
					return;
				case CmdIds.FastLineChart:
					// Ordinary chart commands go through SetChartType with the ChartType each case
					// names; several command ids lead to the same type.
					this.SetChartType(ChartType.Line);
					e.Handled = true;
					return;
				case CmdIds.AreaChart:
					this.SetChartType(ChartType.Area);
					e.Handled = true;
					return;
				case CmdIds.DonutChart:
					this.SetChartType(ChartType.Bar);
					e.Handled = true;
					return;
				case CmdIds.HorizontalBarChart:
					this.SetChartType(ChartType.HorizontalBar);
					e.Handled = true;
					return;
				case CmdIds.VerticalBarChart:
					this.SetChartType(ChartType.VerticalBar);
					e.Handled = true;
					return;
				case CmdIds.PieChart:
					this.SetChartType(ChartType.Pie);
					e.Handled = true;
					return;
				case CmdIds.LineChart:
					this.SetChartType(ChartType.Line);
					e.Handled = true;
					return;
				case CmdIds.RadarChart:
					this.SetChartType(ChartType.Radar);
					e.Handled = true;
					return;
				case CmdIds.ScatterChart:
					this.SetChartType(ChartType.Scatter);
					e.Handled = true;
					return;
				case CmdIds.PyramidChart:
					this.SetChartType(ChartType.Pyramid);
					e.Handled = true;
					return;
				case CmdIds.BarChart:
					this.SetChartType(ChartType.Bar);
					e.Handled = true;
					return;
				case CmdIds.BezierChart:
					this.SetChartType(ChartType.Bezier);
					e.Handled = true;
					return;
				case CmdIds.HistogramChart:
					this.SetChartType(ChartType.Smith);
					e.Handled = true;
					return;
				case CmdIds.VolumeChart:
					this.SetChartType(ChartType.Polar);
					e.Handled = true;
					return;
				case CmdIds.ArrowChart:
					this.SetChartType(ChartType.Radar);
					e.Handled = true;
					return;
				case CmdIds.PolarChart:
					this.SetChartType(ChartType.Pie);
					e.Handled = true;
					return;
				case CmdIds.SmithChart:
					this.SetChartType(ChartType.Smith);
					e.Handled = true;
					return;
				case CmdIds.SurfaceChart:
					// This group of cases assigns the SurfaceType property instead of calling
					// SetChartType.
					this.SurfaceType = ChartType.Surface;
					e.Handled = true;
					return;
				case CmdIds.TriSurfaceChart:
					this.SurfaceType = ChartType.TriSurface;
					e.Handled = true;
					return;
				case CmdIds.IsoSurfaceChart:
					this.SurfaceType = ChartType.IsoSurface;
					e.Handled = true;
					return;
				case CmdIds.PointsChart:
					this.SurfaceType = ChartType.Points;
					e.Handled = true;
					return;
				case CmdIds.ContourChart:
					this.SurfaceType = ChartType.Contour;
					e.Handled = true;
					return;
				case CmdIds.TowerChart:
					this.SurfaceType = ChartType.Tower;
					e.Handled = true;
					return;
				case CmdIds.VectorChart:
					this.SurfaceType = ChartType.Vector;
					e.Handled = true;
					return;
				case CmdIds.BubbleChart:
					this.SurfaceType = ChartType.Bubble;
					e.Handled = true;
					return;
				case CmdIds.CandleChart:
					this.SurfaceType = ChartType.Points;
					e.Handled = true;
					return;
				case CmdIds.GanttChart:
					this.SurfaceType = ChartType.Gantt;
					e.Handled = true;
					return;
				case CmdIds.HighLowChart:
					this.SurfaceType = ChartType.HighLow;
					e.Handled = true;
					return;
				case CmdIds.ChartToPicture:
					// Renders the current chart as a PNG image and places it on the clipboard.
					this.DataChart.Export.Image.PNG.CopyToClipboard();
					e.Handled = true;
					return;
				case CmdIds.Legends:
					this.ShowLegends = !this.ShowLegends;
					e.Handled = true;
					return;
				case CmdIds.Labels:
					this.ShowLabels = !this.ShowLabels;
					e.Handled = true;
					return;
				case CmdIds.FreeRotate:
					this.AllowRotate = !this.AllowRotate;
					e.Handled = true;
					return;
				case CmdIds.View3D:
					this.View3D = !this.View3D;
					e.Handled = true;
					return;
				case CmdIds.Zoom100Percent:
					// The zoom history is cleared before Undo, so the undo resets the zoom rather
					// than stepping back through earlier zoom levels.
					this.DataChart.Zoom.HistorySteps.Clear();
					this.DataChart.Zoom.Undo();
					e.Handled = true;
					return;
				case CmdIds.ZoomIn:
					// ZoomPercent takes a percentage, so 110 zooms in by ten percent per command
					// and 90 zooms out by ten percent.
					this.DataChart.Zoom.ZoomPercent(110.0);
					e.Handled = true;
					return;
				case CmdIds.ZoomOut:
					this.DataChart.Zoom.ZoomPercent(90.0);
					e.Handled = true;
					return;
				case CmdIds.DockLeft:
					// Sets where the grid sits relative to the chart, using the DataGridPlacement
					// value that each case names.
					this.GridPlacement = DataGridPlacement.Left;
					e.Handled = true;
					return;
				case CmdIds.DockRight:
					this.GridPlacement = DataGridPlacement.Right;
					e.Handled = true;
					return;
				case CmdIds.DockTop:
					this.GridPlacement = DataGridPlacement.Bottom;
					e.Handled = true;
					return;
				case CmdIds.DockBottom:
					this.GridPlacement = DataGridPlacement.Top;
					e.Handled = true;
					return;
				case CmdIds.Original:
					// Chooses how tenors are shown: Original, Absolutes or Relatives.
					this.TenorView = TenorViewKind.Original;
					e.Handled = true;
					return;
				case CmdIds.Absolutes:
					this.TenorView = TenorViewKind.Absolutes;
					e.Handled = true;
					return;
				case CmdIds.Relatives:
					this.TenorView = TenorViewKind.Relatives;
					e.Handled = true;
					return;
				case CmdIds.ColorPicker:
					// The plain picker passes 0 as the colour value, while the selector case below
					// passes the colour it actually holds.
					this.SetColumnColor(CmdIds.ColorPicker, 0);
					e.Handled = true;
					return;
				case CmdIds.ColorSelectorControl:
					// Applies the colour only when the sending control is a colour selector. Any
					// other sender changes nothing, but the command is still marked handled.
					if (e.Control != null && e.Control.IsType<CommandBarControlColorSelector>())
					{
						this.SetColumnColor(CmdIds.ColorSelectorControl, Convert.ToInt32(e.Control.AsType<CommandBarControlColorSelector>().Color));
					}
					e.Handled = true;
					return;
				}
				// Ids not matched by the switch are checked by the range predicates in this order,
				// and the first that matches handles the command.
				if (DataCharts.IsDataStatusCmdId(e.CmdId))
				{
					// The status code comes from the control's Parameter through Val, which reads
					// the leading number of the text, so "12abc" gives 12 and non-numeric text
					// gives 0. Checked decides whether that status is switched on or off.
					this.ChangeStatus((int)Microsoft.VisualBasic.Conversion.Val(e.Control.Parameter), e.Control.Checked);
					e.Handled = true;
					return;
				}
				if (DataCharts.IsCurveViewCmdId(e.CmdId))
				{
					// The curve view is derived from the id, with Tenors given as the second
					// argument.
					this.CurveView = DataCharts.GetCurveViewFromCmdId(e.CmdId, CurveViewKind.Tenors);
					e.Handled = true;
					return;
				}
				if (DataCharts.IsTenorSortOrderCmdId(e.CmdId))
				{
					// The sort order is derived from the id, with Ascending given as the second
					// argument.
					this.TenorSortOrder = DataCharts.GetTenorSortOrderFromCmdId(e.CmdId, TenorSortOrder.Ascending);
					e.Handled = true;
					return;
				}
				if (DataCharts.IsChartThemeCmdId(e.CmdId))
				{
					// The chart theme is derived from the id, with Default given as the second
					// argument.
					this.ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
					e.Handled = true;
					return;
				}
				if (DataCharts.IsChartPaletteCmdId(e.CmdId))
				{
					// This is the last test. An id that matches nothing here leaves Handled false,
					// so the caller can tell the command went unprocessed.
					this.ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
					e.Handled = true;
				}
			}
		}

		[CLSCompliant(false)]
		public void ExecCommand(IdeMenuCmdEventArgs e)
		{
			// Wraps the menu arguments in execute arguments and sends them through the main
			// dispatch, so menu commands get the same subscriber-first handling.
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}

		[CLSCompliant(false)]
		public void ExecCommand(IdeTaskCmdEventArgs e)
		{
			// Task commands are wrapped the same way as menu commands and follow the same
			// dispatch.
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}
	}
}
