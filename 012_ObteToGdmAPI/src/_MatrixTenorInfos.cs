/*
 * Declares a list-style collection of MatrixTenorInfo items with sorting, XML and JSON conversion,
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
	[GuidAttribute("D7D2DE2E-223B-4836-AE5A-72B06634BEFA")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenorInfos
	{
		#region Methods		
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixTenorInfo[] ToArray();
		/// <summary>
		/// tenors is a ref parameter, so an implementation can assign a new array back into the
		/// caller's variable.
		/// </summary>
		void FromArray(ref MatrixTenorInfo[] tenors);
		
		MatrixTenorInfos Clone();
		MatrixTenorInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixTenorInfo tenor);
		void AddRange(MatrixTenorInfos tenors);
		void Insert(int index, MatrixTenorInfo tenor);
		void InsertRange(int index, MatrixTenorInfos tenors);
		/// <summary>
		/// GetRange returns the concrete MatrixTenorInfos type, so the slice keeps the full
		/// collection API.
		/// </summary>
		MatrixTenorInfos GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		MatrixTenorInfo this[int index] { get; set; }
		int IndexOf(MatrixTenorInfo tenor);
		void Remove(MatrixTenorInfo tenor);
		bool Contains(MatrixTenorInfo tenor);
		void Clear();
		void RemoveAt(int index);
		
		IEnumerator GetEnumerator();
		
		int Count { get; }
		/// <summary>
		/// ToString, GetHashCode and Equals are redeclared so they become members of this
		/// interface; an implementing class's inherited or overriding object methods satisfy them.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
		#endregion
		
	}
}
