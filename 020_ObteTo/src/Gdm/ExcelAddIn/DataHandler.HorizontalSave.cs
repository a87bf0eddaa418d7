/*
 * Saves a horizontally laid-out block of worksheet data back to the data service. Uris read from
 * the selected range are narrowed in stages: write permission, matching full uris, validation and
 * base-type lookup. Each stage after the first ends with a dialog when it comes out empty. The
 * first valid uri's base type, or the options, picks a separate saver for vectors, curves,
 * structures, options or sparse series. All other data takes the time-series path here, which
 * reads header dates, builds a range uri, saves curve series and plain series, and reports one
 * result dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;

using Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        /// <summary>
        /// The range is treated as the uri cell. Its own value is read as a range uri or keyword,
        /// the cell to its right as a start date, and the header cells further right as observation
        /// dates.
        /// </summary>
        public static void ProcessHorizontalDataForSaving(Range range, SelectDataOptions options)
        {
            // sRange is built from the sheet, the stored series range or the calendar. sReason is
            // filled by the save-reason dialog, and sideSeriesFlag becomes true only when the uri
            // cell holds an explicit range uri.
            var sRange = string.Empty;
            var sReason = string.Empty;
            var sideSeriesFlag = false;
            StringCollection modelUris = null;
            var exceptionArgs = (ExceptionEventArgs)null;

            // GetUris maps each uri to its cells. Only the keys become the uri list, and the
            // dictionary is handed to the savers so they can find each uri's data.
            var uriRanges = GetUris(range, DisplayType.Horizontal);
            var uris = new StringCollection(uriRanges.Keys.ToArray());
            if (uris.Count == 0)
            {
                return;
            }

            // Intraday display modes are turned away with an information dialog before any
            // permission or validation call is made.
            if (options.DisplayMode == DisplayType.IntradayHourly || options.DisplayMode == DisplayType.IntradayHalfHourly)
            {
                TaskDialog.Show(ResModule.LoadResString(232), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            // Write permission is checked on the model-info form of the uris. If none pass, the
            // error dialog lists every requested uri, one per line.
            var finalUris = MyApp.API.PolicyControl.FilterUris(ModelUri.GetModelInfoUris(uris), Permission.Write).ToArray();

            if (finalUris.Length == 0)
            {
                ErrorDialog.Show(GenericError.UpdateDenied, uris.ToString(Environment.NewLine), TaskDialogIcon.None, TaskDialogButton.OK);
                return;
            }

            var getModelUris = new StringCollection();
            // Maps each permitted model-info uri back to the full uris that start with it, so uris
            // whose model info lacked permission drop out here.
            foreach (var modelInfoUri in finalUris)
            {
                getModelUris.AddRange(
                    uris.StartingWith(modelInfoUri, true));
            }

            var validUris = MyApp.API.ValidateUris(UriBase.GetModelUris(getModelUris), ValidationCriteriaOption.None);

            if (validUris.Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            var baseTypes = GetBaseTypes(validUris);

            if (baseTypes.Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            // Only the first base type chooses the branch, so a mixed selection is routed by
            // baseTypes[0]. A matching options.Type can also force a branch.
            var BaseTypeAttrib = GetBaseTypeAttribute(baseTypes[0]);

            if (BaseTypeAttrib == BaseTypeAttribute.Vector ||
                options.Type == BaseTypeAttribute.Vector)
            {
                SaveHorizontalVectors(range, validUris, uriRanges, options);
            }
            else if (baseTypes[0] == BaseType.Curve ||
                     options.Type == BaseTypeAttribute.Curve)
            {
                // Curves are saved only for index or tenor layouts. Delivery dates get information
                // dialog 134, and any other CurveIndexes value ends the method with nothing saved
                // or shown.
                if (options.CurveIndexes == CurveIndexesOption.CurveIndex ||
                    options.CurveIndexes == CurveIndexesOption.RelativeTenors ||
                    options.CurveIndexes == CurveIndexesOption.AbsoluteTenors)
                {
                    SaveHorizontalCurveData(range, validUris, uriRanges, options);
                }
                else if (options.CurveIndexes == CurveIndexesOption.DeliveryDates)
                {
                    TaskDialog.Show(ResModule.LoadResString(134), TaskDialogIcon.Information, TaskDialogButton.OK);
                }
            }
            else if (baseTypes[0] == BaseType.Structure ||
                     baseTypes[0] == BaseType.StructuredSeries ||
                     options.Type == BaseTypeAttribute.Structure)
            {
                // Structure and options data start one row below the uri row, and only the first
                // valid uri is passed.
                range = range.Offset[1];
                SaveHorizontalStructureData(range, validUris[0], baseTypes[0]);
            }
            else if (baseTypes[0] == BaseType.Option ||
                     options.Type == BaseTypeAttribute.Structure)
            {
                // Offset by one row, as in the structure branch, and only the first valid uri is
                // saved.
                range = range.Offset[1];
                SaveHorizontalOptionsData(range, validUris[0]);
            }
            else if (BaseTypeAttrib == BaseTypeAttribute.Sparse)
            {
                // The sparse saver receives the uri-to-cell map and the valid uris but not the
                // options.
                SaveHorizontalSparseSeriesData(range, uriRanges, validUris);
            }
            else
            {
                try
                {
                    // side series does not support vector or collection of vector
                    if (baseTypes.Contains(BaseType.CurveNumericSeries) || baseTypes.Contains(BaseType.CurvePriceSeries))
                    {
                        // Splits the valid uris. Series-attribute uris become the new validUris
                        // for the plain save, curve numeric and price series go to modelUris, and
                        // uris of any other base type are dropped from both.
                        modelUris = new StringCollection();
                        var removedUris = new StringCollection();

                        foreach (var validUri in validUris)
                        {
                            var sUri = new ModelUri(validUri);
                            // A missing or unrecognised BaseType parameter makes Enum.Parse throw,
                            // which the catch at the end logs without a dialog.
                            var bt = (BaseType)System.Enum.Parse(typeof(BaseType), sUri.GetParameter("BaseType"));
                            if (GetBaseTypeAttribute(bt) == BaseTypeAttribute.Series)
                            {
                                removedUris.Add(sUri.GetUri());
                            }
                            else if (bt == BaseType.CurveNumericSeries ||
                                     bt == BaseType.CurvePriceSeries)
                            {
                                modelUris.Add(sUri.GetUri());
                            }
                        }

                        validUris = removedUris;
                    }

                    // Checking For Time Series
                    var Range = range.CurrentRegion.Columns;

                    // DateCol is the uri cell's 1-based position in its current region. Example:
                    // region starts in column 2 and the uri cell is in column 4, so DateCol = 4 -
                    // 2 + 1 = 3.
                    var DateCol = range.Column - range.CurrentRegion.Resize[1, 1].Column + 1;

                    // With no columns to the right of the uri cell within the region, there are no
                    // dates or values to save.
                    if (Range.Columns.Count - DateCol == 0)
                    {
                        return;
                    }

                    // Narrows Range to the columns right of the uri cell. Example: a 10-column
                    // region starting in column 2 with DateCol 3 becomes 7 columns starting in
                    // column 5. Its column count is later passed to both savers.
                    Range = Range.Resize[Range.Rows.Count, Range.Columns.Count - DateCol];
                    Range = Range.Offset[0, DateCol];

                    var IsValidDate = true;
                    var DateRangeSelected = true;
                    var selectedDates = new DateTime[Range.Columns.Count];
                    for (var i = 1; i <= Range.Columns.Count; i++)
                    {
                        // Header cells are read through range.Offset, one column at a time to the
                        // right of the uri cell. Range only supplies the count.
                        var value = range.Offset[0, i].Text;

                        if (CultureInfo.CurrentCulture.Name.Equals("en-US") && value.ToString().Contains("tt"))
                        {
                            // Under en-US, a literal "tt" left in the displayed text is removed so
                            // the date check can parse it.
                            value = value.ToString().Replace("tt", string.Empty).TrimEnd();
                        }

                        if (ObteTo.Gdm.Core.Information.IsDate(value))
                        {
                            selectedDates[i - 1] = Convert.ToDateTime(value);
                        }
                        else
                        {
                            // A non-date in the first header column aborts the save. A later one
                            // asks whether to go on. On Yes the dates are discarded and
                            // IsValidDate is cleared, which affects the calendar and the range
                            // built below.
                            if (i == 1)
                            {
                                TaskDialog.Show(ResModule.LoadResString(136), TaskDialogIcon.Warning, TaskDialogButton.OK);
                                return;
                            }

                            if (TaskDialog.Show(ResModule.LoadResString(137), TaskDialogIcon.Warning, TaskDialogButton.YesNo) != TaskDialogButton.Yes)
                            {
                                return;
                            }

                            selectedDates = new DateTime[0];
                            IsValidDate = false;
                            break;
                        }
                    }

                    // Excel Save Reason Dialog
                    if (OfficeSettings.ShowSaveDialog &&
                        MyApp.Manager.ShowSaveReason(ref sReason) == TriState.False)
                    {
                        return;
                    }

                    // UriRange
                    var dateCell = range.Offset[0, 1];
                    // fromdate stays DateTime.MinValue to mean "no start date". Otherwise it comes
                    // from an Excel serial number through FromOADate or from parsed date text.
                    var fromdate = DateTime.MinValue;

                    if (dateCell.Value2 != null)
                    {
                        var vvalue = dateCell.Value2;

                        if (vvalue is double)
                        {
                            fromdate = DateTime.FromOADate((double)vvalue);
                        }
                        else if (ObteTo.Gdm.Core.Information.IsDate(vvalue))
                        {
                            fromdate = Convert.ToDateTime(vvalue);
                        }
                    }

                    var value2 = range.Value2?.ToString().Trim() ?? string.Empty;

                    if (!string.IsNullOrEmpty(value2) && RangeUri.IsRangeUri(value2) && !value2.StartsWith("range://default", StringComparison.OrdinalIgnoreCase))
                    {
                        var rangeUri = new RangeUri();
                        rangeUri.SetUri(value2);

                        if (!rangeUri.IsValid)
                        {
                            return;
                        }

                        if (!rangeUri.HasFromDate && fromdate == DateTime.MinValue)
                        {
                            TaskDialog.Show(ResModule.LoadResString(236), TaskDialogIcon.Warning, TaskDialogButton.OK);
                            return;
                        }

                        sRange = rangeUri.Uri;

                        // A range uri without its own from date gets the start-date cell appended
                        // in dd-MM-yyyy HH:mm:ss form.
                        if (!rangeUri.HasFromDate)
                        {
                            sRange = string.Format("{0}/{1:dd-MM-yyyy HH:mm:ss}", rangeUri.Uri, fromdate);
                        }

                        sideSeriesFlag = true;
                    }
                    else
                    {
                        if (range.Value2 != null)
                        {
                            // Curve-layout keyword rows end the method without a message.
                            if (range.Value2.ToString().StartsWith("Tenors", StringComparison.OrdinalIgnoreCase) ||
                                range.Value2.ToString().StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase) ||
                                range.Value2.ToString().StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase) ||
                                range.Value2.ToString().StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase))
                            {
                                return;
                            }
                        }

                        if (range.Value2 == null && fromdate == DateTime.MinValue)
                        {
                            TaskDialog.Show(ResModule.LoadResString(236), TaskDialogIcon.Warning, TaskDialogButton.OK);
                            return;
                        }

                        // The stored range is looked up for uris[0], the first uri of the whole
                        // selection, not the first valid one.
                        var normeza = MyApp.API.GetNormeZas(new StringCollection() { uris[0] })[0];

                        if (normeza != null && !normeza.HasException)
                        {
                            sRange = normeza.RangeUri;
                        }

                        //Use Calender when RangeUri is not set
                        if (normeza == null || normeza.HasException || normeza.BaseType == BaseType.Numeric)
                        {
                            if (MyApp.Manager.ShowCalendar(IsValidDate, sRange) == DialogResult.OK)
                            {
                                sRange = MyApp.Manager.SelDataOptions.Range;
                                DateRangeSelected = MyApp.Manager.SelOverWrite;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (normeza.BaseType != BaseType.Numeric)
                        {
                            DateRangeSelected = true;
                        }

                        // When the header dates were discarded but a start date exists, an
                        // open-ended series range starting at fromdate is built. Otherwise
                        // BuildRangeUri rewrites sRange from the header dates, and an empty result
                        // stops the save.
                        if (selectedDates.Length == 0 && fromdate != DateTime.MinValue)
                        {
                            sRange = new RangeUri(sRange, RangeKind.Series)
                            {
                                FromDate = fromdate,
                                To = null
                            }.GetUri();
                        }
                        else
                        {
                            BuildRangeUri(ref sRange, selectedDates);
                        }

                        if (sRange == string.Empty)
                        {
                            return;
                        }
                    }

                    // Applied to every range, whether it came from the sheet, the stored range or
                    // the calendar.
                    if (OfficeSettings.SaveTimezone != (int)ExcelTimezone.None)
                    {
                        sRange = AppendTimezone(sRange, OfficeSettings.SaveTimezone).GetUri();
                    }

                    //Curve Series
                    if (modelUris != null && modelUris.Count > 0)
                    {
                        // When both curve series and plain series are present, an error from the
                        // first save is kept, so it is reported even if the second save succeeds.
                        exceptionArgs = SaveHorizontalCurveSeriesData(range, modelUris, uriRanges, sRange, selectedDates, DateRangeSelected, Range.Columns.Count, options, sReason);
                    }

                    // NO VALIDATION REQUIRED FOR SIDE SERIES
                    if (validUris.Count > 0)
                    {
                        var seriesArgs = SaveHorizontalNormeZa(range, validUris, uriRanges, sRange, selectedDates, sideSeriesFlag, DateRangeSelected, Range.Columns.Count, options, sReason);
                        // The plain-series result only fills exceptionArgs when the curve-series
                        // save reported nothing.
                        exceptionArgs = exceptionArgs ?? seriesArgs;
                    }

                    // A missing observed range, or a message starting with resource string 133,
                    // gets message 112. Any other error gets message 151, and no error gets the
                    // success message 113.
                    if (exceptionArgs != null && exceptionArgs.Message.StartsWith("Range Observed not set", true, CultureInfo.CurrentCulture))
                    {
                        var ruri = new RangeUri();
                        ruri.SetUri(sRange);

                        TaskDialog.Show("Excel Range", ResModule.LoadResString(112), exceptionArgs, TaskDialogIcon.SecurityError, TaskDialogButton.OK);
                    }
                    else if (exceptionArgs != null && exceptionArgs.Message.StartsWith(ResModule.LoadResString(133), StringComparison.OrdinalIgnoreCase))
                    {
                        TaskDialog.Show("Excel Range", ResModule.LoadResString(112), exceptionArgs, TaskDialogIcon.SecurityError, TaskDialogButton.OK);
                    }
                    else if (exceptionArgs != null)
                    {
                        TaskDialog.Show("Excel Range", ResModule.LoadResString(151, new object[] { string.Empty }), exceptionArgs, TaskDialogIcon.SecurityError, TaskDialogButton.OK);
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information, TaskDialogButton.OK);
                    }
                }
                catch (Exception ex)
                {
                    // Only the time-series path is inside this try. Its exceptions are logged and
                    // no dialog is shown, while the other branches let exceptions propagate to the
                    // caller.
                    Logger.Add(LoggingLevel.Error, ex, "Error while processing horizontal data for saving");
                }
            }
        }
    }
}
