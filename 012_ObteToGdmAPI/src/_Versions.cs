/*
 * Exposes a list of Version objects to COM callers. It has the same list members as _VersionInfos:
 * sorting, XML and JSON text, arrays, Find, ids and uris, range edits and an indexer. Its Clone
 * takes no children flag, unlike Version.Clone.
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
	[Guid("C448176D-A5B3-450E-ADCC-B9CB783867E8")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _Versions
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		/// <summary>
		/// ToArray returns Version[], and FromArray takes one by ref, so the caller's array
		/// variable may be replaced.
		/// </summary>
		Version[] ToArray();
		void FromArray(ref Version[] versions);

		Versions Clone();

		/// <summary>
		/// With two arguments, excludeId is int.MinValue and the match ignores case.
		/// </summary>
		Version Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();
		StringCollection GetUris();

		void Add(Version version);
		void AddRange(Versions versions);

		void Insert(int index, Version version);
		void InsertRange(int index, Versions versions);

		Versions GetRange(int index, int count);

		/// <summary>
		/// Swap returns a bool, while the range edits below return void.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		/// <summary>
		/// The indexer is settable, so an element can be replaced in place at a given position.
		/// </summary>
		Version this[int index] { get; set; }

		int IndexOf(Version version);

		void Remove(Version version);

		bool Contains(Version version);

		void Clear();
		void RemoveAt(int index);

		IEnumerator GetEnumerator();

		int Count { get; }

		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);
	}
}
