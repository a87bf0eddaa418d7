/*
 * Describes a list-like collection of Action items: sorting, XML, JSON and array conversion,
 * lookup through Find, GetIds and IndexOf, and index-based add, insert, range, swap, reverse and
 * remove operations. The other plural interfaces here repeat this shape with a different element
 * type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("1B74675D-EAB0-48E7-9214-169435252114")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Actions
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Action[] ToArray();
		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's reference.
		/// </summary>
		void FromArray(ref Action[] actions);
		Actions Clone();
		/// <summary>
		/// Unless given, excludeId defaults to Int32.MinValue and ignoreCase to true.
		/// </summary>
		Action Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(Action action);
		void AddRange(Actions actions);
		void Insert(int index, Action action);
		void InsertRange(int index, Actions actions);
		Actions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Action action);
		Action this[int index] { get; set; }
		void Remove(Action action);
		bool Contains(Action action);
		void Clear();
		void RemoveAt(int index);
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
