/*
 * Declares the COM-visible list contract for a collection of structure dates. It has sorting,
 * serialization, array conversion, expression lookup, id and URI extraction, positional editing
 * including range insert, remove and reverse, and the redeclared object members that COM clients
 * cannot otherwise reach.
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
	/// This Guid is the identity COM clients query for, so it has to stay fixed across builds.
	/// </summary>
	[Guid("17EB22C2-A293-4873-B3CA-5D7DAEBB2CA7")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureDates
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureDate[] ToArray();
		/// <summary>
		/// The ref parameter lets the callee replace the caller's array, and COM marshals it in
		/// both directions.
		/// </summary>
		void FromArray(ref StructureDate[] structureDates);
		StructureDates Clone();
		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase defaults to true when callers leave
		/// them out.
		/// </summary>
		StructureDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(StructureDate structureDate);
		void AddRange(StructureDates structureDates);
		void Insert(int index, StructureDate structureDate);
		void InsertRange(int index, StructureDates structureDates);
		StructureDates GetRange(int index, int count);
		/// <summary>
		/// Of the mutating members, only Swap returns a value, a bool.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		StructureDate this[int index] { get; set; }
		int IndexOf(StructureDate structureDate);
		void Remove(StructureDate structureDate);
		bool Contains(StructureDate structureDate);
		void Clear();
		void RemoveAt(int index);
		/// <summary>
		/// GetEnumerator returns a non-generic IEnumerator, which is the form that COM interop maps
		/// to the enumeration DISPID.
		/// </summary>
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
