using XtremeReportControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm.Core;
using System.Collections;
namespace ObteTo.Gdm

{
    /// <summary>
    /// Extension methods for working with the various component instances.
    /// </summary>
    public static partial class GdmExtensions 
    {
        #region Enum Population

        /// <summary>
        /// Populates the edit constraint list with the values defined in the specified enum.
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
        /// <param name="control">The control to populate</param>
        /// <param name="exclude">Specifies an array of enum values to exclude from the list</param>
        /// <param name="options">Specifies the population options</param>
        [CLSCompliant(false)]
        public static void PopulateEnum<T>(this ReportRecordItem control, T[] exclude = null, PopulateOption options = PopulateOption.Default) where T : struct, IConvertible
        {
            // The data is captured before the list is rebuilt, because rebuilding deletes the old
            // constraints. It is only captured when KeepSelected is set, the list is non-empty and
            // the current value is not blank.
            int selectedItemData = 0;
            if (options.HasFlag(PopulateOption.KeepSelected) 
                && control.EditOptions.Constraints.Count > 0
                && !string.IsNullOrEmpty(Strings.Trim(Convert.ToString(control.Value))))
            {
                foreach (ReportRecordItemConstraint constraint in control.EditOptions.Constraints) selectedItemData = CoreGlobals.ParseInteger(constraint.Data);    
            }
            control.EditOptions.PopulateEnum(exclude, options);
            if (!options.HasFlag(PopulateOption.KeepSelected) || control.EditOptions.Constraints.Count < 1) return;
            // The caption is restored only when an entry with the captured data still exists after
            // rebuilding. Otherwise the item's value is left as it was.
            var selected = control.EditOptions.Constraints.Cast<ReportRecordItemConstraint>().FirstOrDefault(p => CoreGlobals.ParseInteger(p.Data) == selectedItemData);
            if (selected != null) control.Value = selected.Caption;

        }
        /// <summary>
        /// Populates the edit constraint list with the values defined in the specified enum.
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
        /// <param name="control">The target edit options</param>
        /// <param name="exclude">Specifies an array of enum values to exclude from the list</param>
        /// <param name="options">Specifies the population options</param>
        public static void PopulateEnum<T>(this ReportRecordItemEditOptions control, T[] exclude = null, PopulateOption options = PopulateOption.Default) where T : struct, IConvertible
        {
            // All existing entries are removed first, so repeated calls replace the list instead
            // of appending to it.
            control.Constraints.DeleteAll();
            foreach (Object item in Enum.GetValues(typeof(T)))
            {
                // Exclude holds boxed values of the same enum type, so Array.IndexOf matches them
                // by value.
                if (exclude != null && Array.IndexOf(exclude, item) != -1) continue;
                // The caption is the enum member's name and the data its integer value. An enum
                // whose values do not fit in an int makes Convert.ToInt32 throw an
                // OverflowException. Members sharing a value produce entries with duplicate data,
                // and lookups by data return the first of them.
                control.Constraints.Add(item.ToString(), Convert.ToInt32(item));
            }



        }

        /// <summary>
        /// Fills the combo box with the values of the enum: the member's name as the text and its
        /// integer value as the item data (select one with SelectByData).
        /// </summary>
        public static void PopulateEnum<T>(this ComboBox control, T[] exclude = null, PopulateOption options = PopulateOption.Default) where T : struct, IConvertible
        {
            object selected = options.HasFlag(PopulateOption.KeepSelected) ? (control.SelectedItem as Ixbetia.WinACL.ItemData)?.Data : null;
            var items = new List<Ixbetia.WinACL.ItemData>();
            foreach (Object item in Enum.GetValues(typeof(T)))
            {
                if (exclude != null && Array.IndexOf(exclude, item) != -1) continue;
                items.Add(new Ixbetia.WinACL.ItemData(item.ToString(), Convert.ToInt32(item)));
            }
            if (options.HasFlag(PopulateOption.Sorted)) items.Sort((a, b) => string.Compare(Convert.ToString(a.Item), Convert.ToString(b.Item), StringComparison.CurrentCulture));
            if (options.HasFlag(PopulateOption.IncludeUnspecified)) items.Insert(0, new Ixbetia.WinACL.ItemData(string.Empty, 0));
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) items.Add(new Ixbetia.WinACL.ItemData("<New...>", -2));

