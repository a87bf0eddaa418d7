/*
 * Declares the COM contract for an ordered list of ScriptInfo items. It covers sorting, XML and
 * JSON round trips, array and clone conversion, Find, id and URI listings, and index and range
 * editing. Enumeration through GetEnumerator is non-generic, so each item comes back typed as
 * object.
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
	/// Hides the interface from IntelliSense and fixes its COM interface identity through the Guid.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("C2EC9B6D-D7B9-4D36-B2EB-689AA5F3A2B2")]
	public interface _ScriptInfos
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ScriptInfo[] ToArray();
		
		/// <summary>
		/// Because the array is passed by ref, the implementation may assign a different array to
		/// the caller's variable.
		/// </summary>
		void FromArray(ref ScriptInfo[] scripts);
		
		ScriptInfos Clone();

		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true when the caller leaves them
		/// out.
		/// </summary>
		ScriptInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(ScriptInfo script);

        void AddRange(ScriptInfos script);

		void Insert(int index, ScriptInfo script);

        void InsertRange(int index, ScriptInfos scripts);

        ScriptInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		ScriptInfo this[int index] { get; set; }

        int IndexOf(ScriptInfo script);
			   
        void Remove(ScriptInfo script);
			   
		bool Contains(ScriptInfo script);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
