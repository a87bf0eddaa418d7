/*
 * Extension methods for the WinForms DataGridView and for the docking-pane and image-manager
 * controls. For grids, they scroll a column, row or cell into view, read row values, and keep a
 * per-column List<SortOrder> in step with header sort glyphs. They also copy and paste
 * tab-separated text: paste splits the text into rows and fields, then fills, places or tiles it
 * over the selection through a per-cell action that defaults to PasteCellContent. HighlightFilter
 * paints rectangles behind matching filter words during cell painting. The docking methods look
 * panes up by id or window handle and forward to the control's own create, show, close, dock and
 * attach calls, doing nothing when a pane is not found, and the image helpers pass Icon and Bitmap
 * handles to the image manager as ints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using AxXtremeDockingPane;
using XtremeDockingPane;
using XTPImageState = XtremeCommandBars.XTPImageState;
using ObteTo.Gdm.Core;
using System.Drawing;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        #region DataGridView

        /// <summary>
        /// Simulate menu event.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="e">Key event arguments</param>
        /// <param name="action">Action to invoke</param>
        public static void SimulateMenuEvent(this DataGridView control, KeyEventArgs e, Action<object, MouseEventArgs> action)
        {
            // Only the context-menu (Apps) key is handled; any other key returns without moving
            // the cursor or calling the action.
            if (e.KeyCode != Keys.Apps) return;

            //calculate the proper empty spot below the selected item
            var rect = new Rectangle();
            // In full-row selection the current row gives the anchor rectangle; otherwise the
            // current cell does. The Displayed checks keep off-screen rows and cells from being
            // used as the menu position.
            if (control.SelectionMode == DataGridViewSelectionMode.FullRowSelect && control.CurrentRow != null && control.CurrentRow.Displayed)
                rect = control.GetRowDisplayRectangle(control.CurrentRow.Index, false);
            else if (control.CurrentCell != null && control.CurrentCell.Displayed)
                rect = control.GetCellDisplayRectangle(control.CurrentCell.ColumnIndex, control.CurrentCell.RowIndex, false);
            // A rectangle still at its default has location (0,0), so when neither branch set one
            // the method stops here without moving the cursor.
            if (rect.Location.IsEmpty) return;

            //calculate screen and client location of the empty spot
            var p = rect.Location;
            // Moves the point to the bottom edge inside the rectangle: for a rectangle at (10,40)
            // with height 22, Y becomes 40 + 22 - 1 = 61.
            p.Y += rect.Bottom - rect.Top - 1;
            // The point goes to screen coordinates so the mouse cursor can be moved there, then
            // back to client coordinates, because the MouseEventArgs passed to the action carries
            // grid client coordinates.
            p = control.PointToScreen(p);
            Cursor.Position = p;
            p = control.PointToClient(Cursor.Position);

            //simulate right mouse button down mouse event so menu will appear at the desired location
            action(control, new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Hit-tests at the current mouse position, converting the screen cursor position to grid
        /// client coordinates first, so it works where an event supplies no mouse location.
        /// </summary>
        public static DataGridView.HitTestInfo HitTest(this DataGridView control)
        {
            var point = control.PointToClient(Cursor.Position);
            return control.HitTest(point.X, point.Y);
        }

        /// <summary>
        /// Uses the plain mode, which makes the column the first displayed scrolling column.
        /// </summary>
        public static void EnsureColumnVisible(this DataGridView control, int columnIndex)
        {
            control.EnsureColumnVisible(columnIndex, false);
        }

        public static void EnsureColumnVisible(this DataGridView control, int columnIndex, bool displayView)
        {
            // Indexes that IsBetween rejects for 0 to ColumnCount - 1, and hidden columns, leave
            // the scroll position unchanged.
            if (!columnIndex.IsBetween(0, control.ColumnCount - 1) || !control.Columns[columnIndex].Visible) return;

            // With displayView the grid scrolls only when the column is outside the fully
            // displayed range, and then only far enough to bring it in.
            if (displayView)
            {
                // The second bound is the last displayed column index, offset by the first
                // displayed column.
                if (columnIndex.IsBetween(control.FirstDisplayedScrollingColumnIndex, control.FirstDisplayedScrollingColumnIndex + control.DisplayedColumnCount(false) - 1)) return;
                // Scrolling right puts the target at the last displayed position: with 5 columns
                // displayed and a target of 12, the first displayed column becomes 12 - 4 = 8,
                // showing 8 to 12. Scrolling left puts one column before the target, at index - 1
                // but not below 0.
                control.FirstDisplayedScrollingColumnIndex = columnIndex > control.FirstDisplayedScrollingColumnIndex
                    ? Math.Min(columnIndex - (control.DisplayedColumnCount(false) - 1), control.ColumnCount - 1)
                    : Math.Max(columnIndex - 1, 0);
            }
            else
            {
                // Without displayView the column is moved to the first scrolling position even if
                // it was already visible.
                control.FirstDisplayedScrollingColumnIndex = columnIndex;
            }
        }

        /// <summary>
        /// Uses the plain mode, which makes the row the first displayed scrolling row.
        /// </summary>
        public static void EnsureRowVisible(this DataGridView control, int rowIndex)
        {
            control.EnsureRowVisible(rowIndex, false);
        }

        public static void EnsureRowVisible(this DataGridView control, int rowIndex, bool displayView)
        {
            // Indexes that IsBetween rejects for 0 to RowCount - 1, and hidden rows, leave the
            // scroll position unchanged.
            if (!rowIndex.IsBetween(0, control.RowCount - 1) || !control.Rows[rowIndex].Visible) return;

            if (displayView)
            {
                // DisplayedRowCount(false) counts only fully displayed rows, so a partly visible
                // last row counts as out of view and causes a scroll.
                if (rowIndex.IsBetween(control.FirstDisplayedScrollingRowIndex, control.FirstDisplayedScrollingRowIndex + control.DisplayedRowCount(false) - 1)) return;
                // Scrolling down leaves one row below the target: with 10 rows displayed and a
                // target of 25, the first displayed row becomes 25 - 8 = 17, so rows 17 to 26 show
                // and the target is ninth. Scrolling up leaves two rows above it, at index - 2 but
                // not below 0.
                control.FirstDisplayedScrollingRowIndex = rowIndex > control.FirstDisplayedScrollingRowIndex
                    ? Math.Min(rowIndex - (control.DisplayedRowCount(false) - 2), control.RowCount - 1)
                    : Math.Max(rowIndex - 2, 0);
            }
            else
            {
                // Without displayView the row is moved to the top even if it was already visible.
                control.FirstDisplayedScrollingRowIndex = rowIndex;
            }
        }

        /// <summary>
        /// Uses the plain mode, which makes the cell the first displayed cell.
        /// </summary>
        public static void EnsureCellVisible(this DataGridView control, int columnIndex, int rowIndex)
        {
            control.EnsureCellVisible(columnIndex, rowIndex, false);
        }

        public static void EnsureCellVisible(this DataGridView control, int columnIndex, int rowIndex, bool displayView)
        {
            // Both indexes must be in range and the cell visible; a cell is not visible when its
            // row or column is hidden.
            if (!columnIndex.IsBetween(0, control.ColumnCount - 1) || !rowIndex.IsBetween(0, control.RowCount - 1) || !control[columnIndex, rowIndex].Visible) return;
            if (displayView)
            {
                // The displayView mode adjusts each axis separately, with the same scroll rules as
                // the column and row methods.
                control.EnsureColumnVisible(columnIndex, true);
                control.EnsureRowVisible(rowIndex, true);
            }
            else
            {
                // Setting FirstDisplayedCell scrolls so this cell sits at the top-left of the
                // scrolling area.
                control.FirstDisplayedCell = control[columnIndex, rowIndex];
            }
        }

        /// <summary>
        /// Gets the values of the cells in the row.
        /// </summary>
        /// <param name="row">Extension row</param>
        /// <returns></returns>
        public static IEnumerable<object> GetValues(this DataGridViewRow row)
        {
            // The sequence is lazy: values are read when it is enumerated, in Cells collection
            // order.
            return row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value);
        }

        /// <summary>
        /// Gets the values of the cells in the row.
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="row">Extension row</param>
        /// <returns></returns>
        public static IEnumerable<T> GetValues<T>(this DataGridViewRow row)
        {
            // Cells whose value is null or not a T are skipped, so the result can be shorter than
            // the row, and its positions do not map back to columns.
            return row.Cells.Cast<DataGridViewCell>().Where(cell => cell.Value is T).Select(cell => (T)cell.Value);
        }

        /// <summary>
        /// Updates the sorting state for a columno after a header click event.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="sortings">Collection of sorting states</param>
        /// <param name="columnIndex">Index of the header click column</param>
        public static void UpdateSortingState(this DataGridView control, List<SortOrder> sortings, int columnIndex)
        {
            // Clicks outside the sortings list, outside the columns, or on a NotSortable column
            // change nothing, so the list and the columns need not have the same length.
            if (columnIndex < 0 || columnIndex >= sortings.Count || columnIndex >= control.Columns.Count || control.Columns[columnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;

            // With Shift held, only the clicked column changes, cycling None, Ascending,
            // Descending and back to None, while other columns keep their orders.
            if (GdmGlobals.IsShiftPressed)
            {
                //shift pressed, keep the sortings in order
                sortings[columnIndex] = sortings[columnIndex] == SortOrder.None ? SortOrder.Ascending :
                                        sortings[columnIndex] == SortOrder.Ascending ? SortOrder.Descending : SortOrder.None;
            }
            else
            {
                //shift not pressed, clear up the sortings and start with a fresh sorting
                for (int i = 0; i < sortings.Count && i < control.Columns.Count; i++)
                {
                    // The clicked column is skipped here so that its current order can decide the
                    // toggle below.
                    if (i == columnIndex) continue;
                    control.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
                    sortings[i] = SortOrder.None;
                }
                // Without Shift the clicked column toggles between the two directions: a column
                // that was None or Descending becomes Ascending, and one that was Ascending
                // becomes Descending.
                if (sortings[columnIndex] == SortOrder.None || sortings[columnIndex] == SortOrder.Descending)
                    sortings[columnIndex] = SortOrder.Ascending;
                else
                    sortings[columnIndex] = SortOrder.Descending;
            }
            // The header glyph is written last in both branches, so it shows the order now stored
            // in the list.
            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = sortings[columnIndex];
        }

        /// <summary>
        /// Restore the sortings state.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="sortings">Collection of sorting states</param>
        public static void RestoreSortingState(this DataGridView control, List<SortOrder> sortings)
        {
            // Copies each header glyph into the list over the shorter of the two lengths; list
            // entries beyond the column count keep their values.
            for (int i = 0; i < sortings.Count && i < control.Columns.Count; i++)
            {
                sortings[i] = control.Columns[i].HeaderCell.SortGlyphDirection;
            }
        }

        /// <summary>
        /// Reset the sortings state.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="sortings">Collection of sorting states</param>
        public static void ResetSortingState(this DataGridView control, List<SortOrder> sortings)
        {
            // The reverse of RestoreSortingState: writes each stored order to its header glyph
            // over the shorter length, changing only the glyphs and not the row order.
            for (int i = 0; i < sortings.Count && i < control.Columns.Count; i++)
            {
                control.Columns[i].HeaderCell.SortGlyphDirection = sortings[i];
            }
        }

        /// <summary>
        /// Copy control content to clipboard. It clears the Clipboard.
        /// </summary>
        /// <param name="control">Extension control</param>
        public static void CopyToClipboard(this DataGridView control)
        {
            // Header text is included only when every visible cell is selected; a smaller
            // selection copies values alone.
            control.CopyToClipboard(control.AreAllCellsSelected(false) ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText);
        }

        /// <summary>
        /// Copy control content to clipboard. It clears the Clipboard.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="mode">Clipboard copy mode</param>
        public static void CopyToClipboard(this DataGridView control, DataGridViewClipboardCopyMode mode)
        {
            // While a cell is being edited nothing is copied and the clipboard is left as it was.
            if (control.IsCurrentCellInEditMode) return;
            // The grid's copy mode is saved and put back in finally, so the mode passed here
            // applies to this one copy only.
            var old = control.ClipboardCopyMode;
            try
            {
                control.ClipboardCopyMode = mode;
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(control.GetClipboardContent(), true);
            }
            catch (Exception ex)
            {
                // Any exception from building or setting the clipboard content is logged and not
                // rethrown, so the caller sees no failure.
                Logger.Add(ex, "GdmExtensions.CopyToClipboard(DataGridView)");
            }
            finally
            {
                control.ClipboardCopyMode = old;
            }
        }

        /// <summary>
        /// Paste control content from the clipboard. It will not paste content if control IsCurrentCellInEditMode
        /// </summary>
        /// <param name="control">Extension control</param>
        public static void PasteFromClipboard(this DataGridView control)
        {
            // Paste is skipped during cell editing and when the clipboard holds no text;
            // PasteCellContent converts and stores each value.
            if (control.IsCurrentCellInEditMode) return;
            if (!Clipboard.ContainsText()) return;
            control.SetClipboardContent(Clipboard.GetText(), PasteCellContent);
        }

        /// <summary>
        /// Paste control content from the clipboard. It will not paste content if control IsCurrentCellInEditMode
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="action">Action to invoke</param>
        public static void PasteFromClipboard(this DataGridView control, Action<DataGridViewCell, object> action)
        {
            // Same guards as the default overload, but every cell write goes through the caller's
            // action, which then handles read-only cells and conversion.
            if (control.IsCurrentCellInEditMode) return;
            if (!Clipboard.ContainsText()) return;
            control.SetClipboardContent(Clipboard.GetText(), action);
        }

        /// <summary>
        /// Set extension values from the passed data. DataGridView.ReadOnly=true cells will not receive a new value.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="data">Data string</param>
        public static void SetClipboardContent(this DataGridView control, string data)
        {
            control.SetClipboardContent(data, PasteCellContent);
        }

        /// <summary>
        /// Set extension values from the passed data. DataGridView.ReadOnly=true cells will not receive a new value.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="data">Data string</param>
        /// <param name="action">Action to invoke</param>
        public static void SetClipboardContent(this DataGridView control, string data, Action<DataGridViewCell, object> action)
        {
            // A read-only grid, an empty selection, or null or empty data makes the paste a no-op.
            if (control.ReadOnly || control.SelectedCells.Count < 1 || String.IsNullOrEmpty(data)) return;

            int columns = 0;
            bool missedCell = false;
            var rows = new List<string[]>(50);

            // Lines are split on CRLF with empty entries removed, so blank lines and a trailing
            // line break add no rows. Fields are split on tabs keeping empty ones, so a blank
            // field still takes a column.
            foreach (var rowItem in data.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] rowData = rowItem.Split(new[] { "\t" }, StringSplitOptions.None);
                // columns ends as the widest row's field count, and missedCell records that rows
                // differ in width: for "a\tb\r\nc" the first row sets columns to 2, and the
                // second, with 1 field, sets missedCell.
                if (rowData.Length > columns)
                {
                    if (columns > 0) missedCell = true;
                    columns = rowData.Length;
                }
                else if (rowData.Length < columns)
                    missedCell = true;
                rows.Add(rowData);
            }

            // Data made only of line breaks leaves no rows. Past this point every row has at least
            // one field, so content.X and content.Y are never zero and the modulo tests below
            // cannot divide by zero.
            if (rows.Count < 1) return;

            // Collects the cells written by the block and tile branches; at the end the selection
            // is narrowed to these cells.
            var pasted = new HashSet<DataGridViewCell>();

            // The rectangle serves as a bounding box, not a size: X and Y hold the lowest column
            // and row, Width and Height the highest. Minimums start at the last index and maximums
            // at 0. For selected cells (2,3) and (4,5), area ends as X=2, Y=3, Width=4, Height=5.
            var area = new Rectangle(control.ColumnCount - 1, control.RowCount - 1, 0, 0);
            foreach (DataGridViewCell cell in control.SelectedCells)
            {
                if (cell.ColumnIndex < area.X) area.X = cell.ColumnIndex;
                if (cell.RowIndex < area.Y) area.Y = cell.RowIndex;
                if (cell.ColumnIndex > area.Width) area.Width = cell.ColumnIndex;
                if (cell.RowIndex > area.Height) area.Height = cell.RowIndex;
            }

            // Selection and content sizes in cells; the example above gives a 3 by 3 selection.
            var selection = new Point(area.Width - area.X + 1, area.Height - area.Y + 1);
            var content = new Point(columns, rows.Count);

            // A single value is written into every selected cell, whatever the selection's shape.
            if (rows.Count == 1 && rows[0].Length == 1)
            {
                var value = rows[0][0];
                foreach (DataGridViewCell cell in control.SelectedCells)
                    action(cell, value);
            }
            else if (control.SelectedCells.Count == 1 || selection.X % content.X != 0 || selection.Y % content.Y != 0)
            {
                // Reached for a single selected cell, or when the selection is not a whole
                // multiple of the content size in either direction: the block is pasted once,
                // starting at the selection's top-left cell.
                var start = new Point(area.X, area.Y);
                // When the grid allows adding rows, RowCount is raised to fit every pasted row
                // plus one more; for a start row of 8 and 3 rows it becomes 12 if it was smaller.
                if (control.AllowUserToAddRows && start.Y + rows.Count + 1 > control.RowCount)
                    control.RowCount = start.Y + rows.Count + 1;

                // Rows and fields past the grid's last row or column are dropped rather than
                // wrapped, and each written cell is selected and recorded.
                for (int r = start.Y, ri = 0; r < control.RowCount && ri < rows.Count; ri++, r++)
                {
                    string[] rowData = rows[ri];
                    for (int c = start.X, ci = 0; c < control.ColumnCount && ci < rowData.Length; ci++, c++)
                    {
                        var cell = control[c, r];
                        action(cell, rowData[ci]);
                        cell.Selected = true;
                        pasted.Add(cell);
                    }
                }
            }
            else if (!missedCell && (selection.X % content.X == 0 && selection.Y % content.Y == 0))
            {
                // Tiling branch: the selection is an exact multiple of the content in both
                // directions and all rows have the same width, so the content repeats across the
                // whole selection.
                for (int ri = 0, r = area.Y; r <= area.Height; ri++, r++)
                {
                    string[] rowData = rows[ri];

                    // When row r is the new-row placeholder, RowCount is grown by one before its
                    // cells are written.
                    if (control.AllowUserToAddRows && control.Rows[r].IsNewRow)
                        control.RowCount += 1;

                    for (int ci = 0, c = area.X; c <= area.Width; ci++, c++)
                    {
                        var cell = control[c, r];
                        action(cell, rowData[ci]);
                        cell.Selected = true;
                        pasted.Add(cell);
                        // ci is reset to -1 after the last content column, and the loop's ci++
                        // brings it to 0, so the fields repeat: 2 fields over a 4-column selection
                        // are read as 0, 1, 0, 1.
                        if (ci >= content.X - 1) ci = -1;
                    }
                    // Rows repeat the same way, with ri going back to the first content row after
                    // the last.
                    if (ri >= content.Y - 1) ri = -1;
                }
            }

            // The single-value fill records nothing, and ragged content over a multiple-sized
            // selection writes nothing, so in both cases the selection is left as it was.
            if (pasted.Count == 0) return;

            // Cells that were selected before the paste but were not written are deselected.
            foreach (DataGridViewCell cell in control.SelectedCells)
                cell.Selected = pasted.Contains(cell);
        }

        /// <summary>
        /// Default paste action: read-only cells and null values are skipped, and a value is stored
        /// only when it converts to the target type.
        /// </summary>
        private static void PasteCellContent(DataGridViewCell cell, object value)
        {
            if (cell.ReadOnly || value == null) return;
            var type = cell.ValueType;
            // The cell's ValueType is used first, and the owning column's ValueType when the cell
            // reports none.
            if (type == null && cell.OwningColumn != null) type = cell.OwningColumn.ValueType;

            // object takes the value unchanged and string takes its text. The listed numeric,
            // DateTime and bool types go through TryParse, so a failed parse, like any type not
            // listed, leaves the cell value as it was.
            if (type == typeof(object)) cell.Value = value;
            else if (type == typeof(string)) cell.Value = value.ToString();
            else if (type == typeof(double) && double.TryParse(value.ToString(), out var cd)) cell.Value = cd;
            else if (type == typeof(float) && float.TryParse(value.ToString(), out var cf)) cell.Value = cf;
            else if (type == typeof(long) && long.TryParse(value.ToString(), out var cl)) cell.Value = cl;
            else if (type == typeof(int) && int.TryParse(value.ToString(), out var ci)) cell.Value = ci;
            else if (type == typeof(short) && short.TryParse(value.ToString(), out var cs)) cell.Value = cs;
            else if (type == typeof(byte) && byte.TryParse(value.ToString(), out var cb)) cell.Value = cb;
            else if (type == typeof(decimal) && decimal.TryParse(value.ToString(), out var cm)) cell.Value = cm;
            else if (type == typeof(DateTime) && DateTime.TryParse(value.ToString(), out var cdt)) cell.Value = cdt;
            else if (type == typeof(bool) && bool.TryParse(value.ToString(), out var cbl)) cell.Value = cbl;
        }

        /// <summary>
        /// Highlights a cell text with a filter.
        /// </summary>
        /// <param name="control">Extension control</param>
        /// <param name="filterText">Filter text</param>
        /// <param name="e">DataGridViewCellPainting event arguments</param>
        /// <param name="paintBackground">true if cell background should be painted, otherwise false</param>
        /// <param name="paintContent">true if painting event is handled and cell content should be painted, otherwise false</param>
        public static void HighlightFilter(this DataGridView control, string filterText, DataGridViewCellPaintingEventArgs e, bool paintBackground = false, bool paintContent = false)
        {
            // A null cell value or empty filter text leaves all painting to the grid.
            if (e.Value == null || string.IsNullOrEmpty(filterText)) return;

            // The background is painted first so the highlight rectangles drawn below sit on top
            // of it.
            if (paintBackground) e.PaintBackground(e.CellBounds, true);

            // Matching uses the formatted text when there is one, so highlights line up with the
            // displayed text.
            var content = (e.FormattedValue ?? e.Value).ToString();
            // The filter text splits into space-separated words, and only words found in the text,
            // ignoring case, are kept; when none are found, nothing more is painted.
            var filters = filterText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Distinct(true).Where(f => content.IndexOf(f, StringComparison.OrdinalIgnoreCase) > -1).ToArray();
            if (filters.Length == 0) return;

            // GenericTypographic is cloned so that the flag and alignment changes below apply only
            // to this copy.
            var format = (StringFormat)StringFormat.GenericTypographic.Clone();
            // NoWrap keeps the measured text on one line when the cell style does not wrap.
            if (e.CellStyle.WrapMode == DataGridViewTriState.False)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            // Each of the nine content alignments maps to a horizontal Alignment and a vertical
            // LineAlignment, so measured positions follow the cell layout; NotSet keeps the
            // clone's defaults.
            if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft)
            {
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
            {
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopLeft)
            {
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Near;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopRight)
            {
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Near;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter)
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Near;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomLeft)
            {
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Far;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
            {
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Far;
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Far;
            }

            // The measuring area is the cell bounds moved in by the style's padding, with one
            // extra pixel on the left.
            var bounds = e.CellBounds;
            bounds.Y += e.CellStyle.Padding.Top;
            bounds.X += e.CellStyle.Padding.Left + 1;
            bounds.Width -= (e.CellStyle.Padding.Right + 2);
            bounds.Height -= e.CellStyle.Padding.Bottom;

            // One brush is shared by all the highlights and disposed after painting.
            using (var brush = new SolidBrush(Color.FromArgb(255, 255, 229, 102)))
            {
                foreach (var filter in filters)
                {
                    // Only the first occurrence of each word is highlighted.
                    var index = content.IndexOf(filter, StringComparison.OrdinalIgnoreCase);
                    if (index >= 0)
                    {
                        // One character range is set per word, and the bounds of the first
                        // measured region give that substring's rectangle within the laid-out
                        // text.
                        var ranges = new[] { new CharacterRange(index, filter.Length) };
                        format.SetMeasurableCharacterRanges(ranges);

                        var rect = e.Graphics.MeasureCharacterRanges(content, e.CellStyle.Font, bounds, format).First().GetBounds(e.Graphics);
                        // The rectangle is moved 2 pixels right and widened by 2 before it is
                        // filled.
                        rect.X += 2;
                        rect.Width += 2;
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
                // Without paintContent the caller must draw the text. Otherwise the content is
                // drawn over the highlights, and Handled stops the grid from painting the cell
                // again.
                if (!paintContent) return;
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
        }

        #endregion

        #region Docking

        public static bool IsPaneActive(this AxDockingPane control, int id)
        {
            // The active pane is cast to IPane to read its Id; with no active pane the result is
            // false.
            return control.ActivePane != null && ((IPane)control.ActivePane).Id == id;
        }

        public static int GetActivePaneId(this AxDockingPane control)
        {
            // Returns 0 when there is no active pane.
            return ((IPane)control.ActivePane)?.Id ?? 0;
        }

        public static void SelectPane(this AxDockingPane control, int id)
        {
            // An id with no pane is ignored.
            var child = control.FindPane(id);
            child?.Select();
        }

        public static void ClosePane(this AxDockingPane control, int id)
        {
            // An id with no pane is ignored.
            var child = control.FindPane(id);
            child?.Close();
        }

        public static void HidePane(this AxDockingPane control, int id)
        {
            // An id with no pane is ignored.
            var child = control.FindPane(id);
            child?.Hide();
        }

        public static void TogglePane(this AxDockingPane control, int id)
        {
            // An unknown id is not reported as closed, so it reaches ClosePane, which ignores it.
            if (control.IsPaneClosed(id)) control.ShowPane(id);
            else control.ClosePane(id);
        }

        public static void ShowPanes(this AxDockingPane control, IEnumerable<int> ids)
        {
            ShowPanes(control, ids, 0);
        }

        public static void ShowPanes(this AxDockingPane control, IEnumerable<int> ids, int active)
        {
            // Each pane that is found is shown through the control's ShowPane with its own Id; ids
            // with no pane are skipped.
            foreach (var id in ids)
            {
                var child = control.FindPane(id);
                if (child != null) control.ShowPane(((IPane)child).Id);
                // When active is 0, the first id in the sequence becomes the one selected, even if
                // no pane has it: for ids {5, 7} and active 0, pane 5 is selected.
                if (active == 0) active = id;
            }
            control.SelectPane(active);
        }

        public static bool IsPaneShown(this AxDockingPane control, int id)
        {
            var child = control.FindPane(id);
            // Shown means found and not closed, so a hidden pane that is not closed still counts
            // as shown.
            return child != null && !((IPane)child).Closed;
        }

        public static bool IsPaneHidden(this AxDockingPane control, int id)
        {
            var child = control.FindPane(id);
            // False when no pane has the id.
            return child != null && ((IPane)child).Hidden;
        }

        public static bool IsPaneClosed(this AxDockingPane control, int id)
        {
            var child = control.FindPane(id);
            // False when no pane has the id, which is why TogglePane treats unknown ids as open.
            return child != null && ((IPane)child).Closed;
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction)
        {
            // These overloads fill in a null neighbour and option value 0, and all of them end in
            // the overload that takes a Pane and PaneOptions.
            return control.CreatePane(id, title, width, height, direction, null, 0);
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction, PaneOptions options)
        {
            return control.CreatePane(id, title, width, height, direction, null, options);
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction, int neighborId)
        {
            // A neighbour id with no pane gives a null neighbour, which the last overload replaces
            // with 0.
            return control.CreatePane(id, title, width, height, direction, control.FindPane(neighborId));
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction, Pane neighbor)
        {
            return control.CreatePane(id, title, width, height, direction, neighbor, 0);
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction, int neighborId, PaneOptions options)
        {
            return control.CreatePane(id, title, width, height, direction, control.FindPane(neighborId), options);
        }

        public static Pane CreatePane(this AxDockingPane control, int id, string title, int width, int height, DockingDirection direction, Pane neighbor, PaneOptions options)
        {
            // Width and height are scaled for the current DPI. The pane is docked relative to the
            // neighbor when one is given.
            var pane = control.CreatePane(id, (int)GdmGlobals.SetDpiX(width), (int)GdmGlobals.SetDpiY(height), direction, (object)neighbor ?? 0);
            // The title is set on the pane after it is created.
            pane.Title = title;
            // Options are assigned only when nonzero, so 0 leaves the new pane with the control's
            // default options.
            if (Convert.ToInt32(options) != 0) pane.Options = options;
            return pane;
        }

        public static Pane FindPane(this AxDockingPane control, Control child)
        {
            // Looks the pane up by the child control's window handle.
            return control.FindPane(child.Handle);
        }

        public static Pane FindPane(this AxDockingPane control, IntPtr handle)
        {
            // Enumerates the control's panes and compares each pane's Handle with the handle as a
            // 32-bit int; returns null when none matches.
            return control.Cast<Pane>().FirstOrDefault(pn => pn.Handle == handle.ToInt32());
        }

        public static void ClearAll(this AxDockingPane control)
        {
            // A control with no panes returns at once.
            if (control.PanesCount == 0) return;
            try
            {
                // If DestroyAll throws, every pane is closed, and then the pane at index 1 is
                // destroyed repeatedly until PanesCount reaches 0.
                control.DestroyAll();
            }
            catch
            {
                control.CloseAll();
                while (control.PanesCount > 0)
                    control.DestroyPane(control.get_Panes(1));
            }
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id)
        {
            // Defaults to automatic size and image state 0.
            icons.AddIcon(picture, id, ImageSize.Automatic, 0);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size)
        {
            icons.AddIcon(picture, id, size, 0);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size, XTPImageState state)
        {
            // GetSize turns the ImageSize into the Size passed to the Size overload.
            icons.AddIcon(picture, id, GetSize(size), state);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size)
        {
            icons.AddIcon(picture, id, size, 0);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size, XTPImageState state)
        {
            // ToIcon produces the icon at the requested size; a null picture is passed on as null,
            // which the next overload ignores.
            icons.AddIcon(picture != null ? ToIcon(picture, size, true) : null, id, state);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, XTPImageState state)
        {
            if (picture == null) return;
            // The image manager receives the icon's Win32 handle as an int.
            icons.AddIcon(picture.Handle.ToInt32(), id, state);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id)
        {
            // Defaults to image state 0 and alpha true.
            icons.AddBitmap(picture, id, 0, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state)
        {
            icons.AddBitmap(picture, id, state, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state, bool alpha)
        {
            if (picture == null) return;
            // GetHbitmap creates a GDI bitmap from the Bitmap, and its handle goes to the image
            // manager as an int.
            icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
        {
            // Defaults to image state 0 and alpha true.
            icons.AddBitmap(picture, ids, 0, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XTPImageState state)
        {
            icons.AddBitmap(picture, ids, state, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XTPImageState state, bool alpha)
        {
            if (picture == null) return;
            // Like the single-id version, but the one bitmap handle is passed together with the
            // whole sequence of ids.
            icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids, state, alpha);
        }

        public static void AttachPane(this AxDockingPane control, int paneId, int neighborId)
        {
            // Nothing happens when the neighbour is missing, and a missing pane is skipped.
            var neighbor = control.FindPane(neighborId);
            if (neighbor == null) return;
            var pane = control.FindPane(paneId);
            pane?.AttachTo(neighbor);
        }

        public static void AttachPanes(this AxDockingPane control, IEnumerable<int> paneIds, int neighborId)
        {
            // The neighbour is looked up once; each id with a pane is attached to it, and ids
            // without one are skipped.
            var neighbor = control.FindPane(neighborId);
            if (neighbor == null) return;
            foreach (var paneId in paneIds)
            {
                var pane = control.FindPane(paneId);
                pane?.AttachTo(neighbor);
            }
        }

        public static void DockPane(this AxDockingPane control, int paneId, int cx, int cy, DockingDirection direction, int neighborId)
        {
            var child = control.FindPane(paneId);
            // Docks only when the pane exists; a neighbour id with no pane is passed on as null.
            if (child != null) control.DockPane(child, cx, cy, direction, control.FindPane(neighborId));
        }

        /// <summary>Docks the pane at the size against the frame's side (no neighbour pane).</summary>
        public static void DockPane(this AxDockingPane control, int paneId, int cx, int cy, DockingDirection direction)
        {
            var child = control.FindPane(paneId);
            if (child != null) control.DockPane(child, cx, cy, direction, null);
        }

        public static void DockPane(this AxDockingPane control, int paneId, DockingDirection direction)
        {
            var child = control.FindPane(paneId);
            // Docks with a size of 0 by 0 and no neighbour.
            if (child != null) control.DockPane(child, 0, 0, direction, null);
        }

        #endregion
    }
}
