/*
 * Exposes a list of ViewPropertyTable objects to COM callers. It has sorting, XML and JSON text,
 * array round trips, Find, GetIds, range edits, Swap and an indexer. Unlike the Unit and version
 * lists it has GetIds but no GetUris.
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
	[Guid("369D9C65-D507-494A-B7B7-063884AA35D9")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ViewPropertyTables
	{
		/// <summary>
		/// An omitted argument becomes default(SortByMethod).
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		ViewPropertyTable[] ToArray();
		/// <summary>
		/// By ref, so the implementation may assign a different array to the caller's variable.
		/// </summary>
		void FromArray(ref ViewPropertyTable[] tables);

		ViewPropertyTables Clone();

		/// <summary>
		/// Two-argument calls use excludeId = int.MinValue and ignoreCase = true.
		/// </summary>
		ViewPropertyTable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		void Add(ViewPropertyTable table);
		void AddRange(ViewPropertyTables tables);

		void Insert(int index, ViewPropertyTable table);
		void InsertRange(int index, ViewPropertyTables tables);

		ViewPropertyTables GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		ViewPropertyTable this[int index] { get; set; }

		int IndexOf(ViewPropertyTable table);

		void Remove(ViewPropertyTable table);

		bool Contains(ViewPropertyTable table);

		void Clear();
		void RemoveAt(int index);

		/// <summary>
		/// Non-generic, so each table comes back as object.
		/// </summary>
		IEnumerator GetEnumerator();

		int Count { get; }

		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);
	}
}
