/*
 * Declares the COM-visible contract for an ordered, indexable list of notification properties.
 * Typed getters and setters keyed by property name sit beside list edits, range operations and
 * conversions to and from XML, JSON and arrays. The typed members let a caller read or write a
 * named entry as a double, integer, DateTime or Boolean without handling its string form directly.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A collection of key/value pairs that define how to invoke the notification processing.
	/// </summary>
	[Guid("627ABB61-6208-46EF-B13B-A4A3147BC4EB")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationProperties
	{
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationProperty[] ToArray();

		void FromArray(ref NotificationProperty[] items);

		NotificationProperties Clone();

		/// <summary>
		/// The expression is loosely typed and is read according to findBy. When callers omit the
		/// last two arguments, excludeId is Int32.MinValue and ignoreCase is true.
		/// </summary>
		NotificationProperty Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		double GetValueAsDouble(string name);

		int GetValueAsInteger(string name);

		DateTime GetValueAsDateTime(string name);

		bool GetValueAsBoolean(string name);

		/// <summary>
		/// Only this plain string getter takes a case flag, and it defaults to true. The typed
		/// getters take just the name.
		/// </summary>
		string GetValue(string name, bool ignoreCase = true);

		/// <summary>
		/// Each setter returns the NotificationProperty it wrote, so a caller can keep working with
		/// that entry.
		/// </summary>
		NotificationProperty SetValue(string name, string value);

		NotificationProperty SetValueAsDateTime(string name, DateTime value);

		NotificationProperty SetValueAsInteger(string name, int value);

		NotificationProperty SetValueAsDouble(string name, double value);

		NotificationProperty SetValueAsBoolean(string name, bool value);

		void Add(NotificationProperty item);
	
		void AddRange(NotificationProperties items);
	
		void Insert(int index, NotificationProperty item);
	
		void InsertRange(int index, NotificationProperties items);
	
		NotificationProperties GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		NotificationProperty this[int index] { get; set; }

		int IndexOf(NotificationProperty item);

		void Remove(NotificationProperty item);

		bool Contains(NotificationProperty item);

		void Clear();

		void RemoveAt(int index);

		IEnumerator GetEnumerator();


		int Count { get; }

		// System.Object
		string ToString();

		// System.Object
		int GetHashCode();

		// System.Object
		bool Equals(object obj);
	}
}
