/*
 * Moves structured series (tables of typed columns) between the data server and Excel worksheets
 * in both directions. The load path walks the selected items held by the manager and writes each
 * structured series into the sheet at its URI's positions: a label cell, the URI, a range cell,
 * and then a block of column names and values. Data runs to the right in Horizontal mode and
 * downward otherwise. The save path reads a block of sheet columns below a name row, checks the
 * names against the target template's structure definition, and builds one typed array per column.
 * It then posts them as a new structured series to the model's URI and reports the result in a
 * dialog.
 */
using Microsoft.Office.Interop.Excel;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using Ixbetia.WinACL;
using ObteTo.Gdm.Transforms;
using Microsoft.Win32;

namespace ObteTo.Gdm.ExcelAddIn
{
    //----------------------------------------------------------------

    // This process handles reading and writing of data values from 
    // GDM to Excel and vice-versa

    //----------------------------------------------------------------

    internal static partial class DataHandler
    {
        #region Structured Series Methods...

        /// <summary>
        ///     Loads the structured series retrieved from the Http Server plus labels, including series properties and attributes defined in the select structure header dialog.
        /// </summary>
        /// <returns>
        ///     If any of the structured series returns a NULL or empty, true is returned.
        /// </returns>
        private static bool LoadStructuredData(Range range, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // Built from the selected items' structures so that, when custom header names are
            // chosen, the URIs of every object with data are sent in one property request. Its
            // first element also supplies the info comment for each written block.
            NormeZas ObjectsWithData = new NormeZas(MyApp.Manager.SelNormeZas.GetStructures());
            // Becomes true only when a series comes back empty or an item carries an exception. It
            // is the method's return value, even if a later step throws.
            bool Exceptions = false;
            // Tracks the cell where the next block's URI is written. It carries across items and
            // indexes, so an index of -1 places a block relative to where the previous block
            // ended.
            Range CurrentCell = range;
            int Row;
            Range lr;

            try
            {
                // Each selected item is written once for every index its URI list yields, so the
                // same series can appear at several places in the sheet.
                foreach (NormeZa selNormeZa in MyApp.Manager.SelNormeZas)
                {
                    // Get the indexes for the data and insert...
                    foreach (int index in GetAllUriIndexes(excelUris[selNormeZa.Tag.ToString()]))
                    {
                        // A real index puts the block at a fixed offset index + 1 from the anchor
                        // range, to the right in Horizontal mode or below it otherwise. For
                        // example, index 2 in Horizontal mode gives range.Offset[0, 3].
                        if (index != -1)
                        {
                            CurrentCell = (options.DisplayMode == DisplayType.Horizontal) ? range.Offset[0, index + 1]
                                : range.Offset[index + 1, 0];
                        }
                        else
                        {
                            // An index of -1 means no fixed slot: the block goes one cell past the
                            // current position.
                            CurrentCell = (options.DisplayMode == DisplayType.Horizontal) ? CurrentCell.Offset[0, 1]
                                : CurrentCell.Offset[1, 0];
                        }

                        // Items that are not structures are treated like a missing series and fall
                        // to the else branch below.
                        StructuredSeries sS = (selNormeZa.IsStructure) ? selNormeZa.StructuredSeries : null;

                        // Only a non-empty series is written as a block. Empty and null series are
                        // handled separately after this branch.
                        if (sS != null && sS.Size > 0)
                        {
                            // Stays null unless headers are shown with custom names. Otherwise
                            // GetNormeZaProperties builds the label without a server property
                            // table.
                            PropertyTable Headers = null;

                            if (options.ShowHeader)
                            {
                                // The property table is requested from the server only for custom
                                // header names, once per written block.
                                if (DataProperties.HasCustomNames(options.SelHeader))
                                {
                                    // Fetches properties for every object with data, not just this
                                    // one. GetNormeZaProperties then picks out the values for
                                    // selNormeZa.
                                    Headers = MyApp.API.GetAllModelProperties(ObjectsWithData.GetUris());
                                }
                            }

                            // Collects positions in the block that hold dates, so they get a date
                            // number format after the block is written.
                            List<int> dateColumns = new List<int>();

                            // In this branch the series columns lie side by side and their values
                            // run down the sheet. The else branch transposes the same layout.
                            if (options.DisplayMode == DisplayType.Horizontal)
                            {
                                // Vertical data insertion ------------------------------

                                // Row Count
                                // sS.Size + options.Column (if showing header) + 1

                                Row = CurrentCell.Row + sS.Size + 1;

                                // The block fills the URI row plus Size value rows. For example, a
                                // cell at row 10 with Size 100 needs row 111. If that row does not
                                // exist, a warning is shown and the method returns false at once,
                                // and later items are not written.
                                if (Row > CurrentCell.Worksheet.Rows.Count)
                                {
                                    // Resource 149 is given the needed row count and the sheet's
                                    // row count for the warning text.
                                    TaskDialog.Show(ResModule.LoadResString(149, Row.ToString(), CurrentCell.Worksheet.Rows.Count.ToString()), TaskDialogIcon.Warning);
                                    return false;
                                }

                                // Clears from the row below CurrentCell to the last sheet row,
                                // across CurrentCell's column plus one column per series column,
                                // so values from an earlier, longer load do not remain.
                                if (options.ClearContents)
                                {
                                    // Clear the Cell Contents...

                                    CurrentCell.Offset[1, 0].Resize[(CurrentCell.Worksheet.Rows.Count - CurrentCell.Row),
                                                     (sS.Columns.Count + 1)].ClearContents();
                                }

                                // The label goes in the cell above the URI, so there is no label
                                // on row 1.
                                if (CurrentCell.Row != 1)
                                {
                                    // lr is the label cell directly above the URI cell.
                                    lr = CurrentCell.Offset[-1, 0];

                                    if (options.ShowHeader)
                                    {
                                        // Use Headers to write label data values

                                        string LinkAddress = string.Empty;

                                        // The final argument and the ref parameter let the header
                                        // text come with a link address. When an address is
                                        // returned, the label is written as a hyperlink instead of
                                        // plain text.
                                        var Value3 = GetNormeZaProperties(selNormeZa, Headers, options.SelHeader, ref LinkAddress, true);

                                        if (!string.IsNullOrEmpty(LinkAddress))
                                        {
                                            // When the header text minus its first character is
                                            // empty, the link address itself is shown as the
                                            // hyperlink text.
                                            lr.Worksheet.Hyperlinks.Add(lr, LinkAddress, Type.Missing, Type.Missing, (Value3.Remove(0, 1) == string.Empty) ? LinkAddress : Value3);
                                        }
                                        else
                                        {
                                            // Without a link, the header text is written as the
                                            // plain label value.
                                            lr.Value2 = Value3;
                                        }
                                    }
                                    else
                                    {
                                        // If this cell has an GDM Header formula, delete it...
                                        if ((bool)lr.HasFormula && ExcelHandler.IsFunction(lr.Formula.ToString(), "GdmHeader"))
                                        {
                                            // With headers off, only a label cell holding a
                                            // GdmHeader formula is cleared. Other content the user
                                            // typed there is kept.
                                            lr.ClearContents();
                                        }
                                    }
                                }

                                // Wrap text, if showing header
                                if (OfficeSettings.WrapText)
                                {
                                    // Wrapping is set on the whole URI row, which also holds the
                                    // column names.
                                    CurrentCell.EntireRow.WrapText = true;
                                }

                                // Write the ModelURI.
                                CurrentCell.Value2 = excelUris[selNormeZa.Tag.ToString()][0].Uri;

                                // Write the Version
                                CurrentCell.Offset[0, -1].Value2 = (String.IsNullOrEmpty(options.OriginalRange)) ? options.Range : options.OriginalRange;

                                // The info comment on the URI cell comes from the first object
                                // with data, whichever item is being written.
                                AddInfoComment(ObjectsWithData[0], CurrentCell, false);

                                // Row 0 holds the column display names and rows 1..Size hold the
                                // values. Each column's Size must not exceed sS.Size, or the loops
                                // below run past the array.
                                object[,] dataBlock = new object[sS.Size + 1, sS.Columns.Count];

                                // columnIndex is the block column being filled and also the offset
                                // recorded in dateColumns.
                                int columnIndex = 0;

                                // Columns are written in the structure's own order, one block
                                // column each.
                                foreach (StructuredSeriesColumn col in sS.Columns)
                                {
                                    // The display name fills the header row of this column.
                                    dataBlock[0, columnIndex] = col.DisplayName;

                                    // Each base type has its own data array. Types not listed here
                                    // leave their column blank apart from the name.
                                    switch (col.BaseType)
                                    {
                                        // Date columns take values from the index column when one
                                        // is attached, and otherwise from the date data.
                                        case BaseType.DateTime:
                                            // Loops over this column's own value count.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // The index column, when present, takes priority
                                                // over the date data.
                                                if (col.IndexColumn != null)
                                                {
                                                    // A missing index value is replaced by the caller's
                                                    // ReplaceValue, not written as is.
                                                    if (!col.IndexColumn.Data[i].IsMissing())
                                                    {
                                                        // The index value goes to data row i + 1, below the
                                                        // name row.
                                                        dataBlock[i + 1, columnIndex] = col.IndexColumn.Data[i];
                                                    }
                                                    else
                                                    {
                                                        // Missing index values are written as the caller's
                                                        // replacement value.
                                                        dataBlock[i + 1, columnIndex] = options.ReplaceValue;
                                                    }
                                                }
                                                else
                                                {
                                                    // Without an index column, the plain date data is
                                                    // used.
                                                    if (!col.DateColumn.Data[i].IsMissing())
                                                    {
                                                        // The date value goes to data row i + 1, below the
                                                        // name row.
                                                        dataBlock[i + 1, columnIndex] = col.DateColumn.Data[i];
                                                    }
                                                    else
                                                    {
                                                        // Missing date values are written as the caller's
                                                        // replacement value.
                                                        dataBlock[i + 1, columnIndex] = options.ReplaceValue;
                                                    }
                                                }
                                            }

                                            // Recorded so the whole column gets the short
                                            // date-time format once the block is written.
                                            dateColumns.Add(columnIndex);

                                            // Ends the date-column case.
                                            break;

                                        // Boolean values are copied without a missing-value check,
                                        // so ReplaceValue never applies here.
                                        case BaseType.Boolean:
                                            // Each Boolean value is copied to data row i + 1.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // Boolean values are copied as they are.
                                                dataBlock[i + 1, columnIndex] = col.BooleanColumn.Data[i];
                                            }

                                            // Ends the Boolean case.
                                            break;

                                        // Numeric values that are missing get ReplaceValue. All
                                        // others are copied as they are.
                                        case BaseType.Numeric:
                                            // Loops over this column's numeric values.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // Missing numeric values are caught here before they
                                                // reach the block.
                                                if (!col.NumericColumn.Data[i].IsMissing())
                                                {
                                                    // Present numeric values are copied as they are.
                                                    dataBlock[i + 1, columnIndex] = col.NumericColumn.Data[i];
                                                }
                                                else
                                                {
                                                    // Missing numeric values are written as the caller's
                                                    // replacement value.
                                                    dataBlock[i + 1, columnIndex] = options.ReplaceValue;
                                                }
                                            }

                                            // Ends the numeric case.
                                            break;

                                        // Text values count as missing when null or when the
                                        // rescaler treats them as missing. Both cases get
                                        // ReplaceValue.
                                        case BaseType.String:
                                            // Loops over this column's text values.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // The null check runs first, so the rescaler test
                                                // never receives a null value.
                                                if (col.StringColumn.Data[i] != null && !RescalerBase.IsMissing(col.StringColumn.Data[i]))
                                                {
                                                    // Present text values are copied as they are.
                                                    dataBlock[i + 1, columnIndex] = col.StringColumn.Data[i];
                                                }
                                                else
                                                {
                                                    // Null or missing text is written as the caller's
                                                    // replacement value.
                                                    dataBlock[i + 1, columnIndex] = options.ReplaceValue;
                                                }
                                            }

                                            // Ends the text case.
                                            break;
                                    }

                                    // Advances to the next block column for the next series
                                    // column.
                                    columnIndex++;
                                }

                                // The block starts one column right of the URI cell, on the same
                                // row. Its size is (Size + 1) rows by one column per series
                                // column.
                                Range dataBlockRange = CurrentCell.Offset[0, 1].Resize[sS.Size + 1, sS.Columns.Count];
                                // Writes the whole array in one call instead of cell by cell.
                                PlaceValues(dataBlockRange, dataBlock);

                                // Auto-format is skipped when the block is a single cell.
                                if (dataBlockRange.Count != 1)
                                {
                                    // Applies the no-style auto-format to the block when it covers
                                    // more than one cell.
                                    dataBlockRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                                }

                                // Format the Values...
                                dataBlockRange.NumberFormat = (options.Precision != -1) ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";

                                // Dates are formatted after the general number format so their
                                // format wins.
                                if (dateColumns.Count > 0)
                                {
                                    // Each recorded date column gets its own format.
                                    foreach (int c2 in dateColumns)
                                    {
                                        // Offset[1, c2] skips the name row. For example, c2 = 2
                                        // formats the third block column from its second row down
                                        // for Size rows.
                                        dataBlockRange.Offset[1, c2].Resize[sS.Size, 1].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                                    }
                                }
                            }
                            else
                            {
                                // Horizontal data insertion ------------------------------

                                int iCount = (CurrentCell.Column + sS.Size + 1);
                                // The transposed block needs Size + 1 columns from CurrentCell. If
                                // the sheet is narrower, a warning is shown and the method returns
                                // false.
                                if (iCount > CurrentCell.Worksheet.Columns.Count)
                                {
                                    // Resource 149 is given the needed column count and the
                                    // sheet's column count for the warning text.
                                    TaskDialog.Show(ResModule.LoadResString(149, iCount.ToString(), CurrentCell.Worksheet.Columns.Count.ToString()), TaskDialogIcon.Warning);
                                    return false;
                                }

                                // Clears Columns.Count + 1 rows from CurrentCell's row, from the
                                // next column to the last sheet column.
                                if (options.ClearContents)
                                {
                                    // Clear the Cell Contents...
                                    CurrentCell.Offset[0, 1].Resize[(sS.Columns.Count + 1),
                                                 (CurrentCell.Worksheet.Columns.Count - CurrentCell.Column)].ClearContents();
                                }

                                // In this layout the label sits in the cell left of the URI, so
                                // column 1 gets no label.
                                if (CurrentCell.Column != 1)
                                {
                                    // rv is the label cell directly left of the URI cell.
                                    Range rv = CurrentCell.Offset[0, -1];

                                    // Same label handling as the other layout, applied to the cell
                                    // on the left.
                                    if (options.ShowHeader)
                                    {
                                        // Use headers to write label data values
                                        string LinkAddress = string.Empty;
                                        // The final argument and the ref parameter can return a
                                        // link address for the label.
                                        var Value3 = GetNormeZaProperties(selNormeZa, Headers, options.SelHeader, ref LinkAddress, true);

                                        // A returned address means the label is written as a
                                        // hyperlink.
                                        if (!string.IsNullOrEmpty(LinkAddress))
                                        {
                                            // If the header text minus its first character is
                                            // empty, the address is shown as the link text.
                                            rv.Worksheet.Hyperlinks.Add(rv, LinkAddress, Type.Missing, Type.Missing, (Value3.Remove(0, 1) == string.Empty) ? LinkAddress : Value3);
                                        }
                                        else
                                        {
                                            // Without a link, the header text is written as the
                                            // plain label value.
                                            rv.Value2 = Value3;
                                        }
                                    }
                                    else
                                    {
                                        // If this cell has an GDM Header formula, delete it...
                                        if ((bool)rv.HasFormula && ExcelHandler.IsFunction(rv.Formula.ToString(), "GdmHeader"))
                                        {
                                            // Only a GdmHeader formula in the label cell is
                                            // removed. Other content there is kept.
                                            rv.ClearContents();
                                        }
                                    }
                                }

                                // Wrapping follows the office setting, as in the other layout.
                                if (OfficeSettings.WrapText)
                                {
                                    // Wrapping is applied to the whole URI row.
                                    CurrentCell.EntireRow.WrapText = true;
                                }

                                // Write the ModelURI.
                                CurrentCell.Value2 = excelUris[selNormeZa.Tag.ToString()][0].Uri;

                                // Write the Version
                                CurrentCell.Offset[-1, 0].Value2 = (String.IsNullOrEmpty(options.OriginalRange)) ? options.Range : options.OriginalRange;

                                // The outer check already requires Size > 0, so this early return
                                // is not reached from there.
                                if (sS.Size == 0)
                                {
                                    // Resource 148 is the comment text for an empty series.
                                    CurrentCell.AddCellComment(ResModule.LoadResString(148));
                                    // Returns false at once, so later items are not written.
                                    return false;
                                }

                                // The info comment again comes from the first object with data.
                                AddInfoComment(ObjectsWithData[0], CurrentCell, false);

                                // Transposed array: each series column is one row, with its name
                                // at index 0 and values at 1..Size.
                                object[,] dataBlock = new object[sS.Columns.Count, sS.Size + 1];

                                // rowsIndex is the block row being filled and also the value
                                // recorded in dateColumns.
                                int rowsIndex = 0;

                                // Columns are written in the structure's own order, one block row
                                // each.
                                foreach (StructuredSeriesColumn col in sS.Columns)
                                {
                                    // The column name goes in the first cell of its row.
                                    dataBlock[rowsIndex, 0] = col.DisplayName;

                                    // Same per-type filling as the other layout, written along a
                                    // row instead of down a column.
                                    switch (col.BaseType)
                                    {
                                        // Date rows use index column values when present, and the
                                        // date data otherwise.
                                        case BaseType.DateTime:
                                            // Loops over this column's own value count.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // The index column, when present, takes priority
                                                // over the date data.
                                                if (col.IndexColumn != null)
                                                {
                                                    // A missing index value is replaced rather than
                                                    // written.
                                                    if (!col.IndexColumn.Data[i].IsMissing())
                                                    {
                                                        // The index value goes to block column i + 1, after
                                                        // the name cell.
                                                        dataBlock[rowsIndex, i + 1] = col.IndexColumn.Data[i];
                                                    }
                                                    else
                                                    {
                                                        // Missing index values are written as the caller's
                                                        // replacement value.
                                                        dataBlock[rowsIndex, i + 1] = options.ReplaceValue;
                                                    }
                                                }
                                                else
                                                {
                                                    // Without an index column, the plain date data is
                                                    // used.
                                                    if (!col.DateColumn.Data[i].IsMissing())
                                                    {
                                                        // The date value goes to block column i + 1, after
                                                        // the name cell.
                                                        dataBlock[rowsIndex, i + 1] = col.DateColumn.Data[i];
                                                    }
                                                    else
                                                    {
                                                        // Missing date values are written as the caller's
                                                        // replacement value.
                                                        dataBlock[rowsIndex, i + 1] = options.ReplaceValue;
                                                    }
                                                }
                                            }

                                            // Recorded so this block row gets the short date-time
                                            // format.
                                            dateColumns.Add(rowsIndex);

                                            // Ends the date case.
                                            break;

                                        // Boolean values are copied without a missing-value check.
                                        case BaseType.Boolean:
                                            // Each Boolean value is copied to block column i + 1.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // Boolean values are copied as they are.
                                                dataBlock[rowsIndex, i + 1] = col.BooleanColumn.Data[i];
                                            }

                                            // Ends the Boolean case.
                                            break;

                                        // Missing numeric values are replaced. Others are copied
                                        // as they are.
                                        case BaseType.Numeric:
                                            // Loops over this column's numeric values.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // Missing numeric values are caught here before they
                                                // reach the block.
                                                if (!col.NumericColumn.Data[i].IsMissing())
                                                {
                                                    // Present numeric values are copied as they are.
                                                    dataBlock[rowsIndex, i + 1] = col.NumericColumn.Data[i];
                                                }
                                                else
                                                {
                                                    // Missing numeric values are written as the caller's
                                                    // replacement value.
                                                    dataBlock[rowsIndex, i + 1] = options.ReplaceValue;
                                                }
                                            }

                                            // Ends the numeric case.
                                            break;

                                        // Null or missing text is replaced. Other text is copied
                                        // as it is.
                                        case BaseType.String:
                                            // Loops over this column's text values.
                                            for (int i = 0; i < col.Size; i++)
                                            {
                                                // The null check runs before the rescaler's missing
                                                // test.
                                                if (col.StringColumn.Data[i] != null && !RescalerBase.IsMissing(col.StringColumn.Data[i]))
                                                {
                                                    // Present text values are copied as they are.
                                                    dataBlock[rowsIndex, i + 1] = col.StringColumn.Data[i];
                                                }
                                                else
                                                {
                                                    // Null or missing text is written as the caller's
                                                    // replacement value.
                                                    dataBlock[rowsIndex, i + 1] = options.ReplaceValue;
                                                }
                                            }

                                            // Ends the text case.
                                            break;
                                    }

