/*
 * Writes an Excel block of structured option data back to a model, and loads quick data from
 * chosen models into a sheet. Both save methods follow one flow. They check the option date in the
 * URI and resolve the template property named by the URI's profile. They read header names and
 * cell values around the anchor range, convert each column by its structure base type, confirm
 * with the user, and then store the series through the API. They differ only in whether series run
 * down rows or across columns. LoadQuickdata runs the model search dialog and then the range
 * dialog, groups the chosen models by URI, may adjust the range from validated URIs, loads the
 * series and passes them to LoadSeriesData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Extensibility;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        /// <summary>
        /// Reads a block whose headers name structure columns and whose series run down the sheet
        /// below the anchor range, and saves it as option data at the URI. Every failure ends in a
        /// dialog or a log entry and nothing is thrown to the caller. Nothing is saved when the
        /// profile property is not a structure.
        /// </summary>
        private static void SaveVerticalOptionsData(Microsoft.Office.Interop.Excel.Range range, string uri)
        {
            var reason = string.Empty;
            var modelUri = new ModelUri(uri);

            // Vertical saves require an option date in the URI. Unlike the horizontal save, a
            // missing date blocks the save.
            if (string.IsNullOrEmpty(modelUri.OptionDate))
            {
                TaskDialog.Show(ResModule.LoadResString(153) + ResModule.LoadResString(244), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            try
            {
                var model = MyApp.API.GetModelInfo(uri);

                // No model info means there is nothing to save into, so this returns without a
                // message.
                if(model == null)
                {
                    return;
                }

                // The URI's profile selects the template property, and only a structured property
                // can take column data.
                var tempProp = MyApp.Types.Templates.GetDistinctProperties(model.TemplateId).Find(modelUri.Profile);

                if ((tempProp != null)&&(tempProp.BaseType.IsStructure()))
                {
                    var structure = tempProp.ToStructureDefinition();
                    var rows = range.CurrentRegion.Rows;
                    // Counts the rows from the top of the current region down to and including the
                    // anchor row. Example: a region starting at row 3 with the anchor on row 5
                    // gives 3, so data begins at row 6.
                    var rowCount = range.Row - range.CurrentRegion.Resize[1, 1].Row + 1;

                    // No rows below the anchor means no data, so this returns before any dialog is
                    // shown.
                    if(rows.Rows.Count - rowCount == 0)
                    {
                        return;
                    }

                    // Shrinks the region to the rows below the anchor, so its row count becomes
                    // the number of values per column.
                    rows = rows.Resize[rows.Rows.Count - rowCount, rows.Columns.Count].Offset[rowCount, 0];

                    var rowValue = rows.Rows.Count;
                    var colNames = new StringCollection(range.GetColumnValues(1, 0));
                    var isNull = false;

                    // The header count must match the structure column count exactly; extra or
                    // missing headers stop the save.
                    if(colNames.Count != structure.Columns.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(170), TaskDialogIcon.Stop, TaskDialogButton.OK);
                        return;
                    }

                    // The series is created here but receives data only after every column has
                    // been converted.
                    var gd = new StructuredSeries(structure);

                    // The reason dialog runs before any cell is read. Cancelling (False) aborts;
                    // otherwise the reason is stored on the URI as ModifiedReason and is sent with
                    // the save.
                    if (OfficeSettings.ShowSaveDialog)
                    {
                        var result = MyApp.Manager.ShowSaveReason(ref reason);

                        if (result == TriState.False)
                        {
                            return;
                        }

                        modelUri.SetParameter("ModifiedReason", reason);
                    }

                    //Updated the vertical option profile data in existing template uri.
                    var results = new object[structure.Columns.Count];
                    
                    // Header order on the sheet may differ from the structure. Each header's
                    // values go into results at that header's index in the structure, so results
                    // ends up in structure order. A header that is not in the structure aborts the
                    // save and shows its name.
                    for(var i = 0; i < colNames.Count; i++)
                    {
                        if(!structure.Columns.Contains(colNames[i]))
                        {
                            TaskDialog.Show(ResModule.LoadResString(150, colNames[i]), TaskDialogIcon.Stop, TaskDialogButton.OK);
                            return;
                        }

                        var index = GetStructureColumnIndex(structure.Columns, colNames[i]);
                        var baseType = structure.Columns.Find(colNames[i]).BaseType;

                        switch(baseType)
                        {
                            case BaseType.Boolean:
                                var boolArr = new List<bool>();

                                for (var j = 0; j < rowValue; j++)
                                {
                                    // Values for header i sit i+1 columns right of the anchor,
                                    // starting one row below it.
                                    var value = range.Offset[j + 1, i + 1].Text;

                                    // Text matching True or False in any case converts directly.
                                    // Anything else falls through to a numeric test, so "2"
                                    // becomes true while "0", blanks and other text become false.
                                    // Boolean cells never set isNull.
                                    if (value != null && (value.ToString().Equals(true.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
                                        value.ToString().Equals(false.ToString(), StringComparison.InvariantCultureIgnoreCase)))
                                    {
                                        boolArr.Add(Convert.ToBoolean(value));
                                    }

                                    else
                                    {
                                        if ((!Information.IsNumeric(value)) || (Convert.ToDouble(value) == 0))
                                        {
                                            boolArr.Add(Convert.ToBoolean(false.ToString()));
                                        }

                                        else
                                        {
                                            boolArr.Add(Convert.ToBoolean(true.ToString()));
                                        }
                                    }
                                }

                                results[index] = boolArr.ToArray();
                                break;

                            case BaseType.String:
                                var textArr = new List<string>();

                                for (var j = 0; j < rowValue; j++)
                                {
                                    var value = range.Offset[j + 1, i + 1].Text;
                                    // Empty cells become empty strings, never null.
                                    textArr.Add(value == null ? string.Empty : value.ToString());
                                }

                                results[index] = textArr.ToArray();
                                break;

                            case BaseType.Numeric:
                                var getDouble = new List<double>();

                                for (var j = 0; j < rowValue; j++)
                                {
                                    // Value2 is read here rather than Text, so the stored number
                                    // does not depend on the cell's display format.
                                    var value = range.Offset[j + 1, i + 1].Value2;

                                    // Integer values, non-numeric values, negative infinity and
                                    // the text true all count as missing. They are stored as NaN
                                    // and set isNull, which triggers the warning before saving.
                                    if (!(value is int) && Information.IsNumeric(value))
                                    {
                                        if (!Convert.ToDouble(value).Equals(double.NegativeInfinity) && !value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                                        {
                                            getDouble.Add(Convert.ToDouble(value));
                                        }

                                        else
                                        {
                                            isNull = true;
                                            getDouble.Add(double.NaN);
                                        }
                                    }

                                    else
                                    {
                                        isNull = true;
                                        getDouble.Add(double.NaN);
                                    }
                                }

                                results[index] = getDouble.ToArray();
                                break;

                            case BaseType.DateTime:
                                var getDate = new List<DateTime>();

                                for (var j = 0; j < rowValue; j++)
                                {
                                    var value = range.Offset[j + 1, i + 1].Text;

                                    // A value that is neither a double nor parsable as a date is
                                    // stored as DateTime.MinValue. Unlike numbers, this does not
                                    // set isNull, so no warning is shown.
                                    if(value is double)
                                    {
                                        getDate.Add(DateTime.FromOADate(Convert.ToDouble(value)));
                                    }

                                    else if(Information.IsDate(value))
                                    {
                                        getDate.Add(Convert.ToDateTime(value));
                                    }

                                    else
                                    {
                                        getDate.Add(DateTime.MinValue);
                                    }
                                }

                                results[index] = getDate.ToArray();
                                break;
                        }
                    }

                    // Appends the column arrays, in structure order, to the new series.
                    gd.Append(results);

                    // Missing numbers give the user a chance to cancel after all cells are read.
                    // Answering No discards the converted data without saving.
                    if (isNull)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                        {
                            return;
                        }
                    }

                    // The URI from modelUri carries ModifiedReason when the reason dialog ran.
                    MyApp.API.SetVeldeliaOptionData(modelUri.GetUri(), new NormeZa(gd));

                    // API errors are reported through HasException rather than thrown, so the flag
                    // is checked right after the call.
                    if (MyApp.API.HasException)
                    {
                        TaskDialog.Show(ResModule.LoadResString(151, "structured series"), MyApp.API.Exception, TaskDialogIcon.Stop, TaskDialogButton.OK);
                    }

                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information, TaskDialogButton.OK);
                    }
                }

                else if (tempProp == null)
                {
                    // A missing profile property gets a message. A property that exists but is not
                    // a structure is passed over silently.
                    TaskDialog.Show(ResModule.LoadResString(152, new[] { "Template", "Option" }), TaskDialogIcon.Information, TaskDialogButton.OK);
                }
            }

            catch (Exception exception)
            {
                // Any exception, including one from Excel interop, is only logged; the user sees
                // no dialog.
                Logger.Add(LoggingLevel.Error, exception, "Error while saving vertical options data");
            }
        }

        /// <summary>
        /// Horizontal counterpart of the vertical save. Each header's series runs across the
        /// columns to the right of the anchor, so the row and column offsets are swapped.
        /// </summary>
        private static void SaveHorizontalOptionsData(Microsoft.Office.Interop.Excel.Range range, string uri)
        {
            var reason = string.Empty;
            var modelUri = new ModelUri(uri);

            // Here the option date is optional, but when it is present it must parse as a date.
            if (!string.IsNullOrEmpty(modelUri.OptionDate))
            {
                if (!Information.IsDate(modelUri.OptionDate))
                {
                    TaskDialog.Show(ResModule.LoadResString(153) + ResModule.LoadResString(244), TaskDialogIcon.Information, TaskDialogButton.OK);
                    return;   
                }
            }
            
            try
            {
                var model = MyApp.API.GetModelInfo(uri);

                if (model == null)
                {
                    return;
                }

                var tempProp = MyApp.Types.Templates.GetDistinctProperties(model.TemplateId).Find(modelUri.Profile);

                if ((tempProp != null) && (tempProp.BaseType.IsStructure()))
                {
                    var structure = tempProp.ToStructureDefinition();
                    var columns = range.CurrentRegion.Columns;
                    // Counts the columns from the region's left edge through the anchor column.
                    // The region is then cut to the columns on its right, whose count is the
                    // number of values per series. Example: a region starting in column B with the
                    // anchor in column C gives 2, leaving the columns from D onward.
                    var colCount = range.Column - range.CurrentRegion.Resize[1, 1].Column + 1;
                    columns = columns.Resize[columns.Rows.Count, columns.Columns.Count - colCount].Offset[0, colCount];
                    var colValue = columns.Columns.Count;
                    // Header names are read along the anchor's row axis and must match the
                    // structure column count, as in the vertical save.
                    var colNames = new StringCollection(range.GetRowValues(0));
                    var isNull = false;

                    if (colNames.Count != structure.Columns.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(170), TaskDialogIcon.Stop, TaskDialogButton.OK);
                        return;
                    }

                    var gd = new StructuredSeries(structure);

                    // Same reason handling as the vertical save: cancelling aborts, and otherwise
                    // ModifiedReason is added to the URI.
                    if (OfficeSettings.ShowSaveDialog)
                    {
                        var result = MyApp.Manager.ShowSaveReason(ref reason);

                        if (result == TriState.False)
                        {
                            return;
                        }

                        modelUri.SetParameter("ModifiedReason", reason);
                    }

                    //Updated the horizontal option profile data in existing template uri.
                    var results = new object[structure.Columns.Count];

                    // Each header's values are stored at its structure index, so sheet order does
                    // not matter. An unknown header aborts the save.
                    for (var i = 0; i < colNames.Count; i++)
                    {
                        if (!structure.Columns.Contains(colNames[i]))
                        {
                            TaskDialog.Show(ResModule.LoadResString(150, colNames[i]), TaskDialogIcon.Stop, TaskDialogButton.OK);
                            return;
                        }

                        var index = GetStructureColumnIndex(structure.Columns, colNames[i]);
                        var baseType = structure.Columns.Find(colNames[i]).BaseType;
                        
                        switch (baseType)
                        {
                            case BaseType.Boolean:
                                var boolArr = new List<bool>();

                                for (var j = 0; j < colValue; j++)
                                {
                                    // Values for header i sit i+1 rows below the anchor, starting
                                    // one column right of it. The conversion rules match the
                                    // vertical save.
                                    var value = range.Offset[i + 1, j + 1].Text;

                                    if (value != null && (value.ToString().Equals(Convert.ToString(true), StringComparison.InvariantCultureIgnoreCase) ||
                                        value.ToString().Equals(Convert.ToString(false), StringComparison.InvariantCultureIgnoreCase)))
                                    {
                                        boolArr.Add(Convert.ToBoolean(value));
                                    }

                                    else
                                    {
                                        if ((!Information.IsNumeric(value)) || (Convert.ToDouble(value) == 0))
                                        {
                                            boolArr.Add(Convert.ToBoolean(false.ToString()));
                                        }

                                        else
                                        {
                                            boolArr.Add(Convert.ToBoolean(true.ToString()));
                                        }
                                    }
                                }

                                results[index] = boolArr.ToArray();
                                break;

                            case BaseType.String:
                                var textArr = new List<string>();

                                for (var j = 0; j < colValue; j++)
                                {
                                    var value = Convert.ToString(range.Offset[i + 1, j + 1].Text);
                                    textArr.Add(value == null ? string.Empty : value.ToString());
                                }
                                
                                results[index] = textArr.ToArray();
                                break;

                            case BaseType.Numeric:
                                var getDouble = new List<double>();

                                for (var j = 0; j < colValue; j++)
                                {
                                    // Missing or invalid numbers become NaN and set isNull,
                                    // exactly as in the vertical save.
                                    var value = range.Offset[i + 1, j + 1].Value2;

                                    if (!(value is int) && Information.IsNumeric(value))
                                    {
                                        if (!Convert.ToDouble(value).Equals(double.NegativeInfinity) && !value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                                        {
                                            getDouble.Add(Convert.ToDouble(value));
                                        }

                                        else
                                        {
                                            isNull = true;
                                            getDouble.Add(double.NaN);
                                        }
                                    }

                                    else
                                    {
                                        isNull = true;
                                        getDouble.Add(double.NaN);
                                    }
                                }

                                results[index] = getDouble.ToArray();
                                break;

                            case BaseType.DateTime:
                                var getDate = new List<DateTime>();

                                for (var j = 0; j < colValue; j++)
                                {
                                    // Unreadable dates become DateTime.MinValue without setting
                                    // isNull.
                                    var value = range.Offset[i + 1, j + 1].Text;

                                    if (value is double)
                                    {
                                        getDate.Add(DateTime.FromOADate(Convert.ToDouble(value)));
                                    }

                                    else if (Information.IsDate(value))
                                    {
                                        getDate.Add(Convert.ToDateTime(value));
                                    }

                                    else
                                    {
                                        getDate.Add(DateTime.MinValue);
                                    }
                                }

                                results[index] = getDate.ToArray();
                                break;
                        }
                    }

                    gd.Append(results);

                    // The user may still cancel here; answering No discards everything read.
                    if (isNull)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                        {
                            return;
                        }
                    }

                    MyApp.API.SetVeldeliaOptionData(modelUri.GetUri(), new NormeZa(gd));

                    // Success or failure is read from HasException after the store call.
                    if (MyApp.API.HasException)
                    {
                        TaskDialog.Show(ResModule.LoadResString(151, "structured series"), MyApp.API.Exception, TaskDialogIcon.Stop, TaskDialogButton.OK);
                    }

                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information, TaskDialogButton.OK);
                    }
                }

                else if (tempProp == null)
                {
                    TaskDialog.Show(ResModule.LoadResString(152, new[] { "Template", "Option" }), TaskDialogIcon.Information, TaskDialogButton.OK);
                }
            }

            catch (Exception exception)
            {
                // Exceptions are only logged; no dialog is shown.
                Logger.Add(LoggingLevel.Error, exception, "Error while saving horizontal options data");
            }
        }

        /// <summary>
        /// Lets the user pick models and a date range, then writes their series into the sheet at
        /// range. Cancelling either dialog, or picking no models, returns before anything changes.
        /// The sheet is cleared only after at least one series has loaded.
        /// </summary>
        internal static void LoadQuickdata(Microsoft.Office.Interop.Excel.Range range)
        {
            if (range == null)
            {
                return;
            }

            // Series are laid out vertically, and the region name and the header format for -1
            // come from the current app state.
            var options = new SelectDataOptions()
            {
                DisplayMode = DisplayType.Vertical,
                Type = BaseTypeAttribute.None,
                Name = MyApp.ExcelApp.GetRegionName(),
                SelHeader = MyApp.Manager.GetHeaderFormat(-1)
            };

            if (MyApp.Tools.ShowSearchModels(OfficeSettings.SearchOptions, null, false) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            string range1;
            var genedUry = new Dictionary<string, List<ExcelUri>>();
            // SelModels holds the search dialog's selection and is read only after that dialog
            // returned OK.
            var selmodels = MyApp.Tools.SelModels;
            
            if (selmodels.Count == 0)
            {
                return;
            }

            // Starts the range dialog from the default range. The chosen range's original URI
            // becomes both the display range and the range used for loading.
            var rangeUri = new RangeUri("range://default/default");

            if (MyApp.IdeApp.Dialogs.ShowSelectRange(rangeUri) == System.Windows.Forms.DialogResult.OK)
            {
                range1 = MyApp.IdeApp.Dialogs.SelRangeUri.GetOriginalUri();
            }

            else
            {
                return;
            }

            try
            {
                options.Range = options.OriginalRange = range1;
                rangeUri.SetUri(range1);

                var iCount = 0;

                // Groups the selection by URI, with the default profile appended when a model has
                // one. Each entry keeps the model's position in the selection, so a model picked
                // twice keeps both positions. Example: selection A, B, A gives A with positions 0
                // and 2, and B with 1.
                foreach (var model in selmodels)
                {
                    var tempUri = model.Uri;
                    
                    if (!string.IsNullOrEmpty(model.DefaultProfile))
                    {
                        tempUri = model.Uri + "/" + model.DefaultProfile;
                    }

                    if (!genedUry.ContainsKey(tempUri))
                    {
                        genedUry.Add(tempUri, new List<ExcelUri> { new ExcelUri(tempUri, iCount) });
                    }

                    else
                    {
                        var temp = genedUry[tempUri];
                        temp.Add(new ExcelUri(tempUri, iCount));
                        genedUry[tempUri] = temp;
                    }

                    iCount++;
                }

                var genUri = new StringCollection(genedUry.Keys.ToArray());
                StringCollection valGenUri;

                // Only open-ended ranges are adjusted; a fixed range is passed to the loader as
                // chosen.
                if (rangeUri.IsOpenEnded)
                {
                    // Above BlockCount distinct URIs, the range comes from the validated URIs
                    // instead of from a Rescale parameter.
                    if (genUri.Count > OfficeSettings.BlockCount)
                    {
                        valGenUri = MyApp.API.ValidateUris(genUri, ValidationCriteriaOption.Range);

                        var sUri = string.Empty;

                        // Without DataRange, sUri ends as the first validated URI found that
                        // carries a RangeURI parameter. If none carries one, it holds the last
                        // matched URI, and it stays empty when nothing matched.
                        if (!OfficeSettings.DataRange)
                        {
                            foreach (var tempGenUri in genUri)
                            {
                                if (valGenUri.ContainsStartingWith(tempGenUri))
                                {
                                    sUri = valGenUri.StartingWith(tempGenUri).ToArray()[0];

                                    var tempModelUri = new ModelUri(sUri);

                                    if (tempModelUri.HasParameter("RangeURI"))
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // genUri is replaced by the validated URIs only to read their RangeURI
                        // parameters; loading still uses the grouped keys.
                        genUri = valGenUri.Clone();
                        var genRangeUri = new StringCollection(UriBase.GetParameter(genUri, "RangeURI"));

                        // With DataRange the range spans the earliest start and the latest end
                        // across all validated ranges, so ranges Jan to Mar and Feb to Jun give
                        // Jan to Jun. With no non-null range, the start stays at DateTime.MaxValue
                        // and the end at DateTime.MinValue.
                        if (OfficeSettings.DataRange)
                        {
                            var startDate = DateTime.MaxValue;
                            var endDate = DateTime.MinValue;

                            foreach (var ruri in genRangeUri)
                            {
                                if (ruri != null)
                                {
                                    var tRangeUri = new RangeUri();
                                    tRangeUri.SetUri(ruri);

                                    if (tRangeUri.FromDate < startDate)
                                    {
                                        startDate = tRangeUri.FromDate;
                                    }

                                    if (tRangeUri.ToDate > endDate)
                                    {
                                        endDate = tRangeUri.ToDate;
                                    }
                                }
                            }

                            rangeUri.FromDate = startDate;
                            rangeUri.ToDate = endDate;
                        }

                        else
                        {
                            // Otherwise the range is taken from the RangeURI parameter of the URI
                            // chosen above.
                            rangeUri.SetUri(new ModelUri(sUri).GetParameter("RangeURI"));
                        }
                    }

                    else
                    {
                        // A Rescale the user already set is kept. This branch runs only for
                        // open-ended ranges, so Rescale becomes First, or MinMax when DataRange is
                        // on.
                        if (!rangeUri.HasParameter("Rescale"))
                        {
                            if (rangeUri.IsDefault || rangeUri.IsOpenEnded || rangeUri.IsRelative)
                            {
                                rangeUri.SetParameter("Rescale", "First");
                            }

                            if (rangeUri.IsOpenEnded && OfficeSettings.DataRange)
                            {
                                rangeUri.SetParameter("Rescale", "MinMax");
                            }
                        }
                    }
                }

                // Loads every grouped URI as a series over the final range; the results are read
                // back from SelNormeZas.
                MyApp.Manager.LoadNormeZas(new StringCollection(genedUry.Keys.ToArray()), BaseTypeAttribute.Series, rangeUri.GetOriginalUri());

                // If no series loaded, this reports it and leaves the sheet untouched.
                if (!MyApp.Manager.SelNormeZas.GetSeries().Any())
                {
                    TaskDialog.Show(ResModule.LoadResString(180), TaskDialogIcon.Stop, TaskDialogButton.OK);
                    return;
                }

                else
                {
                    // Clearing happens only after a successful load, so a load that yields no
                    // series keeps the old block.
                    if (OfficeSettings.ClearBlock)
                    {
                        range.CurrentRegion.ClearContents();
                    }

                    // Passes the grouping with its selection positions and the options set above,
                    // then clears the status message.
                    LoadSeriesData(range, genedUry, options);
                    MyApp.ExcelApp.SetStatusMsg(string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Errors from loading or writing are only logged, and by then the sheet may
                // already have been cleared.
                Logger.Add(LoggingLevel.Error, exception, "Error while processing horizontal data for saving");
            }
        }
    }
}
