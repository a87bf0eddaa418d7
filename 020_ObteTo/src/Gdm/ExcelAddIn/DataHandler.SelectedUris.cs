/*
 * Reads URI cells from an Excel selection or from a row or column next to an anchor cell. It
 * collects them into dictionaries keyed by the trimmed cell text, where each ExcelUri holds the
 * formula or value and an offset index. The index lists then drive clearing of output areas
 * (ClearSelection through FindMax and GetAllUriIndexes). Other members match dates at a
 * frequency's granularity, add a TZ parameter to range URIs and write calendar index tables.
 * RefreshCalendars stores the chosen URIs in MyApp.Manager.SelUris before DisplayCalendars reads
 * them back, so that order is required. Most methods log exceptions and keep whatever was built or
 * written before the failure.
 */
namespace ObteTo.Gdm.ExcelAddIn
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows.Forms;

    using ObteTo.DataLibrary;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Extensibility;

    using Microsoft.Office.Interop.Excel;

    using DataTable = System.Data.DataTable;

    /// <summary>
    /// Class to handle data.
    /// </summary>
    internal static partial class DataHandler
    {
        /// <summary>
        ///  Gets the selected uris.
        /// </summary>
        /// <param name="rng">The RNG.</param>
        /// <param name="isVertical">if set to <c>true</c> [is vertical].</param>
        /// <param name="isIntraday">if set to <c>true</c> [is intraday].</param>
        /// <returns>The list of uri.</returns>
        internal static Dictionary<string, List<ExcelUri>> GetSelectedUris(ref Range rng, bool isVertical, bool isIntraday = false)
        {
            // Keys use the default case-sensitive string comparison, unlike GetUris, so keys that
            // differ only in case stay separate entries.
            Dictionary<string, List<ExcelUri>> result = new Dictionary<string, List<ExcelUri>>();

            try
            {
                // rng.Cells is evaluated once when the loop starts, so reassigning rng inside the
                // loop does not change which cells are enumerated.
                foreach (Range r in rng.Cells)
                {
                    // After the first URI has been found, the scan stops at the first empty cell
                    // or range-URI cell. Leading non-URI cells before any match are simply
                    // skipped.
                    if (result.Count > 0 && (r.Value2 == null || ObteTo.Gdm.Base.RangeUri.IsRangeUri(r.Value2.ToString().Trim())))
                    {
                        break;
                    }

                    // Counts the steps taken back from the URI cell toward its header. The stored
                    // index is this count minus one, and it is -1 when no walk happens (intraday).
                    int moveBackwardDate = 0;

                    // A cell qualifies either by holding a model or alias URI as its value, or by
                    // holding a TelvinoUri formula whose displayed value is used as the key.
                    if ((r.Value2 != null && ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri(r.Value2.ToString())) ||
                        ((bool)r.HasFormula && ExcelHandler.IsFunction(r.Formula.ToString(), "TelvinoUri")))
                    {
                        string uri = r.Value2.ToString();
                        // The formula text is kept when present, so the entry records how the cell
                        // was produced rather than only its evaluated text.
                        string excelUri = (bool)r.HasFormula ? r.Formula.ToString() : uri;

                        // If it is rangeUri and Date is year.
                        if (!isIntraday)
                        {
                            // The walk starts on the URI cell itself, so the first pass always
                            // steps at least once when that cell holds a URI.
                            Range rangeDate = r;
                            string date = rangeDate.Value2?.ToString().Trim() ?? string.Empty;

                            // Keeps stepping back until it reaches a range URI or a header
                            // starting with Tenors, DeliveryDates, AbsoluteTenors or
                            // RelativeTenors (case-insensitive). Example, vertical: URI in C5,
                            // another URI in B5, range URI in A5. Steps to B5 (count 1), then A5
                            // (count 2), loop ends, stored index is 1.
                            while (string.IsNullOrEmpty(date) || (!ObteTo.Gdm.Base.RangeUri.IsRangeUri(date) && !date.StartsWith("Tenors", StringComparison.OrdinalIgnoreCase) && !date.StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase) && !date.StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase) && !date.StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase)))
                            {
                                // Stops the walk on an empty cell, or on a plain value that is not
                                // a model or alias URI, because that cell cannot be part of the
                                // URI run leading to a header.
                                if (string.IsNullOrEmpty(date) || (!ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri(date) && !(bool)rangeDate.HasFormula && !ExcelHandler.IsFunction(rangeDate.Formula.ToString(), "TelvinoUri")))
                                {
                                    break;
                                }

                                if (isVertical)
                                {
                                    // Column 1 and row 1 have no neighbor to the left or above, so
                                    // the walk ends there without a header and the count gathered
                                    // so far is kept.
                                    if (rangeDate.Column == 1)
                                    {
                                        break;
                                    }

                                    rangeDate = rangeDate.Offset[0, -1];
                                }
                                else
                                {
                                    if (rangeDate.Row == 1)
                                    {
                                        break;
                                    }

                                    rangeDate = rangeDate.Offset[-1, 0];
                                }

                                // Because rng is passed by ref, the caller gets back the last cell
                                // this walk reached, for the last URI processed.
                                rng = rangeDate;
                                date = rangeDate.Value2?.ToString().Trim() ?? string.Empty;
                                moveBackwardDate++;
                            }
                        }

                        // A repeated URI text adds another ExcelUri to the existing list, so one
                        // key can hold several positions.
                        if (!result.ContainsKey(uri.Trim()))
                        {
                            result.Add(uri.Trim(), new List<ExcelUri> { new ExcelUri(excelUri, moveBackwardDate - 1) });
                        }
                        else
                        {
                            List<ExcelUri> list = result[uri.Trim()];
                            list.Add(new ExcelUri(excelUri, moveBackwardDate - 1));
                            result[uri.Trim()] = list;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // On any exception the entries gathered so far are returned rather than an empty
                // dictionary.
                Logger.Add(LoggingLevel.Error, exception, "Error while getting the selected uris");
            }

            return result;
        }

        /// <summary>
        /// Gets the uris.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="displayMode">The display mode.</param>
        /// <returns>The list of uri.</returns>
        private static Dictionary<string, List<ExcelUri>> GetUris(Range range, DisplayType displayMode)
        {
            // Case-insensitive keys merge URIs that differ only in letter case into one list.
            Dictionary<string, List<ExcelUri>> result = new Dictionary<string, List<ExcelUri>>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // The anchor cell itself is included with index -1 when it holds a model or alias
                // URI, or a TelvinoUri("FORMULA" formula.
                if (range.Value2 != null && UriBase.IsModelOrAliasUri(range.Value2.ToString()))
                {
                    result.Add(range.Value2.ToString().Trim(), !(bool)range.HasFormula ? new List<ExcelUri> { new ExcelUri(range.Value2.ToString().Trim(), -1) } : new List<ExcelUri> { new ExcelUri(range.Formula.ToString(), -1) });
                }
                else if (range.Value2 != null && Convert.ToBoolean(range.HasFormula) && range.Formula.ToString().StartsWith("=TelvinoUri(\"FORMULA\"", StringComparison.OrdinalIgnoreCase))
                {
                    result.Add(range.Value2.ToString().Trim(), new List<ExcelUri> { new ExcelUri(range.Formula.ToString().Trim(), -1) });
                }

                // Number of cells between the anchor and the sheet's last used cell along the scan
                // direction. Example, horizontal with anchor C2 and last cell H10: 8 - 3 = 5, so
                // D2 through H2 are scanned.
                long iLastCol = displayMode == DisplayType.DisplayHorizontal ? range.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Column - range.Column : range.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Row - range.Row;

                for (int iCol = 1; iCol <= iLastCol; iCol++)
                {
                    Range rngActive = displayMode == DisplayType.DisplayHorizontal ? range.Offset[0, iCol] : range.Offset[iCol, 0];

                    // if encounter an empty first then exit loop
                    if (!OfficeSettings.IgnoreEmptySpace && (rngActive.Value2 == null || ObteTo.Gdm.Base.RangeUri.IsRangeUri(rngActive.Value2.ToString().Trim())))
                    {
                        break;
                    }

                    if (rngActive.Value2 != null)
                    {
                        string uri = rngActive.Value2.ToString().Trim();
                        string formula = (bool)rngActive.HasFormula ? rngActive.Formula.ToString() : uri;

                        // Any non-empty cell that is neither a model or alias URI nor a
                        // TelvinoUri("FORMULA" formula ends the run.
                        if (!UriBase.IsModelOrAliasUri(uri) && (!Convert.ToBoolean(rngActive.HasFormula) || !formula.StartsWith("=TelvinoUri(\"FORMULA\"", StringComparison.OrdinalIgnoreCase)))
                        {
                            break;
                        }

                        if (!result.ContainsKey(uri))
                        {
                            // The index is the offset from the anchor minus one, so the first
                            // neighbor gets 0. ClearSelection adds 1 back to reach that cell's
                            // column or row.
                            result.Add(uri, new List<ExcelUri> { new ExcelUri(formula, iCol - 1) });
                        }
                        else
                        {
                            List<ExcelUri> list = result[uri];
                            list.Add(new ExcelUri(formula, iCol - 1));
                            result[uri] = list;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // On failure the URIs found so far, including the anchor, are still returned.
                Logger.Add(LoggingLevel.Error, exception, "Error while getting the uris");
            }

            return result;
        }

        /// <summary>
        /// Adds the info to cell comment.
        /// </summary>
        /// <param name="normeZa">The normeza.</param>
        /// <param name="rng">The RNG.</param>
        /// <param name="isFormula">if set to <c>true</c> [is formula].</param>
        internal static void AddInfoComment(NormeZa normeZa, Range rng, bool isFormula = false)
        {
            // Lines are appended here. An empty result means no comment is added to the cell.
            string value = string.Empty;
            try
            {
                // Version details are skipped for formula cells and when ShowVersionInfo is off.
                // The refresh time can still be shown.
                if (OfficeSettings.ShowVersionInfo && !isFormula)
                {
                    // model info
                    string modifiedBy = normeZa.Properties.GetValue("ModifiedBy", true);
                    string modifiedReason = normeZa.Properties.GetValue("ModifiedReason", true);
                    string modifiedDate = normeZa.Properties.GetValue("ModifiedDate", true);

                    // The modified date is shown in the local time zone, not the server's.
                    // If the difference in time between the server time zone and the local time zone is 8 hrs, the modified date should match the local date and time. 
                    // Here by default in Excel it displays the server date which is between the server's time zone.
                    const string formatForParsingDate = @"dd-MM-yyyy HH:mm:ss";
                    // The model's own time zone is preferred. The server time zone is used only
                    // when the model has none.
                    string timeZone = normeZa.Properties.GetValue("TimeZone", true); // timezone of the model version  
                    string serverTimeZone = normeZa.Properties.GetValue("ServerTimeZone", true); // server timezone  
                    // ParseExact throws if the text does not match the pattern exactly. The catch
                    // below then runs, and no comment is added at all, not even the refresh time.
                    DateTime tempModifiedDate = DateTime.ParseExact(modifiedDate, formatForParsingDate, System.Globalization.CultureInfo.InvariantCulture);
                    tempModifiedDate = BaseGlobals.ConvertTimeWithZoneToLocal(tempModifiedDate, timeZone ?? serverTimeZone);

                    if (!string.IsNullOrEmpty(modifiedBy))
                    {
                        value += $"Modified by: {modifiedBy}\n";
                    }

                    if (!string.IsNullOrEmpty(modifiedReason))
                    {
                        value += $"Modified reason: {modifiedReason}\n";
                    }

                    // A conversion result of DateTime.MinValue is treated as no date and leaves
                    // out the date line.
                    if (tempModifiedDate != DateTime.MinValue)
                    {
                        value = $"{value}Modified date: {tempModifiedDate}\n";
                    }
                }

                if (OfficeSettings.ShowDateTimeInfo)
                {
                    // Uses the local clock of the machine running Excel.
                    value = $"{value}Last refreshed: {DateTime.Now}";
                }

                if (value != string.Empty)
                {
                    // Add model info to cell comment
                    rng.AddCellComment(value);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while adding model info comment");
            }
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        /// <param name="uriIndexes">The uri indexes.</param>
        /// <param name="isSelection">if set to <c>true</c> [is selection].</param>
        /// <param name="range">The range.</param>
        /// <param name="isVertical">if set to <c>true</c> [is vertical].</param>
        private static void ClearSelection(Dictionary<string, List<ExcelUri>> uriIndexes, bool isSelection, Range range, bool isVertical = true)
        {
            // Computed outside the try block, so an exception from FindMax is not caught here.
            int maxIndex = FindMax(uriIndexes);
            try
            {
                // Vertical means URIs run along a row with data below them. Horizontal means URIs
                // run down a column with data to their right.
                if (isVertical)
                {
                    if (isSelection)
                    {
                        // In selection mode only the rows or columns belonging to recorded indexes
                        // are cleared, leaving neighbors untouched.
                        foreach (int i in uriIndexes.SelectMany(eu => GetAllUriIndexes(eu.Value)))
                        {
                            // Offset i + 1 turns a stored index back into the URI cell's column.
                            // Example: range at B3 and i = 0 clears column C from row 4 to the
                            // last sheet row (Rows.Count - 3 rows).
                            range.Offset[1, i + 1].Resize[((_Worksheet)range.Worksheet).Rows.Count - range.Row, 1].ClearCells();
                        }
                    }
                    else
                    {
                        // Without a selection, one block is cleared. It starts in the anchor's own
                        // column and spans maxIndex + 2 columns, covering the anchor plus offsets
                        // 1 through maxIndex + 1.
                        range.Offset[1, 0].Resize[((_Worksheet)range.Worksheet).Rows.Count - range.Row, maxIndex + 2].ClearCells();
                    }
                }
                else
                {
                    if (isSelection)
                    {
                        foreach (int i in uriIndexes.SelectMany(eu => GetAllUriIndexes(eu.Value)))
                        {
                            range.Offset[i + 1, 1].Resize[1, ((_Worksheet)range.Worksheet).Columns.Count - range.Column].ClearCells();
                        }
                    }
                    else
                    {
                        // Mirror of the vertical case: maxIndex + 2 rows from the anchor row, from
                        // the next column to the sheet's last column.
                        range.Offset[0, 1].Resize[maxIndex + 2, ((_Worksheet)range.Worksheet).Columns.Count - range.Column].ClearCells();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Add(LoggingLevel.Error, exception, "Error while clearing the cells to display data");
            }
        }

        /// <summary>
        /// Finds the maximum.
        /// </summary>
        /// <param name="uriIndexes">The uri indexes.</param>
        /// <returns>The index.</returns>
        private static int FindMax(Dictionary<string, List<ExcelUri>> uriIndexes)
        {
            // An empty dictionary yields 0, which makes ClearSelection clear two columns or rows.
            if (uriIndexes.Count == 0)
            {
                return 0;
            }

            // Seeds the running maximum with the first key's largest index, then compares every
            // remaining key's largest index.
            int tempMax = GetAllUriIndexes(uriIndexes[uriIndexes.Keys.ElementAt(0)]).Max();

            for (int i = 1; i < uriIndexes.Count; i++)
            {
                int max = GetAllUriIndexes(uriIndexes[uriIndexes.Keys.ElementAt(i)]).Max();
                if (max > tempMax)
                {
                    tempMax = max;
                }
            }

            return tempMax;
        }

        /// <summary>
        /// Finds the minimum.
        /// </summary>
        /// <param name="uriIndexes">The uri indexes.</param>
        /// <returns>The index.</returns>
        private static int FindMin(Dictionary<string, List<ExcelUri>> uriIndexes)
        {
            if (uriIndexes.Count == 0)
            {
                return 0;
            }

            // Seeds the minimum from the first key. If that value is zero or negative it is
            // returned at once without checking the other keys. Example: first key minimum -1 and
            // another key minimum -3 gives -1.
            int tempMin = GetAllUriIndexes(uriIndexes[uriIndexes.Keys.ElementAt(0)]).Min();
            if (tempMin <= 0)
            {
                return tempMin;
            }

            for (int i = 1; i < uriIndexes.Count; i++)
            {
                int min = GetAllUriIndexes(uriIndexes[uriIndexes.Keys.ElementAt(i)]).Min();
                if (min < tempMin)
                {
                    tempMin = min;
                }
            }

            return tempMin;
        }

        /// <summary>
        /// Determines whether [is valid date index] [the specified date].
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="rangeUri">The range URI.</param>
        /// <param name="indexes">The indexes.</param>
        /// <returns>The result.</returns>
        private static bool IsValidDateIndex(ref DateTime date, RangeUri rangeUri, DateTime[] indexes)
        {
            bool result = false;
            FrequencyMethod method = rangeUri.FrequencyMethod;
            // A copy is needed because ref parameters cannot be captured by the lambdas below.
            DateTime tempDate = date;
            // An exact timestamp match succeeds at any frequency. Otherwise the date only has to
            // share the frequency's period with some index.
            if (indexes.Contains(date))
            {
                result = true;
            }
            else
            {
                switch (method)
                {
                    case FrequencyMethod.Annually:
                        // Annual match: any index in the same calendar year counts.
                        result = indexes.Any(idx => idx.Year == tempDate.Year);
                        break;

                    case FrequencyMethod.Daily:
                        if (indexes.Any(idx => idx.Date == tempDate.Date))
                        {
                            result = true;
                        }

                        // Only the daily case rewrites the caller's date, truncating it to
                        // midnight even when no index matched.
                        date = tempDate.Date;
                        break;

                    case FrequencyMethod.Hourly:
                        result = indexes.Any(idx => idx.Date == tempDate.Date && idx.Hour == tempDate.Hour);
                        break;

                    case FrequencyMethod.Monthly:
                        // Monthly match needs the same month and year. For example, a mid-March
                        // date matches an index on the first of March of that year.
                        result = indexes.Any(idx => idx.Month == tempDate.Month && idx.Year == tempDate.Year);
                        break;

                    case FrequencyMethod.Quarterly:
                        result = indexes.Any(idx => idx.QuarterOfYear() == tempDate.QuarterOfYear() && idx.Year == tempDate.Year);
                        break;
                    case FrequencyMethod.Minutely:
                        // Minutely matching also requires equal seconds, so it is stricter than
                        // the name suggests.
                        result = indexes.Any(idx => idx.Date == tempDate.Date && idx.Hour == tempDate.Hour && idx.Minute == tempDate.Minute && idx.Second == tempDate.Second);
                        break;
                    case FrequencyMethod.Weekly:
                        // Uses week-of-year plus calendar year, as computed by the WeekOfYear
                        // extension.
                        result = indexes.Any(idx => idx.WeekOfYear() == tempDate.WeekOfYear() && idx.Year == tempDate.Year);
                        break;
                    // Frequencies not listed here never match unless the exact timestamp was
                    // present.
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the timezone parameter.
        /// </summary>
        /// <param name="rangeUri">The range URI.</param>
        /// <param name="timezone">The timezone.</param>
        /// <returns>The range uri.</returns>
        public static RangeUri AppendTimezone(this RangeUri rangeUri, int timezone)
        {
            string timeZone = string.Empty;
            // A zero timezone or an existing TZ parameter leaves the URI unchanged, so a TZ value
            // already present is never overwritten.
            if (timezone == 0 || rangeUri.HasParameter("TZ"))
            {
                return rangeUri;
            }

            // Looks up the ExcelTimezone member whose numeric value equals timezone and uses its
            // name. If none matches, TZ is set with an empty value.
            foreach (object x in Enum.GetValues(typeof(ExcelTimezone)))
            {
                if (timezone == (int)x)
                {
                    timeZone = Enum.GetName(typeof(ExcelTimezone), x);
                    break;
                }
            }

            // Changes the given RangeUri in place and returns the same instance.
            rangeUri.SetParameter("TZ", timeZone);
            return rangeUri;
        }

        /// <summary>
        /// Appends the timezone in the uri.
        /// </summary>
        /// <param name="rangeUri">The range uri.</param>
        /// <param name="timezone">The timezone.</param>
        /// <returns>The range uri.</returns>
        public static RangeUri AppendTimezone(this string rangeUri, int timezone)
        {
            // Parses the text into a new RangeUri, then applies the same rules as the RangeUri
            // overload.
            RangeUri uri = new RangeUri();
            uri.SetUri(rangeUri);

            return AppendTimezone(uri, timezone);
        }

        /// <summary>
        /// Refresh the calendars.
        /// </summary>
        /// <param name="rng">The range.</param>
        /// <param name="options">The select data options.</param>
        /// <param name="uriIndexes">The URI indexes.</param>
        public static void RefreshCalendars(Range rng, SelectDataOptions options, Dictionary<string, List<ExcelUri>> uriIndexes = null)
        {
            // With no indexes supplied, the calendar URIs are read from the range itself.
            if (uriIndexes == null)
            {
                uriIndexes = DataHandler.GetCalendarUris(rng);
            }

            if (uriIndexes.Count < 1)
            {
                return;
            }

            // DisplayCalendars reads SelUris rather than taking the URIs as an argument, so this
            // assignment must come before it.
            MyApp.Manager.SelUris = new Base.StringCollection(uriIndexes.Keys.ToArray());

            // Picks between DisplayCalendarIndexes and DisplayCalendars by the connected version
            // reported in VersionInfo.
            if (MyApp.Manager.VersionInfo.IsGreaterThanEqualTo("4.4.4"))
            {
                DataHandler.DisplayCalendarIndexes(rng, options, uriIndexes);
            }
            else
            {
                DataHandler.DisplayCalendars(rng);
            }
        }

        /// <summary>
        /// Displays the calendars.
        /// </summary>
        /// <param name="rng">The range.</param>
        internal static void DisplayCalendars(Range rng)
        {
            Base.StringCollection selCalendars = MyApp.Manager.SelUris;
            List<DateTime[]> indexList = new List<DateTime[]>();
            List<List<string>> joinList = new List<List<string>>();

            const int DataRow = 1;
            int maxRows = 0;

            // select one cell
            if (rng.Row == 1)
            {
                rng = rng.Offset[DataRow, 0];
            }

            if (rng.Column == 1)
            {
                rng = rng.Offset[0, DataRow];
            }

            // A multi-cell selection is reduced to its top-left cell.
            if (rng.Cells.Count > 1)
            {
                rng = rng.Resize[1, 1];
            }

            if (selCalendars.Count <= 0)
            {
                return;
            }

            // Only the first URI is checked, and its IncludeNames=True setting applies to every
            // calendar. With names, each calendar takes two columns: dates and names.
            bool includeNames = selCalendars.Count > 0 && selCalendars[0].Contains("IncludeNames=True");
            // Clears the name row and the code row across all calendar columns before writing.
            Range range = rng.Offset[-1, 0].Resize[2, selCalendars.Count];
            if (includeNames)
            {
                range = rng.Offset[-1, 0].Resize[2, selCalendars.Count * 2];
            }

            try
            {
                range.ClearCells();
                // rngActive keeps the first code cell while rng moves right for each calendar.
                Range rngActive = rng;

                foreach (string uri in selCalendars)
                {
                    RangeUri ruri = new RangeUri(uri, RangeKind.Series);
                    // Missing from or to dates default to the current time, so a URI without dates
                    // still yields a calendar.
                    if (!ruri.HasFromDate)
                    {
                        ruri.FromDate = DateTime.Now;
                    }

                    if (!ruri.HasToDate)
                    {
                        ruri.ToDate = DateTime.Now;
                    }

                    CalendarInfo info = CalendarInfo.GetCalendar(ruri.Frequency);

                    // Writes the calendar code in the current cell and its name in the cell above.
                    rng.Value2 = info.Code;
                    rng.Offset[-1, 0].Value2 = info.Name;
                    DateTime[] idx;
                    if (info.BaseType != CalendarBaseType.Rollover)
                    {
                        if (!includeNames)
                        {
                            idx = ruri.GetHolidays();
                        }
                        else
                        {
                            var indices = ruri.GetHolidayList();
                            idx = indices.Keys.ToArray();
                            joinList.Add(indices.Values.ToList());
                            // The extra step gives the names column, so together with the step
                            // below each calendar advances two columns.
                            rng = rng.Offset[0, 1];
                        }
                    }
                    else
                    {
                        // Rollover calendars take their indexes from the API instead of the
                        // holiday lists.
                        idx = MyApp.API.GetRolloverIndexes(ruri).ToArray();
                    }

                    indexList.Add(idx);
                    rng = rng.Offset[0, 1];
                }

                // Row count of the longest index array. Concatenating maxRows (0) gives a floor of
                // 0.
                maxRows = indexList.Select(date => date.Length).Concat(new[] { maxRows })
                    .Max();
                int count = 0;

                if (maxRows > 0)
                {
                    object[,] vals;

                    if (!includeNames)
                    {
                        vals = new object[maxRows + 1, selCalendars.Count];
                        foreach (DateTime[] index in indexList)
                        {
                            int i = 0;
                            if (index.Length != 0)
                            {
                                for (; i < index.Length; i++)
                                {
                                    DateTime val = index[i];
                                    // Dates before 1900 are written as text, because Excel's date
                                    // serial numbers do not reach before 1900.
                                    if (val.Year < 1900)
                                    {
                                        vals[i, count] = val.ToString();
                                    }
                                    else
                                    {
                                        vals[i, count] = val;
                                    }
                                }
                            }
                            else
                            {
                                // A calendar with no indexes gets a cell comment on its code cell
                                // instead of data.
                                rngActive.Offset[0, count].AddCellComment("Indexes are null");
                            }

                            count++;
                        }

                        Range dRng = rngActive.Offset[1, 0].Resize[maxRows, selCalendars.Count];

                        // GM-55810 : Clear Contents is an option in the 'Advanced Settings'. Enable or disable the formatters
                        if (!OfficeSettings.ClearContents)
                        {
                            dRng.ClearContents();
                        }
                        else
                        {
                            dRng.Resize[((_Worksheet)dRng.Worksheet).Rows.Count - dRng.Row, dRng.Columns.Count].Clear();
                        }

                        // Applies the short date format to the whole block before the dates are
                        // assigned.
                        dRng.NumberFormat = OfficeSettings.ShortDateFormat;
                        dRng.Value2 = vals;

                        if (OfficeSettings.WrapText)
                        {
                            // Wrap Text is enabled, rows with text will adjust based on data present in the row
                            rng.Offset[-1, 0].EntireRow.WrapText = true;
                        }

                        // AutoFormat covers the code row plus the data rows.
                        rngActive.Resize[maxRows + 1, selCalendars.Count].AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatClassic1, Type.Missing, Type.Missing, Type.Missing, XlPattern.xlPatternAutomatic, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        vals = new object[maxRows + 1, selCalendars.Count * 2];
                        count = 0;
                        // Dates go into even columns 0, 2, 4 and so on. Example with two
                        // calendars: columns 0 and 2 hold dates, 1 and 3 hold names.
                        foreach (DateTime[] index in indexList)
                        {
                            if (index.Length != 0)
                            {
                                int i = 0;
                                for (; i < index.Length; i++)
                                {
                                    DateTime val = index[i];
                                    if (val.Year < 1900)
                                    {
                                        vals[i, count] = val.ToString();
                                    }
                                    else
                                    {
                                        vals[i, count] = val;
                                    }
                                }
                            }
                            else
                            {
                                rngActive.Offset[0, count].AddCellComment("Indexes are null");
                            }

                            count += 2;
                        }

                        count = 0;
                        foreach (List<string> strList in joinList)
                        {
                            int i = 0;
                            foreach (string val in strList)
                            {
                                // Each names list is written into the column just right of its
                                // dates, starting at the top row.
                                vals[i, count + 1] = val;
                                i++;
                            }

                            count += 2;
                        }

                        var dRng = rngActive.Offset[1, 0].Resize[maxRows, selCalendars.Count * 2];
                        if (!OfficeSettings.ClearContents)
                        {
                            dRng.ClearContents();
                        }
                        else
                        {
                            dRng.Resize[((_Worksheet)dRng.Worksheet).Rows.Count - dRng.Row, dRng.Columns.Count].Clear();
                        }

                        dRng.NumberFormat = OfficeSettings.ShortDateFormat;
                        dRng.Value2 = vals;
                        rngActive.Resize[maxRows + 1, selCalendars.Count * 2].AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatClassic1, Type.Missing, Type.Missing, Type.Missing, XlPattern.xlPatternAutomatic, Type.Missing, Type.Missing);
                    }
                }

                if (selCalendars.Any())
                {
                    // The first calendar's period is used to build the header range URI written
                    // left of the first code cell.
                    RangeUri ruri = new RangeUri(selCalendars[0], RangeKind.Series);
                    if (!ruri.HasFromDate)
                    {
                        ruri.FromDate = DateTime.Now;
                    }

                    if (!ruri.HasToDate)
                    {
                        ruri.ToDate = DateTime.Now;
                    }

                    // The header is written only when the first code cell holds no formula.
                    if (!(bool)rngActive.HasFormula)
                    {
                        if (!includeNames)
                        {
                            rngActive.Offset[0, -1].Value2 = new RangeUri("default", "default", ruri.From, ruri.To);
                            // Colors the header cell and all calendar code cells in one row.
                            rngActive.Offset[0, -1].Resize[1, selCalendars.Count + 1].Interior.Color = ColorTranslator.ToOle(Color.YellowGreen);
                        }
                        else
                        {
                            // IncludeNames=True is appended to the header URI, and the colored
                            // span covers both columns of each calendar.
                            rngActive.Offset[0, -1].Value2 = new RangeUri("default", "default", ruri.From, ruri.To) + "?IncludeNames=True";
                            rngActive.Offset[0, -1].Resize[1, (2 * selCalendars.Count) + 1].Interior.Color = ColorTranslator.ToOle(Color.YellowGreen);
                        }
                    }
                }

                // When no calendar returned any index, the header cell gets a comment.
                if (maxRows == 0)
                {
                    rngActive.Offset[0, -1].AddCellComment("indexes are null");
                }
            }
            catch (Exception exception)
            {
                // Cells written before the failure stay on the sheet.
                Logger.Add(LoggingLevel.Error, exception, "Error while displaying calendars");
            }
        }
    }
}
