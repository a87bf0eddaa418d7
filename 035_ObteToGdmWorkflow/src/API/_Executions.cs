/*
 * Describes an index-addressed collection of Execution items with Sort, XML, JSON and array
 * conversion, Clone, Find, add, insert, range, Swap, Reverse, remove, enumeration and capacity
 * members. Unlike _Actions and _JobExecutions it declares no GetIds, though Execution has an Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("52B438FF-D432-4503-9EE0-87099874EAD6")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Executions
	{
		/// <summary>
		/// Sort falls back to SortByMethod.Name when called without an argument.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Execution[] ToArray();
		/// <summary>
		/// The by-ref array parameter lets the implementation swap in a different array for the
		/// caller.
		/// </summary>
		void FromArray(ref Execution[] executions);
		Executions Clone();
		Execution Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		void Add(Execution execution);
		void AddRange(Executions executions);
		void Insert(int index, Execution execution);
		void InsertRange(int index, Executions executions);
		Executions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Execution execution);
		Execution this[int index] { get; set; }
		void Remove(Execution execution);
		bool Contains(Execution execution);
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
