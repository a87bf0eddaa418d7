/*
 * Describes an index-addressed collection of Activity items with the same operations as _Actions
 * and _Activations: sorting, XML, JSON and array conversion, Clone, Find with an optional excluded
 * id, GetIds, range edits, Swap, Reverse and enumeration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("302FF7A5-358D-4A69-9253-1064DEC619CD")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Activities
	{
		/// <summary>
		/// With no argument, Sort uses SortByMethod.Name.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Activity[] ToArray();
		/// <summary>
		/// FromArray takes its array by ref, so an implementation may reassign the caller's
		/// variable.
		/// </summary>
		void FromArray(ref Activity[] activities);
		Activities Clone();
		Activity Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(Activity activity);
		void AddRange(Activities activities);
		void Insert(int index, Activity activity);
		void InsertRange(int index, Activities activities);
		Activities GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Activity activity);
		Activity this[int index] { get; set; }
		void Remove(Activity activity);
		bool Contains(Activity activity);
		void Clear();
		void RemoveAt(int index);
		System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Capacity is settable alongside the read-only Count.
		/// </summary>
		int Capacity { get; set; }
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
