/*
 * Describes an index-addressed collection of JobExecutionInfo items with Sort, XML, JSON and array
 * conversion, Clone, Find, GetIds, add, insert, range, Swap, Reverse, remove, enumeration and
 * capacity members. It matches _JobExecutions except for the element type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("FAD1E3DD-3E52-4AC9-94E4-803DD7C46961")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutionInfos
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecutionInfo[] ToArray();
		/// <summary>
		/// FromArray receives the array by ref, so the caller's variable may point elsewhere
		/// afterwards.
		/// </summary>
		void FromArray(ref JobExecutionInfo[] executions);
		JobExecutionInfos Clone();
		JobExecutionInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		/// <summary>
		/// GetIds returns an Int32Collection, matching the int Id on JobExecutionInfo.
		/// </summary>
		Int32Collection GetIds();
		void Add(JobExecutionInfo execution);
		void AddRange(JobExecutionInfos executions);
		void Insert(int index, JobExecutionInfo execution);
		void InsertRange(int index, JobExecutionInfos executions);
		JobExecutionInfos GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(JobExecutionInfo execution);
		JobExecutionInfo this[int index] { get; set; }
		void Remove(JobExecutionInfo execution);
		bool Contains(JobExecutionInfo execution);
		void Clear();
		void RemoveAt(int index);
		/// <summary>
		/// GetEnumerator is non-generic, so foreach over this interface yields object.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
