/*
 * Turns columns of a worksheet range back into typed series and saves them, and builds the row
 * indexes and time labels used to lay series out. SaveVerticalNormeZa goes through each column
 * URI, resolves it against the validated URIs, reads its base type and gets a NormeZa from
 * RefreshVerticalNormeZa for that column's cells. It then sends tenor and non-tenor results to the
 * API in two separate calls. The Set*SeriesData helpers fill one typed series on a NormeZa from a
 * two-column object array, where column 0 holds the index and column 1 holds the value. _IsError
 * and _WrongValueResult are shared across calls: SaveVerticalNormeZa resets _IsError, the numeric
 * helper sets it after its first prompt, and later bad cells reuse the stored answer until the
 * next reset. GetSeriesViewIndexes, GetIndexList, the hourly list builders and BuildRangeUri each
 * work from index arrays or range URIs passed in by the caller.
 */
#region Import

using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using ObteTo.DataLibrary;
using Range = Microsoft.Office.Interop.Excel.Range;


#endregion

namespace ObteTo.Gdm.ExcelAddIn {
    internal static partial class DataHandler {
        /// <summary>
        /// Returns null when there are no column URIs, when every save succeeds, or after an
        /// exception has been logged and shown, so a null result alone does not prove success.
        /// Returns the resource-133 message when no column produced data, or the API's exception
        /// when a save call fails. In the alias branches validatedUris is read with the same i as
        /// validUris, so the two collections must line up by position.
        /// </summary>
        private static ExceptionEventArgs SaveVerticalNormeZa(Range range, StringCollection validatedUris,
            Dictionary<string, List<ExcelUri>> excelUris, string rangeUri, DateTime[] indexes, bool userRange,
            bool overWrite, int valuesCount, SelectDataOptions options, string modifiedReason = "") {
            // updatedDatas, updatedUris and savedValidatedUris are always added to together, so
            // one index points to the same column in all three.
            var updatedDatas = new NormeZas();
            // Clearing the flag here means the invalid-value prompt can appear once more during
            // this save, however many bad cells were met in earlier saves.
            _IsError = false;
            var validUris = new StringCollection(excelUris.Keys.ToArray());
            if (validUris.Count == 0) return null;

            try {
                var updatedUris = new StringCollection();
                var savedValidatedUris = new StringCollection();
                FindMax(excelUris);
                var rangeUriValue = new RangeUri(rangeUri);
                // An intraday range without a time zone takes the zone from the first URI's
                // profile, so every column in this save is read with that one zone. If the profile
                // has no zone, rangeUri stays as it is.
                if (rangeUriValue.IsIntraday && !rangeUriValue.HasTimeZone) {
                    var firstProfile = MyApp.API.GetProfileInfo(validUris[0]);
                    if (!string.IsNullOrEmpty(firstProfile?.TimeZone)) {
                        rangeUriValue.TimeZone = firstProfile.TimeZone;
                        rangeUri = rangeUriValue.GetUri();
                    }
                }

                for (var i = 0; i < validUris.Count; i++) {
                    // first is the column of this URI's first occurrence. The +1 below steps past
                    // the range's first column, row 0 takes the cell comment, and rows 1 to
                    // valuesCount hold the values.
                    var first = GetAllUriIndexes(excelUris[validUris[i]])[0];
                    ModelUri modelUri;
                    // For an alias, the model URI comes from the validated entry at the same
                    // position, not from the alias text.
                    if (validUris[i].IsAliasUri())
                        modelUri = new ModelUri(validatedUris[i]);
                    else
                        modelUri = new ModelUri(validUris[i]);

                    // Columns that are neither model nor alias URIs, or that carry conversion
                    // parameters, get comment 153 on their header cell and are not saved.
                    if (!validUris[i].IsModelOrAliasUri() || modelUri.HasConversionParameters) {
                        range.Offset[0, first + 1].AddCellComment(ResModule.LoadResString(153));
                        continue;
                    }

                    // The reason is attached only when the save dialog setting is on and a
                    // non-empty reason was passed.
                    if (OfficeSettings.ShowSaveDialog && modifiedReason != string.Empty)
                        modelUri.SetParameter("ModifiedReason", modifiedReason);

                    // Chooses the prefix to look up among the validated URIs: the version URI if
                    // one matches, otherwise the profile URI for a model URI, otherwise the alias
                    // URI itself.
                    var urlToCheck = modelUri.GetVersionUri() != null &&
                                     validatedUris.ContainsStartingWith(modelUri.GetVersionUri())
                        ? modelUri.GetVersionUri()
                        : !validUris[i].IsAliasUri()
                            ? modelUri.GetProfileUri()
                            : new ModelUri(validUris[i]).GetUri();
                    // Columns with no matching validated URI are skipped without a comment, unlike
                    // the earlier rejection.
                    if (urlToCheck == null || !validatedUris.ContainsStartingWith(urlToCheck)) continue;

                    // For a model URI, the first validated URI that starts with the prefix becomes
                    // the source of the base type. An alias keeps its own URI.
                    var modifiedModelUri = !validUris[i].IsAliasUri()
                        ? new ModelUri(validatedUris.StartingWith(urlToCheck).First())
                        : new ModelUri(validUris[i]);
                    BaseType baseType;
                    // urlToCheck is reused to keep the original URI before SetUri replaces it, so
                    // the original parameters can be put back onto the new URI. With no BaseType
                    // parameter the type defaults to NumericSeries. An unknown name makes
                    // Enum.Parse throw, and the outer catch then stops the whole save.
                    if (validUris[i].IsAliasUri()) {
                        urlToCheck = modelUri.GetUri();
                        modelUri.SetUri(modifiedModelUri.GetUri());
                        modelUri.SetParameters(new ModelUri(urlToCheck).GetParameters());
                        baseType = modelUri.HasParameter("BaseType")
                            ? (BaseType) Enum.Parse(typeof(BaseType), modelUri.GetParameter("BaseType"))
                            : BaseType.NumericSeries;
                    }
                    else
                        baseType = modifiedModelUri.HasParameter("BaseType")
                            ? (BaseType) Enum.Parse(typeof(BaseType), modifiedModelUri.GetParameter("BaseType"))
                            : BaseType.NumericSeries;

                    // Non-series base types are skipped, so nothing is saved for them.
                    if (!baseType.IsSeries()) continue;
                    var normeZa = RefreshVerticalNormeZa(rangeUri, range.Offset[1, first + 1].Resize[valuesCount, 1],
                        indexes, baseType, overWrite, userRange, options.ReplaceValue);
                    // A null result, for example after the user answers No to the invalid-value
                    // prompt, drops only this column.
                    if (normeZa == null) continue;
                    updatedDatas.Add(normeZa);
                    updatedUris.Add(modelUri.GetUri());
                    // The validated URI is stored so the IsTenor check below reads the parameters
                    // of the validated entry, not the column's URI.
                    savedValidatedUris.Add(!validUris[i].IsAliasUri()
                        ? validatedUris.StartingWith(urlToCheck).First()
                        : validatedUris[i]);
                }

                if (updatedDatas.Count == 0)
                    return new ExceptionEventArgs(ResModule.LoadResString(133));

                var output = new NormeZas();
                var tenorOutput = new NormeZas();
                // Each result is tagged with its model URI and then routed by whether its
                // validated URI has an IsTenor parameter.
                for (var i = 0; i < updatedDatas.Count; i++) {
                    updatedDatas[i].Properties.SetValue("ModelUri", updatedUris[i]);
                    if (new ModelUri(savedValidatedUris[i]).HasParameter("IsTenor"))
                        tenorOutput.Add(updatedDatas[i]);
                    else
                        output.Add(updatedDatas[i]);
                }

                // Non-tenor data is saved first. If that call reports an exception, the method
                // returns and tenor data is not sent.
                if (output.Count > 0) {
                    MyApp.API.SetNormeZas(output.GetUris(), output);
                    if (MyApp.API.HasException) return MyApp.API.Exception;
                }

                if (tenorOutput.Count <= 0) return null;
                MyApp.API.SetTenorDatas(tenorOutput.GetUris(), tenorOutput);
                return MyApp.API.HasException ? MyApp.API.Exception : null;
            }
            catch (Exception ex) {
                // After logging and showing the dialog, control falls through to return null.
                Logger.Add(LoggingLevel.Warning, ex, "Error while saving vertical normeza");
                TaskDialog.Show("Refresh Data",
                    ResModule.LoadResString(151, string.Empty), ex, TaskDialogIcon.Error);
            }

            return null;
        }

