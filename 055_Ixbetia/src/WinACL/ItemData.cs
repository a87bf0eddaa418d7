using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinAGL;
using Ixbetia.WinAPI;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// Represents a data item in a ListBox or ComboBox control.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	public class ItemData : IComparer<ItemData>, IComparable<ItemData>, IComparable
	{
		/// <summary>
		/// Gets or sets the item value.
		/// </summary>
		/// <value>The item value.</value>
		public object Item { get; set; }

		/// <summary>
		/// Gets or sets the data information.
		/// </summary>
		/// <value>The data information.</value>
		public object Data { get; set; }

		/// <summary>
		/// Gets or sets the tag information.
		/// </summary>
		/// <value>The tag information.</value>
		public object Tag { get; set; }

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		public ItemData()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public ItemData(object item)
			: this(item, null, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="data">The item dta.</param>
		public ItemData(object item, object data)
			: this(item, data, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="data">The item data.</param>
		/// <param name="tag">The tag.</param>
		public ItemData(object item, object data, object tag)
		{
			Item = item;
			Data = data;
			Tag = tag;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Clones this instance and returns a copy.
		/// </summary>
		/// <returns>A copy of the item data.</returns>
		public ItemData Clone()
		{
			ItemData item = new ItemData();
			// Clone goes through the virtual CopyTo, so a derived class that overrides CopyFrom
			// gets its own members copied too.
			this.CopyTo(item);
			return item;
		}
		/// <summary>
		/// Copies the specify item to this ItemData instance.
		/// This method must be overridden by a derived class to provide a means to copy the extending members of the item data.
		/// </summary>
		/// <param name="item">The item data to copy from.</param>
		public virtual void CopyFrom(ItemData item)
		{
			this.Item = item.Item;
			this.Data = item.Data;
			this.Tag = item.Tag;
		}
		/// <summary>
		/// Copies the ItemData instance to the specified item.
		/// This method must be overridden by a derived class to provide a means to copy the extending members of the item data.
		/// </summary>
		/// <param name="item">The item data to copy to.</param>
		public virtual void CopyTo(ItemData item)
		{
			// CopyTo defers to the target's CopyFrom, so the target's type decides what is copied.
			item.CopyFrom(this);
		}
		#endregion

		#region Standard Object Overrides
		/// <summary>
		/// Converts this instance to a string.
		/// </summary>
		/// <returns>A string representing the item.</returns>
		public override string ToString()
		{
			// A null Item shows as empty text, so it is never null. Every search and measure in
			// this class relies on this.
			return Item?.ToString() ?? string.Empty;
		}

		#region IComparer<ItemData> Members
		/// <summary>
		/// Compares the specified ItemData instances by returning their relative sort order.
		/// </summary>
		/// <param name="x">The first item to compare.</param>
		/// <param name="y">The second item to compare.</param>
		/// <returns>A positive value if x is greater than y, a negative value if x is less than y.</returns>
		int IComparer<ItemData>.Compare(ItemData x, ItemData y)
		{
			// This comparer ignores case, but both CompareTo methods below match case. Sorting by
			// one can give a different order than sorting by the other.
			return string.Compare(x.ToString(), y.ToString(), StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region IComparable<ItemData> Members
		/// <summary>
		/// Compares this ItemData instance by returning their relative sort order of this instance to the specified item.
		/// </summary>
		/// <param name="other">The item data to compare against.</param>
		/// <returns>A positive value if this instance is greater than 'other', a negative value if this instance is less than 'other'.</returns>
		int IComparable<ItemData>.CompareTo(ItemData other)
		{
			// A null other sorts first, because this instance is then reported as greater.
			return (other != null) ? string.Compare(this.ToString(), other.ToString(), StringComparison.Ordinal) : 1;
		}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Compares this ItemData instance by returning their relative sort order of this instance to the specified item.
		/// </summary>
		/// <param name="other">The item data to compare against.</param>
		/// <returns>A positive value if this instance is greater than 'other', a negative value if this instance is less than 'other'.</returns>
		int IComparable.CompareTo(object obj)
		{
			// Any object that is not an ItemData, including null, sorts before this instance.
			return (obj is ItemData) ? string.Compare(this.ToString(), ((ItemData)obj).ToString(), StringComparison.Ordinal) : 1;
		}
		#endregion
		#endregion

		#region Item & Data Functions
		/// <summary>
		/// Gets the value converted to the specified type.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="default">The optional default value to use if the value cannot be converted.</param>
		/// <returns>the value as type 'T' or 'default' if the value cannot be converted.</returns>
		public T GetItem<T>(T @default = default(T))
		{
			return GetValue<T>(this.Item, @default);
		}
		/// <summary>
		/// Gets the value converted to the specified type.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="default">The optional default value to use if the value cannot be converted.</param>
		/// <returns>the value as type 'T' or 'default' if the value cannot be converted.</returns>
		public T GetData<T>(T @default = default(T))
		{
			return GetValue<T>(this.Data, @default);
		}
		/// <summary>
		/// Gets the value converted to the specified type.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="default">The optional default value to use if the value cannot be converted.</param>
		/// <returns>the value as type 'T' or 'default' if the value cannot be converted.</returns>
		public T GetTag<T>(T @default = default(T))
		{
			return GetValue<T>(this.Tag, @default);
		}
		/// <summary>
		/// Gets the value converted to the specified type.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="value">The value to convert.</param>
		/// <param name="default">The optional default value to use if the value cannot be converted.</param>
		/// <returns>the value as type 'T' or 'default' if the value cannot be converted.</returns>
		public static T GetValue<T>(object value, T @default = default(T))
		{
			// A value that already has type T is returned as it is, before any conversion is
			// tried.
			if (value is T) return (T)value;
			if (value != null)
			{
				Type srtype = value.GetType();
				Type dttype = typeof(T);
				// A value of an enum's underlying type can be unboxed straight to that enum. For
				// example, a boxed int 2 read as an int-based enum gives the member whose value is
				// 2.
				if (dttype.IsEnum && dttype.GetEnumUnderlyingType() == srtype) return (T)value;
				// The reverse case: a boxed enum read as its own underlying type. A boxed enum
				// cannot be unboxed to any other integral type.
				if (srtype.IsEnum && srtype.GetEnumUnderlyingType() == dttype) return (T)value;
			}

			// Only the nine types listed below are converted. Any other T that did not match above
			// gets @default. A null value reaches these calls and takes the Convert result, not
			// @default. Convert.ToInt32(null) is 0 and Convert.ToString(null) is an empty string,
			// so a null Item read as int gives 0 even when @default is 5.
			try
			{
				// Convert.ToString on an object that is not IConvertible returns its ToString()
				// text.
				if (typeof(T) == typeof(string)) return (T)(object)Convert.ToString(value);
				if (typeof(T) == typeof(int)) return (T)(object)Convert.ToInt32(value);
				if (typeof(T) == typeof(double)) return (T)(object)Convert.ToDouble(value);
				if (typeof(T) == typeof(float)) return (T)(object)Convert.ToSingle(value);
				if (typeof(T) == typeof(short)) return (T)(object)Convert.ToInt16(value);
				if (typeof(T) == typeof(long)) return (T)(object)Convert.ToInt64(value);
				if (typeof(T) == typeof(decimal)) return (T)(object)Convert.ToDecimal(value);
				if (typeof(T) == typeof(DateTime)) return (T)(object)Convert.ToDateTime(value);
				if (typeof(T) == typeof(bool)) return (T)(object)Convert.ToBoolean(value);
			}
			catch { /* do nothing */ }

			return @default;
		}

		/// <summary>
		/// Determines whether the two values are equivalent.
		/// </summary>
		/// <param name="value1">The first value to check.</param>
		/// <param name="value2">The second value to check.</param>
		/// <returns>true if the values are the same or equivalent.</returns>
		private static bool IsValueEqual(object value1, object value2)
		{
			// A null on either side never counts as a match, so searching for null finds nothing,
			// even against an item whose value is null.
			if (value1 == null || value2 == null) return false;
			if (value1.Equals(value2)) return true;
			Type srtype = value1.GetType();
			Type dttype = value2.GetType();
			// An enum and a value of its exact underlying type are compared by numeric value
			// through decimal. An enum member with value 3 therefore matches the int 3. The same
			// enum does not match the long 3, because the types must line up exactly.
			if (srtype.IsEnum && srtype.GetEnumUnderlyingType() == dttype) return (Convert.ToDecimal(value2) == Convert.ToDecimal(value1));
			if (dttype.IsEnum && dttype.GetEnumUnderlyingType() == srtype) return (Convert.ToDecimal(value2) == Convert.ToDecimal(value1));
			return false;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ComboBox control, string text, bool ignoreCase = true)
		{
			return IndexOfItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// The whole display text must equal the search text; this is not a prefix match.
				// The comparison uses the current culture, and only the case rule changes with
				// ignoreCase.
				if (string.Compare(obj.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ComboBox control, string text, bool ignoreCase = true)
		{
			return IndexOfData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item data text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				ItemData item = (obj as ItemData);
				// Entries that are not ItemData, or whose Data is null, are skipped but still
				// counted, so the returned offset is always a true index into the list.
				if (item?.Data != null && string.Compare(item.Data.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item tag text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ComboBox control, string text, bool ignoreCase = true)
		{
			return IndexOfTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item tag text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				ItemData item = (obj as ItemData);
				// Entries with no Tag never match, even against an empty search string.
				if (item?.Tag != null && string.Compare(item.Tag.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ComboBox control, object item)
		{
			return IndexOfItem(control.Items, item);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ComboBox.ObjectCollection list, object item)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// The combo box search accepts either the entry itself or an ItemData whose Item
				// equals the value or matches it through the enum/underlying rule in IsValueEqual.
				if (obj.Equals(item) || IsValueEqual((obj as ItemData)?.Item, item))
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ComboBox control, object data)
		{
			return IndexOfData(control.Items, data);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ComboBox.ObjectCollection list, object data)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// Entries that are not ItemData give a null value here, which IsValueEqual
				// rejects, so only ItemData entries can match.
				if (IsValueEqual((obj as ItemData)?.Data, data))
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ComboBox control, object tag)
		{
			return IndexOfTag(control.Items, tag);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ComboBox.ObjectCollection list, object tag)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				if (IsValueEqual((obj as ItemData)?.Tag, tag))
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ListBox control, string text, bool ignoreCase = true)
		{
			return IndexOfItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				if (string.Compare(obj.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ListBox control, string text, bool ignoreCase = true)
		{
			return IndexOfData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item data text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				ItemData item = (obj as ItemData);
				if (item?.Data != null && string.Compare(item.Data.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ListBox control, string text, bool ignoreCase = true)
		{
			return IndexOfTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified string.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item tag text to search for in the collection.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				ItemData item = (obj as ItemData);
				if (item?.Tag != null && string.Compare(item.Tag.ToString(), text, ignoreCase) == 0)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="item">The item value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ListBox control, object item)
		{
			return IndexOfItem(control.Items, item);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfItem(ListBox.ObjectCollection list, object item)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// The list box search compares with Equals only. An enum-valued Item does not
				// match its plain integer here, though the combo box version would match it.
				if (obj.Equals(item) || (obj as ItemData)?.Item?.Equals(item) == true)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="data">The data value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ListBox control, object data)
		{
			return IndexOfData(control.Items, data);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfData(ListBox.ObjectCollection list, object data)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// Matching uses Data.Equals alone, so a boxed int 1 does not match a boxed long 1
				// or an enum member with value 1.
				if (obj is ItemData && ((ItemData)obj).Data?.Equals(data) == true)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Returns the index in the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="tag">The tag value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ListBox control, object tag)
		{
			return IndexOfTag(control.Items, tag);
		}
		/// <summary>
		/// Returns the index within the drop-down list of the first item that matches the specified object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to search for in the collection.</param>
		/// <returns>The index of first item found in the list that starts with the specified value; otherwise, -1.</returns>
		public static int IndexOfTag(ListBox.ObjectCollection list, object tag)
		{
			int offset = 0;
			foreach (object obj in list)
			{
				// As with Data, this is an exact Equals test with no enum/underlying conversion.
				if (obj is ItemData && ((ItemData)obj).Tag?.Equals(tag) == true)
					return offset;
				offset++;
			}
			return -1;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ComboBox control, object item)
		{
			return GetListItem(control.Items, item);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ComboBox.ObjectCollection list, object item)
		{
			int index = IndexOfItem(list, item);
			// Using 'as' returns null when the matching entry is a plain object rather than an
			// ItemData. The text and object searches can match such entries.
			return (index > -1) ? list[index] as ItemData : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ComboBox control, string text, bool ignoreCase = true)
		{
			return GetListItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1) ? list[index] as ItemData : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ComboBox control, string text, bool ignoreCase = true)
		{
			return GetListItemByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			// The direct cast is safe because IndexOfData only returns the index of an ItemData
			// entry.
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static ItemData GetListItemByData(ComboBox control, object data, bool ignoreCase = true)
		{
			// The ignoreCase argument has no effect on this object search.
			return GetListItemByData(control.Items, data);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static ItemData GetListItemByData(ComboBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ComboBox control, string text, bool ignoreCase = true)
		{
			return GetListItemByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ComboBox control, object tag, bool ignoreCase = true)
		{
			// The ignoreCase argument is not passed on; tag objects are matched by value.
			return GetListItemByTag(control.Items, tag);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ComboBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="item">The item to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ListBox control, object item)
		{
			return GetListItem(control.Items, item);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ListBox.ObjectCollection list, object item)
		{
			int index = IndexOfItem(list, item);
			return (index > -1) ? list[index] as ItemData : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ListBox control, string text, bool ignoreCase = true)
		{
			return GetListItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItem(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1) ? list[index] as ItemData : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ListBox control, string text, bool ignoreCase = true)
		{
			return GetListItemByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ListBox control, object data, bool ignoreCase = true)
		{
			return GetListItemByData(control.Items, data);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByData(ListBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ListBox control, string text, bool ignoreCase = true)
		{
			return GetListItemByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? (ItemData)list[index] : null;
		}

		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ListBox control, object tag, bool ignoreCase = true)
		{
			return GetListItemByTag(control.Items, tag);
		}
		/// <summary>
		/// Gets the combobox item as an ItemData object from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static ItemData GetListItemByTag(ListBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? (ItemData)list[index] : null;
		}
		#endregion

		#region ComboBox & ListBox Tools
		#region Combo Item Functions
		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetItem<T>(ComboBox control, int index, T @default = default(T))
		{
			// The index is checked against the item count first, so a negative or too-large index
			// returns @default without throwing.
			if (index < 0 || index >= control.Items.Count) return @default;
			if (control.Items[index] is T) return (T)control.Items[index];
			return (control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetData<T>(ComboBox control, int index, T @default = default(T))
		{
			return (index >= 0 && index < control.Items.Count && control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetTag<T>(ComboBox control, int index, T @default = default(T))
		{
			return (index >= 0 && index < control.Items.Count && control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ComboBox control, object data, T @default = default(T))
		{
			return GeItemByData<T>(control.Items, data, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ComboBox.ObjectCollection list, object data, T @default = default(T))
		{
			int index = IndexOfData(list, data);
			// The cast holds because a data match is always an ItemData. Only the item value is
			// converted, not the data that was searched.
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeItemByData<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The data text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ComboBox control, object tag, T @default = default(T))
		{
			return GeItemByTag<T>(control.Items, tag, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ComboBox.ObjectCollection list, object tag, T @default = default(T))
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeItemByTag<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ComboBox control, object item, T @default = default(T))
		{
			return GeDataByItem<T>(control.Items, item, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ComboBox.ObjectCollection list, object item, T @default = default(T))
		{
			int index = IndexOfItem(list, item);
			// A text or object match can be a plain entry, so the type test is needed before
			// reading its Data.
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeDataByItem<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ComboBox control, object tag, T @default = default(T))
		{
			return GeDataByTag<T>(control.Items, tag, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ComboBox.ObjectCollection list, object tag, T @default = default(T))
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeDataByTag<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ComboBox control, object item, T @default = default(T))
		{
			return GeTagByItem<T>(control.Items, item, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ComboBox.ObjectCollection list, object item, T @default = default(T))
		{
			int index = IndexOfItem(list, item);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeTagByItem<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ComboBox control, object data, T @default = default(T))
		{
			return GeTagByData<T>(control.Items, data, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ComboBox.ObjectCollection list, object data, T @default = default(T))
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ComboBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeTagByData<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ComboBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}
		#endregion

		#region List Item Functions
		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetItem<T>(ListBox control, int index, T @default = default(T))
		{
			if (index < 0 || index >= control.Items.Count) return @default;
			if (control.Items[index] is T) return (T)control.Items[index];
			return (control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetData<T>(ListBox control, int index, T @default = default(T))
		{
			return (index >= 0 && index < control.Items.Count && control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Get the value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="index">The index to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetTag<T>(ListBox control, int index, T @default = default(T))
		{
			return (index >= 0 && index < control.Items.Count && control.Items[index] is ItemData) ? ((ItemData)control.Items[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ListBox control, object data, T @default = default(T))
		{
			return GeItemByData<T>(control.Items, data, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ListBox.ObjectCollection list, object data, T @default = default(T))
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeItemByData<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the list box item as an specified type from the list box item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeItemByData<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ListBox control, object tag, T @default = default(T))
		{
			return GeItemByTag<T>(control.Items, tag, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ListBox.ObjectCollection list, object tag, T @default = default(T))
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeItemByTag<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the list box item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeItemByTag<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetItem(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ListBox control, object item, T @default = default(T))
		{
			return GeDataByItem<T>(control.Items, item, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ListBox.ObjectCollection list, object item, T @default = default(T))
		{
			int index = IndexOfItem(list, item);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeDataByItem<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeDataByItem<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ListBox control, object tag, T @default = default(T))
		{
			return GeDataByTag<T>(control.Items, tag, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ListBox.ObjectCollection list, object tag, T @default = default(T))
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeDataByTag<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's data value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeDataByTag<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetData(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ListBox control, object item, T @default = default(T))
		{
			return GeTagByItem<T>(control.Items, item, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="item">The item value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ListBox.ObjectCollection list, object item, T @default = default(T))
		{
			int index = IndexOfItem(list, item);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeTagByItem<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>		
		public static T GeTagByItem<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfItem(list, text, ignoreCase);
			return (index > -1 && list[index] is ItemData) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ListBox control, object data, T @default = default(T))
		{
			return GeTagByData<T>(control.Items, data, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ListBox.ObjectCollection list, object data, T @default = default(T))
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}

		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ListBox control, string text, bool ignoreCase = true, T @default = default(T))
		{
			return GeTagByData<T>(control.Items, text, ignoreCase, @default);
		}
		/// <summary>
		/// Gets the combobox item as an specified type from the combobox item's tag value.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The data text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>returns item found in the items collection; otherwise, null.</returns>
		public static T GeTagByData<T>(ListBox.ObjectCollection list, string text, bool ignoreCase = true, T @default = default(T))
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).GetTag(@default) : @default;
		}
		#endregion

		#region GetTextByX Functions
		/// <summary>
		/// Return the combobox item as an string from the combobox item's data value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ComboBox control, string text, bool ignoreCase = true)
		{
			return GetTextByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Return the combobox item as an string from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>		
		public static string GetTextByData(ComboBox control, object data)
		{
			return GetTextByData(control.Items, data);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>		
		public static string GetTextByData(ComboBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="text">The tag text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ComboBox control, string text, bool ignoreCase = true)
		{
			return GetTextByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The tag text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The combo box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ComboBox control, object tag)
		{
			return GetTextByTag(control.Items, tag);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ComboBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ListBox control, string text, bool ignoreCase = true)
		{
			return GetTextByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ListBox control, object data)
		{
			return GetTextByData(control.Items, data);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's data value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="data">The data value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByData(ListBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="text">The tag text value to find.</param>
		/// <param name="ignoreCase"></param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ListBox control, string text, bool ignoreCase = true)
		{
			return GetTextByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="text">The tag text value to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}

		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="control">The list box to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ListBox control, object tag)
		{
			return GetTextByTag(control.Items, tag);
		}
		/// <summary>
		/// Gets the combobox item's text from the combobox item's tag value.
		/// </summary>
		/// <param name="list">The collection to search.</param>
		/// <param name="tag">The tag value to find.</param>
		/// <returns>the item text if found; otherwise, empty.</returns>
		public static string GetTextByTag(ListBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			return (index > -1) ? ((ItemData)list[index]).ToString() : string.Empty;
		}
		#endregion

		#region Selected Item and Selection Tools
		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedItem<T>(ComboBox control, T @default = default(T))
		{
			// When the selected entry is already of type T it is returned as it is, without
			// unwrapping an ItemData.
			if (control.SelectedItem is T) return (T)control.SelectedItem;
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetItem(@default) : @default;
		}

		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedData<T>(ComboBox control, T @default = default(T))
		{
			// A plain entry, or no selection at all, gives @default.
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetData(@default) : @default;
		}

		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the combo box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedTag<T>(ComboBox control, T @default = default(T))
		{
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetTag(@default) : @default;
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by text.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByItem(ComboBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfItem(control, text, ignoreCase);
			// A @default outside -1 to Count-1 makes the SelectedIndex setter throw
			// ArgumentOutOfRangeException.
			control.SelectedIndex = (index != -1) ? index : @default;
			// The text fallback runs only when nothing is selected, which means the item was not
			// found and @default was -1. A DropDownList style combo box has no editable text to
			// set.
			if (control.SelectedIndex == -1 && control.DropDownStyle != ComboBoxStyle.DropDownList)
				control.Text = text;
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by text.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="item">The item to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByItem(ComboBox control, object item, int @default = -1)
		{
			int index = IndexOfItem(control, item);
			control.SelectedIndex = (index != -1) ? index : @default;
			if (control.SelectedIndex == -1 && control.DropDownStyle != ComboBoxStyle.DropDownList)
				control.Text = item?.ToString();
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by text.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByData(ComboBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfData(control, text, ignoreCase);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by data.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="data">The data to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByData(ComboBox control, object data, int @default = -1)
		{
			int index = IndexOfData(control, data);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by text.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByTag(ComboBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfTag(control, text, ignoreCase);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the combobox list by searching for the item by tag.
		/// </summary>
		/// <param name="control">The combobox to search and select item from.</param>
		/// <param name="tag">The tag to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByTag(ComboBox control, object tag, int @default = -1)
		{
			int index = IndexOfTag(control, tag);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedItem<T>(ListBox control, T @default = default(T))
		{
			if (control.SelectedItem is T) return (T)control.SelectedItem;
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetItem(@default) : @default;
		}

		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedData<T>(ListBox control, T @default = default(T))
		{
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetData(@default) : @default;
		}

		/// <summary>
		/// Get the selected item's value as the specified type of the specified item from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The combo box to search.</param>
		/// <param name="default">The optional default value to use if the call fails or cannot be converted.</param>
		/// <returns>the value if succeeded; otherwise, 'default' of failed or not found.</returns>
		public static T GetSelectedTag<T>(ListBox control, T @default = default(T))
		{
			return (control.SelectedItem is ItemData) ? ((ItemData)control.SelectedItem).GetTag(@default) : @default;
		}

		/// <summary>
		/// Selects the item in the list box by searching for the item by text.
		/// </summary>
		/// <param name="control">The list box to search and select item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByItem(ListBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfItem(control, text, ignoreCase);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the list box by searching for the item by object.
		/// </summary>
		/// <param name="control">The list box to search and select item from.</param>
		/// <param name="item">The item to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByItem(ListBox control, object item, int @default = -1)
		{
			int index = IndexOfItem(control, item);
			// When neither the entry nor an Item value matches, this falls back to the
			// collection's own IndexOf lookup.
			if (index == -1)
				index = control.Items.IndexOf(item);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the list box by searching for the item by data.
		/// </summary>
		/// <param name="control">The list box to search and select item from.</param>
		/// <param name="text">The data text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByData(ListBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfData(control, text, ignoreCase);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the listbox by searching for the item by data.
		/// </summary>
		/// <param name="control">The listbox to search and select item from.</param>
		/// <param name="data">The data to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByData(ListBox control, object data, int @default = -1)
		{
			int index = IndexOfData(control, data);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the list box by searching for the item by tag.
		/// </summary>
		/// <param name="control">The list box to search and select item from.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase"></param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByTag(ListBox control, string text, bool ignoreCase = true, int @default = -1)
		{
			int index = IndexOfTag(control, text, ignoreCase);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Selects the item in the list box by searching for the item by tag.
		/// </summary>
		/// <param name="control">The list box to search and select item from.</param>
		/// <param name="tag">The tag to find.</param>
		/// <param name="default">The default index to select if the item is not found.</param>
		public static void SelectByTag(ListBox control, object tag, int @default = -1)
		{
			int index = IndexOfTag(control, tag);
			control.SelectedIndex = (index != -1) ? index : @default;
		}

		/// <summary>
		/// Gets a sequence of selected items from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <returns>The collection of selected items as the specified type.</returns>
		public static IEnumerable<T> GetSelectedItems<T>(ListBox control)
		{
			// This method is an iterator. The selection is read only when the sequence is
			// enumerated, not when the method is called.
			for (int i = 0; i < control.SelectedIndices.Count; i++)
			{
				// SelectedIndices is read in selection-index order, so results come out in list
				// order, not in the order the user clicked.
				object item = control.Items[control.SelectedIndices[i]];
				if (item is T)
					yield return (T)item;
				else if (item is ItemData)
					yield return ((ItemData)item).GetItem<T>();
				else if (control.SelectedIndices[i] is T)
					yield return (T)(object)control.SelectedIndices[i];
			}
		}

		/// <summary>
		/// Gets a sequence of the selected items' data from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <returns>The collection of selected items as the specified type.</returns>
		public static IEnumerable<T> GetSelectedDatas<T>(ListBox control)
		{
			for (int i = 0; i < control.SelectedIndices.Count; i++)
			{
				object item = control.Items[control.SelectedIndices[i]];
				// Selected entries that are not ItemData are skipped, so the sequence can be
				// shorter than the selection.
				if (item is ItemData) yield return ((ItemData)item).GetData<T>();
			};
		}

		/// <summary>
		/// Gets a sequence of the selected items' data from the list box.
		/// </summary>
		/// <typeparam name="T">The Type of value to convert to. Must be a value type.</typeparam>
		/// <param name="control">The list box to search.</param>
		/// <returns>The collection of selected items as the specified type.</returns>
		public static IEnumerable<T> GetSelectedTags<T>(ListBox control)
		{
			for (int i = 0; i < control.SelectedIndices.Count; i++)
			{
				object item = control.Items[control.SelectedIndices[i]];
				if (item is ItemData) yield return ((ItemData)item).GetTag<T>();
			};
		}
		#endregion

		#region Remove By Item, Data, Tag Functions
		/// <summary>
		/// Removes the matching item from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByItem(ComboBox control, string text, bool ignoreCase = true)
		{
			RemoveByItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching item from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByItem(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfItem(list, text, ignoreCase);
			// Only the first match is removed; later duplicates stay in the list.
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching data from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="item">The item to find.</param>
		public static void RemoveByItem(ComboBox control, object item)
		{
			RemoveByItem(control.Items, item);
		}
		/// <summary>
		/// Removes the matching item from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="item">The item to find.</param>
		public static void RemoveByItem(ComboBox.ObjectCollection list, object item)
		{
			int index = IndexOfItem(list, item);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching data from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByData(ComboBox control, string text, bool ignoreCase = true)
		{
			RemoveByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching data from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByData(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching data from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="data">The data to find.</param>
		public static void RemoveByData(ComboBox control, object data)
		{
			RemoveByData(control.Items, data);
		}
		/// <summary>
		/// Removes the matching data from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="data">The data value to find.</param>
		public static void RemoveByData(ComboBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching tag from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByTag(ComboBox control, string text, bool ignoreCase = true)
		{
			RemoveByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching tag from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByTag(ComboBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching tag from the combobox list.
		/// </summary>
		/// <param name="control">The combobox to search and remove item from.</param>
		/// <param name="tag">The tag to find.</param>
		public static void RemoveByTag(ComboBox control, object tag)
		{
			RemoveByTag(control.Items, tag);
		}
		/// <summary>
		/// Removes the matching tag from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="tag">The tag value to find.</param>
		public static void RemoveByTag(ComboBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching item from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByItem(ListBox control, string text, bool ignoreCase = true)
		{
			RemoveByItem(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching item from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByItem(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfItem(list, text, ignoreCase);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching item from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="item">The item to find.</param>
		public static void RemoveByItem(ListBox control, object item)
		{
			RemoveByItem(control.Items, item);
		}
		/// <summary>
		/// Removes the matching item from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="item">The item to find.</param>
		public static void RemoveByItem(ListBox.ObjectCollection list, object item)
		{
			int index = IndexOfItem(list, item);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching data from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByData(ListBox control, string text, bool ignoreCase = true)
		{
			RemoveByData(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching data from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The item text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByData(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfData(list, text, ignoreCase);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching data from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="data">The data to find.</param>
		public static void RemoveByData(ListBox control, object data)
		{
			RemoveByData(control.Items, data);
		}
		/// <summary>
		/// Removes the matching data from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="data">The data value to find.</param>
		public static void RemoveByData(ListBox.ObjectCollection list, object data)
		{
			int index = IndexOfData(list, data);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching tag from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase"></param>
		public static void RemoveByTag(ListBox control, string text, bool ignoreCase = true)
		{
			RemoveByTag(control.Items, text, ignoreCase);
		}
		/// <summary>
		/// Removes the matching tag from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="text">The tag text to find.</param>
		/// <param name="ignoreCase">Specify 'true' to ignore case; otherwise, 'false' to match case.</param>
		public static void RemoveByTag(ListBox.ObjectCollection list, string text, bool ignoreCase = true)
		{
			int index = IndexOfTag(list, text, ignoreCase);
			if (index > -1) list.RemoveAt(index);
		}

		/// <summary>
		/// Removes the matching tag from the list box list.
		/// </summary>
		/// <param name="control">The list box to search and remove item from.</param>
		/// <param name="tag">The tag to find.</param>
		public static void RemoveByTag(ListBox control, object tag)
		{
			RemoveByTag(control.Items, tag);
		}
		/// <summary>
		/// Removes the matching tag from the item collection.
		/// </summary>
		/// <param name="list">The item collection to remove.</param>
		/// <param name="tag">The tag value to find.</param>
		public static void RemoveByTag(ListBox.ObjectCollection list, object tag)
		{
			int index = IndexOfTag(list, tag);
			if (index > -1) list.RemoveAt(index);
		}
		#endregion

		#region Populate Functions
		/// <summary>
		/// Populates the specified combo box.
		/// </summary>
		/// <typeparam name="T">The data type from the source list.</typeparam>
		/// <param name="control">The control to add items to.</param>
		/// <param name="items">The collection of items to search.</param>
		/// <param name="func">The function to return an ItemData item for the control.</param>
		public static void Populate<T>(ComboBox control, IEnumerable<T> items, Func<T, ItemData> func)
		{
			// Items are collected first and added in one AddRange call rather than one at a time.
			List<ItemData> list = new List<ItemData>(100);
			int maxWidth = 0;
			control.Items.Clear();
			// Null results from func are dropped, so the box can end up with fewer items than the
			// source.
			foreach (ItemData item in items.Select(func).Where(value => value != null))
			{
				// Each text is measured in the control's own font, so the widest entry sets the
				// drop-down width.
				int width = TextRenderer.MeasureText(item.ToString(), control.Font).Width;
				if (width > maxWidth) maxWidth = width;
				list.Add(item);
			}
			control.Items.AddRange(list.ToArray());
			// This runs after AddRange because SetDropDownWidth counts the items to decide whether
			// a scroll bar is needed.
			SetDropDownWidth(control, maxWidth);
		}
		/// <summary>
		/// Populates the specified combo box.
		/// </summary>
		/// <param name="control">The control to add items to.</param>
		/// <param name="items">The collection of items to add.</param>
		public static void Populate(ComboBox control, IEnumerable<ItemData> items)
		{
			List<ItemData> list = new List<ItemData>(100);
			int maxWidth = 0;
			control.Items.Clear();
			// A null element in items would throw here on ToString; the func overload filters
			// nulls, but this one does not.
			foreach (ItemData item in items)
			{
				int width = TextRenderer.MeasureText(item.ToString(), control.Font).Width;
				if (width > maxWidth) maxWidth = width;
				list.Add(item);
			}
			control.Items.AddRange(list.ToArray());
			SetDropDownWidth(control, maxWidth);
		}

		/// <summary>
		/// Populates the specified list.
		/// </summary>
		/// <typeparam name="T">The data type from the source list.</typeparam>
		/// <param name="list">The list to add items to.</param>
		/// <param name="items">The collection of items to search.</param>
		/// <param name="func">The function to return an ItemData item for the control.</param>
		public static void Populate<T>(ComboBox.ObjectCollection list, IEnumerable<T> items, Func<T, ItemData> func)
		{
			// This adds to the existing items and does not clear them or resize the drop-down.
			list.AddRange(items.Select(func).Where(value => value != null).ToArray());
		}
		/// <summary>
		/// Populates the specified combo box with items from an enumeration type.
		/// </summary>
		/// <typeparam name="TEnum">The enumeration type to search.</typeparam>
		/// <param name="control">The control to add items to.</param>
		/// <param name="exclude">A collection of enumerations to exclude from the list.</param>
		[CLSCompliant(false)]
		public static void PopulateEnum<TEnum>(ComboBox control, params TEnum[] exclude)
			where TEnum : struct, IConvertible
		{
			// The enum list is built and measured before the box is cleared, so the old items stay
			// until the new set is ready.
			List<ItemData> list = new List<ItemData>(10);
			int maxWidth = 0;
			foreach (ItemData item in EnumItems(exclude))
			{
				int width = TextRenderer.MeasureText(item.ToString(), control.Font).Width;
				if (width > maxWidth) maxWidth = width;
				list.Add(item);
			}
			control.Items.Clear();
			control.Items.AddRange(list.ToArray());
			SetDropDownWidth(control, maxWidth);
		}
		/// <summary>
		/// Populates the specified combo box with items from an enumeration type.
		/// </summary>
		/// <typeparam name="TEnum">The enumeration type to search.</typeparam>
		/// <param name="list">The item collection to add items to.</param>
		/// <param name="exclude">A collection of enumerations to exclude from the list.</param>
		[CLSCompliant(false)]
		public static void PopulateEnum<TEnum>(ComboBox.ObjectCollection list, params TEnum[] exclude)
			where TEnum : struct, IConvertible
		{
			list.AddRange(EnumItems(exclude).ToArray());
		}

		/// <summary>
		/// Populates the specified combo box with items by data.
		/// </summary>
		/// <param name="control">The combobox control to fill.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="delimiter">The delimiter to split item by to obtain array of items.</param>
		public static void Populate(ComboBox control, string data, string delimiter = ";")
		{
			// An empty column delimiter means each row becomes a plain item with no data.
			Populate(control, data, delimiter, string.Empty);
		}
		/// <summary>
		/// Populates the specified combo box with items by data.
		/// </summary>
		/// <param name="control">The combobox control to fill.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="rowDelimiter">The primary delimiter to split item by to obtain array of items.</param>
		/// <param name="colDelimiter">The secondary delimiter to split item item value with data.</param>
		public static void Populate(ComboBox control, string data, string rowDelimiter, string colDelimiter)
		{
			List<ItemData> list = new List<ItemData>(100);
			int maxWidth = 0;
			control.Items.Clear();
			foreach (ItemData item in SplitItems(data, rowDelimiter, colDelimiter))
			{
				int width = TextRenderer.MeasureText(item.ToString(), control.Font).Width;
				if (width > maxWidth) maxWidth = width;
				list.Add(item);
			}
			control.Items.AddRange(list.ToArray());
			SetDropDownWidth(control, maxWidth);
		}

		/// <summary>
		/// Populates the specified combo box over-loading items by data.
		/// </summary>
		/// <param name="list">The title costom item collection.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="delimiter">The delimiter to split item by to obtain array of items.</param>
		public static void Populate(ComboBox.ObjectCollection list, string data, string delimiter = ";")
		{
			Populate(list, data, delimiter, string.Empty);
		}
		/// <summary>
		/// Populates the specified combo box over-loading items by data.
		/// </summary>
		/// <param name="list">The title costom item collection.</param>
		/// <param name="items">The data values to add the items from. If values contain a
		/// ":"+ligher_case letter the items will be set as numbers matching the letter,
		/// 'd','h','q', and 'o' are supported.</param>
		/// <param name="rowDelimiter">The primary delimiter to split item by to obtain array of items.</param>
		/// <param name="colDelimiter">The secondary delimiter to split item item value with data.</param>
		public static void Populate(ComboBox.ObjectCollection list, string data, string rowDelimiter, string colDelimiter)
		{
			list.AddRange(SplitItems(data, rowDelimiter, colDelimiter).ToArray());
		}

		/// <summary>
		/// Populates the specified list.
		/// </summary>
		/// <typeparam name="T">The data type from the source list.</typeparam>
		/// <param name="list">The control to add items to.</param>
		/// <param name="items">The collection of items to search.</param>
		/// <param name="func">The function to return an ItemData item for the control.</param>
		public static void Populate<T>(ListBox control, IEnumerable<T> items, Func<T, ItemData> func)
		{
			// The list box versions clear and add but do no width measuring; that applies only to
			// combo drop-downs.
			control.Items.Clear();
			Populate<T>(control.Items, items, func);
		}
		/// <summary>
		/// Populates the specified list.
		/// </summary>
		/// <param name="control">The control to add items to.</param>
		/// <param name="items">The collection of items to add.</param>
		public static void Populate(ListBox control, IEnumerable<ItemData> items)
		{
			control.Items.Clear();
			control.Items.AddRange(items.ToArray());
		}

		/// <summary>
		/// Populates the specified list.
		/// </summary>
		/// <typeparam name="T">The data type from the source list.</typeparam>
		/// <param name="list">The list to add items to.</param>
		/// <param name="items">The collection of items to search.</param>
		/// <param name="func">The function to return an ItemData item for the control.</param>
		public static void Populate<T>(ListBox.ObjectCollection list, IEnumerable<T> items, Func<T, ItemData> func)
		{
			list.AddRange(items.Select(func).Where(value => value != null).ToArray());
		}
		/// <summary>
		/// Populates the specified list box with items from an enumeration type.
		/// </summary>
		/// <typeparam name="TEnum">The enumeration type to search.</typeparam>
		/// <param name="control">The control to add items to.</param>
		/// <param name="exclude">A collection of enumerations to exclude from the list.</param>
		[CLSCompliant(false)]
		public static void PopulateEnum<TEnum>(ListBox control, params TEnum[] exclude)
			where TEnum : struct, IConvertible
		{
			control.Items.Clear();
			PopulateEnum<TEnum>(control.Items, exclude);
		}
		/// <summary>
		/// Populates the specified list box with items from an enumeration type.
		/// </summary>
		/// <typeparam name="TEnum">The enumeration type to search.</typeparam>
		/// <param name="list">The item collection to add items to.</param>
		/// <param name="exclude">A collection of enumerations to exclude from the list.</param>
		[CLSCompliant(false)]
		public static void PopulateEnum<TEnum>(ListBox.ObjectCollection list, params TEnum[] exclude)
			where TEnum : struct, IConvertible
		{
			list.AddRange(EnumItems(exclude).ToArray());
		}

		/// <summary>
		/// Populates the specified list box with items by data.
		/// </summary>
		/// <param name="control">The combobox control to fill.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="delimiter">The delimiter to split item by to obtain array of items.</param>
		public static void Populate(ListBox control, string data, string delimiter = ";")
		{
			Populate(control, data, delimiter, string.Empty);
		}
		/// <summary>
		/// Populates the specified list box with items by data.
		/// </summary>
		/// <param name="control">The combobox control to fill.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="rowDelimiter">The primary delimiter to split item by to obtain array of items.</param>
		/// <param name="colDelimiter">The secondary delimiter to split item item value with data.</param>
		public static void Populate(ListBox control, string data, string rowDelimiter, string colDelimiter)
		{
			control.Items.Clear();
			Populate(control.Items, data, rowDelimiter, colDelimiter);
		}

		/// <summary>
		/// Populates the specified listbox over-loading items by data.
		/// </summary>
		/// <param name="list">The title costom item collection.</param>
		/// <param name="items">
		/// The data values to add the items from. If values contain a ":"+ligher_case
		/// letter the items will be set as numbers matching the letter, 'd','h','q', and 'o' are supported.
		/// </param>
		/// <param name="delimiter">The delimiter to split item by to obtain array of items.</param>
		public static void Populate(ListBox.ObjectCollection list, string data, string delimiter = ";")
		{
			Populate(list, data, delimiter, string.Empty);
		}
		/// <summary>
		/// Populates the specified combo box over-loading items by data.
		/// </summary>
		/// <param name="list">The title costom item collection.</param>
		/// <param name="items">The data values to add the items from. If values contain a
		/// ":"+ligher_case letter the items will be set as numbers matching the letter,
		/// 'd','h','q', and 'o' are supported.</param>
		/// <param name="rowDelimiter">The primary delimiter to split item by to obtain array of items.</param>
		/// <param name="colDelimiter">The secondary delimiter to split item item value with data.</param>
		public static void Populate(ListBox.ObjectCollection list, string data, string rowDelimiter, string colDelimiter)
		{
			list.AddRange(SplitItems(data, rowDelimiter, colDelimiter).ToArray());
		}
		#endregion

		#region Util Functions
		/// <summary>
		/// Splits the specified string items into a sequence of item.
		/// </summary>
		/// <typeparam name="TEnum"></typeparam>
		/// <param name="exclude">The enum to exclude.</param>
		/// <returns>The collection of enumerated items.</returns>
		[CLSCompliant(false)]
		public static IEnumerable<ItemData> EnumItems<TEnum>(params TEnum[] exclude)
			where TEnum : struct, IConvertible
		{
			// A non-enum TEnum yields nothing instead of throwing. The IConvertible constraint
			// alone lets types such as int through.
			if (!typeof(TEnum).IsEnum) yield break;
			// Members are yielded in the order that Enum.GetValues returns, which is sorted by
			// underlying value. A null exclude array keeps every member.
			foreach (object value in Enum.GetValues(typeof(TEnum)))
				if (exclude == null || Array.IndexOf(exclude, value) == -1)
					yield return new ItemData(value.ToString(), Convert.ToInt32(value));
		}

		/// <summary>
		/// Splits the specified string items into a sequence of item.
		/// </summary>
		/// <param name="items">The row data to split into col data.</param>
		/// <param name="delimiter">The delimiter to break item values up into.</param>
		/// <returns>The collection of item items.</returns>
		public static IEnumerable<ItemData> SplitItems(string data, string delimiter = ";")
		{
			return SplitItems(data, delimiter, string.Empty);
		}
		/// <summary>
		/// Splits the specified row string items into a sequence of item items.
		/// </summary>
		/// <param name="items">The row data to split into col data.</param>
		/// <param name="rowDelimiter">The delimiter to break down rows.</param>
		/// <param name="colDelimiter">The delimiter to break down cols.</param>
		/// <returns>The collection of item items.</returns>
		public static IEnumerable<ItemData> SplitItems(string data, string rowDelimiter, string colDelimiter)
		{
			// A null or empty input yields no items at all.
			if (string.IsNullOrEmpty(data)) yield break;
			if (!string.IsNullOrEmpty(rowDelimiter))
			{
				// Empty rows are dropped, so "a;;b" with ";" gives two items: a and b.
				string[] items = data.Split(new string[] { rowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
				if (!string.IsNullOrEmpty(colDelimiter))
				{
					foreach (string txt in items)
					{
						int p;
						// Only the first occurrence of the column delimiter splits a row. The rest
						// of the row stays in the value.
						if ((p = txt.IndexOf(colDelimiter, StringComparison.Ordinal)) > -1)
						{
							// The value starts one character after the delimiter position. With
							// ":" the row "Red:2" gives Item "Red" and Data 2.
							string value = txt.Substring(p + 1);
							// Numeric text is stored as int and all other text as string. Data
							// searches then have to use the matching type, because object matches
							// use Equals.
							yield return (Microsoft.VisualBasic.Information.IsNumeric(value)) ?
								new ItemData(txt.Substring(0, p), int.Parse(value)) : new ItemData(txt.Substring(0, p), value);
						}
						else yield return new ItemData(txt);
					}
				}
				else
				{
					foreach (string txt in items)
						yield return new ItemData(txt);
				}
			}
			else yield return new ItemData(data);
		}
		#endregion

		#region Size Container Tools
		/// <summary>
		/// Automatically size the drop down list.
		/// </summary>
		/// <param name="control">The control to size drop down list.</param>
		public static void AutoSizeDropDownList(ComboBox control)
		{
			SetDropDownWidth(control, GetMaxDisplayWidth(control));
		}
		/// <summary>
		/// Sets the drop down list width as specified.
		/// </summary>
		/// <param name="control">The control to size drop down list.</param>
		/// <param name="width">The width to set the drop down list to.</param>
		public static void SetDropDownWidth(ComboBox control, int width)
		{
			// Space for the vertical scroll bar is added only when there are more items than the
			// drop-down shows at once. For example, 20 items, 8 visible, 180 px of text and a 17
			// px scroll bar give 197.
			width += ((control.Items.Count > GetMaxDropDownItems(control)) ? SystemInformation.VerticalScrollBarWidth : 0);
			// The drop-down is never made narrower than the combo box itself.
			control.DropDownWidth = Math.Max(control.Width, width);
		}

		/// <summary>
		/// Gets the maximum number of items to display in the drop-down list.
		/// </summary>
		/// <param name="control">The combobox control to return items for.</param>
		/// <returns>The maximum number of items to display.</returns>
		public static int GetMaxDropDownItems(ComboBox control)
		{
			// The count the combo box shows at once (what CB_GETMINVISIBLE reports), read from the
			// control so it also works where there is no user32 (Mono).
			return control.MaxDropDownItems;
		}
		/// <summary>
		/// Sets the maximum number of drop-down items.
		/// </summary>
		/// <param name="control">The combobox control to set items for.</param>
		/// <param name="count">The new maximum number of items to display.</param>
		/// <returns>The previous number of items to display.</returns>
		public static int SetMaxDropDownItems(ComboBox control, int count)
		{
			const int CB_SETMINVISIBLE = 0x1701;
			// The old count is read before the new one is sent, so callers can restore it later.
			int prev = GetMaxDropDownItems(control);
			WinDeclarations.SendMessageByVal(control.Handle, CB_SETMINVISIBLE, count, 0);
			return prev;
		}

		/// <summary>
		/// Gets the display column size for a combo box control.
		/// </summary>
		/// <param name="control">The combo box to gets its display size for.</param>
		/// <returns>The maximum width, in pixels, of the columns.</returns>
		public static int GetMaxDisplayWidth(ComboBox control)
		{
			// Both out values are filled by the helper; only the longest string is used here.
			string longest;
			int widest;
			// The helper picks out the longest display text. Only that string is measured again
			// below.
			WinGlobals.GetMaxDisplaySize(control.Font, control.Items.Cast<object>(), obj =>
				obj.ToString(), out widest, out longest, StringFormat.GenericDefault);
			// The text is measured on one line with a very large bounding box, so it never wraps
			// and the full width is returned.
			return TextRenderer.MeasureText(longest, control.Font, new Size(32767, 32767),
				TextFormatFlags.SingleLine).Width;
		}

		/// <summary>
		/// Sets the capacity of the combo box's list box.
		/// </summary>
		/// <param name="control">The combo box control to resize capacity for.</param>
		/// <param name="count">The maximum number of items that the list box can contain.</param>
		/// <param name="bytes">The number of bytes to allocate for the listbox' text; a negative value is taken per item.</param>
		public static void SetCapacity(ComboBox control, int count, int bytes)
		{
			const int CB_INITSTORAGE = 0x161;
			// Zero bytes means 50 bytes per item. A negative value is also per item, so -50 with a
			// count of 200 reserves 10000 bytes, while a positive value is used as a total.
			if (bytes == 0)
				bytes = -50;	// defaults to -50
			// This only reserves memory ahead of a large fill and does not limit how many items
			// can be added.
			WinDeclarations.SendMessage(control.Handle, CB_INITSTORAGE, count, (bytes < 0) ? count * Math.Abs(bytes) : bytes);
		}

		/// <summary>
		/// Sets the capacity of the list box's list box.
		/// </summary>
		/// <param name="control">The list box control to resize capacity for.</param>
		/// <param name="count">The maximum number of items that the list box can contain.</param>
		/// <param name="bytes">The number of bytes to allocate for the listbox' text; a negative value is taken per item.</param>
		public static void SetCapacity(ListBox control, int count, int bytes)
		{
			const int LB_INITSTORAGE = 0x1A8;
			// The same default as the combo box version: 50 bytes per item when zero is given.
			if (bytes == 0)
				bytes = -50;	// defaults to -50
			WinDeclarations.SendMessage(control.Handle, LB_INITSTORAGE, count, (bytes < 0) ? count * Math.Abs(bytes) : bytes);
		}
		#endregion
		#endregion
	}
}
