/*
 * Declares the COM-visible list contract for a collection of standard checks. It offers sorting,
 * serialization, array conversion, lookup and id extraction, and positional add, insert, range,
 * swap, reverse and remove operations. Because the element has no Uri, GetUris is absent here,
 * unlike in most sibling collection interfaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("BB94ED96-C4B2-40EA-A70C-2D87E4610503")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardChecks
	{
		/// <summary>
		/// The default value is default(SortByMethod), which is the enum's zero value.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StandardCheck[] ToArray();
		/// <summary>
		/// checks is taken by ref, so an implementation can hand back a different array to the
		/// caller.
		/// </summary>
		void FromArray(ref StandardCheck[] checks);
		StandardChecks Clone();
		/// <summary>
		/// Omitting the trailing arguments gives excludeId int.MinValue and ignoreCase true.
		/// </summary>
		StandardCheck Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(StandardCheck check);
		void AddRange(StandardChecks checks);
		void Insert(int index, StandardCheck check);
		void InsertRange(int index, StandardChecks checks);
		StandardChecks GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		StandardCheck this[int index] { get; set; }
		int IndexOf(StandardCheck check);
		void Remove(StandardCheck check);
		bool Contains(StandardCheck check);
		void Clear();
		void RemoveAt(int index);
		IEnumerator GetEnumerator();
		int Count { get; }
		/// <summary>
		/// Redeclaring the System.Object members here puts them into the COM interface, where
		/// late-bound clients can call them.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
