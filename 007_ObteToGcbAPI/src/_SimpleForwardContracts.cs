/*
 * Declares the COM contract for an ordered list of SimpleForwardContract items. It covers sorting,
 * XML and JSON round trips, array import and export, cloning, Find, and index and range editing.
 * GetEnumerator is non-generic, so foreach over the COM interface yields object values that must
 * be cast to SimpleForwardContract.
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
	/// Hides the interface from IntelliSense, and the Guid pins the COM identity that registered
	/// callers use.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("6DF3BBCE-14D5-49CB-B892-D4CF1DA3B0C2")]
	public interface _SimpleForwardContracts
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		SimpleForwardContract[] ToArray();
		
		/// <summary>
		/// FromArray takes the array by ref, so the callee can assign a different array to the
		/// caller's variable.
		/// </summary>
		void FromArray(ref SimpleForwardContract[] contracts);
		
		SimpleForwardContracts Clone();

		/// <summary>
		/// When left out, excludeId is int.MinValue and ignoreCase is true.
		/// </summary>
		SimpleForwardContract Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(SimpleForwardContract contract);

        void AddRange(SimpleForwardContracts contracts);

		void Insert(int index, SimpleForwardContract contracts);

        void InsertRange(int index, SimpleForwardContracts contracts);

        SimpleForwardContracts GetRange(int index, int count);

		/// <summary>
		/// Swap returns a bool for its result.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		SimpleForwardContract this[int index] { get; set; }

        int IndexOf(SimpleForwardContract contract);
			   
        void Remove(SimpleForwardContract contract);
			   
		bool Contains(SimpleForwardContract contract);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
