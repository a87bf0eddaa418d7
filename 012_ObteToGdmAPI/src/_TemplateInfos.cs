namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("43D48250-0367-4DE3-BE67-B4CB477F85FE")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateInfos	{
		///<Summary>Sorts the template infos using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converst the template infos into an array.</Summary>
		TemplateInfo[] ToArray();
		///<Summary>Loads template infos from an array.</Summary>
		void FromArray(ref TemplateInfo[] templates);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateInfos Clone();
		///<Summary>Searches for a template info using specified expression.</Summary>
		TemplateInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all template infos.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all template infos.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new template info.</Summary>
		void Add(TemplateInfo template);
		///<Summary>Adds a series of new template infos.</Summary>
		void AddRange(TemplateInfos templates);
		///<Summary>Inserts a new template info at the specified position.</Summary>
		void Insert(int index, TemplateInfo template);
		///<Summary>Inserts a series of new template infos at the specified position.</Summary>
		void InsertRange(int index, TemplateInfos templates);
		///<Summary>Returns a range of existing template infos.</Summary>
		TemplateInfos GetRange(int index, int count);
		///<Summary>Swaps two template infos in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing template infos.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the template infos in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of template infos in the collection.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets or sets the template info at the specified position.</Summary>
		TemplateInfo this[int index]	{
			// The indexer takes a zero-based position. Out-of-range access follows the backing
			// list.
			get;
			set;
		}
		///<Summary>Returns the index of the specified template info.</Summary>
		int IndexOf(TemplateInfo template);
		///<Summary>Removes the specified template info.</Summary>
		void Remove(TemplateInfo template);
		///<Summary>Determines whether the specified template info exists in the collection.</Summary>
		bool Contains(TemplateInfo template);
		///<Summary>Removes all existing template infos.</Summary>
		void Clear();
		///<Summary>Removes the template info at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of template infos in the collection.</Summary>
		int Count	{
			// Count is the number of items held, not the size of the server result set.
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
