/*
 * Declares a list-style collection of MatrixInfo items, with the same member layout as the other
 * collection interfaces here: sort, serialize, array conversion, clone, find, id and uri listing,
 * range edits, indexer and enumeration.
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
	[GuidAttribute("AD8FA53E-8511-45F6-9F2A-DA265582B50E")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixInfos
	{
		#region Methods		
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixInfo[] ToArray();
		void FromArray(ref MatrixInfo[] matrices);
		
		MatrixInfos Clone();
		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true, and these defaults are
		/// compiled into callers; expression is typed object, so nothing in the signature restricts
		/// what a caller passes for a given findBy.
		/// </summary>
		MatrixInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixInfo matrix);
		void AddRange(MatrixInfos matrices);
		void Insert(int index, MatrixInfo matrix);
		void InsertRange(int index, MatrixInfos matrices);
		MatrixInfos GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		/// <summary>
		/// The indexer has a setter, so a client can replace the item at a position through this
		/// interface as well as read it.
		/// </summary>
		MatrixInfo this[int index] { get; set; }
		int IndexOf(MatrixInfo matrix);
		void Remove(MatrixInfo matrix);
		bool Contains(MatrixInfo matrix);
		void Clear();
		void RemoveAt(int index);
		
		IEnumerator GetEnumerator();
		
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
		#endregion
		
	}
}
