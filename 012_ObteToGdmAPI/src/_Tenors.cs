namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("5AFB82FF-55BC-4A22-A3D8-0597CACD5E41")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Tenors	{
		///<Summary>Sorts the tenors using specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns the string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the tenors into an array.</Summary>
		Tenor[] ToArray();
		///<Summary>Loads the tenors from an array.</Summary>
		void FromArray(ref Tenor[] tenors);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		Tenors Clone();
		///<Summary>Search for a tenor in the Tenors list.</Summary>
		Tenor Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all tenors.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all tenors.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a tenor to the Tenors list.</Summary>
		void Add(Tenor tenor);
		///<Summary>Adds a range of tenors to the Tenors list.</Summary>
		void AddRange(Tenors tenors);
		///<Summary>Inserts a tenor to the Tenors list.</Summary>
		void Insert(int index, Tenor tenor);
		///<Summary>Inserts a range of tenors to the Tenors list.</Summary>
		void InsertRange(int index, Tenors tenors);
		///<Summary>Returns a range of tenors.</Summary>
		Tenors GetRange(int index, int count);
		///<Summary>Swaps two tenors.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of tenors from the Tenors list.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses the Tenors list.</Summary>
		void Reverse();
		///<Summary>Reverses a range of the Tenors list.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Returns a tenor stored at the given index.</Summary>
		Tenor this[int index]	{
			// The indexer takes a zero-based position.
			get;
			set;
		}
		///<Summary>Returns the index of a tenor.</Summary>
		int IndexOf(Tenor tenor);
		///<Summary>Removes a tenor from the Tenors list.</Summary>
		void Remove(Tenor tenor);
		///<Summary>Determines if a tenor exists in the Tenors list.</Summary>
		bool Contains(Tenor tenor);
		///<Summary>Clears all the tenors from the Tenors list.</Summary>
		void Clear();
		///<Summary>Removes a tenor from the given index.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator for the Tenors list.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Returns the number of tenors.</Summary>
		int Count	{
			// Count is the number of tenors held.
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
