/*
 * Writes the series currently held in the manager's selection into an Excel worksheet, starting
 * from an anchor cell. LoadSeriesData sends intraday display modes and sparse series to their own
 * loaders. For every other series it builds one date index from the first series' range URI, then
 * fills the sheet in one of two orientations. In the vertical layout, dates run down a column and
 * each series takes a column. In the other layout, dates run across a row and each series takes a
 * row. Before anything is written, ValidateDataCount checks that every series without an exception
 * has as many points as the date index. Values, URIs and headers are first gathered into arrays
 * and then written to the sheet in bulk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using OBDELIXExcelMSO = ObroVik.MSO;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        #region Series Update

        /// <summary>
        /// Loads the selected series into the sheet around `range`, which is the anchor cell
        /// holding the range text. `excelUris` maps each series tag to the sheet positions where
        /// that series appears. It returns false when nothing is selected, for intraday modes, when
        /// the block would go past the sheet edge, and when series lengths disagree with the date
        /// index. Otherwise it returns true only if at least one placed series carried an
        /// exception. Any exception thrown while writing is logged, not rethrown, and the flag
        /// collected so far is returned.
        /// </summary>
        internal static bool LoadSeriesData(Range range, Dictionary<string, List<ExcelUri>> excelUris,
                                            SelectDataOptions options)
        {
            // With no selected series there is nothing to place, so the sheet is left untouched.
            if (MyApp.Manager.SelNormeZas.Count == 0)
            {
                return false;
            }

            // `excelData` keeps the manager's list itself, while `series` below wraps the same
            // series in a new collection built from GetSeries.
            var excelData = MyApp.Manager.SelNormeZas;

            var series = new NormeZas(excelData.GetSeries());

            var isThereException = false;

            // maxInd sets the width of the full (non-selection) layout and feeds the sheet-edge
            // check. minInd decides whether the loop writes array slots at each URI's own index or
            // packs them one after another.
            var maxInd = FindMax(excelUris);
            var minInd = FindMin(excelUris);

            // A selection loads only as many slots as there are URIs. Otherwise every position
            // from 0 to maxInd gets a slot, so maxInd = 4 gives 5 slots, even if some positions
            // have no URI.
            var totalDataToLoad = options.IsSelection ? GetTotalUrisNumber(excelUris) : maxInd + 1;

            switch (options.DisplayMode)
            {
                case DisplayType.IntradayHourly:
                case DisplayType.IntradayHalfHourly:
                    {
                        // Intraday layouts are driven entirely by the first series, so a missing
                        // or failed first series stops the load here.
                        if (series.Count == 0 || series[0].HasException)
                        {
                            return false;
                        }

                        var uri = new RangeUri();
                        uri.SetUri(series[0].RangeUri);

                        if (options.DisplayMode == DisplayType.IntradayHalfHourly)
                        {
                            LoadHalfHourlyIntradayData(range, series[0], options, excelUris);
                        }
                        else
                        {
                            LoadHourlyIntradayData(range, series[0], options, excelUris);
                        }
                        // Both intraday paths return false, so their exceptions are not reported
                        // through this method's result.
                        return false;
                    }
            }
            // The choice of sparse loading rests on the first series' base type alone. The whole
            // manager list is then passed to the sparse loader, and its result becomes this
            // method's result.
            if (series.Count > 0 && series[0].BaseType.IsSparse())
            {
                isThereException = LoadSparseSeriesData(range, excelData, options, excelUris);
                return isThereException;
            }
            // When the selection is empty, `index` stays null and `seriesIndex` stays empty. The
            // later checks on `index != null` and `seriesIndex.Count > 0` skip date writing and
            // value writing in that case.
            DateTime[] index = null;
            var seriesIndex = new List<int>();
            RangeUri uri2 = null;

            if (series.Count > 0)
            {
                // The date axis for every series comes from a copy of the first series' range URI,
                // so the changes made below do not alter the series itself.
                uri2 = new RangeUri(series[0].RangeUri);

                // For query results, the copied URI's frequency is replaced by the holiday
                // calendar code when there is one. A TZ parameter is also taken from the series'
                // TimeZone property when the URI has none, so the generated dates follow that
                // calendar and zone.
                if (options.IsQueryResult)
                {
                    if (uri2.HasHolidayCalendar)
                    {
                        uri2.Frequency = uri2.HolidayCalendar.Code;
                    }
                    if (!uri2.HasParameter("TZ"))
                    {
                        uri2.SetParameter("TZ", series[0].Properties.GetValue("TimeZone"));
                    }
                }

                // GetIndexes returns a list that is converted to a DateTime array. Each element is
                // one point on the common date axis.
                index = (DateTime[]) GetIndexes(uri2).ToArray(typeof(DateTime));
                // seriesIndex holds positions into `index`, not dates, after Skip and ReverseOrder
                // have been applied. Each entry picks both the date to display and the value to
                // read from every series at that position.
                seriesIndex = GetSeriesViewIndexes(series, index, options.Skip, options.ReverseOrder);
            }
            object[,] data = null;
            object[,] statuses = null;
            try
            {
                // Model properties are fetched only when headers are shown with custom names.
                // Otherwise a null table is passed to GetNormeZaProperties.
                var allProperties = (PropertyTable) null;
                if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                {
                    allProperties = MyApp.API.GetAllModelProperties(series.GetUris());
                }
                // startIndex is the offset at which the gathered URI, header and value arrays are
                // written. It stays 0 unless a selection is being refreshed.
                var startIndex = 0;
                if (options.IsSelection)
                {
                    // For a selection, the offset is the first index listed under the first key of
                    // `excelUris`.
                    startIndex = GetAllUriIndexes(excelUris[excelUris.Keys.ToArray()[0]])[0];
                }

                // Update series based on rows values

                if (options.DisplayMode == DisplayType.Vertical)
                {
                    // rngColIndex is the column offset in the sheet for the current URI. It can
                    // differ from dataIndex, the slot in the gathered arrays.
                    int rngColIndex;
                    if (options.ClearContents)
                    {
                        // The `true` argument asks ClearSelection for the vertical layout; the
                        // other branch passes false for the row-based layout.
                        ClearSelection(excelUris, options.IsSelection, range, true);
                    }
                    if (series.Count > 0 && seriesIndex.Count > 0)
                    {
                        // Test, if the right selection is larger than the worksheet.
                        var rightSide = range.Row + seriesIndex.Count + 1;
                        // The block needs range.Row + dates + 1 rows and range.Column + maxInd + 1
                        // columns. If either exceeds the sheet, a warning shows the needed and
                        // available counts and nothing is written. The column count is reported
                        // when both overflow.
                        var lowerSide = range.Column + maxInd + 1;
                        if (rightSide > range.Worksheet.Rows.Count || lowerSide > range.Worksheet.Columns.Count)
                        {
                            var rangesideno = range.Worksheet.Rows.Count;
                            if (lowerSide > range.Worksheet.Columns.Count)
                            {
                                rightSide = lowerSide;
                                rangesideno = range.Worksheet.Columns.Count;
                            }
                            TaskDialog.Show(
                                ResModule.LoadResString(149, rightSide, rangesideno), TaskDialogIcon.Warning,
                                TaskDialogButton.Cancel);
                            return false;
                        }
                        // First Column (Dates)
                        var dates = new object[seriesIndex.Count, 1];
                        // Dates before 1900 are written as text because Excel's date serials do
                        // not reach that far back. Later dates are written as DateTime values.
                        for (var l = 0; l < seriesIndex.Count; l++)
                        {
                            var date2 = index[seriesIndex[l]];
                            if (date2.Year < 1900)
                            {
                                dates[l, 0] = date2.ToString();
                            }
                            else
                            {
                                dates[l, 0] = date2;
                            }
                        }
                        // Dates go in the anchor's column, starting one row below the anchor.
                        var datesrange = range.Offset[1, 0].Resize[seriesIndex.Count, 1];
                        if (series.Count > 0)
                        {
                            datesrange.Value2 = dates;
                        }
                        // Intraday URIs show time of day, so they get the date-time format; all
                        // others get the short date format.
                        datesrange.NumberFormat = uri2.IsIntraday || uri2.IsIntradayOffset
                                                      ? OfficeSettings.ShortDateTimeFormat
                                                      : OfficeSettings.ShortDateFormat;

                        // Rows match the displayed dates and columns match the slots. Both arrays
                        // stay null when there are no series or no dates, but then the value loop
                        // below never runs, so they are never indexed.
                        data = new object[seriesIndex.Count, totalDataToLoad];
                        statuses = new object[seriesIndex.Count, totalDataToLoad];
                    }

                    // One row each for header texts and model URIs, so each is written to the
                    // sheet in a single call.
                    var headerData = new object[1, totalDataToLoad];
                    var propertyData = new object[1, totalDataToLoad];

                    // Redefine NormeZas list, to prevent recalculation of DataQuery.
                    series = MyApp.Manager.SelNormeZas;

                    // The anchor cell holds the range text, preferring OriginalRange when it is
                    // set.
                    range.Value2 = !string.IsNullOrEmpty(options.OriginalRange) ? options.OriginalRange : options.Range;

                    if (OfficeSettings.ClearInvalidModel)
                    {
                        // When invalid models are removed and none remain, the URI row to the
                        // right of the anchor is cleared and the method stops before writing
                        // headers or values.
                        excelUris = RemoveInvalidModels(excelUris, series);
                        if (excelUris.Count == 0)
                        {
                            range.Offset[0, startIndex + 1].Resize[1, totalDataToLoad].Clear();
                            return isThereException;
                        }
                    }

                    var dateIndexes = new List<int>();

                    // For series query with dates are always series
                    var dataIndex = 0;
                    
                    // Each series without an exception must have exactly as many points as the
                    // date index. Otherwise a message shows the expected count, the original URI,
                    // the count found and the model URI of the mismatched series, and the load
                    // stops.
                    if (index != null && !ValidateDataCount(series, index.Length, out int datalength, out string modelUri))
                    {
                        TaskDialog.Show(ResModule.LoadResString(217, index.Length, uri2.GetOriginalUri(), datalength, modelUri),
                                    TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.Cancel);
                        return false;
                    }

                    foreach (var gds in series)
                    {
                        var hasData = false;
                        // Series are matched to sheet positions through their tag text. A series
                        // whose tag has no entry is skipped. A series listed under several indexes
                        // fills several columns.
                        if (excelUris.ContainsKey(gds.Tag.ToString()))
                        {                            
                            foreach (var colIndex in GetAllUriIndexes(excelUris[gds.Tag.ToString()]))
                            {
                                // Without a selection, or when the smallest index is 0, the array
                                // slot equals the sheet offset. Otherwise slots are packed from 0
                                // while the sheet offset follows the URI. For example, URIs at 3
                                // and 4 with startIndex 3 fill slots 0 and 1, which are written
                                // from offset 4 onward, the same cells as Offset 3 + 1 and 4 + 1.
                                if (!options.IsSelection || minInd == 0)
                                {
                                    dataIndex = colIndex;
                                    rngColIndex = dataIndex;
                                }
                                else
                                {
                                    rngColIndex = colIndex;
                                }
                                // The URI cell for a column is on the anchor's row, one column to
                                // the right of its offset.
                                var rng = range.Offset[0, (rngColIndex + 1)];
                                // Comments tagged GDM_AUTOREFRESH are cleared before this pass may
                                // add exception or info comments to the same cell.
                                rng.ClearCellComments("GDM_AUTOREFRESH");
                                // A header needs a row above the anchor, so none is built when the
                                // anchor is in row 1 or the series failed.
                                if (options.ShowHeader && !gds.HasException && range.Row != 1)
                                {
                                    var cellrange = range.Offset[-1, rngColIndex + 1];
                                    if (OfficeSettings.WrapText)
                                    {
                                        cellrange.WrapText = true;
                                    }
                                    var urlstring = string.Empty;
                                    var headerstring = GetNormeZaProperties(gds, allProperties, options.SelHeader, ref urlstring, true);
                                    if (!string.IsNullOrEmpty(urlstring))
                                    {
                                        // A header string that is empty after its first character,
                                        // such as a single separator, is replaced by the URL as
                                        // the link text.
                                        var value = headerstring.Remove(0, 1) == string.Empty ? urlstring : headerstring;
                                        // The hyperlink is attached to the header cell directly.
                                        // The same text also goes into headerData, because the
                                        // bulk header write later overwrites the cell value.
                                        cellrange.Worksheet.Hyperlinks.Add(cellrange, urlstring, Type.Missing, Type.Missing, value);
                                        headerData[0, dataIndex] = value;
                                    }
                                    else
                                    {
                                        headerData[0, dataIndex] = headerstring;
                                    }
                                }

                                //Update URI. Some data transform like Direct Flow and Price Index needs real
                                //indexes. Therefore, if transform is parse, base series index must be replaced with real index.

                                var mUri = excelUris[gds.Tag.ToString()].Find(eu => eu.Index == rngColIndex)?.Uri;
                                // For a source-formula tag, the value placed in the URI row is the
                                // result of ExcelHandler.AddFormula rather than the URI found in
                                // `excelUris`.
                                if (VersionBase.IsSourceFormula(gds.Tag.ToString()))
                                {
                                    mUri = ExcelHandler.AddFormula("GdmUri", "FORMULA", gds.Tag.ToString());
                                }

                                // URIs are gathered in propertyData and written once, after the
                                // loop, at startIndex + 1.
                                if (propertyData != null)
                                {
                                    propertyData[0, dataIndex] = mUri;
                                }
                                else
                                {
                                    rng.Value2 = mUri;
                                }

                                // Values are read only from series without an exception. A failed
                                // series leaves its column of `data` null, so its cells come out
                                // blank.
                                if (!gds.HasException)
                                {
                                    var i = 0;

                                    // `i` is the output row, and `date1` is the position in the
                                    // series that matches that row's date.
                                    foreach (var date1 in seriesIndex)
                                    {
                                        switch (gds.BaseType)
                                        {
                                            // Empty enumeration text and missing dates or numbers
                                            // are shown as the user's ReplaceValue. Boolean values
                                            // are written as they are.
                                            case BaseType.Enumeration:
                                                var cvalue = gds.StringSeries[date1];
                                                if (!string.IsNullOrEmpty(cvalue))
                                                {
                                                    data[i, dataIndex] = cvalue;
                                                }
                                                else
                                                {
                                                    data[i, dataIndex] = options.ReplaceValue;
                                                }
                                                break;
                                            case BaseType.Boolean:
                                                var bvalue = gds.BooleanSeries[date1];
                                                data[i, dataIndex] = bvalue;
                                                break;
                                            case BaseType.DateTime:
                                                var dvalue = gds.DateSeries[date1];
                                                if (!dvalue.IsMissing())
                                                {
                                                    data[i, dataIndex] = dvalue;
                                                }
                                                else
                                                {
                                                    data[i, dataIndex] = options.ReplaceValue;
                                                }
                                                break;
                                            case BaseType.Numeric:
                                                // Display missing values according to User-defined Replace Value option.
                                                var numericValue = gds.NumericSeries[date1];
                                                if (!numericValue.IsMissing())
                                                {
                                                    data[i, dataIndex] = numericValue;
                                                }
                                                else
                                                {
                                                    data[i, dataIndex] = options.ReplaceValue;
                                                }
                                                // Statuses are kept only for numeric series that
                                                // carry them, in the cell that matches the value.
                                                if (gds.HasStatuses)
                                                {
                                                    statuses[i, dataIndex] = gds.Statuses[date1];
                                                }
                                                break;
                                            // Any other base type writes no value and sets
                                            // hasData, which later adds a "not supported" comment
                                            // to the URI cell.
                                            default:
                                                hasData = true;
                                                break;
                                        }
                                        i++;
                                    }
                                    // The info comment goes on the same URI cell that was cleared
                                    // and filled above.
                                    AddInfoComment(gds, range.Offset[0, (rngColIndex + 1)],
                                                   VersionBase.IsSourceFormula(gds.Tag.ToString()));
                                }
                                else
                                {
                                    // The failing URI cell is recorded in the manager's
                                    // ExceptionCells and receives the exception text as a comment,
                                    // and the method's result becomes true.
                                    isThereException = true;
                                    MyApp.Manager.ExceptionCells.Add(rng);
                                    rng.AddCellComment(gds.Exception);
                                }
                                // DateTime columns are remembered so they can get the date-time
                                // format after the block-wide number format is applied.
                                if (gds.BaseType == BaseType.DateTime)
                                {
                                    dateIndexes.Add(rngColIndex);
                                }

                                // Add the info if data is not supported by connector to comment.
                                if (hasData)
                                {
                                    rng.AddCellComment(ResModule.LoadResString(127, "Series"));
                                }
                                // dataIndex advances once per placed column, which is what packs
                                // selection slots one after another.
                                dataIndex++;
                            }
                        }
                    }

                    if (OfficeSettings.WrapText)
                    {
                        range.EntireRow.WrapText = true;
                    }

                    // Add model URI's from second column.
                    range.Offset[0, startIndex + 1].Resize[1, totalDataToLoad].Value2 = propertyData;

                    // If property table creates headers
                    if (range.Row != 1)
                    {
                        // Headers occupy the row above the URI row, over the same slot columns.
                        var headerrange = range.Offset[-1, startIndex + 1]
                                               .Resize[1, totalDataToLoad];
                        if (options.ShowHeader)
                        {
                            headerrange.Value2 = headerData;
                        }
                        else
                        {
                            // With headers turned off, the header row is cleared only when one of
                            // its formulas contains "GdmHeader". Other content in that row is
                            // kept.
                            if (headerrange.Find("GdmHeader", Type.Missing, XlFindLookIn.xlFormulas, XlLookAt.xlPart,
                                                 XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false,
                                                 Type.Missing, Type.Missing) != null)
                            {
                                headerrange.ClearContents();
                            }
                        }
                    }

                    // Update GDM data in excel.
                    if (seriesIndex.Count > 0)
                    {
                        // The value block starts one row below the URI row and spans every
                        // displayed date and every slot.
                        Range valrange = range.Offset[1, startIndex + 1]
                                              .Resize[seriesIndex.Count, totalDataToLoad];

                        // When ClearContents already ran at the start, the block is not cleared a
                        // second time.
                        if (!options.ClearContents)
                        {
                            valrange.ClearCells();
                        }

                        // Formats are reset with the "no format" AutoFormat, except when the block
                        // is a single cell.
                        if (valrange.Count != 1)
                        {
                            valrange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // PlaceValues writes the gathered values into the block.
                        PlaceValues(valrange, data);

                        valrange.ClearComments();
                        // A precision of -1 means the General format; any other value is passed to
                        // OfficeGlobals.GetNumberFormat.
                        valrange.NumberFormat = options.Precision != -1 ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";

                        if (dateIndexes.Count > 0)
                        {
                            foreach (var dt in dateIndexes)
                            {
                                // This runs after the block-wide number format, so DateTime
                                // columns keep the date-time format.
                                range.Offset[1, dt + 1].Resize[seriesIndex.Count, 1].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                            }
                        }

                        // If status is set to show, or not empty
                        if (OfficeSettings.ShowStatus || (statuses != null && statuses.GetLength(1) > 0))
                        {
                            // Statuses are shown when the setting asks for them, or when the array
                            // exists with at least one column.
                            ShowStatuses(valrange, statuses, DisplayType.Vertical);
                        }
                    }

                    // Each query result generates its own Named Region.
                    // If query is saved as tip, it will be used for update query result again.
                    ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                                              range.Resize[seriesIndex.Count + 1, totalDataToLoad + 1]);
                }
                else
                {
                    // Update series based on column values

                    int rngRowIndex;
                    // The row-based layout mirrors the vertical one with the axes swapped. The
                    // `false` argument tells ClearSelection that series sit in rows.
                    if (options.ClearContents)
                    {
                        ClearSelection(excelUris, options.IsSelection, range, false);
                    }

                    if (series.Count > 0 && seriesIndex.Count > 0)
                    {
                        // Test, if the right selection is larger than the worksheet.
                        var rightSide = range.Column + seriesIndex.Count + 1;
                        // Here dates use range.Column + dates + 1 columns and series use range.Row
                        // + maxInd + 1 rows. The row count is reported when both overflow.
                        var lowerSide = range.Row + maxInd + 1;
                        if (rightSide > range.Worksheet.Columns.Count || lowerSide > range.Worksheet.Rows.Count)
                        {
                            var rangesideno = range.Worksheet.Columns.Count;
                            if (lowerSide > range.Worksheet.Rows.Count)
                            {
                                rightSide = lowerSide;
                                rangesideno = range.Worksheet.Rows.Count;
                            }
                            TaskDialog.Show(
                                ResModule.LoadResString(149, rightSide, rangesideno), TaskDialogIcon.Warning,
                                TaskDialogButton.Cancel);
                            return false;
                        }
                        // First Column (Dates)
                        var dates = new object[1, seriesIndex.Count];
                        // The same pre-1900 rule applies, with dates laid out across one row.
                        for (var l = 0; l < seriesIndex.Count; l++)
                        {
                            var date2 = index[seriesIndex[l]];
                            if (date2.Year < 1900)
                            {
                                dates[0, l] = date2.ToString();
                            }
                            else
                            {
                                dates[0, l] = date2;
                            }
                        }
                        // Dates start one column right of the anchor, on the anchor's row.
                        var datesrange = range.Offset[0, 1].Resize[1, seriesIndex.Count];
                        if (series.Count > 0)
                        {
                            datesrange.Value2 = dates;
                        }
                        datesrange.NumberFormat = uri2.IsIntraday || uri2.IsIntradayOffset
                                                      ? OfficeSettings.ShortDateTimeFormat
                                                      : OfficeSettings.ShortDateFormat;

                        // Rows are slots and columns are dates, the transpose of the vertical
                        // arrays.
                        data = new object[totalDataToLoad, seriesIndex.Count];
                        statuses = new object[totalDataToLoad, seriesIndex.Count];
                    }

                    // Header texts and URIs are single columns here.
                    var headerData = new object[totalDataToLoad, 1];
                    var propertyData = new object[totalDataToLoad, 1];

                    // Redefine NormeZas list, to prevent recalculation of DataQuery.
                    series = MyApp.Manager.SelNormeZas;

                    // The anchor cell again receives the range text, which is written before the
                    // URIs placed below it.
                    range.Value2 = !string.IsNullOrEmpty(options.OriginalRange) ? options.OriginalRange : options.Range;

                    if (OfficeSettings.ClearInvalidModel)
                    {
                        // When every model is removed, the URI column under the anchor is cleared
                        // and the method stops.
                        excelUris = RemoveInvalidModels(excelUris, series);
                        if (excelUris.Count == 0)
                        {
                            range.Offset[startIndex + 1, 0].Resize[totalDataToLoad, 1].Clear();
                            return isThereException;
                        }
                    }
                    var dataIndexes = new List<int>();

                    // rowIndex plays the part of dataIndex: the array slot, which can differ from
                    // the sheet row offset rngRowIndex.
                    var rowIndex = 0;

                    // The same length check as in the vertical layout stops the load before
                    // anything is written for the series.
                    if (index != null && !ValidateDataCount(series, index.Length, out int datalength, out string modelUri))
                    {
                        TaskDialog.Show(ResModule.LoadResString(217, index.Length, uri2.GetOriginalUri(), datalength, modelUri),
                                    TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.Cancel);
                        return false;
                    }

                    foreach (var gds in series)
                    {
                        var hasData = false;
                        if (excelUris.ContainsKey(gds.Tag.ToString()))
                        {
                            foreach (var colIndex in GetAllUriIndexes(excelUris[gds.Tag.ToString()]))
                            {
                                // The same slot rule as the vertical layout applies, with "column"
                                // indexes read as row offsets.
                                if (!options.IsSelection || minInd == 0)
                                {
                                    rowIndex = colIndex;
                                    rngRowIndex = rowIndex;
                                }
                                else
                                {
                                    rngRowIndex = colIndex;
                                }
                                // The URI cell for a series is in the anchor's column, one row
                                // below its offset.
                                var rng = range.Offset[rngRowIndex + 1, 0];
                                rng.ClearCellComments("GDM_AUTOREFRESH");
                                // Headers sit in the column left of the URI, so none is built when
                                // the anchor is in column 1.
                                if (options.ShowHeader && !gds.HasException && range.Column != 1)
                                {
                                    var cellrange = range.Offset[rngRowIndex + 1, -1];
                                    if (OfficeSettings.WrapText)
                                    {
                                        cellrange.WrapText = true;
                                    }
                                    var urlstring = string.Empty;
                                    var headerstring = GetNormeZaProperties(gds, allProperties, options.SelHeader, ref urlstring, true);
                                    if (!string.IsNullOrEmpty(urlstring))
                                    {
                                        // A one-character header falls back to the URL as link
                                        // text, and the text is also stored for the bulk header
                                        // write.
                                        var sindex = headerstring.Remove(0, 1) == string.Empty ? urlstring : headerstring;
                                        cellrange.Worksheet.Hyperlinks.Add(cellrange, urlstring, Type.Missing, Type.Missing, sindex);
                                        headerData[rowIndex, 0] = sindex;
                                    }
                                    else
                                    {
                                        headerData[rowIndex, 0] = headerstring;
                                    }
                                }

                                //Update URI. Some data transform like Direct Flow and Price Index needs real
                                //indexes. Therefore, if transform is parse, base series index must be replaced with real index.

                                var mUri = excelUris[gds.Tag.ToString()].Find(eu => eu.Index == rngRowIndex)?.Uri;
                                // A source-formula tag again places the AddFormula result instead
                                // of the mapped URI.
                                if (VersionBase.IsSourceFormula(gds.Tag.ToString()))
                                {
                                    mUri = ExcelHandler.AddFormula("GdmUri", "FORMULA", gds.Tag.ToString());
                                }

                                // URIs are gathered per slot and written as one column at
                                // startIndex + 1.
                                if (propertyData != null)
                                {
                                    propertyData[rowIndex, 0] = mUri;
                                }
                                else
                                {
                                    rng.Value2 = mUri;
                                }

                                // Each displayed date becomes a column of the series' row. A
                                // failed series leaves its row empty.
                                if (!gds.HasException)
                                {
                                    var i = 0;

                                    foreach (var date1 in seriesIndex)
                                    {
                                        switch (gds.BaseType)
                                        {
                                            case BaseType.Enumeration:
                                                string cvalue = gds.StringSeries[date1];
                                                if (!string.IsNullOrEmpty(cvalue))
                                                {
                                                    data[rowIndex, i] = cvalue;
                                                }
                                                else
                                                {
                                                    data[rowIndex, i] = options.ReplaceValue;
                                                }
                                                break;
                                            case BaseType.Boolean:
                                                var bvalue = gds.BooleanSeries[date1];
                                                data[rowIndex, i] = bvalue;
                                                break;
                                            case BaseType.DateTime:
                                                var dvalue = gds.DateSeries[date1];
                                                if (!dvalue.IsMissing())
                                                {
                                                    data[rowIndex, i] = dvalue;
                                                }
                                                else
                                                {
                                                    data[rowIndex, i] = options.ReplaceValue;
                                                }
                                                break;
                                            case BaseType.Numeric:
                                                // Display missing values according to User-defined Replace Value option.
                                                var numericValue = gds.NumericSeries[date1];
                                                if (!numericValue.IsMissing())
                                                {
                                                    data[rowIndex, i] = numericValue;
                                                }
                                                else
                                                {
                                                    data[rowIndex, i] = options.ReplaceValue;
                                                }
                                                if (gds.HasStatuses)
                                                {
                                                    statuses[rowIndex, i] = gds.Statuses[date1];
                                                }
                                                break;
                                            // An unsupported base type again writes nothing and
                                            // flags the row for the "not supported" comment.
                                            default:
                                                hasData = true;
                                                break;
                                        }
                                        i++;
                                    }
                                    AddInfoComment(gds, range.Offset[(rngRowIndex + 1), 0],
                                                   VersionBase.IsSourceFormula(gds.Tag.ToString()));
                                }
                                else
                                {
                                    // The failing URI cell is recorded and commented, and the
                                    // method's result becomes true.
                                    isThereException = true;
                                    MyApp.Manager.ExceptionCells.Add(rng);
                                    rng.AddCellComment(gds.Exception);
                                }
                                // DateTime series rows are remembered for the date-time format
                                // applied after the block format.
                                if (gds.BaseType == BaseType.DateTime)
                                {
                                    dataIndexes.Add(rngRowIndex);
                                }

                                // Add the info if data is not supported by connector to comment.
                                if (hasData)
                                {
                                    rng.AddCellComment(ResModule.LoadResString(127, "Series"));
                                }
                                // rowIndex advances once per placed row, packing selection slots.
                                rowIndex++;
                            }
                        }
                    }
                    // Wrap text is set on the whole anchor column, where the URIs sit.
                    if (OfficeSettings.WrapText)
                    {
                        range.EntireColumn.WrapText = true;
                    }

                    // Add model URI's from second column.
                    range.Offset[startIndex + 1, 0].Resize[totalDataToLoad, 1].Value2 = propertyData;

                    // If property table creates headers
                    if (range.Column != 1)
                    {
                        // Headers occupy the column left of the URIs, over the same slot rows.
                        var headerrange = range.Offset[startIndex + 1, -1]
                                               .Resize[totalDataToLoad, 1];
                        if (options.ShowHeader)
                        {
                            headerrange.Value2 = headerData;
                        }
                        else
                        {
                            // Clear header column in sheet caused by display header option.
                            if (headerrange.Find("GdmHeader", Type.Missing, XlFindLookIn.xlFormulas, XlLookAt.xlPart,
                                                 XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false,
                                                 Type.Missing, Type.Missing) != null)
                            {
                                headerrange.ClearContents();
                            }
                        }
                    }

                    // Update GDM data in excel.
                    if (seriesIndex.Count > 0)
                    {
                        // The value block starts one column right of the URIs and spans every slot
                        // row and every date column.
                        Range valrange = range.Offset[startIndex + 1, 1]
                                              .Resize[totalDataToLoad, seriesIndex.Count];

                        // The block is cleared here only if ClearContents did not already clear
                        // it.
                        if (!options.ClearContents)
                        {
                            valrange.ClearCells();
                        }

                        if (valrange.Count != 1)
                        {
                            valrange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        PlaceValues(valrange, data);

                        valrange.ClearComments();
                        valrange.NumberFormat = options.Precision != -1 ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";

                        // Each DateTime series row across all dates gets the date-time format,
                        // after the block-wide format.
                        if (dataIndexes.Count > 0)
                        {
                            foreach (var dt in dataIndexes)
                            {
                                range.Offset[dt + 1, 1].Resize[1, seriesIndex.Count].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                            }
                        }

                        // If status is set to show, or not empty
                        if (OfficeSettings.ShowStatus || (statuses != null && statuses.GetLength(1) > 0))
                        {
                            // Statuses are drawn with the horizontal orientation so they line up
                            // with the transposed arrays.
                            ShowStatuses(valrange, statuses, DisplayType.Horizontal);
                        }
                    }
                    // Each query result generates its own Named Region.
                    // If query is saved as tip, it will be used for update query result again.
                    ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                                              range.Resize[totalDataToLoad + 1, seriesIndex.Count + 1]);
                }
            }
            catch (Exception ex)
            {
                // Anything written before the failure stays on the sheet, and the exception flag
                // gathered so far is returned.
                Logger.Add(LoggingLevel.Error, ex, "Error while loading series data on excel");
            }

            return isThereException;
        }

    
        /// <summary>
        /// Compares each series' point count with totalLength, the size of the date index. For each
        /// series without an exception, the count is read from the typed series that matches its
        /// base type. It stops at the first mismatch and returns false, with that count and model
        /// URI in the out parameters. With no series, or only failed ones, the result is true.
        /// </summary>
        private static bool ValidateDataCount(NormeZas gds, int totalLength, out int datalength, out string mu)
        {
            datalength = totalLength;
            mu = string.Empty;
            foreach (var d in gds)
            {
                if (!d.HasException)
                {
                    // mu follows the last series checked, so on success it names the final series
                    // without an exception.
                    mu = d.ModelUri;
                    // A base type other than these four leaves datalength at the previous series'
                    // count, so such a series is compared using that count.
                    switch (d.BaseType)
                    {
                        case BaseType.Enumeration:
                            datalength = d.StringSeries.Size;
                            break;
                        case BaseType.Boolean:
                            datalength = d.BooleanSeries.Size;
                            break;
                        case BaseType.DateTime:
                            datalength = d.DateSeries.Size;
                            break;
                        case BaseType.Numeric:
                            datalength = d.NumericSeries.Size;
                            break;

                    }
                    // For example, a 12-date index and a numeric series of size 10 stop here with
                    // datalength 10, and the method returns false.
                    if(datalength != totalLength)
                    {
                        mu = d.ModelUri;
                        break;
                    }
                }

            }

            // After a full pass, this is true only when the last checked count equals totalLength.
            return datalength == totalLength;
        }

      

        #endregion
    }
}
