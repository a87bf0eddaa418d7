/*
 * Computes the enabled and checked state of the chart control's command-bar commands each time the
 * host asks for an update. UpdateCommand first passes the request to RaiseCmdUpdate, and if that
 * call marks it handled, the built-in rules are skipped. Otherwise a switch on the command id
 * derives the state from fields of the partial class: the view mode, the view kind, the curve,
 * series and column collections, the chart and surface types, the Grid3D attribute and the grid
 * placement. Each recognised case sets e.Handled so the caller knows the state was supplied.
 * Column visibility, chart theme and chart palette commands are matched by id ranges in the
 * default branch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Steema.TeeChart;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using XtremeCommandBars;

namespace ObteTo.Gcb.Extensibility
{
	public partial class CurveDataChart : UserControl, IAppExt, ObteTo.Gdm.Extensibility.IApp, IGcbAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		/// <summary>
		/// Fills in e.Enabled, e.Checked and e.Handled for one command; ids the switch does not
		/// recognise leave e unchanged.
		/// </summary>
		[CLSCompliant(false)]
		public void UpdateCommand(IdeCmdUpdateEventArgs e)
		{
			// Runs before the built-in rules, so anything that handles the request through this
			// call takes over and the rules below are not applied.
			RaiseCmdUpdate(this, e);

			if (e.Handled) return;

			// Most chart commands require the view mode to be Interactive or ASeries; the Grid
			// command instead tests Interactive or LegendNumeric.
			switch (e.CmdId)
			{
				case CmdIds.ChartToPicture:
					// Picture export also needs at least one series, so an empty chart in a chart
					// mode still disables it.
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries) && _SeriesList.Count > 0;
					e.Handled = true;
					break;
				case CmdIds.Chart:
					e.Checked = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Enabled = true;
					e.Handled = true;
					break;
				case CmdIds.Grid:
					e.Checked = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.LegendNumeric);
					e.Enabled = true;
					e.Handled = true;
					break;
				case CmdIds.ChartSettings:
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.Functions:
				case CmdIds.Range:
				case CmdIds.CorrectionReport:
					// Functions, Range and CorrectionReport are always disabled here, whatever the
					// state.
					e.Enabled = false;
					e.Handled = true;
					break;
				case CmdIds.ExportToExcel:
				case CmdIds.Copy:
				case CmdIds.CopyTable:
				case CmdIds.Refresh:
					// Enabled when curves are loaded, or, with no curves, when the Products or
					// Shapes view has at least one grid row; the inner parentheses group the
					// view-kind test with the row count.
					e.Enabled = _Curves.Count > 0 || (((_ViewKind == ViewKind.Products || _ViewKind == ViewKind.Shapes) && DataGrid.RowCount > 0));
					e.Handled = true;
					break;
				case CmdIds.CopyUri:
					// A non-null _CurveTenors is enough, even with no curves; the Products and
					// Shapes views enable it on their own.
					e.Enabled = _CurveTenors != null || (_ViewKind == ViewKind.Products || _ViewKind == ViewKind.Shapes);
					e.Handled = true;
					break;
				case CmdIds.PasteUri:
					// Looks at the clipboard on every update; either a curve URI or a shape URI
					// enables pasting.
					e.Enabled = ClipboardManager.ContainsUris(UriBase.IsCurveUri) || ClipboardManager.ContainsUris(UriBase.IsShapeUri);
					e.Handled = true;
					break;
				case CmdIds.DeleteAll:
					// Products view enables DeleteAll even when both _Curves and _OnDates are
					// empty.
					e.Enabled = _Curves.Count > 0 || _OnDates.Count > 0 || _ViewKind == ViewKind.Products;
					e.Handled = true;
					break;
				case CmdIds.ProcessLog:
					e.Enabled = _Curves.Count > 0 || _ViewKind == ViewKind.Shapes;
					e.Handled = true;
					break;
				case CmdIds.Convert:
					// Depends on _ViewCurves rather than _Curves, so it can differ from Properties
					// below.
					e.Enabled = _ViewCurves.Count > 0;
					e.Handled = true;
					break;
				case CmdIds.Properties:
					e.Enabled = _Curves.Count > 0;
					e.Handled = true;
					break;
				case CmdIds.Cut:
				case CmdIds.Paste:
					// Needs more than one column; with a single entry in _ColumnList both Cut and
					// Paste are disabled.
					e.Enabled = _ColumnList.Count > 1;
					e.Handled = true;
					break;
				case CmdIds.Preview:
				case CmdIds.Print:
					// Preview and Print follow only the series count and ignore the view mode.
					e.Enabled = _SeriesList.Count > 0;
					e.Handled = true;
					break;
				case CmdIds.ChartType:
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.FastLineChart:
					// Checked is updated only when _ChartHitInfo.ASeries is null; otherwise it is
					// left as it arrived. Each 2D chart type case compares _ChartType with one
					// ChartType value.
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Bar;
					// 2D chart types are enabled only without the Grid3D attribute, while the
					// surface cases further down require it, so only one of the two groups can be
					// enabled at a time.
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.AreaChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Line;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.DonutChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Pie;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.HorizontalBarChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.StackedArea;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.VerticalBarChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Area;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.PieChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Arrow;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.LineChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.HorizontalBar;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.RadarChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.StackedBar;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.ScatterChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Step;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.PyramidChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.StackedHorizBar;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.BarChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.FastLine;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.BezierChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Points;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.HistogramChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Bubble;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.VolumeChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.HighLow;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.ArrowChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Gantt;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.PolarChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Histogram;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.SmithChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Candle;
					e.Enabled = !_Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.SurfaceChart:
					// Surface cases compare _SurfaceType, not _ChartType, so the 2D and 3D
					// selections are tracked separately.
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Surface;
					// Enabled only when Grid3D is set and the view mode is Interactive or ASeries.
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.TriSurfaceChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.WaterFall;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.PointsChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.ColorGrid;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.IsoSurfaceChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Tower;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.ContourChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.TriSurface;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.TowerChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.IsoSurface;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.VectorChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Contour;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.BubbleChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Points3D;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.CandleChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Polar3D;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.GanttChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Bar3D;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.HighLowChart:
					if (_ChartHitInfo.ASeries == null) e.Checked = _SurfaceType == ChartType.Vector3D;
					e.Enabled = _Attributes.HasFlag(DataChartAttribute.Grid3D) && (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.View3D:
					// View3D, FreeRotate, Labels and Legends reflect their property as the checked
					// state and share the chart-mode gate for enabling.
					e.Checked = View3D;
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.FreeRotate:
					e.Checked = AllowRotate;
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.Labels:
					e.Checked = ShowLabels;
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.Legends:
					e.Checked = ShowLegends;
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.FillMethod:
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries);
					e.Handled = true;
					break;
				case CmdIds.ZoomIn:
				case CmdIds.ZoomOut:
				case CmdIds.Zoom100Percent:
					// Zoom commands need a chart mode and at least one series, the same rule as
					// ChartToPicture.
					e.Enabled = (_ViewMode == DataChartViewMode.Interactive || _ViewMode == DataChartViewMode.ASeries) && _SeriesList.Count > 0;
					e.Handled = true;
					break;
				case 1007:
					// The four numeric ids each show one grid placement as checked and are enabled
					// only in Interactive mode, not in ASeries.
					e.Checked = _GridPlacement == DataGridPlacement.Bottom;
					e.Enabled = _ViewMode == DataChartViewMode.Interactive;
					e.Handled = true;
					break;
				case 1009:
					e.Checked = _GridPlacement == DataGridPlacement.Right;
					e.Enabled = _ViewMode == DataChartViewMode.Interactive;
					e.Handled = true;
					break;
				case 1008:
					e.Checked = _GridPlacement == DataGridPlacement.Top;
					e.Enabled = _ViewMode == DataChartViewMode.Interactive;
					e.Handled = true;
					break;
				case 1010:
					e.Checked = _GridPlacement == DataGridPlacement.Left;
					e.Enabled = _ViewMode == DataChartViewMode.Interactive;
					e.Handled = true;
					break;
				case CmdIds.LiveDataUpdates:
					// Enabled is set first because Checked depends on it.
					e.Enabled = SupportsLiveUpdates;
					// Checked requires support as well, so LiveUpdates being true never shows a
					// check on a disabled command.
					e.Checked = LiveUpdates && e.Enabled;
					e.Handled = true;
					break;
				case CmdIds.Actions:
				case CmdIds.Statuses:
					// Actions and Statuses are forced unchecked as well as disabled.
					e.Checked = false;
					e.Enabled = false;
					e.Handled = true;
					break;
				case CmdIds.Undo:
				case CmdIds.Redo:
				case CmdIds.Comment:
				case CmdIds.Uncomment:
					// Undo, Redo, Comment and Uncomment are always disabled; their Checked value
					// is left untouched.
					e.Enabled = false;
					e.Handled = true;
					break;
				default:
					// Column visibility commands take one id per column, starting at -281; with 3
					// columns the range passed is -281 to -279.
					if (e.CmdId.IsBetween(-281, -281 + (_ColumnList.Count - 1)))
					{
						// The column index comes from the control's Parameter, not from the offset
						// of the id, so Parameter must be a valid index into _ColumnList.
						e.Checked = _ColumnList[((ICommandBarControl)e.Control).Parameter].Visible;
						e.Handled = true;
						// Each break here leaves the whole switch, not only the if.
						break;
					}
					else if (e.CmdId.IsBetween(-82201, -82189)) // Chart Theme
					{
						// The theme index is the distance of the control's Id from -82201; for
						// example, Id -82199 gives Math.Abs(-82199 + 82201) = 2, so it is checked
						// when ChartTheme cast to int is 2.
						e.Checked = ((int)ChartTheme == Math.Abs(((ICommandBarControl)e.Control).Id - (-82201)));
						e.Handled = true;
						break;
					}
					else if (e.CmdId.IsBetween(-82251, -82230)) // Chart Palette
					{
						// Same scheme as the theme range, offset from -82251; Id -82240 gives 11,
						// checked when ChartPalette cast to int is 11.
						e.Checked = ((int)ChartPalette == Math.Abs(((ICommandBarControl)e.Control).Id - (-82251)));
						// Enabled is not set for theme, palette or column commands, so it keeps
						// the value it arrived with.
						e.Handled = true;
					}
					// Ids that match no case or range leave e.Handled unchanged.
					break;
			}
		}
	}
}
