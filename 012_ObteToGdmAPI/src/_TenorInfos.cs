namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("ADD6EBB6-25CA-4E32-8808-660E07CD6F49")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TenorInfos	{
		///<Summary>Sorts the tenor infos using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the tenor infos into an array.</Summary>
		TenorInfo[] ToArray();
		///<Summary>Loads tenor infos from an array.</Summary>
		void FromArray(ref TenorInfo[] tenors);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TenorInfos Clone();
		///<Summary>Searches for a tenor info using specified expression.</Summary>
		TenorInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all tenor infos.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all tenor infos.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new tenor info.</Summary>
		void Add(TenorInfo tenor);
		///<Summary>Adds a series of new tenor infos.</Summary>
		void AddRange(TenorInfos tenors);
		///<Summary>Inserts a new tenor info at the specified position.</Summary>
		void Insert(int index, TenorInfo tenor);
		/// <summary>
		/// Inserts the whole collection at index and shifts the later items.
		/// </summary>
		void InsertRange(int index, TenorInfos tenors);
		///<Summary>Returns a range of existing tenor infos.</Summary>
		TenorInfos GetRange(int index, int count);
		///<Summary>Swaps two tenor infos in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing tenor infos.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the tenor infos in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of tenor infos in the collection.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets or sets the tenor info at the specified position.</Summary>
		TenorInfo this[int index]	{
			// The indexer takes a zero-based position.
			get;
			set;
		}
		///<Summary>Returns the index of the specified tenor info.</Summary>
		int IndexOf(TenorInfo tenor);
		///<Summary>Removes the specified tenor info.</Summary>
		void Remove(TenorInfo tenor);
		///<Summary>Determines whether the specified tenor info exists in the collection.</Summary>
		bool Contains(TenorInfo tenor);
		///<Summary>Removes all existing tenor infos.</Summary>
		void Clear();
		///<Summary>Removes the tenor info at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of tenor infos in the collection.</Summary>
		int Count	{
			// Count is the number of tenor infos held.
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
