using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Themes;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;

namespace ObteTo.Gdm.Extensibility
{
    public partial class VectorDataChart
    {
        #region Persitence
        protected virtual void SetPersistenceData(object data)
        {
            StoreData pd = data as StoreData;
            if (pd == null) { return; }
            // Settings are cleared first so values missing from the stored data fall back to
            // defaults and do not keep old ones.
            ClearAll();
            if (pd.Properties.Contains("Options")) { Options = (DataChartOption)pd.Properties.GetValueAsInteger("Options"); }
            if (pd.Properties.Contains("ChartType")) { ChartType = (ChartType)pd.Properties.GetValueAsInteger("ChartType"); }
            if (pd.Properties.Contains("ChartTheme")) { ChartTheme = (ChartTheme)pd.Properties.GetValueAsInteger("ChartTheme"); }
            if (pd.Properties.Contains("ChartPalette")) { ChartPalette = (ChartPalette)pd.Properties.GetValueAsInteger("ChartPalette"); }
            if (pd.Properties.Contains("ViewMode")) { ViewMode = (DataChartViewMode)pd.Properties.GetValueAsInteger("ViewMode"); }
            if (pd.Properties.Contains("GridPlacement")) { GridPlacement = (DataGridPlacement)pd.Properties.GetValueAsInteger("GridPlacement"); }
            // The range is applied before the models are added so that the columns load against
            // the restored range.
            if (pd.Properties.Contains("RangeUri")) { SetRange(pd.Properties.GetValue("RangeUri", true)); }
            StringCollection uris = new StringCollection(pd.Nodes.GetNames());
            if (uris.Count == 0) { return; }
            if (!AddModels(uris)) { return; }
            // Only stored nodes that match a loaded column are applied; unknown names are ignored.
            foreach (NodeItem cd in pd.Nodes.Where(ch => ch.HasChildren && _ColumnList.Contains(ch.Name)))
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[cd.Name];
                if (column.HasChart)
                {
                    column.Color = Color.FromArgb(cd.ChildItems.GetValueAsInteger("Color"));
                    column.SetChartType((ChartType)cd.ChildItems.GetValueAsInteger("Type"), _Options);
                    DataCharts.SetSettings(column.Series, cd.ChildItems.Find("Settings")?.ChildItems);
                }
                column.Width = cd.ChildItems.GetValueAsInteger("Width");
                // A stored display index is applied only if it lies between 1 and the last column,
                // which leaves column 0 in first place.
                if (cd.ChildItems.GetValueAsInteger("DisplayIndex").IsBetween(1, _ColumnList.Count - 1)) { column.DisplayIndex = cd.ChildItems.GetValueAsInteger("DisplayIndex"); }
            }
        }
        #endregion Persistence

