/*
 * Declares the contract that COM clients use to work with an ordered list of RulePackage items. It
 * covers XML and JSON round trips, array import and export, cloning, and lookup by expression. It
 * also lists ids and URIs and edits the list by index and range. Only the members declared here
 * are callable through this interface, so adding or removing one changes what those clients can
 * reach.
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
	/// EditorBrowsable Never hides the interface from IntelliSense. The fixed Guid is the COM
	/// interface identity, so editing it or reordering members breaks registered clients.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("9800DEE7-C67B-46F8-A67D-7904DD99C9B2")]
	public interface _RulePackages
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		RulePackage[] ToArray();
		
		void FromArray(ref RulePackage[] packages);
		
		RulePackages Clone();

		RulePackage Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(RulePackage package);

        void AddRange(RulePackages packages);

		void Insert(int index, RulePackage package);

        void InsertRange(int index, RulePackages packages);

        RulePackages GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		RulePackage this[int index] { get; set; }

        int IndexOf(RulePackage package);
			   
        void Remove(RulePackage package);
			   
		bool Contains(RulePackage package);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
