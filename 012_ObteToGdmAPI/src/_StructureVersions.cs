/*
 * Declares the COM-visible list contract for a collection of structure versions. It offers
 * sorting, XML and JSON serialization, array conversion, expression lookup, id and URI extraction,
 * and positional add, insert, range, swap, reverse and remove operations, along with an enumerator
 * and the redeclared object members that give COM clients access to them.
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
	[Guid("7C297FB0-8262-4231-94E8-31CEC8F93CD0")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureVersions
	{
		/// <summary>
		/// The sortBy default is default(SortByMethod), the enum's zero value.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureVersion[] ToArray();
		/// <summary>
		/// Passing versions by ref means the callee may hand back a different array to the caller.
		/// </summary>
		void FromArray(ref StructureVersion[] versions);
		StructureVersions Clone();
		/// <summary>
		/// Callers that omit the trailing arguments get excludeId int.MinValue and ignoreCase true.
		/// </summary>
		StructureVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(StructureVersion version);
		void AddRange(StructureVersions versions);
		void Insert(int index, StructureVersion version);
		void InsertRange(int index, StructureVersions versions);
		StructureVersions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		/// <summary>
		/// The indexer is the typed element accessor for COM clients and has both a getter and a
		/// setter.
		/// </summary>
		StructureVersion this[int index] { get; set; }
		int IndexOf(StructureVersion version);
		void Remove(StructureVersion version);
		bool Contains(StructureVersion version);
		void Clear();
		void RemoveAt(int index);
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