                                    // Advances to the next block row for the next series column.
                                    rowsIndex++;
                                }

                                // The block starts one row below the URI cell, in the same column.
                                // It has one row per series column and Size + 1 columns.
                                Range dataBlockRange = CurrentCell.Offset[1, 0].Resize[sS.Columns.Count, sS.Size + 1];
                                // Writes the whole transposed array in one call.
                                PlaceValues(dataBlockRange, dataBlock);

                                // Auto-format is skipped when the block is a single cell.
                                if (dataBlockRange.Count != 1)
                                {
                                    // Applies the no-style auto-format to the block when it covers
                                    // more than one cell.
                                    dataBlockRange.AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);
                                }

                                // Format the Values...
                                dataBlockRange.NumberFormat = (options.Precision != -1) ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";

                                // Date rows are formatted after the general number format so their
                                // format wins.
                                if (dateColumns.Count > 0)
                                {
                                    // Each recorded date row gets its own format.
                                    foreach (int r2 in dateColumns)
                                    {
                                        // Offset[r2, 1] skips the name cell of block row r2 and
                                        // formats its Size value cells.
                                        dataBlockRange.Offset[r2, 1].Resize[1, sS.Size].NumberFormat = OfficeSettings.ShortDateTimeFormat;
                                    }
                                }
                            }

                            // Set up current cell to point to the next available space for 
                            // additional data.

                            CurrentCell = (options.DisplayMode == DisplayType.Horizontal) ? CurrentCell.Offset[0, sS.Columns.Count + 2]
                                : CurrentCell.Offset[sS.Columns.Count + 2, 0];
                        }
                        else
                        {
                            // The else branch is reached when the series is null, not a structure,
                            // or has a size of 0 or less.
                            if (sS!=null)
                            {
                                // An empty series counts as an exception. The cell gets comment
                                // 148 and the position moves two cells on, so the next block
                                // starts past it.
                                if (sS?.Size == 0)
                                {
                                    // Marks the result so the caller knows an empty series was
                                    // hit.
                                    Exceptions = true;
                                    // Resource 148 is the same empty-series comment used in the
                                    // transposed branch.
                                    CurrentCell.AddCellComment(ResModule.LoadResString(148));
                                    // Moves past the commented cell plus one spare cell.
                                    CurrentCell = (options.DisplayMode == DisplayType.Horizontal) ? CurrentCell.Offset[0, 2]
                                        : CurrentCell.Offset[2, 0];
                                }
                            } 
                            else
                            {

                            // If a Model has an exception do not create the next
                            // range or the cell selection will go off course...

                            if (selNormeZa.HasException)
                            {
                                // Write Uri to document...
                                CurrentCell.Value2 = excelUris[selNormeZa.Tag.ToString()][0].Uri;

                                // Write exception to active cell...
                                CurrentCell.AddCellComment(selNormeZa.Exception);

                                // Sets the result so the caller knows an item failed, and the
                                // failing cell is kept in the manager for later use.
                                Exceptions = true;

                                // The manager keeps each cell that received an exception comment.
                                MyApp.Manager.ExceptionCells.Add(CurrentCell);
                            }
                            else
                            {
                                // Add a missing comment to the cell...
                                ((options.DisplayMode == DisplayType.Horizontal) ? CurrentCell.Offset[0, 1]
                                    : CurrentCell.Offset[1, 0]).AddCellComment(ResModule.LoadResString(127, "Structured Series"));
                            }

                            // Create a space for the next Model...
                            CurrentCell = (options.DisplayMode == DisplayType.Horizontal) ? CurrentCell.Offset[0, 2]
                                : CurrentCell.Offset[2, 0];

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown. The method then returns whatever Exceptions
                // held when the error occurred, and blocks already written stay in the sheet.
                Logger.Add(LoggingLevel.Error, ex, "Error while loading structured series data");
            }

            // True means at least one series was empty or had an exception. False can also come
            // from the early size returns above.
            return Exceptions;
        }

        /// <summary>
        ///     Saves the structured series being uploaded to the Http Server.
        /// </summary>
        /// <param name="range">Excel range</param>
        /// <param name="uri">URI of the model to save to</param>
        private static void SaveVerticalStructureData(Range range, string uri, BaseType baseType)
        {
            // Vertical
            //
            // 1 - Get data...
            // 2 - Save data...

            string m_modified = string.Empty;

            // Built before the request so a modified reason can be attached to it as a parameter
            // before posting.
            ModelUri modelUri = new ModelUri(uri);

            // Any failure below is logged in the catch, with no dialog.
            try
            {

                // Model info supplies the template ID used to find which property the URI's
                // profile refers to.
                ModelInfo mi = MyApp.API.GetModelInfo(uri);

                // With no model info, nothing is saved and no message is shown.
                if (mi != null)
                {
                    // Does this model type accept Structured Series...
                    TemplateProperty tp = MyApp.Types.Templates.GetDistinctProperties(mi.TemplateId).Find(modelUri.Profile);

                    // Only a structure-typed property can be saved. A property of another type
                    // ends the method silently, and a missing property shows message 152.
                    if (tp != null && tp.BaseType.IsStructure())
                    {
                        // The definition gives the expected column names and their base types.
                        StructureDefinition sd = tp.ToStructureDefinition();
                        // The current region is the block of filled cells around range. Its row
                        // count decides how many data rows are read.
                        Range rRng = range.CurrentRegion.Rows;

                        // Counts the region's rows from its top down to and including range's row.
                        // For example, a region starting at row 3 with range at row 5 gives 3.
                        int iOffsetRow = range.Row - range.CurrentRegion.Resize[1, 1].Row + 1;

                        // If range is the region's last row, there are no data rows and nothing is
                        // saved.
                        if (rRng.Rows.Count - iOffsetRow == 0)
                        {
                            // Returns without saving when there are no data rows.
                            return;
                        }

                        // Keeps only the rows below range. In the example, a 10-row region from
                        // row 3 becomes 7 rows.
                        rRng = rRng.Resize[(rRng.Rows.Count - iOffsetRow), rRng.Columns.Count];
                        // Shifted down by that count, so rRng covers rows 6 to 12 in the example.
                        rRng = rRng.Offset[iOffsetRow, 0];

                        // Row count for every column array. Values for name j and row i are read
                        // from range.Offset[i + 1, j + 1].
                        int length = rRng.Rows.Count;

                        // Get data...

                        StringCollection colNames = new StringCollection(range.GetColumnValues(1, 0));

                        // Check number of columns are the same...

                        if (colNames.Count != sd.Columns.Count)
                        {
                            // Resource 170 reports a column-count mismatch between the sheet and
                            // the structure definition.
                            TaskDialog.Show(ResModule.LoadResString(170), TaskDialogIcon.Error, TaskDialogButton.OK);
                            // Returns before any value is read.
                            return;
                        }

                        // An empty series shaped by the definition. The column arrays built below
                        // are appended to it.
                        StructuredSeries customStructureNormeZa = new StructuredSeries(sd);

                        // Only when the setting is on is the user asked for a modified reason.
                        if (OfficeSettings.ShowSaveDialog)
                        {
                            // Prompt for modified reason...
                            if (MyApp.Manager.ShowSaveReason(ref m_modified) == TriState.False)
                            {
                                // A False answer cancels the save with nothing posted.
                                return;
                            }

                            // The reason travels as a parameter on the URI sent to the server.
                            modelUri.SetParameter("ModifiedReason", m_modified);
                        }

                        // Slots follow the definition's column order, not the sheet's, so each
                        // array lands by its structure index.
                        object[] data = new object[sd.Columns.Count];

                        // One entry per data row when an index column is named in the sheet. It is
                        // empty otherwise.
                        List<DateTime> vDates = new List<DateTime>();

                        // Only a structure with an index column gets dates read. They are used
                        // below to drop rows whose local time does not exist.
                        if (customStructureNormeZa.HasIndexColumn())
                        {
                            // The index column's name is matched against the sheet's column names.
                            StructuredSeriesColumn col = customStructureNormeZa.GetIndexColumn();

                            // Searches the sheet's names for the index column.
                            for (int j = 0; j < colNames.Count; j++)
                            {
                                // The matching sheet column is read as the date source for every
                                // row.
                                if (col.Name.Equals(colNames[j]))
                                {
                                    for (int i = 0; i < length; i++)
                                    {
                                        // Text is a string, so the double test never succeeds and
                                        // parseable date text is added; a row that is not a date
                                        // gets a placeholder so vDates keeps one entry per row.
                                        object value = range.Offset[(i + 1), (j + 1)].Text;
                                        if (value is double)
                                        {
                                            // Converts an OLE Automation date number into a
                                            // DateTime.
                                            vDates.Add(DateTime.FromOADate((double)value));

                                        }
                                        else if (Information.IsDate(value))
                                        {
                                            // Parses text that is recognised as a date.
                                            vDates.Add(Convert.ToDateTime(value));
                                        }
                                        else
                                        {
                                            // DateTime.MinValue marks a row with no date.
                                            vDates.Add(DateTime.MinValue);
                                        }

                                    }
                                    // Stops after the first matching name.
                                    break;
                                }
                            }
                        }

                        // Skipping is off when there are no dates or the local zone has no
                        // daylight saving time. Otherwise every column drops the rows whose index
                        // date falls in a daylight-saving gap, so all arrays keep the same length.
                        bool check = vDates.Count == 0 || !TimeZoneInfo.Local.SupportsDaylightSavingTime;

                        // Each sheet column must name a structure column. One unknown name stops
                        // the whole save.
                        for (int j = 0; j < colNames.Count; j++)
                        {
                            // Column names are looked up in the structure definition.
                            if (sd.Columns.Contains(colNames[j]))
                            {
                                // Maps the sheet name to its slot in data, so sheet columns may
                                // appear in any order.
                                int index = GetStructureColumnIndex(sd.Columns, colNames[j]);
                                // The definition's base type decides how cell values are
                                // converted.
                                BaseType bT = sd.Columns.Find(colNames[j]).BaseType;

                                // Base types not listed here leave their slot null.
                                switch (bT)
                                {
                                    // Boolean cells are read by their displayed text.
                                    case BaseType.Boolean:
                                        // Collects one Boolean value per kept row.
                                        List<bool> bl = new List<bool>();
                                        for (int i = 0; i < length; i++)
                                        {
                                            // Rows are kept unless the time check below marks them
                                            // as invalid.
                                            bool checkTime = true;
                                            // The displayed text of the cell is read, not its raw
                                            // value.
                                            object value = range.Offset[(i + 1), (j + 1)].Text;
                                            // The time check runs only when dates were read and
                                            // the zone has daylight saving time.
                                            if (!check)
                                            {
                                                // Drops the row when its index date falls in a
                                                // daylight-saving gap.
                                                checkTime = !TimeZoneInfo.Local.IsInvalidTime(vDates[i]);
                                            }
                                            // Rows that fail the time check add nothing.
                                            if (checkTime)
                                            {
                                                // "true" or "false" in any case is parsed directly.
                                                // A nonzero number counts as true, and anything
                                                // else, blanks included, becomes false.
                                                if (value != null && ((value.ToString().Equals(System.Boolean.TrueString, System.StringComparison.InvariantCultureIgnoreCase)) || (value.ToString().Equals(System.Boolean.FalseString, System.StringComparison.InvariantCultureIgnoreCase))))
                                                {
                                                    // Parses the matching "true" or "false" text.
                                                    bl.Add(Convert.ToBoolean(value));
                                                }
                                                else if (Information.IsNumeric(value) && Convert.ToDouble(value) != 0)
                                                {
                                                    // Any nonzero number is stored as true.
                                                    bl.Add(Convert.ToBoolean(System.Boolean.TrueString));
                                                }
                                                else
                                                {
                                                    // All other text, blanks included, is stored as
                                                    // false.
                                                    bl.Add(Convert.ToBoolean(System.Boolean.FalseString));
                                                }
                                            }
                                        }
                                        // The list becomes this column's array in the structure
                                        // slot.
                                        data[index] = bl.ToArray();
                                        // Ends the Boolean case.
                                        break;

                                    // Text cells are read by their displayed text.
                                    case BaseType.String:
                                        // Collects one text value per kept row.
                                        List<string> sl = new List<string>();
                                        for (int i = 0; i < length; i++)
                                        {
                                            // Rows are kept unless the time check below marks them
                                            // as invalid.
                                            bool checkTime = true;
                                            // The displayed text of the cell is read.
                                            object value = range.Offset[(i + 1), (j + 1)].Text;
                                            // The time check runs only when dates were read and
                                            // the zone has daylight saving time.
                                            if (!check)
                                            {
                                                // Drops the row when its index date falls in a
                                                // daylight-saving gap.
                                                checkTime = !TimeZoneInfo.Local.IsInvalidTime(vDates[i]);
                                            }
                                            // Rows that fail the time check add nothing.
                                            if (checkTime)
                                            {
                                                // A null value becomes an empty string, so every
                                                // kept row has an entry.
                                                sl.Add((value == null) ? string.Empty : value.ToString());
                                            }
                                        }
                                        // The list becomes this column's array in the structure
                                        // slot.
                                        data[index] = sl.ToArray();
                                        // Ends the text case.
                                        break;

                                    // Numeric cells are read through Value2, the raw cell value,
                                    // instead of the display text.
                                    case BaseType.Numeric:
                                        // Collects one double per kept row.
                                        List<double> dl = new List<double>();
                                        for (int i = 0; i < length; i++)
                                        {
                                            // Rows are kept unless the time check below marks them
                                            // as invalid.
                                            bool checkTime = true;
                                            // Value2 is the raw value, not the display text.
                                            object value = range.Offset[(i + 1), j + 1].Value2;
                                            // The time check runs only when dates were read and
                                            // the zone has daylight saving time.
                                            if (!check)
                                            {
                                                // Drops the row when its index date falls in a
                                                // daylight-saving gap.
                                                checkTime = !TimeZoneInfo.Local.IsInvalidTime(vDates[i]);
                                            }
                                            // Rows that fail the time check add nothing.
                                            if (checkTime)
                                            {
                                                // Values typed as int, negative infinity and the
                                                // text "true" are not taken as numbers. These and
                                                // any non-numeric value are stored as NaN.
                                                if (!(value is int) && Information.IsNumeric(value) &&
                                                    !Convert.ToDouble(value).Equals (double.NegativeInfinity) &&
                                                    !value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // Accepted values are stored as doubles.
                                                    dl.Add(Convert.ToDouble(value));
                                                }
                                                else
                                                {
                                                    // NaN marks a cell that was not accepted as a
                                                    // number.
                                                    dl.Add(double.NaN);
                                                }
                                            }
                                        }
                                        // The list becomes this column's array in the structure
                                        // slot.
                                        data[index] = dl.ToArray();
                                        // Ends the numeric case.
                                        break;

                                    // Date cells are read by their displayed text, parsed the same
                                    // way as the index dates above.
                                    case BaseType.DateTime:
                                        // Collects one date per kept row.
                                        List<DateTime> dtl = new List<DateTime>();
                                        for (int i = 0; i < length; i++)
                                        {
                                            // Rows are kept unless the time check below marks them
                                            // as invalid.
                                            bool checkTime = true;
                                            // The displayed text of the cell is read.
                                            object value = range.Offset[(i + 1), (j + 1)].Text;
                                            // The time check runs only when dates were read and
                                            // the zone has daylight saving time.
                                            if (!check)
                                            {
                                                // Drops the row when its index date falls in a
                                                // daylight-saving gap.
                                                checkTime = !TimeZoneInfo.Local.IsInvalidTime(vDates[i]);
                                            }
                                            // Rows that fail the time check add nothing.
                                            if (checkTime)
                                            {
                                                // A double value is converted from an OLE Automation
                                                // date number.
                                                if (value is double)
                                                {
                                                    // Converts the date number into a DateTime.
                                                    dtl.Add(DateTime.FromOADate((double)value));
                                                }
                                                else if (Information.IsDate(value))
                                                {
                                                    // Parses text that is recognised as a date.
                                                    dtl.Add(Convert.ToDateTime(value));
                                                }
                                                else
                                                {
                                                    // A cell that is not a date gets a placeholder so
                                                    // this column keeps the same length as the others.
                                                    dtl.Add(DateTime.MinValue);
                                                }
                                            }
                                        }
                                        // The list becomes this column's array in the structure
                                        // slot.
                                        data[index] = dtl.ToArray();
                                        // Ends the date case.
                                        break;
                                }
                            }
                            else
                            {
                                // Resource 150 names the sheet column that the structure does not
                                // contain. Nothing is posted.
                                TaskDialog.Show(ResModule.LoadResString(150, colNames[j]), TaskDialogIcon.Error);
                                // Returns without posting anything.
                                return;
                            }
                        }

                        // Create NormeZa to post...
                        customStructureNormeZa.Append(data);

                        // Save data...
                        MyApp.API.SetNormeZa(modelUri.GetUri(), new NormeZa(customStructureNormeZa));

                        // The API reports failure through its own flag rather than by throwing, so
                        // it is checked after the call.
                        if (MyApp.API.HasException)
                        {
                            // Resource 151 reports the failure, shown together with the API's
                            // exception.
                            TaskDialog.Show(ResModule.LoadResString(151, "structured series"), MyApp.API.Exception, TaskDialogIcon.Error);
                        }
                        else
                        {
                            // Resource 113 confirms the save.
                            TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information);
                        }
                    }
                    else if (tp == null)
                    {
                        // Resource 152 is shown when the URI's profile matches no template
                        // property. A property of another type shows nothing.
                        TaskDialog.Show(ResModule.LoadResString(152, "Template", "Structured series"), TaskDialogIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. Whether anything was posted depends on how far the
                // steps above got.
                Logger.Add(LoggingLevel.Error, ex, "Error while saving vertical structured series data");
            }
        }
        #endregion
    }
}
