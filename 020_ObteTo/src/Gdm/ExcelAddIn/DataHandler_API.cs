/*
 * Lays Excel ranges out as time-series grids and reads them back into NormeZa objects, within the
 * partial DataHandler class. LoadHalfHourlyIntradayData writes one series as a grid with a row per
 * day and a column per half hour, placing values by their timestamps and adjusting for
 * daylight-saving days. RefreshVerticalNormeZa and RefreshHorizontalNormeZa read one column or one
 * row of cells into an index/value array and pass it to SetValuesToNormeZa. SaveHorizontalNormeZa
 * resets the shared _IsError flag and reads each URI's row through the horizontal reader. It then
 * sends the results through MyApp.API, splitting them into series and tenor saves. Exceptions are
 * logged and swallowed rather than rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using static System.String;
using static ObteTo.Gdm.Base.BaseType;
using static ObteTo.Gdm.Base.DataResultType;

using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

using static ObteTo.Gdm.Extensibility.OfficeGlobals;

using System.Windows.Forms;

using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {

        #region Intraday HalfHourly

        /// <summary>
        /// Writes the URI at range, a "Half Hourly" label to its right, the range text below it,
        /// half-hour headers along the next row, dates down the first column, and values in the
        /// grid from two rows down and one column right.
        /// </summary>
        private static void LoadHalfHourlyIntradayData(Excel.Range range, NormeZa normeZa, SelectDataOptions options, Dictionary<string, List<ExcelUri>> excelUris)
        {
            var rangeUri = new RangeUri();
            rangeUri.SetUri(normeZa.RangeUri);
            // A range URI without a time zone takes the application's time zone, so
            // daylight-saving checks below have a zone to use.
            if (string.IsNullOrEmpty(rangeUri.TimeZone))
            {
                rangeUri.TimeZone = MyApp.IdeApp.TimeZone;
            }

            // Only the first ExcelUri stored under the series' tag supplies the text written back
            // to the cell.
            string uri = excelUris[normeZa.Tag.ToString()][0].Uri;
            // The grid only fits 30-minute data; any other interval leaves just the URI with an
            // explanatory cell comment.
            if (rangeUri.Interval != 30)
            {
                range.Value2 = uri;
                range.AddCellComment(ResModule.LoadResString(176));
            }
            else
            {
                AddInfoComment(normeZa, range, VersionBase.IsSourceFormula(normeZa.Tag.ToString()));
                var timeZoneInfo = rangeUri.TimeZoneInfo;
                // 48 half hours make a normal day; zones with daylight saving get 2 extra columns
                // for the repeated hour of the fall-back day.
                var cols = timeZoneInfo.SupportsDaylightSavingTime ? 50 : 48;
                try
                {
                    var indexes = GetIndexes(rangeUri);
                    // The grid spans cols columns right of the URI, so a URI in column 1 with 50
                    // columns needs colCount 52 within the sheet's column count, or the dialog is
                    // shown and nothing is written.
                    var colCount = range.Column + cols + 1;
                    if (colCount > range.Worksheet.Columns.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(149, colCount, range.Worksheet.Columns.Count));
                        return;
                    }
                    // dates follows the requested order and is only used for the starting column;
                    // dates1 stays in source order so dates1[sourceIndex] is the timestamp of
                    // values[sourceIndex] in either direction.
                    var dates = GetIndexList(indexes, rangeUri, null, true, options.ReverseOrder);
                    var dates1 = GetIndexList(indexes, rangeUri, null, true, false);
                    // A series with no array data ends the load silently, after the info comment
                    // has been added.
                    if (!(GetTimeSeriesData(normeZa) is Array values))
                        return;

                    #region Step1: Map source data to date indexes
                    int startIndex = 0, sourceIndex, nextRowIndex;
                    int length = values.Length;
                    // In reverse order filling starts from the last value and counts columns from
                    // the right: a first date at 23:30 gives 48 - 47 - 1 = 0, at 12:00 gives 48 -
                    // 24 - 1 = 23.
                    if (options.ReverseOrder)
                    {
                        sourceIndex = length - 1;
                        int ind1 = 48;
                        var timespan = dates[0, 0].TimeOfDay;
                        nextRowIndex = ind1 - (int)(timespan.TotalHours * 2) - 1;
                    }
                    else
                    {
                        sourceIndex = startIndex;
                        if (timeZoneInfo.SupportsDaylightSavingTime)
                        {
                            var ind2 = dates[0, 0].Hour;
                            var daylightChanges = timeZoneInfo.GetDaylightChanges(dates[0, 0].Year);
                            // Forward order maps the time to its half-hour column, 01:30 giving 3;
                            // past the daylight-saving start hour two columns are added, so 03:00
                            // with a start hour of 2 gives 6 + 2 = 8.
                            if (ind2 > daylightChanges.Start.Hour)
                            {
                                var timespan = dates[0, 0].TimeOfDay;
                                nextRowIndex = (int)(timespan.TotalHours * 2) + 2;
                            }
                            else
                            {
                                var timespan = dates[0, 0].TimeOfDay;
                                nextRowIndex = (int)(timespan.TotalHours * 2);
                            }
                        }
                        else
                        {
                            var timespan = dates[0, 0].TimeOfDay;
                            nextRowIndex = (int)(timespan.TotalHours * 2);
                        }
                    }
                    // arrayRow is the grid row being filled; it moves on only when a row's last
                    // column is reached.
                    int arrayRow = 0;
                    string[,] halfHourData = new string[1, cols];
                    // The clone with the default frequency method is used to fetch the result
                    // series whose indexes define the grid's rows.
                    RangeUri rangeUriSel = rangeUri.Clone();
                    rangeUriSel.FrequencyMethod = FrequencyMethod.Default;
                    NormeZa resultNormeZa = null;
                    if (normeZa.ResultType == DataResultType.Default)
                    {
                        NormeZas resultNormeZas = MyApp.API.GetNormeZas(new[] { normeZa.ModelUri }, rangeUriSel.GetUri().Trim());
                        resultNormeZa = resultNormeZas[0];
                    }
                    else if (normeZa.ResultType == DataResultType.Formula)
                    {
                        resultNormeZa = MyApp.API.GetNormeZaForFormula(normeZa.Tag.ToString(), rangeUriSel.GetUri());
                    }

                    // Without a result series, the row dates come from the cloned URI itself.
                    if (resultNormeZa != null)
                    {
                        rangeUriSel.SetUri(resultNormeZa.RangeUri);
                    }
                    ArrayList resultIndexes = GetIndexes(rangeUriSel);
                    // dates is rebuilt here with one row per result index, reversed when
                    // requested, replacing the per-value list used above.
                    dates = new DateTime[resultIndexes.Count, 1];
                    // sourceValues1 holds per-cell statuses in the same shape as the value grid,
                    // for ShowStatuses.
                    object[,] sourceValues1 = new object[resultIndexes.Count, cols];
                    for (int i = 0; i < resultIndexes.Count; i++)
                    {
                        if (!options.ReverseOrder)
                        {
                            dates[i, 0] = (DateTime)resultIndexes[i];
                        }
                        else
                        {
                            dates[i, 0] = (DateTime)resultIndexes[(resultIndexes.Count - 1) - i];
                        }
                    }
                    // The header row labels depend on the daylight-saving start hour of the first
                    // row's year; -1 is passed when the zone has none.
                    if (timeZoneInfo.SupportsDaylightSavingTime)
                    {
                        var daylightSavingChanges = timeZoneInfo.GetDaylightChanges(dates[0, 0].Year);
                        GetHalfHourlyList(ref halfHourData, daylightSavingChanges.Start.Hour, cols, options.ReverseOrder);
                    }
                    else
                    {
                        GetHalfHourlyList(ref halfHourData, -1, cols, options.ReverseOrder);
                    }

                    // Despite its name, sourceIndexes holds the cell values written into the grid.
                    object[,] sourceIndexes = new object[dates.Length, cols];

                   
                    var prevDate = dates1[sourceIndex, 0];
                    var currDate = dates1[sourceIndex, 0];
                    // dlSavingChanges stays null for zones without daylight saving, which turns
                    // off every adjustment inside the loop.
                    var dlSavingChanges = timeZoneInfo.SupportsDaylightSavingTime ? timeZoneInfo.GetDaylightChanges(dates1[sourceIndex, 0].Year) : null;
                    // Each pass fills one grid row; the loop ends once sourceIndex moves past
                    // either end of the values.
                    while (sourceIndex != length && sourceIndex >= 0)
                    {
                        // Transition dates are refetched only when a row starts in a new year, so
                        // every comparison uses that year's changes.
                        if (currDate.Year != prevDate.Year && timeZoneInfo.SupportsDaylightSavingTime)
                        {
                            dlSavingChanges = timeZoneInfo.GetDaylightChanges(currDate.Year);
                        }    

                        while (nextRowIndex < cols)
                        {
                            //Missing or empty values are written as the replacement value
                            if ((((normeZa.BaseType == BaseType.NumericSeries || normeZa.BaseType == BaseType.AggregatedCurve) && normeZa.NumericSeries.Data[sourceIndex].IsMissing()) || values.GetValue(sourceIndex).ToString() == Empty))
                            {
                                sourceIndexes[arrayRow, nextRowIndex] = options.ReplaceValue;
                            }
                            else
                            {
                                // Date series values are converted to DateTime so Excel receives
                                // dates rather than their text form.
                                if (normeZa.BaseType == BaseType.DateSeries)
                                {
                                    sourceIndexes[arrayRow, nextRowIndex] = (Convert.ToDateTime((values.GetValue(sourceIndex))));
                                }
                                else
                                {
                                    sourceIndexes[arrayRow, nextRowIndex] = (values.GetValue(sourceIndex));
                                }
                            }
                            // Statuses are copied at the same grid position as their value.
                            if (normeZa.HasStatuses)
                            {
                                sourceValues1[arrayRow, nextRowIndex] = normeZa.Statuses[sourceIndex];
                            }
                            // sourceIndex moves before the checks below, but currDate still holds
                            // the timestamp of the value just written.
                            if (options.ReverseOrder)
                            {
                                sourceIndex--;
                            }
                            else
                            {
                                sourceIndex++;
                            }
                            // On non-fall-back days, with a start hour of 2, writing the 02:30
                            // value in forward order moves the index 2 extra, leaving the two
                            // reserved columns blank.
                            if (dlSavingChanges != null && (currDate.Date != dlSavingChanges.End.Date))
                            {
                                //Days other than Fall Back -> Skip the 2 cols reserved for the repeated hour
                                if ((currDate.Hour == dlSavingChanges.Start.Hour) && !options.ReverseOrder && currDate.Minute != 0)
                                {
                                    nextRowIndex = nextRowIndex + 2;
                                }
                                else if (options.ReverseOrder && (currDate.Hour == dlSavingChanges.Start.Hour + 1) && currDate.Minute != 30)
                                {
                                    nextRowIndex = nextRowIndex + 2;
                                }
                            }
                            //Spring Forward -> Skip the cols of the missing hour
                            if (dlSavingChanges != null && (currDate.Date == dlSavingChanges.Start.Date && currDate.Minute != 0)
                                && ((!options.ReverseOrder && (currDate.Hour + 1 == dlSavingChanges.Start.Hour)) ||
                                    (options.ReverseOrder && (currDate.Hour - 1) == dlSavingChanges.Start.Hour)))
                            {
                                // With a one-hour delta the index advances 1 + 3 here plus the
                                // increment below, 5 in all, leaving four columns blank after the
                                // value before the gap.
                                nextRowIndex = nextRowIndex + dlSavingChanges.Delta.Hours + 3;
                            }
                            nextRowIndex++;
                            // Only an exact hit on cols moves to the next grid row; the inner loop
                            // then ends and the column resets to 0.
                            if (nextRowIndex == cols)
                            {
                                arrayRow++;
                            }
                            // currDate is read only while sourceIndex is in range; otherwise the
                            // break ends the inner loop and the outer condition ends the fill.
                            prevDate = currDate;
                            //Checking For Proper Date
                            if (sourceIndex < length && sourceIndex >= 0)
                            {
                                currDate = dates1[sourceIndex, 0];
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Every row after the first starts at column 0; only the first row uses
                        // the offset computed from its starting time.
                        nextRowIndex = 0;
                    }
                    #endregion
                    if (options.ClearContents)
                    {
                        // This clears everything below the URI cell, dates included, down to the
                        // sheet's last row and out to its last column, so a shorter series leaves
                        // no stale rows.
                        range.Offset[1, 0].Resize[range.Worksheet.Rows.Count - range.Row, range.Worksheet.Columns.Count - range.Column + 1].ClearContents();
                    }

                    if (OfficeSettings.WrapText)
                    {
                        range.EntireColumn.WrapText = true;
                    }
                    // The URI is written after any clearing, since the clear starts one row below
                    // it.
                    range.Value2 = uri;


                    // For a formula source the cell receives a GdmUri formula instead of the plain
                    // URI.
                    if (VersionBase.IsSourceFormula(normeZa.Tag.ToString()))
                    {
                        range.Value2 = ExcelHandler.AddFormula("GdmUri", "FORMULA", normeZa.Tag.ToString());
                    }

                    PropertyTable outputTable = null;
                    // Model properties are fetched only when the header asks for custom names.
                    if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                    {
                        outputTable = MyApp.API.GetAllModelProperties(new StringCollection(normeZa.ModelUri));
                    }

                    // The header goes in the cell left of the URI, so a URI in column 1 gets no
                    // header.
                    if (range.Column != 1)
                    {
                        var offsetRange = range.Offset[0, -1];

                        if (options.ShowHeader)
                        {
                            if (OfficeSettings.WrapText)
                            {
                                offsetRange.WrapText = true;
                            }
                            string sAddress = string.Empty;
                            string sVal = GetNormeZaProperties(normeZa, outputTable, options.SelHeader, ref sAddress, true);

                            if (!string.IsNullOrEmpty(sAddress))
                            {
                                // sVal is used as the link text unless removing its first
                                // character leaves it empty, in which case the address is shown.
                                offsetRange.Worksheet.Hyperlinks.Add(offsetRange, sAddress, Type.Missing, Type.Missing, sVal.Remove(0, 1) != string.Empty ? sVal : sAddress);

                            }
                            else
                            {
                                offsetRange.Value2 = sVal;
                            }
                        }
                        else if ((bool)offsetRange.HasFormula && ExcelHandler.IsFunction(offsetRange.Formula.ToString(), "GdmHeader"))
                        {
                            offsetRange.ClearContents();
                        }
                    }
                    // The range text below the URI is the original range when one is set, else the
                    // current range.
                    range.Offset[1, 0].Value2 = (string.IsNullOrEmpty(options.OriginalRange)) ? options.Range : options.OriginalRange;
                    //Changes for Half Hourly

                    range.Offset[0, 1].Value2 = ("Half Hourly");
                    // Dates go below the range text in the sheet's short date format.
                    range.Offset[2, 0].Resize[dates.Length, 1].NumberFormat = OfficeSettings.ShortDateFormat;
                    range.Offset[2, 0].Resize[dates.Length, 1].Value2 = dates;

                    range.Offset[1, 1].Resize[1, cols].Value2 = halfHourData;
                    //Code added against CSO-5408     
                    Excel.Range valRange = range.Offset[2, 1].Resize[dates.Length, cols];

                    // The whole value grid is written in one assignment.
                    valRange.Value2 = sourceIndexes;


                    // AutoFormat is skipped when the grid is a single cell.
                    if (valRange.Count != 1)
                    {
                        valRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                    }
                    // A precision of -1 leaves the values in General format.
                    valRange.NumberFormat = options.Precision != -1 ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";
                    // Statuses are drawn when the setting asks for them or the series has them,
                    // using the grid filled above.
                    if (OfficeSettings.ShowStatus || normeZa.HasStatuses)
                    {
                        ShowStatuses(valRange, sourceValues1, DisplayType.Horizontal);
                    }

                }
                catch (Exception ex)
                {
                    // Errors are logged only; cells already written stay as they are.
                    Logger.Add(LoggingLevel.Error, ex, "Error while loading half hourly intraday data");
                }
            }
        }

        #endregion


        #region RefreshNormeZa
        /// <summary>
        /// Reads one column of cells into a NormeZa, pairing row i with indexes[i] unless the range
        /// is user-given, in which case the index column stays empty.
        /// </summary>
        private static NormeZa RefreshVerticalNormeZa(string rangeUri, Excel.Range range, DateTime[] indexes, BaseType bt, bool overwrite, bool userRange, string replaceValue)
        {
            long rows = range.Rows.Count;
            try
            {
                // Prefixing an apostrophe turns each cell into text of its displayed form, so the
                // Value2 read below returns that text; numeric series only convert cells that are
                // neither numeric nor percentages.
                if (bt == BaseType.StringSeries)
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        cell.Value2 = "'" + cell.Text;
                    }
                }
                else if (bt == BaseType.NumericSeries || bt == BaseType.AggregatedCurve)
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = "'" + cell.Text;
                        }
                    }
                }

                var locIndexesObjs = new object[range.Rows.Count, 2];
                object[,] locObjs;

                // A one-cell range returns a scalar from Value2, so it is placed at [1,1] of a
                // small array to match the 1-based layout of a multi-cell read.
                if (range.Rows.Count == 1)
                {
                    locObjs = new object[2, 2];
                    locObjs[1, 1] = range.Value2;
                }
                else
                {
                    locObjs = (object[,])range.Value2;
                }
                // After reading, non-numeric, non-percent cells are rewritten with their displayed
                // text.
                if ((bt == BaseType.StringSeries || bt == BaseType.NumericSeries || bt == BaseType.AggregatedCurve))
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = cell.Text;
                        }
                    }
                }
                // If indexes holds more entries than the range has rows, the write fails and the
                // catch returns an empty NormeZa.
                if (!userRange)
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        locIndexesObjs[i, 0] = indexes[i];
                    }
                }
                for (int i = 0; i < rows; i++)
                {
                    if (locObjs[i + 1, 1] != null)
                    {
                        string strVal = locObjs[i + 1, 1].ToString().Trim();

                        // Error values, blank text after trimming and the replacement value all
                        // become null, the same as empty cells.
                        if (Information.IsError(locObjs[i + 1, 1]) || strVal.Equals(Empty) || strVal == replaceValue)
                        {
                            locIndexesObjs[i, 1] = null;
                        }
                        else
                        {
                            locIndexesObjs[i, 1] = locObjs[i + 1, 1];
                        }
                    }
                }

                // Column 0 holds indexes and column 1 values, the shape SetValuesToNormeZa
                // receives.
                return SetValuesToNormeZa(new NormeZa(), locIndexesObjs, rangeUri, overwrite, bt);

            }
            catch (Exception ex)
            {
                // Failures are logged and fall through to the empty result below.
                Logger.Add(LoggingLevel.Error, ex, "Error while refreshing vertical normeza");
            }
            // On any failure an empty NormeZa is returned rather than null.
            return new NormeZa();
        }

        /// <summary>
        /// Same as RefreshVerticalNormeZa, but reads one row of cells, so value i comes from column
        /// i + 1 of the Value2 array.
        /// </summary>
        private static NormeZa RefreshHorizontalNormeZa(string rangeUri, Excel.Range range, DateTime[] indexes, BaseType baseType, bool overwrite, bool userRange, string replaceValue)
        {
            long columns = range.Columns.Count;
            try
            {
                if (baseType == BaseType.StringSeries)
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        cell.Value2 = "'" + cell.Text;
                    }
                }
                else if (baseType == BaseType.NumericSeries || baseType == BaseType.AggregatedCurve)
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = "'" + cell.Text;
                        }
                    }
                }
                
                var locIndexesObjs = new object[range.Columns.Count, 2];
                object[,] locObjs;

                // A one-column range yields a scalar from Value2, wrapped at [1,1] as in the
                // vertical reader.
                if (range.Columns.Count == 1)
                {
                    locObjs = new object[2, 2];
                    locObjs[1, 1] = range.Value2;
                }
                else
                {
                    locObjs = (object[,])range.Value2;
                }
                if ((baseType == BaseType.StringSeries || baseType == BaseType.NumericSeries || baseType == BaseType.AggregatedCurve))
                {
                    foreach (Excel.Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = cell.Text;
                        }
                    }
                }
                if (!userRange)
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        locIndexesObjs[i, 0] = indexes[i];
                    }
                }
                // For example, a three-cell row with the replacement value "NA" in its middle cell
                // gives values at 0 and 2 and null at 1.
                for (int i = 0; i < columns; i++)
                {
                    if (locObjs[1, i + 1] != null)
                    {
                        string strVal = locObjs[1, i + 1].ToString().Trim();
                        if (Information.IsError(locObjs[1, i + 1]) || strVal.Equals(Empty) || strVal == replaceValue)
                        {
                            locIndexesObjs[i, 1] = null;
                        }
                        else
                        {
                            locIndexesObjs[i, 1] = locObjs[1, i + 1];
                        }
                    }
                }
                return SetValuesToNormeZa(new NormeZa(), locIndexesObjs, rangeUri, overwrite, baseType);

            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while refreshing horizontal normeza");
            }
            // Any failure above returns an empty NormeZa rather than null.
            return new NormeZa();
        }
        #endregion

        #region Save

        /// <summary>
        /// Saves each URI's row of values: row uriIndex + 1 below range, starting one column right,
        /// valuesCount cells long. Returns the API's exception, an error when nothing was
        /// collected, or null after success, with no URIs, or after an error dialog.
        /// </summary>
        private static ExceptionEventArgs SaveHorizontalNormeZa(Excel.Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> excelUris, string rangeUri, DateTime[] indexes, bool userRange, bool overWrite, int valuesCount, SelectDataOptions options, string modifiedReason = "")
        {
            var datas = new NormeZas();
            _IsError = false;
            // The keys of excelUris give the order of URIs; validatedUris is read by the same
            // position i for alias URIs.
            var uris = new StringCollection(excelUris.Keys.ToArray());
            if (uris.Count == 0)
            {
                return null;
            }
            try
            {
                var modelUris = new StringCollection();
                var savedValidatedUris = new StringCollection();
                FindMax(excelUris);

                #region TimeFrequency conversion for new NormeZa
                RangeUri rangeUriTZ = new RangeUri(rangeUri, RangeKind.Series);
                // Intraday ranges with no time zone take the time zone of the first URI's profile,
                // so every series is saved in that zone.
                if (rangeUriTZ.IsIntraday && !rangeUriTZ.HasTimeZone)
                {
                    ProfileInfo profileinfo = MyApp.API.GetProfileInfo(uris[0]);
                    if (!string.IsNullOrEmpty(profileinfo?.TimeZone))
                    {
                        rangeUriTZ.TimeZone = profileinfo.TimeZone;
                        rangeUri = rangeUriTZ.GetUri();
                    }
                }
                #endregion

                for (int i = 0; i < uris.Count; i++)
                {
                    // Only the first cell position recorded for a URI is used to locate its row.
                    long uriIndex = GetAllUriIndexes(excelUris[uris[i]])[0];
                    var modelUri = UriBase.IsAliasUri(uris[i]) ? new ModelUri(validatedUris[i]) : new ModelUri(uris[i]);

                    // URIs that are neither model nor alias URIs, or that carry conversion
                    // parameters, get a cell comment on their row and are not saved.
                    if (!UriBase.IsModelOrAliasUri(uris[i]) || modelUri.HasConversionParameters)
                    {
                        range.Offset[uriIndex + 1, 0].AddCellComment(ResModule.LoadResString(153));
                        continue;
                    }

                    if (OfficeSettings.ShowSaveDialog && modifiedReason != Empty)
                    {
                        modelUri.SetParameter("ModifiedReason", modifiedReason);
                    }

                    #region symcodeid
                    // The version URI is used when a validated URI starts with it; otherwise the
                    // profile URI is matched.
                    string strValidatedUri = modelUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(modelUri.GetVersionUri(), true) ? modelUri.GetVersionUri() : modelUri.GetProfileUri();
                    if (strValidatedUri != null && validatedUris.ContainsStartingWith(strValidatedUri, true))
                    {
                        #region symcodeid
                        // For a non-alias URI the first validated URI starting with the matched
                        // prefix supplies the base type; an alias URI is used as is.
                        var uri = !UriBase.IsAliasUri(uris[i]) ? new ModelUri(validatedUris.StartingWith(strValidatedUri, true).First()) : new ModelUri(uris[i]);
                        #endregion
                        BaseType baseType;

                        // For an alias, the alias URI replaces the model URI while its original
                        // parameters are kept, and the base type defaults to Numeric.
                        if (UriBase.IsAliasUri(uris[i]))
                        {
                            strValidatedUri = modelUri.GetUri();
                            modelUri.SetUri(uri.GetUri());
                            modelUri.SetParameters(new ModelUri(strValidatedUri).GetParameters());
                            baseType = modelUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), modelUri.GetParameter("BaseType")) : BaseType.Numeric;
                        }
                        else
                        {
                            // A non-alias URI without a BaseType parameter is treated as a numeric
                            // series.
                            baseType = uri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), uri.GetParameter("BaseType")) : BaseType.NumericSeries;
                        }

                        // Only series base types are read and saved; other matched URIs are
                        // skipped without a comment.
                        if (baseType.IsSeries())
                        {
                            NormeZa normeZa = RefreshHorizontalNormeZa(rangeUri, range.Offset[uriIndex + 1, 1].Resize[1, valuesCount], indexes, baseType, overWrite, userRange, options.ReplaceValue);

                            if (normeZa != null)
                            {
                                datas.Add(normeZa);
                                modelUris.Add(modelUri.GetUri());
                                // datas, modelUris and savedValidatedUris grow together, so index
                                // i refers to the same series in all three.
                                savedValidatedUris.Add(!UriBase.IsAliasUri(uris[i])
                                    ? validatedUris.StartingWith(strValidatedUri, true).First()
                                    : validatedUris[i]);
                            }
                        }
                    }
                    #endregion
                }

                // If every URI was skipped, the error comes back as event args rather than a
                // dialog.
                if (datas.Count == 0)
                {
                    return new ExceptionEventArgs(ResModule.LoadResString(133));
                }
                else
                {
                    var dataSeriesNormeZas = new NormeZas();
                    var dataTenorNormeZas = new NormeZas();
                    for (int i = 0; i < datas.Count; i++)
                    {
                        #region ModelUri property in NormeZa
                        datas[i].Properties.SetValue("ModelUri", modelUris[i]);
                        #endregion

                        #region symcodeid
                        // An IsTenor parameter on the validated URI sends the series through the
                        // tenor save instead of the series save.
                        if (new ModelUri(savedValidatedUris[i]).HasParameter("IsTenor"))
                        {
                            dataTenorNormeZas.Add(datas[i]);
                        }
                        else
                        {
                            dataSeriesNormeZas.Add(datas[i]);
                        }
                        #endregion
                    }

                    #region symcodeid - save the NormeZa differently based on the data being a series and tenor.
                    if (dataSeriesNormeZas.Count > 0)
                    {
                        MyApp.API.SetNormeZas(dataSeriesNormeZas.GetUris(), dataSeriesNormeZas);
                        // An error in the series save returns at once, so tenor data is not saved.
                        if (MyApp.API.HasException)
                        {
                            return MyApp.API.Exception;
                        }
                    }

                    // The tenor save's exception, or null, is the result; with no tenor data the
                    // method falls through to return null.
                    if (dataTenorNormeZas.Count > 0)
                    {
                        MyApp.API.SetTenorDatas(dataTenorNormeZas.GetUris(), dataTenorNormeZas);
                        return MyApp.API.HasException ? MyApp.API.Exception : null;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown in a dialog, and the method still returns null.
                Logger.Add(LoggingLevel.Error, ex, "Error while refreshing vertical normeza");
                TaskDialog.Show("Refresh Data",
                            ResModule.LoadResString(151, ""), ex);
            }
            return null;

        }

        #endregion
  }
}
