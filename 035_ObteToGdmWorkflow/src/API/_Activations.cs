/*
 * Describes an ordered, index-addressed collection of Activation items, matching _Actions member
 * for member with the element type swapped: Sort, XML, JSON and array conversion, Clone, Find,
 * GetIds, add, insert, range, swap, reverse, remove, enumeration and capacity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("3FBA6D28-8864-47DB-ADA5-ACC201BE17FB")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Activations
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Activation[] ToArray();
		void FromArray(ref Activation[] activations);
		Activations Clone();
		Activation Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(Activation activation);
		void AddRange(Activations activations);
		void Insert(int index, Activation activation);
		void InsertRange(int index, Activations activations);
		Activations GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Activation activation);
		Activation this[int index] { get; set; }
		void Remove(Activation activation);
		bool Contains(Activation activation);
		void Clear();
		void RemoveAt(int index);
		/// <summary>
		/// A non-generic IEnumerator lets foreach run over this interface by pattern, and it is the
		/// enumerator type COM interop can marshal.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		/// <summary>
		/// Object members are redeclared so that they belong to this interface's own member list.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
