using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// The ItemData list helpers as extensions of the combo and list boxes, under the names the
	/// callers use (GetSelData for GetSelectedData ...). Each hands over to ItemData.
	/// </summary>
	public static class ListControlExtensions
	{
		#region ComboBox

		public static T GetSelItem<T>(this ComboBox control, T @default = default(T)) => ItemData.GetSelectedItem(control, @default);

		public static T GetSelData<T>(this ComboBox control, T @default = default(T)) => ItemData.GetSelectedData(control, @default);

		public static T GetSelTag<T>(this ComboBox control, T @default = default(T)) => ItemData.GetSelectedTag(control, @default);

		public static T GetDataByItem<T>(this ComboBox control, object item, T @default = default(T)) => ItemData.GeDataByItem(control, item, @default);

		public static T GetDataByItem<T>(this ComboBox control, string text, bool ignoreCase = true, T @default = default(T)) => ItemData.GeDataByItem(control, text, ignoreCase, @default);

		public static void SelectByItem(this ComboBox control, string text, bool ignoreCase = true, int @default = -1) => ItemData.SelectByItem(control, text, ignoreCase, @default);

		public static void SelectByItem(this ComboBox control, object item, int @default = -1) => ItemData.SelectByItem(control, item, @default);

		public static void SelectByData(this ComboBox control, string text, bool ignoreCase = true, int @default = -1) => ItemData.SelectByData(control, text, ignoreCase, @default);

		public static void SelectByData(this ComboBox control, object data, int @default = -1) => ItemData.SelectByData(control, data, @default);

		public static int IndexOfItem(this ComboBox control, string text, bool ignoreCase = true) => ItemData.IndexOfItem(control, text, ignoreCase);

		public static int IndexOfItem(this ComboBox control, object item) => ItemData.IndexOfItem(control, item);

		public static int IndexOfData(this ComboBox control, string text, bool ignoreCase = true) => ItemData.IndexOfData(control, text, ignoreCase);

		public static int IndexOfData(this ComboBox control, object data) => ItemData.IndexOfData(control, data);

		public static void RemoveByData(this ComboBox control, string text, bool ignoreCase = true) => ItemData.RemoveByData(control, text, ignoreCase);

		public static void RemoveByData(this ComboBox control, object data) => ItemData.RemoveByData(control, data);

		public static void Populate<T>(this ComboBox control, IEnumerable<T> items, Func<T, ItemData> func) => ItemData.Populate(control, items, func);

		public static void Populate(this ComboBox control, IEnumerable<ItemData> items) => ItemData.Populate(control, items);

		public static void Populate(this ComboBox control, string data, string delimiter = ";") => ItemData.Populate(control, data, delimiter);

		public static void Populate(this ComboBox control, string data, string rowDelimiter, string colDelimiter) => ItemData.Populate(control, data, rowDelimiter, colDelimiter);

		public static void PopulateEnum<TEnum>(this ComboBox control, params TEnum[] exclude) where TEnum : struct, IConvertible => ItemData.PopulateEnum(control, exclude);

		public static void AutoSizeDropDownList(this ComboBox control) => ItemData.AutoSizeDropDownList(control);

		/// <summary>
		/// Reserves room for count items before a large add; bytes is the text memory, a negative
		/// value per item (-100 gives 100 bytes each), zero 50 bytes per item.
		/// </summary>
		public static void SetCapacity(this ComboBox control, int count, int bytes) => ItemData.SetCapacity(control, count, bytes);

		#endregion

		#region ListBox

		public static T GetSelData<T>(this ListBox control, T @default = default(T)) => ItemData.GetSelectedData(control, @default);

		public static IEnumerable<T> GetSelItems<T>(this ListBox control) => ItemData.GetSelectedItems<T>(control);

		public static IEnumerable<T> GetSelDatas<T>(this ListBox control) => ItemData.GetSelectedDatas<T>(control);

		public static void Populate<T>(this ListBox control, IEnumerable<T> items, Func<T, ItemData> func) => ItemData.Populate(control, items, func);

		public static void Populate(this ListBox control, IEnumerable<ItemData> items) => ItemData.Populate(control, items);

		public static void Populate(this ListBox control, string data, string delimiter = ";") => ItemData.Populate(control, data, delimiter);

		public static void Populate(this ListBox control, string data, string rowDelimiter, string colDelimiter) => ItemData.Populate(control, data, rowDelimiter, colDelimiter);

		public static void SetCapacity(this ListBox control, int count, int bytes) => ItemData.SetCapacity(control, count, bytes);

		#endregion

		#region ListView and up-down boxes

		/// <summary>
		/// A new item with the text, image key and Tag, in the group when one is given; it is not
		/// added to the list (the caller adds it, often with others in one AddRange).
		/// </summary>
		public static ListViewItem CreateItem(this ListView control, ListViewGroup group, string text, string imageKey = null, object tag = null)
		{
			var item = new ListViewItem(text, group) { Tag = tag };
			if (imageKey != null)
				item.ImageKey = imageKey;
			return item;
		}

		/// <summary>
		/// Selects all the text of the up-down box's edit part.
		/// </summary>
		public static void SelectAll(this UpDownBase control) => control.Select(0, control.Text.Length);

		/// <summary>
		/// The edit box inside the up-down box.
		/// </summary>
		public static TextBox GetEditControl(this UpDownBase control)
		{
			foreach (Control child in control.Controls)
			{
				if (child is TextBox box)
					return box;
			}
			return null;
		}

		/// <summary>
		/// The text typed in the edit box; empty when it is blank.
		/// </summary>
		public static string GetText(this UpDownBase control) => string.IsNullOrWhiteSpace(control.Text) ? string.Empty : control.Text;

		/// <summary>
		/// Sets the value, kept within Minimum and Maximum.
		/// </summary>
		public static void SetValue(this NumericUpDown control, decimal value) => control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));

		/// <summary>
		/// True when the value lies within Minimum..Maximum, so it can be given to Value.
		/// </summary>
		public static bool CanSetValue(this NumericUpDown control, decimal value) => value >= control.Minimum && value <= control.Maximum;

		/// <summary>
		/// Limits the edit box of the up-down box to that many characters.
		/// </summary>
		public static void SetTextLength(this UpDownBase control, int length)
		{
			var box = control.GetEditControl();
			if (box != null)
				box.MaxLength = length;
		}

		/// <summary>
		/// Sets the date, kept within MinDate and MaxDate (an unreadable stored date comes as
		/// default(DateTime) and lands on MinDate).
		/// </summary>
		public static void SetValue(this DateTimePicker control, DateTime value)
			=> control.Value = value < control.MinDate ? control.MinDate : value > control.MaxDate ? control.MaxDate : value;

		#endregion
	}
}
