/*
 * Declares the COM-visible list contract for a collection of structures. It offers sorting,
 * serialization, array conversion, lookup, id and URI extraction, and positional editing. Its
 * elements are the full structure type that carries nested dates, not the summary type held by
 * StructureInfos.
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
	[Guid("D82B5297-56E5-4ED4-A93E-A876CBA5DF11")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Structures
	{
		/// <summary>
		/// Omitting sortBy passes the zero value of SortByMethod.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Structure[] ToArray();
		/// <summary>
		/// structures is by ref, so the array is marshalled in and out, and the callee can replace
		/// it.
		/// </summary>
		void FromArray(ref Structure[] structures);
		Structures Clone();
		/// <summary>
		/// The optional arguments default to int.MinValue for excludeId and true for ignoreCase.
		/// </summary>
		Structure Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(Structure structure);
		void AddRange(Structures structures);
		void Insert(int index, Structure structure);
		void InsertRange(int index, Structures structures);
		Structures GetRange(int index, int count);
		/// <summary>
		/// Swap is the only positional mutator here that returns a value, a bool.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		Structure this[int index] { get; set; }
		int IndexOf(Structure structure);
		void Remove(Structure structure);
		bool Contains(Structure structure);
		void Clear();
		void RemoveAt(int index);
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