        // ReSharper disable once IdentifierTypo
        private void ArrangeIndexes()
        {
            using (new WaitCursor())
            {
                PerformBeginUpdate();
                DataGrid.RowCount = 0;
                _ZoomOffset = 0;
                // _ViewIndexes holds row positions into _Indexes, not index values; the grid,
                // chart and scrolling all map through it.
                _ViewIndexes = new List<int>(_Indexes.Length);
                if (_Indexes.Length > 0)
                {
                    List<ColumnInfo> list = new List<ColumnInfo>(_ColumnList.Count);
                    if (_Statuses.ShowStatuses && _ColumnList.Count > 1)
                    {
                        // Column 0 is skipped here and in the other column loops, so it never
                        // holds a data series.
                        for (int c = 1; c < _ColumnList.Count; c++)
                        {
                            ColumnInfo column = (ColumnInfo)_ColumnList[c];
                            if (column.HasStatuses) { list.Add(column); }
                        }
                    }
                    // Rows are filtered by status only when at least one data column carries
                    // statuses, status display is on and not every status is chosen; otherwise
                    // every status counts as set.
                    if (list.Count > 0 && _Statuses.ShowStatuses && !_Statuses.TrueForAll()) // Adapt by Statuses
                    {
                        if (_RangeInfo.TrueForAll())
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
                                // Filters by status and by the data-row callback only; the range
                                // filter is skipped because every block, chunk and part is
                                // selected.
                                if (IsStatusSet(list, i) && PerformDataRowIndexAction(i)) { _ViewIndexes.Add(i); }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
                                // _RangeInfo is tested with the index value from _Indexes, while
                                // statuses are read at row position i, so both arrays must stay
                                // aligned with the data vectors.
                                if (_RangeInfo.IsIndexSet(_Indexes[i]) && IsStatusSet(list, i) && PerformDataRowIndexAction(i)) { _ViewIndexes.Add(i); }
                            }
                        }
                    }
                    else
                    {
                        if (_RangeInfo.TrueForAll())
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
                                if (PerformDataRowIndexAction(i)) { _ViewIndexes.Add(i); }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
                                if (_RangeInfo.IsIndexSet(_Indexes[i]) && PerformDataRowIndexAction(i)) { _ViewIndexes.Add(i); }
                            }
                        }
                    }
                    // Descending order is made by reversing the ascending list, so SortIndexes can
                    // flip the order again without rebuilding it.
                    if (_SortOrder == SortOrder.Descending) { _ViewIndexes.Reverse(); }
                }
                PerformEndUpdate();
            }
        }

        // ReSharper disable once IdentifierTypo
        private bool IsStatusSet(IEnumerable<ColumnInfo> list, int index)
        {
            // A row passes if any status-bearing column has a selected status at that row; it
            // fails when the list is empty.
            return list.Any(info => _Statuses.IsStatusSet(info.Statuses[index]));
        }

        private void SortIndexes()
        {
            if (_ViewIndexes.Count == 0) { return; }
            using (new WaitCursor())
            {
                // Toggling the sort only reverses the current view list; ArrangeIndexes reapplies
                // _SortOrder whenever the view is rebuilt.
                _ViewIndexes.Reverse();
                DataGrid.Update();
                DataGrid.Refresh();
                RedrawChart();
            }
        }

        public void SetRange(string rangeUri)
        {
            SetRange(new RangeUri(rangeUri, RangeKind.Defined));
        }

        public void SetRange(RangeUri rangeUri)
        {
            _Range = rangeUri;
            SetRange();
        }

        // ReSharper disable once IdentifierTypo
        private void SetRange()
        {
            using (new WaitCursor())
            {
                CacheUris();
                // Only a defined, closed, non-default, absolute range can be split into blocks;
                // any other range clears the view and reloads the cached model URIs unsplit.
                if (_Range.Kind == RangeKind.Defined && !_Range.IsOpenEnded && !_Range.IsDefault && !_Range.IsRelative)
                {
                    int index; // Generic loop variable.
                    int start = _Range.StartValue;
                    int end = _Range.EndValue;
                    SuspendLayout();
                    ClearChart();
                    ClearGrid(true);
                    _RangeInfo = new DataCharts.VectorRangeInfo(_Range);
                    blBlocks.Clear();
                    // Band 0 is always the "All" band, tagged -1, and the band loops in the click
                    // handlers start at 1 to skip it.
                    blBlocks.Add("ALL", "All", BandList.BandState.Enabled).Tag = -1;
                    if (_RangeInfo.BlockCount == 1)
                    {
                        blBlocks.Add("1", string.Format("{0}-{1}", start, end)).Tag = 1;
                    }
                    else if (_RangeInfo.BlockCount > 1)
                    {
                        int size = _RangeInfo.BlockSize;
                        index = 1;
                        for (int i = 0; i < _RangeInfo.BlockCount; i++)
                        {
                            if (index == 1)
                            {
                                // For a start of 100 and a block size of 50, block 1 reads
                                // "100-149", block 2 "150-199", and the last block ends at the
                                // range end instead of a full multiple.
                                blBlocks.Add(index.ToString(), string.Format("{0}-{1}", start, (index * size) + start - 1)).Tag = index;
                            }
                            else if (index == _RangeInfo.BlockCount)
                            {
                                blBlocks.Add(index.ToString(), string.Format("{0}-{1}", ((index - 1) * size) + start, end)).Tag =
                                    index;
                            }
                            else
                            {
                                blBlocks.Add(index.ToString(), string.Format("{0}-{1}", ((index - 1) * size) + start, (index * size) + start - 1))
                                    .Tag = index;
                            }
                            index++;
                        }
                    }
                    _RangeInfo.SetAllBlocks(false);
                    // Only the first block starts selected, so a new range draws one block rather
                    // than the whole range.
                    _RangeInfo.SetBlock(Convert.ToInt32(blBlocks[1].Tag), true);
                    blBlocks[1].Selected = true;
                    // The "All" band is marked only when every other band is selected; with a
                    // single block this selects it as well.
                    blBlocks[0].Selected = blBlocks.SelectedCount == (blBlocks.Count - 1) && blBlocks[0].Selected == false;
                    if (_RangeInfo.ChunkSize > 0)
                    {
                        blChunks.Clear();
                        blChunks.Add("ALL", "All", BandList.BandState.Enabled).Tag = -1;
                        int size = _RangeInfo.ChunkSize;
                        index = 1;
                        for (; index <= _RangeInfo.ChunkCount; index++)
                        {
                            if (index == 1)
                            {
                                // Chunk and part labels count from 1 within their parent and do
                                // not add the range start; a chunk size of 10 gives "1-10",
                                // "11-20" and so on.
                                blChunks.Add(index.ToString(), string.Format("1-{0}", index * size)).Tag = index;
                            }
                            else
                            {
                                blChunks.Add(index.ToString(), string.Format("{0}-{1}", ((index - 1) * size) + 1, index * size)).Tag = index;
                            }
                        }
                        _RangeInfo.SetAllChunks(false);
                        _RangeInfo.SetChunk(1, true);
                        blChunks.SetSelectedByKey("1", true);
                        blChunks[0].Selected = blChunks.SelectedCount == (blChunks.Count - 1) && blChunks[0].Selected == false;
                        blChunks.Visible = true;
                        if (_RangeInfo.PartSize > 0)
                        {
                            blParts.Clear();
                            blParts.Add("ALL", "All", BandList.BandState.Enabled).Tag = -1;
                            size = _RangeInfo.PartSize;
                            index = 1;
                            for (; index <= _RangeInfo.PartCount; index++)
                            {
                                if (index == 1)
                                {
                                    blParts.Add(index.ToString(), string.Format("1-{0}", index * size)).Tag = index;
                                }
                                else
                                {
                                    blParts.Add(index.ToString(), string.Format("{0}-{1}", ((index - 1) * size) + 1, index * size)).Tag = index;
                                }
                            }
                            blParts.SelectAll();
                            // Parts start fully selected, but their band list is shown only in
                            // extended range mode.
                            blParts.Visible = ExtendedRange;
                        }
                        else
                        {
                            blParts.Clear();
                            blParts.Visible = false;
                        }
                    }
                    else
                    {
                        blChunks.Clear();
                        blChunks.Visible = false;
                        blParts.Clear();
                        blParts.Visible = false;
                    }
                    ResumeLayout();
                    RecalcLayout();
                    // The indexes are read after the bands are built and before drawing, because
                    // DrawDataChart filters against them and against _RangeInfo.
                    _Indexes = _Range.GetVectorIndexes();
                    DrawDataChart();
                }
                else
                {
                    Clear();
                    // Only model URIs are reloaded; any other cached URIs are left out.
                    if (_Uris.Count > 0) { AddModels(_Uris.Where(UriBase.IsModelUri), false); }
                }
                _RangeToolTipText = null;
            }
        }

        /// <summary>
        /// The search resumes at ind for each flag in part, so a later pass begins where the
        /// earlier one stopped. When no row matches, ctr stays -1 and ScrollToView(int) does
        /// nothing.
        /// </summary>
        private void ScrollToView(int index, DateTimePart part)
        {
            int ind = 0;
            int ctr = -1;
            using (new WaitCursor())
            {
                if (part.HasFlag(DateTimePart.Hours))
                {
                    for (; ind < _ViewIndexes.Count; ind++)
                    {
                        if (_Indexes[_ViewIndexes[ind]] == index)
                        {
                            ctr = ind;
                            break;
                        }
                    }
                }
                if (part.HasFlag(DateTimePart.Minutes))
                {
                    for (; ind < _ViewIndexes.Count; ind++)
                    {
                        if (_Indexes[_ViewIndexes[ind]] == index)
                        {
                            ctr = ind;
                            break;
                        }
                    }
                }
                if (part.HasFlag(DateTimePart.Seconds))
                {
                    for (; ind < _ViewIndexes.Count; ind++)
                    {
                        if (_Indexes[_ViewIndexes[ind]] == index)
                        {
                            ctr = ind;
                            break;
                        }
                    }
                }
                ScrollToView(ctr);
            }
        }

        private void ScrollToView(int row)
        {
            // Out-of-range rows, including -1 when no match was found, are ignored.
            if (!row.IsBetween(0, DataGrid.RowCount - 1)) { return; }
            DataGrid.EnsureRowVisible(row);
            DataGrid.CurrentCell = DataGrid[0, row];
        }

        private void HighlightRange(int index)
        {
            using (new WaitCursor())
            {
                // The row position is turned into its index value before the block, chunk and part
                // are worked out.
                index = _Indexes[_ViewIndexes[index]];
                // Block keys start at 1: with a block size of 50, index 120 falls in block 120 /
                // 50 + 1 = 3. Chunks and parts use the remainder within their parent.
                blBlocks.FindByKey(Convert.ToString(index / _RangeInfo.BlockSize + 1))?.Highlight();
                if (_RangeInfo.ChunkSize <= 0) { return; }
                index %= _RangeInfo.BlockSize;
                blChunks.FindByKey(Convert.ToString(index / _RangeInfo.ChunkSize + 1))?.Highlight();
                if (_RangeInfo.PartSize <= 0) { return; }
                index %= _RangeInfo.ChunkSize;
                BandList.BandInfo band = blParts.FindByKey(Convert.ToString(index / _RangeInfo.PartSize + 1));
                if (band == null) { return; }
                band.Highlight();
            }
        }

        private string GetRangeToolTipText()
        {
            // The tooltip is built once and cached until SetRange resets it to null; a missing or
            // default range returns the cached value, which may be null.
            if (_RangeToolTipText != null || _Range == null || _Range.IsDefault) { return _RangeToolTipText; }
            StringBuilder buffer = new StringBuilder(256);
            buffer.AppendLine("Range: " + _Range.Start + " to " + _Range.End);
            buffer.AppendFormat("Total indexes: {0}", _Indexes.Length);
            _RangeToolTipText = buffer.ToString();
            return _RangeToolTipText;
        }

        private void ClearRange()
        {
            SuspendLayout();
            blParts.Visible = false;
            blParts.Clear();
            blChunks.Visible = false;
            blChunks.Clear();
            blBlocks.Clear();
            // With no range set, one clickable band takes key "1404", which the click handler maps
            // to command 1404.
            blBlocks.Add("1404", "Click here to select Range", BandList.BandState.Clickable).Enabled = !ReportMode;
            RecalcLayout();
            ResumeLayout();
        }

        #region Control Event Handlers

        private void blBlocks_BandClick(object sender, BandList.BandEventArgs e)
        {
            // A plain click changes the selection and redraws. A Shift-click only scrolls to the
            // first row of the clicked band.
            if (!e.Modifiers.HasFlag(Keys.Shift))
            {
                if (sender.Equals(blBlocks))
                {
                    if (e.Band.Key == "1404")
                    {
                        ExecCommand(new IdeCmdExecuteEventArgs(1404));
                        return;
                    }
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blBlocks.SelectAll();
                            _RangeInfo.SetAllBlocks(true);
                        }
                        else
                        {
                            blBlocks.DeselectAll();
                            _RangeInfo.SetAllBlocks(false);
                        }
                    }
                    else
                    {
                        for (int i = 1; i < blBlocks.Count; i++)
                        {
                            BandList.BandInfo band = blBlocks[i];
                            _RangeInfo.SetBlock(Convert.ToInt32(band.Tag), band.Selected);
                        }
                        blBlocks[0].Selected = blBlocks.SelectedCount == (blBlocks.Count - 1) && blBlocks[0].Selected == false;
                    }
                    DrawDataChart();
                    return;
                }
                if (sender.Equals(blChunks))
                {
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blChunks.SelectAll();
                            _RangeInfo.SetAllChunks(true);
                        }
                        else
                        {
                            blChunks.DeselectAll();
                            _RangeInfo.SetAllChunks(false);
                        }
                    }
                    else
                    {
                        for (int i = 1; i < blChunks.Count; i++)
                        {
                            BandList.BandInfo band = blChunks[i];
                            _RangeInfo.SetChunk(Convert.ToInt32(band.Tag), band.Selected);
                        }
                        blChunks[0].Selected = blChunks.SelectedCount == (blChunks.Count - 1) && blChunks[0].Selected == false;
                    }
                    DrawDataChart();
                    return;
                }
                if (sender.Equals(blParts))
                {
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blParts.SelectAll();
                            _RangeInfo.SetAllParts(true);
                        }
                        else
                        {
                            blParts.DeselectAll();
                            _RangeInfo.SetAllParts(false);
                        }
                    }
                    else
                    {
                        for (int i = 1; i < blParts.Count; i++)
                        {
                            BandList.BandInfo band = blParts[i];
                            _RangeInfo.SetPart(Convert.ToInt32(band.Tag), band.Selected);
                        }
                        blParts[0].Selected = blParts.SelectedCount == (blParts.Count - 1) && blParts[0].Selected == false;
                    }
                    DrawDataChart();
                    return;
                }
                if (sender.Equals(blStatuses))
                {
                    // Status bands use tag -2 for their "All" band, where the range bands use -1.
                    if (Convert.ToInt32(e.Band.Tag) == -2)
                    {
                        if (e.Band.Selected)
                        {
                            blStatuses.SelectAll();
                            _Statuses.SetAllStatuses(true);
                        }
                        else
                        {
                            blStatuses.DeselectAll();
                            _Statuses.SetAllStatuses(false);
                        }
                    }
                    else
                    {
                        for (int i = 1; i < blStatuses.Count; i++)
                        {
                            BandList.BandInfo band = blStatuses[i];
                            _Statuses.SetStatus(Convert.ToInt32(band.Tag), band.Selected);
                        }
                        blStatuses[0].Selected = blStatuses.SelectedCount == (blStatuses.Count - 1) && blStatuses[0].Selected == false;
                    }
                    DrawDataChart();
                }
            }
            else if (!sender.Equals(blStatuses))
            {
                // Shift-clicking an "All" band or an unselected band does nothing, since an
                // unselected band has no rows in the view.
                if (Convert.ToInt32(e.Band.Tag) <= -1) { return; }
                if (!e.Band.Selected) { return; }
                int bloInd = 0;
                int chunInd = 1;
                int partInd = 1;
                DateTimePart part = DateTimePart.None;
                BandList.BandInfo band = blBlocks.HighlightedItem;
                // Levels not clicked take the currently highlighted block, chunk or part, or
                // otherwise block 0 and chunk or part 1.
                if (band != null) { bloInd = Convert.ToInt32(band.Tag); }
                band = blChunks.HighlightedItem;
                if (band != null) { chunInd = Convert.ToInt32(band.Tag); }
                band = blParts.HighlightedItem;
                if (band != null) { partInd = Convert.ToInt32(band.Tag); }
                if (sender.Equals(blBlocks))
                {
                    bloInd = Convert.ToInt32(e.Band.Tag);
                    part = DateTimePart.Hours;
                }
                else if (sender.Equals(blChunks))
                {
                    chunInd = Convert.ToInt32(e.Band.Tag);
                    part = DateTimePart.Hours | DateTimePart.Minutes;
                }
                else if (sender.Equals(blParts))
                {
                    partInd = Convert.ToInt32(e.Band.Tag);
                    part = DateTimePart.Hours | DateTimePart.Minutes | DateTimePart.Seconds;
                }
                if (_RangeInfo.ChunkSize == 0)
                {
                    // The target is a 1-based offset made from each level's size. With no chunks
                    // and a block size of 50, block 3 gives (3 - 1) * 50 + 1 = 101.
                    bloInd = ((bloInd - 1) * _RangeInfo.BlockSize) + 1;
                    ScrollToView(bloInd, part);
                    return;
                }
                if (_RangeInfo.PartSize == 0)
                {
                    bloInd = (bloInd - 1) * _RangeInfo.BlockSize;
                    chunInd = ((chunInd - 1) * _RangeInfo.ChunkSize) + 1;
                    ScrollToView(bloInd + chunInd, part);
                    return;
                }
                bloInd = (bloInd - 1) * _RangeInfo.BlockSize;
                chunInd = (chunInd - 1) * _RangeInfo.ChunkSize;
                partInd = ((partInd - 1) * _RangeInfo.PartSize) + 1;
                // With block size 100, chunk size 20 and part size 5, block 2, chunk 3, part 2
                // give 100 + 40 + 6 = 146.
                ScrollToView(bloInd + chunInd + partInd, part);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void blBlocks_BandRightClick(object sender, BandList.BandEventArgs e)
        {
            // The menu is offered only once a range is set. Select All is enabled only when the
            // list holds more than the "All" band and one other.
            if (_Range.IsDefault) { return; }
            int count = ((BandList)sender).Count;
            CommandBar cmdBar = ((CommonDialogs)Dialogs).CmdPopup;
            cmdBar.Clear();
            cmdBar.AddEx(XTPControlType.xtpControlButton, 1404, "&Range Picker");
            cmdBar.AddEx(XTPControlType.xtpControlButton, 760, "Select &All", CommandBarControlOption.xtpFlagManualUpdate).Enabled = count > 2;
            cmdBar.AddEx(XTPControlType.xtpControlButton, 1428, "Extended Range", CommandBarControlOption.xtpFlagManualUpdate).Checked = ExtendedRange;
            int value = cmdBar.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd, Type.Missing, Type.Missing);
            if (value != 0)
            {
                // Commands other than Select All are passed on to ExecCommand along with their
                // control.
                CommandBarControl control = cmdBar.Controls.Find(Missing.Value, value, Missing.Value, true);
                if (control.Id == 760)
                {
                    if (sender.Equals(blBlocks))
                    {
                        blBlocks.SelectAll();
                        _RangeInfo.SetAllBlocks(true);
                    }
                    else if (sender.Equals(blChunks))
                    {
                        blChunks.SelectAll();
                        _RangeInfo.SetAllChunks(true);
                    }
                    else if (sender.Equals(blParts))
                    {
                        blParts.SelectAll();
                        _RangeInfo.SetAllParts(true);
                    }
                    else if (sender.Equals(blStatuses))
                    {
                        blStatuses.SelectAll();
                        _Statuses.SetAllStatuses(true);
                    }
                    DrawDataChart();
                }
                else { ExecCommand(new IdeCmdExecuteEventArgs(control)); }
            }
            // The shared popup is cleared after use so stale items do not show the next time it
            // opens.
            cmdBar.Clear();
        }

        #endregion Control Event Handlers

        /// <summary>
        /// Sets the abort flag and pumps messages so running work can see the flag and a waiting UI
        /// can respond.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }

        private void DrawDataChart()
        {
            using (new WaitCursor())
            {
                // The zoom history is cleared and undone so the new data is drawn unzoomed.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();
                DataGrid.RowCount = 0;
                ArrangeIndexes();
                if (_ViewIndexes.Count > 0)
                {
                    HighlightRange(0);
                    DataGrid.RowCount = _ViewIndexes.Count;
                }
                // If columns already exist, only the chart is redrawn. Otherwise the models are
                // loaded for the current range.
                if (_ColumnList.Count > 1) { RedrawChart(); }
                else if (_Uris.Count > 0 && !_Range.IsDefault)
                {
                    NormeZas datas = LoadModels(new StringCollection(_Uris.Where(UriBase.IsModelUri)), _Range.GetUri());
                    if (datas.Count < 1) { return; } // Error
                    // The loaded data may use a different range than requested, so the range is
                    // reset to match it before columns are added, keeping sizes consistent with
                    // _Indexes.
                    RangeUri range = new RangeUri(datas[0].RangeUri, RangeKind.Defined); // Correct Ranges First.
                    if (_Range.StartValue != range.StartValue || _Range.EndValue != range.EndValue || _Range.StepValue != range.StepValue)
                    {
                        SetRange(range);
                    }
                    AddDataChart(datas);
                }
            }
        }

        private void RedrawChart()
        {
            if (_ColumnList.Count <= 1) { return; }
            // Column 0 is excluded, and only Float and Double columns are charted; text, date and
            // boolean columns appear in the grid only.
            List<DataCharts.ChartValues<double>> list = new List<DataCharts.ChartValues<double>>(_ColumnList.Count - 2);
            for (int c = 1; c < _ColumnList.Count; c++)
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[c];
                BaseType type = column.BaseType;
                if (type != BaseType.Numeric && type != BaseType.Numeric) { continue; }
                list.Add(new DataCharts.ChartValues<double>(column.NumericVector.Data, column.Statuses?.Data, column.StatusInfos?.Data, column.Series));
            }
            if (list.Count > 0) { DrawChart(list); }
        }

        // ReSharper disable once IdentifierTypo
        private void AddDataChart(NormeZas normeZas)
        {
            if (normeZas.Count == 0) { return; }
            List<DataCharts.ChartValues<double>> list = new List<DataCharts.ChartValues<double>>(normeZas.Count);
            int errorCount = 0;
            StringBuilder buffer = new StringBuilder(1024);
            bool statusesColumn = false;
            foreach (NormeZa normeZa in normeZas)
            {
                // A vector whose size differs from the index count is skipped and listed, then
                // reported once through a single exception after the loop.
                if (normeZa.Size == _Indexes.Length)
                {
                    ColumnInfo column = null;
                    switch (normeZa.BaseType)
                    {
                        case BaseType.Numeric:
                            column = new ColumnInfo(normeZa.NumericVector, normeZa.Statuses, normeZa.StatusInfos, DataCharts.AddNewChart(_SeriesList, _ChartType, _Options));
                            list.Add(new DataCharts.ChartValues<double>(normeZa.NumericVector.Data, normeZa.Statuses?.Data,
                                normeZa.StatusInfos?.Data,
                                column.Series));
                            break;
                        case BaseType.String:
                            column = new ColumnInfo(normeZa.StringVector, normeZa.Statuses, normeZa.StatusInfos, null);
                            break;
                        case BaseType.DateTime:
                            column = new ColumnInfo(normeZa.DateVector, normeZa.Statuses, normeZa.StatusInfos, null);
                            break;
                        case BaseType.Boolean:
                            column = new ColumnInfo(normeZa.BooleanVector, normeZa.Statuses, normeZa.StatusInfos, null);
                            break;
                    }
                    if (column != null)
                    {
                        column.DefaultCellStyle = column.ReadOnly ? LockedCellStyle : ValueCellStyle;
                        column.FillWeight = 1;
                        _ColumnList.Add(column);
                    }
                    // Statuses are resynchronized once after all columns are added, if any of the
                    // data carried statuses.
                    if (statusesColumn == false) { statusesColumn = normeZa.HasStatuses; }
                }
                else
                {
                    buffer.AppendLine(string.Format("{0} - {1}", normeZa.Size, normeZa.ModelUri));
                    errorCount++;
                }
            }
            if (list.Count > 0) { DrawChart(list); }
            if (statusesColumn) { ResynchronizeStatuses(); }
            if (errorCount > 0) { RaiseOnException(this, new ExceptionEventArgs(new Exception(ResModule.LoadResString(215, _Indexes.Length, _Range.GetUri(), buffer.ToString())))); }
        }
    }
}
