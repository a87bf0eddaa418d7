/*
 * Writes a set of sparse series into an Excel worksheet and reads one back. LoadSparseSeriesData
 * takes the date axis from the first identical sparse series and builds in-memory arrays for the
 * dates, data values, statuses, uri cells and header cells. It places them either vertically
 * (dates down the first column, one series per column) or horizontally (dates across the first
 * row, one series per row), then registers the block as a named region. The arrays are written to
 * the sheet after the try/catch, so any error is logged first. RefreshVerticalSparseData reads a
 * single vertical column back into a NormeZa of the requested base type, skipping dates that fall
 * in a local daylight-saving gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
        /// <summary>
        /// Loads the sparse series data.
        /// This is triggerred when a range selection is made, either with or without a frequency. 
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="normeZas">The veldelia datas to be refreshed.</param>
        /// <param name="options">Those options selected in the range selection dialog box.</param>
        /// <param name="excelUris">The uris with the range indexes associated with them.</param>
        /// <returns>True if any series could not be loaded; otherwise false.</returns>
        internal static bool LoadSparseSeriesData(Microsoft.Office.Interop.Excel.Range range, NormeZas normeZas, SelectDataOptions options, Dictionary<string, List<ExcelUri>> excelUris)
        {
            // These are declared outside the try so the writes after the catch can still reach
            // them; they stay null if the code returns early or fails before the end of a layout
            // branch.
            DateTime[] indexes = null;
            object[,] dataValues = null;
            object[,] statuses = null;
            object[,] rngDateValue = null;
            // This is the method's return value. It is set only when a mapped series carries an
            // exception or is missing from the identical sparse series; early exits return false
            // instead.
            var hasException = false;
            // Holds the sheet offsets (column in vertical mode, row in horizontal mode) of
            // DateTime series, so those cells get a date format after the data is written.
            var dateColln = new List<int>();
            Microsoft.Office.Interop.Excel.Range rngDateIndexes = null, finalRange = null;

            try
            {
                var entireMaxuriIndex = FindMax(excelUris);
                var entireMinuriIndex = FindMin(excelUris);
                // headerAccumulate is the number of uri slots in the block. For a selection it is
                // the total uri count; otherwise it is the highest index plus one. For example,
                // indexes 0, 1 and 3 give 4 slots, and slot 2 stays empty.
                var headerAccumulate = options.IsSelection ? GetTotalUrisNumber(excelUris) : entireMaxuriIndex + 1;

                //Get the indexes of the first valid sparse series.
                var validSeries = new NormeZas(normeZas.GetIdenticalSparseSeries());
                // Only the first identical series supplies the date axis. Every data loop below
                // reads the other series at positions 0 to indexes.Length - 1, so they are
                // expected to share that length.
                if (validSeries.Count > 0)
                {
                    var first = validSeries[0];
                    indexes = GetSparseIndexes(first);
                }

                // No shared date axis: the user is told and nothing on the sheet has been touched
                // yet, because the range value is written only after this check.
                if (indexes == null)
                {
                    TaskDialog.Show(ResModule.LoadResString(247), TaskDialogIcon.Information, TaskDialogButton.Ok);
                    return false;
                }

                // This sets the value that will be saved for the Range formula
                // E.g. 'Model1'!Col1:Col5
                range.Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                PropertyTable propertyTable = null;
                // The property table is fetched only when a header with custom names is wanted;
                // otherwise null is passed to GetNormeZaProperties.
                if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                {
                    propertyTable = MyApp.API.GetAllModelProperties(normeZas.GetUris());
                }

                //Get the starting point
                var colOrRowIndex = 0;
                // For a selection, the block starts at the first index of the first key in
                // excelUris rather than at offset 0. This shifts the uri row/column, description
                // cells and data area by colOrRowIndex.
                if (options.IsSelection)
                {
                    // for start point of id and header number
                    colOrRowIndex = GetAllUriIndexes(excelUris[excelUris.Keys.ToArray()[0]]).First();
                }

                // Vertical layout: the range cell is the corner, dates run down the column below
                // it, and each uri occupies a column to its right.
                if (options.DisplayMode == DisplayType.Vertical) //series up to down data of number.
                {
                    if (options.ClearContents)
                    {
                        // The true argument selects the vertical layout for ClearSelection. When
                        // this step is skipped, finalRange is cleared with ClearCells after the
                        // catch instead.
                        ClearSelection(excelUris, options.IsSelection, range, true);
                    }

                    // If rows to fill exceeds the maximum row limit or the entire maxuriindex column+1 exceed the maximum columns count, show an error.
                    if (range.Row + indexes.Length + 1> range.Worksheet.Rows.Count || range.Column + entireMaxuriIndex + 1 > range.Worksheet.Columns.Count)
                    {
                        // Builds the two numbers for the size error. By default they are the last
                        // row needed and the sheet's row count; if the columns overflow instead,
                        // the column values replace them. For example, range column 10 with max
                        // index 16380 needs column 16391, which exceeds 16384.
                        var row = range.Worksheet.Rows.Count;
                        var col = range.Worksheet.Columns.Count;
                        var maxRow = range.Row + indexes.Length + 1;
                        var maxCol = range.Column + entireMaxuriIndex + 1;
                        if (maxCol > range.Worksheet.Columns.Count)
                        {
                            maxRow = maxCol;
                            row = col;
                        }
                        TaskDialog.Show(ResModule.LoadResString(149, maxRow.ToString(), row.ToString()), TaskDialogIcon.Stop, TaskDialogButton.Ok);
                        return false;
                    }

                    if (OfficeSettings.ClearInvalidModel)
                    {
                        // RemoveInvalidModels may drop keys, so excelUris is replaced here. If
                        // none remain, the uri row of the old block is cleared and the method
                        // returns false without writing data.
                        excelUris = RemoveInvalidModels(excelUris, normeZas);
                        if (excelUris.Count == 0)
                        {
                            range.Offset[0, colOrRowIndex + 1].Resize[1, headerAccumulate].Clear();
                            return false;
                        }
                    }

                    // The date axis as a single-column array, written below the corner cell after
                    // the catch.
                    rngDateValue = new object[indexes.Length, 1];
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        rngDateValue[i, 0] = indexes[i];
                    }

                    // One row per date and one column per uri slot. Slots that no series fills
                    // stay null and therefore write blank cells.
                    dataValues = new object[indexes.Length, headerAccumulate];
                    // statuses stays null unless ShowStatus is on; the status step at the end
                    // checks for that null.
                    if (OfficeSettings.ShowStatus)
                    {
                        statuses = new object[indexes.Length, headerAccumulate];
                    }

                    // uriPosition is shared across all series and indexes. It is the slot in
                    // uriArray, headerArray, dataValues and statuses that the current series
                    // writes to.
                    var uriPosition = 0;

                    // Single-row arrays matching the width of the data block; they are written in
                    // one assignment each after the loop.
                    var uriArray = new object[1, headerAccumulate];
                    var headerArray = new object[1, headerAccumulate];

                    // The order of normeZas sets the packing order when uriPosition only counts
                    // up.
                    foreach (var gd in normeZas)

                    {
                        var isDate = false;
                        // Only uris found in excelUris are written, each at its indexed column.
                        if (excelUris.ContainsKey(gd.Tag.ToString()))
                        {
                            // One tag may be mapped to several indexes, in which case the same
                            // series is written once for each index.
                            foreach (var rngPositionIndex in GetAllUriIndexes(excelUris[gd.Tag.ToString()]))
                            {
                                int rngColIndex;
                                // When this is not a selection, or the indexes start at 0, uriPosition
                                // jumps to the uri's own index and the data lands in that index's
                                // column. Otherwise uriPosition keeps counting up from its previous value,
                                // so the series are packed side by side in loop order.
                                if (!options.IsSelection || entireMinuriIndex == 0)
                                {
                                    uriPosition = rngPositionIndex;
                                    rngColIndex = uriPosition;
                                }
                                else
                                {
                                    rngColIndex = rngPositionIndex;
                                }

                                // The +1 skips the first column of the block, which holds the
                                // dates.
                                var rngColumn = range.Offset[0, rngColIndex + 1];
                                // Removes earlier auto-refresh comments so the comments added
                                // below are not stacked on old ones.
                                rngColumn.ClearCellComments("GDM_AUTOREFRESH");

                                // The uri text is taken from the ExcelUri whose Index equals this
                                // column offset, or null if none matches. A source-formula tag
                                // replaces it with the formula built by AddFormula.
                                var uri = excelUris[gd.Tag.ToString()].Find(eu => eu.Index == rngColIndex)?.Uri;
                                if (VersionBase.IsSourceFormula(gd.Tag.ToString()))
                                {
                                    uri = ExcelHandler.AddFormula("GdmUri", "FORMULA", gd.Tag.ToString());
                                }
                                // The uri goes to slot uriPosition, the same slot used for its data, so the
                                // uri row and the data columns stay lined up.
                                uriArray.SetValue(uri, 0, uriPosition);

                                // The last argument tells AddInfoComment whether the tag is a
                                // source formula, matching the test that chose the uri just above.
                                AddInfoComment(gd, rngColumn, VersionBase.IsSourceFormula(gd.Tag.ToString()));

                                //check if excel range has the row above, the row above is descrption row but we set the row above for the model description 
                                if (rngColumn.Row != 1 && !gd.HasException)
                                {
                                    // The row directly above the uri cell is used as the
                                    // description cell. It is skipped when the uri sits on row 1
                                    // or the series failed.
                                    var rngDescriptionRow = rngColumn.Offset[-1, 0];

                                    if (options.ShowHeader)
                                    {
                                        if (OfficeSettings.WrapText)
                                        {
                                            rngDescriptionRow.WrapText = true;
                                        }
                                        var url = string.Empty;
                                        // GetNormeZaProperties returns the header text and,
                                        // through the ref argument, a url when the chosen property
                                        // has one.
                                        var propValue = GetNormeZaProperties(gd, propertyTable, options.SelHeader, ref url, true);

                                        if (!string.IsNullOrEmpty(url))
                                        {
                                            // With a url, the description cell becomes a
                                            // hyperlink. Its display text is the property value,
                                            // or the url itself when the value is only one
                                            // character long.
                                            rngDescriptionRow.Worksheet.Hyperlinks.Add(rngDescriptionRow, url, Type.Missing, Type.Missing, propValue.Remove(0, 1) == string.Empty ? url : propValue);
                                        }
                                        else
                                        {
                                            // Without a url, the header text goes into the same
                                            // slot as this series' uri.
                                            headerArray.SetValue(propValue, 0, uriPosition);
                                        }

                                        
                                    }
                                }
                                // A failed or non-identical series gets a cell comment with the
                                // reason, and its cell is recorded in ExceptionCells. Its data
                                // slots are left null.
                                if (gd.HasException || !validSeries.Contains(gd))
                                {
                                    hasException = true;
                                    if (gd.HasException)
                                    {
                                        rngColumn.AddCellComment(gd.Exception);
                                    }
                                    else if (!validSeries.Contains(gd))
                                    {
                                        rngColumn.AddCellComment(ResModule.LoadResString(178));
                                    }

                                    MyApp.Manager.ExceptionCells.Add(rngColumn);
                                }
                                else
                                {
                                    // Copies the series into the slot's column, one value per
                                    // date, choosing the typed sparse series by base type.
                                    switch (gd.BaseType)
                                    {
                                        case BaseType.Numeric:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                // Missing numeric values are replaced with the value
                                                // chosen in the dialog.
                                                var dataValue = gd.SparseNumericSeries[dateIndex];
                                                if (!dataValue.IsMissing())
                                                {
                                                    dataValues[dateIndex, uriPosition] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[dateIndex, uriPosition] = options.ReplaceValue;
                                                }

                                                //get the status value
                                                if (OfficeSettings.ShowStatus && gd.HasStatuses)
                                                {
                                                    // Statuses are copied only for series that have
                                                    // them; other slots stay null in the statuses array.
                                                    statuses[dateIndex, uriPosition] = gd.SparseStatuses[dateIndex];
                                                }
                                            }

                                            break;

                                        case BaseType.Boolean:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                // Boolean values are copied as they are, with no
                                                // missing-value replacement.
                                                var dataValue = gd.SparseBooleanSeries[dateIndex];
                                                dataValues[dateIndex, uriPosition] = dataValue;
                                            }
                                            break;

                                        case BaseType.DateTime:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseDateSeries[dateIndex];
                                                if (!dataValue.IsMissing())
                                                {
                                                    dataValues[dateIndex, uriPosition] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[dateIndex, uriPosition] = options.ReplaceValue;
                                                }
                                            }
                                            break;

                                        case BaseType.String:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseStringSeries[dateIndex];
                                                // Both null and empty strings are replaced with the
                                                // chosen value.
                                                if (!string.IsNullOrEmpty(dataValue))
                                                {
                                                    dataValues[dateIndex, uriPosition] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[dateIndex, uriPosition] = options.ReplaceValue;
                                                }
                                            }
                                            break;

                                        default:
                                            // Any other base type writes no data; the flag makes
                                            // the cell get a resource comment below.
                                            isDate = true;
                                            break;
                                    }
                                }
                                // The column offset is recorded for every DateTime series,
                                // including failed ones, so their cells are date-formatted later.
                                if (gd.BaseType == BaseType.DateTime)
                                {
                                    dateColln.Add(rngColIndex);
                                }
                                if (isDate)
                                {
                                    rngColumn.AddCellComment(ResModule.LoadResString(127, "Series"));
                                }
                                // In index-jump mode this increment is overwritten by the next
                                // index; in packed mode it moves to the next slot.
                                uriPosition++;
                            }
                        }
                    }

                    // Wrapping is applied to the whole rows of the uri row, not only to the
                    // block's cells.
                    if (OfficeSettings.WrapText)
                    {
                        range.EntireRow.WrapText = true;
                    }

                    // Fill header and uri
                    range.Offset[0, colOrRowIndex + 1].Resize[1, headerAccumulate].Value2 = uriArray;
                    // The description row exists only when the block does not start on row 1.
                    if (range.Row != 1)
                    {
                        var rngDescriptionRow = range.Offset[-1, colOrRowIndex + 1].Resize[1, headerAccumulate];
                        if (options.ShowHeader)
                            rngDescriptionRow.Value2 = headerArray;
                        else
                        {
                            // With headers turned off, the row is cleared only if any cell in it
                            // contains "GdmHeader" (partial match), so unrelated text above the
                            // block is left alone.
                            if (rngDescriptionRow.Find("GdmHeader", Type.Missing, XlFindLookIn.xlValues,
                                                XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false,
                                                Type.Missing, Type.Missing) != null)
                            {
                                rngDescriptionRow.ClearContents();
                            }
                        }
                    }


                    //create date value header (needed for live updating).
                    if (indexes.Length != 0)
                    {
                        // Dates go in the column directly below the corner cell.
                        rngDateIndexes = range.Offset[1, 0].Resize[indexes.Length, 1];
                        // The data area starts one row below the uri row and at the same column
                        // offset as the uris.
                        finalRange = range.Offset[1, colOrRowIndex + 1].Resize[indexes.Length, headerAccumulate];
                    }

                    // Registers the whole block, including the date column and uri row, under the
                    // dialog's name. For example, 10 dates and 4 slots give an 11-row by 5-column
                    // region.
                    MyApp.ExcelApp.AddRegion(options.Name, range.Resize[indexes.Length + 1, headerAccumulate + 1]);
                }
                else //series left to right data of number.
                {
                    // Horizontal layout: the mirror of the vertical branch. Dates run across the
                    // row to the right of the corner cell, and each uri occupies a row below it.
                    if (options.ClearContents)
                    {
                        // The false argument selects the horizontal layout for ClearSelection.
                        ClearSelection(excelUris, options.IsSelection, range, false);
                    }

                    // If rows to fill exceeds the maximum row limit or the entire maxuriindex row exceeds the maximum rows count, show an error. 

                    if (range.Column + indexes.Length + 1 > range.Worksheet.Columns.Count || range.Row + entireMaxuriIndex + 1 > range.Worksheet.Rows.Count)
                    {
                        // Same reporting as in vertical mode with rows and columns swapped: the
                        // row values replace the column values when the rows overflow.
                        var col = range.Worksheet.Columns.Count;
                        var row = range.Worksheet.Rows.Count;
                        var maxCol = range.Column + indexes.Length + 1;
                        var maxRow = range.Row + entireMaxuriIndex + 1;
                        if (maxRow > range.Worksheet.Rows.Count)
                        {
                            maxCol = maxRow;
                            col = row;
                        }
                        TaskDialog.Show(ResModule.LoadResString(149, maxCol.ToString(), col.ToString()), TaskDialogIcon.Stop, TaskDialogButton.Ok);
                        return false;
                    }

                    if (OfficeSettings.ClearInvalidModel)
                    {
                        // As in vertical mode, when no valid models remain, only the uri column is
                        // cleared and nothing else is written.
                        excelUris = RemoveInvalidModels(excelUris, normeZas);
                        if (excelUris.Count == 0)
                        {
                            range.Offset[colOrRowIndex + 1, 0].Resize[headerAccumulate, 1].Clear();
                            return false;
                        }
                    }


                    // The date axis as a single-row array, written to the right of the corner cell
                    // after the catch.
                    rngDateValue = new object[1, indexes.Length];
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        rngDateValue[0, i] = indexes[i];
                    }

                    // One row per uri slot and one column per date, the transpose of the vertical
                    // array.
                    dataValues = new object[headerAccumulate, indexes.Length];
                    if (OfficeSettings.ShowStatus)
                    {
                        statuses = new object[headerAccumulate, indexes.Length];
                    }

                    var uriPosition = 0;

                    // Single-column arrays for the uri cells and their descriptions, indexed by
                    // uriPosition.
                    var uriArray = new object[headerAccumulate, 1];
                    var headerArray = new object[headerAccumulate, 1];

                    foreach (var gd in normeZas)
                    {
                        var isDate = false;
                        // Only uris found in excelUris are written, each at its indexed row.
                        if (excelUris.ContainsKey(gd.Tag.ToString()))
                        {
                            // As in vertical mode, one series is written once for each index
                            // mapped to its tag.
                            foreach (var rngPositionIndex in GetAllUriIndexes(excelUris[gd.Tag.ToString()]))
                            {
                                int rngRowIndex;
                                // When this is not a selection, or the indexes start at 0, uriPosition
                                // jumps to the uri's own index and the data lands in that index's
                                // row. Otherwise uriPosition keeps counting up from its previous value, so
                                // the series are packed one under another in loop order.
                                if (!options.IsSelection || entireMinuriIndex == 0)
                                {
                                    uriPosition = rngPositionIndex;
                                    rngRowIndex = uriPosition;
                                }
                                else
                                {
                                    rngRowIndex = rngPositionIndex;
                                }

                                // The +1 skips the first row of the block, which holds the dates.
                                var rngRow = range.Offset[rngRowIndex + 1, 0];
                                //version aware
                                rngRow.ClearCellComments("GDM_AUTOREFRESH");

                                // Looks up the uri by row offset the same way the vertical branch
                                // does by column offset.
                                var uri = excelUris[gd.Tag.ToString()].Find(eu => eu.Index == rngRowIndex)?.Uri;
                                if (VersionBase.IsSourceFormula(gd.Tag.ToString()))
                                {
                                    uri = ExcelHandler.AddFormula("GdmUri", "FORMULA", gd.Tag.ToString());
                                }

                                // The uri slot matches the data row used for this series, so uri
                                // and values stay on the same sheet row.
                                uriArray.SetValue(uri, uriPosition, 0);

                                AddInfoComment(gd, rngRow, VersionBase.IsSourceFormula(gd.Tag.ToString()));

                                //check if excel range has the column left, the column left is descrption column but we set the column left for the model description 
                                if (rngRow.Column != 1 && !gd.HasException)
                                {
                                    // The column to the left of the uri cell is used as the
                                    // description cell, when there is one and the series did not
                                    // fail.
                                    var rngDescriptionCol = rngRow.Offset[0, -1];
                                    if (options.ShowHeader)
                                    {
                                        if (OfficeSettings.WrapText)
                                        {
                                            rngDescriptionCol.WrapText = true;
                                        }
                                        var url = string.Empty;
                                        // The header text and optional url come from the same call
                                        // as in vertical mode.
                                        var propValue = GetNormeZaProperties(gd, propertyTable, options.SelHeader, ref url, true);

                                        if (!string.IsNullOrEmpty(url))
                                        {
                                            rngDescriptionCol.Worksheet.Hyperlinks.Add(rngDescriptionCol, url, Type.Missing, Type.Missing, propValue.Remove(0, 1) == string.Empty ? url : propValue);
                                        }
                                        else
                                        {
                                            headerArray.SetValue(propValue, uriPosition, 0);
                                        }


                                    }
                                }
                                // Failed or non-identical series get a comment and an
                                // ExceptionCells entry, and their data row is left blank.
                                if (gd.HasException || !validSeries.Contains(gd))
                                {
                                    hasException = true;
                                    if (gd.HasException)
                                    {
                                        rngRow.AddCellComment(gd.Exception);
                                    }
                                    else if (!validSeries.Contains(gd))
                                    {
                                        rngRow.AddCellComment(ResModule.LoadResString(178));
                                    }
                                    MyApp.Manager.ExceptionCells.Add(rngRow);
                                }
                                else
                                {
                                    // Fills the series' row with one value per date, using the
                                    // same replacement rules as in vertical mode.
                                    switch (gd.BaseType)
                                    {
                                        case BaseType.Numeric:

                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseNumericSeries[dateIndex];
                                                if (!dataValue.IsMissing())
                                                {
                                                    dataValues[uriPosition, dateIndex] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[uriPosition, dateIndex] = options.ReplaceValue;
                                                }

                                                //get the status value
                                                if (OfficeSettings.ShowStatus && gd.HasStatuses)
                                                {
                                                    statuses[uriPosition, dateIndex] = gd.SparseStatuses[dateIndex];
                                                }
                                            }
                                            break;

                                        case BaseType.Boolean:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseBooleanSeries[dateIndex];
                                                dataValues[uriPosition, dateIndex] = dataValue;
                                            }
                                            break;

                                        case BaseType.DateTime:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseDateSeries[dateIndex];
                                                if (!dataValue.IsMissing())
                                                {
                                                    dataValues[uriPosition, dateIndex] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[uriPosition, dateIndex] = options.ReplaceValue;
                                                }
                                            }
                                            break;

                                        case BaseType.String:
                                            for (var dateIndex = 0; dateIndex < indexes.Length; dateIndex++)
                                            {
                                                var dataValue = gd.SparseStringSeries[dateIndex];
                                                if (!string.IsNullOrEmpty(dataValue))
                                                {
                                                    dataValues[uriPosition, dateIndex] = dataValue;
                                                }
                                                else
                                                {
                                                    dataValues[uriPosition, dateIndex] = options.ReplaceValue;
                                                }
                                            }
                                            break;

                                        default:
                                            isDate = true;
                                            break;
                                    }
                                }
                                // Records the row offset so the date format is applied to this row
                                // after the catch.
                                if (gd.BaseType == BaseType.DateTime)
                                    dateColln.Add(rngRowIndex);
                                if (isDate)
                                {
                                    rngRow.AddCellComment(ResModule.LoadResString(127, "Series"));
                                }
                                // Advances the packing slot for the next index or series.
                                uriPosition++;
                            }
                        }
                    }

                    if (OfficeSettings.WrapText)
                    {
                        // Wrapping is applied to the whole column holding the uris.
                        range.EntireColumn.WrapText = true;
                    }

                    // Fill header and uri
                    range.Offset[colOrRowIndex + 1, 0].Resize[headerAccumulate, 1].Value2 = uriArray;
                    // A description column exists only when the block does not start in column A.
                    if (range.Column != 1)
                    {
                        var rngDescriptionCol = range.Offset[colOrRowIndex + 1, -1].Resize[headerAccumulate, 1];
                        if (options.ShowHeader)
                            rngDescriptionCol.Value2 = headerArray;
                        else
                        {
                            // With headers turned off, the description column is cleared only when
                            // it contains "GdmHeader".
                            if (rngDescriptionCol.Find("GdmHeader", Type.Missing, XlFindLookIn.xlValues,
                                                XlLookAt.xlPart, XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false,
                                                Type.Missing, Type.Missing) != null)
                            {
                                rngDescriptionCol.ClearContents();
                            }
                        }
                    }

                    //create date value header (needed for live updating).
                    if (indexes.Length != 0)
                    {
                        // Dates go in the row directly to the right of the corner cell.
                        rngDateIndexes = range.Offset[0, 1].Resize[1, indexes.Length];
                        // The data area starts one column right of the uri column, at the same row
                        // offset as the uris.
                        finalRange = range.Offset[colOrRowIndex + 1, 1].Resize[headerAccumulate, indexes.Length];
                    }

                    // The registered region covers the uri column and the date row, so its height
                    // is the slot count plus one and its width is the date count plus one.
                    MyApp.ExcelApp.AddRegion(options.Name, range.Resize[headerAccumulate + 1, indexes.Length + 1]);
                }
                
            }
            catch (Exception ex)
            {
                // After the error is logged and shown, control still reaches the writes below.
                // They run only if the failing branch had already reached the date and data range
                // assignments.
                Logger.Add(LoggingLevel.Error, ex, "Error while loading sparse series data");

                TaskDialog.Show("Refresh Data", ResModule.LoadResString(151, string.Empty), ex, TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
            }
            // Writing the dates and giving them a short date plus the culture's long time pattern
            // keeps the time part visible.
            if (rngDateIndexes != null)
            {
                rngDateIndexes.Value2 = rngDateValue;
                rngDateIndexes.NumberFormat = OfficeSettings.ShortDateFormat + " " +
                                              System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.
                                                  LongTimePattern;
            }

            if (finalRange != null)
            {
                // When ClearSelection was not run, the old contents of the data area are cleared
                // here before the new values are written.
                if (!options.ClearContents)
                {
                    finalRange.ClearCells();
                }

                // All data values go to the sheet in one array assignment, then any comments
                // inside the data area are removed.
                finalRange.Value2 = dataValues;
                finalRange.ClearComments();


                // AutoFormat is skipped for a single cell.
                if (finalRange.Count != 1)//Don't autoformat a single cell range.
                {
                    //Autoformat the big range to clear existing formats e.g number.
                    finalRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                }
                // A precision of -1 means no fixed precision, so the General format is used.
                finalRange.NumberFormat = options.Precision != -1 ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";
            }

            // The offsets in dateColln are the sheet positions recorded in the loop, so the date
            // format overrides the precision format set just above.
            if (options.DisplayMode == DisplayType.Horizontal && dateColln.Count > 0)
            {
                // Set Date Format for the column which has date
                foreach (var i in dateColln)
                {
                    range.Offset[i + 1, 1].Resize[1, indexes.Length].NumberFormat =
                        OfficeSettings.ShortDateTimeFormat;
                }
            }
            else if (options.DisplayMode == DisplayType.Vertical && dateColln.Count > 0)
            {
                // In vertical mode each recorded offset is a column, formatted down the full
                // length of the date axis.
                foreach (var i in dateColln)
                {
                    range.Offset[1, i + 1].Resize[indexes.Length, 1].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                }
            }
            // Show status - Relatively new addition so should be harmless to current workbooks
            if (OfficeSettings.ShowStatus && statuses != null && statuses.GetLength(1) > 0)
            {
                // Statuses are drawn only when the array exists and has at least one column; the
                // array layout matches the display mode passed along.
                ShowStatuses(finalRange, statuses, options.DisplayMode);
            }

            // True when at least one series was flagged during the loop; early exits and caught
            // errors do not set it.
            return hasException;
        }

        /// <summary>
        /// Refreshes a sparse series which has been loaded vertically (down)       
        /// </summary>
        /// <param name="range">The current range.</param>
        /// <param name="indexes">The sparse dates.</param>
        /// <param name="baseType">The base type.</param>
        /// <returns>A sparse normeza or null in case of error.</returns>
        private static NormeZa RefreshVerticalSparseData(Microsoft.Office.Interop.Excel.Range range, DateTime[] indexes, BaseType baseType)
        {
            // Only the typed series matching baseType is filled. Any other base type returns this
            // NormeZa with no series set.
            var refreshedData = new NormeZa();
            // Dates that fall in a daylight-saving gap of the local time zone are dropped, and the
            // built series uses only the remaining dates.
            var validind = indexes.Where(k => !TimeZoneInfo.Local.IsInvalidTime(k)).ToList();
            try
            {
                var j = 0;
                // The row count is taken before the range is reduced to its top-left cell, and
                // each value is then read by row offset from that cell.
                var m = range.Rows.Count;
                range = range.Resize[1, 1];
                switch (baseType)
                {
                    case BaseType.String:
                        var strSeriesArray = new List<string>();
                        for (; j < m; j++)
                        {
                            // Offset[j] moves j rows down from the top cell.
                            var value = range.Offset[j].Value2;

                            // A cell is kept when the zone has no daylight saving or its date is
                            // valid, so values and dates stay paired. indexes must have at least
                            // as many entries as the range has rows.
                            if (!TimeZoneInfo.Local.SupportsDaylightSavingTime || validind.Contains(indexes[j]))
                                strSeriesArray.Add(value?.ToString() ?? string.Empty);

                        }

                        // Empty or null cells become empty strings, so the value array lines up
                        // with validind.
                        refreshedData.SparseStringSeries = new SparseStringSeries(validind, strSeriesArray.ToArray());
                        break;

                    case BaseType.Numeric:
                        var singleSeriesArray = new List<double>();
                        for (; j < m; j++)
                        {
                            var value = range.Offset[j].Value2;
                            // AddValidSparseDataToColln adds the cell's value to the list or
                            // reports failure. Any failure makes the whole refresh return null.
                            if (!TimeZoneInfo.Local.SupportsDaylightSavingTime || validind.Contains(indexes[j]))
                                if (!AddValidSparseDataToColln(value, ref singleSeriesArray))
                                {
                                    return null;
                                }
                        }
                        // The numeric series pairs the valid dates with the values collected in
                        // row order.
                        refreshedData.SparseNumericSeries = new SparseNumericSeries(validind, singleSeriesArray.ToArray());
                        break;

                    case BaseType.DateTime:
                        var dateSeriesArray = new List<DateTime>();
                        for (; j < m; j++)
                        {
                            if (!TimeZoneInfo.Local.SupportsDaylightSavingTime || validind.Contains(indexes[j]))
                            {
                                var value = range.Offset[j].Value2;
                                // Cells holding a serial number are converted from the OLE
                                // Automation date; other values that Information.IsDate accepts
                                // are converted directly.
                                if (value is double)
                                {
                                    dateSeriesArray.Add(DateTime.FromOADate(Convert.ToDouble(value)));
                                }
                                else if (Information.IsDate(value))
                                {
                                    dateSeriesArray.Add(Convert.ToDateTime(value));
                                }
                                else
                                {
                                    // Cells that are not dates become DateTime.MinValue rather
                                    // than being skipped, keeping one value per valid date.
                                    dateSeriesArray.Add(DateTime.MinValue);
                                }
                            }
                        }
                        refreshedData.SparseDateSeries = new SparseDateSeries(validind, dateSeriesArray.ToArray());
                        break;

                    case BaseType.Boolean:
                        var boolSeriesArray = new List<bool>();
                        for (; j < m; j++)
                        {
                            if (!TimeZoneInfo.Local.SupportsDaylightSavingTime || validind.Contains(indexes[j]))
                            {
                                var value = range.Offset[j].Value2;
                                // Text that equals the "True" or "False" strings exactly is
                                // converted directly.
                                if (value != null)
                                {
                                    if (value.ToString() == bool.TrueString || value.ToString() == bool.FalseString)
                                    {
                                        boolSeriesArray.Add(Convert.ToBoolean(value));
                                        continue;
                                    }
                                }
                                // A numeric value other than 0 counts as true. For example, 2
                                // gives true and 0 gives false.
                                if (Information.IsNumeric(value))
                                {
                                    if (Convert.ToDouble(value) != 0)
                                    {                                       
                                        boolSeriesArray.Add(Convert.ToBoolean(bool.TrueString));
                                        continue;
                                    }
                                }                               
                                // Everything else, including empty cells and other text, becomes
                                // false.
                                boolSeriesArray.Add(Convert.ToBoolean(bool.FalseString));
                            }
                        }
                        // The boolean series, like the others, pairs validind with the values kept
                        // in row order.
                        refreshedData.SparseBooleanSeries = new SparseBooleanSeries(validind, boolSeriesArray.ToArray());
                        break;
                }
            }
            catch (Exception e)
            {
                // After an error, the partly filled NormeZa is still returned rather than null.
                Logger.Add(LoggingLevel.Error, e, "Error while refreshing vertical sparse series data");
            }

            // The caller gets this NormeZa on success or after a caught error, and null only when
            // a numeric value was rejected.
            return refreshedData;
        }
    }
}
