/*
 * Reads a vertical block of worksheet cells and saves it through the add-in API. The block is a
 * header cell with data rows under it. ProcessVerticalDataForSaving gathers the selection's URIs,
 * keeps the writable and valid ones, reads their base types and hands the range to a type-specific
 * saver. For plain series it reads date indexes from the header column, builds a range URI from
 * the header cell or a calendar dialog, and runs the series savers, reporting the outcome in one
 * dialog. The remaining helpers fill NormeZa containers, read a header into SelectDataOptions,
 * write arrays back to cells and count or collect URI indexes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Interop.Excel;
using ObteTo.DataLibrary;
using Ixbetia.WinACL;
using Range = Microsoft.Office.Interop.Excel.Range;
using XL = Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// A handler class for data operations
    /// </summary>
    internal static partial class DataHandler
    {
        /// <summary>
        /// Process Vertical data for saving
        /// </summary>
        /// <param name="range"></param>
        /// <param name="options"></param>
        public static void ProcessVerticalDataForSaving(Range range, SelectDataOptions options)
        {
            // These locals are set by different branches further down and read only at the end of
            // the generic series path, so they are declared once here.
            string rangeUri = string.Empty;
            IEnumerable<string> accessibleUris = new string[0];
            string saveOperation = string.Empty;
            bool isRangeUri = false;
            // Stays null unless curve numeric or price series URIs are found; the save step tests
            // it before calling the curve series saver.
            StringCollection rangeUris = null;
            // Holds the error returned by the series savers; null after both run means no error
            // was reported.
            ExceptionEventArgs ex = null;

            var excelUris = GetUris(range, DisplayType.Vertical);
            // Built from the keys of the map returned by GetUris; the map itself is passed on to
            // the savers that need the cell positions of each URI.
            var uris = new StringCollection(excelUris.Keys.ToArray());

            // An empty selection ends the call without any dialog.
            if (uris.Count == 0)
                return;

            // The write check runs only when model info URIs exist. With none, accessibleUris
            // stays empty, so no URI is collected below and the validation at the next step gets
            // an empty collection.
            if(ModelUri.GetModelInfoUris(uris).Any())
            {
                accessibleUris = MyApp.API.PolicyControl.FilterUris(ModelUri.GetModelInfoUris(uris), Permission.Write);

                if (!accessibleUris.Any())
                {
                    // The dialog lists every URI in the selection, one per line, not only the ones
                    // that were refused.
                    ErrorDialog.Show(GenericError.UpdateDenied, uris.ToString(Environment.NewLine));
                    return;
                }
            }

            StringCollection accessibleModelUris = new StringCollection();
            // Each writable model info URI acts as a filter over the whole selection, adding every
            // selected URI that StartingWith returns for it.
            foreach (var item in accessibleUris)
                accessibleModelUris.AddRange(uris.StartingWith(item));
            // Only URIs that pass validation take part in the rest of the save; an empty result
            // shows a message and stops.
            StringCollection possibleUris = MyApp.API.ValidateUris(UriBase.GetModelUris(accessibleModelUris), ValidationCriteriaOption.None);

            if (possibleUris.Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(133),TaskDialogIcon.Application, TaskDialogButton.Ok);
                return;
            }

            var baseTypes = GetBaseTypes(possibleUris);
            if (baseTypes.Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Application, TaskDialogButton.Ok);
                return;
            }

            // The attribute comes from the first base type only, while the Matrix and Cube tests
            // below scan the whole list, so one Matrix or Cube entry anywhere stops the save.
            var typeAttribute = GetBaseTypeAttribute(baseTypes[0]);
            if (baseTypes.IndexOf(BaseType.Matrix) != -1)
            {
                TaskDialog.Show(ResModule.LoadResString(237), TaskDialogIcon.Application, TaskDialogButton.Ok);
                return;
            }
            
            if (baseTypes.IndexOf(BaseType.Cube) != -1)
            {
                TaskDialog.Show(ResModule.LoadResString(238), TaskDialogIcon.Application, TaskDialogButton.Ok);
                return;
            }

            if (baseTypes.IndexOf(BaseType.Cube) != -1)
            {
                TaskDialog.Show(ResModule.LoadResString(239), TaskDialogIcon.Application, TaskDialogButton.Ok);
                return;
            }
            
            // Branches are tried in order and the first match wins; each one accepts either the
            // detected type or the type requested in options, so a requested Collection sends even
            // a detected curve to the vector saver.
            if (typeAttribute == BaseTypeAttribute.Collection || options.Type == BaseTypeAttribute.Collection)
            {
                SaveVerticalVectors(range,possibleUris, excelUris, options);
            }
            else if (typeAttribute == BaseTypeAttribute.Matrix || options.Type == BaseTypeAttribute.Matrix)
            {
                // For matrix, structure and option data, the range moves one column right of the
                // header before saving, and only the first valid URI is used.
                range = range.Offset[0, 1];
                SaveMatrixData(range, possibleUris[0]);
            }
            else if (baseTypes[0] == BaseType.Curve || options.Type == BaseTypeAttribute.Curve)
            {
                // Only Default, RelativeTenors and AbsoluteTenors reach the curve saver;
                // DeliveryDates shows a message, and any other CurveIndexes value leaves the
                // method without saving or a dialog.
                if (options.CurveIndexes == CurveIndexesOption.Default || options.CurveIndexes == CurveIndexesOption.RelativeTenors || options.CurveIndexes == CurveIndexesOption.AbsoluteTenors)
                {
                    SaveVerticalCurveData(range, possibleUris, excelUris, options);
                }
                else if (options.CurveIndexes == CurveIndexesOption.DeliveryDates)
                {
                    TaskDialog.Show(ResModule.LoadResString(134), TaskDialogIcon.Application, TaskDialogButton.Ok);
                    return;
                }
            }
            else if (baseTypes[0] == BaseType.Structure || options.Type == BaseTypeAttribute.Structure)
            {
                range = range.Offset[0, 1];
                SaveVerticalStructureData(range, possibleUris[0], baseTypes[0]);
            }
            else if (baseTypes[0] == BaseType.Option || options.Type == BaseTypeAttribute.Structure)
            {
                range = range.Offset[0, 1];
                SaveVerticalOptionsData(range, possibleUris[0]);
            }
            else if (typeAttribute == BaseTypeAttribute.Sparse)
            {
                // Sparse series get the URI map and the valid URIs but no range URI, unlike the
                // generic series path that follows.
                SaveVerticalSparseSeriesData(range, excelUris, possibleUris);
            }
            else
            {
                // Generic series path. Any exception thrown here is only logged, so the user sees
                // no dialog for it.
                try
                {
                    // When curve series types are present, the valid URIs are split:
                    // Cube-attribute URIs stay in possibleUris and curve numeric or price series
                    // go to rangeUris. Any other type is dropped from both. Example: {cube A,
                    // curve series B, numeric series C} gives possibleUris {A} and rangeUris {B}.
                    if (baseTypes.Contains(BaseType.CurveNumericSeries) || baseTypes.Contains(BaseType.CurvePriceSeries))
                    {
                        rangeUris = new StringCollection();
                        StringCollection tempUris = new StringCollection();
                        foreach (string uri in possibleUris)
                        {
                            ModelUri temp = new ModelUri(uri);
                            // Enum.Parse throws if the URI's BaseType parameter is not a BaseType
                            // name; the catch below logs that and the save is abandoned.
                            BaseType curType = (BaseType)Enum.Parse(typeof(BaseType), temp.GetParameter("BaseType"));
                            if (GetBaseTypeAttribute(curType) == BaseTypeAttribute.Cube)
                                tempUris.Add(temp.GetUri());
                            else if (curType == BaseType.CurveNumericSeries || curType == BaseType.CurvePriceSeries)
                                rangeUris.Add(temp.GetUri());
                        }
                        possibleUris = tempUris;
                    }

                    Range dataRange = range.CurrentRegion.Rows;
                    // 1-based position of the header row inside the current region. Example:
                    // region rows 3 to 12 and header on row 5 give currentIndex 3. The resize
                    // leaves 10 - 3 = 7 rows, and the offset moves the block's top from row 3 to
                    // row 6, covering rows 6 to 12.
                    int currentIndex = (range.Row - range.CurrentRegion.Resize[1, 1].Row + 1);
                    // A header on the last row of the region leaves no data rows, and the call
                    // ends silently.
                    if (dataRange.Rows.Count - currentIndex == 0)
                        return;
                    dataRange = dataRange.Resize[dataRange.Rows.Count - currentIndex, dataRange.Columns.Count];
                    dataRange = dataRange.Offset[currentIndex, 0];

                    bool allowOverWrite = true;

                    //--> validate indexes
                    
                    bool hasDate = true;
                    bool isDateColumn = true;
                    // One slot per data row. The dates are read only from the header's own column,
                    // with row i being the i-th cell below the header.
                    DateTime[] indexes = new DateTime[dataRange.Rows.Count];
                    for (int i = 1; i <= dataRange.Rows.Count; i++)
                    {
                        // Text is the cell's displayed text, so the number format shown in the
                        // sheet is what gets tested as a date.
                        var val = range.Offset[i, 0].Text;

                        // Under en-US culture, literal "tt" text is removed and trailing spaces
                        // trimmed before the date test.
                        if (CultureInfo.CurrentCulture.Name.Equals("en-US") && val.ToString().Contains("tt"))
                            val = val.ToString().Replace("tt", string.Empty).TrimEnd();


                        if (Information.IsDate(val))
                        {
                            indexes[i - 1] = Convert.ToDateTime(val);
                        }
                        else
                        {

                            // A non-date first row is an error. A non-date later row asks the
                            // user, and Yes drops every date read so far. Example: dates in rows 1
                            // to 4 and text in row 5, answered Yes, leave indexes empty and
                            // hasDate false, and the save goes on without indexes.
                            if (i == 1)
                            {
                                TaskDialog.Show(ResModule.LoadResString(136), TaskDialogIcon.Error, TaskDialogButton.Ok);
                                return;
                            }
                            if (TaskDialog.Show(ResModule.LoadResString(137), TaskDialogIcon.Error, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                                return;
                            indexes = new DateTime[0];
                            hasDate = false;
                            break;
                        }
                    } //--> validate indexes
                    //--> save options and rangeuri

                    if (OfficeSettings.ShowSaveDialog)
                    {
                        // ShowSaveReason fills saveOperation by reference; a Default result ends
                        // the call without saving.
                        if (MyApp.Manager.ShowSaveReason(ref saveOperation) == TriState.Default)
                            return;
                    }
                   
                    Range firstIndex = range.Offset[1, 0];
                    DateTime date = DateTime.MinValue;
                    // Value2 returns date cells as OLE Automation serial numbers (doubles), hence
                    // FromOADate; other values are tested as date text. date stays MinValue when
                    // no start date can be read, and later checks use that as the "no start date"
                    // marker.
                    if (firstIndex.Value2 != null)
                    {
						var temp = firstIndex.Value2;
                        if (temp is double)
                            date = DateTime.FromOADate((double)temp);
                        else if (Information.IsDate(temp))
                            date = Convert.ToDateTime(temp);
                    }


                    var rangestr = range.Value2?.ToString().Trim() ?? string.Empty;

                    // An explicit range URI in the header is used directly unless it is the
                    // default range, which falls to the else branch below like an empty header.
                    if (!string.IsNullOrEmpty(rangestr) && RangeUri.IsRangeUri(rangestr) && !rangestr.StartsWith("range://default", StringComparison.OrdinalIgnoreCase))
                    {
                        RangeUri temp = new RangeUri();
                        temp.SetUri(rangestr);
                        if (!temp.IsValid)
                            return;
                        // A range URI without a from-date needs the start date read under the
                        // header; without one the save stops with an error.
                        if (!temp.HasFromDate && date == DateTime.MinValue)
                        {
                            TaskDialog.Show(ResModule.LoadResString(236), TaskDialogIcon.Error, TaskDialogButton.Ok);
                            return;
                        }

                        rangeUri = temp.Uri;

						if (!temp.HasFromDate)
						{
							// The start date is appended as a path segment in day-month-year,
							// 24-hour time form, giving "<uri>/<dd-MM-yyyy HH:mm:ss>".
							rangeUri = string.Format("{0}/{1:dd-MM-yyyy HH:mm:ss}", temp.Uri, date);
						}
                        

                        // Tells SaveVerticalNormeZa that the range came from the header cell
                        // itself.
                        isRangeUri = true;
                    }
                    else
                    {
                        if (range.Value2 != null)
                        {
                            // A header holding a curve index keyword ends the call here with
                            // nothing saved and no dialog.
                            if (range.Value2.ToString().StartsWith("Tenors", StringComparison.OrdinalIgnoreCase)
                            || range.Value2.ToString().StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase)
                            || range.Value2.ToString().StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase)
                            || range.Value2.ToString().StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase))
                                return;
                        }

                        if (range.Value2 == null && date == DateTime.MinValue)
                        {
                            TaskDialog.Show(ResModule.LoadResString(236), TaskDialogIcon.Error, TaskDialogButton.Ok);
                            return;
                        }
                        // Only the first selected URI, taken from the unfiltered list, is fetched
                        // to learn its stored range.
                        var gdata = MyApp.API.GetNormeZas(new StringCollection(new string[] { uris[0] }));

                        //-->if something wrong with the normeza. see throw exception
                        if (gdata[0] != null && !gdata[0].HasException)
                            rangeUri = gdata[0].RangeUri;
                        // A missing or failed NormeZa, or a NumericSeries, opens the calendar
                        // dialog so the user picks the range and the overwrite choice; cancelling
                        // ends the call. Any other type keeps its stored range and always
                        // overwrites.
                        if (gdata[0] == null || gdata[0].HasException || gdata[0].BaseType == BaseType.NumericSeries)
                        {
                            if (MyApp.Manager.ShowCalendar(hasDate, rangeUri) == DialogResult.OK)
                            {
                                rangeUri = MyApp.Manager.SelDataOptions.Range;
                                allowOverWrite = MyApp.Manager.SelOverWrite;
                            }
                            else
                                return;
                        }//-->if this is a new series
                        else if (gdata[0].BaseType != BaseType.NumericSeries)
                        {
                            allowOverWrite = true;
                        }


                        // When no date indexes were read but a start date is known, the range
                        // becomes a series range that runs open-ended from that date.
                        if (indexes.Length == 0 && date != DateTime.MinValue) //when no indexes are given in the excel. then.
                        {
                            rangeUri = new RangeUri(rangeUri, RangeKind.Series)
                            {
                                FromDate = date,
                                To = null
                            }.GetUri();
                        }
                        else
                            BuildRangeUri(ref rangeUri, indexes);
                        
                        if (rangeUri == string.Empty)
                            return;


                    }//--> save options and rangeurI
                    // The timezone is added after both branches, so header-supplied and
                    // dialog-built ranges are treated alike.
                    if (OfficeSettings.SaveTimezone != (int)ExcelTimezone.None)
                        rangeUri = AppendTimezone(rangeUri, OfficeSettings.SaveTimezone).GetUri();

                    // Curve series and other series are saved separately. If both run, a failure
                    // of either one is kept in ex.
                    if (rangeUris != null && rangeUris.Count > 0)
                        ex = SaveVerticalCurveSeriesData(range, rangeUris, excelUris, rangeUri, indexes, allowOverWrite, dataRange.Rows.Count, options, saveOperation);
                    // Because of the null-coalescing operator, an error from this saver replaces
                    // an earlier curve series error, and a null result keeps the curve error. If
                    // both fail, only this one is shown.
                    if (possibleUris.Count > 0)
                        ex = SaveVerticalNormeZa(range, possibleUris, excelUris, rangeUri, indexes, isRangeUri, allowOverWrite, dataRange.Rows.Count, options, saveOperation) ?? ex;

                    // Errors whose message starts with that English text (ignoring case) or with
                    // resource string 133 both show resource string 112. Any other error shows
                    // 151, and no error shows 113.
                    if (ex != null && ex.Message.StartsWith("Range Observed not set", true, CultureInfo.CurrentCulture))
                    {
                        RangeUri temp = new RangeUri();
                        temp.SetUri(rangeUri);
                        TaskDialog.Show( "Excel Range", ResModule.LoadResString(112),ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
                    }
                    else if (ex != null && ex.Message.StartsWith(ResModule.LoadResString(133), StringComparison.OrdinalIgnoreCase))
                    {
                        TaskDialog.Show("Excel Range", ResModule.LoadResString(112), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
                    }
                    else if (ex != null)
                    {
                        TaskDialog.Show("Excel Range", ResModule.LoadResString(151, string.Empty), ex,TaskDialogIcon.Error, TaskDialogButton.Ok);
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Application, TaskDialogButton.Ok);
                    }
                }
                catch (Exception e)
                {
                    // Failures are only logged; no dialog tells the user the save stopped.
                    Logger.Add(LoggingLevel.Error, e, "Error while processing vertical data for saving");
                }
            }
        }

        /// <summary>
        /// Sets values to normeza
        /// </summary>
        /// <param name="normeZa">The normeza instance</param>
        /// <param name="excelData">The values to be set</param>
        /// <param name="rangeUri">the rangeUri</param>
        /// <param name="overwrite">overwrite flag</param>
        /// <returns></returns>
        private static NormeZa SetValuesToNormeZa(NormeZa normeZa, object[,] excelData, string rangeUri, bool overwrite)
        {
            // Uses the NormeZa's own BaseType, so normeZa must not be null here.
            return SetValuesToNormeZa(normeZa, excelData, rangeUri, overwrite, normeZa.BaseType);
        }

        /// <summary>
        /// Sets values to normeza
        /// </summary>
        /// <param name="normeZa">The normeza instance</param>
        /// <param name="excelData">The values to be set</param>
        /// <param name="rangeUri">the rangeUri</param>
        /// <param name="overwrite">overwrite flag</param>
        /// <param name="baseType">The basetype of the normeza</param>
        /// <returns></returns>
        private static NormeZa SetValuesToNormeZa(NormeZa normeZa, object[,] excelData, string rangeUri, bool overwrite, BaseType baseType)
        {
            try
            {
                // An empty NormeZa (Size 0) first gets a fresh container of the matching type;
                // otherwise the setter works on the existing data. Only the numeric setters
                // receive the overwrite flag. Base types not listed leave the NormeZa unchanged.
                switch (baseType)
                {
                    case BaseType.BooleanSeries:
                        if (normeZa.Size == 0)
                            normeZa.BooleanSeries = new BooleanSeries();
                        SetBoolSeriesData(ref normeZa, rangeUri, excelData);
                        break;
                    case BaseType.BooleanVector:
                        if (normeZa.Size == 0)
                            normeZa.BooleanVector = new BooleanVector();
                        SetBoolVectorData(ref normeZa, rangeUri, excelData);
                        break;
                    case BaseType.DateSeries:
                        if (normeZa.Size == 0)
                            normeZa.DateSeries = new DateSeries();
                        SetDateSeriesData(ref normeZa, rangeUri, excelData);
                        break;
                    case BaseType.DateVector:
                        if (normeZa.Size == 0)
                            normeZa.DateVector = new DateVector();
                        SetDateVectorData(ref normeZa, rangeUri, excelData);
                        break;
	                case BaseType.NumericVector:
                        if (normeZa.Size == 0)
                            normeZa.NumericVector = new NumericVector();
                        SetNumericVectorData(ref normeZa, rangeUri, excelData, overwrite);
                        break;
	                case BaseType.StringSeries:
                        if (normeZa.Size == 0)
                            normeZa.StringSeries = new StringSeries();
                        SetStringSeriesData(ref normeZa, rangeUri, excelData);
                        break;
                    case BaseType.StringVector:
                        if (normeZa.Size == 0)
                            normeZa.StringVector = new StringVector();
                        SetStringVectorData(ref normeZa, rangeUri, excelData);
                        break;
                    case BaseType.NumericSeries:
                        if (normeZa.Size == 0)
                            normeZa.NumericSeries = new NumericSeries();
                        SetNumericSeriesData(ref normeZa, rangeUri, excelData, overwrite);
                        break;


                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the NormeZa is still returned as far as it was filled.
                Logger.Add(LoggingLevel.Error, ex, "Error while setting values to normeza");
            }

            // The setters take the NormeZa by reference, so this returns whatever instance they
            // left in the variable.
            return normeZa;

        }

        /// <summary>
        /// Gets rangeuri from the given range
        /// </summary>
        /// <param name="range"></param>
        /// <param name="options">The data opion parameter</param> 
        private static void GetRangeUri(Range range, ref SelectDataOptions options)
        {
            // Header text is trimmed; a blank cell gives an empty string, which matches none of
            // the tests below and falls back to the default range.
            string rangeUri = string.Empty;
            if (range.Value2 != null)
            {
                rangeUri = range.Value2.ToString().Trim();
            }


            RangeUri tempRangeUri = new RangeUri();
            try
            {
                if (RangeUri.IsRangeUri(rangeUri))
                {
                    tempRangeUri.SetUri(rangeUri);

                    // The type becomes Cube only for a non-default range URI of Cube kind; in
                    // every other case options.Type keeps its earlier value.
                    if (!tempRangeUri.GetOriginalUri().Equals(RangeUri.GetDefault(), StringComparison.OrdinalIgnoreCase))
                        options.Type = RangeUri.GetKind(rangeUri) == RangeKind.Cube ? BaseTypeAttribute.Cube : options.Type;
                    options.Range = tempRangeUri.GetOriginalUri();
                }
                else
                {
                    // Prefix tests use StartsWith, so "Tenors" does not match "AbsoluteTenors" or
                    // "RelativeTenors"; each keyword sets the Curve type and its own CurveIndexes
                    // value.
                    if (rangeUri.StartsWith("Tenors", StringComparison.OrdinalIgnoreCase))
                    {
                        options.Type = BaseTypeAttribute.Curve;
                        options.CurveIndexes = CurveIndexesOption.Tenors;
                    }
                    else if (rangeUri.StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase))
                    {
                        options.Type = BaseTypeAttribute.Curve;
                        options.CurveIndexes = CurveIndexesOption.DeliveryDates;
                    }
                    else if (rangeUri.StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase))
                    {
                        options.Type = BaseTypeAttribute.Curve;
                        options.CurveIndexes = CurveIndexesOption.AbsoluteTenors;
                    }
                    else if (rangeUri.StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase))
                    {
                        options.Type = BaseTypeAttribute.Curve;
                        options.CurveIndexes = CurveIndexesOption.RelativeTenors;
                    }


                    string[] range1 = rangeUri.Split('\n').StartingWith("range://").ToArray();
                    options.Range = range1.Length > 0 ? range1[0] : RangeUri.GetDefault();
                }

                //if options excel value is not rangeuri - value
                //assign range to the excel instead of rangeuri
                options.OriginalRange = range.HasFormula ? (string)range.Formula : rangeUri;

            }
            catch (Exception ex)
            {
                // On failure the error is logged and options keeps whatever was assigned before
                // the exception.
                Logger.Add(LoggingLevel.Error, ex, "Error reading the rangeuri");
            }
        }

        /// <summary>
        /// Places the given values in the given excel region for data saving. The region is split in two if its cell count exceeds the upper limit
        /// </summary>
        /// <param name="region">The range in which values should be placed</param>
        /// <param name="values">The values that should be placed</param>
        private static void PlaceValues(Range region, object[,] values)
        {
            // Set when the target region overlaps any range the add-in already tracks.
            var ret = false;
            var application = MyApp.ExcelApp;
            try
            {

                if(MyApp.Manager.AddInActions.RangeInfos != null && MyApp.Manager.AddInActions.RangeInfos.Count >0)
                {
                    // The interop Intersect takes thirty range arguments, so the unused ones are
                    // passed as Type.Missing. Entries whose RegionType is Invalid are ignored, and
                    // both RootRange and Range of each entry are checked.
                    if(MyApp.Manager.AddInActions.RangeInfos.Any(pair => pair.Value.RegionType != RegionType.Invalid && (application.Intersect(pair.Value.RootRange,region,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing) != null || application.Intersect(pair.Value.Range, region, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing) != null)))
                    {
                        ret = true;
                    }

                    // If the user does not answer Yes, _StopExecution is set and nothing is
                    // written.
                    if (ret && TaskDialog.Show(ResModule.LoadResString(205), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                    {
                        _StopExecution = true;
                        return;
                    }
                }
                // Above this cell count the write is split into a left and a right column block.
                // The split happens once, so each half can still be over the limit.
                if (region.Cells.Count > 5046000)
                {
                    // Block sizes come from the values array, not the region. Example: a 10 x 7
                    // array gives a left block of 10 x 3 (7 / 2 = 3) and a right block of 10 x 4
                    // that starts 3 columns to the right.
                    Range leftRange = region.Resize[values.GetUpperBound(0) + 1, (values.GetUpperBound(1) + 1) / 2];
                    Range rightRange = region.Offset[0, leftRange.Columns.Count].Resize[values.GetUpperBound(0) + 1, values.GetUpperBound(1) + 1 - (values.GetUpperBound(1) + 1) / 2];

                    var leftValues = new object[values.GetUpperBound(0) + 1, (values.GetUpperBound(1) + 1) / 2];
                    var rightValues = new object[values.GetUpperBound(0) + 1, values.GetUpperBound(1) + 1 - (values.GetUpperBound(1) + 1) / 2];

                    for (int i = 0; i <= values.GetUpperBound(0); i++)
                    {
                        for (int j = 0; j <= values.GetUpperBound(1); j++)
                        {
                            // Columns 0 to 2 of the example go to the left array, and columns 3 to
                            // 6 go to the right array at positions 0 to 3.
                            if (j <= leftValues.GetUpperBound(1))
                                leftValues[i, j] = values[i, j];
                            else
                                rightValues[i, j - (leftValues.GetUpperBound(1) + 1)] = values[i, j];
                        }
                    }
                    leftRange.Value2 = leftValues;
                    rightRange.Value2 = rightValues;
                }
                else
                    region.Value2 = values;


            }
            catch (Exception ex)
            {
                // Write failures are logged only; the worksheet may be partly written if the
                // second block fails.
                Logger.Add(LoggingLevel.Error, ex, "Error while writing values to excel");
            }
        }


        /// <summary>
        /// Handles the getting of indexes when series or curve data is given
        /// </summary>
        /// <param name="rangeUri">The RangeUri object</param>
        /// <returns></returns>
        internal static System.Collections.ArrayList GetIndexes(RangeUri rangeUri)
        {
            // Wraps the range URI's vector indexes in a new ArrayList on each call.
            return new ArrayList(rangeUri.GetVectorIndexes());
        }

        /// <summary>
        /// Gets all the indexes from the given ExcelUris
        /// </summary>
        /// <param name="excelUris"></param>
        /// <returns></returns>
        internal static List<int> GetAllUriIndexes(this List<ExcelUri> excelUris)
        {
            // One index per ExcelUri, in list order; duplicates are kept.
            return excelUris.Select(excelUri => excelUri.Index).ToList();
        }

        /// <summary>
        /// Gets the total the Uris number contained in the specified dictionary
        /// </summary>
        /// <param name="excelUris"></param>
        /// <returns>The total Uris number</returns>
        internal static int GetTotalUrisNumber(this Dictionary<string, List<ExcelUri>> excelUris)
        {
            // Adds up the list lengths. Example: {a: [x, y], b: [z]} gives 3; an empty dictionary
            // gives 0.
            return excelUris.Aggregate(0, (current, pair) => current + pair.Value.Count);
        }
    }
}
