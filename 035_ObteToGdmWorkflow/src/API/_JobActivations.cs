/*
 * Describes an index-addressed collection of JobActivation items with Sort, XML, JSON and array
 * conversion, Clone, Find, add, insert, range, Swap, Reverse, remove, enumeration and capacity
 * members. It declares no GetIds, and JobActivation itself declares no Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("B21AD9B0-9EFF-4A6A-899A-B2A4C1362B39")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobActivations
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobActivation[] ToArray();
		/// <summary>
		/// The ref on the array lets FromArray replace the caller's array variable.
		/// </summary>
		void FromArray(ref JobActivation[] activations);
		JobActivations Clone();
		/// <summary>
		/// These are optional arguments: excludeId defaults to Int32.MinValue and ignoreCase to
		/// true.
		/// </summary>
		JobActivation Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		void Add(JobActivation activation);
		void AddRange(JobActivations activations);
		void Insert(int index, JobActivation activation);
		void InsertRange(int index, JobActivations activations);
		JobActivations GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(JobActivation activation);
		JobActivation this[int index] { get; set; }
		void Remove(JobActivation activation);
		bool Contains(JobActivation activation);
		void Clear();
		void RemoveAt(int index);
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		/// <summary>
		/// ToString, GetHashCode and Equals are listed so that they are members of this interface
		/// itself.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
