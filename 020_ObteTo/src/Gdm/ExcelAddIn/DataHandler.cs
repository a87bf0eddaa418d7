/*
 * Loads time series and other data for a set of URIs into an Excel range, either through the
 * select-data dialog or by refreshing a block already on the sheet, and also provides business-day
 * and date-string helpers. Each entry point follows the same path. It settles the options and
 * range URI, sets MyApp.Manager.Callback to a CallbackHandler bound to the target range, and shows
 * the dialog or loads the NormeZas. It then maps every selected URI to ExcelUri entries and passes
 * them to the Load*Data method that matches the resolved base type. The state these methods share
 * sits in MyApp.Manager: SelUris, SelNormeZas, SelDataOptions, ExceptionCells and Callback. Each
 * entry point resets the status message and, except RefreshData, clears Callback once loading is
 * done.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Ixbetia;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.ExcelAddIn
{
    static partial class DataHandler
    {
        private static bool _IsError = false;

        /// <summary>
        /// Backing field for StopExecution; it is static, so every caller in the add-in reads and
        /// writes one shared flag.
        /// </summary>
        private static bool _StopExecution = false;

        internal static bool StopExecution
        {
            get { return _StopExecution; }
            set { _StopExecution = value; }
        }

        /// <summary>
        /// Add days to datetime and skip Saturday and Sunday.
        /// </summary>
        public static DateTime AddBusinessDays(this DateTime current, int days)
        {
            // The start date is never counted. The loop steps one day at a time and counts only
            // weekdays. For example, a Friday plus 1 skips Saturday and Sunday and returns Monday.
            // Zero days returns the input unchanged even if it falls on a weekend, and negative
            // days walk backwards.
            var sign = Math.Sign(days);
            var unsignedDays = Math.Abs(days);
            var count = 0;
            while (count < unsignedDays)
            {
                current = current.AddDays(sign);
                if (current.DayOfWeek != DayOfWeek.Saturday && current.DayOfWeek != DayOfWeek.Sunday)
                {
                    count++;
                }
            }
            return current;
        }

        /// <summary>
        /// Subtract days from datetime and skip Saturday and Sunday.
        /// </summary>
        public static DateTime SubtractBusinessDays(this DateTime current, int days)
        {
            // Works by passing the negated count to AddBusinessDays, so a negative argument moves
            // the date forward.
            return AddBusinessDays(current, -days);
        }

        /// <summary>
        /// Convert GDM date string 'dd-MM-yyyy'.
        /// </summary>
        public static string ToGdmDateString(this DateTime dt)
        {
            // Day and month are zero-padded, and the hyphens are literal characters, so only the
            // current culture's calendar affects the digits.
            return dt.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// Convert GDM date string 'dd-MM-yyyy HH:mm:ss'.
        /// </summary>
        public static string ToGdmDateTimeString(this DateTime dt)
        {
            // HH is a 24-hour clock. In .NET custom format strings ':' is the culture's time
            // separator, so the separator between time parts follows the current culture.
            return dt.ToString("dd-MM-yyyy HH:mm:ss");
        }

        /// <summary>
        /// Selects data for input <paramref name="uris"/> and populates it in Excel.
        /// </summary>
        public static void SelectDataForUris(Range range, StringCollection uris, SelectDataOptions options = null)
        {
            try
            {
                // Stays null unless the URIs are read from the sheet below. After the dialog it
                // decides whether the previously occupied cells are cleared.
                Dictionary<string, List<ExcelUri>> excelUris = null;
                if (options == null)
                {
                    // With no options supplied, the manager's current options are used and then
                    // edited in place.
                    options = MyApp.Manager.SelDataOptions;
                }

                if (string.IsNullOrWhiteSpace(options.Name))
                {
                    options.Name = MyApp.ExcelApp.GetNewRegionName("R");
                }

                // An empty collection means the URIs are taken from the sheet at the range, laid
                // out according to the display mode, and their distinct keys seed the dialog.
                if (uris.Count == 0)
                {
                    excelUris = GetUris(range, options.DisplayMode);
                    uris = new StringCollection(excelUris.Keys.ToArray());
                }

                // The range URI is worked out only when the cell holds a value that is not a
                // GdmDataOptions formula. For a model or alias URI, the cell below supplies the
                // range only in the two intraday modes and only if it parses as a range URI;
                // otherwise the default range is used. An empty cell also gets the default range,
                // and a GdmDataOptions cell keeps whatever range the options already had.
                if (range.Value2 != null && !ExcelHandler.HasGdmFunction(range, "GdmDataOptions"))
                {
                    if (UriBase.IsModelOrAliasUri(range.Value2.ToString()))
                    {
                        var offsetCell = range.Offset[1, 0];
                        var refArea = offsetCell.Value2?.ToString().Trim() ?? string.Empty;
                        if ((options.DisplayMode == DisplayType.IntradayHourly || options.DisplayMode == DisplayType.IntradayHalfHourly) && !string.IsNullOrEmpty(refArea) && RangeUri.IsRangeUri(refArea))
                        {
                            options.Range = refArea;
                        }
                        else
                        {
                            options.Range = RangeUri.GetDefault();
                        }

                    }
                    else
                    {
                        GetRangeUri(range, ref options);
                    }
                }
                else if(range.Value2 == null)
                {
                    options.Range = RangeUri.GetDefault();
                }
                // Must be set before ShowSelectData so that dialog actions reach a handler tied to
                // this range and region name.
                MyApp.Manager.Callback = new CallbackHandler(range, options.Name).Data_OnAction;
                if (MyApp.Manager.ShowSelectData(uris, options) == DialogResult.OK)
                {
                    if (excelUris != null && excelUris.Count > 0)
                    {
                        // The old block is cleared along the layout direction as max + 2 cells.
                        // For example, a max of 3 with TimeOnColumns clears 1 row by 5 columns;
                        // any other mode clears 5 rows by 1 column.
                        var max = FindMax(excelUris);
                        Range cells;
                        if (options.DisplayMode == DisplayType.TimeOnColumns)
                        {
                            cells = range.Resize[1, max + 2];
                        }
                        else
                        {
                            cells = range.Resize[max + 2, 1];
                        }

                        cells.ClearContents();
                        cells.ClearComments();
                    }
                    if (OfficeSettings.ClearBlock)
                    {
                        // ClearBlock widens the clearing to the whole contiguous region around the
                        // range.
                        range.CurrentRegion.ClearContents();
                    }
                    // Options are read back from the manager because the dialog's choices are held
                    // there.
                    options = MyApp.Manager.SelDataOptions;

                    var count = 0;
                    // Each selected URI is keyed by its text, and its position in SelUris becomes
                    // the ExcelUri index; Structure uses -1 for every entry. Duplicates share one
                    // key with several entries, so SelUris A, B, A yields A: 0 and 2, and B: 1.
                    excelUris = new Dictionary<string, List<ExcelUri>>();
                    foreach (var uri in MyApp.Manager.SelUris)
                    {
                        if (!excelUris.ContainsKey(uri))
                        {
                            excelUris.Add(uri, new List<ExcelUri> { new ExcelUri(uri, options.Type == BaseTypeAttribute.Structure ? -1 : count) });
                        }
                        else
                        {
                            var list = excelUris[uri];
                            list.Add(new ExcelUri(uri, options.Type == BaseTypeAttribute.Structure ? -1 : count));
                            excelUris[uri] = list;
                        }
                        count++;
                    }

                    var hasException = false;
                    MyApp.Manager.ExceptionCells.Clear();
                    // Series also acts as the unresolved type: the first NormeZa without an
                    // exception supplies the real base type. If every one has an exception, the
                    // type stays Series.
                    if (options.Type == BaseTypeAttribute.Series && MyApp.Manager.SelNormeZas.Count > 0)
                    {
                        for (var i = 0; i < MyApp.Manager.SelNormeZas.Count; i++)
                        {
                            if (!MyApp.Manager.SelNormeZas[i].HasException)
                            {
                                options.Type = MyApp.Manager.SelNormeZas[i].BaseType.GetBaseTypeAttribute();
                                break;
                            }
                        }
                    }

                    // Any type without a case here loads nothing, and hasException stays false.
                    switch (options.Type)
                    {
                        case BaseTypeAttribute.Series:
                            hasException = LoadSeriesData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Vector:
                            hasException = LoadVectorData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Curve:
                            hasException = LoadCurveData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Matrix:
                            hasException = LoadMatrixData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.AggregatedCurve:
                            hasException = LoadAggregatedCurveData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Structure:
                            hasException = LoadStructuredData(range, excelUris, options);
                            break;
                    }

                    if (hasException)
                    {
                        // The message lists the cells recorded in ExceptionCells by the load
                        // method.
                        TaskDialog.Show(ResModule.LoadResString(138), new Exception(ResModule.LoadResString(1381) + MyApp.Manager.GetExceptionCellsList()), TaskDialogIcon.Information, TaskDialogButton.OK);
                    }
                }
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
                MyApp.Manager.Callback = null;
            }
            catch (Exception ess)
            {
                // Errors are logged and not rethrown. An exception thrown inside the try skips the
                // status reset and leaves the callback in place.
                Logger.Add(LoggingLevel.Error, ess, "Error while selecting data for uris");
            }
        }

        /// <summary>
        /// Displays select data dialog box and populates data in Excel.
        /// </summary>
        public static void SelectData(Range range)
        {
            try
            {
                var uris = new Dictionary<string, List<ExcelUri>>();
                // A null region name is passed because this path has no options yet; the dialog's
                // options receive a fresh "R" region name.
                var handler = new CallbackHandler(range, null);
                MyApp.Manager.Callback = new DialogActionEventHandler(handler.Data_OnAction);
                if (MyApp.Manager.ShowSelectData(new SelectDataOptions(MyApp.ExcelApp.GetNewRegionName("R"))) == DialogResult.OK)
                {
                    if (OfficeSettings.ClearBlock)
                    {
                        range.CurrentRegion.ClearContents();
                    }

                    var count = 0;
                    foreach (var uri in MyApp.Manager.SelUris)
                    {
                        if (!uris.ContainsKey(uri))
                        {
                            // Same indexing as in SelectDataForUris: the position in SelUris, or
                            // -1 for Structure, with duplicates grouped under one key.
                            uris.Add(uri, new List<ExcelUri> { new ExcelUri(uri, MyApp.Manager.SelDataOptions.Type == BaseTypeAttribute.Structure ? -1 : count) });
                        }
                        else
                        {
                            var list = uris[uri];
                            list.Add(new ExcelUri(uri, MyApp.Manager.SelDataOptions.Type == BaseTypeAttribute.Structure ? -1 : count));
                            uris[uri] = list;
                        }
                        count++;
                    }
                    bool hasException;
                    MyApp.Manager.ExceptionCells.Clear();
                    // Types with no case here fall to default, so nothing is loaded for them.
                    switch (MyApp.Manager.SelDataOptions.Type)
                    {
                        case BaseTypeAttribute.Series:
                            hasException = LoadSeriesData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        case BaseTypeAttribute.Vector:
                            hasException = LoadVectorData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        case BaseTypeAttribute.Curve:
                            hasException = LoadCurveData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        case BaseTypeAttribute.Matrix:
                            hasException = LoadMatrixData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        case BaseTypeAttribute.AggregatedCurve:
                            hasException = LoadAggregatedCurveData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        case BaseTypeAttribute.Structure:
                            hasException = LoadStructuredData(range, uris, MyApp.Manager.SelDataOptions);
                            break;
                        default:
                            hasException = false;
                            break;
                    }

                    if (hasException)
                    {
                        TaskDialog.Show(ResModule.LoadResString(138), new Exception(ResModule.LoadResString(1381) + MyApp.Manager.GetExceptionCellsList()), TaskDialogIcon.Information, TaskDialogButton.OK);
                    }
                }

                MyApp.ExcelApp.SetStatusMsg(string.Empty);
                MyApp.Manager.Callback = null;
            }
            catch (Exception e)
            {
                Logger.Add(LoggingLevel.Error, e, "Error while selecting data");
            }
        }

        /// <summary>
        /// Refreshes existing data in Excel.
        /// </summary>
        public static bool RefreshData(Range range, SelectDataOptions options, Dictionary<string, List<ExcelUri>> excelUris = null)
        {
            var isSuccess = false;
            try
            {
                // Without a supplied map, the URIs are read from the sheet using the display mode.
                if (excelUris == null)
                {
                    excelUris = GetUris(range, options.DisplayMode);
                }

                // With nothing to refresh, the method returns false before touching the sheet or
                // the status bar.
                if (excelUris.Count == 0)
                {
                    return false;
                }

                // Starts as Series and may be replaced through ref by ValidateUris, then by the
                // first NormeZa without an exception.
                var type = BaseTypeAttribute.Series;
                // The range is re-derived from the sheet only while the options still carry the
                // default range; an explicit range is kept.
                if (range.Value2 != null && !ExcelHandler.HasGdmFunction(range, "GdmDataOptions") && options.Range.Equals(RangeUri.GetDefault()))
                {
                    if (UriBase.IsModelOrAliasUri(range.Value2.ToString()))
                    {
                        var offsetCell = range.Offset[1, 0];
                        var refArea = offsetCell.Value2?.ToString().Trim() ?? string.Empty;
                        if ((options.DisplayMode == DisplayType.IntradayHourly || options.DisplayMode == DisplayType.IntradayHalfHourly) && !string.IsNullOrEmpty(refArea) && RangeUri.IsRangeUri(refArea))
                        {
                            // For a formula cell, OriginalRange keeps the formula text rather than
                            // its evaluated value, while Range gets the evaluated value.
                            options.OriginalRange = offsetCell.HasFormula ? (string)offsetCell.Formula : refArea;
                            options.Range = refArea;
                        }
                        else
                        {
                            options.Range = RangeUri.GetDefault();
                        }
                    }
                    else
                    {
                        GetRangeUri(range, ref options);
                    }
                }
                var rangeUri = new RangeUri();
                rangeUri.SetUri(options.Range);
                // The clone goes to ValidateUris and LoadNormeZas. The untouched rangeUri is kept
                // for the relative-range test below and is written back into the options
                // afterwards.
                var newRangeUri = rangeUri.Clone();
                excelUris = ValidateUris(excelUris, options.CurveIndexes, ref type, options.UnseenTenors, newRangeUri);
                // Nothing is loaded or cleared unless LoadNormeZas reports success, in which case
                // the method returns false.
                if (MyApp.Manager.LoadNormeZas(new StringCollection(excelUris.Keys.ToArray()), type, newRangeUri.GetOriginalUri(), -1))
                {
                    if (type == BaseTypeAttribute.Series && MyApp.Manager.SelNormeZas.Count > 0)
                    {
                        for (var i = 0; i < MyApp.Manager.SelNormeZas.Count; i++)
                        {
                            if (!MyApp.Manager.SelNormeZas[i].HasException)
                            {
                                type = MyApp.Manager.SelNormeZas[i].BaseType.GetBaseTypeAttribute();
                                break;
                            }
                        }
                    }

                    // The URI map is rebuilt when the loaded NormeZas don't match the key count,
                    // when a relative range has a From or To starting with "L", or for a Curve
                    // with both dates. The rebuild keeps only NormeZas without exceptions and
                    // numbers them consecutively. For example, three URIs with the middle one
                    // failing give indexes 0 and 1 to the first and third.
                    if ((excelUris.Keys.Count != MyApp.Manager.SelNormeZas.Count) || (rangeUri.IsRelative && ((rangeUri.OriginalFrom != null && rangeUri.OriginalFrom.StartsWith("L", StringComparison.Ordinal)) || (rangeUri.OriginalTo != null && rangeUri.OriginalTo.StartsWith("L", StringComparison.Ordinal)))) || (type == BaseTypeAttribute.Curve && rangeUri.HasFromDate && rangeUri.HasToDate))
                    {
                        excelUris.Clear();
                        var count = 0;
                        var index = 0;
                        foreach (var gd in MyApp.Manager.SelNormeZas)
                        {
                            if (!gd.HasException)
                            {
                                // SelUris and SelNormeZas are read by the same index, so both
                                // lists are taken to be in the same order and of the same length.
                                excelUris.Add(MyApp.Manager.SelUris[index], new List<ExcelUri> { new ExcelUri(MyApp.Manager.SelUris[index], count) });
                                count++;
                            }
                            index++;
                        }
                    }
                    if (OfficeSettings.ClearBlock)
                    {
                        range.CurrentRegion.ClearContents();
                    }

                    // The resolved type and range are stored in both the options and the manager
                    // before loading, so the load methods and later refreshes see the same values.
                    options.Type = type;
                    options.Range = rangeUri.GetOriginalUri();
                    MyApp.Manager.SelDataOptions = options;
                    switch (type)
                    {
                        case BaseTypeAttribute.Series:
                            isSuccess = LoadSeriesData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Vector:
                            isSuccess = LoadVectorData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Curve:
                            isSuccess = LoadCurveData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Matrix:
                            isSuccess = LoadMatrixData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.AggregatedCurve:
                            isSuccess = LoadAggregatedCurveData(range, excelUris, options);
                            break;
                        case BaseTypeAttribute.Structure:
                            isSuccess = LoadStructuredData(range, excelUris, options);
                            break;
                    }
                }
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
            }
            catch (Exception e)
            {
                Logger.Add(LoggingLevel.Error, e, "Error while refreshing data");
            }
            // Returns the chosen load method's result, or false if no case matched, LoadNormeZas
            // failed or an exception was logged.
            return isSuccess;
        }
    }
}
