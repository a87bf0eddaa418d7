/*
 * Describes an index-addressed collection of JobExecution items with the same members as
 * _JobExecutionInfos for the fuller JobExecution type: Sort, XML, JSON and array conversion,
 * Clone, Find, GetIds, add, insert, range, Swap, Reverse, remove, enumeration and capacity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	/// <summary>
	/// Guid, CLSCompliant(false) and EditorBrowsable(Never) fix the COM identity, opt out of CLS
	/// checks and hide the interface from editor listings.
	/// </summary>
	[Guid("446299F0-D6B2-435E-9E28-119E341A0F0D")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutions
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecution[] ToArray();
		void FromArray(ref JobExecution[] executions);
		JobExecutions Clone();
		JobExecution Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		void Add(JobExecution execution);
		void AddRange(JobExecutions executions);
		void Insert(int index, JobExecution execution);
		void InsertRange(int index, JobExecutions executions);
		JobExecutions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(JobExecution execution);
		JobExecution this[int index] { get; set; }
		void Remove(JobExecution execution);
		bool Contains(JobExecution execution);
		void Clear();
		void RemoveAt(int index);
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		string ToString();
		int GetHashCode();
		/// <summary>
		/// Equals, GetHashCode and ToString are redeclared so that they belong to this interface's
		/// own member list.
		/// </summary>
		bool Equals(object obj);
	}
}
