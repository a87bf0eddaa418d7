/*
 * Moves curve data between Excel ranges and the data service. LoadAggregatedCurveData takes the
 * first aggregated-curve entry from the manager's selection. It writes a timestamp line, the
 * item's URI, an optional header and four labelled value lines (Side, Volume, Price, Type), laid
 * out either down columns or across rows. RefreshCurveData reads one line of cells into
 * index/value pairs and hands them to SetValuesToCurveData. The two save methods walk the URI keys
 * taken from the sheet, accept only keys that match the validated URIs, and rebuild one NormeZa
 * per accepted key from the cells under it. They then submit all of them in one SetCurveNormeZas
 * call and read any failure from MyApp.API afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObroVik.MSO;
using ObroVik.XL;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.API;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using Information = ObteTo.Gdm.Core.Information;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        /// <summary>
        /// Loads the aggregated curve data.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="excelUris">Type of the excel URIS.</param>
        /// <param name="options">The options.</param>
        private static bool LoadAggregatedCurveData(Range range, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // Only the first entry of this collection is used. If the collection is empty, or that
            // entry has no AggregatedCurveData, control goes to the error branch below.
            var gds = new NormeZas(MyApp.Manager.SelNormeZas.GetAggregatedCurves());
            var aggregatedCurveData = gds.Count > 0 ? gds[0].AggregatedCurveData : null;
            if (aggregatedCurveData == null)
            {
                // The exception text comes from the first entry of the whole selection, which need
                // not be the item that would have been gds[0].
                if (MyApp.Manager.SelNormeZas.Count > 0 && MyApp.Manager.SelNormeZas[0].HasException)
                {
                    // The noted cell is the URI cell: right of the anchor in horizontal mode,
                    // below it otherwise. This matches where r1 is written on success.
                    ExcelExtensions.AddCellComment(options.DisplayMode == DisplayType.Horizontal 
                        ? range.Offset[0, 1] 
                        : range.Offset[1], MyApp.Manager.SelNormeZas[0].Exception);
                }

                // The cell is recorded in ExceptionCells whether or not a comment was added. This
                // is the only exit that returns true; every other path returns false.
                MyApp.Manager.ExceptionCells.Add(options.DisplayMode == DisplayType.Horizontal 
                    ? range.Offset[0, 1] 
                    : range.Offset[1]);
                return true;
            }
            var muri = new ModelUri(aggregatedCurveData.ModelUri);
            // When the hour text is not numeric, only its leading digits are kept, so "14H"
            // becomes 14. An hour with no leading digits makes Convert.ToInt32 throw, and because
            // this is outside the try block the exception reaches the caller.
            var hour = Convert.ToInt32(!Information.IsNumeric(muri.Hour) ? new string(muri.Hour.TakeWhile(char.IsNumber).ToArray()) : muri.Hour);
            // The timestamp keeps only the date part of OnDate plus that hour, with minutes and
            // seconds at zero. Every output row gets this same value.
            var d = new DateTime(muri.OnDate.Year, muri.OnDate.Month, muri.OnDate.Day, hour, 0, 0);

            // The point count comes from the Side array. Volume, Price and Type are read with the
            // same indexes, so each must be at least this long.
            var count = aggregatedCurveData.Side.Data.Length;
            try
            {
                PropertyTable pt = null;
                // Model properties are fetched only when a header is shown and the selected header
                // uses custom names. Otherwise pt stays null when passed to GetNormeZaProperties.
                if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                {
                    pt = MyApp.API.GetAllModelProperties(new StringCollection(gds[0].ModelUri));
                }

                if (options.DisplayMode == DisplayType.Horizontal)
                {
                    // The check requires range.Row + count + 1 to fit on the sheet. For example,
                    // an anchor in row 10 with 100 points needs row 111 to exist.
                    if (range.Row + count + 1 > range.Worksheet.Rows.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(149, range.Row + count + 1, range.Worksheet.Rows.Count), icon: TaskDialogIcon.Warning);
                        return false;
                    }

                    // A count-by-1 array lets all timestamps go into one column with a single
                    // Value2 assignment.
                    var values = new DateTime[count, 1];
                    for (var i = 0; i < count; i++)
                    {
                        values[i, 0] = d;
                    }

                    if (options.ClearContents)
                    {
                        // Clears five columns from the row below the anchor down to the sheet's
                        // last row, starting one column right of the anchor, where the data is
                        // written from Offset[1, 1].
                        range.Offset[1, 1].Resize[range.Worksheet.Rows.Count - range.Row, 5].ClearContents();
                    }

                    // The header cell sits above the URI cell, so it is skipped when the anchor is
                    // in row 1, where Offset[-1, 1] would leave the sheet.
                    if (range.Row != 1)
                    {
                        var rng = range.Offset[-1, 1];
                        if (options.ShowHeader)
                        {
	                        var link = string.Empty;
                            // link is filled by reference; when it is non-empty the header becomes
                            // a hyperlink. If the text is empty after dropping its first
                            // character, the link itself is used as the display text.
                            var propsText = GetNormeZaProperties(gds[0], pt, options.SelHeader, ref link, true);
                            if (!string.IsNullOrEmpty(link))
                            {
                                rng.Worksheet.Hyperlinks.Add(rng, link, Type.Missing, Type.Missing, propsText.Remove(0, 1) == string.Empty ? link : propsText);
                            }
                            else
                            {
                                rng.Value2 = propsText;
                            }
                        }
                        else
                        {
                            // With no header requested, only a leftover GdmHeader formula is
                            // cleared from the header cell; any other content stays.
                            if (rng.HasFormula && rng.Formula.ToString().IsFunction("GdmHeader"))
                            {
                                rng.ClearContents();
                            }
                        }
                    }
                    // The URI cell shows the first ExcelUri stored under this item's Tag. A
                    // missing key throws, and the catch below logs it.
                    var r1 = range.Offset[0, 1];
                    if (OfficeSettings.WrapText)
                    {
                        r1.WrapText = true;
                    }
                    r1.Value2 = excelUris[gds[0].Tag.ToString()][0].Uri;
                    AddInfoComment(gds[0], r1, false);
                    // The anchor cell shows the original range text when one is set, otherwise the
                    // current range string.
                    range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;
                    range.Offset[0, 2].Value2 = "Side";
                    range.Offset[0, 3].Value2 = "Volume";
                    range.Offset[0, 4].Value2 = "Price";
                    range.Offset[0, 5].Value2 = "Type";
                    // results has count rows and four columns, in the same order as the labels
                    // just written.
                    var results = new object[count, 4];

                    // i and j advance together, so each pass fills column i, and k always equals
                    // l. Side and Type hold numeric codes that are cast to their enums and written
                    // as member names; a code with no defined member prints as its number.
                    for (int i = 0, j = 0; j < 4; i++, j++)
                    {
                        int k = 0;
                        switch (j)
                        {
                            case 0:
                                for (var l = 0; l < count; l++)
                                {
                                    results[k, i] = ((AggregatedCurveSideKind)aggregatedCurveData.Side.Data[l]).ToString();
                                    k++;
                                }
                                break;
                            case 1:
                                for (var l = 0; l < count; l++)
                                {
                                    results[k, i] = aggregatedCurveData.Volume.Data[l];
                                    k++;
                                }
                                break;
                            case 2:
                                for (var l = 0; l < count; l++)
                                {
                                    results[k, i] = aggregatedCurveData.Price.Data[l];
                                    k++;
                                }
                                break;
                            case 3:
                                for (var l = 0; l < count; l++)
                                {
                                    results[k, i] = ((AggregatedCurveOrderType)aggregatedCurveData.Type.Data[l]).ToString();
                                    k++;
                                }
                                break;
                        }
                    }
                    // The timestamp column is widened so date-times show in full.
                    range.Offset[1, 1].EntireColumn.ColumnWidth = 18;
                    // The number format is applied before the values, so the DateTime array
                    // displays in the short date-time format.
                    range.Offset[1, 1].Resize[count].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                    range.Offset[1, 1].Resize[count].Value2 = values;

                    // The four value columns start two columns right of the anchor, next to the
                    // timestamp column and on the same rows.
                    PlaceValues(range.Offset[1, 2].Resize[count, 4], results);
                }
                else
                {
                    // In this layout points run across columns, so range.Column + count + 1 must
                    // fit within the sheet's column count.
                    if (range.Column + count + 1 > range.Worksheet.Columns.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(149, range.Column + count + 1, range.Worksheet.Columns.Count), icon: TaskDialogIcon.Warning);
                        return false;
                    }
                    // A 1-by-count array holds the timestamps as one row, the transposed form of
                    // the horizontal case.
                    var values = new DateTime[1, count];
                    for (var i = 0; i < count; i++)
                    {
                        values[0, i] = d;
                    }

                    if (options.ClearContents)
                    {
                        // Mirrors the horizontal clear, covering five rows from the row below the
                        // anchor to the right edge of the sheet.
                        range.Offset[1, 1].Resize[5, range.Worksheet.Columns.Count - range.Column].ClearContents();
                    }

                    // The header cell sits left of the URI cell here, so it is skipped when the
                    // anchor is in column 1.
                    if (range.Column != 1)
                    {
                        var rng = range.Offset[1, -1];
                        if (options.ShowHeader)
                        {
	                        var link = string.Empty;
                            var propsText = GetNormeZaProperties(gds[0], pt, options.SelHeader, ref link, true);
                            if (!string.IsNullOrEmpty(link))
                            {
                                rng.Worksheet.Hyperlinks.Add(rng, link, Type.Missing, Type.Missing, propsText.Remove(0, 1) == string.Empty ? link : propsText);
                            }
                            else
                            {
                                rng.Value2 = propsText;
                            }
                        }
                        else
                        {
                            if (rng.HasFormula && rng.Formula.ToString().IsFunction("GdmHeader"))
                            {
                                rng.ClearContents();
                            }
                        }
                    }
                    // The URI goes directly below the anchor, on the same row as the timestamps
                    // written further down.
                    var r1 = range.Offset[1, 0];
                    if (OfficeSettings.WrapText)
                    {
                        r1.WrapText = true;
                    }
                    r1.Value2 = excelUris[gds[0].Tag.ToString()][0].Uri;
                    AddInfoComment(gds[0], r1, false);

                    range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;
                    // The labels run down the anchor's column, two to five rows below it,
                    // alongside the value rows.
                    range.Offset[2, 0].Value2 = "Side";
                    range.Offset[3, 0].Value2 = "Volume";
                    range.Offset[4, 0].Value2 = "Price";
                    range.Offset[5, 0].Value2 = "Type";

                    // results is the horizontal table transposed: four rows (Side, Volume, Price,
                    // Type) by count columns.
                    var results = new object[4, count];

                    for (int i = 0, j = 0; j < 4; i++, j++)
                    {
                        int k = 0;
                        switch (j)
                        {
                            case 0:
                                for (var l = 0; l < count; l++)
                                {
                                    results[i, k] = ((AggregatedCurveSideKind)aggregatedCurveData.Side.Data[l]).ToString();
                                    k++;
                                }
                                break;
                            case 1:
                                for (var l = 0; l < count; l++)
                                {
                                    results[i, k] = aggregatedCurveData.Volume.Data[l];
                                    k++;
                                }
                                break;
                            case 2:
                                for (var l = 0; l < count; l++)
                                {
                                    results[i, k] = aggregatedCurveData.Price.Data[l];
                                    k++;
                                }
                                break;
                            case 3:
                                for (var l = 0; l < count; l++)
                                {
                                    results[i, k] = ((AggregatedCurveOrderType)aggregatedCurveData.Type.Data[l]).ToString();
                                    k++;
                                }
                                break;
                        }
                    }
                    range.Offset[1, 1].EntireRow.ColumnWidth = 18;
                    // Timestamps fill the row below the anchor, starting one column right, so each
                    // sits above its four values.
                    range.Offset[1, 1].Resize[1, count].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                    range.Offset[1, 1].Resize[1, count].Value2 = values;

                    // The value block starts two rows below the anchor, aligned with the labels in
                    // the anchor's column.
                    PlaceValues(range.Offset[2, 1].Resize[4, count], results);
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with no dialog, and the method still falls through
                // to return false.
                Logger.Add(LoggingLevel.Error, ex, "Error in loading aggregated curve data");
            }
            // Both a completed write and a logged error end here with false.
            return false;
        }

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="range">The range.</param>
        /// <param name="indexes">The indexes.</param>
        /// <param name="isVertical">if set to <c>true</c> [is vertical].</param>
        /// <param name="replaceValue">The replace value.</param>
        /// <returns>NormeZa.</returns>
        private static NormeZa RefreshCurveData(string uri, Range range, string[] indexes, bool isVertical, string replaceValue)
        {
            try
            {
                // A URI without an OnDate gets a note on the cell above the range, and null is
                // returned so callers skip the item.
                var modelUri = new ModelUri(uri);
                if (!modelUri.HasOnDate)
                {
                    ExcelExtensions.AddCellComment(range.Offset[-1].Resize[1, 1], ResModule.LoadResString(155));
                    return null;
                }

                // newValues has one row per cell along the range's orientation: column 0 holds the
                // index label and column 1 the cell value.
                object[,] newValues;
                long length;
                if (!isVertical)
                {
                    length = range.Columns.Count;
                    newValues = new object[range.Columns.Count, 2];
                }
                else
                {
                    length = range.Rows.Count;
                    newValues = new object[range.Rows.Count, 2];
                }
                object[,] dataValues;
                // A single-cell range returns a scalar from Value2 rather than an array. The
                // scalar is placed at [1, 1] so the 1-based reads below work for both shapes.
                if (length == 1)
                {
                    dataValues = new object[2, 2];
                    dataValues[1, 1] = range.Value2;
                }
                else
                {
                    dataValues = (object[,])range.Value2;
                }

                // indexes must not be longer than the range, or this throws into the catch.
                // SaveVerticalCurveData sizes the range to its index count for this reason.
                for (int i = 0; i < indexes.Length; i++)
                {
                    newValues[i, 0] = indexes[i];
                }

                // Null cells stay null. Error values, blank text, and text equal to replaceValue
                // after trimming are also stored as null; for example, with replaceValue "N/A" a
                // cell " N/A " counts as empty.
                for (int i = 0; i < length; i++)
                {
                    var data = !isVertical ? dataValues[1, i + 1] : dataValues[i + 1, 1];
                    if (data != null)
                    {
                        var stringData = data.ToString().Trim();
                        if (Information.IsError(data) || stringData.Equals(string.Empty) || stringData == replaceValue)
                        {
                            newValues[i, 1] = null;
                        }
                        else
                        {
                            newValues[i, 1] = data;
                        }
                    }
                }

                // ModifiedReason is dropped so it is not part of the URI handed to
                // SetValuesToCurveData.
                modelUri.RemoveParameter("ModifiedReason");

                return SetValuesToCurveData(modelUri.GetUri(), indexes, newValues);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown, and null makes the caller skip this item.
                Logger.Add(LoggingLevel.Error, ex, "Error in refreshing curve data");
                TaskDialog.Show("Refresh Data", ResModule.LoadResString(241), ex, icon: TaskDialogIcon.SecurityError);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds series data from the column under each sheet URI key. A key is used only if its
        /// version or profile URI prefixes a validated URI and its BaseType is a series; accepted
        /// items are saved together. Returns the API exception after saving, or null when nothing
        /// qualified, the save succeeded, or an error was caught.
        /// </summary>
        private static ExceptionEventArgs SaveVerticalCurveSeriesData(Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> uriIndexes, string rangeUri, DateTime[] indexes, bool overWrite, int valuesCount, SelectDataOptions options, string modifiedReason = "")
        {
            var normeZas = new NormeZas();
            // baseExists is never updated here, so the ModifiedReason branch below is never taken.
            // The reason is passed to SetCurveNormeZas instead.
            var baseExists = TriState.Default;
            // Key order sets i, and validatedUris[i] is read for alias keys, so validatedUris must
            // follow the same order as the dictionary keys.
            var cdatas = new StringCollection(uriIndexes.Keys.ToArray());
            try
            {
                var vuris = new StringCollection();
                for (var i = 0; i < cdatas.Count; i++)
                {
                    var modelUri = UriBase.IsAliasUri(cdatas[i]) ? new ModelUri(validatedUris[i]) : new ModelUri(cdatas[i]);
                    // The first of the key's cell indexes picks its column; values are read from
                    // column uriIndex + 1 right of the range, starting one row below.
                    var uriIndex = GetAllUriIndexes(uriIndexes[cdatas[i]])[0];
                    if (OfficeSettings.ShowSaveDialog && baseExists == TriState.True)
                    {
                        modelUri.SetParameter("ModifiedReason", modifiedReason);
                    }

                    // The version URI is preferred when a validated URI starts with it; otherwise
                    // the profile URI is tried. If neither matches, the key is skipped.
                    var uri = modelUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(modelUri.GetVersionUri(), true)
                                ? modelUri.GetVersionUri()
                                : modelUri.GetProfileUri();
                    if (uri == null || !validatedUris.ContainsStartingWith(uri, true))
                    {
                        continue;
                    }

                    // For a plain key, the base model is the first validated URI starting with
                    // that prefix; for an alias, it is the key itself.
                    var baseModel = !UriBase.IsAliasUri(cdatas[i]) ? new ModelUri(validatedUris.StartingWith(uri, true).First()) : new ModelUri(cdatas[i]);
                    BaseType baseType;

                    // For an alias, modelUri is pointed at the base model's URI and then given
                    // back the alias's own parameters. A missing BaseType defaults to
                    // NumericSeries for aliases and to Collection for plain keys.
                    if (UriBase.IsAliasUri(cdatas[i]))
                    {
                        uri = modelUri.GetUri();
                        modelUri.SetUri(baseModel.GetUri());
                        modelUri.SetParameters(new ModelUri(uri).GetParameters());
                        baseType = modelUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), modelUri.GetParameter("BaseType")) : BaseType.NumericSeries;
                    }
                    else
                    {
                        baseType = baseModel.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), baseModel.GetParameter("BaseType")) : BaseType.Collection;
                    }
                    if (!baseType.IsSeries())
                    {
                        continue;
                    }

                    // valuesCount rows are read from that column and matched to indexes by
                    // RefreshVerticalNormeZa.
                    var curveSeries = RefreshVerticalNormeZa(rangeUri, range.Offset[1, uriIndex + 1].Resize[valuesCount, 1], indexes, baseType, overWrite, false, options.ReplaceValue);

                    if (curveSeries == null)
                    {
                        continue;
                    }

                    normeZas.Add(curveSeries);
                    vuris.Add(modelUri.GetUri());
                }

                // When no key qualified, no save call is made.
                if (normeZas.Count == 0)
                {
                    return null;
                }

                SetCurveNormeZas(modifiedReason, normeZas, vuris);
                // The save reports failure through MyApp.API state rather than a return value, so
                // it is read right after the call.
                return MyApp.API.HasException ? MyApp.API.Exception : null;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error in saving vertical curve series data");
                // Caught errors are shown here, and null is returned.
                TaskDialog.Show("Refresh Data", ResModule.LoadResString(151, string.Empty), ex, icon: TaskDialogIcon.SecurityError);
            }
            return null;
        }

        /// <summary>
        /// Saves the vertical curve data.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="validatedUris">The validated URIS.</param>
        /// <param name="excelUris">Type of the excel URIS.</param>
        private static void SaveVerticalCurveData(Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            var rangeUri = string.Empty;
            var normeZas = new NormeZas();
            var baseExists = TriState.Default;
            var modifiedReason = string.Empty;
            var cdatas = new StringCollection(excelUris.Keys.ToArray());
            // Without URI keys there is nothing to save.
            if (cdatas.Count == 0)
            {
                return;
            }
            var rows = range.CurrentRegion.Rows;
            // temp counts region rows from the region's top down to the anchor row, inclusive. For
            // example, a region starting in row 3 with the anchor in row 5 gives temp 3. If no
            // region rows remain below the anchor, nothing is saved.
            var temp = range.Row - range.CurrentRegion.Resize[1].Row + 1;
            if (rows.Rows.Count - temp == 0)
            {
                return;
            }

            // rows now covers only the region rows below the anchor.
            rows = rows.Resize[rows.Rows.Count - temp, rows.Columns.Count];
            rows = rows.Offset[temp];

            // s takes the displayed text of each cell below the anchor as the index labels. Empty
            // texts are then dropped, so s can be shorter than rows.
            var s = new string[rows.Rows.Count];
            for (var i = 1; i <= rows.Rows.Count; i++)
            {
                var uri = range.Offset[i].Text;
                s[i - 1] = uri.ToString();
            }
            s = s.Where(val => !string.IsNullOrEmpty(val)).ToArray();

            // The save-reason prompt runs before any work; TriState.False cancels the whole save.
            if (OfficeSettings.ShowSaveDialog)
            {
                baseExists = MyApp.Manager.ShowSaveReason(ref modifiedReason);
                if (baseExists == TriState.False)
                {
                    return;
                }
            }

            try
            {
                AddNewGDToCollection(cdatas, rangeUri, true);
                var validUris = new StringCollection();
                FindMax(excelUris);
                for (var i = 0; i < cdatas.Count; i++)
                {
                    var modelUri = UriBase.IsAliasUri(cdatas[i]) ? new ModelUri(validatedUris[i]) : new ModelUri(cdatas[i]);
                    var uriIndex = GetAllUriIndexes(excelUris[cdatas[i]])[0];
                    if (OfficeSettings.ShowSaveDialog && baseExists == TriState.True)
                    {
                        modelUri.SetParameter("ModifiedReason", modifiedReason);
                    }

                    // Items without a version URI get a note on their URI cell and are skipped.
                    if (modelUri.GetVersionUri() == null)
                    {
                        ExcelExtensions.AddCellComment(range.Offset[0, uriIndex + 1], ResModule.LoadResString(156));
                        continue;
                    }

                    // Keys whose version URI and profile URI both fail to prefix any validated URI
                    // are skipped without a note.
                    if (!validatedUris.ContainsStartingWith(modelUri.GetVersionUri(), true) && 
                        (modelUri.GetProfileUri() == null || !validatedUris.ContainsStartingWith(modelUri.GetProfileUri(), true)))
                    {
                        continue;
                    }

                    // Keys that are not model or alias URIs, dated copies, and URIs with a
                    // Conversion parameter are rejected with a note on their URI cell.
                    if (!UriBase.IsModelOrAliasUri(cdatas[i]) || modelUri.IsDatedCopy || modelUri.HasParameter("Conversion"))
                    {
                        ExcelExtensions.AddCellComment(range.Offset[0, uriIndex + 1], ResModule.LoadResString(153));
                        continue;
                    }


                    var u = modelUri.GetUri();
                    // The value range starts one row below the URI cell and is s.Length tall. It
                    // lines up with s only when no blank index cells were dropped above.
                    var actual = RefreshCurveData(u, range.Offset[1, uriIndex + 1].Resize[s.Length, 1], s, true, options.ReplaceValue);

                    if (actual == null)
                    {
                        continue;
                    }

                    normeZas.Add(actual);
                    validUris.Add(u);
                }

                // When no item was rebuilt, an information dialog is shown and nothing is saved.
                if (normeZas.Count == 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(133) + ResModule.LoadResString(242), icon: TaskDialogIcon.Information);
                    return;
                }

                // When some keys were skipped, the user is told, and the remaining items are still
                // saved.
                if (normeZas.Count != cdatas.Count)
                {
                    TaskDialog.Show(ResModule.LoadResString(140), icon: TaskDialogIcon.Information);
                }

                if (normeZas.Count == 0)
                {
                    return;
                }

                // All accepted items are saved in one call; an API exception shows a stop dialog,
                // otherwise a success message follows.
                SetCurveNormeZas(modifiedReason, normeZas, validUris);
                if (MyApp.API.HasException)
                {
                    TaskDialog.Show(ResModule.LoadResString(151, string.Empty), MyApp.API.Exception, icon: TaskDialogIcon.Stop);
                    return;
                }

                TaskDialog.Show(ResModule.LoadResString(113), icon: TaskDialogIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception in the loop or save is logged and shown in a dialog.
                Logger.Add(LoggingLevel.Error, ex, "Error in saving vertical curve data");
                TaskDialog.Show("Refresh Data", ResModule.LoadResString(151, string.Empty), ex, icon: TaskDialogIcon.SecurityError);
            }

        }
    }
}
