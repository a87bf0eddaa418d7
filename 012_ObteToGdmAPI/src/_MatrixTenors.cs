/*
 * Declares a list-style collection of MatrixTenor items; the member list mirrors
 * _MatrixTenorInfos, but the elements are full tenors that carry identities and versions.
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
	[GuidAttribute("D856FF3E-9193-4E43-9FA9-42263EC2659B")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenors
	{
		#region Methods		
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixTenor[] ToArray();
		/// <summary>
		/// Passed by ref, so the caller's array variable may be replaced by the implementation.
		/// </summary>
		void FromArray(ref MatrixTenor[] tenors);
		
		/// <summary>
		/// Clone takes no children flag here, unlike MatrixTenor's Clone, so the collection
		/// signature does not say how deep the copy goes.
		/// </summary>
		MatrixTenors Clone();
		MatrixTenor Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixTenor tenor);
		void AddRange(MatrixTenors tenors);
		void Insert(int index, MatrixTenor tenor);
		void InsertRange(int index, MatrixTenors tenors);
		MatrixTenors GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		/// <summary>
		/// The indexer is read-write, so positions can be overwritten through the interface.
		/// </summary>
		MatrixTenor this[int index] { get; set; }
		int IndexOf(MatrixTenor tenor);
		void Remove(MatrixTenor tenor);
		bool Contains(MatrixTenor tenor);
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
