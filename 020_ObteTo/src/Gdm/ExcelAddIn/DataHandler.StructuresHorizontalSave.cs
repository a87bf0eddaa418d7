/*
 * Reads a horizontal block of cells, with one structure field per row and that field's values
 * running across the columns, and saves it as a structured series on the model named by the URI.
 * SaveHorizontalStructureData looks up the model and its template property for the URI's profile,
 * checks the header count, and may ask for a modification reason. It parses the index row into
 * dates first, so that every other row can drop cells whose index date falls in a local
 * daylight-saving gap. GetStructureColumnIndex places each row's array at its position in the
 * structure definition, whatever the row order on the sheet. Problems are reported through
 * TaskDialog, and exceptions are logged rather than rethrown.
 */
using System;
using System.Linq;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        #region Private Methods

        private static void SaveHorizontalStructureData(Range range, string uri, BaseType baseType)
        {
            // Stays empty unless the save dialog is shown and a reason is entered.
            var modifiedReason = string.Empty;
            var modelUri = new ModelUri(uri);
            try
            {
                var modelInfo = MyApp.API.GetModelInfo(uri);
                // An unknown model ends the save silently, with no dialog.
                if (modelInfo == null) return;

                // The URI's Profile picks the property out of the distinct properties of the
                // model's template.
                var templateProperty = MyApp.Types.Templates.GetDistinctProperties(modelInfo.TemplateId).Find(modelUri.Profile);
                if (templateProperty != null && templateProperty.BaseType.IsStructure())
                {
                    var structureDefinition = templateProperty.ToStructureDefinition();
                    var dataRange = range.CurrentRegion.Columns;
                    // Counts how far the current region is cut from the left. For example, with
                    // the region spanning B..H and range in column D, the offset is 4 - 2 + 1 = 3,
                    // so the data block becomes the four columns E..H.
                    var columnOffset = range.Column - range.CurrentRegion.Resize[1, 1].Column + 1;
                    dataRange = dataRange.Resize[dataRange.Rows.Count, dataRange.Columns.Count - columnOffset];
                    dataRange = dataRange.Offset[0, columnOffset];

                    // Every row yields at most this many values, one per data column.
                    long arrayLength = dataRange.Columns.Count;
                    var extractedHeaders = new StringCollection(range.GetRowValues(0));
                    // Only the counts are compared here; a header whose name is not in the
                    // definition is caught later in the row loop.
                    if (extractedHeaders.Count != structureDefinition.Columns.Count)
                    {
                        TaskDialog.Show(ResModule.LoadResString(170), TaskDialogIcon.Error, TaskDialogButton.Ok, null, null);
                        return;
                    }

                    // Built before the rows are read so the definition can be asked whether it has
                    // an index column.
                    var structuredSeries = new StructuredSeries(structureDefinition);

                    if (OfficeSettings.ShowSaveDialog)
                    {
                        // Cancelling the reason dialog aborts before anything is read or written.
                        // A given reason travels to the API as a URI parameter.
                        if (MyApp.Manager.ShowSaveReason(ref modifiedReason) == TriState.False)
                            return;
                        modelUri.SetParameter("ModifiedReason", modifiedReason);
                    }

                    // Slots follow the definition's column order, not the sheet's row order.
                    var values = new object[structureDefinition.Columns.Count];
                    var indexDates = new System.Collections.Generic.List<DateTime>();
                    if (structuredSeries.HasIndexColumn())
                    {
                        var indexColumn = structuredSeries.GetIndexColumn();
                        // Finds the row whose header matches the index column and reads it into
                        // indexDates. That makes indexDates[c] the date for data column c.
                        for (var i = 0; i < extractedHeaders.Count; i++)
                        {
                            if (indexColumn.Name.Equals(extractedHeaders[i]))
                            {
                                for (var dataColumnCount = 0; dataColumnCount < arrayLength; dataColumnCount++)
                                {
                                    // The cell right of the header cell's offset supplies the
                                    // value for data column dataColumnCount.
                                    object value = range.Offset[i + 1, dataColumnCount + 1].Text;
                                    if (value is double)
                                    {
                                        indexDates.Add(DateTime.FromOADate((double) value));
                                    }
                                    else if (Information.IsDate(value))
                                    {
                                        indexDates.Add(Convert.ToDateTime(value));
                                    }
                                    else
                                    {
                                        // Unparseable cells still get an entry (MinValue), so the
                                        // dates stay aligned with the data columns.
                                        indexDates.Add(DateTime.MinValue);
                                    }
                                }
                                // Only the first header matching the index column is read.
                                break;
                            }
                        }
                    }
                    // When true, no cells are filtered: either no index dates were read or the
                    // local zone has no daylight saving. Otherwise, any data column whose index
                    // date is an invalid local time is skipped in every row, so all arrays shrink
                    // by the same count.
                    var hasInvalidTimeProblem = indexDates.Count == 0 || !TimeZoneInfo.Local.SupportsDaylightSavingTime;
                    for (var k = 0; k < extractedHeaders.Count; k++)
                    {
                        // A header that is not in the definition shows message 150 and aborts
                        // without saving any row.
                        if (structureDefinition.Columns.Contains(extractedHeaders[k]))
                        {
                            // The name is matched case-insensitively to give the zero-based slot
                            // in values.
                            var index = GetStructureColumnIndex(structureDefinition.Columns, extractedHeaders[k]);
                            var type = structureDefinition.Columns.Find(extractedHeaders[k]).BaseType;

                            switch (type)
                            {
                                case BaseType.Boolean:
                                    var boolSeries = new System.Collections.Generic.List<bool>();
                                    for (var dataColumnCount = 0; dataColumnCount < arrayLength; dataColumnCount++)
                                    {
                                        var isValid = true;
                                        object value = range.Offset[k + 1, dataColumnCount + 1].Text;
                                        if (!hasInvalidTimeProblem)
                                        {
                                            isValid = !TimeZoneInfo.Local.IsInvalidTime(indexDates[dataColumnCount]);
                                        }
                                        if (isValid)
                                        {
                                            // Text equal to True or False in any case is parsed
                                            // directly; the continue skips the numeric fallback
                                            // below.
                                            if (value != null &&
                                                (value.ToString()
                                                    .Equals(bool.TrueString, StringComparison.InvariantCultureIgnoreCase) ||
                                                 value.ToString().Equals(bool.FalseString, StringComparison.InvariantCultureIgnoreCase)))
                                            {
                                                boolSeries.Add(Convert.ToBoolean(value));
                                                continue;
                                            }

                                            // Fallback: any nonzero number gives true, and
                                            // everything else, including blanks and other text,
                                            // gives false. For example, "2" becomes true and "0"
                                            // or "abc" becomes false.
                                            if (Gdm.Core.Information.IsNumeric(value) && Convert.ToDouble(value) != 0)
                                                boolSeries.Add(Convert.ToBoolean(bool.TrueString));
                                            else
                                                boolSeries.Add(Convert.ToBoolean(bool.FalseString));
                                        }
                                    }
                                    values[index] = boolSeries.ToArray();
                                    break;
                                case BaseType.String:
                                    var stringSeries = new System.Collections.Generic.List<string>();
                                    for (var dataColumnCount = 0; dataColumnCount < arrayLength; dataColumnCount++)
                                    {
                                        var isValid = true;
                                        object value = range.Offset[k + 1, dataColumnCount + 1].Text;
                                        if (!hasInvalidTimeProblem)
                                        {
                                            isValid = !TimeZoneInfo.Local.IsInvalidTime(indexDates[dataColumnCount]);
                                        }
                                        if (isValid)
                                        {
                                            // A null cell text is stored as an empty string, so
                                            // the array length still matches the other rows.
                                            stringSeries.Add(value?.ToString() ?? string.Empty);
                                        }
                                    }
                                    values[index] = stringSeries.ToArray();
                                    break;
                                case BaseType.Numeric:
                                    var double64Series = new System.Collections.Generic.List<double>();
                                    for (var dataColumnCount = 0; dataColumnCount < arrayLength; dataColumnCount++)
                                    {
                                        var isValid = true;
                                        // Value2 yields the raw cell value rather than its
                                        // formatted text.
                                        object value = range.Offset[k + 1, dataColumnCount + 1].Value2;
                                        if (!hasInvalidTimeProblem)
                                        {
                                            isValid = !TimeZoneInfo.Local.IsInvalidTime(indexDates[dataColumnCount]);
                                        }
                                        if (isValid)
                                        {
                                            if (!(value is int) && Information.IsNumeric(value))
                                            {
                                                // Values failing these checks, like non-numeric or
                                                // blank cells, are stored as NaN rather than
                                                // skipped, which keeps the row aligned with the
                                                // others.
                                                if ((!Convert.ToDouble(value).Equals(double.NegativeInfinity))
                                                        && (!value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase)))
                                                {
                                                    double64Series.Add(Convert.ToDouble(value));
                                                    continue;
                                                }
                                            }
                                            double64Series.Add(double.NaN);
                                        }
                                    }
                                    values[index] = double64Series.ToArray();
                                    break;
                                case BaseType.DateTime:
                                    var timeSeries = new System.Collections.Generic.List<DateTime>();
                                    for (var dataColumnCount = 0; dataColumnCount < arrayLength; dataColumnCount++)
                                    {
                                        var isValid = true;
                                        object value = range.Offset[k + 1, dataColumnCount + 1].Text;
                                        if (!hasInvalidTimeProblem)
                                        {
                                            isValid = !TimeZoneInfo.Local.IsInvalidTime(indexDates[dataColumnCount]);
                                        }
                                        if (isValid)
                                        {
                                            // Parsed the same way as the index row: an OLE
                                            // Automation double, then any date-like value, else
                                            // MinValue.
                                            if (value is double)
                                            {
                                                timeSeries.Add(DateTime.FromOADate((double) value));
                                            }
                                            else if (Information.IsDate(value))
                                            {
                                                timeSeries.Add(Convert.ToDateTime(value));
                                            }
                                            else
                                            {
                                                timeSeries.Add(DateTime.MinValue);
                                            }
                                        }
                                    }
                                    values[index] = timeSeries.ToArray();
                                    break;
                            }
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(150, extractedHeaders[k]), TaskDialogIcon.Error, TaskDialogButton.Ok, null, null);
                            return;
                        }
                    }
                    // All rows go in together as one call, each an array whose length depends on
                    // how many cells were skipped.
                    structuredSeries.Append(values);

                    // The URI may carry the ModifiedReason parameter set above.
                    MyApp.API.SetNormeZa(modelUri.GetUri(),
                        new NormeZa(structuredSeries));

                    // The API reports a failure through HasException instead of throwing, so the
                    // outcome is checked here and shown as message 151 or 113.
                    if (MyApp.API.HasException)
                        TaskDialog.Show(ResModule.LoadResString(151, "structured series"), MyApp.API.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok, null, null);
                    else
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information, TaskDialogButton.Ok, null, null);
                }
                else if (templateProperty == null)
                {
                    // Shown only when no template property matched the profile; a matching
                    // property that is not a structure ends the method with no dialog.
                    TaskDialog.Show(ResModule.LoadResString(152, "Template", "Structured series"), TaskDialogIcon.Information, TaskDialogButton.Ok, null, null);
                }
            }
            catch (Exception ex)
            {
                // Covers failures from Excel interop, conversion or the API calls above; the user
                // gets no dialog in that case.
                Logger.Add(LoggingLevel.Error, ex, "Error while saving horizontal structured series data");
            }
        }

        private static int GetStructureColumnIndex(StructureColumnDefinitions structureColumnDefinitions, string name)
        {
            // Counts the definitions before the first case-insensitive name match, giving a
            // zero-based index. For example, with columns Date, Flag and Value, "value" returns 2.
            // With no match, the total count comes back.
            return structureColumnDefinitions.TakeWhile(sd => !sd.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Count();
        }

        #endregion
    }
}
