/*
 * Handles the chart's mouse and keyboard events, builds the grid's right-click menu and fills the
 * chart and grid tooltips for the curve control. MouseDown and MouseUp store the clicked spot in
 * _ChartHitPoint, _ChartHitInfo and _HitOrigin, and GetHitSeries reads that stored hit back later.
 * The nearest-point marker in _SeriesPointTool is created once by InitializeSeriesPointTool, aimed
 * at a series by MouseMove, and reset by MouseLeave and ClearChart. _ChartTipHit holds the spot
 * where the chart tooltip was last built, so repeated moves there do nothing. Most menu and
 * tooltip choices depend on the current _ViewKind and on the hit row and column.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using XtremeCommandBars;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System;
using AxXtremeTaskPanel;
using AxXtremeCommandBars;
using AxXtremeReportControl;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        #region CONTROL EVENTS
        /// <summary>
        /// Builds the grid popup fresh on each call from _GridHitInfo. Enabled states come from the
        /// hit column's attributes, the view kind and the preview and report modes. The shared
        /// popup is cleared before it is filled and again after it is shown, so it holds no items
        /// between calls.
        /// </summary>
        private void ShowGridMenu()
        {
            // No menu appears before initialization or while menus are disabled.
            if (!this.Initialized || this.DisableMenu)
                return;
            // The attributes of the right-clicked column decide most of the enabled states set
            // below.
            var attribs = this.GetColAttributes(_GridHitInfo.ColumnIndex);

            bool canCpyStatus = this.CanChangeStatuses();
            bool canRevert = this.CanRevertChanges();
            
            // The popup object is shared through the dialogs object, so any earlier items are
            // removed before building.
            var cmd = ((ObteTo.Gdm.Dialogs.CommonDialogs)this.Dialogs).CmdPopup;
            cmd.Clear();
            
            if (!PreviewMode)
            {
                // A column that already has a conversion gets "Edit", and one without gets
                // "Apply", which also needs live updates. Either item is enabled only in the Dates
                // or Tenors view.
                if(attribs.HasFlag(DataChartAttribute.CanConvert))
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.Caption).Enabled = (_ViewKind==CurveViewKind.Dates || _ViewKind==CurveViewKind.Tenors);
                else
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.Caption).Enabled = attribs.HasFlag(DataChartAttribute.CanLiveUpdate) && (_ViewKind==CurveViewKind.Dates || _ViewKind==CurveViewKind.Tenors);

                // The Change Status popup is added hidden. Its sub-items are filled only when
                // status changes are allowed for both the selection and the policy.
                var ctlChgStatuss = cmd.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChangeStatuses, "Change Status");
                ctlChgStatuss.Enabled = canCpyStatus && this.PolicyControl.CanUpdateDataStatuses();
                ctlChgStatuss.Visible = false;
                
                if (ctlChgStatuss.Enabled)
                {
                    // Reads the statuses of the current selection so the status sub-commands can
                    // reflect them.
                    this.QuerySelStatuses(out var chk, out var act, out var dly, out var act_def, out var lok);
                    
                    DataChartsExt.AddDataStatusCmds(ctlChgStatuss, this.PolicyControl, chk, act, dly, act_def, lok);
                }
            }

            // The color picker appears only on a header cell (row -1) of a column that has a
            // chart.
            if (_GridHitInfo.RowIndex == -1 && attribs.HasFlag(DataChartAttribute.HasChart))
                ((ObteTo.Gdm.Dialogs.CommonDialogs)this.Dialogs).CreateColorSelector(cmd.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.IconAndCaption | CommandBarControlOption.Caption);

            var popCurView = cmd.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
            // This condition is the exact negation of the color item's, so View starts a new group
            // only when no Color item was added before it.
            popCurView.BeginGroup = _GridHitInfo.RowIndex != -1 || !attribs.HasFlag(DataChartAttribute.HasChart);

            // Chart and Grid placement items are left out when view switching is disabled. The
            // view-kind radio items below are always added.
            if (!this.DisableView)
            {
                popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.IconAndCaption);
                DataCharts.AddGridPlacements(popCurView.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.IconAndCaption), this);
            }
            
            popCurView.AddEx(XTPControlType.xtpControlRadioButton, -83001, "Dates", CommandBarControlOption.IconAndCaption | CommandBarControlOption.Caption);

            var popGridView = popCurView.AddEx(XTPControlType.xtpControlSplitButtonPopup, -83000, "Tenors", CommandBarControlOption.IconAndCaption);
            
            // The Original, Absolutes and Relatives view types are added only when the version
            // info is at least the one checked. The sort-order items that follow are always added.
            if (this.VersionInfo.IsGreaterThanEqualTo("4.4.4"))
            {
                popGridView.AddEx(XTPControlType.xtpControlLabel, 0, "View Type").IconId = 840;
                popGridView.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Original, "Original", CommandBarControlOption.IconAndCaption);
                popGridView.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Absolutes, "Absolutes", CommandBarControlOption.IconAndCaption);
                popGridView.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Relatives, "Relatives", CommandBarControlOption.IconAndCaption);
            }
            popGridView.AddEx(XTPControlType.xtpControlLabel, 0, "Sort Order").IconId = 1860;
            popGridView.AddEx(XTPControlType.xtpControlRadioButton, -83021, "None", CommandBarControlOption.IconAndCaption);
            popGridView.AddEx(XTPControlType.xtpControlRadioButton, -83020, "Default", CommandBarControlOption.IconAndCaption);
            popGridView.AddEx(XTPControlType.xtpControlRadioButton, -83019, "Maturity", CommandBarControlOption.IconAndCaption);
            popGridView.AddEx(XTPControlType.xtpControlRadioButton, -83018, "Clusters", CommandBarControlOption.IconAndCaption);
            popGridView.AddEx(XTPControlType.xtpControlRadioButton, -83017, "Labels", CommandBarControlOption.IconAndCaption);
            popCurView.AddEx(XTPControlType.xtpControlRadioButton, -82999, "Date Point", CommandBarControlOption.IconAndCaption);
            popCurView.AddEx(XTPControlType.xtpControlRadioButton, -82998, "Tenor History", CommandBarControlOption.IconAndCaption);
            popCurView.AddEx(XTPControlType.xtpControlRadioButton, -82997, "Date History", CommandBarControlOption.IconAndCaption);
            popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.TenorSources, "Tenor Sources", CommandBarControlOption.IconAndCaption | CommandBarControlOption.Caption);
            popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.UnseenTenors, "Unseen Tenors", CommandBarControlOption.IconAndCaption);
            popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.IconAndCaption | CommandBarControlOption.Caption);
            popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Icon);
            popCurView.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Icon);

            // Copy Uri and Paste Uri are hidden in preview mode. Copy Table and Export are always
            // offered.
            if (!this.PreviewMode)
            {
                cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.Caption);
                cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
            }
            cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable, "Copy Table", CommandBarControlOption.Caption);
            cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");
            
            if (!this.PreviewMode)
            {
                cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.Caption).Enabled = canRevert;
                // Refresh needs at least one column entry beyond column 0, which is the index
                // column.
                if (!this.ReportMode)
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh").Enabled = _ColumnList.Count > 1;

                // Save follows the finest change flag that applies. A curve column in the Dates or
                // Tenors view uses that column's Changed attribute, and a row in the DatePoints
                // view uses that row's values. Otherwise the whole control's Changed flag is used.
                // For example, a click on column 0 in the Dates view falls through to
                // this.Changed.
                if ((_ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors) && _GridHitInfo.ColumnIndex > 0)
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.Caption).Enabled = attribs.HasFlag(DataChartAttribute.Changed);
                else if (_ViewKind == CurveViewKind.DatePoints && _GridHitInfo.RowIndex > -1)
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.Caption).Enabled = _CurveDatas[_GridHitInfo.RowIndex].Values.Changed;
                else
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.Caption).Enabled = this.Changed;

                if (!this.ReportMode)
                {
                    // In the Dates and Tenors views, Remove follows the column's CanExecute
                    // attribute. In the row-based views it only needs a data row to be hit.
                    switch (_ViewKind)
                    {
                        case CurveViewKind.Dates:
                        case CurveViewKind.Tenors:
                            cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.Caption).Enabled = attribs.HasFlag(DataChartAttribute.CanExecute);
                            break;
                        case CurveViewKind.DatePoints:
                        case CurveViewKind.DateHistory:
                        case CurveViewKind.TenorHistory:
                            cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.Caption).Enabled = _GridHitInfo.RowIndex > -1;
                            break;
                    }
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");
                }
            }
            else if (!this.ReportMode)
            {
                cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.Caption);
            }

            // In the row-based views, Process Log and Properties also need a hit data row. Process
            // Log additionally needs CanExecute.
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.ProcessLog, "Process &Log", CommandBarControlOption.Caption).Enabled = attribs.HasFlag(DataChartAttribute.CanExecute);
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties").Enabled = attribs.HasFlag(DataChartAttribute.CanExecute);
                    break;
                case CurveViewKind.DatePoints:
                case CurveViewKind.DateHistory:
                case CurveViewKind.TenorHistory:
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.ProcessLog, "Process &Log", CommandBarControlOption.Caption).Enabled = _GridHitInfo.RowIndex > -1 && attribs.HasFlag(DataChartAttribute.CanExecute);
                    cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties").Enabled = _GridHitInfo.RowIndex > -1;
                    break;
            }
            
            // Refreshes the enabled and checked states of every built control through
            // UpdateCommand before the popup opens.
            IdeMenus.UpdateActions(cmd.Controls, UpdateCommand);
            
            // Routes the chosen command to ExecCommand and the popup's state queries to
            // UpdateCommand.
            cmd.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
            
            cmd.Clear();
        }
        /// <summary>
        /// Stores the hit state on release. Shift plus left-click selects the grid cell matching
        /// the clicked series point, and a right-click without Shift opens the chart menu.
        /// </summary>
        private void DataChart_MouseUp(object sender, MouseEventArgs e)
        {
            _ChartHitPoint = e.Location;
            _ChartHitInfo = DataChart.HitTest(e.Location);
            _HitOrigin = DataChartViewMode.Chart;

            if (e.Button == MouseButtons.Left && (GdmGlobals.IsShiftPressed) && _SeriesList.Count > 0)
            {
                // Ignores clicks that miss a series point and clicks on a smoothed Custom series.
                // Only the remaining clicks use the point index as a grid row.
                if (_ChartHitInfo.Part != ChartClickedPartStyle.Series ||
                    _ChartHitInfo.PointIndex <= -1 || 
                    (_ChartHitInfo.ASeries is Custom && ((Custom)_ChartHitInfo.ASeries).Smoothed))
                    return;
                
                // The point index serves directly as the grid row, and FindColumnIndex supplies
                // the column of the clicked series.
                DataGrid.EnsureRowVisible(_ChartHitInfo.PointIndex);
                DataGrid.CurrentCell = DataGrid[this.FindColumnIndex(_ChartHitInfo.ASeries), _ChartHitInfo.PointIndex];
            }
            else if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
            {
                this.ShowChartMenu();
            }
        }
        /// <summary>
        /// Stores the same hit state on press, so code that reads _ChartHitInfo before release sees
        /// the pressed spot.
        /// </summary>
        private void DataChart_MouseDown(object sender, MouseEventArgs e)
        {
            _ChartHitPoint = e.Location;
            _ChartHitInfo = DataChart.HitTest(e.Location);
            _HitOrigin = DataChartViewMode.Chart;
        }
        /// <summary>
        /// Only the Dates and Tenors views react to hovering over a series. In the other views a
        /// series hit changes nothing, while a miss still clears the tooltip and marker.
        /// </summary>
        private void DataChart_MouseMove(object sender, MouseEventArgs e)
        {
            // Skips the work when the pointer is still on the spot where the tooltip was built, or
            // when there are no series.
            if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count == 0)
                return;

            ChartClickedPart hitInfo = DataChart.HitTest(e.Location);
            if (hitInfo.Part == ChartClickedPartStyle.Series && hitInfo.ASeries != null)
            {
                ColumnInfo col;
                
                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                    case CurveViewKind.Tenors:
                        
                        // Maps the hovered series to its grid column through FindColumnIndex.
                        col = (ColumnInfo)_ColumnList[this.FindColumnIndex(hitInfo.ASeries)];
                        
                        if (col.BaseType == BaseType.Curve)
                        {
                            // The marker is re-aimed only when the hovered series changes, and
                            // Point restarts at 0 for the new series.
                            if (_SeriesPointTool.Series == null || !_SeriesPointTool.Series.Equals(hitInfo.ASeries))
                            {
                                _SeriesPointTool.Point = 0;
                                _SeriesPointTool.Pen.Color = hitInfo.ASeries.Color;
                                _SeriesPointTool.Brush.Color = hitInfo.ASeries.Color;
                                _SeriesPointTool.Series = hitInfo.ASeries;
                                _SeriesPointTool.Active = true;
                            }
                        }

                        // Columns that are not curves get no marker.
                        if (col.BaseType != BaseType.Curve)
                        {
                            this.ResetSeriesPointTool();
                        }

                        // The tooltip is built only while it is hidden. If it is already showing,
                        // this move clears it through the MouseLeave handler, so the next move
                        // rebuilds it at the new spot.
                        if (!_ChartToolTip.IsVisible)
                        {
                            _ChartTipHit = e.Location;
                            _ChartToolTip.Active = true;
                            _ChartToolTip.ToolTipTitle = "Curve Details";
                            StringBuilder tip = new StringBuilder(col.ToolTipText, 266);
                            if(col.BaseType == BaseType.Curve && _SeriesPointTool.Point > -1)
                            {
                                if (!(hitInfo.ASeries is Custom) || !((Custom)hitInfo.ASeries).Smoothed)
                                {
                                    // The Dates view looks up the marker point by its date index,
                                    // and the Tenors view by its tenor. A result of -1 means the
                                    // column lacks that point, and then only the column's own text
                                    // is shown.
                                    var tenorIndex = _ViewKind == CurveViewKind.Dates ? col.IndexOf(_Indexes[_SeriesPointTool.Point]) : col.IndexOf(GetTenor(_SeriesPointTool.Point));
                                    if (tenorIndex > -1)
                                        tip.AppendFormat("\r\n\r\nTenor: {0}\r\nDelivery: {1}\r\nValue: {2}", col.GetTenor(tenorIndex), col.Indexes[tenorIndex].ToString(_IndexFormat),
                                            col.GetValue(tenorIndex));
                                }
                            }
                            _ChartToolTip.ToolTipText = tip.ToString();
                        }
                        else
                        {
                            this.DataChart_MouseLeave(DataChart, EventArgs.Empty);
                        }
                        break;
                }
            }
            else
            {
                this.DataChart_MouseLeave(DataChart, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Clearing _ChartTipHit lets the next move at any spot build a new tooltip.
        /// </summary>
        private void DataChart_MouseLeave(object sender, EventArgs e)
        {
            this.ResetToolTips(DataChartToolTipType.Chart);
            this.ResetSeriesPointTool();
            _ChartTipHit = Point.Empty;
        }
        /// <summary>
        /// Zooms in by 10% for a positive wheel delta and out by 10% otherwise. For example, a
        /// delta of 120 zooms to 110 and a delta of -120 zooms to 90.
        /// </summary>
        private void DataChart_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_SeriesList.Count > 0 && e.X >= DataChart.Location.X && e.X <= DataChart.Size.Width && e.Y >= DataChart.Location.Y && e.Y <= DataChart.Size.Height)
            {
                DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
            }
        }
        /// <summary>
        /// Alt+F5 reloads data only when more than one URI is cached.
        /// </summary>
        private void DataChart_KeyUp(object sender, KeyEventArgs e)
        {
            if (_CachedUris.Count > 1 && e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
            {
                this.ReloadData();
            }
        }
        /// <summary>
        /// Opens the chart settings at the double-clicked spot.
        /// </summary>
        private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ShowChartSettings(e.Location);
        }
        #endregion

        #region MISCELLANEOUS
        /// <summary>
        /// Returns -1 when the series is not in _SeriesList.
        /// </summary>
        private int FindSeriesIndex(Series series)
        {
            return _SeriesList.IndexOf(series);
        }
        /// <summary>
        /// Returns null unless the last stored hit was on a series.
        /// </summary>
        private Steema.TeeChart.Styles.Series GetHitSeries()
        {
            if (_ChartHitInfo.Part != ChartClickedPartStyle.Series)
                return null;
            return _ChartHitInfo.ASeries;
        }
        /// <summary>
        /// Creates the marker only once and adds it to the chart inactive. MouseMove turns it on
        /// when a curve series is hovered. Vertical direction makes it follow the pointer's x
        /// position.
        /// </summary>
        private void InitializeSeriesPointTool()
        {
            if (_SeriesPointTool != null)
                return;
        
            _SeriesPointTool = new NearestPoint();
            _SeriesPointTool.Active = false;
            _SeriesPointTool.DrawLine = false;
            _SeriesPointTool.Brush.Visible = true;
            _SeriesPointTool.Pen.Width = 1;
            _SeriesPointTool.Pen.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            _SeriesPointTool.Direction = NearestPointDirection.Vertical;
            _SeriesPointTool.Style = NearestPointStyles.Circle;
            _SeriesPointTool.Size = 3;
            DataChart.Tools.Add(_SeriesPointTool);
        }
        /// <summary>
        /// Does nothing before the marker exists. Otherwise it detaches the marker from its series
        /// and sets Point back to 0.
        /// </summary>
        private void ResetSeriesPointTool()
        {
            if (_SeriesPointTool == null)
                return;
            _SeriesPointTool.Active = false;
            _SeriesPointTool.Series = null;
            _SeriesPointTool.Point = 0;
        }
        /// <summary>
        /// Empties the chart and resets zoom, titles, axis labels and the stored hit state. The
        /// marker is detached first, so it no longer refers to a series being removed.
        /// </summary>
        private void ClearChart()
        {
            this.ResetSeriesPointTool();
            DataChart.Series.RemoveAllSeries();
            DataChart.Series.Clear(true);
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();
            DataChart.Header.Text = string.Empty;
            DataChart.Axes.Left.Title.Text = string.Empty;
            DataChart.Axes.Bottom.Title.Text = string.Empty;
            DataChart.Axes.Bottom.Labels.Items.Clear();
            DataChart.Axes.Depth.Title.Text = string.Empty;
            DataChart.Axes.Depth.Labels.Items.Clear();
            _ChartHitPoint = Point.Empty;
            // Fresh hit info replaces the old one, so no stale series is returned from the
            // previous content.
            _ChartHitInfo = new ChartClickedPart();
        }
        #endregion

        #region GRID OVERRIDES
        /// <summary>
        /// Fills the grid tooltip for the entered cell. A header cell shows its column's text. A
        /// changed data cell shows its original value and status. In the row-based views, the index
        /// column shows the row's context text. When no text results, the tooltip is left as it
        /// was.
        /// </summary>
        private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            string caption = null;
            StringBuilder tips = new StringBuilder(512);

            // The index header gets a caption but no text, so the early return below skips it.
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                caption = "Index Details";
            }
            else if (e.RowIndex == -1 && e.ColumnIndex > 0)
            {
                caption = "Curve Details";
                tips.Append(((ColumnInfo)_ColumnList[e.ColumnIndex]).ToolTipText);
            }
            else if (e.RowIndex > -1 && e.ColumnIndex > 0)
            {
                var col = (ColumnInfo)_ColumnList[e.ColumnIndex];

                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                        // The Dates view locates the value by the row's date index. A missing old
                        // value is printed as NaN.
                        if (col.HasValueChanged(_Indexes[e.RowIndex]))
                        {
                            double oldVal = col.GetOldValue(_Indexes[e.RowIndex]);
                            tips.AppendFormat("Original value: {0}", oldVal.IsMissing() ? double.NaN.ToString() : oldVal.ToString());
                        }
                        if (col.HasStatusChanged(_Indexes[e.RowIndex]))
                        {
                            // AppendLine puts the current status on its own line below the
                            // original status.
                            tips.AppendLine("\r\nOriginal status: " + DataStatuses.GetStatusText(col.GetOldStatus(_Indexes[e.RowIndex])));
                            tips.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(col.GetStatus(_Indexes[e.RowIndex])));
                        }
                        break;
                    case CurveViewKind.Tenors:
                        // The Tenors view locates the value by the row's tenor instead of its
                        // date.
                        if (col.HasValueChanged(this.GetTenor(e.RowIndex)))
                        {
                            double oldVal = col.GetOldValue(this.GetTenor(e.RowIndex));
                            tips.Append("Original value: " + (oldVal.IsMissing() ? double.NaN.ToString() : oldVal.ToString()));
                        }
                        if (col.HasStatusChanged(this.GetTenor(e.RowIndex)))
                        {
                            tips.AppendLine("\r\nOriginal status: " + DataStatuses.GetStatusText(col.GetOldStatus(this.GetTenor(e.RowIndex))));
                            tips.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(col.GetStatus(this.GetTenor(e.RowIndex))));
                        }
                        break;
                    case CurveViewKind.DatePoints:
                    case CurveViewKind.DateHistory:
                    case CurveViewKind.TenorHistory:
                        // The DateHistory view looks up by the date of the grid column, offset by
                        // one because column 0 is the index column. The other row views look up by
                        // the column's header text. A result of -1 adds no text.
                        int ydx = _ViewKind == CurveViewKind.DateHistory ? col.IndexOf(e.RowIndex, _Indexes[e.ColumnIndex - 1]) : col.IndexOf(e.RowIndex, col.HeaderText);
                        if (ydx <= -1)
                            break;
                        
                        if (col.HasValueChanged(e.RowIndex, ydx))
                        {
                            double oldVal = col.GetOldValue(e.RowIndex, ydx);
                            tips.AppendFormat("Original value: {0}", oldVal.IsMissing() ? double.NaN.ToString() : oldVal.ToString());
                        }
                        if (col.HasStatusChanged(e.RowIndex, ydx))
                        {
                            tips.AppendLine("\r\nOriginal status: " + DataStatuses.GetStatusText(col.GetOldStatus(e.RowIndex, ydx)));
                            tips.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(col.GetStatus(e.RowIndex, ydx)));
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                // The index column has a tooltip only in the row-based views, where each row has
                // its own data context.
                if (_ViewKind == CurveViewKind.DatePoints || _ViewKind == CurveViewKind.DateHistory || _ViewKind == CurveViewKind.TenorHistory)
                {
                    caption = "Curve Details";
                    tips.Append(_DataContext[e.RowIndex].ToolTipText);
                }
            }

            // Empty text leaves the tooltip unchanged. For data cells the caption stays null, so
            // the title is empty.
            if (tips.Length <= 0)
                return;
            _GridToolTip.Active = true;
            _GridToolTip.ToolTipTitle = caption;
            _GridToolTip.ToolTipText = tips.ToString();
        }
        #endregion
    }
}
