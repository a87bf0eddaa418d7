/*
 * Exposes a list of VersionInfo objects to COM callers. It offers serialization to XML, JSON and
 * arrays, lookup through Find, projection onto ids and uris, range insert, remove and reverse,
 * Swap, and indexed access. The member set follows the same pattern as the other list interfaces,
 * including the COM Guid.
 */
using System;    
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using System.Collections;


namespace ObteTo.Gdm.API
{
	[Guid("2F289E3E-223E-4C14-836B-E3EFA8848A94")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _VersionInfos
	{
		/// <summary>
		/// Leaving out the argument sorts with default(SortByMethod).
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		VersionInfo[] ToArray();
		/// <summary>
		/// By ref, so the implementation may assign a new array to the caller's variable.
		/// </summary>
		void FromArray(ref VersionInfo[] versions);

		VersionInfos Clone();

		/// <summary>
		/// Defaults are excludeId = int.MinValue and ignoreCase = true. Find returns one
		/// VersionInfo, not a list.
		/// </summary>
		VersionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();
		StringCollection GetUris();

		void Add(VersionInfo version);
		void AddRange(VersionInfos versions);

		void Insert(int index, VersionInfo version);
		void InsertRange(int index, VersionInfos versions);

		VersionInfos GetRange(int index, int count);

		/// <summary>
		/// Returns a bool, unlike RemoveRange and ReverseRange, which return nothing.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		VersionInfo this[int index] { get; set; }

		int IndexOf(VersionInfo version);

		void Remove(VersionInfo version);

		bool Contains(VersionInfo version);

		void Clear();
		void RemoveAt(int index);

		/// <summary>
		/// Non-generic, so each element arrives as object.
		/// </summary>
		IEnumerator GetEnumerator();

		int Count { get; }

		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);
	}
}
