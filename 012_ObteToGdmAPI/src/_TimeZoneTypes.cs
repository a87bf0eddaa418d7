namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("B01CBEA9-C2FE-4781-99D8-4D1B16428E43")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TimeZoneTypes	{
		///<Summary>Sorts the time zone types using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the time zone types into an array.</Summary>
		TimeZoneType[] ToArray();
		///<Summary>Loads the time zone types from an array.</Summary>
		void FromArray(ref TimeZoneType[] types);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TimeZoneTypes Clone();
		///<Summary>Searches for a time zone type using the specified expression.</Summary>
		TimeZoneType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all time zone types.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all time zone types.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new time zone type.</Summary>
		void Add(TimeZoneType type);
		///<Summary>Adds a series of new time zone types.</Summary>
		void AddRange(TimeZoneTypes types);
		///<Summary>Inserts a new time zone type at the specified position.</Summary>
		void Insert(int index, TimeZoneType type);
		///<Summary>Inserts a series of new time zone types at the specified position.</Summary>
		void InsertRange(int index, TimeZoneTypes types);
		///<Summary>Returns a range of existing time zone types.</Summary>
		TimeZoneTypes GetRange(int index, int count);
		///<Summary>Swaps two time zone types in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing time zone types.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the time zone types in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of time zone types in the collection.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets or sets the time zone type at the specified position.</Summary>
		TimeZoneType this[int index]	{
			// The indexer takes a zero-based position.
			get;
			set;
		}
		///<Summary>Returns the index of the specified time zone type.</Summary>
		int IndexOf(TimeZoneType type);
		///<Summary>Removes the specified time zone type.</Summary>
		void Remove(TimeZoneType type);
		///<Summary>Determines whether the specified time zone type exists in the
		///collection.</Summary>
		bool Contains(TimeZoneType type);
		///<Summary>Removes all existing time zone types.</Summary>
		void Clear();
		///<Summary>Removes the time zone type at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of time zone types in the collection.</Summary>
		int Count	{
			// Count is the number of time zone types held.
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
