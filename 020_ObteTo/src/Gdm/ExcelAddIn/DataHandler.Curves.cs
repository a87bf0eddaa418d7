/*
 * Writes the selected curves into the worksheet as one block: index labels (dates or tenors) run
 * along one edge from the anchor cell, each curve's sheet id runs along the other edge, optional
 * header text sits just outside the block, and values fill the body. A Series selection and the
 * AllTenors option go to LoadSeriesData. Every other case first turns the curves into one
 * MatrixData; its row names become the labels and its columns are read in the order valid curves
 * are met. The Columns and Rows display modes build the same id, header and value arrays
 * transposed, write each in one bulk assignment, format the body and register a named region.
 * Curve failures go into the shared MyApp.Manager.ExceptionCells collection and are reported
 * through the return value.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Point = System.Drawing.Point;
using Region = Microsoft.Office.Interop.Excel.Range;
using XlSearchOrder = Microsoft.Office.Interop.Excel.XlSearchOrder;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// Static class to handle data exchange actions with the
    /// Excel spreadsheet.
    /// </summary>
    internal static partial class DataHandler
    {
        #region Methods

        /// <summary>
        /// Loads/inserts curve data in the spreadsheet. Curve values are laid out
        /// by settlement dates, tenors or delivery dates, either in columns
        /// (data top rows) or in rows. Headers, error comments and formats are
        /// applied and a named region is added to facilitate data refresh.
        /// </summary>
        /// <param name="range">The custom initial range where retrieved data
        /// will be loaded at.</param>
        /// <param name="excelUris">Excel Uris (with corresponding indexes) to
        /// correlate collection normeza.</param>
        /// <param name="options">The class with several options to filter data.</param>
        /// <returns>A boolean value indicating whether errors where encountered.</returns>
        private static bool LoadCurveData(Region range, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // Wraps only the curve entries of the current selection. The first entry alone decides
            // whether the whole request is handled as a Series, so a mixed list is routed by its
            // first item.
            NormeZas curves = new NormeZas(MyApp.Manager.SelNormeZas.GetCurves());
            // In the case of Series...
            if (curves.Count > 0 && curves[0].IsSeries)
            {
                // A Series selection is handed off as a whole and this method reports whatever
                // errors LoadSeriesData finds. The AllTenors branch below also returns
                // that result.
                return LoadSeriesData(range, excelUris, options);
            }

            // Becomes true only when a placed curve carries an exception, or through
            // LoadSeriesData in the AllTenors branch. The sheet-size warnings return false
            // instead. An exception caught below leaves it at whatever value it had reached.
            bool hasErrors = false;
            try
            {
                // min and max are the extreme sheet indexes that FindMin and FindMax report for
                // excelUris. total sizes the id, header and value arrays. For a full load it is
                // max + 1, so each sheet index can serve directly as an array slot; if max is 5
                // there are six slots, and unused ones stay null. For a selection it is the count
                // from GetTotalUrisNumber.
                int max = FindMax(excelUris);
                int min = FindMin(excelUris);
                int total = options.IsSelection ? GetTotalUrisNumber(excelUris) : max + 1;

                // Get all model properties array to correlate properties with collection normeza.
                PropertyTable allModelProperties = null;
                // The property table is fetched only when headers are shown and the chosen header
                // uses custom names. Otherwise it stays null, and null is what
                // GetNormeZaProperties receives.
                if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                {
                    allModelProperties = MyApp.API.GetAllModelProperties(curves.GetUris());
                }

                // Get the range row offset
                int rngRowOffset = 0;
                // retIds holds the id strip, retHeaders the header strip and retValues the body.
                // All three are filled during the curve loop and written to the sheet afterwards
                // in one Value2 assignment each.
                object[,] retValues, retIds, retHeaders;
                if (options.IsSelection)
                {
                    // For a selection, the first index in the list of the first key (in the
                    // dictionary's enumeration order) becomes the offset at which the id, header
                    // and value arrays are written. The packed arrays therefore start at that
                    // entry rather than directly beside the anchor.
                    rngRowOffset = GetAllUriIndexes(excelUris[excelUris.Keys.ToArray()[0]])[0];
                }

                // Settlement dates and both tenor views share this path. Only the view type
                // differs, and the tenor filter categories and sort order from options are passed
                // through to AsMatrix.
                if (options.CurveIndexes == CurveIndexesOption.SettlementDates ||
                    options.CurveIndexes == CurveIndexesOption.AbsoluteTenors || options.CurveIndexes == CurveIndexesOption.RelativeTenors)
                {
                    // Transform to the right matrix
                    CurveDataViewType viewType =
                        options.CurveIndexes == CurveIndexesOption.AbsoluteTenors
                            ? CurveDataViewType.Absolutes
                            : (options.CurveIndexes == CurveIndexesOption.RelativeTenors
                                ? CurveDataViewType.Relatives
                                : CurveDataViewType.Dates);
                    // Rows of the matrix are index labels and columns are curves. Values is a flat
                    // row-major array, read below as rowIdx * ColumnCount + secFree.
                    MatrixData transformed = new CurveDatas(curves.GetCurveDatas()).AsMatrix(viewType,
                        options.TenorFilterCategories.Categories, options.TenorOrder);

                    // RowNames may be null. Every later check treats null the same as an empty
                    // label list, so no labels, headers or values are written and only the id
                    // strip reaches the sheet.
                    StringCollection rows = transformed.RowNames;
                    StringCollection cols = transformed.ColumnNames;

                    string[,] colIds;
                    // Columns mode: labels go down the anchor's column starting one row below it,
                    // each curve entry takes one column to the right, ids share the anchor's row,
                    // and headers sit one row above.
                    if (options.DisplayMode == DisplayType.Columns)
                    {
                        // Get row ids in required format
                        if (rows != null && rows.Count > 0)
                        {
                            // Labels are copied into a one-column array so the whole label range
                            // is written with a single Value2 assignment.
                            colIds = new string[rows.Count, 1];
                            for (int i = 0; i < rows.Count; i++)
                                colIds[i, 0] = rows[i];

                            // With ClearContents set, the previous area is cleared through
                            // ClearSelection before anything is written. Otherwise only the body
                            // range is cleared later, with ClearCells, just before the values are
                            // placed.
                            if (options.ClearContents)
                            {
                                ClearSelection(excelUris, options.IsSelection, range, true);
                            }

                            // if range is outside the defined Excel range then warn user to refine
                            int warningLimit = range.Row + rows.Count + 1;
                            // The anchor row, one title row and the labels must fit in the sheet.
                            // For example, an anchor on row 100 with 50 labels gives 151, which is
                            // compared with the sheet's row count. On overflow a warning is shown
                            // and false is returned before labels, ids or values are written,
                            // although ClearSelection may already have run.
                            if (warningLimit > range.Worksheet.Rows.Count)
                            {
                                TaskDialog.Show(ResModule.LoadResString(149, warningLimit, range.Worksheet.Rows.Count),
                                    TaskDialogIcon.Warning, TaskDialogButton.OK);
                                return false;
                            }
                            // Labels start one row below the anchor, which leaves the anchor cell
                            // free for the area title written just after.
                            Region idsRange = range.Offset[1, 0].Resize[rows.Count, 1];
                            // Insert all rows ids in the selected range
                            if (curves.Count > 0)
                            {
                                // curves is still the filtered curve list at this point. When that
                                // list is empty, no labels are written, but the range is still
                                // prepared.
                                idsRange.Value2 = colIds;
                            }
                        }
                        // The id and header arrays are one row high and total wide. retValues has
                        // zero rows when the matrix has no labels; the early return after the id
                        // write means such an array is never placed.
                        retIds = new object[1, total];
                        retHeaders = new object[1, total];

                        // Get rows labels in required format
                        retValues = new object[rows != null && rows.Count > 0 ? rows.Count : 0, total];
                        // Set the area title to the initial range
                        range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                        // The loop walks the full selected normeza collection rather than only
                        // the curves list built above, and it matches each item to the sheet
                        // through its Tag key.
                        curves = MyApp.Manager.SelNormeZas;

                        // remove invalid models and return filtered uris
                        if (OfficeSettings.ClearInvalidModel)
                        {
                            // The filtered map from RemoveInvalidModels replaces excelUris for the
                            // rest of the method. If nothing survives, the id strip beside the
                            // anchor is cleared and the method returns, leaving any labels already
                            // written in place.
                            excelUris = RemoveInvalidModels(excelUris, curves);
                            if (excelUris.Count == 0)
                            {
                                range.Offset[0, rngRowOffset + 1].Resize[1, total].Clear();
                                return hasErrors;
                            }
                        }

                        // firstFree is the slot in the id, header and value arrays. secFree is the
                        // matrix column being read. firstFree moves once per sheet index, while
                        // secFree moves once per valid curve.
                        int firstFree = 0;
                        int secFree = 0;

                        foreach (NormeZa curve in curves)
                        {
                            // A curve is placed only when its Tag, as a string, is a key of
                            // excelUris. Skipped curves advance neither counter.
                            if (curve.Tag == null || !excelUris.ContainsKey(curve.Tag.ToString()))
                            {
                                continue;
                            }

                            // One curve may appear at several sheet indexes. Each index gets its
                            // own id, header and copy of the same matrix column.
                            List<int> urisIdx = GetAllUriIndexes(excelUris[curve.Tag.ToString()]);
                            for (int i = 0; i < urisIdx.Count; i++)
                            {
                                int rngColIndex;
                                // For a full load, or a selection whose smallest index is 0, the
                                // sheet index is used directly as the slot. For a selection
                                // starting elsewhere, firstFree keeps counting from 0 across
                                // curves while the cell still comes from the index. For example,
                                // indexes 4 and 7 for the first curve fill slots 0 and 1 but
                                // comment cells at offsets 5 and 8.
                                if (!options.IsSelection || min == 0)
                                {
                                    firstFree = urisIdx[i];
                                    rngColIndex = firstFree;
                                }
                                else
                                    rngColIndex = urisIdx[i];

                                // This is the id cell of the entry. Error, invalid-model and info
                                // comments are attached here, after ClearCellComments removes
                                // earlier comments under the given key.
                                Excel.Range rngCol = range.Offset[0, rngColIndex + 1];
                                rngCol.ClearCellComments("TELVINO_AUTOREFRESH");

                                // Add id in the required format
                                string id = excelUris[curve.Tag.ToString()].Find(eu => eu.Index == rngColIndex)?.Uri;
                                retIds[0, firstFree] = id;
                                // Check for Errors
                                if (curve.HasException)
                                {
                                    // An exception takes precedence: its text becomes a comment
                                    // and no header or value is produced. The entry's slots in
                                    // retHeaders and retValues stay null.
                                    rngCol.AddCellComment(curve.Exception);
                                    hasErrors = true;
                                    // The cell joins the manager's shared ExceptionCells
                                    // collection, which lives outside this method.
                                    MyApp.Manager.ExceptionCells.Add(rngCol);
                                }
                                else if (curve.BaseType != BaseType.Curve)
                                {
                                    // when there is not an exception but the model is invalid, add a comment
                                    // to correlate the data area (row/column header) with the corresponding cell.
                                    rngCol.AddCellComment(ResModule.LoadResString(127, "Curve"));
                                }
                                else
                                {
                                    // Add current curve property values or custom properties in the required format. Offset by 1
                                    // just to see the row header and not become the column header
                                    if (range.Row != 1 && options.ShowHeader)
                                    {
                                        // Headers are built only when the anchor is off row 1,
                                        // because the header row is one above the anchor. The cell
                                        // is addressed now for wrapping and any hyperlink, while
                                        // its text is collected in retHeaders.
                                        Excel.Range rngHeader = range.Offset[-1, rngColIndex + 1];
                                        if (OfficeSettings.WrapText) rngHeader.WrapText = true;
                                        string link = string.Empty;
                                        // Returns the header text and may set link through the ref
                                        // parameter. allModelProperties is null unless custom
                                        // header names were requested.
                                        string commentMark = GetNormeZaProperties(curve, allModelProperties, options.SelHeader, ref link, true);

                                        if (!string.IsNullOrEmpty(link))
                                        {
                                            // When the text after its first character is empty,
                                            // the link itself is shown. For example, a
                                            // one-character result displays the link, while a
                                            // longer result is shown as is.
                                            string displayValue = commentMark.Remove(0, 1) == string.Empty ? link : commentMark;
                                            // The hyperlink is attached to the cell immediately.
                                            // The displayed text is written again with the whole
                                            // header strip after the loop.
                                            rngHeader.Worksheet.Hyperlinks.Add(rngHeader, link, Type.Missing, Type.Missing, displayValue);
                                            retHeaders[0, firstFree] = displayValue;
                                        }
                                        else
                                        {
                                            retHeaders[0, firstFree] = commentMark;
                                        }
                                    }

                                    // Data values added one column to the right to allow area's name
                                    // One each time - get curve datas in the required format
                                    int rowIdx = 0;
                                    // Values are copied only when the matrix has a column named by
                                    // this curve's ModelUri. The column actually read is secFree,
                                    // not the position of that name, so matrix columns must follow
                                    // the order in which valid curves are met here.
                                    if (transformed != null && cols.Contains(curve.ModelUri))
                                    {
                                        for (; rowIdx < transformed.RowCount; rowIdx++)
                                        {
                                            // Row-major lookup: with 4 columns, row 2 of column 1
                                            // is Values[2 * 4 + 1] = Values[9]. Negative infinity
                                            // becomes an empty string even if IsMissing would also
                                            // flag it. Other values flagged by IsMissing become
                                            // options.ReplaceValue, and anything else is kept as
                                            // the number.
                                            double val = transformed.Values[rowIdx * transformed.ColumnCount + secFree];
                                            if (!val.IsMissing() && !double.IsNegativeInfinity(val))
                                                retValues[rowIdx, firstFree] = val;
                                            else if (double.IsNegativeInfinity(val))
                                                retValues[rowIdx, firstFree] = string.Empty;
                                            else
                                                retValues[rowIdx, firstFree] = options.ReplaceValue;
                                        }
                                        // Add the info comment
                                        AddInfoComment(curve, rngCol, false);
                                    }
                                    // secFree advances after the last sheet index of a valid
                                    // curve, so every index of that curve reads the same matrix
                                    // column. Curves with an exception or a non-Curve base type
                                    // never advance it.
                                    if (i == urisIdx.Count - 1)
                                        secFree++;
                                }
                                // Advances for every entry, valid or not. In the direct-index case
                                // it is overwritten from the next index anyway.
                                firstFree++;
                            }
                        }

                        // Wrap Text
                        if (OfficeSettings.WrapText) range.EntireRow.WrapText = true;
                        // The id strip is written even when there are no labels. The early return
                        // that follows then skips headers, values, formats and the named region.
                        range.Offset[0, rngRowOffset + 1].Resize[1, total].Value2 = retIds;
                        if (rows == null || rows.Count == 0 || excelUris.Count == 0)
                            return hasErrors;
                        // Insert all headers (one row up)
                        if (range.Row != 1)
                        {
                            // With headers off, the strip is searched in formulas for a partial
                            // match of the marker text, and the whole strip is cleared only when a
                            // match is found.
                            Excel.Range colCurves = range.Offset[-1, rngRowOffset + 1].Resize[1, total];
                            if (options.ShowHeader)
                                colCurves.Value2 = retHeaders;
                            else // otherwise clear a leftover header marker
                            {
                                Excel.Range rngSearch = colCurves.Find("TelvinoHeader", Type.Missing, XlFindLookIn.xlFormulas,
                                    XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing);
                                if (rngSearch != null)
                                    colCurves.ClearContents();
                            }
                        }// Insert all ret datas in the selected range
                        // The body starts one row below the anchor at the same column offset as
                        // the id strip. It is rows.Count high and total wide, matching retValues.
                        Excel.Range dataRange = range.Offset[1, rngRowOffset + 1].Resize[rows.Count, total];
                        if (!options.ClearContents)
                        {
                            // Only one clearing step runs per load: this one when ClearContents is
                            // off, or ClearSelection earlier when it is on.
                            dataRange.ClearCells();
                        }
                        PlaceValues(dataRange, retValues);
                        // Apply formats
                        if (dataRange.Count > 1)
                        {
                            // Skipped for a single cell, since Excel's AutoFormat on one cell
                            // works on the surrounding region instead.
                            dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // A Precision of -1 keeps Excel's General format. The named region then
                        // covers the title cell, labels, ids and body, rows.Count + 1 by total +
                        // 1; for example, five labels and three slots give a 6 by 4 region.
                        dataRange.NumberFormat = options.Precision != -1
                            ? OfficeGlobals.GetNumberFormat(options.Precision)
                            : "General";
                        // Specify a region with name to facilitate data refresh
                        ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                            range.Resize[rows.Count + 1, total + 1]);
                    }
                    else
                    {
                        // Get column ids in required format
                        if (rows != null && rows.Count > 0)
                        {
                            // Rows mode mirrors the column layout: labels run along the anchor's
                            // row, each curve entry takes one row below it, ids share the anchor's
                            // column, and headers sit one column to the left.
                            colIds = new string[1, rows.Count];
                            for (int i = 0; i < rows.Count; i++)
                                colIds[0, i] = rows[i];
                            if (options.ClearContents)
                            {
                                ClearSelection(excelUris, options.IsSelection, range, false);
                            }

                            // if range is outside the defined Excel range then warn user to refine
                            int warningLimit = range.Column + rows.Count + 1;
                            // The same fit check across columns. An anchor in column 10 with 20
                            // labels gives 31, which is compared with the sheet's column count,
                            // and overflow returns false after a warning.
                            if (warningLimit > range.Worksheet.Columns.Count)
                            {
                                TaskDialog.Show(ResModule.LoadResString(149, warningLimit, range.Worksheet.Columns.Count),
                                    TaskDialogIcon.Warning, TaskDialogButton.OK);
                                return false;
                            }
                            // Labels start one column right of the anchor, which keeps the anchor
                            // cell for the title.
                            Region idsRange = range.Offset[0, 1].Resize[1, rows.Count];
                            // Insert all rows ids in the selected range
                            if (curves.Count > 0)
                            {
                                idsRange.Value2 = colIds;
                            }
                        }

                        // The id and header arrays are total high and one column wide. retValues
                        // is total by label count, indexed [slot, label].
                        retIds = new object[total, 1];
                        retHeaders = new object[total, 1];

                        // Get rows labels in required format
                        retValues = new object[total, rows != null && rows.Count > 0 ? rows.Count : 0];
                        // Set the area title to the initial range
                        range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                        curves = MyApp.Manager.SelNormeZas;

                        // remove invalid models and return filtered uris
                        if (OfficeSettings.ClearInvalidModel)
                        {
                            // As in columns mode, a map with no valid entries clears the id column
                            // below the anchor and ends the load.
                            excelUris = RemoveInvalidModels(excelUris, curves);
                            if (excelUris.Count == 0)
                            {
                                range.Offset[rngRowOffset + 1, 0].Resize[total, 1].Clear();
                                return hasErrors;
                            }
                        }

                        // Insert all data rows in the selected range
                        int firstFree = 0;
                        int secFree = 0;

                        foreach (NormeZa curve in curves)
                        {
                            // The Tag and key checks are split here, with the same effect as the
                            // combined check in the other layouts.
                            if (curve.Tag == null) continue;

                            if (excelUris.ContainsKey(curve.Tag.ToString()))
                            {
                                List<int> urisIdx = GetAllUriIndexes(excelUris[curve.Tag.ToString()]);
                                for (int i = 0; i < urisIdx.Count; i++)
                                {
                                    int rngRowIndex;
                                    // The slot follows the same rule as in columns mode, with the
                                    // sheet index now counting rows below the anchor.
                                    if (!options.IsSelection || min == 0)
                                    {
                                        firstFree = urisIdx[i];
                                        rngRowIndex = firstFree;
                                    }
                                    else
                                        rngRowIndex = urisIdx[i];

                                    // This is the row's id cell. It receives comments and is
                                    // recorded in ExceptionCells on error.
                                    Excel.Range rngRow = range.Offset[rngRowIndex + 1, 0];
                                    rngRow.ClearCellComments("TELVINO_AUTOREFRESH");

                                    // Add id in the required format
                                    string id = excelUris[curve.Tag.ToString()].Find(eu => eu.Index == rngRowIndex)?.Uri;
                                    // A sheet index with no matching uri leaves a null id, so that
                                    // cell is blank after the bulk write.
                                    retIds[firstFree, 0] = id;
                                    // Check for Errors
                                    if (curve.HasException)
                                    {
                                        hasErrors = true;
                                        rngRow.AddCellComment(curve.Exception);
                                        MyApp.Manager.ExceptionCells.Add(rngRow);
                                    }
                                    else if (curve.BaseType != BaseType.Curve)
                                    {
                                        // when there is not an exception but the model is invalid, add a comment
                                        // to correlate the data area (row/column header) with the corresponding cell.
                                        rngRow.AddCellComment(ResModule.LoadResString(127, "Curve"));
                                    }
                                    else
                                    {
                                        // Add current curve property values or custom properties in the required format. Offset by 1
                                        // just to see the column header and not become the row header
                                        if (range.Column != 1 && options.ShowHeader)
                                        {
                                            // Headers sit one column left of the entry's row, so
                                            // they need an anchor outside column 1.
                                            Excel.Range rngHeader = range.Offset[rngRowIndex + 1, -1];
                                            if (OfficeSettings.WrapText) rngHeader.WrapText = true;
                                            string link = string.Empty;
                                            string commentMark = GetNormeZaProperties(curve, allModelProperties, options.SelHeader, ref link, true);
                                            if (!string.IsNullOrEmpty(link))
                                            {
                                                // Same display rule as for column headers: the link
                                                // is shown when the text after the first character
                                                // is empty.
                                                string displayValue = commentMark.Remove(0, 1) == string.Empty ? link : commentMark;
                                                rngHeader.Worksheet.Hyperlinks.Add(rngHeader, link, Type.Missing, Type.Missing,
                                                    displayValue);
                                                retHeaders[firstFree, 0] = displayValue;
                                            }
                                            else
                                            {
                                                retHeaders[firstFree, 0] = commentMark;
                                            }
                                        }

                                        // Data values added one column to the right to allow area's name
                                        // One each time - Get curve datas in the required format
                                        int rowIdx = 0;
                                        if (transformed != null && cols.Contains(curve.ModelUri))
                                        {
                                            for (; rowIdx < transformed.RowCount; rowIdx++)
                                            {
                                                // Same row-major read as in columns mode, stored
                                                // transposed as retValues[slot, label].
                                                double val = transformed.Values[rowIdx * transformed.ColumnCount + secFree];
                                                if (!val.IsMissing() && !double.IsNegativeInfinity(val))
                                                    retValues[firstFree, rowIdx] = val;
                                                else if (double.IsNegativeInfinity(val))
                                                    retValues[firstFree, rowIdx] = string.Empty;
                                                else
                                                    retValues[firstFree, rowIdx] = options.ReplaceValue;
                                            }
                                            // Add the info comment
                                            AddInfoComment(curve, rngRow, false);
                                        }
                                        // Advances the matrix column only after a valid curve's
                                        // last row, as in columns mode.
                                        if (i == urisIdx.Count - 1)
                                            secFree++;
                                    }
                                    firstFree++;
                                }
                            }
                        }
                        // Wrap Text
                        if (OfficeSettings.WrapText) range.EntireColumn.WrapText = true;
                        // The id column is written before the empty-label return, so ids remain
                        // even when no body is produced.
                        range.Offset[rngRowOffset + 1, 0].Resize[total,1].Value2 = retIds;
                        if (rows == null || rows.Count == 0 || excelUris.Count == 0)
                            return hasErrors;
                        // Insert all headers (one column to the left)
                        if (range.Column !=1)
                        {
                            // The header column is one left of the anchor. When headers are off,
                            // it is searched for the marker and cleared if the marker is found.
                            Excel.Range rowCurves = range.Offset[rngRowOffset + 1, -1].Resize[total, 1];
                            if (options.ShowHeader)
                                rowCurves.Value2 = retHeaders;
                            else // otherwise clear a leftover header marker
                            {
                                Excel.Range rngSearch = rowCurves.Find("TelvinoHeader", Type.Missing, XlFindLookIn.xlFormulas,
                                    XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing);
                                if (rngSearch != null)
                                    rowCurves.ClearContents();
                            }
                        }

                        // Insert all ret datas in the selected range
                        Excel.Range dataRange = range.Offset[rngRowOffset + 1, 1].Resize[total, rows.Count];
                        // Same single clearing step as in columns mode.
                        if (!options.ClearContents)
                        {
                            dataRange.ClearCells();
                        }
                        PlaceValues(dataRange, retValues);
                        // Apply formats
                        if (dataRange.Count > 1)
                        {
                            dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // General format when Precision is -1. The named region here is total + 1
                        // rows by rows.Count + 1 columns; for example, three slots and five labels
                        // give 4 by 6.
                        dataRange.NumberFormat = options.Precision != -1
                            ? OfficeGlobals.GetNumberFormat(options.Precision)
                            : "General";
                        // Specify a region with name to facilitate data refresh
                        ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                            range.Resize[total + 1, rows.Count + 1]);
                    }
                }
                // Get delivery dates as indexes
                else if (options.CurveIndexes == CurveIndexesOption.DeliveryDates)
                {
                    object[,] dateIds;
                    // Delivery dates always use the Dates view with every tenor category in
                    // ascending order. The tenor filter and order from options are not applied in
                    // this branch.
                    MatrixData transformed = new CurveDatas(curves.GetCurveDatas()).AsMatrix(CurveDataViewType.Dates,
                        TenorCategory.All, TenorSortOrder.Ascending);

                    StringCollection rows = transformed.RowNames;
                    StringCollection cols = transformed.ColumnNames;

                    // Columns mode as for settlement dates and tenors, except that labels are
                    // parsed as dates.
                    if (options.DisplayMode == DisplayType.Columns)
                    {
                        // Get row dates in required format
                        if (rows != null && rows.Count > 0)
                        {
                            dateIds = new object[rows.Count, 1];
                            for (int i = 0; i < rows.Count; i++)
                            {
                                // Row names are parsed with Convert.ToDateTime under the current
                                // culture. A name that does not parse throws and ends the load
                                // through the catch below. Years before 1900 stay text because
                                // Excel's date serials start in 1900.
                                DateTime date = Convert.ToDateTime(rows[i]);
                                // Dates before 1900 are kept as text
                                if (date.Year < 1900)
                                    dateIds[i, 0] = date.ToString();
                                else
                                    dateIds[i, 0] = date;
                            }

                            if (options.ClearContents)
                            {
                                ClearSelection(excelUris, options.IsSelection, range, true);
                            }

                            // if range is outside the defined Excel range then warn user to refine
                            int warningLimit = range.Row + rows.Count + 1;
                            if (warningLimit > range.Worksheet.Rows.Count)
                            {
                                TaskDialog.Show(ResModule.LoadResString(149, warningLimit, range.Worksheet.Rows.Count),
                                    TaskDialogIcon.Warning, TaskDialogButton.OK);
                                return false;
                            }
                            // Labels also get the short date format from OfficeSettings. This
                            // happens even when curves is empty and no dates were written.
                            if (rows.Count > 0)
                            {
                                Region idsRange = range.Offset[1, 0].Resize[rows.Count, 1];
                                // Insert all row dates in the selected range
                                if (curves.Count > 0)
                                {
                                    idsRange.Value2 = dateIds;
                                }
                                idsRange.NumberFormat = OfficeSettings.ShortDateFormat;
                            }
                        }

                        // Array shapes match the tenor columns layout: labels by total for values,
                        // and one row by total for ids and headers.
                        retValues = new object[rows != null && rows.Count > 0 ? rows.Count : 0, total];
                        retIds = new object[1, total];
                        retHeaders = new object[1, total];
                        // Set the area title to the initial range
                        range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                        curves = MyApp.Manager.SelNormeZas;

                        // remove invalid models and return filtered uris
                        if (OfficeSettings.ClearInvalidModel)
                        {
                            // With no valid entries left, the id strip is cleared and the load
                            // returns.
                            excelUris = RemoveInvalidModels(excelUris, curves);
                            if (excelUris.Count == 0)
                            {
                                range.Offset[0, rngRowOffset + 1].Resize[1, total].Clear();
                                return hasErrors;
                            }
                        }

                        int firstFree = 0;
                        int secFree = 0;

                        foreach (NormeZa curve in curves)
                        {
                            if (curve.Tag == null || !excelUris.ContainsKey(curve.Tag.ToString()))
                            {
                                continue;
                            }

                            // Each sheet index of a curve gets its own slot, with the same rule
                            // for slots and for the secFree column.
                            List<int> urisIdx = GetAllUriIndexes(excelUris[curve.Tag.ToString()]);
                            for (int i = 0; i < urisIdx.Count; i++)
                            {
                                int rngColIndex;
                                // Direct sheet index as slot for full loads, or for selections
                                // whose minimum index is 0. Otherwise slots are packed in visiting
                                // order.
                                if (!options.IsSelection || min == 0)
                                {
                                    firstFree = urisIdx[i];
                                    rngColIndex = firstFree;
                                }
                                else
                                    rngColIndex = urisIdx[i];

                                // This id cell receives the refresh-comment cleanup, error
                                // comments and the info comment.
                                Excel.Range rngCol = range.Offset[0, rngColIndex + 1];
                                rngCol.ClearCellComments("TELVINO_AUTOREFRESH");

                                // Add id in the required format
                                string id = excelUris[curve.Tag.ToString()].Find(eu => eu.Index == rngColIndex)?.Uri;
                                // The id comes from the uri whose Index equals this sheet index,
                                // or is null if none matches.
                                retIds[0, firstFree] = id;
                                // Check for Errors
                                if (curve.HasException)
                                {
                                    hasErrors = true;
                                    // The cell is recorded before its comment is added here. The
                                    // outcome matches the other layouts.
                                    MyApp.Manager.ExceptionCells.Add(rngCol);
                                    rngCol.AddCellComment(curve.Exception);
                                }
                                else if (curve.BaseType != BaseType.Curve)
                                {
                                    // when there is not an exception but the model is invalid, add a comment
                                    // to correlate the data area (row/column header) with the corresponding cell.
                                    rngCol.AddCellComment(ResModule.LoadResString(127, "Curve"));
                                }
                                else
                                {
                                    // Add current curve property values or custom properties in the required format
                                    if (range.Row != 1 && options.ShowHeader)
                                    {
                                        // The header goes one row above the entry's column, which
                                        // requires an anchor below row 1.
                                        Excel.Range rngHeader = range.Offset[-1, rngColIndex + 1];
                                        if (OfficeSettings.WrapText) rngHeader.WrapText = true;
                                        string link = string.Empty;
                                        string commentMark = GetNormeZaProperties(curve, allModelProperties, options.SelHeader, ref link, true);

                                        if (!string.IsNullOrEmpty(link))
                                        {
                                            // The link is shown instead of the header text when
                                            // that text has nothing after its first character.
                                            string displayValue = commentMark.Remove(0, 1) == string.Empty ? link : commentMark;
                                            rngHeader.Worksheet.Hyperlinks.Add(rngHeader, link, Type.Missing, Type.Missing, displayValue);
                                            retHeaders[0, firstFree] = displayValue;
                                        }
                                        else
                                        {
                                            retHeaders[0, firstFree] = commentMark;
                                        }
                                    }

                                    // One each time - get curve datas in the required format
                                    int rowIdx = 0;
                                    if (transformed != null && cols.Contains(curve.ModelUri))
                                    {
                                        for (; rowIdx < transformed.RowCount; rowIdx++)
                                        {
                                            // Reads label row rowIdx from matrix column secFree.
                                            // Negative infinity becomes blank, other IsMissing
                                            // values become options.ReplaceValue, and the rest are
                                            // written as numbers.
                                            double val = transformed.Values[rowIdx * transformed.ColumnCount + secFree];
                                            if (!val.IsMissing() && !double.IsNegativeInfinity(val))
                                                retValues[rowIdx, firstFree] = val;
                                            else if (double.IsNegativeInfinity(val))
                                                retValues[rowIdx, firstFree] = string.Empty;
                                            else
                                                retValues[rowIdx, firstFree] = options.ReplaceValue;
                                        }
                                        // Add the info comment
                                        AddInfoComment(curve, rngCol, false);
                                    }
                                    // One matrix column per valid curve, consumed after its last
                                    // sheet index.
                                    if (i == urisIdx.Count - 1)
                                        secFree++;
                                }
                                firstFree++;
                            }
                        }

                        // Wrap Text
                        if (OfficeSettings.WrapText) range.EntireRow.WrapText = true;
                        // Ids are written before the empty check, so they survive even when
                        // nothing else is placed.
                        range.Offset[0, rngRowOffset + 1].Resize[1, total].Value2 = retIds;
                        if (rows == null || rows.Count == 0 || excelUris.Count == 0)
                            return hasErrors;
                        // Insert all headers (one row up)
                        if (range.Row != 1)
                        {
                            // Header strip one row above the anchor. With headers off, the strip
                            // is cleared only when the marker text is found in its formulas.
                            Excel.Range colCurves = range.Offset[-1, rngRowOffset + 1].Resize[1, total];
                            if (options.ShowHeader)
                                colCurves.Value2 = retHeaders;
                            else // otherwise clear a leftover header marker
                            {
                                Excel.Range rngSearch = colCurves.Find("TelvinoHeader", Type.Missing, XlFindLookIn.xlFormulas,
                                    XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing);
                                if (rngSearch != null)
                                    colCurves.ClearContents();
                            }
                        }
                        // Insert all ret datas in the selected range
                        Excel.Range dataRange = range.Offset[1, rngRowOffset + 1].Resize[rows.Count, total];
                        // The body is cleared here only when ClearSelection did not run earlier.
                        if (!options.ClearContents)
                        {
                            dataRange.ClearCells();
                        }
                        PlaceValues(dataRange, retValues);
                        // Apply formats
                        if (dataRange.Count > 1)
                        {
                            dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // Precision -1 keeps General. The named region is rows.Count + 1 by total
                        // + 1, anchored at the title cell.
                        dataRange.NumberFormat = options.Precision != -1
                            ? OfficeGlobals.GetNumberFormat(options.Precision)
                            : "General";
                        // Specify a region with name to facilitate data refresh
                        ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                            range.Resize[rows.Count + 1, total + 1]);
                    }
                    else
                    {
                        // Get column dates in required format
                        if (rows != null && rows.Count > 0)
                        {
                            // Rows-mode labels run across one row, so the dates go into a one-row
                            // array.
                            dateIds = new object[1, rows.Count];
                            for (int i = 0; i < rows.Count; i++)
                            {
                                // Same parse as in columns mode: an unparseable name throws into
                                // the catch, and years before 1900 are stored as text.
                                DateTime date = Convert.ToDateTime(rows[i]);
                                // Dates before 1900 are kept as text
                                if (date.Year < 1900)
                                    dateIds[0, i] = date.ToString();
                                else
                                    dateIds[0, i] = date;
                            }

                            if (options.ClearContents)
                            {
                                ClearSelection(excelUris, options.IsSelection, range, false);
                            }

                            // if range is outside the defined Excel range then warn user to refine
                            int warningLimit = range.Column + rows.Count + 1;
                            // Fit check against the sheet's column count: anchor column plus one
                            // plus the label count.
                            if (warningLimit > range.Worksheet.Columns.Count)
                            {
                                TaskDialog.Show(ResModule.LoadResString(149, warningLimit, range.Worksheet.Columns.Count),
                                    TaskDialogIcon.Warning, TaskDialogButton.OK);
                                return false;
                            }
                            if (rows.Count > 0)
                            {
                                // Dates start one column right of the anchor and take the short
                                // date format whether or not they were written.
                                Region idsRange = range.Offset[0, 1].Resize[1, rows.Count];
                                // Insert all column dates in the selected range
                                if (curves.Count > 0)
                                {
                                    idsRange.Value2 = dateIds;
                                }
                                idsRange.NumberFormat = OfficeSettings.ShortDateFormat;
                            }
                        }

                        // retValues is total by label count, and the id and header arrays are
                        // total by one, all indexed by slot first.
                        retValues = new object[total, rows != null && rows.Count > 0 ? rows.Count : 0];
                        retIds = new object[total, 1];
                        retHeaders = new object[total, 1];
                        // Set the area title to the initial range
                        range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                        curves = MyApp.Manager.SelNormeZas;

                        // remove invalid models and return filtered uris
                        if (OfficeSettings.ClearInvalidModel)
                        {
                            excelUris = RemoveInvalidModels(excelUris, curves);
                            if (excelUris.Count == 0)
                            {
                                // An empty filtered map clears the id column below the anchor and
                                // returns.
                                range.Offset[rngRowOffset + 1, 0].Resize[total, 1].Clear();
                                return hasErrors;
                            }
                        }

                        // Insert all data rows in the selected range
                        int firstFree = 0;
                        int secFree = 0;

                        foreach (NormeZa curve in curves)
                        {
                            // Curves without a Tag, or whose Tag is not a key of the map, are
                            // skipped without moving either counter.
                            if (curve.Tag == null || !excelUris.ContainsKey(curve.Tag.ToString()))
                            {
                                continue;
                            }

                            List<int> urisIdx = GetAllUriIndexes(excelUris[curve.Tag.ToString()]);
                            for (int i = 0; i < urisIdx.Count; i++)
                            {
                                int rngRowIndex;
                                // Same slot rule, with the sheet index counting rows below the
                                // anchor.
                                if (!options.IsSelection || min == 0)
                                {
                                    firstFree = urisIdx[i];
                                    rngRowIndex = firstFree;
                                }
                                else
                                    rngRowIndex = urisIdx[i];

                                // This id cell receives the comments for the entry and is recorded
                                // on error.
                                Excel.Range rngRow = range.Offset[rngRowIndex + 1, 0];
                                rngRow.ClearCellComments("TELVINO_AUTOREFRESH");

                                // Add id in the required format
                                string id = excelUris[curve.Tag.ToString()].Find(eu => eu.Index == rngRowIndex)?.Uri;
                                // Stores the matched uri, or null when no entry has this index.
                                retIds[firstFree, 0] = id;
                                // Check for Errors
                                if (curve.HasException)
                                {
                                    hasErrors = true;
                                    rngRow.AddCellComment(curve.Exception);
                                    MyApp.Manager.ExceptionCells.Add(rngRow);
                                }
                                else if (curve.BaseType != BaseType.Curve)
                                {
                                    // when there is not an exception but the model is invalid, add a comment
                                    // to correlate the data area (row/column header) with the corresponding cell.
                                    rngRow.AddCellComment(ResModule.LoadResString(127, "Curve"));
                                }
                                else
                                {
                                    // Add current curve property values or custom properties in the required format
                                    if (range.Column != 1 && options.ShowHeader)
                                    {
                                        // Header cell one column left of the entry's row,
                                        // available only when the anchor is off column 1.
                                        Excel.Range rngHeader = range.Offset[rngRowIndex + 1, -1];
                                        if (OfficeSettings.WrapText) rngHeader.WrapText = true;
                                        string link = string.Empty;
                                        string commentMark = GetNormeZaProperties(curve, allModelProperties, options.SelHeader, ref link, true);
                                        if (!string.IsNullOrEmpty(link))
                                        {
                                            // The link replaces a header whose text is empty after
                                            // its first character.
                                            string displayValue = commentMark.Remove(0, 1) == string.Empty ? link : commentMark;
                                            rngHeader.Worksheet.Hyperlinks.Add(rngHeader, link, Type.Missing, Type.Missing,
                                                displayValue);
                                            retHeaders[firstFree, 0] = displayValue;
                                        }
                                        else
                                        {
                                            retHeaders[firstFree, 0] = commentMark;
                                        }
                                    }

                                    // One each time - Get curve datas in the required format
                                    int rowIdx = 0;
                                    if (transformed != null && cols.Contains(curve.ModelUri))
                                    {
                                        for (; rowIdx < transformed.RowCount; rowIdx++)
                                        {
                                            // Row-major read from matrix column secFree, stored
                                            // transposed into the slot's row of retValues.
                                            double val = transformed.Values[rowIdx * transformed.ColumnCount + secFree];
                                            if (!val.IsMissing() && !double.IsNegativeInfinity(val))
                                                retValues[firstFree, rowIdx] = val;
                                            else if (double.IsNegativeInfinity(val))
                                                retValues[firstFree, rowIdx] = string.Empty;
                                            else
                                                retValues[firstFree, rowIdx] = options.ReplaceValue;
                                        }
                                        // Add the info comment
                                        AddInfoComment(curve, rngRow, false);
                                    }
                                    // Advances the matrix column after the last index of a valid
                                    // curve only.
                                    if (i == urisIdx.Count - 1)
                                        secFree++;
                                }
                                firstFree++;
                            }
                        }
                        // Wrap Text
                        if (OfficeSettings.WrapText) range.EntireColumn.WrapText = true;
                        // The id column is written first, so it stays even when no labels exist.
                        range.Offset[rngRowOffset + 1, 0].Resize[total, 1].Value2 = retIds;
                        if (rows == null || rows.Count == 0 || excelUris.Count == 0)
                            return hasErrors;
                        // Insert all headers (one column to the left)
                        if (range.Column != 1)
                        {
                            // Header column left of the anchor. It is cleared when headers are off
                            // and the marker text is found.
                            Excel.Range rowCurves = range.Offset[rngRowOffset + 1, -1].Resize[total, 1];
                            if (options.ShowHeader)
                                rowCurves.Value2 = retHeaders;
                            else // otherwise clear a leftover header marker
                            {
                                Excel.Range rngSearch = rowCurves.Find("TelvinoHeader", Type.Missing, XlFindLookIn.xlFormulas,
                                    XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false, Type.Missing, Type.Missing);
                                if (rngSearch != null)
                                    rowCurves.ClearContents();
                            }
                        }

                        // Insert all ret datas in the selected range
                        Excel.Range dataRange = range.Offset[rngRowOffset + 1, 1].Resize[total, rows.Count];
                        // Body cleared here only when ClearContents is off.
                        if (!options.ClearContents)
                        {
                            dataRange.ClearCells();
                        }
                        PlaceValues(dataRange, retValues);
                        // Apply formats
                        if (dataRange.Count > 1)
                        {
                            dataRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                        }
                        // Precision -1 keeps General. The named region is total + 1 rows by
                        // rows.Count + 1 columns from the anchor.
                        dataRange.NumberFormat = options.Precision != -1
                            ? OfficeGlobals.GetNumberFormat(options.Precision)
                            : "General";
                        // Specify a region with name to facilitate data refresh
                        ExcelExtensions.AddRegion(MyApp.ExcelApp, options.Name,
                            range.Resize[total + 1, rows.Count + 1]);
                    }
                }
                // Get all tenors into Series format
                else if (options.CurveIndexes == CurveIndexesOption.AllTenors)
                {
                    // LoadSeriesData receives only the range, the uri map and the options. The
                    // curve list built at the top is not passed on.
                    hasErrors = LoadSeriesData(range, excelUris, options);
                }

            }
            catch (Exception ex)
            {
                // A failure while building the matrix or writing to the sheet is logged and not
                // rethrown. The caller sees only hasErrors, which is still false unless a curve
                // exception had already been recorded.
                Logger.Add(LoggingLevel.Error, ex, "Error in loading curve data");
            }
            // A CurveIndexes value that none of the branches handles writes nothing and returns
            // false.
            return hasErrors;
        }
        #endregion
    }
}
