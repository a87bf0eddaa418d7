/*
 * Shows model series over a vector index range as a virtual-mode grid and a chart, and lets the
 * user filter the rows by range bands, statuses and action scripts. SetRange builds the block,
 * chunk and part bands from the range info, fills _Indexes with the vector indexes and calls
 * DrawDataChart. DrawDataChart calls ArrangeIndexes, which filters positions of _Indexes into
 * _ViewIndexes, then sizes the grid and redraws or loads the series. Every grid handler maps a row
 * through e.RowIndex + _ZoomOffset into _ViewIndexes, and column 0 of _ColumnList is always the
 * index column. Most properties are flags in _Options, and blActions bands line up with _Actions
 * shifted by one for the leading New Action band.
 */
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
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using System.Drawing.Drawing2D;
using ObteTo.Gdm.Base;
using Version = System.Version;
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
        /// <summary>
        /// Restores the chart from a StoreData tree, and ignores any other object. Each property is
        /// applied only when its key is present, so a partial store keeps the values left by
        /// ClearAll. The range is restored before the models so that they load over it, and the
        /// saved node names are then used as model uris.
        /// </summary>
        protected virtual void SetPersistenceData(object data)
        {
            StoreData pd = data as StoreData;
            if (pd == null) { return; }
            // Starts from an empty chart with the default range, so data from the previous state
            // cannot mix with the restored columns.
            ClearAll();
            if (pd.Properties.Contains("Options")) { Options = (DataChartOption)pd.Properties.GetValueAsInteger("Options"); }
            if (pd.Properties.Contains("ChartType")) { ChartType = (ChartType)pd.Properties.GetValueAsInteger("ChartType"); }
            if (pd.Properties.Contains("ChartTheme")) { ChartTheme = (ChartTheme)pd.Properties.GetValueAsInteger("ChartTheme"); }
            if (pd.Properties.Contains("ChartPalette")) { ChartPalette = (ChartPalette)pd.Properties.GetValueAsInteger("ChartPalette"); }
            if (pd.Properties.Contains("ViewMode")) { ViewMode = (DataChartViewMode)pd.Properties.GetValueAsInteger("ViewMode"); }
            if (pd.Properties.Contains("GridPlacement")) { GridPlacement = (DataGridPlacement)pd.Properties.GetValueAsInteger("GridPlacement"); }
            // Goes through SetRange, which rebuilds the band lists and the indexes before any
            // model is added.
            if (pd.Properties.Contains("RangeUri")) { SetRange(pd.Properties.GetValue("RangeUri", true)); }
            StringCollection uris = new StringCollection(pd.Nodes.GetNames());
            if (uris.Count == 0) { return; }
            // When none of the saved uris could be added there are no columns to restyle, so the
            // column settings are skipped.
            if (!AddModels(uris)) { return; }
            // Only nodes that have children and name a loaded column are restored; nodes for uris
            // that were skipped or are still loading are passed over.
            foreach (NodeItem cd in pd.Nodes.Where(ch => ch.HasChildren && _ColumnList.Contains(ch.Name)))
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[cd.Name];
                if (column.HasChart)
                {
                    // Color, chart type and series settings exist only for columns that have a
                    // chart series, which AddDataChart creates only for numeric data.
                    column.Color = Color.FromArgb(cd.ChildItems.GetValueAsInteger("Color"));
                    column.SetChartType((ChartType)cd.ChildItems.GetValueAsInteger("Type"), _Options);
                    DataCharts.SetSettings(column.Series, cd.ChildItems.Find("Settings")?.ChildItems);
                }
                column.Width = cd.ChildItems.GetValueAsInteger("Width");
                // The display index is applied only when IsBetween accepts it against 1 and Count
                // - 1, which keeps the index column in the first position.
                if (cd.ChildItems.GetValueAsInteger("DisplayIndex").IsBetween(1, _ColumnList.Count - 1)) { column.DisplayIndex = cd.ChildItems.GetValueAsInteger("DisplayIndex"); }
            }
        }
        #endregion Persistence

        // ReSharper disable once IdentifierTypo
        private void ArrangeIndexes()
        {
            // Rebuilds _ViewIndexes from scratch, which holds positions into _Indexes and the
            // column vectors, not vector indexes. A position is kept when it lies in a selected
            // range band, when any status column's status there is selected (only if status
            // filtering applies), and when the enforced actions do not skip it.
            using (new WaitCursor())
            {
                // Every enabled action receives begin-update here and end-update further down, so
                // the row callbacks in between are bracketed by a matched pair.
                PerformBeginUpdate();
                // The row count is cleared first so that the virtual grid does not ask for cells
                // through the old _ViewIndexes while the list is being replaced.
                DataGrid.RowCount = 0;
                _ZoomOffset = 0;
                _ViewIndexes = new List<int>(_Indexes.Length);
                if (_Indexes.Length > 0)
                {
                    List<ColumnInfo> list = new List<ColumnInfo>(_ColumnList.Count);
                    // Collects the data columns that carry statuses; column 0 is the index column
                    // and is skipped.
                    if (_Statuses.ShowStatuses && _ColumnList.Count > 1)
                    {
                        for (int c = 1; c < _ColumnList.Count; c++)
                        {
                            ColumnInfo column = (ColumnInfo)_ColumnList[c];
                            if (column.HasStatuses) { list.Add(column); }
                        }
                    }
                    // Status filtering is applied only when statuses are shown, at least one
                    // column has statuses, and not every status is selected; otherwise the status
                    // test would keep every row anyway.
                    if (list.Count > 0 && _Statuses.ShowStatuses && !_Statuses.TrueForAll()) // Adapt by Statuses
                    {
                        // When TrueForAll holds on the range info, the per-index range test is
                        // left out of the loop.
                        if (_RangeInfo.TrueForAll())
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
                                // The action check comes last in the condition, so actions are
                                // only asked about rows that already passed the range and status
                                // tests.
                                if (IsStatusSet(list, i) && PerformDataRowIndexAction(i)) { _ViewIndexes.Add(i); }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _Indexes.Length; i++)
                            {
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
                    // Rows are built in ascending order, so a descending sort is reached by
                    // reversing the finished list.
                    if (_SortOrder == SortOrder.Descending) { _ViewIndexes.Reverse(); }
                }
                PerformEndUpdate();
            }
        }

        // ReSharper disable once IdentifierTypo
        private bool IsStatusSet(IEnumerable<ColumnInfo> list, int index)
        {
            // A row passes when at least one status column has, at that position, a status that
            // _Statuses has selected.
            return list.Any(info => _Statuses.IsStatusSet(info.Statuses[index]));
        }

        private void SortIndexes()
        {
            // An empty view has nothing to reorder.
            if (_ViewIndexes.Count == 0) { return; }
            using (new WaitCursor())
            {
                // Sorting only toggles between ascending and descending, so reversing the list is
                // enough; the row count stays the same, and the grid and chart are repainted to
                // read the new order.
                _ViewIndexes.Reverse();
                DataGrid.Update();
                DataGrid.Refresh();
                RedrawChart();
            }
        }

        public void SetRange(string rangeUri)
        {
            // Parses the text as a vector range and applies it through the RangeUri overload.
            SetRange(new RangeUri(rangeUri, RangeKind.Vector));
        }

        public void SetRange(RangeUri rangeUri)
        {
            // The range is stored first because the parameterless SetRange reads _Range.
            _Range = rangeUri;
            SetRange();
        }

        // ReSharper disable once IdentifierTypo
        private void SetRange()
        {
            using (new WaitCursor())
            {
                // Saves the names of the loaded columns into _Uris before the grid columns are
                // removed, so the series can be fetched again over the new range.
                CacheUris();
                // Band lists are built only for a closed vector range that is neither default nor
                // relative; any other range clears the control and reloads the cached models
                // without bands.
                if (_Range.Kind == RangeKind.Vector && !_Range.IsOpenEnded && !_Range.IsDefault && !_Range.IsRelative)
                {
                    int index; // Generic loop variable.
                    int start = _Range.StartValue;
                    int end = _Range.EndValue;
                    SuspendLayout();
                    ClearChart();
                    ClearGrid(true);
                    // The range info supplies the block, chunk and part sizes and counts that the
                    // bands and ArrangeIndexes use.
                    _RangeInfo = new DataCharts.VectorRangeInfo(_Range);
                    blBlocks.Clear();
                    // The All band carries Tag -1, which the band click handler uses to tell it
                    // apart from the numbered bands whose Tag is their 1-based number.
                    blBlocks.Add("ALL", "All", BandList.BandState.Default).Tag = -1;
                    // A single block covers the whole range, so its label runs from start to end.
                    if (_RangeInfo.BlockCount == 1)
                    {
                        blBlocks.Add("1", string.Format("{0}-{1}", start, end)).Tag = 1;
                    }
                    else if (_RangeInfo.BlockCount > 1)
                    {
                        // Labels hold absolute vector indexes; for start 1, end 250, block size
                        // 100 and three blocks they read 1-100, 101-200 and 201-250, the last
                        // block being cut at end.
                        int size = _RangeInfo.BlockSize;
                        index = 1;
                        for (int i = 0; i < _RangeInfo.BlockCount; i++)
                        {
                            if (index == 1)
                            {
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
                    // Only the first block is selected after a range change, so the first view
                    // shows a single block instead of the whole range.
                    _RangeInfo.SetAllBlocks(false);
                    _RangeInfo.SetBlock(Convert.ToInt32(blBlocks[1].Tag), true);
                    blBlocks[1].Selected = true;
                    // All ends up selected only when the selected count equals Count - 1 while All
                    // was off; with one numbered band this selects All, with more bands it stays
                    // cleared.
                    blBlocks[0].Selected = blBlocks.SelectedCount == (blBlocks.Count - 1) && blBlocks[0].Selected == false;
                    // A chunk size of zero means blocks are not subdivided, so the chunk and part
                    // lists are emptied and hidden.
                    if (_RangeInfo.ChunkSize > 0)
                    {
                        blChunks.Clear();
                        blChunks.Add("ALL", "All", BandList.BandState.Default).Tag = -1;
                        int size = _RangeInfo.ChunkSize;
                        index = 1;
                        for (; index <= _RangeInfo.ChunkCount; index++)
                        {
                            if (index == 1)
                            {
                                // Chunk labels count from 1 inside a block; with chunk size 10
                                // they read 1-10, 11-20 and so on, up to ChunkCount.
                                blChunks.Add(index.ToString(), string.Format("1-{0}", index * size)).Tag = index;
                            }
                            else
                            {
                                blChunks.Add(index.ToString(), string.Format("{0}-{1}", ((index - 1) * size) + 1, index * size)).Tag = index;
                            }
                        }
                        _RangeInfo.SetAllChunks(false);
                        // As with blocks, only the first chunk starts selected.
                        _RangeInfo.SetChunk(1, true);
                        blChunks.SetSelectedByKey("1", true);
                        blChunks[0].Selected = blChunks.SelectedCount == (blChunks.Count - 1) && blChunks[0].Selected == false;
                        blChunks.Visible = true;
                        // Parts subdivide a chunk in the same way, with labels counted from 1
                        // inside the chunk.
                        if (_RangeInfo.PartSize > 0)
                        {
                            blParts.Clear();
                            blParts.Add("ALL", "All", BandList.BandState.Default).Tag = -1;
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
                            // Every part starts selected, and the part list is visible only while
                            // ExtendedRange is on.
                            blParts.SelectAll();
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
                    // The indexes are taken after the bands are built; DrawDataChart then filters
                    // them and draws.
                    _Indexes = _Range.GetVectorIndexes();
                    DrawDataChart();
                }
                else
                {
                    // Clear keeps _Uris, so the models cached above are added again over the new
                    // range.
                    Clear();
                    if (_Uris.Count > 0) { AddModels(_Uris.Where(UriBase.IsModelUri), false); }
                }
                // Drops the cached range tooltip so GetRangeToolTipText builds it again for the
                // new range.
                _RangeToolTipText = null;
            }
        }

        private void ScrollToView(int index, DateTimePart part)
        {
            // Finds the grid row whose vector index equals index; ctr stays -1 when there is none,
            // and the row overload then ignores it.
            int ind = 0;
            int ctr = -1;
            using (new WaitCursor())
            {
                if (part.HasFlag(DateTimePart.Hours))
                {
                    // ind is shared by the three loops, so a later loop resumes where an earlier
                    // one stopped; a match found by one loop is found again at once by the next,
                    // and the row found is the same.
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
                // Scrolls to the first row found or does nothing when ctr is -1.
                ScrollToView(ctr);
            }
        }

        private void ScrollToView(int row)
        {
            // Any row that IsBetween rejects against 0 and RowCount - 1 is ignored, which covers
            // -1 from a failed search and an empty grid.
            if (!row.IsBetween(0, DataGrid.RowCount - 1)) { return; }
            DataGrid.EnsureRowVisible(row);
            // Making the index cell of that row current also moves the grid's selection there.
            DataGrid.CurrentCell = DataGrid[0, row];
        }

        private void HighlightRange(int index)
        {
            using (new WaitCursor())
            {
                // Converts a grid row into its vector index before working out which bands contain
                // it.
                index = _Indexes[_ViewIndexes[index]];
                // Block keys are 1-based; with block size 100, index 150 gives key 150 / 100 + 1 =
                // 2.
                blBlocks.FindByKey(Convert.ToString(index / _RangeInfo.BlockSize + 1))?.Highlight();
                if (_RangeInfo.ChunkSize <= 0) { return; }
                // The remainder within the block picks the chunk; 150 % 100 = 50 and chunk size 10
                // gives key 50 / 10 + 1 = 6.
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
            // The text is built once and cached until ResetToolTips clears it; without a range, or
            // with the default range, the cached value, which may be null, is returned.
            if (_RangeToolTipText != null || _Range == null || _Range.IsDefault) { return _RangeToolTipText; }
            StringBuilder buffer = new StringBuilder(256);
            // Produces two lines, the range bounds and the number of indexes, e.g. "Range: 1 to
            // 250" then "Total indexes: 250".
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
            // Leaves a single command link keyed 1404, disabled in report mode; the ReportMode
            // setter and the band click handler look for exactly this key.
            blBlocks.Add("1404", "Click here to select Range", BandList.BandState.CommandLink).Enabled = !ReportMode;
            RecalcLayout();
            ResumeLayout();
        }

        #region Control Event Handlers

        private void blBlocks_BandClick(object sender, BandList.BandEventArgs e)
        {
            // One handler serves all four band lists, told apart by sender. A plain click changes
            // the selection and redraws, and a Shift click scrolls the grid to the clicked band
            // instead.
            if (!e.Modifiers.HasFlag(Keys.Shift))
            {
                if (sender.Equals(blBlocks))
                {
                    // The command link left by ClearRange runs command 1404 through ExecCommand
                    // instead of changing any selection.
                    if (e.Band.Key == "1404")
                    {
                        ExecCommand(new IdeCmdExecuteEventArgs(1404));
                        return;
                    }
                    // The All band either selects or clears every band and the matching range
                    // flags together.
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
                        // After a numbered band is clicked, every numbered band's state is copied
                        // into the range info, so the flags match the list whatever the click
                        // changed.
                        for (int i = 1; i < blBlocks.Count; i++)
                        {
                            BandList.BandInfo band = blBlocks[i];
                            _RangeInfo.SetBlock(Convert.ToInt32(band.Tag), band.Selected);
                        }
                        // Keeps All in step after a single band changes; the rule is the one used
                        // when the range is set.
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
                    // The status list marks its All band with Tag -2 instead of -1.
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
                // Shift clicks on All bands or on deselected bands do nothing, and the status list
                // is excluded from this path by the condition above.
                if (Convert.ToInt32(e.Band.Tag) <= -1) { return; }
                if (!e.Band.Selected) { return; }
                // The bands not clicked come from each list's highlighted band, so scrolling
                // inside a chunk or part keeps the block and chunk currently shown.
                int bloInd = 0;
                int chunInd = 1;
                int partInd = 1;
                DateTimePart part = DateTimePart.None;
                BandList.BandInfo band = blBlocks.HighlightedItem;
                if (band != null) { bloInd = Convert.ToInt32(band.Tag); }
                band = blChunks.HighlightedItem;
                if (band != null) { chunInd = Convert.ToInt32(band.Tag); }
                band = blParts.HighlightedItem;
                if (band != null) { partInd = Convert.ToInt32(band.Tag); }
                // The DateTimePart flags pick which of the ScrollToView search loops run; finer
                // lists turn on more of them.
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
                // Without chunks, block n starts at (n - 1) * BlockSize + 1; block 2 of size 100
                // gives 101.
                if (_RangeInfo.ChunkSize == 0)
                {
                    bloInd = ((bloInd - 1) * _RangeInfo.BlockSize) + 1;
                    ScrollToView(bloInd, part);
                    return;
                }
                // With chunks but no parts, the chunk offset is added to the block base; block 2,
                // chunk 3, sizes 100 and 10 give 100 + 21 = 121.
                if (_RangeInfo.PartSize == 0)
                {
                    bloInd = (bloInd - 1) * _RangeInfo.BlockSize;
                    chunInd = ((chunInd - 1) * _RangeInfo.ChunkSize) + 1;
                    ScrollToView(bloInd + chunInd, part);
                    return;
                }
                // With parts as well, all three offsets add up; block 2, chunk 3 and part 2 with
                // sizes 100, 10 and 2 give 100 + 20 + 3 = 123.
                bloInd = (bloInd - 1) * _RangeInfo.BlockSize;
                chunInd = (chunInd - 1) * _RangeInfo.ChunkSize;
                partInd = ((partInd - 1) * _RangeInfo.PartSize) + 1;
                ScrollToView(bloInd + chunInd + partInd, part);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void blBlocks_BandRightClick(object sender, BandList.BandEventArgs e)
        {
            // No menu is shown for the default range.
            if (_Range.IsDefault) { return; }
            int count = ((BandList)sender).Count;
            CommandBar cmdBar = ((CommonDialogs)Dialogs).CmdPopup;
            cmdBar.Clear();
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker");
            // Select All is enabled only when the list has more than two bands, i.e. All plus at
            // least two numbered bands.
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.SelectAll, "Select &All", CommandBarControlOption.None).Enabled = count > 2;
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "Extended Range", CommandBarControlOption.None).Checked = ExtendedRange;
            // ShowPopup returns the chosen command id, or 0 when the menu is dismissed.
            int value = cmdBar.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd, Type.Missing, Type.Missing);
            if (value != 0)
            {
                CommandBarControl control = cmdBar.Controls.Find(Missing.Value, value, Missing.Value, true);
                // The control with id 760 selects every band of the list that was right-clicked
                // and redraws; any other command goes to ExecCommand.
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
            // The popup is shared through Dialogs, so it is emptied again after use.
            cmdBar.Clear();
        }

        #endregion Control Event Handlers

        public void Abort()
        {
            // DoEvents lets pending window messages run before Abort returns, so other handlers
            // may execute inside this call.
            _Abort = true;
            Application.DoEvents();
        }

        private void DrawDataChart()
        {
            using (new WaitCursor())
            {
                // Clearing the zoom history and undoing resets the chart to its unzoomed view
                // before the rows change.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();
                DataGrid.RowCount = 0;
                // ArrangeIndexes resets the grid's row count itself; the row count is set again
                // only when rows remain.
                ArrangeIndexes();
                if (_ViewIndexes.Count > 0)
                {
                    // Highlights the bands that contain the first shown row.
                    HighlightRange(0);
                    DataGrid.RowCount = _ViewIndexes.Count;
                }
                // With loaded columns only the chart is redrawn. With none but cached uris and a
                // real range, the models are fetched over the range first.
                if (_ColumnList.Count > 1) { RedrawChart(); }
                else if (_Uris.Count > 0 && !_Range.IsDefault)
                {
                    // Only model uris among the cached ones are fetched.
                    NormeZas datas = LoadModels(new StringCollection(_Uris.Where(UriBase.IsModelUri)), _Range.GetUri());
                    if (datas.Count < 1) { return; } // Error
                    RangeUri range = new RangeUri(datas[0].RangeUri, RangeKind.Vector); // Correct Ranges First.
                    // When the server returns a range whose start, end or step differs, SetRange
                    // runs again with it and leads back here, so the data is added over the
                    // corrected range instead.
                    if (_Range.StartValue != range.StartValue || _Range.EndValue != range.EndValue || _Range.StepValue != range.StepValue)
                    {
                        SetRange(range);
                        return;
                    }
                    // Columns are built only when the loaded range matches the current one.
                    AddDataChart(datas);
                }
            }
        }

        private void RedrawChart()
        {
            // Column 0 holds the indexes, so there is nothing to chart without a data column.
            if (_ColumnList.Count <= 1) { return; }
            List<DataCharts.ChartValues<double>> list = new List<DataCharts.ChartValues<double>>(_ColumnList.Count - 2);
            for (int c = 1; c < _ColumnList.Count; c++)
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[c];
                BaseType type = column.BaseType;
                if (type != BaseType.Numeric && type != BaseType.Numeric) { continue; }
                // Each numeric column gives its values, statuses and status infos with the series
                // they are drawn into; the status parts may be null.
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
                // A series must have exactly one value per index; any other size is listed in the
                // error text and gets no column.
                if (normeZa.Size == _Indexes.Length)
                {
                    ColumnInfo column = null;
                    switch (normeZa.BaseType)
                    {
                        case BaseType.Numeric:
                            // Only numeric data gets a new chart series; the other base types
                            // become grid-only columns.
                            column = new ColumnInfo(normeZa.NumericVector, normeZa.Statuses, normeZa.StatusInfos, DataCharts.AddNewChart(_SeriesList, _ChartType, _Options));
                            list.Add(new DataCharts.ChartValues<double>(normeZa.NumericVector.Data, normeZa.Statuses?.Data,
                                normeZa.StatusInfos?.Data,
                                column.Series));
                            break;
                        case BaseType.String:
                            // Base types without a case here, e.g. Range, leave column null and no
                            // column is added.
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
                    // Any series with statuses, added or not, makes the status band list
                    // resynchronize after the loop.
                    if (statusesColumn == false) { statusesColumn = normeZa.HasStatuses; }
                }
                else
                {
                    // Each line reads size then model uri; with 100 indexes, a model of 90 values
                    // adds "90 - " followed by its uri.
                    buffer.AppendLine(string.Format("{0} - {1}", normeZa.Size, normeZa.ModelUri));
                    errorCount++;
                }
            }
            if (list.Count > 0) { DrawChart(list); }
            if (statusesColumn) { ResynchronizeStatuses(); }
            // All size mismatches are reported together as one exception through OnException, and
            // the rest of the series stay added.
            if (errorCount > 0) { RaiseOnException(this, new ExceptionEventArgs(new Exception(ResModule.LoadResString(215, _Indexes.Length, _Range.GetUri(), buffer.ToString())))); }
        }
    }

    // The properties, grid handlers, events, application members, settings and actions of the
    // chart, as its series sibling has them (the vector chart's indexes are vector positions).
    public partial class VectorDataChart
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
            // Changed is recomputed by HasChanged after each pushed cell value and reset to false
            // by ClearData and Clear.
            protected internal set { _Changed = value; }
        }

        [Browsable(false)]
        public int SeriesCount
        {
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
            get { return _Range?.GetOriginalUri(); }
        }

        [DefaultValue(false)]
        public bool Restricted
        {
            get { return _Options.HasFlag(DataChartOption.Restricted); }
            // The setter sets or clears a single bit, so the other options are left as they are.
            set { _Options = value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted; }
        }

        [DefaultValue(false)]
        public bool LiveUpdates
        {
            get { return _Options.HasFlag(DataChartOption.LiveUpdates); }
            set
            {
                // The toggle runs only on a real change, so setting the current value does no
                // work.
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

                // Turning report mode on also turns preview mode on, which in turn sets ReadOnly;
                // turning it off leaves both as they are.
                if (value)
                    PreviewMode = true;

                // Only when blBlocks holds exactly one entry with this key does that entry follow
                // report mode, disabled while report mode is on. In every other case the
                // collection is not touched.
                if ((blBlocks.Count == 1) && blBlocks.ContainsKey("1404"))
                    blBlocks[0].Enabled = !value;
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

                // Preview mode forces ReadOnly on when it is turned on, but turning it off does
                // not clear ReadOnly.
                if (value)
                    ReadOnly = true;
            }
        }

        [DefaultValue(typeof(DataChartRenderingMode), "HighQuality")]
        public DataChartRenderingMode RenderingMode
        {
            // The value is cast straight between DataChartRenderingMode and SmoothingMode, so the
            // two enums are read as sharing numbers.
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
                // Reports the type of the series last hit in the chart, or None when no series was
                // hit or ClearChart has reset the hit info.
                Series series = _ChartHitInfo.ASeries;

                if (series == null)
                    return ChartType.None;

                return DataChartExtensions.GetChartType(series);
            }
        }

        [DefaultValue(typeof(ChartType), "FastLine")]
        ChartType IDataChart.SurfaceType
        {
            // The interface's surface type is the same setting as ChartType, with the same
            // coercion.
            get { return this.ChartType; }
            set { this.ChartType = value; }
        }

        [DefaultValue(typeof(ChartType), "FastLine")]
        public ChartType ChartType
        {
            get { return _ChartType; }
            set
            {
                // Only 2D types are accepted; any other type becomes FastLine before the change
                // test, so it counts as no change when FastLine is already set.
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


        #endregion

        #region +(Private) ClearChart Method

        private void ClearChart()
        {
            // Clear all Series!

            ResetSeriesPointTool();

            DataChart.Series.RemoveAllSeries();
            DataChart.Series.Clear(true);

            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            // Clears the stored hit point and info so menus and SeriesType do not refer to series
            // that were just removed.
            _ChartHitPoint = Point.Empty;
            _ChartHitInfo = default(ChartClickedPart);
        }

        #endregion

        #endregion

        #region DataGrid Event Methods

        private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            string title = null;
            StringBuilder sb = new StringBuilder(512);

            // Picks the tooltip from the cell kind: the index header shows range details, a series
            // header shows the column's tooltip, and a data cell shows original values or a cut
            // string.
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

                // For an edited cell the original value is shown, followed by the original and
                // current status when the status changed too.
                if (col.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                {
                    switch (col.BaseType)
                    {
                    case BaseType.DateTime:
                    case BaseType.Range:
                        sb.AppendFormat("Original value: {0}", CoreGlobals.FormatDateTime(col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]), _DateTimeFormat));
                        break;

                    case BaseType.Numeric:

                        // Missing numeric values are shown as NaN text, not as the raw stored
                        // value.
                        double oldValue = Convert.ToDouble(col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                        sb.AppendFormat("Original value: {0}", oldValue.IsMissing() ? Double.NaN.ToString() : oldValue.ToString());
                        break;

                    default:

                        sb.AppendFormat("Original value: {0}", col.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                        break;
                    }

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
                    // An unchanged string cell gets a tooltip only when its display is cut, and
                    // the tooltip then holds the full value.
                    if (col.IsValueCut(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                        sb.Append(col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                }
            }

            // The tooltip is activated only when there is text, so cells with nothing to say leave
            // it inactive.
            if (sb.Length > 0)
            {
                _GridToolTip.Active = true;
                _GridToolTip.ToolTipTitle = title;
                _GridToolTip.ToolTipText = sb.ToString();
            }
        }

        private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Do not use a cell template to remain compatible to the MS .NET 2.0 DataGridView, and to display
                // the row header better when the DataGridView's RowHeadersWidthSizeMode is set to AutoSizeToAllHeaders!

                e.Value = _Indexes[_ViewIndexes[e.RowIndex + _ZoomOffset]].ToString();
            }
            else
            {
                ColumnInfo col = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // For editable columns the cell style marks cells whose value or status differs
                // from the original, and unmarks them when they match again.
                if (!col.ReadOnly)
                {
                    if (col.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]) || col.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                    {
                        // The style is assigned only when it differs, so repeated value requests
                        // do not set it again on every repaint.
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

                    // A missing numeric value is shown as NaN when it is NaN, and as an empty cell
                    // otherwise.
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

        private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ResetToolTips(DataChartToolTipType.Grid);
        }

        private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value the grid cannot convert cancels the edit, so the stored value stays as it
            // was.
            DataGrid.CancelEdit();
        }

        private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            ((ColumnInfo)_ColumnList[e.ColumnIndex]).ParseCellValue(e);
        }

        private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            ((ColumnInfo)_ColumnList[e.ColumnIndex]).SetValue(_ViewIndexes[e.RowIndex + _ZoomOffset], e.RowIndex + _ZoomOffset, e.Value);
            // Changed is recomputed over all columns, so reverting the last edited cell can clear
            // it again.
            Changed = HasChanged();
        }

        private void DataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Edits are checked against the lock rules only while statuses are shown; otherwise
            // any cell of an editable column can be edited.
            if (_Statuses.ShowStatuses && (e.RowIndex > -1) && (e.ColumnIndex > 0))
            {
                // Cancel the event if the value cannnot be modified
                e.Cancel = !CanChangeValue(e.ColumnIndex, _ViewIndexes[e.RowIndex + _ZoomOffset]);
            }
        }

        private void DataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button != MouseButtons.Left) || (e.ColumnIndex != 0))
                return;

            // Only a left click on the index header toggles the order, which SortIndexes applies
            // by reversing the rows.
            _SortOrder = (_SortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;

            _ColumnList[0].HeaderCell.SortGlyphDirection = _SortOrder;
            SortIndexes();
        }

        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Stores the hit and marks the grid as its origin, so GetHitColIndex and
            // CanRevertChanges read the grid position instead of the chart.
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

        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Reload the series data of the data chart when Alt Key+F5 was pressed.

            if ((_ColumnList.Count > 1) && (e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.F5))
                ReloadData();

            // The context-menu key is routed through the mouse-up handler, as if the grid had been
            // right-clicked.
            if (e.KeyCode == Keys.Apps)
                DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
        }

        private void DataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Execute the clipboard commands when the clipboard shortcuts were pressed.

            if ((e.Control) && (e.KeyCode == Keys.V))
                ExecCommand(new IdeCmdExecuteEventArgs(755));
            if ((e.Control) && (e.KeyCode == Keys.C))
                ExecCommand(new IdeCmdExecuteEventArgs(754));
        }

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
                // Actions paint first; then, when the column has live indexes or statuses, the
                // cell is drawn in full here and the default painting is skipped.
                ColumnInfo info = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // method draws value change indicator and range border
                PerformDataCellPaintAction(info, e, _ViewIndexes[e.RowIndex + _ZoomOffset]);

                // Cells without indicators are left to the grid's default painting after the
                // actions.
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

                // The content is painted after the indicators so the value appears above them, and
                // Handled stops the grid from painting the cell again.
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
            else
            if ((e.RowIndex > -1) && (e.ColumnIndex == 0))
            {
                // Index cells are only offered to the actions; the grid paints them by default.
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

        private bool CanChangeValue(int colIndex, int index)
        {
            ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

            // Read-only columns are never editable; columns without statuses always are.
            if ((col == null) || col.ReadOnly)
                return false;

            if (!col.HasStatuses)
                return true;

            // A cell whose status was changed stays editable when its original status was
            // unlocked, even if the current one is locked, so a user can undo a status they set;
            // otherwise the current lock decides.
            if (col.HasStatusChanged(index) && !col.GetOldLockedState(index))
                return true;

            return !col.GetLockedState(index);
        }

        #endregion

        #region +(Private) CanRevertChanges Method

        private bool CanRevertChanges()
        {
            bool canRevert = false;

            // On a series header the column's Changed flag decides; on data cells any changed
            // selected data cell allows a revert; anywhere else the control's Changed flag
            // decides.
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

            // With no selected cells the data-cell case returns false early, before reaching here.
            return canRevert;
        }

        #endregion
        
        #region +(Private) HasCellChanged Method

        private bool HasCellChanged(int rowIndex, int colIndex)
        {
            // The index column never has changes.
            if (colIndex < 1)
                return false;

            ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

            // Row -1 is the header, which stands for the whole column.
            if (rowIndex == -1)
                return col.Changed;

            int index = _ViewIndexes[rowIndex + _ZoomOffset];

            return (col.HasValueChanged(index) || col.HasStatusChanged(index));
        }

        #endregion

        #region +(Private) HasChanged Method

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
            // Index 0 and indexes past the last column give None, so a series that FindColumnIndex
            // does not find yields no attributes.
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]).Attributes : DataChartAttribute.None;
        }

        private DataChartAttribute GetColAttributes(Series series)
        {
            // A series is mapped to its column first; an unknown series gives index 0 and so None.
            return GetColAttributes(FindColumnIndex(series));
        }

        #endregion

        #region +(Private) GetDataColumn Methods

        private ColumnInfo GetDataColumn(int colIndex)
        {
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]) : null;
        }

        private ColumnInfo GetDataColumn(Series series)
        {
            return GetDataColumn(FindColumnIndex(series));
        }

        #endregion

        #region +(Private) FindColumn Method

        private ColumnInfo FindColumn(string uri)
        {
            for (int index = 1; index < _ColumnList.Count; index++)
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[index];

                // Uris are compared without regard to case, so two spellings of one uri find the
                // same column.
                if (string.Compare(column.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0)
                    return column;
            }

            return null;
        }

        private ColumnInfo FindColumn(Series series)
        {
            int colIndex = FindColumnIndex(series);
            ColumnInfo column = null;

            // Index 0 means no match, since the index column never has a series.
            if (colIndex > 0)
                column = _ColumnList[colIndex] as ColumnInfo;

            return column;
        }

        #endregion

        #region +(Private) FindColumnIndex Method

        private int FindColumnIndex(Series series)
        {
            // 0 is the not-found value throughout, because column 0 is the index column.
            if (series == null)
                return 0;

            // series column has id > 0
            for (int colIndex = 1; colIndex < _ColumnList.Count; colIndex++)
            {
                ColumnInfo col = (ColumnInfo)_ColumnList[colIndex];

                if (col.HasChart && col.Series.Equals(series))
                    return colIndex;
            }

            // Columns without a chart are skipped, so a series is only matched to a numeric
            // column.
            return 0;
        }

        #endregion

        #region +(Private) GetHitColumnIndex Method

        private int GetHitColIndex()
        {
            // The last hit origin decides where the column comes from: the grid hit's column, or
            // the column of a hit chart series; anything else gives 0.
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
            return (colIndex > 0) && (colIndex < _ColumnList.Count) ? ((ColumnInfo)_ColumnList[colIndex]) : null;
        }

        #endregion

        #region +(Private) GetSelectedColumn Method

        private ColumnInfo GetSelColumn()
        {
            for (int colIndex = 1; colIndex < _ColumnList.Count; colIndex++)
            {
                // Returns the first selected data column from the left; the index column is never
                // returned.
                if (_ColumnList[colIndex].Selected)
                    return (ColumnInfo)_ColumnList[colIndex];
            }

            return null;
        }

        #endregion

        #region +(Private) ClearGrid Method

        private void ClearGrid(bool rows = true)
        {
            // Virtual mode is turned off while columns are removed and turned on again after, so
            // the removal does not make the grid ask for cell values.
            DataGrid.VirtualMode = false;

            if (rows)
                DataGrid.RowCount = 0;

            // Every column after the first is removed; the index column stays.
            while (DataGrid.Columns.Count > 1)
                DataGrid.Columns.RemoveAt(1);

            DataGrid.VirtualMode = true;

            // The stored hit would point at removed columns, so it is reset to Nowhere.
            _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
        }

        #endregion

        #endregion
    

    #region Events

    public event OnSkippedUrisEventHandler OnSkippedUris
    {
      // Handlers are kept in a list created on first subscription; the same handler can be added
      // twice, and remove takes out one occurrence.
      add => (e_OnSkippedUris ??= new List<OnSkippedUrisEventHandler>()).Add(value);
      remove => e_OnSkippedUris?.Remove(value);
    }

    public event EventHandler RangeChanged
    {
      add => (e_RangeChanged ??= new List<EventHandler>()).Add(value);
      remove => e_RangeChanged?.Remove(value);
    }

    [CLSCompliant(false)]
    public event IdeCmdExecuteEventHandler CmdExecute
    {
      add => (e_CmdExecute ??= new List<IdeCmdExecuteEventHandler>()).Add(value);
      remove => e_CmdExecute?.Remove(value);
    }

    [CLSCompliant(false)]
    public event IdeCmdUpdateEventHandler CmdUpdate
    {
      add => (e_CmdUpdate ??= new List<IdeCmdUpdateEventHandler>()).Add(value);
      remove => e_CmdUpdate?.Remove(value);
    }

    public event ExceptionEventHandler OnException
    {
      add => (e_OnException ??= new List<ExceptionEventHandler>()).Add(value);
      remove => e_OnException?.Remove(value);
    }

    #endregion

    #region Event Raising

    protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
    {
      // Handlers run in subscription order, and null entries are skipped.
      e_OnSkippedUris?.ForEach(h => h?.Invoke(sender, e));
    }

    protected internal void RaiseRangeChanged(object sender, EventArgs e)
    {
      e_RangeChanged?.ForEach(h => h?.Invoke(sender, e));
    }

    [CLSCompliant(false)]
    protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
    {
      e_CmdExecute?.ForEach(e, h => h?.Invoke(sender, e));
    }

    [CLSCompliant(false)]
    protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
    {
      e_CmdUpdate?.ForEach(e, h => h?.Invoke(sender, e));
    }

    protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
    {
      e_OnException?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion

    #region Application Properties

    /// <summary>
    /// These members read through _IdeApp, which is set by Initialize.
    /// </summary>
    protected IdeAppExt IdeApp => _IdeApp;

    protected Permission GetPermission(string uri) => PolicyControl.GetPermission(uri);

    ServerUri IGdmBaseAPI.ServerUri => ServerUri;

    protected ServerUri ServerUri => _IdeApp.ServerUri;

    Version IGdmBaseAPI.VersionInfo => VersionInfo;

    protected Version VersionInfo => _IdeApp.VersionInfo;

    GdmActions IGdmAPI.API => API;

    GdmBaseActions IGdmBaseAPI.API => API;

    protected GdmActions API => _IdeApp.API;

    ToolsManager IAppExt.Tools => Tools;

    protected ToolsManager Tools => _IdeApp.Tools;

    Transforms.TransformManager IAppExt.Transforms => Transforms;

    protected Transforms.TransformManager Transforms => _IdeApp.Transforms;

    Security.SecurityManager IAppExt.Security => Security;

    protected Security.SecurityManager Security => _IdeApp.Security;

    ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

    protected ReadOnlyPropertyItems ServerInfo => API.ServerInfo;

    LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

    protected LicenseControl LicenseControl => API.LicenseControl;

    FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

    protected FeatureControl FeatureControl => API.FeatureControl;

    PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

    protected PolicyControl PolicyControl => API.PolicyControl;

    bool IAppExt.Connected => Connected;

    /// <summary>
    /// Connected reports only whether Initialize has run.
    /// </summary>
    protected bool Connected => _Initialized;

    Data.IManagedDataActions IAppExt.ManagedAPI => ManagedAPI;

    protected Data.IManagedDataActions ManagedAPI => _IdeApp.ManagedAPI;

    Data.DataManager IAppExt.Data => Data;

    protected Data.DataManager Data => _IdeApp.Data;

    Types.TypesManager IAppExt.Types => Types;

    protected Types.TypesManager Types => _IdeApp.Types;

    Dialogs.CommonDialogs IApp.Dialogs => Dialogs;

    Dialogs.DialogsManager IAppExt.Dialogs => Dialogs;

    protected Dialogs.DialogsManager Dialogs => _IdeApp.Dialogs;

    #endregion

    #region Public Methods

    [Browsable(false)]
    public bool Initialized => _Initialized;

    public void Initialize(ServerUri serverUri)
    {
      // The first successful Initialize wins; later calls, and calls with null, do nothing.
      if (_Initialized || serverUri is null)
        return;

      // Builds an application object over new actions and connects it to the server before handing
      // it to the main overload.
      var app = new IdeAppImpl();
      app.Initialize(new GdmActions());
      app.Connect(serverUri);

      Initialize(app);
    }

    public void Initialize(GdmActions gdmActions)
    {
      if (_Initialized || gdmActions is null)
        return;

      IdeAppImpl app = new IdeAppImpl();
      app.Initialize(gdmActions);

      Initialize(app);
    }

    public void Initialize(IdeAppExt ideApp)
    {
      if (_Initialized || ideApp == null)
        return;

      _IdeApp = ideApp;
      // The flag is set before SyncActions runs, because SyncActions adds no scripts while
      // Initialized is false.
      _Initialized = true;

      // ActionScripts is static, so all charts share one script manager and each one subscribes to
      // its events.
      ActionScripts.Initialize(_IdeApp);
      SyncActions();

      // The closing handler unsubscribes again, so the shared manager does not keep calling a
      // closed chart.
      if (ParentForm != null)
        ParentForm.FormClosing += ParentForm_Closing;

      ActionScripts.OnActionScript += ActionManager_OnActionScript;

      // Settings are applied last, once the application object they read through is set.
      InitializeSettings(true);
    }

    #endregion

    #region Properties

    [DefaultValue(true)]
    public bool UseTextAxis
    {
      get => _Options.HasFlag(DataChartOption.TextAxis);
      set
      {
        if (value == UseTextAxis)
          return;

        _Options = value ? _Options | DataChartOption.TextAxis : _Options & ~DataChartOption.TextAxis;
        // The axis change is applied by redrawing the chart.
        RedrawChart();
      }
    }

    [DefaultValue(false)]
    public bool ZoomAnimation
    {
      get => _Options.HasFlag(DataChartOption.ZoomAnimation);
      set
      {
        if (value == ZoomAnimation)
          return;

        _Options = value ? _Options | DataChartOption.ZoomAnimation : _Options & ~DataChartOption.ZoomAnimation;
        DataChart.Zoom.Animated = value;
      }
    }

    [DefaultValue(false)]
    public bool ZoomHistory
    {
      get => _Options.HasFlag(DataChartOption.ZoomHistory);
      set
      {
        if (value == ZoomHistory)
          return;

        _Options = value ? _Options | DataChartOption.ZoomHistory : _Options & ~DataChartOption.ZoomHistory;
        DataChart.Zoom.History = value;
      }
    }

    [DefaultValue(false)]
    public bool ReadOnly
    {
      get => _Options.HasFlag(DataChartOption.ReadOnly);
      set => _Options = value ? _Options | DataChartOption.ReadOnly : _Options & ~DataChartOption.ReadOnly;
    }

    [Browsable(false)]
    public DataChartOption Options
    {
      get => _Options;
      set
      {
        if (value == _Options)
          return;

        // Flags are copied in this order. ReadOnly is set before preview and report mode, which
        // can turn it on again, so a value with ReportMode but without ReadOnly still ends with
        // ReadOnly set. DisableMenu and DisableView are not among the copied flags and keep their
        // current state.
        ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
        PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
        ReportMode = value.HasFlag(DataChartOption.ReportMode);
        Restricted = value.HasFlag(DataChartOption.Restricted);

        ExtendedRange = value.HasFlag(DataChartOption.ExtendedRange);
        AllowDragPoint = value.HasFlag(DataChartOption.DragPoint);
        ShowFooter = value.HasFlag(DataChartOption.Footer);
        ShowHeader = value.HasFlag(DataChartOption.Header);
        ShowLabels = value.HasFlag(DataChartOption.Labels);
        ShowLegends = value.HasFlag(DataChartOption.Legends);
        ShowStatuses = value.HasFlag(DataChartOption.Statuses);
        AllowRotate = value.HasFlag(DataChartOption.Rotate);
        View3D = value.HasFlag(DataChartOption.View3D);
        UseTextAxis = value.HasFlag(DataChartOption.TextAxis);
        ShowActions = value.HasFlag(DataChartOption.Actions);

        LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
        ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
        ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
      }
    }

    [DefaultValue(DataChartViewMode.Both)]
    public DataChartViewMode ViewMode
    {
      get => _ViewMode;
      set
      {
        if (value == ViewMode)
          return;

        // The redraw kind is worked out from the old and the new mode before the field is
        // overwritten.
        var redraw = DataChartExtensions.Redraw(_ViewMode, value);
        _ViewMode = value;
        ToggleViewMode(redraw == DataChartViewMode.Both);
      }
    }

    [DefaultValue(DataGridPlacement.Bottom)]
    public DataGridPlacement GridPlacement
    {
      get => _GridPlacement;
      set
      {
        // Values outside 0 to 3 fall back to Bottom before the change test.
        if (!Convert.ToInt32(value).IsBetween(0, 3))
          value = DataGridPlacement.Bottom;

        if (value == GridPlacement)
          return;

        _GridPlacement = value;
        ToggleViewMode(false);
      }
    }

    /// <summary>
    /// Joins the date and time formats with one space, e.g. "dd/MM/yyyy HH:mm:ss".
    /// </summary>
    private string DateTimeFormat => _DateFormat + Strings.Space(1) + _TimeFormat;

    [DefaultValue(typeof(string), "dd/MM/yyyy")]
    public string DateFormat
    {
      get => _DateFormat;
      set
      {
        // A blank or whitespace-only format falls back to the default.
        if (string.IsNullOrEmpty(Strings.Trim(value)))
          value = "dd/MM/yyyy";
        _DateFormat = value;
      }
    }

    [DefaultValue(typeof(string), "HH:mm:ss")]
    public string TimeFormat
    {
      get => _TimeFormat;
      set
      {
        if (string.IsNullOrEmpty(Strings.Trim(value)))
          value = "HH:mm:ss";
        _TimeFormat = value;
      }
    }

    public DataGridViewCellStyle IndexCellStyle => _IndexCellStyle;

    public DataGridViewCellStyle ValueCellStyle => _ValueCellStyle;

    public DataGridViewCellStyle LockedCellStyle => _LockedCellStyle;

    public DataGridViewCellStyle EditedCellStyle => _EditedCellStyle;

    public void ResetGridStyles()
    {
      // The index column and locked cells share a lightened text color; edited cells are drawn in
      // a separate color so changes stand out.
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
      _DateFormat = "dd/MM/yyyy";
      _TimeFormat = "HH:mm:ss";
      ResetGridStyles();
    }

    #endregion

    #region Data

    public void ClearData()
    {
      // Drops the series and their uris but keeps the row count, the range bands and the indexes.
      _Uris.Clear();
      ClearChart();
      ClearGrid(false);
      ResetToolTips(DataChartToolTipType.Grid | DataChartToolTipType.Chart);
      _ZoomOffset = 0;
      _Changed = false;
    }

    /// <summary>
    /// Resets the view and the indexes but keeps _Uris, which SetRange relies on to reload models
    /// over a new range.
    /// </summary>
    public void Clear()
    {
      ClearChart();
      ClearGrid(true);
      ClearRange();

      ResetActions();

      ResetToolTips();

      _ZoomOffset = 0;
      _Changed = false;

      // Empty index arrays, not null, so later Length and Count reads still work.
      _Indexes = new int[0];
      _ViewIndexes = new List<int>();
    }

    public void ClearAll()
    {
      Clear();

      _Uris.Clear();

      // The range info may not exist yet, so it is reset only when present; the range returns to a
      // copy of the default from settings.
      _RangeInfo?.Reset();
      _Range = _DefaultRange.Clone();
      _HasTimeZone = _Range.HasTimeZone;

      // Every status is selected again so no rows are hidden by statuses.
      _Statuses.SetAllStatuses(true);
      blStatuses.SelectAll();

      // The sort order and the header glyph are reset together so they match.
      _SortOrder = SortOrder.Ascending;
      _ColumnList[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
    }

    #endregion

    #region Tool-Tips

    private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.Grid | DataChartToolTipType.Chart | DataChartToolTipType.Range)
    {
      // The cast to object makes the null check a plain reference comparison.
      if (type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip as object != null)
      {
        _GridToolTip.Hide();
        _GridToolTip.Active = false;
        _GridToolTip.ToolTipTitle = null;
        _GridToolTip.ToolTipText = null;
      }

      if (type.HasFlag(DataChartToolTipType.Chart) && _ChartToolTip as object != null)
      {
        _ChartToolTip.Hide();
        _ChartToolTip.Active = false;
        _ChartToolTip.ToolTipTitle = null;
        _ChartToolTip.ToolTipText = null;
      }

      // Only the cached text is dropped; it is rebuilt on the next request.
      if (type.HasFlag(DataChartToolTipType.Range))
        _RangeToolTipText = null;
    }

    private void InitializeToolTips(bool balloon)
    {
      // Both tooltips start inactive and are activated only when a cell has text to show.
      _GridToolTip = new()
      {
        IsBalloon = balloon,
        StripAmpersands = false,
        MaxWidth = 700,
        Active = false,
      };
      _GridToolTip.Initialize(DataGrid.Handle);

      _ChartToolTip = new()
      {
        IsBalloon = balloon,
        StripAmpersands = false,
        MaxWidth = 700,
        Active = false,
      };
      _ChartToolTip.Initialize(DataChart.Handle);
    }

    #endregion

    #region Chart Methods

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
      // Opens the settings at the last chart hit point, then forgets that point so a later call
      // does not reuse it.
      ShowChartSettings(_ChartHitPoint);
      _ChartHitPoint = Point.Empty;
    }

    private void ShowChartSettings(Point location)
    {
      // The callback copies changes made in the dialog back into _Options directly, so the option
      // bits follow the chart without running the toggles again.
      DataCharts.ShowSettings(DataChart, location, (_, e) =>
      {
        if (e.Action != DialogAction.Update || e.WParam is not ChartSettingEventArgs args)
          return;

        if (args.Type == typeof(Steema.TeeChart.Aspect) && string.Compare(args.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
        {
          _Options = DataChart.Aspect.View3D ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
        }
        else if (args.Type == typeof(Steema.TeeChart.Legend) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
        {
          _Options = DataChart.Legend.Visible ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
        }
        else if (typeof(Steema.TeeChart.Title).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
        {
          _Options = DataChart.Header.Visible ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
          _Options = DataChart.Footer.Visible ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
        }
        else if (typeof(Series).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // A series color change repaints the grid, whose header cells are drawn by the columns.
          DataGrid.Invalidate();
        }
      }, ParentForm);
    }

    #endregion

    #region Settings

    public void UpdateSettings()
    {
      // Settings are applied again, then the band lists and the grid are repainted to show them.
      InitializeSettings(false);

      blBlocks.Redraw();
      blChunks.Redraw();
      blParts.Redraw();
      blStatuses.Redraw();
      blActions.Redraw();

      DataGrid.Refresh();
    }

    private void InitializeSettings(bool initial)
    {
      SettingsManager.ApplyTheme(this);

      // Setting value 1 selects balloon tooltips; other values give plain ones.
      InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);
      DataChartsExt.ApplySettings(this, initial);

      _DateTimeFormat = GlobalSettings.ShortDateTimeFormat;
      _Rescale = (RescaleMethod)SettingsManager.GetValueAsInteger("VectorRescaleMethod", 0);
      _Conversion = (DataLibrary.DataConversionMethod)SettingsManager.GetValueAsInteger("VectorConversionMethod", 1);
      // The default range comes from the settings and is kept apart from the current range.
      _DefaultRange = new(SettingsManager.GetValueAsString("VectorRangeUri", ""), RangeKind.Vector);

      // The current range is replaced only when there is none or it is an open-ended default, so a
      // range the user chose survives a settings update.
      if (_Range == null || (_Range.IsDefault && _Range.IsOpenEnded))
        _Range = _DefaultRange.Clone();

      if (_Range != null)
      {
        _HasTimeZone = _Range.HasTimeZone;
      }

      InitializeStatuses();
    }

    #endregion

    #region Event Handlers

    private void VectorDataChart_Load(object sender, EventArgs e)
    {
      // A load that happens while the form is closing is ignored.
      if (_Closing)
        return;

      SuspendLayout();

      SetViewMode();

      ResumeLayout();
    }

    void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e) => ProcessMessage(sender, e);

    internal void ProcessMessage(object sender, IdeMsgEventArgs e)
    {
      // Only notification messages are passed on; other messages are ignored.
      if (e.Msg == IdeMsg.Notification)
        OnNotification((NotificationEventArgs)e.WParam);
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
      // Only key-down messages (WM_KEYDOWN, WM_SYSKEYDOWN) are checked for F9, so releasing the
      // key does not toggle again.
      if (m.Msg.EqualsAny(0x100, 0x104))
      {
        // The key code in WParam is combined with the modifier keys held at that moment.
        var e = new KeyEventArgs((Keys)(int)(long)m.WParam | ModifierKeys);

        // F9 alone toggles full screen and the key is marked as handled; with any modifier the key
        // goes on as usual.
        if (e.Modifiers == Keys.None && e.KeyCode == Keys.F9)
        {
          DataChartExtensions.ToggleFullScreen(DataChart);
          return true;
        }
      }

      return base.ProcessKeyPreview(ref m);
    }

    #endregion

    #region Actions

    // The action instances follow the bands of blActions, the first band being New Action.
    private readonly List<ActionInstance> _Actions = new List<ActionInstance>(10);

    /// <summary>
    /// Created on first use and shared by every chart.
    /// </summary>
    internal static ActionScriptManager ActionScripts =>
      _ActionScripts ?? (_ActionScripts = new ActionScriptManager());

    internal static void RefreshActionScripts()
    {
      // Nothing is rebuilt while scripts are disabled by policy or before any chart has created
      // the manager.
      if (GroupPolicies.DisableActionScripts || _ActionScripts == null) return;
      Application.DoEvents();
      _ActionScripts.RebuildActions();
    }

    private bool HasEnforcedActions()
    {
      // Actions only take part in filtering and painting when at least one is enabled and
      // selected.
      return _Actions.Count > 0 && _Actions.Exists(ax => !ax.Disabled && ax.Selected);
    }

    private void ResetActions()
    {
      // Deselects the instances and their bands together, so both stay in step.
      _Actions.ForEach(ax => ax.Selected = false);
      blActions.DeselectAll();
    }

    private List<DataCellInfo> GetRowCells(int viewIndex)
    {
      // Column 0 holds the index, so the row holds the data columns only.
      var cells = new List<DataCellInfo>();
      for (var c = 1; c < _ColumnList.Count; c++)
        cells.Add(new DataCellInfo(this, -1, viewIndex, (ColumnInfo)_ColumnList[c], new DataGridViewCellStyle()));
      return cells;
    }

    private bool PerformDataRowIndexAction(int viewIndex)
    {
      // Every row is kept when there are no data columns or no enforced actions, so the actions
      // are not asked at all.
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return true;

      // The row info carries the vector index at that position and one cell per data column.
      var e = new DataRowEventArgs(new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()));
      foreach (var ax in _Actions)
      {
        // Enabled selected actions run in list order; once one sets Suppress, the rest are
        // skipped, and Cancel stops the loop.
        if (ax.Disabled || !ax.Selected || e.Suppress) continue;
        ax.InvokeOnDataRowIndex(e);
        if (e.Cancel) break;
      }
      // The row is shown unless an action skipped it.
      return !e.Skip;
    }

    private void PerformDataCellPaintAction(ColumnInfo column, DataGridViewCellPaintingEventArgs e, int viewIndex)
    {
      // With no data columns or no enforced actions, no paint arguments are built.
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return;

      var paintArgs = new DataCellPaintEventArgs(_Indexes[viewIndex],
        new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()),
        new DataCellInfo(this, -1, viewIndex, column, e.CellStyle));
      foreach (var ax in _Actions)
      {
        if (ax.Disabled || !ax.Selected || paintArgs.Suppress) continue;
        ax.InvokeOnDataCellPaint(paintArgs);
        // Cancel ends the loop, so later actions do not paint this cell.
        if (paintArgs.Cancel) return;
      }
    }

    private void PerformIndexCellPaintAction(DataGridViewCellPaintingEventArgs e, int viewIndex)
    {
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return;

      var paintArgs = new IndexCellPaintEventArgs(new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()),
        new IndexCellInfo(this, _Indexes[viewIndex], e.CellStyle));
      foreach (var ax in _Actions)
      {
        if (ax.Disabled || !ax.Selected || paintArgs.Suppress) continue;
        ax.InvokeOnIndexCellPaint(paintArgs);
        if (paintArgs.Cancel) return;
      }
    }

    private void PerformClickAction(ActionInstance action)
    {
      if (action == null || action.Disabled) return;

      // The click argument gets every data column with the indexes, the shown positions and the
      // range uri.
      var columns = new List<ColumnInfo>(_ColumnList.Count);
      for (var c = 1; c < _ColumnList.Count; c++)
        columns.Add((ColumnInfo)_ColumnList[c]);

      var e = new DataTableEventArgs(new DataTableInfo(this, _Indexes, columns.ToArray(), _ViewIndexes), _Range.GetUri(true));
      action.InvokeOnClick(e);
      // The grid is repainted only when the action marks the event as handled.
      if (e.Handled) DataGrid.Refresh();
    }

    private void PerformBeginUpdate()
    {
      // Begin and end reach every enabled action, selected or not, so the calls stay paired.
      _Actions.FindAll(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnBeginUpdate());
    }

    private void PerformEndUpdate()
    {
      _Actions.FindAll(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnEndUpdate());
    }

    private void PerformConfigure(ActionInstance action)
    {
      // Only a confirmed configuration of a selected toggle action redraws, because only such
      // actions affect which rows show.
      if (!action.InvokeOnConfigure()) return;
      if (action.Toggleable && action.Selected) DrawDataChart();
    }

    private void ActionManager_OnActionScript(object sender, ActionScriptEventArgs<ActionScript> e)
    {
      switch (e.Method)
      {
        case ExecutionMethod.Created:
        {
          // A new script adds a band and an instance at the end of both lists, which keeps the
          // offset of one between them.
          var script = e.Action;
          var instance = script.CreateInstance(IdeApp);
          var band = blActions.Add(script.Name, script.Name);
          _Actions.Add(instance);
          SetActionInfo(band, script, instance);
          break;
        }
        case ExecutionMethod.Updated:
        {
          // e.Data holds the name the script had before the edit.
          var script = e.Action;
          // The band is found by its old name, since the script may have been renamed.
          var band = blActions.FindByKey((string)e.Data);
          // A new instance is created only when the code changed; a rename alone keeps the running
          // instance.
          if (script.CodeChanged)
          {
            var instance = script.CreateInstance(IdeApp);
            // The instance sits one place before its band, because the New Action band has no
            // instance.
            _Actions[blActions.IndexOfKey((string)e.Data) - 1] = instance;
            SetActionInfo(band, script, instance);
          }
          band.Key = script.Name;
          band.Text = script.Name;
          band.ToolTipText = script.Description;
          DataGrid.Refresh();
          break;
        }
        case ExecutionMethod.Deleted:
        {
          // The instance is removed before the band, since its position is read from the band.
          _Actions.RemoveAt(blActions.IndexOfKey(e.Action.Name) - 1);
          blActions.RemoveByKey(e.Action.Name);
          DataGrid.Refresh();
          break;
        }
        case ExecutionMethod.Cataloged:
          // A catalog change rebuilds every band and instance from the scripts.
          SyncActions();
          DataGrid.Refresh();
          break;
      }
    }

    private void SetActionInfo(BandList.BandInfo band, ActionScript script, ActionInstance action)
    {
      band.Selected = false;
      band.ToolTipText = script.Description;
      // Clickable actions show as command links with an image, and others as plain bands without
      // one.
      if (action.Clickable)
      {
        band.State = BandList.BandState.CommandLink;
        band.Image = GlobalResources.LoadGlbResImage(1512, new Size(11, 11));
      }
      else
      {
        band.State = BandList.BandState.Default;
        band.Image = null;
      }

      // A script that failed to build shows its error on the band.
      if (!action.Disabled || !script.HasException) return;
      band.CommandLink = false;
      band.Special = false;
      band.DisplayLabel = true;
      band.ToolTipText = script.Exception?.Message;
      band.Image = GlobalResources.LoadGlbResImage(1762, new Size(11, 11));
    }

    private void SyncActions()
    {
      // Starts from empty lists, so bands and instances are rebuilt in matching order.
      _Actions.Clear();
      blActions.Clear();

      // The New Action band always comes first and is the band without an instance, as the offset
      // of one elsewhere expects.
      var band = blActions.Add("608", "New Action", GlobalResources.LoadGlbResImage(500, new Size(11, 11)), BandList.BandState.CommandLink);
      band.ToolTipText = "Click to create new Action";
      band.Tag = 608;

      // Without script access the list is disabled and holds only the New Action band.
      blActions.Enabled = ActionScripts.HasAccess;
      if (!Initialized || !ActionScripts.HasAccess) return;

      foreach (var script in ActionScripts)
      {
        var instance = script.CreateInstance(IdeApp);
        var nband = blActions.Add(script.Name, script.Name);
        _Actions.Add(instance);
        SetActionInfo(nband, script, instance);
      }
    }

    private void blActions_MouseUp(object sender, MouseEventArgs e)
    {
      // A right click on the list itself opens the menu for the New Action band, so only the
      // commands that need no action are enabled.
      if (e.Button == MouseButtons.Right)
        blActions_BandRightClick(this, new BandList.BandEventArgs(blActions[0], Keys.None));
    }

    private void blActions_BandRightClick(object sender, BandList.BandEventArgs e)
    {
      if (!Initialized) return;

      // The first band (New Action) has no action instance.
      int index = blActions.IndexOfKey(e.Band.Key) - 1;
      // Index -1 means the New Action band, which has no instance.
      ActionInstance ai = index > -1 ? _Actions[index] : null;

      var m = ((ObteTo.Gdm.Dialogs.CommonDialogs)Dialogs).CmdPopup;
      m.Clear();
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ConfigureAction, "&Configure Action...").Enabled = ai != null && ai.Configurable;
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewAction, "&New Action...", CommandBarControlOption.BeginGroup).Enabled = ActionScripts.HasAccess;
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.EditAction, "&Edit Action...").Enabled = (index > -1);
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.DeleteAction, "&Delete Action").Enabled = (index > -1);
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.RefreshActions, "&Refresh Actions", CommandBarControlOption.BeginGroup).Enabled = !GroupPolicies.DisableActionScripts;
      // The selected command id decides the action; an empty choice matches no case.
      switch (m.ShowPopup((XtremeCommandBars.XTPTrackPopupFlags)256))
      {
        case CmdIds.NewAction:
          ActionScripts.CreateAction(ParentForm);
          break;
        case CmdIds.ConfigureAction:
          // Configure is only enabled when ai exists, so index is a valid position in _Actions
          // here.
          PerformConfigure(_Actions[index]);
          break;
        case CmdIds.EditAction:
          ActionScripts.EditAction(e.Band.Text, ParentForm);
          break;
        case CmdIds.DeleteAction:
          ActionScripts.DeleteAction(e.Band.Text);
          break;
        case CmdIds.RefreshActions:
          ActionScripts.RebuildActions();
          break;
      }
    }

    private void blActions_BandClick(object sender, BandList.BandEventArgs e)
    {
      if (!Initialized) return;

      // The New Action link opens the script editor instead of running an action.
      if (e.Band.CommandLink && e.Band.Key.Equals("608"))
      {
        ActionScripts.CreateAction(ParentForm);
        return;
      }

      // Other bands map to their instance one position earlier.
      ActionInstance ai = _Actions[blActions.IndexOfKey(e.Band.Key) - 1];
      // Actions that cannot run ignore the click.
      if (!ai.Executable) return;

      if (ai.Clickable)
        PerformClickAction(ai);
      else if (ai.Toggleable)
      {
        // A toggle action follows its band's selection, and the chart is redrawn because the
        // selected actions filter and paint the rows.
        ai.Selected = e.Band.Selected;
        DrawDataChart();
      }
    }

    /// <summary>
    /// Releases the subscriptions and the hook on the shared action scripts when the form closes.
    /// </summary>
    private void ParentForm_Closing(object sender, FormClosingEventArgs e)
    {
      // The flag makes a late Load event do nothing.
      _Closing = true;
      UnsubscribeAll();
      // Removes the chart from the shared manager's subscribers, which would otherwise outlive the
      // form.
      ActionScripts.OnActionScript -= ActionManager_OnActionScript;
      if (ParentForm != null)
        ParentForm.FormClosing -= ParentForm_Closing;
    }

    #endregion
  
    
    #region Models

    public bool AddModel(string uri)
    {
      // Adds with server validation turned on.
      return AddModels(new[] { uri }, true);
    }

    public bool AddModel(string uri, bool validate)
    {
      return AddModels(new[] { uri }, validate);
    }

    public bool AddModel(ModelUri uri)
    {
      return AddModel(uri, true);
    }

    public bool AddModel(ModelUri uri, bool validate)
    {
      return AddModels(new[] { uri.GetUri() }, validate);
    }

    public bool AddModel(ObteTo.DataLibrary.NormeZa normeZa)
    {
      // Null gives false without touching the chart.
      return normeZa != null && AddModels(new[] { normeZa });
    }

    /// <summary>
    /// Adds series data given by the caller as columns; as for loaded models, only data over
    /// the current indexes is taken.
    /// </summary>
    public bool AddModels(IEnumerable<ObteTo.DataLibrary.NormeZa> normeZas)
    {
      if (normeZas == null) return false;
      // The result is whether the column count grew, so data of a wrong size counts as not added.
      var count = _ColumnList.Count;
      using (new WaitCursor())
        AddDataChart(new ObteTo.DataLibrary.NormeZas(normeZas));
      // True only when at least one new column was added by this call.
      return _ColumnList.Count > count;
    }

    /// <summary>Gets the data of the series shown, column by column.</summary>
    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas()
    {
      // The iterator runs lazily, so it reflects the columns present when it is enumerated, not
      // when it was called.
      for (var c = 1; c < _ColumnList.Count; c++)
        yield return ((ColumnInfo)_ColumnList[c]).GetNormeZa();
    }

    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseType baseType)
    {
      return ObteTo.DataLibrary.DataExtensions.GetNormeZas(GetNormeZas(), baseType);
    }

    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseTypeAttribute attributes)
    {
      return ObteTo.DataLibrary.DataExtensions.GetNormeZas(GetNormeZas(), attributes);
    }

    public bool AddModels(IEnumerable<string> uris)
    {
      return AddModels(uris, true);
    }

    public bool AddModels(IEnumerable<string> uris, bool validate)
    {
      return AddModels(new StringCollection(uris), validate);
    }

    private bool AddModels(StringCollection uris, bool validate)
    {
      // Collects the skipped uris with their reasons, reported in one event at the end.
      var failed = new List<KeyValuePair<SkippedReason, string>>();
      var loaded = false;

      using (new WaitCursor())
      {
        // Well-formed model uris only, each once.
        uris = new StringCollection(ModelUri.GetValidUris(uris));
        uris.RemoveDuplicates();

        // After RemoveAt, i-- keeps the loop on the item that moved into the freed position.
        for (var i = 0; i < uris.Count; i++)
        {
          // Model uris the policy does not let the user read are dropped before anything is
          // fetched.
          if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
          {
            failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.ModelReadAccess, uris[i]));
            uris.RemoveAt(i--);
          }
        }

        // With validation on, the server filters the uris; their parameters are stripped and
        // duplicates removed again, since stripping can make two uris equal.
        if (validate && uris.Count > 0)
        {
          var valid = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris, ValidationCriteriaOption.None)));
          uris.Clear();
          foreach (var uri in valid)
          {
            var modelUri = new ModelUri(uri);
            modelUri.ClearParameters();
            uris.Add(modelUri.Uri);
          }
          uris.RemoveDuplicates();
        }

        // A series shown already is not added twice.
        for (var i = 0; i < uris.Count; i++)
        {
          // Series already shown as columns are reported as duplicates instead of being loaded
          // again.
          if (IsUriLoaded(uris[i]))
          {
            failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.DuplicateModel, uris[i]));
            uris.RemoveAt(i--);
          }
        }

        if (uris.Count > 0)
        {
          // The first series goes through DrawDataChart, which fetches the cached uris over the
          // range and may correct the range first.
          if (_ColumnList.Count <= 1)
          {
            // The first series set the indexes: DrawDataChart loads the cached uris over the range.
            _Uris.AddRange(uris);
            _Uris.RemoveDuplicates();
            DrawDataChart();
          }
          else
          {
            // Later series are fetched over the current range and appended; those of a different
            // size are reported by AddDataChart.
            var normeZas = LoadModels(uris, _Range.GetUri());
            _Uris.AddRange(uris);
            _Uris.RemoveDuplicates();
            AddDataChart(normeZas);
          }
          // True whenever any data column exists, including columns added by earlier calls.
          loaded = _ColumnList.Count > 1;
        }
      }

      // The skip event also tells whether anything was loaded.
      if (failed.Count > 0)
        RaiseOnSkippedUris(this, new SkippedUrisEventArgs(failed, true, loaded));

      return loaded;
    }

    /// <summary>
    /// Adds the series a client formula gives over the current range.
    /// </summary>
    public void AddFormula(string formula)
    {
      // An empty formula is ignored.
      if (string.IsNullOrEmpty(formula)) return;

      using (new WaitCursor())
      {
        // The uri comes from a hash of the formula text, so the same formula maps to the same uri
        // and is not added twice.
        string uri = ModelUri.GetUri("{FORMULA}", Ixbetia.WinAGL.WinGlobals.ComputeHashToStr(formula).Replace("-", string.Empty));
        if (IsUriLoaded(uri)) return;

        var normeZa = API.GetNormeZaForFormula(formula, _Range.GetUri());
        // A failed evaluation shows the API's exception in a dialog when one exists; otherwise it
        // returns without a message.
        if (normeZa == null)
        {
          if (API.HasException)
            Ixbetia.WinACL.TaskDialog.Show("Formula Execution", ResModule.LoadResString(216), API.Exception);
          return;
        }

        // Stores the uri and the formula on the series, so the column is named by the uri and
        // keeps its source.
        normeZa.Properties.SetValue("ModelUri", uri);
        normeZa.Properties.SetValue("Source", formula);
        var normeZas = new ObteTo.DataLibrary.NormeZas();
        normeZas.Add(normeZa);
        AddDataChart(normeZas);
      }
    }

    private ObteTo.DataLibrary.NormeZas LoadModels(StringCollection uris, string range)
    {
      // Fetches all the uris in one call over the given range.
      return API.GetNormeZas(uris, range);
    }

    /// <summary>
    /// Keeps the uris of the series shown (the columns after the index column are named by
    /// them), so a new range or a reload can fetch them again.
    /// </summary>
    private StringCollection CacheUris()
    {
      // With no data columns the cached uris are kept, so a range change before the models are
      // shown still reloads them.
      if (_ColumnList.Count > 1)
      {
        _Uris.Clear();
        for (var c = 1; c < _ColumnList.Count; c++)
          _Uris.Add(_ColumnList[c].Name);
      }
      // Returns a copy, so callers cannot change the cache.
      return new StringCollection(_Uris);
    }

    public bool IsUriLoaded(string uri)
    {
      // Columns are named by their uri, so the column list doubles as the set of loaded series.
      return _ColumnList.Contains(uri);
    }

    #endregion
    }
}
