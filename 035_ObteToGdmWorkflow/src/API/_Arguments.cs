/*
 * Describes an index-addressed collection of Argument items with the usual Sort, XML, JSON and
 * array conversion, Clone, Find, range, Swap, Reverse and remove members. Unlike _Actions it has
 * no GetIds, and Argument declares no Id. It adds CopyForm, which takes a Variables collection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("D3D9DFC6-9A6C-4CD0-84C9-270BC8F2F0EF")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Arguments
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Argument[] ToArray();
		void FromArray(ref Argument[] arguments);
		Arguments Clone();
		Argument Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		/// <summary>
		/// CopyForm takes Variables, the type _Action and _Activity use for Inputs and Outputs,
		/// while the rest of this interface deals in Argument items.
		/// </summary>
		void CopyForm(Variables variables);
		void Add(Argument argument);
		void AddRange(Arguments arguments);
		void Insert(int index, Argument argument);
		void InsertRange(int index, Arguments arguments);
		Arguments GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Argument argument);
		Argument this[int index] { get; set; }
		void Remove(Argument argument);
		bool Contains(Argument argument);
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
