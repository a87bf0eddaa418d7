/*
 * Declares the COM-visible list contract for a collection of suspect actions. It offers sorting,
 * serialization, array conversion, expression lookup and id extraction, and positional insert,
 * remove, swap and reverse. Since the element type has no Uri, this collection interface has no
 * GetUris.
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
	[Guid("39680C65-D28F-4FB3-A9F8-1F022D291EEF")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _SuspectActions
	{
		/// <summary>
		/// With no argument, Sort receives the zero value of SortByMethod.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		SuspectAction[] ToArray();
		/// <summary>
		/// actions is passed by ref, so the callee may replace the caller's array.
		/// </summary>
		void FromArray(ref SuspectAction[] actions);
		SuspectActions Clone();
		/// <summary>
		/// excludeId falls back to int.MinValue and ignoreCase to true when callers omit them.
		/// </summary>
		SuspectAction Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(SuspectAction action);
		void AddRange(SuspectActions actions);
		void Insert(int index, SuspectAction action);
		void InsertRange(int index, SuspectActions actions);
		SuspectActions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		SuspectAction this[int index] { get; set; }
		int IndexOf(SuspectAction action);
		void Remove(SuspectAction action);
		bool Contains(SuspectAction action);
		void Clear();
		void RemoveAt(int index);
		/// <summary>
		/// A GetEnumerator that returns IEnumerator is exported with the COM enumeration DISPID,
		/// which lets For Each work.
		/// </summary>
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
