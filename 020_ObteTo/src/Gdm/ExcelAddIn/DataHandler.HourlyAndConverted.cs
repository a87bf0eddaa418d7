/*
 * Puts time series data into an Excel worksheet in two ways: as a grid with one row per day and
 * one column per hour, or by adding a conversion the user picks for a series and then refreshing
 * the sheet. The hourly path reads the series' range URI and asks the API for an hourly version of
 * it to get the row dates. It then places each value into a day-by-hour array, moving across
 * columns for daylight-saving changes, and writes URI, header, dates, hour labels, values and
 * statuses around the anchor cell. The conversion path adds the chosen URI to the sheet's URI map
 * under the next free index and passes that map to RefreshData. It clears
 * MyApp.Manager.ExceptionCells first and lists them afterwards if RefreshData returns true. A
 * separate helper drops entries from a URI map whose matching NormeZa has an exception and
 * renumbers the Index of the entries that remain.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using System;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

using ObteTo.DataLibrary;
using Resources = ObteTo.Gdm.Resources;

using System.Linq;
using Ixbetia.WinACL;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Forms;


namespace ObteTo.Gdm.ExcelAddIn
{
    static partial class DataHandler
    {
        #region Methods

        /// <summary>
        /// Builds a new map without the entries whose NormeZa has an exception. The Index of every
        /// remaining ExcelUri is lowered by the number of removed indexes below it. These ExcelUri
        /// objects are changed in place, so the caller's map sees the new indexes too.
        /// </summary>
        static Dictionary<string, List<ExcelUri>> RemoveInvalidModels(
            Dictionary<string, List<ExcelUri>> excelUris, NormeZas gds)
        {
            var result = new Dictionary<string, List<ExcelUri>>();
            // Holds every index used by a failed model's ExcelUris; entries whose Index is in this
            // list are left out of the result.
            var invalidIndexes = new List<int>();
            try
            {
                // For each key, this finds the first NormeZa whose Tag text equals that key. If
                // no item matches, [0] throws, and that lands in the catch below.
                foreach (var pair in
                    (from pair in excelUris
                     select new
                     {
                         pair = pair,
                         gd = (from normeZa in gds
                               where normeZa.Tag.ToString().Equals(pair.Key)
                               select normeZa).ToArray()[0]
                     }).Where(c => c.gd.HasException).Select(c => c.pair))
                    invalidIndexes.AddRange(GetAllUriIndexes(pair.Value));
                foreach (var pair in excelUris)
                {
                    foreach (var eu in pair.Value)
                        if (!invalidIndexes.Contains(eu.Index))
                        {
                            // Example: if indexes 2 and 5 were removed, an entry at 6 becomes 4
                            // and an entry at 3 becomes 2, which closes the gaps.
                            var removedCount = invalidIndexes.Count(invalidIndex => eu.Index > invalidIndex);
                            if (removedCount > 0) eu.Index -= removedCount;
                            if (!result.ContainsKey(pair.Key))
                                result.Add(pair.Key, new List<ExcelUri>() { eu });
                            else
                                result[pair.Key].Add(eu);
                        }
                }
            }
            catch (Exception ex)
            {
                // Returns whatever was built before the failure; this is empty if the lookup in
                // the first loop threw.
                Logger.Add(LoggingLevel.Error, ex, "Error while removing invalid models");
            }
            return result;
        }

        // Method to load hourly intraday caption and data.
        static void LoadHourlyIntradayData(Microsoft.Office.Interop.Excel.Range range, NormeZa normeZa, SelectDataOptions options,
            Dictionary<string, List<ExcelUri>> excelUris)
        {
            RangeUri rangeUri = new RangeUri();
            rangeUri.SetUri(normeZa.RangeUri);
            // With no time zone in the URI, the application's time zone is used, so the DST checks
            // below always have a zone to work with.
            if (string.IsNullOrEmpty(rangeUri.TimeZone)) rangeUri.TimeZone = MyApp.IdeApp.TimeZone;
            // Only the first ExcelUri stored under the tag supplies the URI text written into the
            // anchor cell.
            string uri = excelUris[normeZa.Tag.ToString()][0].Uri;
            // Only series with the default frequency method are laid out as a grid; for any other
            // method the cell just gets the URI and an explanatory comment.
            if (rangeUri.FrequencyMethod != FrequencyMethod.Default)
            {
                range.Value2 = uri;
                range.AddCellComment(ResModule.LoadResString(176));
                return;
            }
            AddInfoComment(normeZa, range, VersionBase.IsSourceFormula(normeZa.Tag.ToString()));
            TimeZoneInfo tzInfo = rangeUri.TimeZoneInfo;
            // A zone that observes daylight saving gets a 25th column, so a day can hold an hour
            // that appears twice.
            int columnCount = (tzInfo.SupportsDaylightSavingTime) ? 25 : 24;
            ArrayList idxs = GetIndexes(rangeUri);
            // The grid needs the anchor column plus every hour column plus one more to fit on the
            // sheet; for example, anchor column 5 in a DST zone needs column 31.
            int offsetRange = range.Column + columnCount + 1;
            if (offsetRange > range.Worksheet.Columns.Count)
            {
                TaskDialog.Show(ResModule.LoadResString(149, offsetRange, range.Worksheet.Columns.Count));
                return;
            }
            try
            {
                DateTime[,] dates = GetIndexList(idxs, rangeUri, null, true, options.ReverseOrder);
                // Unlike dates, this list is never reversed, so originalDates[index] is always the
                // timestamp of data[index] in either walking direction.
                DateTime[,] originalDates = GetIndexList(idxs, rangeUri, null, true, false); // for calculating correct index and pivot
                Array data = GetTimeSeriesData(normeZa);
                if (data == null) return;
                NormeZa newData = null; // for getting weighted formula's uri
                int index = 0, pivot;
                int length = data.Length;
                // In reverse order the walk starts at the last value, and pivot counts columns
                // from the end of the day. Example without DST: last hour 23 gives pivot 24-23-1 =
                // 0.
                if (options.ReverseOrder)
                {
                    index = length - 1;
                    if (tzInfo.SupportsDaylightSavingTime && dates[0, 0].Hour < tzInfo.GetDaylightChanges(dates[0, 0].Year).Start.Hour)
                        pivot = 24 - dates[0, 0].Hour;
                    else
                        pivot = 24 - dates[0, 0].Hour - 1;
                }
                else
                {
                    // Forward order puts the first value in the column for its hour, shifted one
                    // column right when it falls after the DST start hour. Example: hour 5 with
                    // the DST start at 2 gives pivot 6.
                    if (tzInfo.SupportsDaylightSavingTime && dates[0, 0].Hour > tzInfo.GetDaylightChanges(dates[0, 0].Year).Start.Hour)
                        pivot = dates[0, 0].Hour + 1;
                    else
                        pivot = dates[0, 0].Hour;
                }
                int a = 0; // row of the output list
                string[,] hoursList = new string[1, columnCount];
                // Call GetNormeZa using RangeUri's parameter which is set in the GUI.
                RangeUri newUri = rangeUri.Clone();
                // Requesting the same series at hourly frequency yields a range whose index has
                // one entry per day, and these entries become the row dates.
                newUri.FrequencyMethod = FrequencyMethod.Hourly;
                switch (normeZa.ResultType)
                {
                    case DataResultType.Default:
                        newData = MyApp.API.GetNormeZas(new string[] { normeZa.ModelUri },
                            newUri.GetUri().Trim())[0];
                        break;
                    case DataResultType.Formula:
                        newData = MyApp.API.GetNormeZaForFormula(normeZa.Tag.ToString(), newUri.GetUri());
                        break;
                }
                // If neither API call returned a series, the day rows come from the original range
                // URI with Hourly set.
                if (newData != null)
                    newUri.SetUri(newData.RangeUri);
                ArrayList idx = GetIndexes(newUri);
                // dates is replaced by a one-column array so that it can be written straight into
                // the date column of the sheet.
                dates = new DateTime[idx.Count, 1];
                object[,] statuses = new object[idx.Count, columnCount];
                for (int i = 0; i < idx.Count; i++)
                {
                    if (!options.ReverseOrder)
                        dates[i, 0] = (DateTime)idx[i];
                    else
                        dates[i, 0] = (DateTime)idx[idx.Count - 1 - i];
                }
                // Without daylight saving, -1 is passed as the start hour to GetHourlyList.
                if (tzInfo.SupportsDaylightSavingTime)
                {
                    DaylightTime daylight = tzInfo.GetDaylightChanges(dates[0, 0].Year);
                    GetHourlyList(ref hoursList, daylight.Start.Hour, columnCount, options.ReverseOrder);
                }
                else
                    GetHourlyList(ref hoursList, -1, columnCount, options.ReverseOrder);
                // There is one output row per day date and one cell per hour column; cells that
                // the walk does not reach stay empty.
                object[,] datalist = new object[dates.Length, columnCount];

                DateTime previous, value;
                previous = originalDates[index, 0];
                value = originalDates[index, 0];
                // Stays null in zones without daylight saving, and that null turns off every
                // column adjustment in the inner loop.
                DaylightTime daylights = tzInfo.SupportsDaylightSavingTime ? tzInfo.GetDaylightChanges(originalDates[index, 0].Year) : null;
                // The outer loop fills one day row per pass and ends once index goes past either
                // end of the data.
                while (index != length && index >= 0)
                {

                    // The DST dates are looked up again when the walk crosses into a new year,
                    // because the change dates differ each year.
                    if (value.Year != previous.Year && tzInfo.SupportsDaylightSavingTime)
                        daylights = tzInfo.GetDaylightChanges(value.Year);

                    while (pivot < columnCount)
                    {
                        // Numeric points marked missing, and values whose text is empty, are
                        // written as the user's replacement value.
                        if ((normeZa.BaseType == BaseType.Numeric || normeZa.BaseType == BaseType.Numeric) && normeZa.NumericSeries.Data[index].IsMissing() ||
                                data.GetValue(index).ToString() == string.Empty)
                            datalist[a, pivot] = options.ReplaceValue;
                        else if (normeZa.BaseType == BaseType.DateTime)
                            datalist[a, pivot] = Convert.ToDateTime(data.GetValue(index));
                        else
                            datalist[a, pivot] = data.GetValue(index);

                        if (normeZa.HasStatuses)
                            statuses[a, pivot] = normeZa.Statuses[index];

                        if (options.ReverseOrder)
                            index--;
                        else
                            index++;
                        // value is still the timestamp of the value just written, because index
                        // has already moved but value has not yet been reloaded.
                        if (daylights != null)
                        {
                            // On every date except the DST end date, a value at the DST start hour
                            // moves the column one extra place.
                            if (value.Date != daylights.End.Date && value.Hour == daylights.Start.Hour)
                                pivot++;
                            // On the DST start date, the value next to the start hour skips
                            // Delta.Hours + 1 extra columns; with a one-hour delta the column
                            // moves by three in total.
                            if (value.Date == daylights.Start.Date && (!options.ReverseOrder && value.Hour + 1 == daylights.Start.Hour ||
                                options.ReverseOrder && value.Hour - 1 == daylights.Start.Hour))
                                pivot += daylights.Delta.Hours + 1;

                        }
                        pivot++;
                        // Filling the last hour column ends the current day row, and later values
                        // go to the next row.
                        if (pivot == columnCount) ++a;

                        previous = value;
                        // Stops before reading originalDates outside its bounds once the last
                        // value has been written.
                        if (index >= length || index < 0)
                            break;
                        value = originalDates[index, 0];
                    }
                    // Every row after the first starts at column 0; only the first row starts at
                    // the pivot computed from its first hour.
                    pivot = 0;
                }

                // Clears everything below the anchor, out to the last row and column of the sheet,
                // so that data from an earlier, larger load does not remain.
                if (options.ClearContents)
                    range.Offset[1, 0].
                        Resize[range.Worksheet.Rows.Count - range.Row, range.Worksheet.Columns.Count - range.Column + 1].ClearContents();
                if (OfficeSettings.WrapText) range.EntireColumn.WrapText = true;
                range.Value2 = uri;
                // For formula sources, the plain URI is replaced by a GdmUri formula that holds
                // the tag.
                if (VersionBase.IsSourceFormula(normeZa.Tag.ToString()))
                    range.Value2 = ExcelHandler.AddFormula("GdmUri", "FORMULA", normeZa.Tag.ToString());

                PropertyTable pt = null;
                // Model properties are fetched only when the header uses custom names, since only
                // then does header building need them.
                if (options.ShowHeader &&
                    DataProperties.HasCustomNames(options.SelHeader))
                    pt = MyApp.API.GetAllModelProperties(new StringCollection(normeZa.ModelUri));
                // set caption of data
                if (range.Column != 1)
                {
                    // this set header in hidden column.
                    Microsoft.Office.Interop.Excel.Range columnRange = range.Offset[0, -1];
                    // The header goes in the column to the left of the anchor; an anchor in column
                    // 1 has no such column and gets no header.
                    if (options.ShowHeader)
                    {
                        if (OfficeSettings.WrapText) columnRange.WrapText = true;
                        string model = string.Empty;

                        string headerText = GetNormeZaProperties(normeZa, pt, options.SelHeader, ref model, true);
                        if (!String.IsNullOrEmpty(model))
                        {
                            // A model link becomes a hyperlink, labelled with the model when the
                            // header holds nothing after its first character.
                            Hyperlink h = columnRange.Worksheet.Hyperlinks.Add(columnRange, model, Type.Missing, Type.Missing,
                                                headerText.Remove(0, 1) == String.Empty ? model : headerText);
                        }
                        else
                        {
                            columnRange.Value2 = headerText;
                        }

                    }
                    else if ((bool)columnRange.HasFormula &&
                        ExcelHandler.IsFunction(columnRange.Formula.ToString(), "GdmHeader"))
                        columnRange.ClearContents();
                }
                // The row under the anchor shows the range the user asked for, with the original
                // range used first if there is one.
                range.Offset[1, 0].Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;
                range.Offset[0, 1].Value2 = "Hourly";
                // write dates
                range.Offset[2, 0].Resize[dates.Length, 1].NumberFormat = OfficeSettings.ShortDateFormat;
                // Dates go down the anchor column from two rows below it, with the hour labels one
                // row above the values.
                range.Offset[2, 0].Resize[dates.Length, 1].Value2 = dates;
                // write hours row
                range.Offset[1, 1].Resize[1, columnCount].Value2 = hoursList;
                Microsoft.Office.Interop.Excel.Range outputRange = range.Offset[2, 1].Resize[dates.Length, columnCount];
                outputRange.Value2 = datalist;
                // AutoFormat runs only when the output is more than one cell.
                if (outputRange.Count != 1)
                    outputRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone,
                        true, false, false, false, false, false);

                // set statuses
                outputRange.NumberFormat = (options.Precision != -1) ?
                    OfficeGlobals.GetNumberFormat(options.Precision) : "General";
                // Statuses are drawn across the rows, in the same day-by-hour layout as the
                // values.
                if (OfficeSettings.ShowStatus || normeZa.HasStatuses)
                    ShowStatuses(outputRange, statuses, DisplayType.Horizontal);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while loading hourly intraday data.");
            }
        }

        // Method to load converted data using a ModelUri
        internal static void LoadConvertedData(Microsoft.Office.Interop.Excel.Range range, string conversionUri, SelectDataOptions options)
        {
            Dictionary<string, List<ExcelUri>> uris = GetUris(range, options.DisplayMode);
            bool result = false;
            // Cleared here so that the list shown at the end covers only cells from this refresh.
            MyApp.Manager.ExceptionCells.Clear();
            try
            {
                // Check if aggregation is gualified.
                ModelUri originalModelUri = new ModelUri(conversionUri);
                // Anything other than exactly one validated URI ends the method without changing
                // the sheet.
                StringCollection aggregationQualified = MyApp.API.ValidateUris(new StringCollection(new string[] { conversionUri }));
                conversionUri = aggregationQualified.Count == 1 ? aggregationQualified[0] : string.Empty;
                if (conversionUri == string.Empty) return;
                ModelUri reModifiedUri = new ModelUri(conversionUri);
                // Parameters the user put on the original URI are carried over to the validated
                // one, but the result base type is left for the server to decide.
                reModifiedUri.SetParameters(originalModelUri.GetParameters());
                reModifiedUri.RemoveParameter("BaseType"); // We don't want user to decide what BaseType the aggregation result should be in.
                if (OfficeSettings.ShowStatus)
                    reModifiedUri.SetParameter("STATUS", "TRUE");
                conversionUri = reModifiedUri.GetUri();
                // The series is fetched for the requested range so that the conversion dialog has
                // a series to work from.
                NormeZa gd = MyApp.API.GetNormeZas(new string[] { conversionUri },
                                options.Range)[0];
                if (gd != null && conversionUri != string.Empty
                    && MyApp.Tools.ShowConversions(gd) == DialogResult.OK)
                {
                    // From here on, the URI chosen in the dialog replaces the URI the user
                    // entered.
                    conversionUri = MyApp.Tools.SelConversionUri.GetUri();
                    if (MyApp.API.HasException)
                    {
                        TaskDialog.Show("Conversions",
                            ResModule.LoadResString(246), // Failed to retrieve conversions.
                            MyApp.API.Exception,
                            TaskDialogIcon.Error);
                        // The cursor is reset before the early return, since the method does not
                        // get as far as the refresh.
                        MyApp.ExcelApp.Cursor =
                                    XlMousePointer.xlDefault;
                        return;
                    }
                    // adding new data to the existing data list to refresh
                    if (!uris.ContainsKey(conversionUri))
                    {
                        // The new URI takes the index one above the highest index already in use,
                        // so it is placed after every series already on the sheet.
                        List<ExcelUri> list = new List<ExcelUri>() { new ExcelUri(conversionUri, (FindMax(uris) + 1)) };
                        uris.Add(conversionUri, list);
                    }
                    else
                        uris[conversionUri].Add(new ExcelUri(conversionUri, (FindMax(uris) + 1)));
                    // The whole URI map, including the new entry, is loaded again through
                    // RefreshData.
                    result = RefreshData(range, options, uris);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while loading converted data");
            }
            // If RefreshData returns true, the cells listed in ExceptionCells are shown in an
            // error dialog.
            if (result)
                TaskDialog.Show(ResModule.LoadResString(138),
                new Exception(ResModule.LoadResString(1381) + MyApp.Manager.GetExceptionCellsList()));
        }
        #endregion
    }
}
