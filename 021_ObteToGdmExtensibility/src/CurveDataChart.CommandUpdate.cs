/*
 * Decides, on each update request, whether each chart command is enabled and whether it shows a
 * tick, based on the control's current state. UpdateCommand first passes the event to subscribers
 * through RaiseCmdUpdate and stops if Handled is then true; otherwise it switches on the command
 * id. Most cases combine three tests: the view mode (the grid shown, i.e. Both or Grid), whether
 * series or columns exist, and the SurfaceMode attribute, which decides whether the plain
 * chart-type group or the surface-type group is usable. Ids that no case matches go to DataCharts
 * helpers for the sort-order, curve-view, theme and palette families. The switch only reads chart
 * fields and properties and writes to the event.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Settings;
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart,
        IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        /// <summary>
        /// The ids of the commands the chart updates. Those on the chart's menus take the IDE's ids
        /// (CmdIds), as the menus and ExecCommand use them; the others take ids from -83120 down.
        /// </summary>
        private static class VeldeliaCmdSet
        {
            /// <summary>
            /// Each constant here is a case label in UpdateCommand, so it must be a compile-time
            /// constant and differ from every other one, or the switch will not compile because of
            /// duplicate labels. Several take a CmdIds value whose name differs from the constant's
            /// (CxStepLineChart is CmdIds.BezierChart). The CmdIds value decides which case runs.
            /// An id that a case matches never reaches the DataCharts family tests in the default
            /// branch.
            /// </summary>
            public const int CxAction = CmdIds.Actions;
            public const int CxAreaChart = CmdIds.AreaChart;
            public const int CxBarChart = CmdIds.BarChart;
            public const int CxBarHRotatedChart = CmdIds.HorizontalBarChart;
            public const int CxBubbleChart = CmdIds.BubbleChart;
            public const int CxCandleChart = CmdIds.CandleChart;
            public const int CxChartMode = CmdIds.ChartType;
            public const int CxCurveTenorGaps = CmdIds.UnseenTenors;
            public const int CxCurveTenorSource = CmdIds.TenorSources;
            /// <summary>
            /// The locally numbered ids take every value from -83120 down to -83138. A new local
            /// command needs a value outside that run, such as -83139, to avoid a duplicate case
            /// label.
            /// </summary>
            public const int CxDecreaseLineWidth = -83120;
            public const int CxDonutChart = CmdIds.DonutChart;
            public const int CxExpiryCurveTenors = CmdIds.Absolutes;
            public const int CxFastLineChart = CmdIds.FastLineChart;
            public const int CxFilterClear = -83121;
            public const int CxGraph3DChart = CmdIds.View3D;
            public const int CxGraph3DRotate = CmdIds.FreeRotate;
            public const int CxGraphCopy = CmdIds.ChartToPicture;
            public const int CxGraphEdit = CmdIds.ChartSettings;
            public const int CxGraphPrint = CmdIds.Print;
            public const int CxGraphShowLabels = CmdIds.Labels;
            public const int CxGraphShowLegends = CmdIds.Legends;
            public const int CxGridPlacementBottom = CmdIds.DockBottom;
            public const int CxGridPlacementLeft = CmdIds.DockLeft;
            public const int CxGridPlacementRight = CmdIds.DockRight;
            public const int CxGridPlacementTop = CmdIds.DockTop;
            public const int CxHistogramChart = CmdIds.HistogramChart;
            public const int CxIncreaseLineWidth = -83122;
            public const int CxLineChart = CmdIds.LineChart;
            public const int CxPasteAs = CmdIds.PasteUri;
            public const int CxPicker = -83123;
            public const int CxPickerCurveDate = -83124;
            public const int CxPickerData = -83125;
            public const int CxPickerModelGroup = -83126;
            public const int CxPickerNew = -83127;
            public const int CxPickerRemove = -83128;
            public const int CxPickerUpdate = -83129;
            public const int CxPickerWizard = -83130;
            public const int CxPicturePreview = -83131;
            public const int CxPieChart = CmdIds.PieChart;
            public const int CxPointChart = CmdIds.ScatterChart;
            public const int CxPrintPreview = CmdIds.Preview;
            public const int CxRefine = -83132;
            public const int CxRelativeCurveTenors = CmdIds.Relatives;
            public const int CxReloadSeries = CmdIds.Refresh;
            public const int CxSaveAsModel = CmdIds.SaveAs;
            public const int CxShowGraphSymbols = CmdIds.ChangeStatuses;
            public const int CxStackedArea100Charts = CmdIds.PolarChart;
            public const int CxStackedAreaCharts = CmdIds.ArrowChart;
            public const int CxStackedBar100Charts = CmdIds.VolumeChart;
            public const int CxStackedBarCharts = CmdIds.VerticalBarChart;
            public const int CxStackedBarHRotatedCharts = CmdIds.PyramidChart;
            public const int CxStepLineChart = CmdIds.BezierChart;
            public const int CxSurfaceBarChart = CmdIds.TowerChart;
            public const int CxSurfaceBarMeshChart = CmdIds.GanttChart;
            public const int CxSurfaceChart = -83133;
            public const int CxSurfaceChart1 = CmdIds.SurfaceChart;
            public const int CxSurfaceColourBars = CmdIds.HighLowChart;
            public const int CxSurfaceGridMeshChart = CmdIds.ContourChart;
            public const int CxSurfaceGridMeshWireChart = CmdIds.IsoSurfaceChart;
            public const int CxSurfaceHollowBubbles = -83134;
            public const int CxSurfaceMeshChart = CmdIds.TriSurfaceChart;
            public const int CxSurfacePointBubbles = -83135;
            public const int CxSurfacePointChart = CmdIds.PointsChart;
            public const int CxSurfaceWireChart = CmdIds.VectorChart;
            public const int CxTenorCurveTenors = CmdIds.Original;
            public const int CxTransform = CmdIds.Convert;
            public const int CxUnrefine = -83136;
            public const int CxViewAll = -83137;
            public const int CxViewDefault = CmdIds.Chart;
            public const int CxViewNone = -83138;
            public const int CxViewSplit = CmdIds.Grid;
        }

        /// <summary>
        /// The icon ids the chart's menu entries take (the IDE's filter icon; 0 for none).
        /// </summary>
        private static class GCI
        {
            /// <summary>
            /// Assigned to IconId on the date-history curve-view entry when it is not ticked, which
            /// clears an icon set on an earlier update.
            /// </summary>
            public const int ICON_NONE = 0;
            /// <summary>
            /// Uses the filter command's id as an icon id. Only the ticked date-history curve-view
            /// entry shows it.
            /// </summary>
            public const int ICON_EDIT_PIVOT_FILTER = CmdIds.Filter;
        }

        /// <summary>
        /// Processes the specified <see cref="IdeCmdUpdateEventArgs"/> and updates the state of the processed command.
        /// </summary>
        /// <param name="e">
        /// The <see cref="IdeCmdUpdateEventArgs"/> to process.
        /// </param>
        /// <remarks>
        /// The <see cref="IdeCmdUpdateEventArgs"/> describes a command being updated.
        /// </remarks>
        [CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e)
        {
            // Subscribers get the first say: the control and the same event object are passed on.
            // If Handled is true afterwards, whether a subscriber set it or it was already set on
            // entry, none of the rules below run, so a subscriber can override any entry.
            RaiseCmdUpdate(this, e);
            if (e.Handled) return;

            // Every explicit case sets Handled to true. Only the default branch can leave it
            // false, for ids outside its four families. A case that sets just Checked, or just
            // Enabled, leaves the other flag as the event carried it in.
            switch (e.CmdId)
            {
                /////////////////////
                // View commands.

                case VeldeliaCmdSet.CxReloadSeries:
                    // Reload needs the grid shown and at least one series. For example, Grid mode
                    // with three series enables it; Both mode with an empty _SeriesList, or Chart
                    // mode with any count, disables it.
                    e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid)
                        && _SeriesList.Count > 0;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxViewSplit:
                    // Split is ticked whenever the grid is shown, so it and Default below are both
                    // ticked in Both mode and not exclusive.
                    e.Checked = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxViewDefault:
                    // Default ticks whenever the chart pane is shown. In Chart mode only Default
                    // is ticked, in Grid mode only Split, and in Both mode both. Both entries stay
                    // enabled in every mode so the user can always switch.
                    e.Checked = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxTransform:
                    // Transform, like most entries below, is offered only when the grid is on
                    // screen (Both or Grid), not in Chart-only mode.
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceChart:
                case VeldeliaCmdSet.CxPicturePreview:
                case VeldeliaCmdSet.CxPrintPreview:
                    // These three are disabled in every state. Handled is still set, so the
                    // disabled state is the answer returned and the default branch never sees
                    // these ids.
                    e.Enabled = false;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxPasteAs:
                    // Depends on the clipboard, not on chart state. It is enabled only when
                    // ClipboardManager finds URIs that pass the UriBase.IsModelOrAliasUri
                    // predicate, which is passed as a method group. Because the check runs on
                    // every update, the entry follows clipboard changes.
                    e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxShowGraphSymbols:
                    // Needs the grid's current cell to be past the first column, and the view kind
                    // to be Dates or DateHistory. X > 0 also rules out a negative X. For example,
                    // a current cell in column 0, or the view kind in any other state, disables
                    // it.
                    e.Enabled = DataGrid.CurrentCellAddress.X > 0 && (_ViewKind == CurveViewKind.Dates
                                                                      || _ViewKind == CurveViewKind.DateHistory);
                    e.Handled = true;
                    break;

                case VeldeliaCmdSet.CxRelativeCurveTenors:
                    // The three tenor-view entries are ticked against the single TenorView value,
                    // so at most one of Relatives, Original and Absolutes is ticked at a time.
                    // None of them sets Enabled.
                    e.Checked = TenorView == TenorViewKind.Relatives;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxTenorCurveTenors:
                    e.Checked = TenorView == TenorViewKind.Original;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxExpiryCurveTenors:
                    e.Checked = TenorView == TenorViewKind.Absolutes;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxCurveTenorSource:
                    // The tenor-source and unseen-tenor entries are independent toggles that
                    // mirror their properties. Either, both or neither can be ticked, and Enabled
                    // is left as received.
                    e.Checked = ShowTenorSources;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxCurveTenorGaps:
                    e.Checked = ShowUnseenTenors;
                    e.Handled = true;
                    break;

                // Object Picker.

                case VeldeliaCmdSet.CxPicker:
                case VeldeliaCmdSet.CxPickerData:
                case VeldeliaCmdSet.CxPickerNew:
                case VeldeliaCmdSet.CxPickerRemove:
                case VeldeliaCmdSet.CxPickerUpdate:
                case VeldeliaCmdSet.CxPickerWizard:
                case VeldeliaCmdSet.CxPickerModelGroup:
                    // All seven picker commands share one rule: _ColumnList must hold more than
                    // one entry. One column disables them and two enables them; an empty list
                    // disables them too.
                    e.Enabled = _ColumnList.Count > 1;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxPickerCurveDate:
                    // The curve-date picker needs at least one entry in _NormeZas or in _OnDates.
                    // It is disabled only when both are empty.
                    e.Enabled = _NormeZas.Count > 0 || _OnDates.Count > 0;
                    e.Handled = true;
                    break;

                // Formatting.

                case VeldeliaCmdSet.CxIncreaseLineWidth:
                case VeldeliaCmdSet.CxDecreaseLineWidth:
                    // Widening and narrowing lines need at least one series. No width limit is
                    // checked here, so both stay enabled together while any series exists.
                    e.Enabled = _SeriesList.Count > 0;
                    e.Handled = true;
                    break;

                case VeldeliaCmdSet.CxChartMode:
                    // The chart-type parent entry follows the same grid-shown rule as the type
                    // entries below. Unlike them, it ignores SurfaceMode.
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxLineChart:
                    // Plain chart types, from here to FastLine: the tick is set only when
                    // _ChartHitInfo.ASeries is null, and then reflects the chart-wide _ChartType.
                    // When a series is hit, Checked stays as the event carried it in. Enabled
                    // needs SurfaceMode off and the grid shown, so setting SurfaceMode greys out
                    // this whole group.
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Line;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxPointChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Scatter;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxBarChart:
                    // The same rule on one line: with no series hit, Bar is ticked when _ChartType
                    // is ChartType.Bar.
                    if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Bar;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxAreaChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Area;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxBubbleChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Bubble;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxPieChart:
                    // Pie follows the same pattern. With SurfaceMode off in Grid mode it is
                    // enabled; with SurfaceMode on it is disabled in every view mode.
                    if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Pie;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStackedBarCharts:
                    // The tick compares against the ChartType named by the constant's CmdIds
                    // value: VerticalBar for CxStackedBarCharts, as CmdIds.VerticalBarChart is its
                    // id.
                    if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.VerticalBar;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStackedBarHRotatedCharts:
                    // As above, CxStackedBarHRotatedCharts is ticked against ChartType.Pyramid,
                    // matching its CmdIds.PyramidChart id.
                    if (_ChartHitInfo.ASeries == null) e.Checked = _ChartType == ChartType.Pyramid;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxHistogramChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Histogram;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxBarHRotatedChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.HorizontalBar;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStackedBar100Charts:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Volume;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStackedAreaCharts:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Arrow;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStackedArea100Charts:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Polar;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxDonutChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Donut;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxStepLineChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Bezier;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxCandleChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.Candle;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxFastLineChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _ChartType == ChartType.FastLine;
                    e.Enabled = !_Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;

                case VeldeliaCmdSet.CxSurfaceColourBars:
                    // Surface types, from here to TriSurface, mirror the plain group with two
                    // differences: Enabled needs SurfaceMode on, and the tick reads _SurfaceType
                    // instead of _ChartType. Each group keeps its own selection, and flipping
                    // SurfaceMode swaps which group is usable.
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.HighLow;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceHollowBubbles:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Bubble;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfacePointBubbles:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Points;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceBarChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Tower;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceGridMeshChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Contour;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceChart1:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Surface;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfacePointChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Points;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceWireChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Vector;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;

                case VeldeliaCmdSet.CxSurfaceBarMeshChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.Gantt;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceGridMeshWireChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.IsoSurface;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSurfaceMeshChart:
                    if (_ChartHitInfo.ASeries == null)
                        e.Checked = _SurfaceType == ChartType.TriSurface;
                    e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) &&
                                (_ViewMode == DataChartViewMode.Both ||
                                 _ViewMode == DataChartViewMode.Grid);
                    e.Handled = true;
                    break;

                // Chart UI support.
                
                case VeldeliaCmdSet.CxGraph3DChart:
                    // The 3D, rotate, label and legend ticks mirror their properties in every
                    // mode. They are only enabled while the grid is shown, and SurfaceMode plays
                    // no part.
                    e.Checked = View3D;
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGraph3DRotate:
                    e.Checked = AllowRotate;
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGraphShowLabels:
                    e.Checked = ShowLabels;
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGraphShowLegends:
                    e.Checked = ShowLegends;
                    e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGraphEdit:
                case VeldeliaCmdSet.CxGraphCopy:
                case VeldeliaCmdSet.CxGraphPrint:
                    // Editing chart settings, copying the chart as a picture and printing share
                    // one rule: the grid is shown and at least one series exists. For example,
                    // Both mode with zero series disables all three.
                    e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid)
                                && _SeriesList.Count > 0;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGridPlacementLeft:
                    e.Checked = _GridPlacement == DataGridPlacement.Left;
                    // Grid placement is only offered in Both mode, not in Grid; the
                    // tick still follows the stored placement in every mode.
                    e.Enabled = _ViewMode == DataChartViewMode.Both;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGridPlacementRight:
                    e.Checked = _GridPlacement == DataGridPlacement.Right;
                    // The same rule as the left placement. Only one of the four placement entries
                    // is ticked, because each compares against the single _GridPlacement value.
                    e.Enabled = _ViewMode == DataChartViewMode.Both;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGridPlacementTop:
                    e.Checked = _GridPlacement == DataGridPlacement.Top;
                    e.Enabled = _ViewMode == DataChartViewMode.Both;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxGridPlacementBottom:
                    e.Checked = _GridPlacement == DataGridPlacement.Bottom;
                    e.Enabled = _ViewMode == DataChartViewMode.Both;
                    e.Handled = true;
                    break;

                // Standard closebar commands.

                case VeldeliaCmdSet.CxAction:
                    // Actions is enabled in every view mode, and its tick mirrors ShowActions.
                    e.Checked = ShowActions;
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case VeldeliaCmdSet.CxSaveAsModel:
                    // Save-as is forced unticked and disabled, whatever its state was on arrival.
                    e.Checked = false;
                    e.Enabled = false;
                    e.Handled = true;
                    break;

                // Filter is not allowed.
                case VeldeliaCmdSet.CxFilterClear:
                    // Filter-clear uses a locally numbered id and is switched off in every state,
                    // both tick and enabled.
                    e.Enabled = false;
                    e.Checked = false;
                    e.Handled = true;
                    break;

                // Some IDE commands are just disabled.
                case VeldeliaCmdSet.CxViewAll:
                case VeldeliaCmdSet.CxViewNone:
                case VeldeliaCmdSet.CxRefine:
                case VeldeliaCmdSet.CxUnrefine:
                    // These four local ids are disabled in every state. Checked is left as
                    // received.
                    e.Enabled = false;
                    e.Handled = true;
                    break;

                default:
                    // Ids that no case matched are tested against four families in order: sort
                    // order, curve view, theme, palette. The first family that claims an id
                    // handles it. An id outside all four leaves the event untouched with Handled
                    // false.
                    if (DataCharts.IsTenorSortOrderCmdId(e.CmdId))
                    {
                        // The tick is an exact match between the stored TenorSortOrder and the
                        // order this id maps to, so within the family only the matching entry is
                        // ticked.
                        e.Checked = TenorSortOrder == DataCharts.GetTenorSortOrderFromCmdId(e.CmdId, TenorSortOrder.None);
                        e.Handled = true;
                    }
                    else if (DataCharts.IsCurveViewCmdId(e.CmdId))
                    {
                        // The tick is an exact match between _ViewKind and the view this id maps
                        // to. The mapper is called again below with the same arguments, so both
                        // calls see the same id.
                        e.Checked = _ViewKind == DataCharts.GetCurveViewFromCmdId(e.CmdId, CurveViewKind.DateHistory);

                        // Only the entry that maps to DateHistory gets an icon: the filter icon
                        // while ticked, ICON_NONE otherwise, so the icon goes away on the next
                        // update after the view changes. Other curve-view entries leave IconId as
                        // received.
                        if (DataCharts.GetCurveViewFromCmdId(e.CmdId, CurveViewKind.DateHistory) == CurveViewKind.DateHistory)
                            e.IconId = e.Checked ? GCI.ICON_EDIT_PIVOT_FILTER : GCI.ICON_NONE;

                        e.Handled = true;
                    }
                    else if (DataCharts.IsChartThemeCmdId(e.CmdId))
                    {
                        // The theme entry is ticked when ChartTheme equals the theme this id maps
                        // to. ChartTheme.Default is the mapper's second argument.
                        e.Checked = ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
                        e.Handled = true;
                    }
                    else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                    {
                        // The palette entry is ticked the same way, against ChartPalette.
                        // ChartPalette.Default is passed as the second argument.
                        e.Checked = ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
                        e.Handled = true;
                    }
                    // Reached also for unrecognised ids. Those leave Enabled, Checked and Handled
                    // exactly as they arrived.
                    break;
            }
        }
    }
}
