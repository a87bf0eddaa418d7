/*
 * Declares a list-style collection of MatrixVersion items with sorting, XML and JSON conversion,
 * array conversion, search, id and uri listing, range editing, indexed access and enumeration.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	[GuidAttribute("29ACB189-E8B8-4FF3-9F75-D193C7EEBA2A")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixVersions
	{
		#region Methods		
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixVersion[] ToArray();
		void FromArray(ref MatrixVersion[] versions);
		
		MatrixVersions Clone();
		/// <summary>
		/// expression is typed object, so the compiler accepts any argument whatever findBy is; the
		/// excludeId and ignoreCase defaults are compiled into callers.
		/// </summary>
		MatrixVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixVersion version);
		void AddRange(MatrixVersions versions);
		/// <summary>
		/// Insert and InsertRange take the position first, then the item or the MatrixVersions to
		/// place there.
		/// </summary>
		void Insert(int index, MatrixVersion version);
		void InsertRange(int index, MatrixVersions versions);
		MatrixVersions GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		MatrixVersion this[int index] { get; set; }
		int IndexOf(MatrixVersion version);
		void Remove(MatrixVersion version);
		bool Contains(MatrixVersion version);
		void Clear();
		void RemoveAt(int index);
		
		/// <summary>
		/// The non-generic IEnumerator means foreach sees object items, and a loop variable typed
		/// MatrixVersion adds a cast.
		/// </summary>
		IEnumerator GetEnumerator();
		
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
		#endregion
		
	}
}
