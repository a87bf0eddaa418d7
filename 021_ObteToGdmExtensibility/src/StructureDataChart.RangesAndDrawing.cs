/*
 * Builds and reacts to the range filters and drawing for a structured series shown as a chart plus
 * a grid. SetRange fills three band lists from _Range: years, months and days for a date index, or
 * row blocks, chunks and parts otherwise. It also seeds the matching selection object, _DatesInfo
 * or _RowsInfo. A plain band click copies the list's selection into that object, or into
 * _Statuses, and calls DrawDataChart, while a Shift-click scrolls the grid to the clicked range
 * through the ScrollToView overloads. DrawDataChart rebuilds _ViewIndexes, whose positions are
 * grid rows pointing into _DateIndexes or _RowIndexes, creates columns and series on first use and
 * later only redraws them. HighlightRange then marks the bands holding a given grid row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using ObteTo.DataLibrary;
using Steema.TeeChart.Styles;
using XtremeCommandBars;
namespace ObteTo.Gdm.Extensibility
{
    public partial class StructureDataChart : IDataChartExt
    {
        #region private_functions
        /// <summary>
        /// Rebuilds blBlocks, blChunks and blParts from _Range and resets the selection object for
        /// the index type. In every list this method fills, band 0 is an "All" band tagged -1.
        /// Every other band's Tag is its year, month or day, or its 1-based block, chunk or part
        /// number, and its key is that number as text; the click handlers read the Tag and
        /// HighlightRange looks bands up by the key.
        /// </summary>
        private void SetRange()
        {
            using (var cr = new WaitCursor())
            {
                // Layout is suspended for all the band additions and visibility changes below,
                // then resumed and recalculated once at the end.
                SuspendLayout();
                if (_IndexType == BaseType.DateTime)
                {
                    var fromDate = _Range.FromDate;
                    var toDate = _Range.ToDate;
                    // _DatesInfo comes from the range merged with the default frequency; its year
                    // and month flags are then all switched on to match the fully selected lists.
                    _DatesInfo = new DataCharts.SeriesRangeInfo(_Range.Merge(FrequencyMethod.Default));
                    blBlocks.Clear();
                    blBlocks.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                    {
                        var forLoopEndValue = toDate.Year;
                        // One band per calendar year, bounds inclusive: a range spanning years Y
                        // to Y+2 gives three year bands plus All.
                        for (var intIndex = fromDate.Year; intIndex <= forLoopEndValue; intIndex++)
                            blBlocks.Add(intIndex.ToString(), intIndex.ToString()).Tag = intIndex;
                    }
                    _DatesInfo.SetAllYears(true);
                    blBlocks.SelectAll();
                    blBlocks.Visible = true;
                    blChunks.Clear();
                    blChunks.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                    // All twelve month bands are added when DateDiff counts at least one month
                    // boundary between the two dates; otherwise only the months between them,
                    // inclusive.
                    if (DateAndTime.DateDiff(DateInterval.Month, fromDate, toDate) > 0L)
                    {
                        for (var intIndex = 1; intIndex <= 12; intIndex++)
                            blChunks.Add(intIndex.ToString(), DateAndTime.MonthName(intIndex, true)).Tag = intIndex;
                    }
                    else if (toDate.Month >= fromDate.Month)
                    {
                        for (var intIndex = fromDate.Month; intIndex <= toDate.Month; intIndex++)
                            blChunks.Add(intIndex.ToString(), DateAndTime.MonthName(intIndex, true)).Tag = intIndex;
                    }
                    else
                    {
                        {
                            // When the end month is lower than the start month, the loop runs up
                            // from the end month to the start month, so the bands still come out
                            // in ascending order.
                            var intIndex = toDate.Month;
                            for (var stop = fromDate.Month; intIndex <= stop; intIndex++)
                                blChunks.Add(intIndex.ToString(), DateAndTime.MonthName(intIndex, true)).Tag = intIndex;
                        }
                    }
                    _DatesInfo.SetAllMonths(true);
                    blChunks.SelectAll();
                    blChunks.Visible = true;
                    blParts.Clear();
                    blParts.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                    // Day bands follow the month pattern: 1 to 31 when DateDiff counts at least
                    // one day boundary, else only the days between the dates. Labels are two
                    // digits, so day 5 shows "05" while its key stays "5".
                    if (DateAndTime.DateDiff(DateInterval.Day, fromDate, toDate) > 0L)
                    {
                        for (var intIndex = 1; intIndex <= 31; intIndex++)
                            blParts.Add(intIndex.ToString(), intIndex.ToString("00")).Tag = intIndex;
                    }
                    else if (toDate.Day >= fromDate.Day)
                    {
                        for (var intIndex = fromDate.Day; intIndex <= toDate.Day; intIndex++)
                            blParts.Add(intIndex.ToString(), intIndex.ToString("00")).Tag = intIndex;
                    }
                    else
                    {
                        {
                            // Same swapped-bounds handling as for months.
                            var intIndex = toDate.Day;
                            for (var stop = fromDate.Day; intIndex <= stop; intIndex++)
                                blParts.Add(intIndex.ToString(), intIndex.ToString("00")).Tag = intIndex;
                        }
                    }
                    blParts.SelectAll();
                    // The day bands are always filled and selected, but the list is shown only in
                    // extended range mode.
                    blParts.Visible = ExtendedRange;
                }
                else
                {
                    var startIndex = _Range.StartValue;
                    var endIndex = _Range.EndValue;
                    // Numeric path: _RowsInfo splits the range into blocks, each block into chunks
                    // and each chunk into parts. A chunk or part size of 0 or less hides that
                    // level and every level below it.
                    _RowsInfo = new DataCharts.VectorRangeInfo(_Range);
                    blBlocks.Clear();
                    blBlocks.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                    int k;
                    // A single block is labelled with the whole range.
                    if (_RowsInfo.BlockCount == 1)
                        blBlocks.Add("1", $"{startIndex}-{endIndex}").Tag = 1;
                    else if (_RowsInfo.BlockCount > 1)
                    {
                        // Example with start 1, end 250, BlockSize 100 and BlockCount 3: labels
                        // are "1-100", "101-200" and "201-250". The last block always ends at
                        // endIndex, so a shorter trailing block shows its true end.
                        k = _RowsInfo.BlockSize;
                        var intIndex = 1;
                        {
                            var forLoopEndValue = _RowsInfo.BlockCount;
                            // intBlock only counts iterations; intIndex is the 1-based block
                            // number used as key, label number and Tag.
                            for (var intBlock = 0; intBlock < forLoopEndValue; intBlock++)
                            {
                                if (intIndex == 1)
                                    blBlocks.Add(intIndex.ToString(), $"{startIndex}-{intIndex * k + startIndex - 1}").Tag =
                                        intIndex;
                                else if (intIndex == _RowsInfo.BlockCount)
                                    blBlocks.Add(intIndex.ToString(), $"{(intIndex - 1) * k + startIndex}-{endIndex}")
                                        .Tag = intIndex;
                                else
                                    blBlocks.Add(intIndex.ToString(),
                                        $"{(intIndex - 1) * k + startIndex}-{intIndex * k + startIndex - 1}").Tag =
                                        intIndex;
                                intIndex++;
                            }
                        }
                    }
                    // Unlike the date path, only the first block starts selected, both in
                    // _RowsInfo and in the list. This needs at least one block band, because
                    // blBlocks[1] is read directly.
                    _RowsInfo.SetAllBlocks(false);
                    _RowsInfo.SetBlock(Convert.ToInt32(blBlocks[1].Tag), true);
                    blBlocks[1].Selected = true;
                    // The All band is set from the selection count: it becomes selected only when
                    // SelectedCount equals the number of non-All bands and it was not already
                    // selected; otherwise it is cleared.
                    blBlocks[0].Selected = blBlocks.SelectedCount == blBlocks.Count - 1 && !blBlocks[0].Selected;
                    if (_RowsInfo.ChunkSize > 0)
                    {
                        blChunks.Clear();
                        blChunks.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                        // Chunk labels are row offsets inside a block, not absolute rows. With
                        // ChunkSize 20, chunk 1 reads "1-20" and chunk 3 reads "41-60", whichever
                        // block is selected.
                        k = _RowsInfo.ChunkSize;
                        var intIndex = 1;
                        {
                            var forLoopEndValue = _RowsInfo.ChunkCount;
                            for (; intIndex <= forLoopEndValue; intIndex++)
                                if (intIndex == 1)
                                    blChunks.Add(intIndex.ToString(), $"1-{intIndex * k}").Tag = intIndex;
                                else
                                    blChunks.Add(intIndex.ToString(), $"{(intIndex - 1) * k + 1}-{intIndex * k}").Tag =
                                        intIndex;
                        }
                        // As with blocks, only the first chunk starts selected, in both the
                        // selection object and the list.
                        _RowsInfo.SetAllChunks(false);
                        _RowsInfo.SetChunk(1, true);
                        blChunks.SetSelectedByKey("1", true);
                        blChunks[0].Selected = blChunks.SelectedCount == blChunks.Count - 1 && !blChunks[0].Selected;
                        blChunks.Visible = true;
                        if (_RowsInfo.PartSize > 0)
                        {
                            blParts.Clear();
                            blParts.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
                            // Part labels are offsets inside a chunk: with PartSize 5 they read
                            // "1-5", "6-10" and so on. Unlike blocks and chunks, every part starts
                            // selected.
                            k = _RowsInfo.PartSize;
                            intIndex = 1;
                            {
                                var forLoopEndValue = _RowsInfo.PartCount;
                                for (; intIndex <= forLoopEndValue; intIndex++)
                                    if (intIndex == 1)
                                        blParts.Add(intIndex.ToString(), $"1-{intIndex * k}").Tag = intIndex;
                                    else
                                        blParts.Add(intIndex.ToString(), $"{(intIndex - 1) * k + 1}-{intIndex * k}")
                                            .Tag = intIndex;
                            }
                            blParts.SelectAll();
                            blParts.Visible = ExtendedRange;
                        }
                        else
                        {
                            // No part level: the list is emptied and hidden so no stale bands from
                            // an earlier range remain.
                            blParts.Clear();
                            blParts.Visible = false;
                        }
                    }
                    else
                    {
                        // No chunk level: both lower lists are emptied and hidden.
                        blChunks.Clear();
                        blChunks.Visible = false;
                        blParts.Clear();
                        blParts.Visible = false;
                    }
                }
                ResumeLayout();
                RecalcLayout();
            }
        }

        /// <summary>
        /// Finds the grid row to show for a date by matching only the parts flagged in parts, then
        /// scrolls there.
        /// </summary>
        private void ScrollToView(DateTime index, int xy, DateTimePart parts)
        {
            var intIndex = 0;
            var intView = -1;
            using (var cr = new WaitCursor())
            {
                if (parts.HasFlag(DateTimePart.Year))
                    while (intIndex < _ViewIndexes.Count)
                        if (_DateIndexes[_ViewIndexes[intIndex]].Year == index.Year)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                // The month search continues from the row where the year search stopped instead of
                // from 0. It therefore finds the first row at or after the first row of that year
                // whose month matches, and the day search narrows the same way. If a later stage
                // finds nothing, intView keeps the earlier stage's row. If the year is not found,
                // intIndex already equals the count, so nothing later matches and intView stays
                // -1.
                if (parts.HasFlag(DateTimePart.Month))
                    while (intIndex < _ViewIndexes.Count)
                        if (_DateIndexes[_ViewIndexes[intIndex]].Month == index.Month)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                if (parts.HasFlag(DateTimePart.Day))
                    while (intIndex < _ViewIndexes.Count)
                        if (_DateIndexes[_ViewIndexes[intIndex]].Day == index.Day)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                // -1 means no match; the int overload ignores it.
                ScrollToView(intView);
            }
        }

        /// <summary>
        /// Each stage tests the same condition, and a matching stage stops without advancing
        /// intIndex, so the next stage matches the same row at once. The result is the first grid
        /// row whose _RowIndexes entry equals index. This holds only if part carries at least one
        /// of the three flags; with none, intView stays -1 and nothing scrolls.
        /// </summary>
        private void ScrollToView(int index, DateTimePart part)
        {
            var intIndex = 0;
            var intView = -1;
            using (var cr = new WaitCursor())
            {
                if (part.HasFlag(DateTimePart.Year))
                    while (intIndex < _ViewIndexes.Count)
                        if (_RowIndexes[_ViewIndexes[intIndex]] == index)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                if (part.HasFlag(DateTimePart.Month))
                    while (intIndex < _ViewIndexes.Count)
                        if (_RowIndexes[_ViewIndexes[intIndex]] == index)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                if (part.HasFlag(DateTimePart.Day))
                    while (intIndex < _ViewIndexes.Count)
                        if (_RowIndexes[_ViewIndexes[intIndex]] == index)
                        {
                            intView = intIndex;
                            break;
                        }
                        else
                            intIndex++;
                ScrollToView(intView);
            }
        }

        /// <summary>
        /// Scrolls the grid so the row is visible and makes its first cell current.
        /// </summary>
        private void ScrollToView(int row)
        {
            // Rejects rows outside 0..RowCount-1, such as the -1 from a failed search or any row
            // while the grid is empty.
            if (row.IsBetween(0d, DataGrid.RowCount - 1) == false)
                return;
            DataGrid.EnsureRowVisible(row);
            DataGrid.CurrentCell = DataGrid[0, row];
        }

        /// <summary>
        /// index is a grid row, that is a position in _ViewIndexes. A key missing from a list
        /// highlights nothing there. Index types other than DateTime and Numeric highlight nothing.
        /// </summary>
        private void HighlightRange(int index)
        {
            using (var cr = new WaitCursor())
            {
                if (_IndexType == BaseType.DateTime)
                {
                    var dtmIndex = _DateIndexes[_ViewIndexes[index]];
                    blBlocks.FindByKey(dtmIndex.Year.ToString())?.Highlight();
                    blChunks.FindByKey(dtmIndex.Month.ToString())?.Highlight();
                    blParts.FindByKey(dtmIndex.Day.ToString())?.Highlight();
                }
                else if (_IndexType == BaseType.Numeric)
                {
                    // Traced with row 250: BlockSize 100 gives block key "3" and offset 50.
                    // ChunkSize 20 then gives chunk "3" and offset 10, and PartSize 5 gives part
                    // "3". The method stops at the first level whose size is 0 or less.
                    index = _RowIndexes[_ViewIndexes[index]];
                    blBlocks.FindByKey(Convert.ToString(index / _RowsInfo.BlockSize + 1))?.Highlight();
                    if (_RowsInfo.ChunkSize <= 0)
                        return;
                    index = index % _RowsInfo.BlockSize;
                    blChunks.FindByKey(Convert.ToString(index / _RowsInfo.ChunkSize + 1))?.Highlight();
                    if (_RowsInfo.PartSize <= 0)
                        return;
                    index = index % _RowsInfo.ChunkSize;
                    blParts.FindByKey(Convert.ToString(index / _RowsInfo.PartSize + 1))?.Highlight();
                }
            }
        }

        /// <summary>
        /// Shared click handler for blStatuses, blBlocks, blChunks and blParts, told apart by
        /// sender. A plain click changes the filter and redraws; a Shift-click on a range band only
        /// scrolls the grid.
        /// </summary>
        private void blBlocks_BandClick(object sender, BandList.BandEventArgs e)
        {
            if (e.Modifiers.HasFlag(Keys.Shift) == false)
            {
                if (sender.Equals(blStatuses))
                {
                    // In the status list the All band is tagged -2, not -1 as in the range lists.
                    if (Convert.ToInt32(e.Band.Tag) == -2)
                    {
                        // The All band's own selected state decides whether every status is
                        // switched on or off.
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
                        DrawDataChart();
                    }
                    else
                    {
                        {
                            // Instead of applying just the clicked band, every non-All band from
                            // index 1 up is copied into _Statuses, so the filter mirrors the whole
                            // list; then the All band is recomputed.
                            var forLoopEndValue = blStatuses.Count;
                            for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                            {
                                var blInfo = blStatuses[intIndex];
                                _Statuses.SetStatus(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                            }
                        }
                        blStatuses[0].Selected = blStatuses.SelectedCount == blStatuses.Count - 1 &&
                                                 !blStatuses[0].Selected;
                        DrawDataChart();
                    }
                }
                else if (_IndexType == BaseType.DateTime) // DATES
                {
                    // Date lists use the same All / copy-every-band pattern, writing years, months
                    // or days into _DatesInfo.
                    if (sender.Equals(blBlocks))
                    {
                        if (Convert.ToInt32(e.Band.Tag) == -1)
                        {
                            if (e.Band.Selected)
                            {
                                blBlocks.SelectAll();
                                _DatesInfo.SetAllYears(true);
                            }
                            else
                            {
                                blBlocks.DeselectAll();
                                _DatesInfo.SetAllYears(false);
                            }
                            DrawDataChart();
                        }
                        else
                        {
                            {
                                var forLoopEndValue = blBlocks.Count;
                                for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                                {
                                    var blInfo = blBlocks[intIndex];
                                    _DatesInfo.SetYear(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                                }
                            }
                            blBlocks[0].Selected = blBlocks.SelectedCount == blBlocks.Count - 1 &&
                                                   !blBlocks[0].Selected;
                            DrawDataChart();
                        }
                    }
                    else if (sender.Equals(blChunks))
                    {
                        if (Convert.ToInt32(e.Band.Tag) == -1)
                        {
                            if (e.Band.Selected)
                            {
                                blChunks.SelectAll();
                                _DatesInfo.SetAllMonths(true);
                            }
                            else
                            {
                                blChunks.DeselectAll();
                                _DatesInfo.SetAllMonths(false);
                            }
                            DrawDataChart();
                        }
                        else
                        {
                            {
                                var forLoopEndValue = blChunks.Count;
                                for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                                {
                                    var blInfo = blChunks[intIndex];
                                    _DatesInfo.SetMonth(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                                }
                            }
                            blChunks[0].Selected = blChunks.SelectedCount == blChunks.Count - 1 &&
                                                   !blChunks[0].Selected;
                            DrawDataChart();
                        }
                    }
                    else if (sender.Equals(blParts))
                    {
                        if (Convert.ToInt32(e.Band.Tag) == -1)
                        {
                            if (e.Band.Selected)
                            {
                                blParts.SelectAll();
                                _DatesInfo.SetAllDays(true);
                            }
                            else
                            {
                                blParts.DeselectAll();
                                _DatesInfo.SetAllDays(false);
                            }
                            DrawDataChart();
                        }
                        else
                        {
                            {
                                var forLoopEndValue = blParts.Count;
                                for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                                {
                                    var blInfo = blParts[intIndex];
                                    _DatesInfo.SetDay(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                                }
                            }
                            blParts[0].Selected = blParts.SelectedCount == blParts.Count - 1 &&
                                                   !blParts[0].Selected;
                            DrawDataChart();
                        }
                    }
                }
                else // NUMERIC and ENUM
                if (sender.Equals(blBlocks))
                {
                    // Non-date lists use the same pattern against _RowsInfo blocks, chunks and
                    // parts.
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blBlocks.SelectAll();
                            _RowsInfo.SetAllBlocks(true);
                        }
                        else
                        {
                            blBlocks.DeselectAll();
                            _RowsInfo.SetAllBlocks(false);
                        }
                        DrawDataChart();
                    }
                    else
                    {
                        {
                            var forLoopEndValue = blBlocks.Count;
                            for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                            {
                                var blInfo = blBlocks[intIndex];
                                _RowsInfo.SetBlock(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                            }
                        }
                        blBlocks[0].Selected = blBlocks.SelectedCount == blBlocks.Count - 1 && !blBlocks[0].Selected;
                        DrawDataChart();
                    }
                }
                else if (sender.Equals(blChunks))
                {
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blChunks.SelectAll();
                            _RowsInfo.SetAllChunks(true);
                        }
                        else
                        {
                            blChunks.DeselectAll();
                            _RowsInfo.SetAllChunks(false);
                        }
                        DrawDataChart();
                    }
                    else
                    {
                        {
                            var forLoopEndValue = blChunks.Count;
                            for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                            {
                                var blInfo = blChunks[intIndex];
                                _RowsInfo.SetChunk(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                            }
                        }
                        blChunks[0].Selected = blChunks.SelectedCount == blChunks.Count - 1 && !blChunks[0].Selected;
                        DrawDataChart();
                    }
                }
                else if (sender.Equals(blParts))
                {
                    if (Convert.ToInt32(e.Band.Tag) == -1)
                    {
                        if (e.Band.Selected)
                        {
                            blParts.SelectAll();
                            _RowsInfo.SetAllParts(true);
                        }
                        else
                        {
                            blParts.DeselectAll();
                            _RowsInfo.SetAllParts(false);
                        }
                        DrawDataChart();
                    }
                    else
                    {
                        {
                            var forLoopEndValue = blParts.Count;
                            for (var intIndex = 1; intIndex < forLoopEndValue; intIndex++)
                            {
                                var blInfo = blParts[intIndex];
                                _RowsInfo.SetPart(Convert.ToInt32(blInfo.Tag), blInfo.Selected);
                            }
                        }
                        blParts[0].Selected = blParts.SelectedCount == blParts.Count - 1 && !blParts[0].Selected;
                        DrawDataChart();
                    }
                }
            }
            else if (sender.Equals(blStatuses) == false && Convert.ToInt32(e.Band.Tag) > -1 && e.Band.Selected)
            {
                int intBlock, intChunk, intHighlighted, intPart;
                DateTimePart enmPart;
                BandList.BandInfo blInfo;
                if (_IndexType == BaseType.DateTime)
                {
                    // The clicked band fixes its own level from its Tag. The other levels come
                    // from the currently highlighted bands, with month 1 and day 1 as defaults.
                    // enmPart tells the search how many levels to match.
                    intBlock = 0;
                    intChunk = 1;
                    intHighlighted = 1;
                    intPart = 1;
                    enmPart = 0;
                    blInfo = blBlocks.HighlightedItem;
                    if (blInfo != null)
                        intBlock = Convert.ToInt32(blInfo.Tag);
                    blInfo = blChunks.HighlightedItem;
                    if (blInfo != null)
                        intChunk = Convert.ToInt32(blInfo.Tag);
                    blInfo = blParts.HighlightedItem;
                    if (blInfo != null)
                        intHighlighted = Convert.ToInt32(blInfo.Tag);
                    if (sender.Equals(blBlocks))
                    {
                        intBlock = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.Year;
                    }
                    else if (sender.Equals(blChunks))
                    {
                        intChunk = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.YearMonth;
                    }
                    else if (sender.Equals(blParts))
                    {
                        intPart = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.YearMonthDay;
                    }
                    // The year, month and day become one DateTime target for the staged search
                    // above.
                    ScrollToView(new DateTime(intBlock, intChunk, intPart), intHighlighted, enmPart);
                }
                else
                {
                    // Same scheme for row ranges: block, chunk and part numbers are 1-based, taken
                    // from the click or the highlighted bands.
                    var intIndex = 0;
                    intChunk = 1;
                    intPart = 1;
                    enmPart = DateTimePart.None;
                    blInfo = blBlocks.HighlightedItem;
                    if (blInfo != null)
                        intIndex = Convert.ToInt32(blInfo.Tag);
                    blInfo = blChunks.HighlightedItem;
                    if (blInfo != null)
                        intChunk = Convert.ToInt32(blInfo.Tag);
                    blInfo = blParts.HighlightedItem;
                    if (blInfo != null)
                        intPart = Convert.ToInt32(blInfo.Tag);
                    if (sender.Equals(blBlocks))
                    {
                        intIndex = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.Year;
                    }
                    else if (sender.Equals(blChunks))
                    {
                        intChunk = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.YearMonth;
                    }
                    else if (sender.Equals(blParts))
                    {
                        intPart = Convert.ToInt32(e.Band.Tag);
                        enmPart = DateTimePart.YearMonthDay;
                    }
                    // The numbers are turned into a 1-based row number. With BlockSize 100 and no
                    // chunk level, block 3 gives (3-1)*100+1 = 201.
                    if (_RowsInfo.ChunkSize == 0)
                    {
                        intIndex = (intIndex - 1) * _RowsInfo.BlockSize + 1;
                        // The search then looks for a grid row whose _RowIndexes entry equals that
                        // number; if filtering has hidden it, nothing scrolls.
                        ScrollToView(intIndex, enmPart);
                    }
                    else if (_RowsInfo.PartSize == 0)
                    {
                        // Example: block 3, chunk 2 and ChunkSize 20 give 200 + 21 = 221.
                        intIndex = (intIndex - 1) * _RowsInfo.BlockSize;
                        intChunk = (intChunk - 1) * _RowsInfo.ChunkSize + 1;
                        ScrollToView(intIndex + intChunk, enmPart);
                    }
                    else
                    {
                        // Adding part 3 with PartSize 5 gives 200 + 20 + 11 = 231.
                        intIndex = (intIndex - 1) * _RowsInfo.BlockSize;
                        intChunk = (intChunk - 1) * _RowsInfo.ChunkSize;
                        intPart = (intPart - 1) * _RowsInfo.PartSize + 1;
                        ScrollToView(intIndex + intChunk + intPart, enmPart);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a context menu for any band list; no menu appears until columns exist.
        /// </summary>
        private void blBlocks_BandRightClick(object sender, BandList.BandEventArgs e)
        {
            if (_ColumnList.Count == 0)
                return;
            var intCount = ((BandList)sender).Count;
            // The popup is a shared object, so it is cleared before being filled and again after
            // use.
            var cbPopup = Dialogs.CmdPopup;
            cbPopup.Clear();
            cbPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker...").Enabled =
                _Range != null;
            // Select All is enabled only when the list holds more than two bands, that is All plus
            // at least two others.
            cbPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.SelectAll, "Select &All",
                CommandBarControlOption.BeginGroup).Enabled = intCount > 2;
            cbPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "Extended Range",
                CommandBarControlOption.BeginGroup).Checked = ExtendedRange;
            // With TPM_RETURNCMD the popup returns the chosen id instead of running it; 0 means
            // the menu was dismissed.
            var intID = cbPopup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD);
            if (intID != 0)
            {
                var cbcClick = cbPopup.Controls.Find(Missing.Value, intID, Missing.Value, true);
                // Id 760 is handled here: every band of the clicked list is selected, its level is
                // switched on in the matching selection object, and the chart is redrawn. Every
                // other id goes to ExecCommand.
                if (cbcClick.Id == 760)
                {
                    if (sender.Equals(blStatuses))
                    {
                        blStatuses.SelectAll();
                        _Statuses.SetAllStatuses(true);
                    }
                    else
                    {
                        // Date or row handling is chosen by whether _DateIndexes has entries, not
                        // by _IndexType.
                        if (_DateIndexes.Length != 0)
                        {
                            if (sender.Equals(blBlocks))
                            {
                                blBlocks.SelectAll();
                                _DatesInfo.SetAllYears(true);
                            }
                            else if (sender.Equals(blChunks))
                            {
                                blChunks.SelectAll();
                                _DatesInfo.SetAllMonths(true);
                            }
                            else if (sender.Equals(blParts))
                            {
                                blParts.SelectAll();
                                _DatesInfo.SetAllDays(true);
                            }
                        }
                        else if (sender.Equals(blBlocks))
                        {
                            blBlocks.SelectAll();
                            _RowsInfo.SetAllBlocks(true);
                        }
                        else if (sender.Equals(blChunks))
                        {
                            blChunks.SelectAll();
                            _RowsInfo.SetAllChunks(true);
                        }
                        else if (sender.Equals(blParts))
                        {
                            blParts.SelectAll();
                            _RowsInfo.SetAllParts(true);
                        }
                    }
                    DrawDataChart();
                }
                else
                    ExecCommand(new IdeCmdExecuteEventArgs(cbcClick));
            }
            Dialogs.CmdPopup.Clear();
        }

        /// <summary>
        /// Empties the range lists and hides the chunk and part lists, leaving blBlocks with a
        /// single disabled band with an empty caption.
        /// </summary>
        private void ClearRange()
        {
            SuspendLayout();
            blParts.Visible = false;
            blParts.Clear();
            blChunks.Visible = false;
            blChunks.Clear();
            blBlocks.Clear();
            blBlocks.Add("1404", string.Empty, BandList.BandState.Default).Enabled = false;
            RecalcLayout();
            ResumeLayout();
        }
        #endregion

        #region public_methods

        #region abort
        /// <summary>
        /// Sets the shared _Abort flag, then processes pending window messages before returning.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }
        #endregion

        #region draw_data_chart
        /// <summary>
        /// Redraws after a filter change or on first load; the order of steps matters.
        /// </summary>
        private void DrawDataChart()
        {
            using (var cr = new WaitCursor())
            {
                // Clearing the zoom history and undoing returns the chart to its unzoomed axes
                // before new values are drawn.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();
                // The grid holds no rows while ArrangeIndexes rebuilds _ViewIndexes; its row count
                // is restored from the new count at the end.
                DataGrid.RowCount = 0;
                ArrangeIndexes();
                // On first use _ColumnList is empty, so AddDataChart creates columns and series;
                // after that only the existing series are refilled.
                if (_ColumnList.Count > 0)
                    RedrawChart();
                else
                    AddDataChart();
                // With no rows left after filtering, the grid stays empty and no band is
                // highlighted; the return still disposes the wait cursor.
                if (_ViewIndexes.Count <= 0)
                    return;
                HighlightRange(0);
                DataGrid.RowCount = _ViewIndexes.Count;
            }
        }
        #endregion

        #region add_data_chart
        /// <summary>
        /// Builds grid columns and chart series from _StructuredSeries, and collects the numeric
        /// columns' values so they are drawn in one DrawChart call.
        /// </summary>
        private void AddDataChart()
        {
            var lstValues = new List<DataCharts.ChartValues<double>>(_StructuredSeries.Columns.Count);
            StructuredSeriesColumn scIndex = null;
            StructuredSeriesColumn scStatus = null;
            if (_StructuredSeries.HasIndexColumn())
                scIndex = _StructuredSeries.GetIndexColumn();
            if (_StructuredSeries.HasStatusColumn())
                scStatus = _StructuredSeries.GetStatusColumn();
            // The index column is added first and receives the status column. Clearing scStatus
            // means the status column goes only to the first ColumnInfo created: the index column
            // if present, otherwise the first value column.
            if (scIndex != null)
            {
                AddColumn(new ColumnInfo(_StructuredSeries, scIndex, scStatus?.NumericColumn, null));
                scStatus = null;
            }
            foreach (var scInfo in _StructuredSeries.Columns.Where(sc =>
                sc.ColumnType != StructureColumnType.Index && sc.ColumnType != StructureColumnType.Status))
            {
                ColumnInfo infColumn = null;
                // Numeric columns get a new chart series and add their values. DateTime and
                // Enumeration columns appear only in the grid. Any other base type leaves
                // infColumn null, which AddColumn ignores.
                switch (scInfo.BaseType)
                {
                    case BaseType.Numeric:
                        infColumn = new ColumnInfo(_StructuredSeries, scInfo, scStatus?.NumericColumn,
                            DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                        lstValues.Add(new DataCharts.ChartValues<double>(scInfo.NumericColumn.Data,
                            scStatus?.NumericColumn.Data, null, infColumn.Series));
                        break;
                    case BaseType.DateTime:
                        infColumn = new ColumnInfo(_StructuredSeries, scInfo, scStatus?.NumericColumn, null);
                        break;
                    case BaseType.Enumeration:
                        infColumn = new ColumnInfo(_StructuredSeries, scInfo, scStatus?.NumericColumn, null);
                        break;
                }
                AddColumn(infColumn);
                scStatus = null;
            }
            // DrawChart runs only when at least one numeric column was found.
            if (lstValues.Count > 0)
                DrawChart(lstValues);
        }
        #endregion

        #region add_column
        /// <summary>
        /// Registers a column in _ColumnList and styles it; null is ignored.
        /// </summary>
        private void AddColumn(ColumnInfo column)
        {
            if (column == null) return;
            _ColumnList.Add(column);
            // The index column is frozen and read-only, and shows an ascending sort glyph with
            // programmatic sorting, so a header click does not sort it on its own.
            if (column.ColumnType == StructureColumnType.Index)
            {
                column.DefaultCellStyle = IndexCellStyle;
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                column.Frozen = true;
                column.ReadOnly = true;
            }
            else
                column.DefaultCellStyle = column.ReadOnly == true ? LockedCellStyle : ValueCellStyle;
            // Equal fill weights make all columns share spare width evenly.
            column.FillWeight = 1.0f;
            // The first column added gets the series' Permission as an integer; every later column
            // gets 63.
            column.Properties.SetValueAsInteger("Permissions",
                _ColumnList.Count == 1 ? (int) _StructuredSeries.Permission : 63);
        }
        #endregion

        #region redraw_chart
        /// <summary>
        /// Refills the chart from the columns already in _ColumnList, using each numeric column's
        /// data and series. Unlike AddDataChart, no status data is passed.
        /// </summary>
        private void RedrawChart()
        {
            if (_ColumnList.Count == 0)
                return;
            var lstValues = new List<DataCharts.ChartValues<double>>(_ColumnList.Count);
            for (var intIndex = 0; intIndex < _ColumnList.Count; intIndex++)
            {
                var infColumn = (ColumnInfo) _ColumnList[intIndex];
                var enmBase = infColumn.BaseType;
                if (enmBase == BaseType.Numeric || enmBase == BaseType.Numeric)
                    lstValues.Add(new DataCharts.ChartValues<double>(infColumn.NumericColumn.Data, null,
                        null, infColumn.Series));
            }
            if (lstValues.Count > 0)
                DrawChart(lstValues);
        }
        #endregion

        #endregion
    }
}
