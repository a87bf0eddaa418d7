namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("87B167F2-F495-442B-95CE-4CF251BCF9C9")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateProperties	{
		///<Summary>Sorts the template properties using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy, bool children);
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the template properties into an array.</Summary>
		TemplateProperty[] ToArray();
		///<Summary>Loads template properties from an array.</Summary>
		void FromArray(ref TemplateProperty[] properties);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateProperties Clone();
		///<Summary>Searches for a template property using the specified expression.</Summary>
		TemplateProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Searches decendants for a template property using the specified
		///expression.</Summary>
		TemplateProperty FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all template properties.</Summary>
		Int32Collection GetIds();
		///<Summary>Adds a new template property.</Summary>
		void Add(TemplateProperty property);
		///<Summary>Adds a series of new template properties.</Summary>
		void AddRange(TemplateProperties properties);
		///<Summary>Inserts a new template property at the specified position.</Summary>
		void Insert(int index, TemplateProperty property);
		/// <summary>
		/// Inserts the whole collection at index and shifts the existing items after it.
		/// </summary>
		void InsertRange(int index, TemplateProperties properties);
		///<Summary>Returns a range of existing template properties.</Summary>
		TemplateProperties GetRange(int index, int count);
		///<Summary>Swaps two template properties in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing template properties.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the template properties in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of template properties in the collection.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets or sets the template property at the specified position.</Summary>
		TemplateProperty this[int index]	{
			// Sorting with children set to true also reorders the nested ChildProperties
			// collections.
			get;
			set;
		}
		///<Summary>Returns the index of the specified template property.</Summary>
		int IndexOf(TemplateProperty property);
		///<Summary>Removes the specified template property.</Summary>
		void Remove(TemplateProperty property);
		///<Summary>Determines whether the specified template property exists in
		///the collection.</Summary>
		bool Contains(TemplateProperty property);
		///<Summary>Removes all existing template properties.</Summary>
		void Clear();
		/// <summary>
		/// Removes by position, while Remove matches by item.
		/// </summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of template properties in the collection.</Summary>
		int Count	{
			// Count covers only top-level properties. FindChild searches the descendants.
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
