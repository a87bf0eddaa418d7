namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("981AE6A7-D1CF-4BAF-B137-F64FEA952455")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateViews	{
		///<Summary>Sorts the template views using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the template views into an array.</Summary>
		TemplateView[] ToArray();
		///<Summary>Loads template views from an array.</Summary>
		void FromArray(ref TemplateView[] views);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateViews Clone();
		///<Summary>Searches for a template view using specified expression.</Summary>
		TemplateView Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Searches for a template view using specified expression.</Summary>
		TemplateProperty FindProperty(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all template views.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all template views.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new template view.</Summary>
		void Add(TemplateView view);
		///<Summary>Adds a series of new template views.</Summary>
		void AddRange(TemplateViews views);
		///<Summary>Inserts a new template view at the specified position.</Summary>
		void Insert(int index, TemplateView view);
		///<Summary>Inserts a series of new template views at the specified position.</Summary>
		void InsertRange(int index, TemplateViews views);
		///<Summary>Returns a range of existing template views.</Summary>
		TemplateViews GetRange(int index, int count);
		///<Summary>Swaps two template views in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing template views.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the template views in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of template views in the collection.</Summary>
		void ReverseRange(int index, int count);
		/// <summary>
		/// Gets or sets the template view at the specified position.
		///</summary>
		TemplateView this[int index]	{
			// The indexer takes a zero-based position into the view list.
			get;
			set;
		}
		///<Summary>Returns the index of the specified template view.</Summary>
		int IndexOf(TemplateView view);
		///<Summary>Removes the specified template view.</Summary>
		void Remove(TemplateView view);
		///<Summary>Determines whether the specified template view exists in the
		///collection.</Summary>
		bool Contains(TemplateView view);
		///<Summary>Removes all existing template views.</Summary>
		void Clear();
		///<Summary>Removes the template view at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of template views in the collection.</Summary>
		int Count	{
			// Count is the number of views held locally.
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
