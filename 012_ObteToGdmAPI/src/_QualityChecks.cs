/*
 * Declares the COM-visible list contract for a collection of quality checks. It offers sorting,
 * XML and JSON serialization, conversion to and from arrays, lookup by expression, id and URI
 * extraction, and index-based insert, remove, swap and reverse operations. ToString, GetHashCode
 * and Equals are redeclared so that COM clients can reach them through this interface.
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
	[Guid("DF774863-312F-4426-BF3F-4364BD564B33")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _QualityChecks
	{
		/// <summary>
		/// When the argument is omitted, sortBy takes the zero value of SortByMethod.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		QualityCheck[] ToArray();
		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's array reference as
		/// well as read it.
		/// </summary>
		void FromArray(ref QualityCheck[] checks);
		QualityChecks Clone();
		/// <summary>
		/// If callers omit the optional arguments, excludeId is int.MinValue and ignoreCase is
		/// true.
		/// </summary>
		QualityCheck Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(QualityCheck check);
		void AddRange(QualityChecks checks);
		void Insert(int index, QualityCheck check);
		void InsertRange(int index, QualityChecks checks);
		QualityChecks GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		QualityCheck this[int index] { get; set; }
		int IndexOf(QualityCheck check);
		void Remove(QualityCheck check);
		bool Contains(QualityCheck check);
		void Clear();
		void RemoveAt(int index);
		/// <summary>
		/// The type library exporter maps a GetEnumerator that returns IEnumerator to the COM
		/// enumeration DISPID, which lets For Each work from COM clients.
		/// </summary>
		IEnumerator GetEnumerator();
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