        /// <summary>
        /// Builds a NumericSeries from excelData and puts it on normeZa. It sets normeZa to null
        /// when the user declines to keep invalid cells. If any step throws, the exception is
        /// logged and normeZa keeps its earlier NumericSeries.
        /// </summary>
        private static void SetNumericSeriesData(ref NormeZa normeZa, string range, object[,] excelData,
            bool overWrite) {
            var numericSeries = new NumericSeries();
            var rangeUri = new RangeUri(RangeKind.Series);
            try {
                rangeUri.SetUri(range);
                // An UNKNOWN scale takes its scale method from the range URI already stored on
                // normeZa.
                if (rangeUri.Scale.Equals("UNKNOWN")) {
                    var origData = new RangeUri();
                    origData.SetUri(normeZa.RangeUri);
                    rangeUri.ScaleMethod = origData.ScaleMethod;
                }

                numericSeries.RangeUri = rangeUri.GetUri();
                // Only the first row's index cell picks the branch, so a block whose first index
                // cell is empty is treated as having no index at all.
                if (excelData[0, 0] == null) {
                    // Data with no index values
                    var data = new double[excelData.GetLength(0)];
                    for (var i = 0; i < excelData.GetLength(0); i++) {
                        if (excelData[i, 1] != null) {
                            // Non-numeric cells and negative infinity count as invalid. The first
                            // one asks the user once. Yes stores NaN for that cell, and No drops
                            // the whole series by setting normeZa to null.
                            if (!Information.IsNumeric(excelData[i, 1]) ||
                                Convert.ToDouble(excelData[i, 1]).Equals(double.NegativeInfinity)) {
                                if (!_IsError) {
                                    _WrongValueResult = TaskDialog.Show(ResModule.LoadResString(135),
                                        TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                                    _IsError = true;
                                }

                                if (_WrongValueResult == TaskDialogButton.Yes) {
                                    data[i] = double.NaN;
                                    continue;
                                }

                                normeZa = null;
                                return;
                            }
                        }

                        // Empty cells become NaN. This is reached only for empty or valid numeric
                        // cells, because invalid ones have already continued or returned above.
                        if (excelData[i, 1] == null)
                            data[i] = double.NaN;
                        else
                            data[i] = Convert.ToDouble(excelData[i, 1]);
                    }

                    // When normeZa is not a series the data is not loaded, but the empty series is
                    // still assigned at the end.
                    if (normeZa.IsSeries) numericSeries.Initialize(rangeUri, data);
                }
                else {
                    rangeUri.SetUri(range);
                    // tempDates is the full index list of the range. Data is sized to it, and
                    // cells are written only at dates found in it.
                    var tempDates = (DateTime[]) GetIndexes(rangeUri).ToArray(typeof(DateTime));
                    numericSeries.Data = new double[tempDates.Length];
                    // With overWrite, dates that have no cell become NaN. Otherwise they hold the
                    // fixed constant written here, which is not NaN.
                    for (var i = 0; i < numericSeries.Data.Length; i++)
                        // Set seriesView data - Gold price with some dates, and the others as missing value
                        // for ex. Gold price : 07/06/2008 600
                        //           08/06/2008 550
                        // If indexes contain 09/2008 then series view data becomes NaN
                        numericSeries.Data[i] = overWrite ? double.NaN : 2.2250738585072014E-308;

                    for (var i = 0; i < excelData.GetLength(0); i++)
                        // If normeza is position series then ignore restoring value of it
                        if (normeZa.IsSeries) {
                            // for ex. Gold price : 07/06/2008 600
                            //           09/06/2008 900
                            // used some other range where excel contains 09/06/2008 and update it to 900
                            // Then SetValue will not save it.
                            var date = (DateTime) excelData[i, 0];
                            // The date is passed by ref, so IsValidDateIndex may change it before
                            // SetValue uses it.
                            var dateExists = IsValidDateIndex(ref date, rangeUri, tempDates);
                            if (excelData[i, 1] != null) {
                                if (!Information.IsNumeric(excelData[i, 1]) ||
                                    Convert.ToDouble(excelData[i, 1]).Equals(double.NegativeInfinity)) {
                                    if (!_IsError) {
                                        _WrongValueResult = TaskDialog.Show(ResModule.LoadResString(135),
                                            TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                                        _IsError = true;
                                    }

                                    // Yes keeps the row as NaN only when its date is in the index.
                                    // A bad value on an unknown date still drops the whole series,
                                    // even after Yes.
                                    if (_WrongValueResult == TaskDialogButton.Yes && dateExists) {
                                        numericSeries.SetValue(date, double.NaN);
                                        continue;
                                    }

                                    normeZa = null;
                                    return;
                                }
                            }

                            // Rows whose date is not in the index are skipped. An empty value cell
                            // on a known date writes NaN.
                            if (dateExists) numericSeries.SetValue(date,
                                excelData[i, 1] == null ? double.NaN : Convert.ToDouble(excelData[i, 1]));
                        }
                }

                normeZa.NumericSeries = numericSeries;
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while setting numeric series data");
            }
        }

        /// <summary>
        /// Builds a StringSeries the same way as the numeric helper, but with no validation prompt.
        /// Every value is converted with Convert.ToString, and on an exception the series is not
        /// assigned.
        /// </summary>
        private static void SetStringSeriesData(ref NormeZa normeZa, string range, object[,] excelData) {
            var stringSeries = new StringSeries();
            var rangeUri = new RangeUri();
            try {
                rangeUri.SetUri(range);
                stringSeries.RangeUri = range;
                if (excelData[0, 0] == null) {
                    // Data with no index values
                    var data = new string[excelData.GetLength(0)];
                    // Empty cells become empty strings, so a missing cell and an empty text look
                    // the same.
                    for (var i = 0; i < excelData.GetLength(0); i++)
                        if (excelData[i, 1] != null)
                            data[i] = Convert.ToString(excelData[i, 1]);
                        else
                            data[i] = String.Empty;
                    if (normeZa.IsSeries) stringSeries.Initialize(rangeUri, data);
                }
                else {
                    rangeUri.SetUri(range);
                    var tempDates = (DateTime[]) GetIndexes(rangeUri).ToArray(typeof(DateTime));
                    stringSeries.Data = new string[tempDates.Length];
                    // Every index slot starts as an empty string. Rows with an empty value cell
                    // leave that slot as it is.
                    for (var i = 0; i < stringSeries.Data.Length; i++)
                        stringSeries.Data[i] = String.Empty;

                    for (var i = 0; i < excelData.GetLength(0); i++)
                        // If normeza is position series then ignore restoring value of it
                        if (normeZa.IsSeries) {
                            var date = (DateTime) excelData[i, 0];
                            if (!IsValidDateIndex(ref date, rangeUri, tempDates)) continue;
                            if (excelData[i, 1] != null) stringSeries.SetValue(date, Convert.ToString(excelData[i, 1]));
                        }
                }

                normeZa.StringSeries = stringSeries;
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while setting string series data");
            }
        }

        /// <summary>
        /// Builds a BooleanSeries. Only the exact text of bool.TrueString or bool.FalseString,
        /// which is what Convert.ToString gives for a boolean cell, is read as a boolean. A
        /// non-zero number counts as true, and anything else, including empty cells, counts as
        /// false.
        /// </summary>
        private static void SetBoolSeriesData(ref NormeZa normeZa, string range, object[,] excelData) {
            var booleanSeries = new BooleanSeries();
            var rangeUri = new RangeUri();
            try {
                rangeUri.SetUri(range);
                booleanSeries.RangeUri = range;
                if (excelData[0, 0] == null) {
                    // Data with no index values
                    var data = new bool[excelData.GetLength(0)];
                    // Here the numeric test compares the double, so 0.4 gives true.
                    for (var i = 0; i < excelData.GetLength(0); i++)
                        if (excelData[i, 1] != null && (Convert.ToString(excelData[i, 1]) == bool.TrueString ||
                                                        Convert.ToString(excelData[i, 1]) == bool.FalseString))
                            data[i] = Convert.ToBoolean(excelData[i, 1]);
                        else if (Information.IsNumeric(excelData[i, 1]) && Convert.ToDouble(excelData[i, 1]) != 0)
                            data[i] = Convert.ToBoolean(bool.TrueString);
                        else
                            data[i] = Convert.ToBoolean(bool.FalseString);

                    if (normeZa.IsSeries) booleanSeries.Initialize(rangeUri, data);
                }
                else {
                    rangeUri.SetUri(range);
                    var tempDates = (DateTime[]) GetIndexes(rangeUri).ToArray(typeof(DateTime));
                    booleanSeries.Data = new bool[tempDates.Length];
                    // Index slots with no matching row stay false.
                    for (var i = 0; i < booleanSeries.Data.Length; i++)
                        booleanSeries.Data[i] = Convert.ToBoolean(bool.FalseString);

                    for (var i = 0; i < excelData.GetLength(0); i++)
                    {
                        // If normeza is position series then ignore restoring 0 value of it to convert it to posTimed universe
                        if (!normeZa.IsSeries) continue;
                        var date = (DateTime) excelData[i, 0];
                        if (!IsValidDateIndex(ref date, rangeUri, tempDates)) continue;
                        // This branch uses Convert.ToInt32, which rounds, so 0.4 becomes 0 and
                        // stores false. A number too large for Int32 throws, and the catch then
                        // leaves the series unassigned.
                        if (excelData[i, 1] != null && (Convert.ToString(excelData[i, 1]) == bool.TrueString ||
                                                        Convert.ToString(excelData[i, 1]) == bool.FalseString))
                            booleanSeries.SetValue(date, Convert.ToBoolean(excelData[i, 1]));
                        else if (Information.IsNumeric(excelData[i, 1]) && Convert.ToInt32(excelData[i, 1]) != 0)
                            booleanSeries.SetValue(date, Convert.ToBoolean(bool.TrueString));
                        else
                            booleanSeries.SetValue(date, Convert.ToBoolean(bool.FalseString));
                    }
                }

                normeZa.BooleanSeries = booleanSeries;
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while setting boolean series data");
            }
        }

        /// <summary>
        /// Builds a DateSeries. A double cell is read as an OLE Automation date, a text cell is
        /// parsed with Convert.ToDateTime under the current culture if IsDate accepts it, and
        /// anything else becomes DateTime.MinValue.
        /// </summary>
        private static void SetDateSeriesData(ref NormeZa normeZa, string range, object[,] excelData) {
            var dateSeries = new DateSeries();
            var rangeUri = new RangeUri();
            try {
                rangeUri.SetUri(range);
                dateSeries.RangeUri = range;
                if (excelData[0, 0] == null) {
                    //Data with no index values
                    var data = new DateTime[excelData.GetLength(0)];
                    for (var i = 0; i < excelData.GetLength(0); i++)
                        if (excelData[i, 1] is double)
                            data[i] = DateTime.FromOADate((double) excelData[i, 1]);
                        else if (Information.IsDate(excelData[i, 1])) // Regional Settings vary for Windows OS
                            data[i] = Convert.ToDateTime(excelData[i, 1]);
                        else
                            data[i] = DateTime.MinValue;

                    if (normeZa.IsSeries) dateSeries.Initialize(rangeUri, data);
                }
                else {
                    rangeUri.SetUri(range);
                    var tempDates = (DateTime[]) GetIndexes(rangeUri).ToArray(typeof(DateTime));
                    dateSeries.Data = new DateTime[tempDates.Length];
                    // DateTime.MinValue fills slots that get no value, and it is also stored for
                    // cells that could not be read in the unindexed branch.
                    for (var i = 0; i < dateSeries.Data.Length; i++) dateSeries.Data[i] = DateTime.MinValue;

                    for (var i = 0; i < excelData.GetLength(0); i++)
                        // If normeza is position series then ignore restoring value of it
                        if (normeZa.IsSeries) {
                            var date = (DateTime) excelData[i, 0];
                            if (!IsValidDateIndex(ref date, rangeUri, tempDates)) continue;
                            // In the indexed branch a cell that is neither a double nor a date
                            // writes nothing, so its slot keeps MinValue.
                            if (excelData[i, 1] is double)
                                dateSeries.SetValue(date, DateTime.FromOADate((double) excelData[i, 1]));
                            else if (Information.IsDate(excelData[i, 1])) // Regional Settings vary for Windows OS
                                dateSeries.SetValue(date, Convert.ToDateTime(excelData[i, 1]));
                        }
                }

                normeZa.DateSeries = dateSeries;
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while setting date series data");
            }
        }

        /// <summary>
        ///     Value means not Missing Value (Non-Null or (Non-Nan and (Non-zero in Bool series))).
        /// </summary>
        private static List<int> GetSeriesViewIndexes(NormeZas datas, DateTime[] indexes, SkipOption skip,
            bool reverse) {
            // Returns the row positions to show, reversed if asked. Each series is read at
            // position i, so every series must have at least indexes.Length values. If a step
            // throws, the positions collected so far are returned.
            var result = new List<int>(indexes.Length);
            var i = 0;
            try {
                switch (skip) {
                    // All keeps a row only when no series is missing there, and stops checking at
                    // the first missing one. Base types not listed here leave missing false, so
                    // they never hide a row. With an empty datas every row is kept.
                    case SkipOption.All:
                        while (i < indexes.Length) {
                            var missing = false;
                            foreach (var item in datas) {
                                switch (item.BaseType) {
                                    case BaseType.NumericSeries:
                                    case BaseType.CurveNumericSeries:
                                        missing = item.NumericSeries.IsMissing(item.NumericSeries[i]);
                                        break;
                                    case BaseType.StringSeries:
                                        missing = item.StringSeries.IsMissing(item.StringSeries[i]);
                                        break;
                                    case BaseType.DateSeries:
                                        missing = item.DateSeries.IsMissing(item.DateSeries[i]);
                                        break;
                                    case BaseType.BooleanSeries:
                                        missing = item.BooleanSeries.IsMissing(item.BooleanSeries[i]);
                                        break;
                                }

                                if (missing) break;
                            }

                            if (!missing) result.Add(i);
                            i++;
                        }

                        break;

                    // First decides each row from the first series alone.
                    case SkipOption.First:
                        // Assuming first normeza index will be same as others
                        var normeZaFirst = datas[0];
                        while (i < indexes.Length) {
                            bool value;
                            switch (normeZaFirst.BaseType) {
                                case BaseType.NumericSeries:
                                case BaseType.CurveNumericSeries:
                                    value = normeZaFirst.NumericSeries.IsMissing(normeZaFirst.NumericSeries[i]);
                                    break;
                                case BaseType.StringSeries:
                                    value = normeZaFirst.StringSeries.IsMissing(normeZaFirst.StringSeries[i]);
                                    break;
                                case BaseType.DateSeries:
                                    value = normeZaFirst.DateSeries.IsMissing(normeZaFirst.DateSeries[i]);
                                    break;
                                case BaseType.BooleanSeries:
                                    value = normeZaFirst.BooleanSeries.IsMissing(normeZaFirst.BooleanSeries[i]);
                                    break;
                                default:
                                    value = false;
                                    break;
                            }

                            if (!value) result.Add(i);
                            i++;
                        }

                        break;

                    // Despite its name, hasValue[j] holds the IsMissing result. Contains(false)
                    // therefore keeps a row when at least one series has a value, and with an
                    // empty datas no row is kept.
                    case SkipOption.EmptyRow:
                        var hasValue = new bool[datas.Count];
                        while (i < indexes.Length) {
                            for (var j = 0; j < datas.Count; j++)
                                switch (datas[j].BaseType) {
                                    case BaseType.NumericSeries:
                                    case BaseType.CurveNumericSeries:
                                        // hasValue is reused for each row, so an unlisted base
                                        // type keeps the entry from the previous row.
                                        hasValue[j] =
                                            datas[j].NumericSeries.IsMissing(datas[j].NumericSeries[i]);
                                        break;
                                    case BaseType.StringSeries:
                                        hasValue[j] =
                                            datas[j].StringSeries.IsMissing(datas[j].StringSeries[i]);
                                        break;
                                    case BaseType.DateSeries:
                                        hasValue[j] =
                                            datas[j].DateSeries.IsMissing(datas[j].DateSeries[i]);
                                        break;
                                    case BaseType.BooleanSeries:
                                        hasValue[j] =
                                            datas[j].BooleanSeries.IsMissing(datas[j].BooleanSeries[i]);
                                        break;
                                }

                            if (hasValue.Contains(false)) result.Add(i);
                            i++;
                        }

                        break;

                    default:
                        // Any other option keeps every position 0 to indexes.Length-1.
                        while (i < indexes.Length) {
                            result.Add(i);
                            i++;
                        }

                        break;
                }

                // Reversing after filtering keeps the same set of rows and only flips their order.
                if (reverse) result.Reverse();
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while getting series view indexes");
            }

            return result;
        }

        /// <summary>
        /// Returns a one-column array (vertical) or one-row array of the dates not listed in
        /// skipList. skipList holds positions in indexes, not dates. Example: five dates with
        /// skipList {1, 3} gives a 3x1 array of dates 0, 2 and 4, or 4, 2 and 0 when reversed.
        /// </summary>
        private static DateTime[,] GetIndexList(ArrayList indexes, RangeUri rangeUri, ArrayList skipList, bool isVertical,
            bool reverse) {
            if (indexes.Count == 0) return null;

            DateTime[,] dateIndices;

            // The array is sized by subtracting skipList.Count. A duplicate or out-of-range
            // position makes it too small, and the write that overflows throws into the catch,
            // which returns the partly filled array.
            if (skipList == null)
                dateIndices = isVertical
                    ? new DateTime[indexes.Count, 1]
                    : new DateTime[1, indexes.Count];
            else
                dateIndices = isVertical
                    ? new DateTime[indexes.Count - skipList.Count, 1]
                    : new DateTime[1, indexes.Count - skipList.Count];

            var i = 0;
            // Because empty indexes already returned null, endDate is always indexes.Count. j
            // walks up from 0, or down from the last position when reversed.
            var endDate = indexes.Count == 0 ? Convert.ToInt32(rangeUri.End) : indexes.Count;
            var j = reverse ? endDate - 1 : i; // Date
            var k = 0;
            try {
                while (j != endDate && j >= 0) {
                    var date = (DateTime) indexes[j];
                    // Each date is rebuilt from a string. Non-intraday ranges use the short date,
                    // so any time of day is dropped. Intraday ranges keep the full ToString value
                    // under the current culture.
                    var dateStr = rangeUri.IsIntraday || rangeUri.IsIntradayOffset
                        ? date.ToString()
                        : date.ToShortDateString();
                    var skip = skipList != null && skipList.Contains(j);
                    // Column formatted
                    if (!isVertical && !skip) {
                        dateIndices[0, k] = Convert.ToDateTime(dateStr);
                        k++;
                    }
                    else if (isVertical && !skip) {
                        dateIndices[k, 0] = Convert.ToDateTime(dateStr);
                        k++;
                    }

                    if (reverse)
                        j--;
                    else
                        j++;
                }
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while getting index list for range uri");
            }

            return dateIndices;
        }

        /// <summary>
        /// Writes half-hour time labels into row 0 of hourList. Forward starts at 00:00, and
        /// reverse starts at 23:30 because it subtracts 30 minutes from midnight. The extra labels
        /// also count toward hoursCount, but one iteration can add three, so hourList may need up
        /// to two columns beyond hoursCount.
        /// </summary>
        private static void GetHalfHourlyList(ref string[,] hourList, int hour, int hoursCount, bool reverse) {
            var k = 0;
            var minutes = reverse ? 30 : 0;
            try {
                while (k < hoursCount) {
                    var date = reverse ? DateTime.Today.AddMinutes(-minutes) : DateTime.Today.AddMinutes(minutes);
                    hourList[0, k] = date.ToShortTimeString();
                    k++;
                    minutes += 30;

                    #region Resolve Spanning of Day

                    //31-jul strart time 08:30 and end time 8:30:00.001. Desired should be 8:29:59.999
                    if (!reverse && date.Hour == hour && date.Minute == 30) {
                        date = date.AddMinutes(-30);
                        hourList[0, k] = date.ToLongTimeString() + @".001";
                        k++;
                        date = date.AddMinutes(30);
                        hourList[0, k] = date.ToLongTimeString() + @".001";
                        k++;
                    }
                    else if (reverse && date.Hour == hour + 1 && date.Minute == 0) {
                        date = date.AddMinutes(-30);
                        hourList[0, k] = date.ToLongTimeString() + @".001";
                        k++;
                        date = date.AddMinutes(-30);
                        hourList[0, k] = date.ToLongTimeString() + @".001";
                        k++;
                    }

                    #endregion
                }
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while getting half hourly indexes list");
            }
        }

        /// <summary>
        /// Writes hourly labels into row 0 of hourList, forward from 00:00 or backward from 23:00.
        /// When the label's hour equals hour, the next slot takes that time plus 1 ms as a long
        /// time with .001 appended, and that slot counts toward hoursCount. Example, forward with
        /// hour 8: 07:00, 08:00, 08:00:00.001, 09:00. If the match lands on the last iteration, the
        /// extra label is written at position hoursCount.
        /// </summary>
        private static void GetHourlyList(ref string[,] hourList, int hour, int hoursCount, bool reverse) {
            var hours = 0;
            try {
                for (var k = 0; k < hoursCount; k++) {
                    var date = reverse ? DateTime.Today.AddHours(-hours - 1) : DateTime.Today.AddHours(hours);
                    hourList[0, k] = date.ToShortTimeString();
                    // 31-jul starttime 08:00:00.000 and endtime 8:00:00.001. Desired should be 7:59:59.999
                    if (date.Hour == hour) {
                        k++;
                        date = date.AddMilliseconds(1);
                        hourList[0, k] = date.ToLongTimeString() + @".001";
                    }

                    hours++;
                }
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Warning, ex, "Error while getting hourly indexes list");
            }
        }

        /// <summary>
        /// Sets the range URI's From and To to the earlier and later of the first and last indices.
        /// Only the two ends are compared, so the array should be sorted in either direction. For
        /// example, [d3, d2, d1] with d1 the earliest gives From d1 and To d3. An empty string is
        /// returned unchanged, while an empty array throws on the first index access, and nothing
        /// here catches it.
        /// </summary>
        private static void BuildRangeUri(ref string rangeUri, DateTime[] indices) {
            if (rangeUri == string.Empty) return;

            var rangeUriValue = new RangeUri(rangeUri);
            var begin = indices[indices.Length - 1] < indices[0] ? indices[indices.Length - 1] : indices[0];
            var end = indices[indices.Length - 1] > indices[0] ? indices[indices.Length - 1] : indices[0];
            rangeUriValue.FromDate = begin;
            rangeUriValue.ToDate = end;
            rangeUri = rangeUriValue.GetUri();
        }
    }
}
