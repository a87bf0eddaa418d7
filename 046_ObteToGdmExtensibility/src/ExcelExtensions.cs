/*
 * Provides extension methods over the Excel interop objects for several jobs: reading workbook
 * state and settings, finding the selection, managing sheet-level names ("regions"), and shaping
 * cells with comments, widths, validation lists and drop-down controls. Every region method takes
 * its names from the active worksheet's Names and strips the sheet prefix the same way before
 * comparing, case-insensitively. AddRegion, DeleteRegion and GetRegionName build on GetRegion and
 * GetCurrentRegion. AddDropList chooses between a validation list and a DropDown control.
 * SelectDropDownText and GetDropDownText find that control through GetDropDown by its top-left
 * cell. Settings are custom document properties matched by name, ignoring case.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ObteTo.Gdm.Extensibility
{
    public static class ExcelExtensions
    {
        #region Workbook Extensions

        /// <summary>
        /// Returns true when Excel's Saved flag is false, meaning the workbook has changes that are
        /// not saved.
        /// </summary>
        public static bool IsChanged(this Workbook workbook) => !workbook.Saved;

        #endregion Workbook Extensions

        #region Application Extensions

        /// <summary>
        /// Hwnd is the handle of Excel's main window, wrapped so it can be passed where WinForms
        /// expects an IWin32Window owner.
        /// </summary>
        public static System.Windows.Forms.IWin32Window GetAppWindow(this _Application excelApp)
            => new Win32Window(new System.IntPtr(excelApp.Hwnd));

        /// <summary>
        /// Status-bar writes are best effort: any exception from setting StatusBar is swallowed, so
        /// a status message never makes the caller fail.
        /// </summary>
        public static void SetStatusMsg(this _Application excelApp, string text)
        {
            try
            {
                excelApp.StatusBar = text;
            }
            catch
            {
                //ignore error
            }
        }

        /// <summary>
        /// Returns the selection only when the active sheet is a worksheet and the selection is a
        /// Range. It returns null when there is no active workbook, the sheet is another kind, or
        /// any call throws. Before reading the selection it turns off number-as-text error checking
        /// and makes Excel visible.
        /// </summary>
        public static Range GetCurrentRegion(this _Application excelApp)
        {
            try
            {
                excelApp.ErrorCheckingOptions.NumberAsText = false;
                excelApp.Visible = true;

                // The null-conditional turns "no active workbook" into a null result instead of an
                // exception.
                if (excelApp.ActiveWorkbook?.Application.ActiveSheet is Worksheet ws)
                {
                    return ws.Application.Selection as Range;
                }
            }
            catch
            {
                //ignore error
            }

            return null;
        }

        #endregion Application Extensions

        #region Range Extensions

        public static Range GetRefreshRange(this Range range, bool selection, ref long count)
        {
            if (selection)
            {
                return null;
            }

            // The starting row is kept before range is reassigned, because count is measured from
            // this original row and not from the found cell.
            var pop = range.Row;

            // Resize[1, 1] narrows the range to its top-left cell; if that cell already holds a
            // model or alias URI, the search is skipped.
            var cr = range.Resize[1, 1];
            if (cr.Value2 != null && UriBase.IsModelOrAliasUri(cr.Value2.ToString()))
            {
                range = cr;
            }
            else
            {
                range = range.CurrentRegion.Find("model://*", System.Type.Missing, XlFindLookIn.xlValues, XlLookAt.xlWhole,
                            XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false)
                        ?? range.CurrentRegion.Find("alias://*", System.Type.Missing, XlFindLookIn.xlValues, XlLookAt.xlWhole,
                            XlSearchOrder.xlByRows, XlSearchDirection.xlNext, false);
            }

            if (range == null)
            {
                return null;
            }

            // The walk moves up first and checks afterwards, so it ends on the first cell above
            // the run that is empty or not a URI, or on row 1.
            while (range.Row != 1 && range.Value2 != null)
            {
                var uri = range.Value2.ToString();
                if (!UriBase.IsModelOrAliasUri(uri))
                {
                    break;
                }

                range = range.Offset[-1, 0];
            }

            // Adds the number of rows between the found top cell and the starting row, inclusive.
            // For example, a range starting at row 10 with the walk ending at row 4 adds 10 - 4 +
            // 1 = 7 to count.
            count += pop - range.Row + 1;

            return range;
        }

        /// <summary>
        /// Lazily yields every name on the active worksheet with its sheet prefix removed; yields
        /// nothing when the active sheet is not a worksheet.
        /// </summary>
        public static IEnumerable<string> GetRegionNames(this _Application excelApp)
        {
            if (!(excelApp.ActiveSheet is Worksheet ws))
            {
                yield break;
            }

            foreach (Name name in ws.Names)
            {
                // Sheet-scoped names come back prefixed with the sheet name and "!", so one more
                // character than the sheet name is stripped, and a quoted sheet name's "'!" too.
                var n_name = name.Name.Substring(ws.Name.Length + 1);
                yield return n_name.StartsWith("'!", System.StringComparison.OrdinalIgnoreCase) ? n_name.Substring(2) : n_name;
            }
        }

        /// <summary>
        /// Does nothing and returns null for an empty name or a null range. The existing name is
        /// looked up on the active sheet, while the new one is added to the range's own worksheet.
        /// </summary>
        public static Name AddRegion(this _Application excelApp, string name, Range range)
        {
            if (string.IsNullOrEmpty(name) || range == null)
            {
                return null;
            }

            // An existing region with this name is deleted before the new one is added.
            var existing = GetRegion(excelApp, name);
            if (existing != null)
            {
                existing.Delete();
            }

            return range.Worksheet.Names.Add(name, range);
        }

        /// <summary>
        /// Deletes the first active-sheet name whose range intersects the given range, or the
        /// selection when range is null; nothing is deleted when none intersects.
        /// </summary>
        public static void DeleteRegion(this _Application excelApp, Range range)
        {
            Name reginame = null;
            var name = GetRegionName(excelApp, range);
            if (name != string.Empty)
            {
                reginame = GetRegion(excelApp, name);
            }
            reginame?.Delete();
        }

        /// <summary>
        /// Returns the first name on the active sheet whose stripped form equals name, ignoring
        /// case, or null when there is none.
        /// </summary>
        public static Name GetRegion(this _Application excelApp, string name)
        {
            if (!(excelApp.ActiveSheet is Worksheet ws))
            {
                return null;
            }

            foreach (Name reginame in ws.Names)
            {
                string n_name = reginame.Name.Substring((ws.Name + "!").Length);
                if (n_name.StartsWith("'!", System.StringComparison.OrdinalIgnoreCase))
                {
                    n_name = n_name.Substring(2);
                }
                if (n_name.Equals(name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return reginame;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the stripped form of the first name whose RefersToRange intersects range, or an
        /// empty string. A failure while testing one name, including a name with no readable range
        /// or a selection that is not a range, is swallowed and the loop moves to the next name.
        /// </summary>
        public static string GetRegionName(this _Application excelApp, Range range = null)
        {
            if (!(excelApp.ActiveSheet is Worksheet ws))
            {
                return string.Empty;
            }

            if (range == null)
            {
                // OK - accept selection
                range = GetCurrentRegion(excelApp);
            }

            foreach (Name reginame in ws.Names)
            {
                try
                {
                    if (excelApp.Intersect(range, reginame.RefersToRange) != null)
                    {
                        var n_name = reginame.Name.Substring((ws.Name + "!").Length);
                        return n_name.StartsWith("'!", System.StringComparison.OrdinalIgnoreCase) ? n_name.Substring(2) : n_name;
                    }
                }
                catch
                {
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Keeps a given name only when it is non-empty and not already used on the active sheet;
        /// otherwise generates prefix plus the next index. Example: prefix "Region" with Region1
        /// and Region3 present gives "Region4".
        /// </summary>
        public static string GetNewRegionName(this _Application excelApp, string prefix, string name = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return prefix + GetNextRegionIndex(excelApp, prefix);
            }
            else if (string.IsNullOrEmpty(name) == false && IsNewRegionName(excelApp, name))
            {
                return name;
            }
            else
            {
                return prefix + GetNextRegionIndex(excelApp, prefix);
            }
        }

        /// <summary>
        /// True when no stripped name on the active sheet equals name, ignoring case; also true
        /// when the active sheet is not a worksheet.
        /// </summary>
        public static bool IsNewRegionName(this _Application excelApp, string name)
        {
            if (!(excelApp.ActiveSheet is Worksheet ws))
            {
                return true;
            }

            foreach (Name regionName in ws.Names)
            {
                string n_name = regionName.Name.Substring(ws.Name.Length + 1);
                if (n_name.StartsWith("'!", System.StringComparison.OrdinalIgnoreCase))
                {
                    n_name = n_name.Substring(2);
                }

                if (n_name.Equals(name,System.StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Takes the largest numeric suffix among names that start with prefix, ignoring case, and
        /// adds one. Example: Region2, Region7 and RegionX with prefix "Region" give 8. The result
        /// is 1 when none match and 0 when the active sheet is not a worksheet.
        /// </summary>
        public static int GetNextRegionIndex(this _Application excelApp, string prefix)
        {
            int retVal = 0;
            if (!(excelApp.ActiveSheet is Worksheet ws))
            {
                return 0;
            }

            foreach (Name rangeName in ws.Names)
            {
                string n_name = rangeName.Name.Substring(ws.Name.Length + 1);
                if (n_name.StartsWith("'!", System.StringComparison.OrdinalIgnoreCase))
                {
                    n_name = n_name.Substring(2);
                }
                // Requiring a longer name keeps a bare prefix, with an empty suffix, from being
                // parsed as a number.
                if (n_name.Length > prefix.Length && n_name.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase)
                    && Information.IsNumeric(n_name.Substring(prefix.Length)))
                {
                    int v = System.Convert.ToInt32(n_name.Substring(prefix.Length));
                    if (v > retVal)
                    {
                        retVal = v;
                    }
                }
            }

            return retVal + 1;
        }

        #endregion Range Extensions

        #region cell Extensions

        /// <summary>
        /// Clears the comment only when exclude is given and the comment's upper-cased text does
        /// not contain it. A null exclude leaves every comment in place, and exclude must be upper
        /// case to match.
        /// </summary>
        public static void ClearCellComments(this Range range, string exclude = null)
        {
            if (exclude != null && range.Comment != null && !range.Comment.Text().ToUpper().Contains(exclude))
            {
                range.ClearComments();
            }
        }

        /// <summary>
        /// Removes values, comments and data validation but keeps formatting.
        /// </summary>
        public static void ClearCells(this Range range)
        {
            range.ClearContents();
            range.ClearComments();
            range.Validation.Delete();
        }

        /// <summary>
        /// Sets each column's width from the text of that column's first-row cell.
        /// </summary>
        public static void AutoFitCells(this Range range)
        {
            for (int i = 1; i <= range.Columns.Count; i++)
            {
                // Walks along the first row of the range, one column per cell.
                Range cell = range.Cells[1, i] as Range;
                cell.ColumnWidth = CalCellWidth(cell);
            }
        }

        /// <summary>
        /// An empty cell keeps its current width, rounded to an integer by Convert.ToInt32.
        /// </summary>
        public static int CalCellWidth(this Range cell)
        {
            if (cell.Value2 != null)
            {
                return CalCellWidth(cell, cell.Value2.ToString());
            }
            return System.Convert.ToInt32(cell.ColumnWidth);
        }

        /// <summary>
        /// Measures text with a GDI font built from the cell's font name, size and bold flag;
        /// italic is not applied. The pixel width divided by 6 gives the column width, with a floor
        /// of 8. Example: 90 px gives 15, and 30 px gives 5, which is raised to 8.
        /// </summary>
        public static int CalCellWidth(this Range cell, string text)
        {
            var style = FontStyle.Regular;
            if ((bool)cell.Font.Bold)
            {
                style |= FontStyle.Bold; 
            }
            using (System.Drawing.Font ft = new System.Drawing.Font(cell.Font.Name.ToString(), (float)(double)cell.Font.Size, style))
            {
                var calWidth = System.Windows.Forms.TextRenderer.MeasureText(text, ft).Width/6;
                if (calWidth < 8)
                {
                    calWidth = 8;
                }
                return calWidth;
            }
        }

        /// <summary>
        /// Same measurement over several values, taking the widest. Prepend(0) keeps Max from
        /// throwing on an empty sequence, which then yields the minimum of 8.
        /// </summary>
        public static int CalCellWidth(this Range cell, IEnumerable<string> values)
        {
            var style = FontStyle.Regular;
            if ((bool)cell.Font.Bold)
            {
                style |= FontStyle.Bold;
            }
            using (System.Drawing.Font ft = new System.Drawing.Font(cell.Font.Name.ToString(), (float)(double)cell.Font.Size, style))
            {
                var calWidth = values.Select(sv => System.Windows.Forms.TextRenderer.MeasureText(sv, ft).Width).Prepend(0).Max() / 6;

                return calWidth < 8 ? 8 : calWidth;
            }
        }

        /// <summary>
        /// Yields at most size integers from the cells below range, offset columnIndex columns. It
        /// stops at the first empty or non-numeric cell, and Convert.ToInt32 rounds non-integer
        /// numbers.
        /// </summary>
        public static IEnumerable<int> GetRowIds(this Range range, int size, int columnIndex = 0)
        {
            for (var i = 1; i <= size; i++)
            {
                Range cell = range.Offset[i, columnIndex];
                if (cell.Value2 != null && Information.IsNumeric(cell.Value2))
                {
                    yield return System.Convert.ToInt32(cell.Value2);
                }
                else
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// Walks down from the row below range until the first empty cell. Values that are not
        /// model or alias URIs are skipped without ending the walk.
        /// </summary>
        public static IEnumerable<string> GetRowUris(this Range range, int columnIndex = 0)
        {
            for (var i = 1; i <= range.Worksheet.Rows.Count; i++)
            {
                Range cell = range.Offset[i, columnIndex];

                if (cell.Value2 == null)
                {
                    yield break;
                }

                string v = cell.Value2.ToString().Trim();
                if (!UriBase.IsModelOrAliasUri(v))
                {
                    continue;
                }

                yield return v;
            }
        }

        public static IEnumerable<string> GetRowValues(this Range range, int columnIndex = 0)
        {
            for (var i = 1; i <= range.Worksheet.Rows.Count; i++)
            {
                // Offset takes the row first, so this walks rightwards along the row columnIndex
                // rows below range, starting one column to the right. The loop limit is the
                // sheet's row count.
                Range cell = range.Offset[columnIndex, i];

                if (cell.Value2 == null)
                {
                    yield break;
                }

                string v = cell.Value2.ToString().Trim();
                // Whitespace-only cells are skipped; only a cell whose Value2 is null ends the
                // walk.
                if (string.IsNullOrEmpty(v))
                {
                    continue;
                }

                yield return v;
            }
        }

        /// <summary>
        /// Filters with UriBase.IsUri, so any URI passes here, while GetRowUris keeps only model
        /// and alias URIs.
        /// </summary>
        public static IEnumerable<string> GetColumnUris(this Range range, int columnIndex = 1, int rowIndex = 0)
        {
            return range.GetColumnValues(columnIndex, rowIndex).Where(UriBase.IsUri);
        }

        /// <summary>
        /// Walks right along the row rowIndex rows below range, starting columnIndex columns to the
        /// right, which by default is the adjacent cell, until the first empty cell.
        /// </summary>
        public static IEnumerable<string> GetColumnValues(this Range range, int columnIndex = 1, int rowIndex = 0)
        {
            for (var i = columnIndex; i <= range.Worksheet.Columns.Count; i++)
            {
                Range cell = range.Offset[rowIndex, i];

                if (cell.Value2 == null)
                {
                    yield break;
                }

                string v = cell.Value2.ToString().Trim();
                if (string.IsNullOrEmpty(v))
                {
                    continue;
                }

                yield return v;
            }
        }

        public static void AddCellComment(this Range rng, System.Exception exception) => AddCellComment(rng, exception.Message);

        /// <summary>
        /// Replaces any existing comment with text, keeping a GDM_AUTOREFRESH marker line on top
        /// when the old comment held it in any case. Example: old "gdm_autorefresh" plus text
        /// "Timeout" gives "GDM_AUTOREFRESH\nTimeout".
        /// </summary>
        public static void AddCellComment(this Range rng, string text)
        {
            string comment;
            if (rng.Comment != null && rng.Comment.Text().ToUpper().Contains("GDM_AUTOREFRESH"))
            {
                comment = "GDM_AUTOREFRESH" + "\n" + text;
            }
            else
            {
                comment = text;
            }

            // The old comment is removed first so that AddComment starts from a cell with no
            // comment.
            if (rng.Comment != null)
            {
                rng.ClearComments();
            }

            var cellComment = rng.AddComment(comment);
            if (cellComment == null)
            {
                return;
            }

            // The comment's text is un-bolded and its box resized to fit the text.
            cellComment.Shape.TextFrame.Characters().Font.Bold = false;
            cellComment.Shape.TextFrame.AutoSize = true;
        }

        /// <summary>
        /// Adds data validation with defaults of between, warning alert and error alert hidden;
        /// formula1 and formula2 are passed through unchanged.
        /// </summary>
        public static void ApplyValidation(this Range cell, XlDVType type,
            XlFormatConditionOperator @operator = XlFormatConditionOperator.xlBetween,
            object formula1 = null, object formula2 = null,
            XlDVAlertStyle alertStyle = XlDVAlertStyle.xlValidAlertWarning, bool showError = false)
        {
            cell.Validation.Add(type, alertStyle, @operator, formula1, formula2);
            cell.Validation.ShowError = showError;
        }

        /// <summary>
        /// Returns early on a null cell or no items. Otherwise it joins the names with the original
        /// culture's list separator plus a space, a separator following every name including the
        /// last, and widens the column to fit the widest name without ever narrowing it.
        /// </summary>
        public static void AddDropList(this Range cell, IEnumerable<IReadOnlyPropertyItem> items)
        {
            var ary = items.AsArray();
            if (cell == null || ary.Length < 1)
            {
                return;
            }

            System.Text.StringBuilder vs = new System.Text.StringBuilder(1024);
            int calWidth = 0;

            foreach (var pIt in ary)
            {
                var w = System.Windows.Forms.TextRenderer.MeasureText(pIt.Name, System.Drawing.SystemFonts.DefaultFont).Width;
                if (w > calWidth)
                {
                    calWidth = w;
                }
                vs.Append(pIt.Name + DefaultCulture.OriginalCulture.TextInfo.ListSeparator + " ");
            }

            // Same pixel-to-width rule as CalCellWidth: divide by 6, minimum 8.
            calWidth = calWidth / 6;
            if (calWidth < 8)
            {
                calWidth = 8;
            }
            if ((double)cell.ColumnWidth < calWidth)
            {
                cell.ColumnWidth = calWidth;
            }

            // Excel limits a validation list given as text to 255 characters, so longer lists fall
            // back to a DropDown control as wide as the cell.
            if (vs.Length < 255)
            {
                cell.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertWarning,
                    XlFormatConditionOperator.xlBetween, vs.ToString(), System.Type.Missing);
                cell.Validation.ShowError = false;
            }
            else
            {
                cell.AddDropDown(ary).Width = (double)cell.Width;
            }
        }

        /// <summary>
        /// Reuses a DropDown whose top-left cell is this cell, returning it without changing its
        /// items. Otherwise it adds one over the cell, 14 points high, with an empty first entry,
        /// so the items fill positions 2 to n+1.
        /// </summary>
        public static DropDown AddDropDown(this Range cell, IEnumerable<IReadOnlyPropertyItem> items)
        {
            DropDowns dds = (DropDowns)((_Worksheet)cell.Worksheet).DropDowns(System.Type.Missing);
            DropDown dd = null;
            for (int i = 1; i <= dds.Count; i++)
            {
                DropDown idd = (DropDown)dds.Item(i);
                if (cell.Column == idd.TopLeftCell.Column && cell.Row == idd.TopLeftCell.Row)
                {
                    dd = idd;
                    dd.set_Selected(System.Type.Missing, 1);
                    break;
                }
            }
            if (dd != null)
            {
                return dd;
            }

            dd = dds.Add((double)cell.Left, (double)cell.Top, (double)cell.Width, 14, true);

            dd.AddItem(string.Empty, 1);

            var sn = 2;
            foreach (var p in items)
            {
                dd.AddItem(p.Name, sn);
                sn++;
            }
            return dd;
        }

        /// <summary>
        /// Selects the first entry equal to text under ordinal, case-sensitive comparison, using
        /// 1-based list positions. Returns false for null text, no drop-down on the cell, or no
        /// match.
        /// </summary>
        public static bool SelectDropDownText(this Range range, string text)
        {
            if (text == null)
            {
                return false;
            }

            var dd = range.GetDropDown();
            if (dd == null)
            {
                return false;
            }

            for (var i = 1; i <= dd.ListCount; i++)
            {
                if (dd.get_List(i) != null && dd.get_List(i).ToString() == text)
                {
                    dd.set_Selected(i, System.Type.Missing);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the drop-down's current Text, or defaultText when the cell has no drop-down.
        /// </summary>
        public static string GetDropDownText(this Range range, string defaultText = null)
        {
            var dd = range.GetDropDown();
            if (dd == null)
            {
                return defaultText;
            }
            return dd.Text;
        }

        /// <summary>
        /// Searches the active sheet's drop-downs, not range.Worksheet, and matches only by the
        /// top-left cell's row and column.
        /// </summary>
        public static DropDown GetDropDown(this Range range)
        {
            if (!(range.Application.ActiveSheet is Worksheet ws))
            {
                return null;
            }

            DropDowns dds = (DropDowns)ws.DropDowns(System.Type.Missing);
            foreach (DropDown dd in dds)
            {
                if (range.Column == dd.TopLeftCell.Column && range.Row == dd.TopLeftCell.Row)
                {
                    return dd;
                }
            }
            return null;
        }

        #endregion cell Extensions

        #region Workbook settings Extension

        /// <summary>
        /// A missing property gives null; a value that is not a string makes the cast throw.
        /// </summary>
        public static string GetSettingValueAsString(this Workbook wb, string name)
            => (string)wb.GetSettingValue(name);

        /// <summary>
        /// A missing property gives 0; otherwise the value goes through Convert.ToInt32.
        /// </summary>
        public static int GetSettingValueAsInt(this Workbook wb, string name)
        {
            var sv = wb.GetSettingValue(name);
            if (sv == null)
            {
                return 0;
            }
            return System.Convert.ToInt32(sv);
        }

        /// <summary>
        /// Scans the custom document properties in order and returns the first value whose name
        /// matches, ignoring case, or null.
        /// </summary>
        public static object GetSettingValue(this Workbook wb, string propertyName)
        {
            var p = ((DocumentProperties)wb.CustomDocumentProperties).Cast<DocumentProperty>()
                .FirstOrDefault(dp => string.Compare(dp.Name, propertyName, System.StringComparison.OrdinalIgnoreCase) == 0);
            return p?.Value;
        }

        /// <summary>
        /// Adds the property with the given type and no content link when it is absent; otherwise
        /// only its Value is overwritten and type is not used.
        /// </summary>
        public static void SetSettingValue(this Workbook wb, string name, MsoDocProperties type, object value)
        {
            var dps = wb.CustomDocumentProperties as DocumentProperties;

            var cdps = dps.Cast<DocumentProperty>();
            var p = cdps.FirstOrDefault(dp => string.Compare(dp.Name, name, System.StringComparison.OrdinalIgnoreCase) == 0);
            if (p == null)
            {
                dps.Add(name, false, type, value);
            }
            else
            {
                p.Value = value;
            }
        }

        #endregion Workbook settings Extension
    }
}
