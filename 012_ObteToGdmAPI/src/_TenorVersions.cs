namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("D661A08E-4913-4A5B-BA6E-A82938FDEDAA")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TenorVersions	{
		///<Summary>Sorts the tenor versions using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary> Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the tenor versions into an array.</Summary>
		TenorVersion[] ToArray();
		///<Summary>Loads tenor versions from an array.</Summary>
		void FromArray(ref TenorVersion[] versions);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TenorVersions Clone();
		///<Summary>Determine whether an exact tenor version exists, null if not.</Summary>
		TenorVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all tenor versions.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all tenor versions.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new tenor version.</Summary>
		void Add(TenorVersion version);
		///<Summary>Adds a series of new tenor versions.</Summary>
		void AddRange(TenorVersions versions);
		///<Summary>Inserts a new tenor version at the specified position.</Summary>
		void Insert(int index, TenorVersion version);
		///<Summary>Inserts a series of new tenor versions at the specified position.</Summary>
		void InsertRange(int index, TenorVersions versions);
		///<Summary>Returns a range of tenor versions from the specified position.</Summary>
		TenorVersions GetRange(int index, int count);
		///<Summary>Swaps the specified tenor versions.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes the specified range of tenor versions.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses the order of the tenor versions.</Summary>
		void Reverse();
		///<Summary>Reverses the order of the tenors versions from the specified
		///index to end of the list.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets the tenor version at the specified index.</Summary>
		TenorVersion this[int index]	{
			// The indexer takes a zero-based position.
			get;
			set;
		}
		///<Summary>Determines the tenor version at the specified position.</Summary>
		int IndexOf(TenorVersion version);
		///<Summary>Removes the specified tenor versions.</Summary>
		void Remove(TenorVersion version);
		///<Summary>Determines whether the tenro version exists.</Summary>
		bool Contains(TenorVersion version);
		///<Summary>Clears all the tenor versions.</Summary>
		void Clear();
		///<Summary>Removes the tenor version at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary> Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the total number of tenor versions.</Summary>
		int Count	{
			// Count is the total number of versions held.
			get;
		}
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
		///<Summary>Serves as a hash function for a particular type.</Summary>
		int GetHashCode();
		///<Summary>Determines whether the specified Object is equal to the current
		///Object.</Summary>
		bool Equals(object obj);
	}
}
