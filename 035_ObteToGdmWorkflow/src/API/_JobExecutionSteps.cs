/*
 * Describes an index-addressed collection of JobExecutionStep items, used as the type of
 * CurrentSteps in _JobExecution. It offers Sort, XML, JSON and array conversion, Clone, Find,
 * GetIds, add, insert, range, Swap, Reverse, remove, enumeration and capacity members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	/// <summary>
	/// The fixed Guid identifies this interface to COM, and changing it gives COM clients a
	/// different interface.
	/// </summary>
	[Guid("26055BD0-2544-45B7-8D22-FB5B786BC34E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutionSteps
	{
		/// <summary>
		/// Name is the default sort when Sort gets no argument.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecutionStep[] ToArray();
		void FromArray(ref JobExecutionStep[] steps);
		JobExecutionSteps Clone();
		/// <summary>
		/// excludeId defaults to Int32.MinValue and ignoreCase to true.
		/// </summary>
		JobExecutionStep Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(JobExecutionStep step);
		void AddRange(JobExecutionSteps steps);
		void Insert(int index, JobExecutionStep step);
		void InsertRange(int index, JobExecutionSteps steps);
		JobExecutionSteps GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(JobExecutionStep step);
		JobExecutionStep this[int index] { get; set; }
		void Remove(JobExecutionStep step);
		bool Contains(JobExecutionStep step);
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
