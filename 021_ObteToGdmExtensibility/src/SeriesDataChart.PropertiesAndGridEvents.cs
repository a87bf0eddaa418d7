/*
 * Exposes the series chart window's settings as properties and drives its virtual-mode data grid,
 * linking grid rows and columns to the chart's series. Most boolean settings are bits in the
 * shared _Options flags, and setting most of them also calls a matching Toggle or Set method that
 * updates the chart. Grid events map a visible row to a data index as _ViewIndexes[row +
 * _ZoomOffset]. Column 0 is the index column, and columns 1 and up are ColumnInfo series columns.
 * Mouse handlers record the last hit cell in _GridHitInfo and _HitOrigin, and the hit-column
 * helpers and CanRevertChanges read those fields later.
 */
#region + Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;

#endregion

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Represents an extension to the GDM application, in the form of a series data chart window.
    /// </summary>
#pragma warning disable S1200 // Classes should not be coupled to too many other classes (< 20)
    public partial class SeriesDataChart : UserControl, IDataChartExt
#pragma warning restore S1200 // Classes should not be coupled to too many other classes (< 20)
    {
        #region Public Properties

        [Browsable(false)]
        public BaseTypeAttribute BaseTypeAttributes
        {
            get { return BaseTypeAttribute.Series; }
        }

        [Browsable(false)]
        public DataChartAttribute DataChartAttributes
        {
            get { return DataChartAttribute.None; }
        }

        [Browsable(false)]
        public bool Changed
        {
            get { return _Changed; }
            protected internal set { _Changed = value; }
        }

        [Browsable(false)]
        public int SeriesCount
        {
            // Counts every entry in _ColumnList, so it includes the index column at position 0 as
            // well as the series columns.
            get { return _SeriesList.Count; }
        }

        [Browsable(false)]
        public int ColumnCount
        {
            get { return _ColumnList.Count; }
        }

        [Browsable(false)]
        public string DisplayName
        {
            get { return "Series"; }
        }

        [Browsable(false)]
        public string SelRange
        {
            // Returns null when no range has been loaded, and otherwise the range's original URI.
            get { return _Range?.GetOriginalUri(); }
        }

        [DefaultValue(false)]
        public bool Restricted
        {
            get { return _Options.HasFlag(DataChartOption.Restricted); }
            // Only sets or clears the flag. Unlike most options here it has no equality check and
            // triggers no chart update.
            set { _Options = value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted; }
        }

        [DefaultValue(false)]
        public bool LiveUpdates
        {
            get { return _Options.HasFlag(DataChartOption.LiveUpdates); }
            set
            {
                // Returns early when nothing changes, so ToggleLiveUpdates runs only on a real
                // change of state.
                if (value == LiveUpdates)
                    return;

                _Options = value ? _Options | DataChartOption.LiveUpdates : _Options & ~DataChartOption.LiveUpdates;
                ToggleLiveUpdates();
            }
        }

        [DefaultValue(false)]
        public bool DisableMenu
        {
            get { return _Options.HasFlag(DataChartOption.DisableMenu); }
            set { _Options = value ? _Options | DataChartOption.DisableMenu : _Options & ~DataChartOption.DisableMenu; }
        }

        [DefaultValue(false)]
        public bool DisableView
        {
            get { return _Options.HasFlag(DataChartOption.DisableView); }
            set { _Options = value ? _Options | DataChartOption.DisableView : _Options & ~DataChartOption.DisableView; }
        }

        [DefaultValue(false)]
        public bool ReportMode
        {
            get { return _Options.HasFlag(DataChartOption.ReportMode); }
            set
            {
                if (value == ReportMode)
                    return;

                _Options = value ? _Options | DataChartOption.ReportMode : _Options & ~DataChartOption.ReportMode;

                // Turning report mode on forces preview mode, which in turn forces ReadOnly.
                // Turning report mode off leaves both of them as they are.
                if (value)
                    PreviewMode = true;

                // The first entry of blYears is disabled while report mode is on, but only when
                // the collection holds exactly one entry and it is stored under that key.
                if ((blYears.Count == 1) && blYears.ContainsKey("1404"))
                    blYears[0].Enabled = !value;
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

                _Options = value ? _Options | DataChartOption.PreviewMode : _Options & ~DataChartOption.PreviewMode;

                // Preview mode only ever switches ReadOnly on. Clearing preview mode does not
                // restore editing.
                if (value)
                    ReadOnly = true;
            }
        }

        [DefaultValue(typeof(DataChartRenderingMode), "HighQuality")]
        public DataChartRenderingMode RenderingMode
        {
            // Casts directly between DataChartRenderingMode and GDI+ SmoothingMode, so the two
            // enums must share values. The getter reads only the 3D graphics setting, while the
            // setter writes both that setting and the aspect setting.
            get { return (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode; }
            set
            {
                if (value == RenderingMode)
                    return;

                DataChart.Graphics3D.SmoothingMode = (SmoothingMode)value;
                DataChart.Aspect.SmoothingMode = (SmoothingMode)value;
            }
        }

        [Browsable(false)]
        public ChartType SeriesType
        {
            get
            {
                // Reads the series from the most recent chart hit. After ClearChart resets the hit
                // info, this returns ChartType.None.
                Series series = _ChartHitInfo.ASeries;

                if (series == null)
                    return ChartType.None;

                return DataChartExtensions.GetChartType(series);
            }
        }

        [DefaultValue(typeof(ChartType), "FastLine")]
        ChartType IDataChart.SurfaceType
        {
            // Explicit interface member that forwards to ChartType, so it gets the same 2D
            // coercion and FastLine default.
            get { return this.ChartType; }
            set { this.ChartType = value; }
        }

        [DefaultValue(typeof(ChartType), "FastLine")]
        public ChartType ChartType
        {
            get { return _ChartType; }
            set
            {
                // Any type that is not 2D is coerced to FastLine before the comparison. Setting a
                // non-2D type while the chart is already FastLine therefore does nothing, and
                // SetChartType is not called.
                if (!DataChartExtensions.Is2D(value))
                    value = ChartType.FastLine;

                if (value == this.ChartType)
                    return;

                _ChartType = value;
                SetChartType();
            }
        }

        [DefaultValue(typeof(ChartTheme), "Default")]
        public ChartTheme ChartTheme
        {
            get { return _ChartTheme; }
            set
            {
                // An invalid theme falls back to Default, and SetChartTheme runs only when the
                // resulting value differs from the current one.
                if (!DataCharts.IsChartThemeValid(value))
                    value = ChartTheme.Default;

                if (value == this.ChartTheme)
                    return;

                _ChartTheme = value;
                SetChartTheme();
            }
        }

        [DefaultValue(typeof(ChartPalette), "Default")]
        public ChartPalette ChartPalette
        {
            get { return _ChartPalette; }
            set
            {
                // Same coercion as the theme: an invalid palette becomes Default, and
                // SetChartPalette runs only on a real change.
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
            get { return _Options.HasFlag(DataChartOption.Statuses); }
            set
            {
                if (value == ShowStatuses)
                    return;

                _Options = value ? _Options | DataChartOption.Statuses : _Options & ~DataChartOption.Statuses;
                ToggleStatuses();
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

                _Options = value ? _Options | DataChartOption.Labels : _Options & ~DataChartOption.Labels;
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

                _Options = value ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
                ToggleLegends();
            }
        }

        [DefaultValue(true)]
        public bool AllowDragPoint
        {
            get { return _Options.HasFlag(DataChartOption.DragPoint); }
            set
            {
                if (value == AllowDragPoint)
                    return;

                _Options = value ? _Options | DataChartOption.DragPoint : _Options & ~DataChartOption.DragPoint;
                ToggleDragPoint();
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

                _Options = value ? _Options | DataChartOption.Rotate : _Options & ~DataChartOption.Rotate;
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

                _Options = value ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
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

                _Options = value ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
                // Header visibility is written straight to the chart instead of going through a
                // Toggle method.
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

                _Options = value ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
                DataChart.Footer.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ExtendedRange
        {
            get { return _Options.HasFlag(DataChartOption.ExtendedRange); }
            set
            {
                if (value == ExtendedRange)
                    return;

                _Options = value ? _Options | DataChartOption.ExtendedRange : _Options & ~DataChartOption.ExtendedRange;
                ToggleExRange();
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

                _Options = value ? _Options | DataChartOption.Actions : _Options & ~DataChartOption.Actions;
                ToggleActions();
            }
        }

        #endregion

        #region Object Methods

        #region +(Private) ResetSeriesPointTool Method

        /// <summary>
        /// Deactivates the point tool and detaches it from its series and point. Does nothing if
        /// the tool was never created.
        /// </summary>
        private void ResetSeriesPointTool()
        {
            if (_SeriesPointTool == null)
                return;

            _SeriesPointTool.Active = false;
            _SeriesPointTool.Series = null;
            _SeriesPointTool.Point = 0;
        }

        #endregion

        #region +(Private) ClearChart Method

        private void ClearChart()
        {
            // Clear all Series!

            ResetSeriesPointTool();

            // The point tool is reset first so that it no longer references a series that is about
            // to be removed.
            DataChart.Series.RemoveAllSeries();
            DataChart.Series.Clear(true);

            // The zoom history is emptied before Undo is called, so Undo brings the axes back to
            // their unzoomed state instead of stepping back through earlier zooms.
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            // Clearing the stored hit point and hit info means SeriesType and the chart-origin
            // branch of GetHitColIndex no longer refer to removed series.
            _ChartHitPoint = Point.Empty;
            _ChartHitInfo = default(ChartClickedPart);
        }

        #endregion

        #endregion

        #region DataGrid Event Methods

        /// <summary>
        /// Builds the grid tooltip for the cell under the mouse. Header cells show range or series
        /// details, and data cells show the original value and/or status when an edit has changed
        /// them. A full string value is shown when the cell displays it cut off.
        /// </summary>
        private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            string title = null;
            StringBuilder sb = new StringBuilder(512);

            // Row -1 is the column header row, and column 0 is the index column, so this is the
            // index column's header.
            if ((e.RowIndex == -1) && (e.ColumnIndex == 0))
            {
                title = "Range Details";

                sb.Append(GetRangeToolTipText());
            }
            else
            if ((e.RowIndex == -1) && (e.ColumnIndex > 0))
            {
                // series column

                title = "Series Details";

                sb.Append(((ColumnInfo)_ColumnList[e.ColumnIndex]).ToolTipText);
            }
            else
            if ((e.RowIndex > -1) && (e.ColumnIndex > 0))
            {
                // series column and data cell

                ColumnInfo col = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // For a changed value in a numeric column, a missing old value appears as the NaN
                // text. Date/time and range columns are formatted with the chart's date/time
                // format.
                if (col.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                {
                    switch (col.BaseType)
                    {
                    case BaseType.DateTime:
                    case BaseType.Range:
                        sb.AppendFormat("Original value: {0}", CoreGlobals.FormatDateTime(col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]), _DateTimeFormat));
                        break;

                    case BaseType.Numeric:

                        double oldValue = Convert.ToDouble(col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                        sb.AppendFormat("Original value: {0}", oldValue.IsMissing() ? Double.NaN.ToString() : oldValue.ToString());
                        break;

                    default:

                        sb.AppendFormat("Original value: {0}", col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                        break;
                    }

                    // The leading line break keeps the status lines under the "Original value"
                    // line that was already appended.
                    if (col.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                    {
                        sb.AppendLine("\r\nOriginal status: " + DataStatuses.GetStatusText(col.GetOldStatus(_ViewIndexes[e.RowIndex + _ZoomOffset])));
                        sb.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(col.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]]));
                    }
                }
                else
                if (col.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                {
                    sb.AppendLine("Original status: " + DataStatuses.GetStatusText(col.GetOldStatus(_ViewIndexes[e.RowIndex + _ZoomOffset])));
                    sb.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(col.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]]));
                }
                else
                if (col.BaseType == BaseType.String)
                {
                    if (col.IsValueCut(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                        sb.Append(col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                }
            }

            // The tooltip is activated only when there is text. For unchanged data cells that are
            // not cut off, nothing is shown, and the title stays null for data cells.
            if (sb.Length > 0)
            {
                _GridToolTip.Active = true;
                _GridToolTip.ToolTipTitle = title;
                _GridToolTip.ToolTipText = sb.ToString();
            }
        }

        /// <summary>
        /// Supplies cell values on demand, because the grid runs in virtual mode. Example: grid row
        /// 3 with _ZoomOffset 100 reads data index _ViewIndexes[103]. Column 0 shows _Indexes at
        /// that data index using _IndexFormat.
        /// </summary>
        private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Do not use a cell template to remain compatible to the MS .NET 2.0 DataGridView, and to display
                // the row header better when the DataGridView's RowHeadersWidthSizeMode is set to AutoSizeToAllHeaders!

                e.Value = _Indexes[_ViewIndexes[e.RowIndex + _ZoomOffset]].ToString(_IndexFormat);
            }
            else
            {
                ColumnInfo col = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // Editable cells get the edited style when either their value or their status
                // differs from the original. The style is assigned only when it differs, so
                // repeated value requests don't reassign it.
                if (!col.ReadOnly)
                {
                    if (col.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]) || col.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                    {
                        if (!this.DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
                            this.DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
                    }
                    else
                    {
                        if (!this.DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
                            this.DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
                    }
                }

                switch (col.BaseType)
                {
                case BaseType.DateTime:
                case BaseType.Range:
                    
                    e.Value = ((DateTime) col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset])).IsMissing() ? null : ((DateTime) col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset])).ToString(_DateTimeFormat);
                    break;

                case BaseType.Numeric:

                    // A numeric value that is not missing is passed through unchanged. A missing
                    // value shows as NaN only if it is actually NaN, and any other missing value
                    // yields null, which leaves the cell empty.
                    if (!Convert.ToDouble(col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset])).IsMissing())
                        e.Value = col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    else if (Double.IsNaN(Convert.ToDouble(col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]))))
                        e.Value = Double.NaN;
                    else
                        e.Value = null;
                    break;

                default:
                    e.Value = col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    break;
                }
            }
        }

        /// <summary>
        /// Clears only the grid tooltip when the mouse leaves a cell.
        /// </summary>
        private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ResetToolTips(DataChartToolTipType.Grid);
        }

        /// <summary>
        /// Any data error, such as unparsable input, cancels the edit and restores the cell's
        /// previous value.
        /// </summary>
        private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGrid.CancelEdit();
        }

        private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            ((ColumnInfo)_ColumnList[e.ColumnIndex]).ParseCellValue(e);
        }

        /// <summary>
        /// Writes the edited value through the column, passing both the data index and the row
        /// position. Changed is then recomputed across all series columns instead of just being set
        /// to true, so reverting a cell to its original value can clear it.
        /// </summary>
        private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            ((ColumnInfo)_ColumnList[e.ColumnIndex]).SetValue(_ViewIndexes[e.RowIndex + _ZoomOffset], e.RowIndex + _ZoomOffset, e.Value);
            Changed = HasChanged();
        }

        private void DataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Edits are checked against lock states only while statuses are shown. Otherwise every
            // cell in an editable column may be edited.
            if (_Statuses.ShowStatuses && (e.RowIndex > -1) && (e.ColumnIndex > 0))
            {
                // Cancel the event if the value cannnot be modified
                e.Cancel = !CanChangeValue(e.ColumnIndex, _ViewIndexes[e.RowIndex + _ZoomOffset]);
            }
        }

        private void DataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on the index column header sorts. Clicks on series headers are
            // ignored.
            if ((e.Button != MouseButtons.Left) || (e.ColumnIndex != 0))
                return;

            // Toggles the direction. From any state other than Ascending, including the initial
            // unsorted state, the first click sorts ascending.
            _SortOrder = (_SortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;

            _ColumnList[0].HeaderCell.SortGlyphDirection = _SortOrder;
            SortIndexes();
        }

        /// <summary>
        /// Records where the grid was hit and marks the grid as the hit origin, so that later menu
        /// commands resolve their target column from _GridHitInfo.
        /// </summary>
        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            _GridHitInfo = DataGrid.HitTest(e.X, e.Y);
            _HitOrigin = DataChartViewMode.Grid;

            if (e.Button == MouseButtons.Right)
                ShowGridMenu();
        }

        private void DataGrid_Scroll(object sender, ScrollEventArgs e)
        {
            // Highlight the displayed range if the data grid is scrolling.

            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                HighlightRange(DataGrid.FirstDisplayedScrollingRowIndex);
        }

        /// <summary>
        /// Alt+F5 reloads only when at least one series column exists beyond the index column. The
        /// Apps key replays the mouse-up path so the context menu opens as it would on a right
        /// click.
        /// </summary>
        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Reload the series data of the data chart when Alt Key+F5 was pressed.

            if ((_ColumnList.Count > 1) && (e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.F5))
                ReloadData();

            if (e.KeyCode == Keys.Apps)
                DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
        }

        private void DataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Execute the clipboard commands when the clipboard shortcuts were pressed.

            if ((e.Control) && (e.KeyCode == Keys.V))
                ExecCommand(new IdeCmdExecuteEventArgs(755));
            // Ctrl+V and Ctrl+C are routed through ExecCommand with fixed command ids, so keyboard
            // use runs the same code as the menu commands.
            if ((e.Control) && (e.KeyCode == Keys.C))
                ExecCommand(new IdeCmdExecuteEventArgs(754));
        }

        /// <summary>
        /// Custom painting for the grid. Series headers are drawn by their column, while the index
        /// column header keeps the default painting. Data cells first get the change indicator and
        /// range border. Only cells in columns with live indexes or statuses are then fully painted
        /// here and marked Handled.
        /// </summary>
        private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex == -1) && (e.ColumnIndex > 0))
            {
                // header cell

                ((ColumnInfo)_ColumnList[e.ColumnIndex]).DrawHeaderCell(e);
            }
            else
            if ((e.RowIndex > -1) && (e.ColumnIndex > 0))
            {
                ColumnInfo info = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // method draws value change indicator and range border
                PerformDataCellPaintAction(info, e, _ViewIndexes[e.RowIndex + _ZoomOffset]);

                // Columns with neither live indexes nor statuses return here with Handled still
                // false, so the grid paints the rest of the cell in its usual way.
                if (!info.HasLiveIndexes && !info.HasStatuses)
                    return;

                // the background must be cleared when drawing an cell indicator, because the
                // default cell display handled by System.Windows.Forms.DataGridView can often
                // clear the cell content

                e.PaintBackground(e.ClipBounds, true);

                if (info.HasLiveIndexes && info.IsLiveIndex(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                    _Statuses.DrawLiveIndex(e);

                if (info.HasStatuses)
                {
                    _Statuses.DrawStatuses(info.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]], e);

                    if (info.HasStatusInfos)
                        _Statuses.DrawStatusInfo(info.StatusInfos[_ViewIndexes[e.RowIndex + _ZoomOffset]], e);
                }

                // Content is painted last so the text sits on top of the status and live-index
                // indicators. Handled stops the grid from painting over them.
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
            else
            if ((e.RowIndex > -1) && (e.ColumnIndex == 0))
            {
                PerformIndexCellPaintAction(e, _ViewIndexes[e.RowIndex + _ZoomOffset]);
            }
        }

        private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataChartExtensions.SetCellFormat(e);
        }

        #endregion

        #region Private Methods

        #region +(Private) CanChangeValue Method

        /// <summary>
        /// Decides whether a data cell may be edited. A null or read-only column refuses, and a
        /// column without statuses always allows. If the status was changed in this session and the
        /// cell was not locked originally, editing is allowed even if it is now locked. Otherwise
        /// the current lock state decides.
        /// </summary>
        private bool CanChangeValue(int colIndex, int index)
        {
            ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

            if ((col == null) || col.ReadOnly)
                return false;

            if (!col.HasStatuses)
                return true;

            if (col.HasStatusChanged(index) && !col.GetOldLockedState(index))
                return true;

            return !col.GetLockedState(index);
        }

        #endregion

        #region +(Private) CanRevertChanges Method

        /// <summary>
        /// Chooses the revert scope from the last grid hit. A series header reverts the whole
        /// column when it changed. A data cell reverts when any selected cell outside the index
        /// column has a changed value or status. Any other hit falls back to the chart's overall
        /// Changed flag.
        /// </summary>
        private bool CanRevertChanges()
        {
            bool canRevert = false;

            if ((_GridHitInfo.RowIndex == -1) && (_GridHitInfo.ColumnIndex > 0))
            {
                // column header cell

                ColumnInfo col = (ColumnInfo) _ColumnList[_GridHitInfo.ColumnIndex];

                if (col != null)
                {
                    if (col.Changed)
                        canRevert = true;
                }
            }
            else
            if (_GridHitInfo.Type == DataGridViewHitTestType.Cell)
            {
                // data cell

                if (DataGrid.SelectedCells.Count == 0)
                    return false;

                // will return if any selected cell is changed
                if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0).Select(cell => new { cell, info = (ColumnInfo) _ColumnList[cell.ColumnIndex] }).Select(item => new { item, index = _ViewIndexes[item.cell.RowIndex + _ZoomOffset] }).Where(pair => pair.item.info.HasValueChanged(pair.index) || pair.item.info.HasStatusChanged(pair.index)).Select(pair => pair.item.info).Any())
                    canRevert = true;
            }
            else
                canRevert = Changed;

            return canRevert;
        }

        #endregion
        
        #region +(Private) HasCellChanged Method

        /// <summary>
        /// Column indexes below 1 are the index column, or no column at all, and never count as
        /// changed. Row -1 asks about the whole column. Any other row is mapped through _ZoomOffset
        /// and _ViewIndexes to a data index.
        /// </summary>
        private bool HasCellChanged(int rowIndex, int colIndex)
        {
            if (colIndex < 1)
                return false;

            ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

            if (rowIndex == -1)
                return col.Changed;

            int index = _ViewIndexes[rowIndex + _ZoomOffset];

            return (col.HasValueChanged(index) || col.HasStatusChanged(index));
        }

        #endregion

        #region +(Private) HasChanged Method

        /// <summary>
        /// Starts at 1 to skip the index column, and stops at the first changed series column.
        /// </summary>
        private bool HasChanged()
        {
            for (int colIndex = 1; colIndex < _ColumnList.Count; colIndex++)
            {
                if (((ColumnInfo)_ColumnList[colIndex]).Changed)
                    return true;
            }

            return false;
        }

        #endregion

        #region +(Private) GetColAttributes Methods

        private DataChartAttribute GetColAttributes(int colIndex)
        {
            // Index 0 and any out-of-range index yield DataChartAttribute.None. This covers the 0
            // that FindColumnIndex returns when a series is not found.
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]).Attributes : DataChartAttribute.None;
        }

        private DataChartAttribute GetColAttributes(Series series)
        {
            return GetColAttributes(FindColumnIndex(series));
        }

        #endregion

        #region +(Private) GetDataColumn Methods

        private ColumnInfo GetDataColumn(int colIndex)
        {
            // Returns null for the index column and for out-of-range indexes, so callers get null
            // rather than an exception.
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]) : null;
        }

        private ColumnInfo GetDataColumn(Series series)
        {
            return GetDataColumn(FindColumnIndex(series));
        }

        #endregion

        #region +(Private) FindColumn Method

        /// <summary>
        /// Returns the first series column whose URI matches, comparing ordinally and ignoring
        /// case, or null when none matches.
        /// </summary>
        private ColumnInfo FindColumn(string uri)
        {
            for (int index = 1; index < _ColumnList.Count; index++)
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[index];

                if (string.Compare(column.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0)
                    return column;
            }

            return null;
        }

        private ColumnInfo FindColumn(Series series)
        {
            int colIndex = FindColumnIndex(series);
            ColumnInfo column = null;

            // A column index of 0 means the series has no column, so column stays null.
            if (colIndex > 0)
                column = _ColumnList[colIndex] as ColumnInfo;

            return column;
        }

        #endregion

        #region +(Private) FindColumnIndex Method

        /// <summary>
        /// Returns the grid column index of the series column bound to the given series. 0 is the
        /// "not found" value, which is safe because column 0 is never a series column.
        /// </summary>
        private int FindColumnIndex(Series series)
        {
            if (series == null)
                return 0;

            // series column has id > 0
            for (int colIndex = 1; colIndex < _ColumnList.Count; colIndex++)
            {
                ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

                // HasChart is checked first so that columns without a chart series are never
                // compared.
                if (col.HasChart && col.Series.Equals(series))
                    return colIndex;
            }

            return 0;
        }

        #endregion

        #region +(Private) GetHitColumnIndex Method

        /// <summary>
        /// Resolves the column targeted by the last mouse action. A grid hit gives its column
        /// directly, or 0 when no hit info exists. A chart hit counts only if a series was clicked,
        /// and any other chart part yields 0.
        /// </summary>
        private int GetHitColIndex()
        {
            if (_HitOrigin == DataChartViewMode.Grid)
            {
                if (_GridHitInfo != null)
                    return _GridHitInfo.ColumnIndex;
            }
            else
            if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
            {
                return FindColumnIndex(_ChartHitInfo.ASeries);
            }

            return 0;
        }

        #endregion
        
        #region +(Private) GetHitColumn Method

        private ColumnInfo GetHitColumn()
        {
            int colIndex = GetHitColIndex();
            // Same bounds rule as GetDataColumn, so an index-column or chart-background hit gives
            // null.
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]) : null;
        }

        #endregion

        #region +(Private) GetSelectedColumn Method

        /// <summary>
        /// Returns the first selected series column, scanning from column 1. The index column is
        /// never returned.
        /// </summary>
        private ColumnInfo GetSelColumn()
        {
            for (int colIndex = 1; colIndex < _ColumnList.Count; colIndex++)
            {
                if (_ColumnList[colIndex].Selected)
                    return (ColumnInfo)_ColumnList[colIndex];
            }

            return null;
        }

        #endregion

        #region +(Private) ClearGrid Method

        /// <summary>
        /// Removes every series column but keeps the index column at position 0. Row removal is
        /// optional. Virtual mode is switched off for these changes and switched back on
        /// afterwards.
        /// </summary>
        private void ClearGrid(bool rows = true)
        {
            DataGrid.VirtualMode = false;

            if (rows)
                DataGrid.RowCount = 0;

            while (DataGrid.Columns.Count > 1)
                DataGrid.Columns.RemoveAt(1);

            DataGrid.VirtualMode = true;

            // The stored hit is reset to Nowhere so that later hit lookups don't use column
            // indexes that were just removed.
            _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
        }

        #endregion

        #endregion
    }
}