            control.Items.Clear();
            control.Items.AddRange(items.ToArray());
            if (selected != null) Ixbetia.WinACL.ItemData.SelectByData(control, selected);
        }

        #endregion

        #region Generic Population

        /// <summary>
        /// Populates the edit constraint list with any given values applying the control specific expression to each item.
        /// </summary>
        /// <typeparam name="T">The type param for the input items collection</typeparam>
        /// <param name="control">The target column</param>
        /// <param name="items">The items to add</param>
        /// <param name="func">The expression returning the caption and data of each item</param>
        /// <param name="options">Specifies the population options</param>
        public static void Populate<T>(this ReportColumn control, IEnumerable<T> items, Func<T, KeyValuePair<string, int>> func, PopulateOption options = PopulateOption.Default)
        {
            control.EditOptions.Populate(items, func, options);
        }



        /// <summary>
        /// Populates the edit constraint list with any given values applying the control specific expression to each item.
        /// </summary>
        /// <typeparam name="T">The type param for the input items collection</typeparam>
        /// <param name="control">The target item</param>
        /// <param name="items">The items to add</param>
        /// <param name="func">The expression returning the caption and data of each item</param>
        /// <param name="options">Specifies the population options</param>
        public static void Populate<T>(this ReportRecordItem control, IEnumerable<T> items, Func<T, KeyValuePair<string, int>> func, PopulateOption options = PopulateOption.Default)
        {
            // Same selection-keeping rules as the enum version, but a value that is only
            // whitespace also counts as blank.
            int selectedItemData = 0;
            if (options.HasFlag(PopulateOption.KeepSelected) && control.EditOptions.Constraints.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(control.Value)))
            {
                foreach (ReportRecordItemConstraint constraint in control.EditOptions.Constraints) selectedItemData = CoreGlobals.ParseInteger(constraint.Data);
            }
            control.EditOptions.Populate(items, func, options);
            if (!options.HasFlag(PopulateOption.KeepSelected) || control.EditOptions.Constraints.Count < 1) return;
            var selected = control.EditOptions.Constraints.Cast<ReportRecordItemConstraint>().FirstOrDefault(p => CoreGlobals.ParseInteger(p.Data) == selectedItemData);
            if (selected != null) control.Value = selected.Caption;
        }


        /// <summary>
        /// Populates the edit constraint list with any given values applying the control specific expression to each item.
        /// </summary>
        /// <typeparam name="T">The type param for the input items collection</typeparam>
        /// <param name="control">The target edit options</param>
        /// <param name="items">The items to add</param>
        /// <param name="func">The expression returning the caption and data of each item</param>
        /// <param name="options">Specifies the population options</param>
        public static void Populate<T>(this ReportRecordItemEditOptions control, IEnumerable<T> items, Func<T, KeyValuePair<string, int>> func, PopulateOption options = PopulateOption.Default)
        {
            // The list is rebuilt from scratch, so its order is: the optional blank entry, the
            // items in enumeration order, then the optional link entry.
            control.Constraints.DeleteAll();

            // The blank entry uses data 0. Items whose own data is 0 are therefore
            // indistinguishable from it in lookups by data, and the blank entry is found first.
            if (options.HasFlag(PopulateOption.IncludeUnspecified)) control.Constraints.Add("", 0);

            foreach (T item in options.HasFlag(PopulateOption.Sorted) ? items.OrderBy(i => func(i).Key, StringComparer.CurrentCultureIgnoreCase) : items)
            {
                var t = func(item);
                // Items whose caption comes back null are left out of the list, so func can return
                // a default pair to skip an item.
                if (t.Key != null) control.Constraints.Add(t.Key, t.Value);
            }
            // The link entry uses data -2. That keeps it apart from -1, which the lookups below
            // return for "not found".
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) control.Constraints.Add("<New...>", -2);
        }
        #endregion

        #region Generic Item Population


        /// <summary>
        /// Populates the edit constraint list with any given values.
        /// </summary>
        /// <param name="control">The target column</param>
        public static void Populate(this ReportColumn control, IEnumerable<KeyValuePair<string, int>> items, PopulateOption options = PopulateOption.Default)
        {
            control.EditOptions.Populate(items, options);
        }

        /// <summary>
        /// Populates the edit constraint list with any given values
        /// </summary>
        /// <param name="control">The target item</param>
        public static void Populate(this ReportRecordItem control, IEnumerable<KeyValuePair<string, int>> items, PopulateOption options = PopulateOption.Default)
        {
            int selectedItemData = 0;
            if (options.HasFlag(PopulateOption.KeepSelected) && control.EditOptions.Constraints.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(control.Value)))
            {
                foreach (ReportRecordItemConstraint constraint in control.EditOptions.Constraints) selectedItemData = CoreGlobals.ParseInteger(constraint.Data);
            }
            control.EditOptions.Populate(items, options);
            if (!options.HasFlag(PopulateOption.KeepSelected) || control.EditOptions.Constraints.Count < 1) return;
            var selected = control.EditOptions.Constraints.Cast<ReportRecordItemConstraint>().FirstOrDefault(p => CoreGlobals.ParseInteger(p.Data) == selectedItemData);
            if (selected != null) control.Value = selected.Caption;
        }

        /// <summary>
        /// Populates the edit constraint list with any given values.
        /// </summary>
        /// <param name="control">The target edit options</param>
        public static void Populate(this ReportRecordItemEditOptions control, IEnumerable<KeyValuePair<string, int>> items, PopulateOption options = PopulateOption.Default)
        {
            // Rebuilt from scratch in the same order as the func-based overload: optional blank
            // entry with data 0, the pairs, then the optional link entry with data -2.
            control.Constraints.DeleteAll();

            if (options.HasFlag(PopulateOption.IncludeUnspecified)) control.Constraints.Add("", 0);

            foreach (KeyValuePair<string, int> item in items)
            {
                // Pairs with a null caption are skipped.
                if (item.Key != null) control.Constraints.Add(item.Key, item.Value);
            }
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) control.Constraints.Add("<New...>", -2);
        }

        #endregion


        /// <summary>
        /// Selects an item using the specified data.
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="data">The data assigned to the item to select</param>
        public static void SelectItemByData(this ReportRecordItem item, int data)
        {
            // The value written depends on the edit mode. With ConstraintEdit the item holds the
            // entry's data; otherwise it holds the entry's caption text.
            ReportRecordItemConstraint constraint = item.GetItemByData(data);
            if (constraint != null)
            {
                if (item.EditOptions.ConstraintEdit)
                {
                    item.Value = constraint.Data;
                }
                else
                {
                    item.Value = constraint.Caption;
                }
                return;
            }

            // When no entry matches in constraint-edit mode, the value becomes -1 to mean no
            // selection.
            if (item.EditOptions.ConstraintEdit)
            {

                item.Value = -1;
                return;
            }

            // When no entry matches in free-text mode, the text is cleared, but only if the item
            // is editable and allows editing. Otherwise the value is left unchanged.
            if (item.Editable && !item.EditOptions.ConstraintEdit && item.EditOptions.AllowEdit)
            {
                item.Value = string.Empty;
            }

        }

        /// <summary>
        /// Gets the item data associated with the specified text
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="text">The text to look for</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        public static int GetItemData(this ReportColumn column, string text, bool ignoreCase = true)
        {
            // Returns -1 when no entry matches. Callers should not use -1 as the data of a real
            // entry.
            ReportRecordItemConstraint constraint = column.EditOptions.Constraints.GetItemByText(text, ignoreCase);
            if (constraint != null) return CoreGlobals.ParseInteger(constraint.Data);
            return -1;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the data.
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="data">The data as used to locate the constraint item</param>
        /// <returns>The constraint represented by the specified data</returns>
        public static ReportRecordItemConstraint GetItemByData(this ReportColumn column, int data)
        {
            return column.EditOptions.Constraints.GetItemByData(data);
        }

        /// <summary>
        /// Gets the item data associated with the specified text
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="text">The text to look for</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        public static int GetItemData(this ReportRecordItem item, string text, bool ignoreCase = true)
        {
            ReportRecordItemConstraint constraint = item.EditOptions.Constraints.GetItemByText(text, ignoreCase);
            if (constraint != null) return CoreGlobals.ParseInteger(constraint.Data);
            return -1;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the data.
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="data">The data as used to locate the constraint item</param>
        /// <returns>The constraint represented by the specified data</returns>
        public static ReportRecordItemConstraint GetItemByData(this ReportRecordItem item, int data)
        {
            return item.EditOptions.Constraints.GetItemByData(data);
        }

        /// <summary>
        /// Gets the item data associated with the specified text
        /// </summary>
        /// <param name="options">The target constraints instance</param>
        /// <param name="text">The text to look for</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        public static int GetItemData(this ReportRecordItemEditOptions options, string text, bool ignoreCase = true)
        {
            ReportRecordItemConstraint constraint = options.Constraints.GetItemByText(text, ignoreCase);
            if (constraint != null) return CoreGlobals.ParseInteger(constraint.Data);
            return -1;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the data.
        /// </summary>
        /// <param name="options">The target constraints instance</param>
        /// <param name="data">The data as used to locate the constraint item</param>
        /// <returns>The constraint represented by the specified data</returns>
        public static ReportRecordItemConstraint GetItemByData(this ReportRecordItemEditOptions options, int data)
        {
            return options.Constraints.GetItemByData(data);
        }

        /// <summary>
        /// Gets the item data associated with the specified text
        /// </summary>
        /// <param name="constraints">The target constraints instance</param>
        /// <param name="text">The text to look for</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        public static int GetItemData(this ReportRecordItemConstraints constraints, string text, bool ignoreCase = true)
        {
            ReportRecordItemConstraint constraint = constraints.GetItemByText(text, ignoreCase);
            if (constraint != null) return CoreGlobals.ParseInteger(constraint.Data);
            return -1;
        }
        /// <summary>
        /// Gets the selected item constraint as specified by the data.
        /// </summary>
        /// <param name="constraints">The target constraints instance</param>
        /// <param name="data">The data as used to locate the constraint item</param>
        /// <returns>The constraint represented by the specified data</returns>
        public static ReportRecordItemConstraint GetItemByData(this ReportRecordItemConstraints constraints, int data)
        {
            // When several entries share the same data, the first one in list order is returned.
            // Returns null when none match.
            return (from item in constraints.Cast<ReportRecordItemConstraint>() where CoreGlobals.ParseInteger(item.Data) == data select item).FirstOrDefault();
        }

        /// <summary>
        /// Determines whether an item with the specified data exists
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="data">The data to evaluate</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByData(this ReportColumn column, int data)
        {
            return column.EditOptions.Constraints.GetItemByData(data) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified data exists
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="data">The data to evaluate</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByData(this ReportRecordItem item, int data)
        {
            return item.EditOptions.Constraints.GetItemByData(data) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified data exists
        /// </summary>
        /// <param name="options">The target edit options</param>
        /// <param name="data">The data to evaluate</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByData(this ReportRecordItemEditOptions options, int data)
        {
            return options.Constraints.GetItemByData(data) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified data exists
        /// </summary>
        /// <param name="constraints">The target constraints instance</param>
        /// <param name="data">The data to evaluate</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByData(this ReportRecordItemConstraints constraints, int data)
        {
            return GetItemByData(constraints, data) != null;
        }

        /// <summary>
        /// Selects an item using the specified text.
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="text">The text assigned to the item to select</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        public static void SelectItemByText(this ReportRecordItem item, string text, bool ignoreCase = true)
        {
            // Same data-versus-caption rule as SelectItemByData.
            ReportRecordItemConstraint constraint = item.GetItemByText(text, ignoreCase);
            if (constraint != null)
            {
                if (item.EditOptions.ConstraintEdit)
                {
                    item.Value = constraint.Data;
                }
                else
                {
                    item.Value = constraint.Caption;
                }
                return;
            }

            // In free-text mode unmatched text is written as typed, with null written as an empty
            // string. In constraint-edit mode an unmatched text leaves the value unchanged.
            if (item.Editable && !item.EditOptions.ConstraintEdit && item.EditOptions.AllowEdit)
            {
                item.Value = text ?? string.Empty;
            }

        }

        /// <summary>
        /// Gets the text associated with the specified data
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="data">The data to look up</param>
        public static string GetItemText(this ReportColumn column, int data)
        {
            ReportRecordItemConstraint constraint = column.EditOptions.Constraints.GetItemByData(data);
            // An unknown data value gives an empty string, not null.
            if (constraint == null) return string.Empty;
            return constraint.Caption;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the text.
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="text">The text as used to locate the constraint item</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        /// <returns>The constraint represented by the specified text</returns>
        public static ReportRecordItemConstraint GetItemByText(this ReportColumn column, string text, bool ignoreCase = true)
        {
            return column.EditOptions.Constraints.GetItemByText(text, ignoreCase);
        }

        /// <summary>
        /// Gets the text associated with the specified data
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="data">The data to look up</param>
        public static string GetItemText(this ReportRecordItem item, int data)
        {
            ReportRecordItemConstraint constraint = item.EditOptions.Constraints.GetItemByData(data);
            if (constraint == null) return string.Empty;
            return constraint.Caption;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the text.
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="text">The text as used to locate the constraint item</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        /// <returns>The constraint represented by the specified text</returns>
        public static ReportRecordItemConstraint GetItemByText(this ReportRecordItem item, string text, bool ignoreCase = true)
        {
            return item.EditOptions.Constraints.GetItemByText(text, ignoreCase);
        }

        /// <summary>
        /// Gets the text associated with the specified data
        /// </summary>
        /// <param name="editOptions">The target edit options object</param>
        /// <param name="data">The data to look up</param>
        public static string GetItemText(this ReportRecordItemEditOptions editOptions, int data)
        {
            ReportRecordItemConstraint constraint = editOptions.Constraints.GetItemByData(data);
            if (constraint == null) return string.Empty;
            return constraint.Caption;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the text.
        /// </summary>
        /// <param name="options">The target edit options object</param>
        /// <param name="text">The text as used to locate the constraint item</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        /// <returns>The constraint represented by the specified text</returns>
        public static ReportRecordItemConstraint GetItemByText(this ReportRecordItemEditOptions options, string text, bool ignoreCase = true)
        {
            return options.Constraints.GetItemByText(text, ignoreCase);
        }

        /// <summary>
        /// Gets the text associated with the specified data
        /// </summary>
        /// <param name="constraints">The target constraints object</param>
        /// <param name="data">The data to look up</param>
        public static string GetItemText(this ReportRecordItemConstraints constraints, int data)
        {
            ReportRecordItemConstraint constraint = constraints.GetItemByData(data);
            if (constraint == null) return string.Empty;
            return constraint.Caption;
        }

        /// <summary>
        /// Gets the selected item constraint as specified by the text.
        /// </summary>
        /// <param name="constraints">The target constraints instance</param>
        /// <param name="text">The text as used to locate the constraint item</param>
        /// <param name="ignoreCase">Specifies if the case should be ignored when searching for the specified text</param>
        /// <returns>The constraint represented by the specified text</returns>
        public static ReportRecordItemConstraint GetItemByText(this ReportRecordItemConstraints constraints, string text, bool ignoreCase = true)
        {
            // string.Compare is culture-sensitive here. When case is ignored, "Open" matches
            // "OPEN". A null text matches only entries whose caption is null. The first matching
            // entry is returned.
            return (from item in constraints.Cast<ReportRecordItemConstraint>() where string.Compare(item.Caption, text, ignoreCase) == 0 select item).FirstOrDefault();
        }

        /// <summary>
        /// Determines whether an item with the specified text exists
        /// </summary>
        /// <param name="column">The target column</param>
        /// <param name="text">The text to evaluate</param>
        /// <param name="ignoreCase">Specifies whether case should be ignored during the lookup</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByText(this ReportColumn column, string text, bool ignoreCase = true)
        {
            return column.EditOptions.Constraints.GetItemByText(text, ignoreCase) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified text exists
        /// </summary>
        /// <param name="item">The target item</param>
        /// <param name="text">The text to evaluate</param>
        /// <param name="ignoreCase">Specifies whether case should be ignored during the lookup</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByText(this ReportRecordItem item, string text, bool ignoreCase = true)
        {
            return item.EditOptions.Constraints.GetItemByText(text, ignoreCase) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified text exists
        /// </summary>
        /// <param name="options">The target edit options</param>
        /// <param name="text">The text to evaluate</param>
        /// <param name="ignoreCase">Specifies whether case should be ignored during the lookup</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByText(this ReportRecordItemEditOptions options, string text, bool ignoreCase = true)
        {
            return options.Constraints.GetItemByText(text, ignoreCase) != null;
        }

        /// <summary>
        /// Determines whether an item with the specified text exists
        /// </summary>
        /// <param name="constraints">The target constraints instance</param>
        /// <param name="text">The text to evaluate</param>
        /// <param name="ignoreCase">Specifies whether case should be ignored during the lookup</param>
        /// <returns>true if the item exists else false</returns>
        public static bool ContainsItemByText(this ReportRecordItemConstraints constraints, string text, bool ignoreCase = true)
        {
            return GetItemByText(constraints, text, ignoreCase) != null;
        }

        /// <summary>
        /// Adds a range of report rows
        /// </summary>
        /// <param name="rows">The rows to add</param>
        public static void AddRange(this ReportSelectedRows control, IEnumerable<ReportRow> rows)
        {
            // Rows are added one at a time in the order given; an empty sequence adds nothing.
            foreach (ReportRow row in rows) control.Add(row);
        }

        /// <summary>
        /// Selects a row starting with the specified key
        /// </summary>
        /// <param name="keyData">A Keys value representing the key data</param>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, Keys keyData)
        {
            control.SelectRow(new KeyEventArgs(keyData));
        }

        /// <summary>
        /// Selects a row starting with the specified key
        /// </summary>
        /// <param name="column">The affected column index</param>
        /// <param name="keyData">A Keys value representing the key data</param>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, int column, Keys keyData)
        {
            control.SelectRow(column, new KeyEventArgs(keyData));
        }

        /// <summary>
        /// Selects a row starting with the key specified in the event
        /// </summary>
        /// <param name="column">The affected column index</param>
        /// <param name="e">The KeyEventArgs raised with the event</param>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, int column, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None)
            {
                // Convert.ToChar takes the numeric value of the key code, so only unmodified keys
                // are used. The comparison in FindRowStartingWith ignores case, so the upper-case
                // letter codes still match lower-case text.
                SelectRow(control, Convert.ToChar(e.KeyCode), column);
            }
        }

        /// <summary>
        /// Selects a row starting with the key specified in the event
        /// </summary>
        /// <param name="e">The KeyEventArgs raised with the event</param>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys pressed with Shift, Ctrl or Alt are ignored so that shortcuts do not trigger
            // type-ahead.
            if (e.Modifiers != Keys.None) return;
            ReportColumn column = control.GetIndexColumn();
            if (column != null)
            {
                // The column's ItemIndex is passed, not its position in Columns, because
                // FindRowStartingWith indexes the record's items with it.
                SelectRow(control, Convert.ToChar(e.KeyCode), column.ItemIndex);
            }
        }

        /// <summary>
        /// Chooses the column type-ahead searches in. Only visible, resizable columns count. The
        /// first such column that is also in the sort order wins; otherwise the first such column
        /// is used. Returns null when no column qualifies, and callers then do nothing.
        /// </summary>
        public static ReportColumn GetIndexColumn(this AxXtremeReportControl.AxReportControl control)
        {
            int firstColumn = -1;
            int firstSortedColumn = -1;
            for (int i = 0; i < control.Columns.Count; i++)
            {
                ReportColumn column = control.Columns[i];
                if (column.Visible && column.Resizable)
                {
                    if (firstColumn == -1) firstColumn = i;
                    if (firstSortedColumn == -1 && control.SortOrder.Cast<ReportColumn>().Contains(column)) firstSortedColumn = i;
                }
                // Both candidates are fixed once found, so the scan can stop early.
                if (firstColumn > -1 && firstSortedColumn > -1) break;
            }
            // Example: with columns 0 and 2 visible and resizable and only column 2 sorted, column
            // 2 is returned. With nothing sorted, column 0 is returned.
            if (firstColumn > -1) return control.Columns[firstSortedColumn > -1 ? firstSortedColumn : firstColumn];
            return null;
        }

        /// <summary>
        /// Type-ahead search that builds a prefix from keys pressed in quick succession and selects
        /// the next row whose text in the given column starts with it. The prefix and the time of
        /// the last key are kept in shared static state, so all grids share one prefix.
        /// </summary>
        private static void SelectRow(AxXtremeReportControl.AxReportControl control, char value, int column)
        {
            long newTick = DateTime.Now.Ticks;
            // DateTime ticks are 100 nanoseconds, so 500000 to 3000000 ticks is 50 to 300
            // milliseconds. A key arriving within that window extends the prefix; a faster or
            // slower key starts a new prefix of just that key.
            if ((newTick - _PrevKeyTick).IsBetween(500000, 3000000))
            {
                // Once the prefix is three or more characters made of one repeated key, pressing
                // that same key again starts over at that single character. Example: typing "s"
                // four times quickly gives "s", "ss", "sss", then "s" again, so holding one key
                // keeps cycling through rows starting with it. Typing "s" then "m" quickly gives
                // "sm".
                if (_PrevKeyText.Length > 2)
                {
                    if (_PrevKeyText.All(ch => ch.Equals(value))) _PrevKeyText = value.ToString();
                    else _PrevKeyText += value.ToString();
                }
                else
                {
                    _PrevKeyText += value.ToString();
                }
                
            }
            else
            {
                _PrevKeyText = value.ToString();
            }
            // The tick is stored on every key, including one that starts a new prefix, so the
            // window is always measured from the previous key.
            _PrevKeyTick = newTick;

            // The search starts on the row after the focused one, so pressing the same key again
            // moves on to the next match. With no focused row it starts at 0. If the focused row
            // is the last row, the start wraps to 0.
            int startIndex = (control.FocusedRow?.Index + 1) ?? 0;
            if (startIndex == control.Rows.Count) startIndex = 0;
            var row = control.FindRowStartingWith(_PrevKeyText, startIndex, column);
            // Wrap-around: when nothing matches after the focused row, search once more from the
            // top. The second pass is skipped when the first already started at 0.
            if (row == null && startIndex > 0) row = control.FindRowStartingWith(_PrevKeyText, 0, column);
            if (row != null)
            {
                control.SelectRow(row);
            }
        }

        /// <summary>
        /// Returns the first report row with the string value starting with the specified expression.
        /// </summary>
        /// <param name="value">The expression to look for</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowStartingWith(this AxXtremeReportControl.AxReportControl control, string value, int column)
        {
            return control.FindRowStartingWith(value, 0, column);
        }

        /// <summary>
        /// Returns the first report row with the string value starting with the specified expression.
        /// </summary>
        /// <param name="value">The expression to look for</param>
        /// <param name="row">The starting row index for search</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowStartingWith(this AxXtremeReportControl.AxReportControl control, string value, int row, int column)
        {

            // A negative start row or a column index outside the column range returns null instead
            // of throwing. The row loop stops at the end of Rows without wrapping.
            if (row > -1 && column.IsBetween(0, control.Columns.Count - 1))
            {
                while (row < control.Rows.Count)
                {
                    var rr = control.Rows[row];
                    // Group rows carry no record of their own, so they are skipped and only data
                    // rows can match.
                    if (!rr.GroupRow)
                    {
                        ReportRecord record = rr.Record;
                        // Items with a null value never match. The comparison is ordinal and
                        // ignores case, so "ab" matches "ABC".
                        if (record[column].Value != null && record[column].Value.ToString().StartsWith(value, StringComparison.OrdinalIgnoreCase))
                        {
                            return rr;
                        }
                    }
                    row++;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first report row with the specified expression at the end of the string value.
        /// </summary>
        /// <param name="value">The expression to search for</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowEndingWith(this AxXtremeReportControl.AxReportControl control, string value, int column)
        {
            return control.FindRowEndingWith(value, 0, column);
        }

        /// <summary>
        /// Returns the first report row with the specified expression at the end of the string value.
        /// </summary>
        /// <param name="value">The expression to look for</param>
        /// <param name="row">The starting row index for search</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowEndingWith(this AxXtremeReportControl.AxReportControl control, string value, int row, int column)
        {
            if (row > -1 && column.IsBetween(0, control.Columns.Count - 1))
            {
                while (row < control.Rows.Count)
                {
                    var rr = control.Rows[row];
                    if (!rr.GroupRow)
                    {
                        ReportRecord record = rr.Record;
                        // Same rules as the prefix search, but matching the end of the text: "xyz"
                        // matches "abcXYZ".
                        if (record[column].Value != null && record[column].Value.ToString().EndsWith(value, StringComparison.OrdinalIgnoreCase))
                        {
                            return rr;
                        }

                    }
                    row++;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first report row with the specified expression.
        /// </summary>
        /// <param name="value">The expression to look for</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowLike(this AxXtremeReportControl.AxReportControl control, string value, int column)
        {
            return control.FindRowLike(value, 0, column);
        }

        /// <summary>
        /// Returns the first report row with the specified expression.
        /// </summary>
        /// <param name="value">The expression to look for</param>
        /// <param name="row">The starting row index for search</param>
        /// <param name="column">The column to search on</param>
        public static ReportRow FindRowLike(this AxXtremeReportControl.AxReportControl control, string value, int row, int column)
        {
            if (row > -1 && column.IsBetween(0, control.Columns.Count - 1))
            {
                while (row < control.Rows.Count)
                {
                    var rr = control.Rows[row];
                    if (!rr.GroupRow)
                    {
                        ReportRecord record = rr.Record;
                        // Both sides are lower-cased because Strings.Like follows the module's
                        // Option Compare, which defaults to binary. Value is a Visual Basic Like
                        // pattern, so "a*" matches any text starting with "a", and "?" and "#" act
                        // as wildcards, not literal characters.
                        if (record[column].Value != null && (Strings.Like(Strings.LCase(record[column]?.Value.ToString()), Strings.LCase(value)))) return rr;
                    }
                    row++;
                }
            }

            return null;
        }

        /// <summary>
        /// Executes a selection command on the control
        /// </summary>
        /// <param name="state">The selection method to use when executing</param>
        public static void ExecSelCmd(this AxXtremeReportControl.AxReportControl control, ListSelectMethod state)
        {
            // A null control or a selection method not listed below does nothing.
            if (control == null) return;
            switch (state)
            {
                case ListSelectMethod.SelectAll:
                    control.SelectAll();
                    break;

                case ListSelectMethod.DeselectAll:
                    control.DeselectAll();
                    break;

                case ListSelectMethod.Invert:
                    control.InvertSelection();
                    break;

                case ListSelectMethod.Remove:
                    control.RemoveSelected();
                    break;

                case ListSelectMethod.First:
                    control.SelectRow(control.Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow));
                    break;

                case ListSelectMethod.SelectPrevious:
                    var rows = control.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow).ToList();
                    var anchor = control.GetSelRows().FirstOrDefault() ?? control.FocusedRow;
                    var index = anchor == null ? -1 : rows.FindIndex(rw => rw.Index == anchor.Index);
                    control.SelectRow(index > 0 ? rows[index - 1] : rows.FirstOrDefault());
                    break;

                case ListSelectMethod.Last:
                    control.SelectRow(control.Rows.Cast<ReportRow>().LastOrDefault(rw => !rw.GroupRow));
                    break;
            }

        }

        /// <summary>
        /// Selects all the report rows in the control
        /// </summary>
        public static void SelectAll(this AxXtremeReportControl.AxReportControl control)
        {
            foreach (ReportRow row in control.Rows)
            {
                // Group rows are explicitly deselected so that only data rows end up selected. The
                // Selected check avoids setting a row that is already selected.
                if (!row.GroupRow)
                {
                    if (!row.Selected) row.Selected = true;
                }
                else row.Selected = false;
            }
        }


    }

}
