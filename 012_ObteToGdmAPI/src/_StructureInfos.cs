/*
 * Declares the COM-visible list contract for a collection of structure summaries. It offers
 * sorting, XML and JSON serialization, array conversion, lookup, id and URI extraction, and
 * positional insert, remove, swap and reverse, plus an enumerator and the redeclared ToString,
 * GetHashCode and Equals.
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
	/// <summary>
	/// Member order here fixes the COM slot layout, so new members must go after the existing ones
	/// to keep compiled clients working.
	/// </summary>
	[Guid("EED06C72-F1E6-4F90-91BF-2849CC951696")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureInfos
	{
		/// <summary>
		/// Calling Sort with no argument passes the zero value of SortByMethod.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureInfo[] ToArray();
		/// <summary>
		/// structures is a ref array, so an implementation can replace the caller's array
		/// reference.
		/// </summary>
		void FromArray(ref StructureInfo[] structures);
		StructureInfos Clone();
		/// <summary>
		/// The defaults int.MinValue for excludeId and true for ignoreCase are part of the
		/// signature that COM clients see.
		/// </summary>
		StructureInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(StructureInfo structure);
		void AddRange(StructureInfos structures);
		void Insert(int index, StructureInfo structure);
		void InsertRange(int index, StructureInfos structures);
		StructureInfos GetRange(int index, int count);
		/// <summary>
		/// Swap is declared to return bool, while the other positional operations return void.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		StructureInfo this[int index] { get; set; }
		int IndexOf(StructureInfo structure);
		void Remove(StructureInfo structure);
		bool Contains(StructureInfo structure);
		void Clear();
		void RemoveAt(int index);
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
