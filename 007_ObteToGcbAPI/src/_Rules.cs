/*
 * Declares the COM contract for an ordered list of Rule items. It offers serialisation, array
 * conversion, cloning, Find and index-based editing. Unlike the package, script and
 * shape-definition lists, it has no GetIds or GetUris member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Web.Services;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// The attributes hide the interface from IntelliSense and pin its COM identity. Changing the
	/// Guid breaks clients bound to it.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("232D0153-6B2C-4DCB-BC45-524F15273B26")]
	public interface _Rules
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		Rule[] ToArray();
		
		void FromArray(ref Rule[] rules);
		
		Rules Clone();

		/// <summary>
		/// A call that passes only expression and findBy gets excludeId int.MinValue and ignoreCase
		/// true.
		/// </summary>
		Rule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(Rule rule);

        void AddRange(Rules rules);

		void Insert(int index, Rule rule);

        void InsertRange(int index, Rules rules);

        Rules GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		Rule this[int index] { get; set; }

        int IndexOf(Rule rule);
			   
        void Remove(Rule rule);
			   
		bool Contains(Rule rule);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
