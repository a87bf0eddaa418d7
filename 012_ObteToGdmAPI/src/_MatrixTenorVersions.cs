/*
 * Declares a list-style collection of MatrixTenorVersion items with sorting, XML and JSON
 * conversion, array conversion, search, id and uri listing, range editing, indexed access and
 * enumeration.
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
	[GuidAttribute("5C27A251-574F-4066-B2EF-48065CD074E9")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenorVersions
	{
		#region Methods		
		/// <summary>
		/// default(SortByMethod) is the default value of that type and, as an optional-parameter
		/// default, is compiled into each caller.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixTenorVersion[] ToArray();
		void FromArray(ref MatrixTenorVersion[] versions);
		
		MatrixTenorVersions Clone();
		MatrixTenorVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixTenorVersion version);
		void AddRange(MatrixTenorVersions versions);
		void Insert(int index, MatrixTenorVersion version);
		void InsertRange(int index, MatrixTenorVersions versions);
		MatrixTenorVersions GetRange(int index, int count);
		/// <summary>
		/// Swap and the range methods work on positions, and GetRange returns a MatrixTenorVersions
		/// rather than an array.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		MatrixTenorVersion this[int index] { get; set; }
		int IndexOf(MatrixTenorVersion version);
		void Remove(MatrixTenorVersion version);
		bool Contains(MatrixTenorVersion version);
		void Clear();
		void RemoveAt(int index);
		
		IEnumerator GetEnumerator();
		
		int Count { get; }
		string ToString();
		/// <summary>
		/// GetHashCode and Equals are redeclared here; any implementing class satisfies them with
		/// its object methods, overridden or not.
		/// </summary>
		int GetHashCode();
		bool Equals(object obj);
		#endregion
		
	}
}
