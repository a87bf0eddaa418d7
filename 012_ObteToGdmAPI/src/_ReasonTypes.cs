/*
 * Declares the COM-visible list contract for a collection of reason types. It offers enum-selected
 * sorting, XML and JSON serialization, array conversion, expression-based lookup, id and URI
 * extraction, and positional add, insert, range, swap, reverse and remove operations, plus the
 * enumerator and the redeclared object members.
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
	/// As with the other interfaces here, member order fixes the COM vtable slots, so new members
	/// belong after the existing ones.
	/// </summary>
	[Guid("DA55A821-B742-40C3-A394-D0D97AA47776")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ReasonTypes
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		ReasonType[] ToArray();
		/// <summary>
		/// Because types is passed by ref, COM marshals the array both in and out.
		/// </summary>
		void FromArray(ref ReasonType[] types);
		ReasonTypes Clone();
		/// <summary>
		/// The default values int.MinValue and true are written into the signature and apply to
		/// callers who omit those arguments.
		/// </summary>
		ReasonType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(ReasonType type);
		void AddRange(ReasonTypes types);
		void Insert(int index, ReasonType type);
		void InsertRange(int index, ReasonTypes types);
		ReasonTypes GetRange(int index, int count);
		/// <summary>
		/// Swap reports a bool, while the other positional mutators return nothing.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		ReasonType this[int index] { get; set; }
		int IndexOf(ReasonType type);
		void Remove(ReasonType type);
		bool Contains(ReasonType type);
		void Clear();
		void RemoveAt(int index);
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
