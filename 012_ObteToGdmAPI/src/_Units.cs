/*
 * Exposes a list of Unit objects to COM callers. It offers serialization to XML, JSON and arrays,
 * search through Find, positional editing by index and range, and GetIds and GetUris, which
 * project the list onto its ids and uris. The Guid identifies the interface for COM.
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
	[Guid("A6B7252E-B05F-4BC8-AE2D-CA9BEB829EF4")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _Units
	{
		/// <summary>
		/// Calling Sort with no argument passes default(SortByMethod), the zero value of that type.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		Unit[] ToArray();
		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's array variable, not
		/// just read it.
		/// </summary>
		void FromArray(ref Unit[] units);

		Units Clone();

		/// <summary>
		/// With only two arguments, excludeId is int.MinValue and ignoreCase is true. The
		/// expression is typed object, so what it must hold depends on the findBy method chosen.
		/// </summary>
		Unit Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();
		StringCollection GetUris();

		void Add(Unit unit);
		void AddRange(Units units);

		void Insert(int index, Unit unit);
		void InsertRange(int index, Units units);

		Units GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		Unit this[int index] { get; set; }

		int IndexOf(Unit unit);

		void Remove(Unit unit);

		bool Contains(Unit unit);

		void Clear();
		void RemoveAt(int index);

		/// <summary>
		/// A non-generic IEnumerator, so items come back as object and need a cast to Unit.
		/// </summary>
		IEnumerator GetEnumerator();

		int Count { get; }

		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);
	}
}
