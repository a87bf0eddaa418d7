/*
 * Writes the selected vector series into a worksheet and reads single series back from it.
 * LoadVectorData places one series per column (vertical) or per row (horizontal), with index
 * labels along one edge, a URI cell per series, optional headers and a data block. It fills object
 * arrays first and writes each block in one assignment. The two refresh methods read one series'
 * cells and pass index/value pairs to SetValuesToNormeZa, turning blanks, errors and the
 * replacement text back into nulls. Failures are recorded in MyApp.Manager.ExceptionCells and as
 * cell comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Ixbetia;
using Ixbetia.WinACL;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// Class used for loading and refreshing Excel Ranges
    /// </summary>
    internal static partial class DataHandler
    {
        /// <summary>
        /// Lays out the selected series around the anchor cell in range and registers the filled
        /// area as a named region. Returns true when at least one series carried an exception or a
        /// formula gave a non-vector result. Returns false when a size or data-count check stops
        /// the load. If an exception is thrown, it is logged and the flag gathered so far is
        /// returned.
        /// </summary>
        private static bool LoadVectorData(Range range, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // Only the vector series are taken here. The first one's RangeUri supplies the index
            // list used for every series, and the count check further down compares the other
            // series against it.
            NormeZas vectors = new NormeZas(MyApp.Manager.SelNormeZas.GetVectors());
            List<int> viewIndexes = new List<int>();
            int[] indexes = null;
            // The smallest and largest positions across all URI entries. The largest sizes the
            // arrays for a full load, and a smallest of 0 decides how array slots are counted.
            int maxIndex = FindMax(excelUris);
            int minIndex = FindMin(excelUris);
            RangeUri firstRangeUri = null;
            if (vectors.Count > 0)
            {
                firstRangeUri = new RangeUri(vectors[0].RangeUri, RangeKind.Vector);
                // indexes holds the first vector's index labels. viewIndexes holds positions into
                // that array after Skip and ReverseOrder are applied, and it sets the number of
                // data rows (vertical) or data columns (horizontal).
                indexes = (int[])GetIndexes(firstRangeUri).ToArray(typeof(int));
                viewIndexes = GetVectorViewIndexes(vectors, indexes, options.Skip, options.ReverseOrder);
            }
            // A full load reserves one slot per position up to maxIndex, so gaps stay empty; a
            // selection reserves one slot per URI. Example: positions 0, 2 and 5 give 6 slots for
            // a full load and 3 for a selection.
            int uriCount = !options.IsSelection ? (maxIndex + 1) : GetTotalUrisNumber(excelUris);
            object[,] dataValues = null;
            object[,] statusValues = null;
            bool hasErrors = false;
            try
            {
                PropertyTable allModelProperties = null;
                // Model properties are fetched only when a header is shown and the chosen header
                // uses custom names. Otherwise allModelProperties stays null when headers are
                // built.
                if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                {
                    allModelProperties = MyApp.API.GetAllModelProperties(vectors.GetUris());
                }
                int columnIndex = 0;
                if (options.IsSelection)
                {
                    // For a selection, the first position of the first key offsets where the URI
                    // line, header line and data block are written.
                    columnIndex = GetAllUriIndexes(excelUris[excelUris.Keys.ToArray()[0]])[0];
                }
                // Vertical layout: index labels run down the anchor column, and each series has a
                // URI cell in the anchor row with its data below. This branch always returns, so
                // the code after it handles only the horizontal layout.
                if (options.DisplayMode == DisplayType.Vertical)
                {
                    if (options.ClearContents)
                    {
                        ClearSelection(excelUris, options.IsSelection, range, true);
                    }
                    if ((vectors.Count > 0) && (viewIndexes.Count != 0))
                    {
                        // Far edge of the block: one URI row plus one row per index, and one index
                        // column plus maxIndex + 1 series columns. Example: anchor at row 10 with
                        // 5 indexes gives lastRow 16.
                        int lastRow = range.Row + viewIndexes.Count + 1;
                        int lastColumn = range.Column + maxIndex + 1;
                        if (lastRow > range.Worksheet.Rows.Count || lastColumn > range.Worksheet.Columns.Count)
                        {
                            // When the columns overflow, lastRow is reused to carry the column
                            // extent, so the one message gets the overflowing extent and the
                            // matching sheet limit.
                            int limit = range.Worksheet.Rows.Count;
                            if (lastColumn > range.Worksheet.Columns.Count)
                            {
                                lastRow = lastColumn;
                                limit = range.Worksheet.Columns.Count;
                            }
                            TaskDialog.Show(ResModule.LoadResString(0x95, new object[] { lastRow, limit }), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                            return false;
                        }
                        // Index labels are taken through viewIndexes so they match the order and
                        // skipping of the data rows. They are written below the anchor in one
                        // call, and format "0" shows them as whole numbers.
                        int[,] values = new int[viewIndexes.Count, 1];
                        for (int m = 0; m < viewIndexes.Count; m++)
                        {
                            values[m, 0] = indexes[viewIndexes[m]];
                        }
                        Range indexRange = range.Offset[1, 0].Resize[viewIndexes.Count, 1];
                        if (vectors.Count > 0)
                        {
                            indexRange.Value2 = values;
                        }
                        indexRange.NumberFormat = "0";
                        // Data and status arrays exist only when there is data to show. With no
                        // vectors or no view indexes they stay null.
                        dataValues = new object[viewIndexes.Count, uriCount];
                        statusValues = new object[viewIndexes.Count, uriCount];
                    }
                    object[,] uriValues = new object[1, uriCount];
                    object[,] headerValues = new object[1, uriCount];
                    // From here every selected series is used, not only the vector ones, so scalar
                    // results and formulas also get a URI cell.
                    vectors = MyApp.Manager.SelNormeZas;
                    // The anchor cell gets the range text, preferring the original form when one
                    // is kept.
                    range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;
                    if (OfficeSettings.ClearInvalidModel)
                    {
                        // Entries for invalid models are dropped. If none are left, the URI row is
                        // cleared across all slots and the method stops with no data written.
                        excelUris = RemoveInvalidModels(excelUris, vectors);
                        if (excelUris.Count == 0)
                        {
                            range.Offset[0, columnIndex + 1].Resize[1, uriCount].Clear();
                            return hasErrors;
                        }
                    }
                    List<int> dateColumns = new List<int>();
                    int column = 0;
                    int dataCount;
                    string format;
                    // The check runs only when a first vector supplied indexes. If it fails, the
                    // message gets the index count, the first vector's original URI, and the count
                    // and format returned by the check.
                    if ((indexes != null) && !ValidateDataCount(vectors, indexes.Length, out dataCount, out format))
                    {
                        TaskDialog.Show(ResModule.LoadResString(0xd9, new object[] { indexes.Length, firstRangeUri.GetOriginalUri(), dataCount, format }), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                        return false;
                    }
                    // Series are matched to URI entries by the string form of Tag. One series may
                    // sit at several positions, and each position gets its own column.
                    foreach (NormeZa data in vectors)
                    {
                        bool unsupported = false;
                        if (excelUris.ContainsKey(data.Tag.ToString()))
                        {
                            foreach (int uriIndex in GetAllUriIndexes(excelUris[data.Tag.ToString()]))
                            {
                                int rangeColumnIndex;
                                // For a full load or a selection starting at position 0, the array
                                // column equals the position, so gaps stay empty. Otherwise
                                // positions give only the cell offset while column keeps counting
                                // from 0. Example: selected positions 3 and 4 write cells 4 and 5
                                // to the right of the anchor and array columns 0 and 1.
                                if (!options.IsSelection || (minIndex == 0))
                                {
                                    column = uriIndex;
                                    rangeColumnIndex = column;
                                }
                                else
                                {
                                    rangeColumnIndex = uriIndex;
                                }
                                Range uriCell = range.Offset[0, rangeColumnIndex + 1];
                                // Comments tagged "GDM_AUTOREFRESH" are removed before this load
                                // adds its own comments to the cell.
                                uriCell.ClearCellComments("GDM_AUTOREFRESH");
                                // The header sits one row above the URI cell, so it is skipped
                                // when the anchor is in row 1. It is also skipped for series that
                                // carry an exception.
                                if (options.ShowHeader && !data.HasException && range.Row != 1)
                                {
                                    Range headerCell = range.Offset[-1, rangeColumnIndex + 1];
                                    if (OfficeSettings.WrapText)
                                    {
                                        headerCell.WrapText = true;
                                    }
                                    string uri = string.Empty;
                                    string headerText = GetNormeZaProperties(data, allModelProperties, options.SelHeader, ref uri, true);
                                    if (!string.IsNullOrEmpty(uri))
                                    {
                                        // When the header lookup returns a link, the cell becomes
                                        // a hyperlink. Its text is the header text when that is
                                        // longer than one character, and the URI otherwise.
                                        string displayText = ((headerText.Remove(0, 1) != string.Empty) ? headerText : uri);
                                        headerCell.Worksheet.Hyperlinks.Add(headerCell, uri, Type.Missing, Type.Missing, displayText);
                                        headerValues[0, column] = displayText;
                                    }
                                    else
                                    {
                                        headerValues[0, column] = headerText;
                                    }
                                }
                                // The URI text is the entry at this exact position, or null when
                                // none matches.
                                string uriText = excelUris[data.Tag.ToString()].Find(eu => eu.Index == rangeColumnIndex)?.Uri;
                                // A formula source shows a GdmUri formula in place of its URI. A
                                // non-vector result is marked as an error with a comment, and the
                                // data loop below still runs for it.
                                if (VersionBase.IsSourceFormula(data.Tag.ToString()))
                                {
                                    uriText = ExcelHandler.AddFormula("GdmUri", new object[] { "FORMULA", data.Tag.ToString() });
                                    if (!data.BaseType.IsVector())
                                    {
                                        hasErrors = true;
                                        MyApp.Manager.ExceptionCells.Add(uriCell);
                                        uriCell.AddCellComment("Formula result is not of vector type. Data for this formula cannot be displayed along with vector data");
                                    }
                                }
                                if (uriValues != null)
                                {
                                    uriValues[0, column] = uriText;
                                }
                                else
                                {
                                    uriCell.Value2 = uriText;
                                }
                                // One value per view index goes into the series' column. Missing
                                // numbers, missing dates and empty strings become
                                // options.ReplaceValue; booleans are copied as they are.
                                if (!data.HasException)
                                {
                                    int row = 0;
                                    foreach (int index in viewIndexes)
                                    {
                                        switch (data.BaseType)
                                        {
                                            case BaseType.Numeric:
                                                {
                                                    double dataValue = data.NumericVector[index];
                                                    if (!dataValue.IsMissing())
                                                    {
                                                        dataValues[row, column] = dataValue;
                                                    }
                                                    else
                                                    {
                                                        dataValues[row, column] = options.ReplaceValue;
                                                    }
                                                    // In this layout statuses are stored whenever the
                                                    // series has them. ShowStatus is checked only when
                                                    // the statuses are written out.
                                                    if (data.HasStatuses)
                                                        statusValues[row, column] = data.Statuses[index];
                                                    break;
                                                }
                                            case BaseType.String:
                                                {
                                                    string stringValue = data.StringVector[index];
                                                    if (!string.IsNullOrEmpty(stringValue))
                                                    {
                                                        dataValues[row, column] = stringValue;
                                                    }
                                                    else
                                                    {
                                                        dataValues[row, column] = options.ReplaceValue;
                                                    }
                                                    break;
                                                }
                                            case BaseType.Boolean:
                                                {
                                                    bool booleanValue = data.BooleanVector[index];
                                                    dataValues[row, column] = booleanValue;
                                                    break;
                                                }
                                            case BaseType.DateTime:
                                                {
                                                    DateTime time = data.DateVector[index];
                                                    if (!time.IsMissing())
                                                    {
                                                        dataValues[row, column] = time;
                                                    }
                                                    else
                                                    {
                                                        dataValues[row, column] = options.ReplaceValue;
                                                    }
                                                    // The column is added once per row, so it can appear
                                                    // many times. Each entry applies the same date
                                                    // format again.
                                                    dateColumns.Add(column);
                                                    break;
                                                }
                                            // Any other base type leaves its cells empty, and the
                                            // cell comment is added after the row loop.
                                            default:
                                                unsupported = true;
                                                break;
                                        }
                                        row++;
                                    }
                                    // Series that carry an exception get their message as a
                                    // comment instead of data, and their cell is added to
                                    // ExceptionCells.
                                    if (!VersionBase.IsSourceFormula(data.Tag.ToString()))
                                        AddInfoComment(data, range.Offset[0, rangeColumnIndex + 1], false);
                                }
                                else
                                {
                                    hasErrors = true;
                                    MyApp.Manager.ExceptionCells.Add(uriCell);
                                    uriCell.AddCellComment(data.Exception);
                                }
                                if (unsupported)
                                {
                                    uriCell.AddCellComment(ResModule.LoadResString(0x7f, new object[] { "Vector" }));
                                }
                                // column advances after every position. In the gap-keeping mode
                                // the next iteration overwrites it with the position.
                                column++;
                            }
                        }
                    }
                    if (OfficeSettings.WrapText)
                    {
                        range.EntireRow.WrapText = true;
                    }
                    // The whole URI row is written in one call, starting one column right of the
                    // anchor and shifted by columnIndex.
                    range.Offset[0, columnIndex + 1].Resize[1, uriCount].Value2 = uriValues;
                    if (range.Row != 1)
                    {
                        // With headers off, header cells that still hold a GdmHeader formula are
                        // cleared. Any other text above the block is left as it is.
                        Range headerRange = range.Offset[-1, columnIndex + 1].Resize[1, uriCount];
                        if (options.ShowHeader)
                        {
                            headerRange.Value2 = headerValues;
                        }
                        else if (headerRange.Find("GdmHeader", Type.Missing, XlFindLookIn.xlFormulas, XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing) != null)
                        {
                            headerRange.ClearContents();
                        }
                    }
                    if (viewIndexes.Count > 0)
                    {
                        // The data block starts one row below the URI row. Cells are cleared here
                        // only when ClearSelection did not already clear them at the start.
                        Range dataRange = range.Offset[1, columnIndex + 1].Resize[viewIndexes.Count, uriCount];
                        if (!options.ClearContents)
                        {
                            dataRange.ClearCells();
                        }
                        PlaceValues(dataRange, dataValues);
                        dataRange.ClearComments();
                        // AutoFormat is skipped when the block is a single cell.
                        if (dataRange.Count != 1)
                        {
                            dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // A precision of -1 means "General". Any other value is turned into a
                        // number format by GetNumberFormat.
                        dataRange.NumberFormat = (options.Precision != -1) ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";
                        if (dateColumns.Count > 0)
                        {
                            foreach (int dateColumn in dateColumns)
                            {
                                // Date columns are set after the block-wide format, so they end
                                // with the short date-time format instead of the numeric one.
                                range.Offset[1, columnIndex + dateColumn + 1].Resize[viewIndexes.Count, 1].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                            }
                        }
                        if (OfficeSettings.ShowStatus && (statusValues != null))
                        {
                            // Statuses are shown only when the setting is on and data arrays were
                            // created.
                            ShowStatuses(dataRange, statusValues, DisplayType.Vertical);
                        }
                    }
                    // The region covers the anchor, the index column, the URI row and the data
                    // block. Example: 5 indexes and 3 slots give a 6 by 4 region.
                    MyApp.ExcelApp.AddRegion(options.Name, range.Resize[viewIndexes.Count + 1, uriCount + 1]);
                    return hasErrors;
                }
                // Horizontal layout mirrors the vertical one with rows and columns swapped: index
                // labels run along the anchor row, URIs go down the anchor column, headers sit to
                // their left and data fills the rows to the right.
                if (options.ClearContents)
                {
                    ClearSelection(excelUris, options.IsSelection, range, false);
                }
                if ((vectors.Count > 0) && (viewIndexes.Count != 0))
                {
                    // Far edge of the block: one index row plus maxIndex + 1 series rows, and one
                    // URI column plus one column per index.
                    int lastColumn = range.Column + viewIndexes.Count + 1;
                    int lastRow = range.Row + maxIndex + 1;
                    if (lastColumn > range.Worksheet.Columns.Count || lastRow > range.Worksheet.Rows.Count)
                    {
                        int limit = range.Worksheet.Columns.Count;
                        if (lastRow > range.Worksheet.Rows.Count)
                        {
                            // When the rows overflow, lastColumn is reused to carry the row
                            // extent, so the message shows the overflowing extent with the row
                            // limit.
                            lastColumn = lastRow;
                            limit = range.Worksheet.Rows.Count;
                        }
                        TaskDialog.Show(ResModule.LoadResString(0x95, new object[] { lastColumn, limit }), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
                        return false;
                    }
                    // The index labels go to the right of the anchor in one row, ordered by
                    // viewIndexes like the data columns.
                    int[,] values = new int[1, viewIndexes.Count];
                    for (int n = 0; n < viewIndexes.Count; n++)
                    {
                        values[0, n] = indexes[viewIndexes[n]];
                    }
                    Range indexRange = range.Offset[0, 1].Resize[1, viewIndexes.Count];
                    if (vectors.Count > 0)
                    {
                        indexRange.Value2 = values;
                    }
                    indexRange.NumberFormat = "0";
                    // Arrays are sized with one row per slot and one column per view index.
                    dataValues = new object[uriCount, viewIndexes.Count];
                    statusValues = new object[uriCount, viewIndexes.Count];
                }
                object[,] rowUriValues = new object[uriCount, 1];
                object[,] rowHeaderValues = new object[uriCount, 1];
                vectors = MyApp.Manager.SelNormeZas;
                range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;
                if (OfficeSettings.ClearInvalidModel)
                {
                    excelUris = RemoveInvalidModels(excelUris, vectors);
                    if (excelUris.Count == 0)
                    {
                        // With no valid models left, the URI column below the anchor is cleared
                        // and the method stops.
                        range.Offset[columnIndex + 1, 0].Resize[uriCount, 1].Clear();
                        return hasErrors;
                    }
                }
                List<int> dateRows = new List<int>();
                int rowIndex = 0;
                int rowDataCount;
                string rowFormat;
                if ((indexes != null) && !ValidateDataCount(vectors, indexes.Length, out rowDataCount, out rowFormat))
                {
                    TaskDialog.Show(ResModule.LoadResString(0xd9, new object[] { indexes.Length, firstRangeUri.GetOriginalUri(), rowDataCount, rowFormat }), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                    return false;
                }
                foreach (NormeZa data in vectors)
                {
                    bool unsupported = false;
                    if (excelUris.ContainsKey(data.Tag.ToString()))
                    {
                        foreach (int uriIndex in GetAllUriIndexes(excelUris[data.Tag.ToString()]))
                        {
                            int rangeRowIndex;
                            // This follows the vertical rule: the array row equals the position
                            // for a full load or a selection starting at 0. Otherwise it counts up
                            // from 0, while the position still chooses the sheet row.
                            if (!options.IsSelection || (minIndex == 0))
                            {
                                rowIndex = uriIndex;
                                rangeRowIndex = rowIndex;
                            }
                            else
                            {
                                rangeRowIndex = uriIndex;
                            }
                            Range uriCell = range.Offset[rangeRowIndex + 1, 0];
                            uriCell.ClearCellComments("GDM_AUTOREFRESH");
                            // The header sits one column left of the URI cell, so it is skipped
                            // when the anchor is in column A.
                            if (options.ShowHeader && !data.HasException && range.Column != 1)
                            {
                                Range headerCell = range.Offset[rangeRowIndex + 1, -1];
                                if (OfficeSettings.WrapText)
                                {
                                    headerCell.WrapText = true;
                                }
                                string uri = string.Empty;
                                string headerText = GetNormeZaProperties(data, allModelProperties, options.SelHeader, ref uri, true);
                                if (!string.IsNullOrEmpty(uri))
                                {
                                    string displayText = ((headerText.Remove(0, 1) != string.Empty) ? headerText : uri);
                                    headerCell.Worksheet.Hyperlinks.Add(headerCell, uri, Type.Missing, Type.Missing, displayText);
                                    rowHeaderValues[rowIndex, 0] = displayText;
                                }
                                else
                                {
                                    rowHeaderValues[rowIndex, 0] = headerText;
                                }
                            }
                            string uriText = excelUris[data.Tag.ToString()].Find(eu => eu.Index == rangeRowIndex)?.Uri;
                            if (VersionBase.IsSourceFormula(data.Tag.ToString()))
                            {
                                uriText = ExcelHandler.AddFormula("GdmUri", new object[] { "FORMULA", data.Tag.ToString() });
                                if (!data.BaseType.IsVector())
                                {
                                    hasErrors = true;
                                    MyApp.Manager.ExceptionCells.Add(uriCell);
                                    uriCell.AddCellComment("Formula result is not of vector type. Data for this formula cannot be displayed along with vector data");
                                }
                            }
                            if (rowUriValues != null)
                            {
                                rowUriValues[rowIndex, 0] = uriText;
                            }
                            else
                            {
                                uriCell.Value2 = uriText;
                            }
                            if (!data.HasException)
                            {
                                int columnPosition = 0;
                                foreach (int index in viewIndexes)
                                {
                                    switch (data.BaseType)
                                    {
                                        case BaseType.Numeric:
                                            {
                                                double dataValue = data.NumericVector[index];
                                                if (!dataValue.IsMissing())
                                                {
                                                    dataValues[rowIndex, columnPosition] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[rowIndex, columnPosition] = options.ReplaceValue;
                                                }
                                                // In this layout statuses are stored only when
                                                // ShowStatus is on and the series has them.
                                                if (OfficeSettings.ShowStatus && data.HasStatuses)
                                                {
                                                    statusValues[rowIndex, columnPosition] = data.Statuses[index];
                                                }
                                                break;
                                            }
                                        case BaseType.String:
                                            {
                                                string stringValue = data.StringVector[index];
                                                if (!string.IsNullOrEmpty(stringValue))
                                                {
                                                    dataValues[rowIndex, columnPosition] = stringValue;
                                                }
                                                else
                                                {
                                                    dataValues[rowIndex, columnPosition] = options.ReplaceValue;
                                                }
                                                break;
                                            }
                                        case BaseType.Boolean:
                                            {
                                                bool booleanValue = data.BooleanVector[index];
                                                dataValues[rowIndex, columnPosition] = booleanValue;
                                                break;
                                            }
                                        case BaseType.DateTime:
                                            {
                                                DateTime time = data.DateVector[index];
                                                if (!time.IsMissing())
                                                {
                                                    dataValues[rowIndex, columnPosition] = time;
                                                }
                                                else
                                                {
                                                    dataValues[rowIndex, columnPosition] = options.ReplaceValue;
                                                }
                                                // The row is recorded once per data value, so
                                                // repeated entries reformat the same row again.
                                                dateRows.Add(rowIndex);
                                                break;
                                            }
                                        default:
                                            unsupported = true;
                                            break;
                                    }
                                    columnPosition++;
                                }
                                if (!VersionBase.IsSourceFormula(data.Tag.ToString()))
                                    AddInfoComment(data, range.Offset[rangeRowIndex + 1, 0], false);
                            }
                            else
                            {
                                hasErrors = true;
                                MyApp.Manager.ExceptionCells.Add(uriCell);
                                uriCell.AddCellComment(data.Exception);
                            }
                            if (unsupported)
                            {
                                uriCell.AddCellComment(ResModule.LoadResString(0x7f, new object[] { "Vector" }));
                            }
                            // rowIndex advances after every position. In the gap-keeping mode the
                            // next iteration overwrites it with the position.
                            rowIndex++;
                        }
                    }
                }
                if (OfficeSettings.WrapText)
                {
                    range.EntireColumn.WrapText = true;
                }
                // The URI column is written in one call, starting below the anchor and shifted by
                // columnIndex.
                range.Offset[columnIndex + 1, 0].Resize[uriCount, 1].Value2 = rowUriValues;
                if (range.Column != 1)
                {
                    Range headerRange = range.Offset[columnIndex + 1, -1].Resize[uriCount, 1];
                    if (options.ShowHeader)
                    {
                        headerRange.Value2 = rowHeaderValues;
                    }
                    else if (headerRange.Find("GdmHeader", Type.Missing, XlFindLookIn.xlFormulas, XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing) != null)
                    {
                        headerRange.ClearContents();
                    }
                }
                if (viewIndexes.Count > 0)
                {
                    // The data block starts one column right of the URI column, and its height is
                    // the slot count.
                    Range dataRange = range.Offset[columnIndex + 1, 1].Resize[uriCount, viewIndexes.Count];
                    if (!options.ClearContents)
                    {
                        dataRange.ClearCells();
                    }
                    PlaceValues(dataRange, dataValues);
                    dataRange.ClearComments();
                    if (dataRange.Count != 1)
                    {
                        dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                    }
                    dataRange.NumberFormat = (options.Precision != -1) ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";
                    if (dateRows.Count > 0)
                    {
                        foreach (int dateRow in dateRows)
                        {
                            // Each date row gets the short date-time format across all view-index
                            // columns, replacing the numeric format set just before.
                            range.Offset[columnIndex + dateRow + 1, 1].Resize[1, viewIndexes.Count].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                        }
                    }
                    if (OfficeSettings.ShowStatus && (statusValues != null))
                    {
                        ShowStatuses(dataRange, statusValues, DisplayType.Horizontal);
                    }
                }
                // The region spans the index row, the URI column and the data block: uriCount + 1
                // rows by viewIndexes.Count + 1 columns.
                MyApp.ExcelApp.AddRegion(options.Name, range.Resize[uriCount + 1, viewIndexes.Count + 1]);
                return hasErrors;
            }
            catch (Exception exception)
            {
                // Cells written before the exception stay on the sheet. The return value is the
                // error flag gathered until then.
                Logger.Add(LoggingLevel.Error, exception, "Error while loading vector data");
            }
            return hasErrors;
        }

        /// <summary>
        /// Reads one vertical series back from the cells into a new NormeZa. Column 0 of the
        /// values holds the indexes and column 1 holds the cell values. Errors, blank cells and the
        /// replacement text become null. On failure the error is logged and an empty NormeZa is
        /// returned.
        /// </summary>
        private static NormeZa RefreshVerticalVectors(string rangeUri, Range range, int[] indexes, BaseType baseType, string replaceValue, bool userRange)
        {
            long rows = range.Rows.Count;
            try
            {
                // A leading apostrophe makes Excel store the displayed text as a string, so Value2
                // returns what the cell shows. For numeric series only cells whose text is neither
                // numeric nor ending in "%" are changed.
                if (baseType == BaseType.String)
                {
                    foreach (Range cell in range.Cells)
                    {
                        cell.Value2 = "'" + cell.Text;
                    }
                }
                else if (baseType == BaseType.Numeric || baseType == BaseType.Numeric)
                {
                    foreach (Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = "'" + cell.Text;
                        }
                    }
                }
                object[,] values = new object[range.Rows.Count, 2];
                object[,] cellValues;
                // For a one-cell range Value2 is a single value, not an array. It is placed at [1,
                // 1] of a 2 by 2 array so the 1-based indexing of the loop below still works.
                if (range.Rows.Count == 1)
                {
                    cellValues = new object[2, 2];
                    cellValues[1, 1] = range.Value2;
                }
                else
                {
                    cellValues = (object[,])range.Value2;
                }
                // Changed cells get their text written back without the apostrophe, so Excel
                // evaluates the input again. Cells whose text is numeric or ends in "%" are not
                // touched here.
                if (baseType == BaseType.String || baseType == BaseType.Numeric || baseType == BaseType.Numeric)
                {
                    foreach (Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = cell.Text;
                        }
                    }
                }
                // Column 0 of values gets the index labels only for ranges the add-in created. For
                // user ranges it stays null, and indexes must not be longer than the range, or the
                // write fails and the catch returns an empty NormeZa.
                if (!userRange)
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        values[i, 0] = indexes[i];
                    }
                }
                // Row i of the result reads Value2 element [i + 1, 1] because Excel arrays start
                // at 1. Cells whose value is null leave their entry null.
                for (int i = 0; i < rows; i++)
                {
                    if (cellValues[i + 1, 1] != null)
                    {
                        string cellText = cellValues[i + 1, 1].ToString().Trim();
                        // Error values, text that is blank after trimming, and text equal to
                        // replaceValue all become null. This undoes the replacement LoadVectorData
                        // applies when writing missing values.
                        if (Information.IsError(cellValues[i + 1, 1]) || cellText.Equals(string.Empty) || cellText == replaceValue)
                        {
                            values[i, 1] = null;
                        }
                        else
                        {
                            values[i, 1] = cellValues[i + 1, 1];
                        }
                    }
                }
                // The pairs go into a fresh NormeZa along with the range URI and the base type.
                return SetValuesToNormeZa(new NormeZa(), values, rangeUri, false, baseType);
            }
            catch (Exception exception)
            {
                Logger.Add(LoggingLevel.Error, exception, "Error while refreshing vertical vectors");
                return new NormeZa();
            }
        }

        /// <summary>
        /// Reads one horizontal series back from the cells into a new NormeZa, the same way as
        /// RefreshVerticalVectors but along a single row. Column 0 of the values holds the indexes
        /// and column 1 the cell values. Errors, blank cells and the replacement text become null.
        /// On failure the error is logged and an empty NormeZa is returned.
        /// </summary>
        private static NormeZa RefreshHorizontalVectors(string rangeUri, Range range, int[] indexes, BaseType baseType, string replaceValue, bool userRange)
        {
            long columns = range.Columns.Count;
            try
            {
                // The apostrophe makes Value2 return the displayed text. For numeric series only
                // cells whose text is neither numeric nor ending in "%" get it.
                if (baseType == BaseType.String)
                {
                    foreach (Range cell in range.Cells)
                    {
                        cell.Value2 = "'" + cell.Text;
                    }
                }
                else if (baseType == BaseType.Numeric || baseType == BaseType.Numeric)
                {
                    foreach (Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = "'" + cell.Text;
                        }
                    }
                }
                object[,] values = new object[range.Columns.Count, 2];
                object[,] cellValues;
                // A one-column range returns a single value from Value2. It is wrapped at [1, 1]
                // so the loop can read element [1, i + 1].
                if (range.Columns.Count == 1)
                {
                    cellValues = new object[2, 2];
                    cellValues[1, 1] = range.Value2;
                }
                else
                {
                    cellValues = (object[,])range.Value2;
                }
                // Changed cells get their text back without the apostrophe. Cells whose text is
                // numeric or ends in "%" keep their current content.
                if (baseType == BaseType.String || baseType == BaseType.Numeric || baseType == BaseType.Numeric)
                {
                    foreach (Range cell in range.Cells)
                    {
                        if (!Information.IsNumeric(cell.Text) && !cell.Text.ToString().EndsWith("%", StringComparison.OrdinalIgnoreCase))
                        {
                            cell.Value2 = cell.Text;
                        }
                    }
                }
                // Index labels go into column 0 only for ranges the add-in created. For user
                // ranges that column stays null.
                if (!userRange)
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        values[i, 0] = indexes[i];
                    }
                }
                // Column i of the row maps to element [1, i + 1] of the 1-based Value2 array. Its
                // value becomes row i of the result, or null when it is an error, blank or the
                // replacement text.
                for (int i = 0; i < columns; i++)
                {
                    if (cellValues[1, i + 1] != null)
                    {
                        string cellText = cellValues[1, i + 1].ToString().Trim();
                        if (Information.IsError(cellValues[1, i + 1]) || cellText.Equals(string.Empty) || cellText == replaceValue)
                        {
                            values[i, 1] = null;
                        }
                        else
                        {
                            values[i, 1] = cellValues[1, i + 1];
                        }
                    }
                }
                return SetValuesToNormeZa(new NormeZa(), values, rangeUri, false, baseType);
            }
            catch (Exception exception)
            {
                // Any failure, including an index list longer than the row, is logged and gives an
                // empty NormeZa.
                Logger.Add(LoggingLevel.Error, exception, "Error while refreshing horizontal vectors");
                return new NormeZa();
            }
        }
    }
}
