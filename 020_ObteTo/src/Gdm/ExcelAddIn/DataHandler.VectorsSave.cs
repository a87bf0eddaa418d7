/*
 * Turns blocks of worksheet cells into vector data and saves them to the store.
 * SaveHorizontalVectors and SaveVerticalVectors start from an anchor cell. The anchor and the
 * cells beside it give either a range uri or numeric indexes, and the cells along the other axis
 * hold one series uri each. For every validated model or alias uri of a vector base type, the save
 * methods get a NormeZa from the Refresh*Vectors methods and then send all of them in one
 * SetNormeZas call. The Set*VectorData helpers build boolean, date or numeric vectors from a
 * two-column object array of index and value. The save methods clear the shared _IsError flag, and
 * SetNumericVectorData sets it once it has asked about bad values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        #region Private Methods

        /// <summary>
        /// Saves series laid out in rows. The anchor cell `range` holds a range uri, a header label
        /// or nothing. The cells to its right in the same row hold indexes. The cells below it hold
        /// one series uri per row, and each series' values run to the right along that row. Every
        /// early exit returns without saving; only some of them show a message first.
        /// </summary>
        private static void SaveHorizontalVectors (Microsoft.Office.Interop.Excel.Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            NormeZas normeZas = new NormeZas();
            string userReason = string.Empty;
            TriState saveDialog = TriState.Default;


            // Clearing _IsError lets SetNumericVectorData ask its bad-value question again in this
            // save, instead of reusing the answer kept in _WrongValueResult.
            _IsError = false;
            bool isDynamicRange = false;


            if (validatedUris.Count == 0)
            {
                return;
            }

            // The keys come in dictionary order. For alias keys the loop reads validatedUris at
            // the same position, so the two collections must line up position by position.
            StringCollection validUris = new StringCollection(excelUris.Keys.ToArray());

            try
            {
                Microsoft.Office.Interop.Excel.Range regionRange = range.CurrentRegion.Columns;
                // Number of region columns up to and including the anchor. Example: the region
                // starts in column B (2) and the anchor is in D (4), so delta = 4 - 2 + 1 = 3.
                int delta = range.Column - range.CurrentRegion.Resize[1, 1].Column + 1;

                // When the anchor is the region's last column there are no data columns, so this
                // returns before the reason dialog is shown.
                if (regionRange.Columns.Count - delta == 0)
                {
                    return;
                }

                // Asking for the reason comes before any sheet work, so cancelling leaves nothing
                // half done. The reason is attached to each uri later as ModifiedReason.
                if (OfficeSettings.ShowSaveDialog)
                {
                    saveDialog = MyApp.Manager.ShowSaveReason(ref userReason);

                    if (saveDialog == TriState.False)
                    {
                        return;
                    }
                }


                // These two steps keep only the columns to the right of the anchor. Example: a
                // 6-column region with delta 1 becomes 5 columns, shifted one column right.
                regionRange = regionRange.Resize[regionRange.Rows.Count, regionRange.Columns.Count - delta];
                regionRange = regionRange.Offset[0, delta];
                // get indexes
                int[] excelindexes = new int[regionRange.Columns.Count];
                // Indexes are read from the anchor's own row, one cell per data column. A single
                // non-numeric cell empties the array, and the code then treats the block as having
                // no explicit indexes.
                for (int i = 1; i <= regionRange.Columns.Count; i++)
                {
                    object item = range.Offset[0, i].Value2;
                    if (Information.IsNumeric(item))
                    {
                        excelindexes[i - 1] = Convert.ToInt32(item);
                    }
                    else
                    {
                        excelindexes = new int[0];
                        break;
                    }
                }

                string value = range.Value2?.ToString().Trim() ?? string.Empty;
                if (!string.IsNullOrEmpty(value) && RangeUri.IsRangeUri(value) && (value.StartsWith("range://default", StringComparison.OrdinalIgnoreCase) == false))
                {
                    RangeUri rUri = new RangeUri(RangeKind.Vector);
                    rUri.SetUri(value);
                    // not valid range uri..to dynamic vectors .. then would not save
                    if (!rUri.IsValid)
                    {
                        // An invalid range uri stops the save without any message.
                        return;
                    }

                    // A uri without a start value needs the first index cell to be numeric,
                    // because that cell supplies the start.
                    if (!rUri.HasStartValue && !Information.IsNumeric((object)range.Offset[0, 1].Text))
                    {
                        TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.Warning);
                        return;
                    }

                    value = rUri.Uri;

                    // only if we have to use the static portion of the range.
                    if (!rUri.HasStartValue)
                    {
                        value = $"{rUri.Uri}/{range.Offset[0, 1].Value2}";
                    }

                    // Marks the uri as taken from the sheet; the flag is passed on to
                    // RefreshHorizontalVectors.
                    isDynamicRange = true;
                }
                else
                {
                    // Anchors starting with one of these labels end the save silently.
                    if (range.Value2 != null)
                    {
                        // range includes tenors either absolute or relative... then no need to save the vectors.
                        if (range.Value2.ToString().StartsWith("Tenors", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }
                    }

                    // nothing is entered for start and end date..and start date is not specified...then show a dialog..
                    if (range.Value2 == null && !Information.IsNumeric((object)range.Offset[0, 1].Text))
                    {
                        TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.Warning);
                        return;
                    }

                    // Convert.ToInt32 turns a null cell into 0 and rounds doubles to the nearest
                    // even integer on ties, so 2.5 gives 2.
                    int start = Convert.ToInt32(range.Offset[0, 1].Value2);
                    value = "range://";
                    if ((excelindexes.Length == 0) && (start != int.MinValue))
                    {
                        value += start.ToString();
                    }
                    else
                    {
                        BuildVectorRangeUri(ref value, excelindexes);
                    }


                    // If BuildVectorRangeUri leaves value empty, there is nothing to address and
                    // the save stops.
                    if (value == string.Empty)
                    {
                        return;
                    }
                }

                // Failures in here are shown to the user in a dialog, while the outer catch only
                // logs.
                try
                {
                    StringCollection uris = new StringCollection();

                    FindMax(excelUris);


                    for (int loop = 0; loop < validUris.Count; loop++)
                    {
                        // An alias key is replaced by the validated uri at the same position, so
                        // later lookups work on a resolved model uri.
                        ModelUri vcUri = UriBase.IsAliasUri(validUris[loop]) ? new ModelUri(validatedUris[loop]) : new ModelUri(validUris[loop]);

                        // The first index from GetAllUriIndexes places the uri cell startIndex + 1
                        // rows below the anchor, so 0 means the row directly under it.
                        long startIndex = GetAllUriIndexes(excelUris[validUris[loop]])[0];

                        if (!UriBase.IsModelOrAliasUri(validUris[loop]))
                        {
                            // Cells that hold neither a model nor an alias uri get a note and are
                            // left out of the save.
                            range.Offset[startIndex + 1, 0].AddCellComment(ResModule.LoadResString(153));
                            continue;
                        }

                        if (OfficeSettings.ShowSaveDialog && saveDialog == TriState.True)
                        {
                            // The reason is attached only when the dialog was shown and accepted.
                            vcUri.SetParameter("ModifiedReason", userReason);
                        }

                        // The version uri is preferred when some validated uri starts with it;
                        // otherwise the profile uri is used.
                        string profileUri = vcUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(vcUri.GetVersionUri(), true) ? vcUri.GetVersionUri() : vcUri.GetProfileUri();
                        // A uri with no matching validated entry is skipped without any message.
                        if (profileUri != null && validatedUris.ContainsStartingWith(profileUri, true))
                        {
                            // For a model uri, the first validated uri under the profile supplies
                            // the BaseType parameter. For an alias uri, the alias itself is used.
                            ModelUri vUri = !UriBase.IsAliasUri(validUris[loop]) ? new ModelUri(validatedUris.StartingWith(profileUri, true).First()) : new ModelUri(validUris[loop]);

                            BaseType baseType;
                            if (UriBase.IsAliasUri(validUris[loop]))
                            {
                                // The alias case reuses profileUri to hold the resolved uri. vcUri
                                // then takes the alias uri but keeps the parameters it held
                                // before, including any ModifiedReason.
                                profileUri = vcUri.GetUri();
                                vcUri.SetUri(vUri.GetUri());
                                vcUri.SetParameters(new ModelUri(profileUri).GetParameters());
                                // Enum.Parse is case-sensitive and throws on an unknown name. The
                                // inner catch then reports the error and ends the whole save, for
                                // every series.
                                baseType = vcUri.HasParameter("BaseType") ? (BaseType) Enum.Parse(typeof(BaseType), vcUri.GetParameter("BaseType")) : BaseType.None;
                            }
                            else
                            {
                                baseType = vUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), vUri.GetParameter("BaseType")) : BaseType.Matrix;
                            }

                            // When BaseType is missing, the default is None for an alias and
                            // Matrix otherwise. IsVector decides whether a series goes on, and
                            // non-vector series are dropped silently.
                            if (baseType.IsVector())
                            {
                                // The data block is one row that starts one column right of the
                                // uri cell and has one cell per data column, so each value lines
                                // up under its index cell.
                                NormeZa normeZa = RefreshHorizontalVectors(value, range.Offset[startIndex + 1, 1].Resize[1, regionRange.Columns.Count], excelindexes, baseType, options.ReplaceValue, isDynamicRange);

                                // A null result drops both the vector and its uri, so uris and
                                // normeZas stay paired.
                                if (normeZa != null)
                                {
                                    normeZas.Add(normeZa);
                                    uris.Add(vcUri.GetUri());
                                }
                            }
                        }
                    }

                    // Nothing collected means there is nothing to send, so message 133 is shown
                    // and the store is not called.
                    if (normeZas.Count == 0)
                    {
                        TaskDialog.Show(ResModule.LoadResString(133));
                        return;
                    }

                    // All vectors go to the store in one call. uris and normeZas are added in
                    // pairs, so their positions match.
                    MyApp.API.SetNormeZas(uris, normeZas);

                    // The store reports failure through HasException rather than by throwing, so
                    // it is checked after the call.
                    if (MyApp.API.HasException)
                    {
                        TaskDialog.Show("Save Data", ResModule.LoadResString(248), MyApp.API.Exception);
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the loop or the store call ends the save for all series
                    // that remain.
                    TaskDialog.Show("Refresh Data", ResModule.LoadResString(151, "vectors"), ex);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while saving horizontal vectors");
            }
        }



        /// <summary>
        /// Mirror of SaveHorizontalVectors with rows and columns swapped. The indexes run down the
        /// anchor's column, the series uris run along the anchor's row, and each series' values go
        /// down the column below its uri cell.
        /// </summary>
        private static void SaveVerticalVectors (Microsoft.Office.Interop.Excel.Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            NormeZas normeZas = new NormeZas();
            string userReason = string.Empty;
            TriState saveDialog = TriState.Default;


            _IsError = false;
            bool isDynamicRange = false;


            if (validatedUris.Count == 0)
            {
                return;
            }

            StringCollection validUris = new StringCollection(excelUris.Keys.ToArray());

            try
            {
                Microsoft.Office.Interop.Excel.Range regionRange = range.CurrentRegion.Rows;
                // Number of region rows down to and including the anchor. Example: the region
                // starts at row 2 and the anchor is at row 2, so delta = 1.
                int delta = range.Row - range.CurrentRegion.Resize[1, 1].Row + 1;

                if (regionRange.Rows.Count - delta == 0)
                {
                    return;
                }


                if (OfficeSettings.ShowSaveDialog)
                {
                    saveDialog = MyApp.Manager.ShowSaveReason(ref userReason);

                    if (saveDialog == TriState.False)
                    {
                        return;
                    }
                }


                // These two steps keep only the rows below the anchor. Example: a 10-row region
                // with delta 1 becomes 9 rows, shifted one row down.
                regionRange = regionRange.Resize[regionRange.Rows.Count - delta, regionRange.Columns.Count];
                regionRange = regionRange.Offset[delta, 0];
                // get indexes
                int[] excelindexes = new int[regionRange.Rows.Count];
                // Indexes are read down the anchor's column. A single non-numeric cell empties the
                // array, just as in the horizontal layout.
                for (int i = 1; i <= regionRange.Rows.Count; i++)
                {
                    object item = range.Offset[i, 0].Value2;
                    if (Information.IsNumeric(item))
                    {
                        excelindexes[i - 1] = Convert.ToInt32(item);
                    }
                    else
                    {
                        excelindexes = new int[0];
                        break;
                    }
                }

                string value = range.Value2?.ToString().Trim() ?? string.Empty;
                if (!string.IsNullOrEmpty(value) && RangeUri.IsRangeUri(value) && (value.StartsWith("range://default", StringComparison.OrdinalIgnoreCase) == false))
                {
                    RangeUri rUri = new RangeUri(RangeKind.Vector);
                    rUri.SetUri(value);
                    // not valid range uri..to dynamic vectors .. then would not save
                    if (!rUri.IsValid)
                    {
                        return;
                    }

                    // The cell directly below the anchor must be numeric when the uri has no start
                    // value.
                    if (!rUri.HasStartValue && !Information.IsNumeric((object)range.Offset[1, 0].Text))
                    {
                        TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.Warning);
                        return;
                    }

                    value = rUri.Uri;

                    // only if we have to use the static portion of the range.
                    if (!rUri.HasStartValue)
                    {
                        // The cell directly below the anchor supplies the start that the range uri
                        // lacks.
                        value = $"{rUri.Uri}/{range.Offset[1, 0].Value2}";
                    }

                    isDynamicRange = true;
                }
                else
                {
                    if (range.Value2 != null)
                    {
                        // range includes tenors either absolute or relative... then no need to save the vectors.
                        if (range.Value2.ToString().StartsWith("Tenors", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("DeliveryDates", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("AbsoluteTenors", StringComparison.OrdinalIgnoreCase) ||
                        range.Value2.ToString().StartsWith("RelativeTenors", StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }
                    }

                    // nothing is entered for start and end date..and start date is not specified...then show a dialog..
                    if (range.Value2 == null && !Information.IsNumeric((object)range.Offset[1, 0].Text))
                    {
                        TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.Warning);
                        return;
                    }

                    // A null cell converts to 0, so the start defaults to 0 when the anchor holds
                    // text but the first index cell is empty.
                    int start = Convert.ToInt32(range.Offset[1, 0].Value2);
                    value = "range://";
                    if ((excelindexes.Length == 0) && (start != int.MinValue))
                    {
                        value += start.ToString();
                    }
                    else
                    {
                        BuildVectorRangeUri(ref value, excelindexes);
                    }


                    if (value == string.Empty)
                    {
                        return;
                    }
                }

                try
                {
                    StringCollection uris = new StringCollection();

                    FindMax (excelUris);


                    for (int loop = 0; loop < validUris.Count; loop++)
                    {
                        ModelUri vcUri = UriBase.IsAliasUri(validUris[loop]) ? new ModelUri(validatedUris[loop]) : new ModelUri(validUris[loop]);
                        
                        // Here startIndex counts columns to the right of the anchor, so 0 means
                        // the column directly beside it.
                        long startIndex = GetAllUriIndexes(excelUris[validUris[loop]])[0];

                        if (!UriBase.IsModelOrAliasUri(validUris[loop]))
                        {
                            // The note goes on the uri cell in the anchor row.
                            range.Offset[0, startIndex + 1].AddCellComment(ResModule.LoadResString(153));
                            continue;
                        }

                        if (OfficeSettings.ShowSaveDialog && saveDialog == TriState.True)
                        {
                            vcUri.SetParameter("ModifiedReason", userReason);
                        }

                        string profileUri = vcUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(vcUri.GetVersionUri(), true) ? vcUri.GetVersionUri() : vcUri.GetProfileUri();
                        if (profileUri != null && validatedUris.ContainsStartingWith(profileUri, true))
                        {
                            ModelUri vUri = !UriBase.IsAliasUri(validUris[loop]) ? new ModelUri(validatedUris.StartingWith(profileUri, true).First()) : new ModelUri(validUris[loop]);

                            BaseType baseType;
                            if (UriBase.IsAliasUri(validUris[loop]))
                            {
                                profileUri = vcUri.GetUri();
                                vcUri.SetUri(vUri.GetUri());
                                vcUri.SetParameters(new ModelUri(profileUri).GetParameters());
                                baseType = vcUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), vcUri.GetParameter("BaseType")) : BaseType.None;
                            }
                            else
                            {
                                baseType = vUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), vUri.GetParameter("BaseType")) : BaseType.Matrix;
                            }
                            
                            if (baseType.IsVector())
                            {
                                // The data block is one column that starts one row below the uri
                                // cell and has one cell per data row.
                                NormeZa normeZa = RefreshVerticalVectors(
                                    value,
                                    range.Offset[1, startIndex + 1].Resize[regionRange.Rows.Count, 1],
                                    excelindexes,
                                    baseType,
                                    options.ReplaceValue,
                                    isDynamicRange
                                );

                                if (normeZa != null)
                                {
                                    normeZas.Add(normeZa);
                                    uris.Add(vcUri.GetUri());
                                }
                            }
                        }
                    }

                    if (normeZas.Count == 0)
                    {
                        TaskDialog.Show(ResModule.LoadResString(133));
                        return;
                    }

                    MyApp.API.SetNormeZas(uris, normeZas);

                    if (MyApp.API.HasException)
                    {
                        TaskDialog.Show("Save Data", ResModule.LoadResString(248), MyApp.API.Exception);
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(113));
                    }
                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Refresh Data", ResModule.LoadResString(151, "vectors"), ex);
                }
            }
            catch (Exception ex)
            {
                // Only logged; errors from the loop and the store call were already shown by the
                // inner catch.
                Logger.Add(LoggingLevel.Error, ex, "Error while saving vertical vectors");
            }
        }



        /// <summary>
        /// Builds a BooleanVector from rows of index (column 0) and value (column 1). The vector is
        /// assigned to normeZa only if no exception occurs.
        /// </summary>
        private static void SetBoolVectorData (ref NormeZa normeZa, string range, object[,] excelData)
        {
            BooleanVector booleanVector = new BooleanVector();
            RangeUri rUri = new RangeUri();
            rUri.SetKind(RangeKind.Vector);
            rUri.SetUri(range);
            booleanVector.RangeUri = range;
            try
            {
                // An empty first index cell means the rows carry no indexes. The values are then
                // taken as one contiguous run that follows the range uri.
                if (excelData[0, 0] == null)
                {
                    bool[] boolValues = new bool[excelData.GetLength(0)];
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {
                        if (excelData[i, 1] != null)
                        {
                            // The comparison with "True" and "False" is case-sensitive. Excel
                            // boolean cells hold bool values, whose ToString gives exactly these
                            // words.
                            if (excelData[i, 1].ToString() == bool.TrueString || excelData[i, 1].ToString() == bool.FalseString)
                            {
                                boolValues[i] = Convert.ToBoolean(excelData[i, 1]);
                                continue;
                            }
                        }

                        // Any other nonzero number is true, and everything else is false. For
                        // example, 2 gives true while 0, text or an empty cell give false.
                        if (Information.IsNumeric(excelData[i, 1]) && Convert.ToDouble(excelData[i, 1]) != 0)
                        {
                            boolValues[i] = Convert.ToBoolean(bool.TrueString);
                        }
                        else
                        {
                            boolValues[i] = Convert.ToBoolean(bool.FalseString);
                        }
                    }
                    booleanVector.Initialize(rUri, boolValues);
                }
                else
                {
                    rUri.SetUri(range);
                    // Every index of the range starts as false, so index positions with no
                    // matching sheet row stay false.
                    booleanVector.Data = new bool[GetIndexes(rUri).Count];
                    for (int i = 0; i < booleanVector.Data.Length; i++)
                    {
                        booleanVector.Data[i] = Convert.ToBoolean(bool.FalseString);
                    }
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {
                        if (normeZa.IsVector)
                        {
                            // This cast unboxes, so column 0 must hold boxed int values. Any other
                            // type throws, and the catch below logs it and leaves BooleanVector
                            // unset.
                            int index = (int)excelData[i, 0];
                            if (Information.IsNumeric(excelData[i, 1]))
                            {
                                // A numeric cell other than negative infinity or the text "true"
                                // goes through Convert.ToBoolean, so 3 gives true and 0 gives
                                // false.
                                if (!Convert.ToDouble(excelData[i, 1]).Equals(double.NegativeInfinity) && !excelData[i, 1].ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    booleanVector.SetValue(index, Convert.ToBoolean(excelData[i, 1]));
                                    continue;
                                }
                            }
                            // Reached for non-numeric cells, negative infinity or "true". Only a
                            // nonzero number gets set to true here; anything else keeps the false
                            // default.
                            if (Information.IsNumeric(excelData[i, 1]) && Convert.ToInt32(excelData[i, 1]) != 0)
                            {
                                booleanVector.SetValue(index, Convert.ToBoolean(bool.TrueString));
                            }
                        }
                    }
                }
                normeZa.BooleanVector = booleanVector;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while setting data for boolean vector");
            }
        }


        /// <summary>
        /// Builds a DateVector from index and value rows in the same two modes as
        /// SetBoolVectorData. Cells that cannot be read as dates become DateTime.MinValue.
        /// </summary>
        private static void SetDateVectorData (ref NormeZa normeZa, string range, object[,] excelData)
        {
            DateVector dateVector = new DateVector();
            RangeUri rUri = new RangeUri();
            rUri.SetKind(RangeKind.Vector);
            rUri.SetUri(range);            
            dateVector.RangeUri = range;
            try
            {
                // An empty first index cell selects the contiguous mode, in which rows map to
                // positions in order.
                if (excelData[0, 0] == null)
                {
                    DateTime[] dateValues = new DateTime[excelData.GetLength(0)];
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {

                        if (excelData[i, 1] is double)
                        {
                            // Excel keeps dates as OLE Automation serial numbers, so a double cell
                            // is converted with FromOADate. A fraction of .5 gives noon.
                            dateValues[i] = DateTime.FromOADate((double)excelData[i, 1]);
                        }
                        else if (Information.IsDate(excelData[i, 1]))
                        {
                            // Text that parses as a date is converted directly.
                            dateValues[i] = Convert.ToDateTime(excelData[i, 1]);
                        }
                        else
                        {
                            // Anything else is stored as MinValue, so every position in the array
                            // holds a value.
                            dateValues[i] = DateTime.MinValue;
                        }
                    }
                    dateVector.Initialize(rUri, dateValues);
                }
                else
                {
                    rUri.SetUri(range);
                    // Index positions that no sheet row fills keep MinValue.
                    dateVector.Data = new DateTime[GetIndexes(rUri).Count];
                    for (int i = 0; i < dateVector.Data.Length; i++)
                    {
                        dateVector.Data[i] = DateTime.MinValue;
                    }
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {
                        if (normeZa.IsVector)
                        {
                            // Unboxing cast: column 0 must hold boxed ints, or the catch logs the
                            // error and DateVector stays unset.
                            int index = (int)excelData[i, 0];
                            if (excelData[i, 1] is double)
                            {
                                // Cells that are neither doubles nor dates are skipped, leaving
                                // MinValue in place.
                                dateVector.SetValue(index, DateTime.FromOADate((double)excelData[i, 1]));
                            }
                            else if (Information.IsDate(excelData[i, 1]))
                            {
                                dateVector.SetValue(index, Convert.ToDateTime(excelData[i, 1]));
                            }
                        }
                    }
                }
                normeZa.DateVector = dateVector;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while setting data for date vector");
            }
        }



        /// <summary>
        /// Builds a NumericVector from index and value rows. A bad cell (non-numeric, or negative
        /// infinity) brings up a Yes/No question, asked at most once while _IsError stays set.
        /// </summary>
        private static void SetNumericVectorData (ref NormeZa normeZa, string range, object[,] excelData, bool overWrite)
        {
            NumericVector numericVec = new NumericVector();
            RangeUri rUri = new RangeUri();
            rUri.SetKind(RangeKind.Vector);
            rUri.SetUri(range);
            // A range uri with no scale takes its scale method from the range already stored on
            // normeZa, so saving does not change the scaling of the existing vector.
            if (rUri.Scale.Equals("UNKNOWN"))
            {   // read scaling from existing vector
                RangeUri tmpUri = new RangeUri();
                tmpUri.SetUri(normeZa.RangeUri);
                rUri.ScaleMethod = tmpUri.ScaleMethod;
            }
            // Unlike the boolean and date helpers, this stores the rebuilt uri, so the copied
            // scale method is part of it.
            numericVec.RangeUri = rUri.GetUri();

            try
            {
                // An empty first index cell selects the contiguous mode, in which each row fills
                // the next value.
                if (excelData[0, 0] == null)
                {
                    double[] values = new double[excelData.GetLength(0)];
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {
                        if (excelData[i, 1] != null)
                        {
                            // A negative-infinity value counts as bad, just like text.
                            if (!Information.IsNumeric(excelData[i, 1]) || Convert.ToDouble(excelData[i, 1]).Equals(double.NegativeInfinity))
                            {
                                // Only the first bad cell shows the dialog. Later bad cells reuse
                                // _WrongValueResult until a save method clears _IsError.
                                if (!_IsError)
                                {
                                    _WrongValueResult = TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                                    _IsError = true;
                                }
                                // Yes turns this bad cell, and every later one, into NaN.
                                if (_WrongValueResult == TaskDialogButton.Yes)
                                {
                                    values[i] = double.NaN;
                                    continue;
                                }
                                else
                                {
                                    // Answering No sets the caller's normeZa to null through the
                                    // ref parameter. The Refresh* callers can then return null, so
                                    // the save loop leaves out this vector and its uri.
                                    normeZa = null;
                                    return;
                                }
                            }
                        }
                        // Empty cells become NaN rather than 0.
                        if (excelData[i, 1] == null)
                        {
                            values[i] = double.NaN;
                        }
                        else
                        {
                            values[i] = Convert.ToDouble(excelData[i, 1]);
                        }
                    }
                    numericVec.Initialize(rUri, values);
                }
                else
                {
                    rUri.SetUri(range);
                    // The array is sized to every index of the range. Positions with no sheet row
                    // keep the fill value chosen from overWrite.
                    numericVec.Data = new double[GetIndexes(rUri).Count];
                    for (int i = 0; i < numericVec.Data.Length; i++)
                    {
                        // NaN when overWrite is true, and this fixed tiny positive value
                        // otherwise, so the two cases fill untouched positions differently.
                        numericVec.Data[i] = overWrite ? double.NaN : 2.2250738585072014e-308;
                    }
                    for (int i = 0; i < excelData.GetLength(0); i++)
                    {
                        if (normeZa.IsVector)
                        {
                            // Unboxing cast: column 0 must hold boxed ints, or the catch logs the
                            // error and NumericVector stays unset.
                            int index = (int)excelData[i, 0];
                            if (excelData[i, 1] != null)
                            {
                                // Same rules for bad cells as in the contiguous mode, applied per
                                // index.
                                if (!Information.IsNumeric(excelData[i, 1]) || Convert.ToDouble(excelData[i, 1]).Equals(double.NegativeInfinity))
                                {
                                    if (!_IsError)
                                    {
                                        _WrongValueResult = TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                                        _IsError = true;
                                    }
                                    if (_WrongValueResult == TaskDialogButton.Yes)
                                    {
                                        numericVec.SetValue(index, double.NaN);
                                        continue;
                                    }
                                    else
                                    {
                                        normeZa = null;
                                        return;
                                    }
                                }
                            }
                            // Empty cells store NaN; other cells store their numeric value at the
                            // row's index.
                            numericVec.SetValue(index, excelData[i, 1] == null ? double.NaN : Convert.ToDouble(excelData[i, 1]));
                        }
                    }
                }

                normeZa.NumericVector = numericVec;
            }
            catch (Exception ex)
            {
                // After a logged error normeZa keeps its earlier NumericVector. It is not set to
                // null, so the vector may still be saved.
                Logger.Add(LoggingLevel.Error, ex, "Error while setting data for numeric vector");
            }
        }

        #endregion
    }
}
