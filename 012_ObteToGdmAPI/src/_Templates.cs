namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: COLLECTION</Summary>
	[GuidAttribute("57BB73C7-12C6-408C-A16E-D0CDF61A4803")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Templates	{
		///<Summary>Sorts the templates using the specified sort method.</Summary>
		void Sort(SortByMethod sortBy, bool children);
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Converts the templates into an array.</Summary>
		Template[] ToArray();
		///<Summary>Loads templates from an array.</Summary>
		void FromArray(ref Template[] templates);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		Templates Clone();
		///<Summary>Searches for a template using the specified expression.</Summary>
		Template Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Searches for a child template using specified expression.</Summary>
		Template FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Searches for a property using specified expression.</Summary>
		TemplateProperty FindProperty(object expression, FindByMethod findBy, bool includeViews, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Searches for a view using specified expression.</Summary>
		TemplateView FindView(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		///<Summary>Gets the ids of all templates.</Summary>
		Int32Collection GetIds();
		///<Summary>Gets the uris of all templates.</Summary>
		StringCollection GetUris();
		///<Summary>Adds a new template.</Summary>
		void Add(Template template);
		///<Summary>Adds a series of new templates.</Summary>
		void AddRange(Templates templates);
		///<Summary>Inserts a new template at the specified position.</Summary>
		void Insert(int index, Template template);
		///<Summary>Inserts a series of new templates at the specified position.</Summary>
		void InsertRange(int index, Templates templates);
		///<Summary>Returns a range of existing templates.</Summary>
		Templates GetRange(int index, int count);
		///<Summary>Swaps two templates in the collection.</Summary>
		bool Swap(int fromIndex, int toIndex);
		///<Summary>Removes a range of existing templates.</Summary>
		void RemoveRange(int index, int count);
		///<Summary>Reverses all the templates in the collection.</Summary>
		void Reverse();
		///<Summary>Reverses a range of templates in the collection.</Summary>
		void ReverseRange(int index, int count);
		///<Summary>Gets or sets the template at the specified position.</Summary>
		Template this[int index]	{
			// The indexer takes a zero-based position. Templates may have nested children reached
			// through FindChild.
			get;
			set;
		}
		///<Summary>Returns the index of the specified template.</Summary>
		int IndexOf(Template template);
		///<Summary>Removes the specified template.</Summary>
		void Remove(Template template);
		///<Summary>Determines whether the specified template exists in the collection.</Summary>
		bool Contains(Template template);
		///<Summary>Removes all existing templates.</Summary>
		void Clear();
		///<Summary>Removes the template at the specified position.</Summary>
		void RemoveAt(int index);
		///<Summary>Returns an enumerator that iterates through a collection.</Summary>
		System.Collections.IEnumerator GetEnumerator();
		///<Summary>Gets the number of templates in the collection.</Summary>
		int Count	{
			// Count covers only top-level templates.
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
