/*
 * Declares the COM contract for an ordered list of SimpleProperty entries reached by name. Beyond
 * the list members shared with the other collections, it adds typed getters and setters that take
 * a property name. Values can be read and written as double, integer, DateTime, boolean or raw
 * string without the caller touching the entry first.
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
	/// The Guid fixes the COM interface identity, and EditorBrowsable Never hides the interface
	/// from IntelliSense.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("A9CE7172-A10B-4B56-85D0-7DA25000582E")]
	public interface _SimpleProperties
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		SimpleProperty[] ToArray();
		
		void FromArray(ref SimpleProperty[] items);
		
		SimpleProperties Clone();

		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true.
		/// </summary>
		SimpleProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();


        #region "GetValueAs"

		/// <summary>
		/// Each typed getter takes only a name and has no ignoreCase parameter, unlike GetValue
		/// below.
		/// </summary>
		double GetValueAsDouble(string name);

		int GetValueAsInteger(string name);

		DateTime GetValueAsDateTime(string name);

		bool GetValueAsBoolean(string name);

        /// <summary>
        /// GetValue returns a string and matches case-insensitively by default, because ignoreCase
        /// defaults to true.
        /// </summary>
        string GetValue(string name, bool ignoreCase = true);

        #endregion



		#region "SetValueAs"

        /// <summary>
        /// Every setter returns a SimpleProperty rather than void, so the caller gets an entry back
        /// after each write.
        /// </summary>
        SimpleProperty SetValue(string name, string value);

        SimpleProperty SetValueAsDateTime(string name, DateTime value);

        SimpleProperty SetValueAsInteger(string name, int value);

        SimpleProperty SetValueAsDouble(string name, double value);

        SimpleProperty SetValueAsBoolean(string name, bool value);

        #endregion



		#region "Add/Insert/Range/Remove"

        void Add(SimpleProperty item);

        void AddRange(SimpleProperties items);

        void Insert(int index, SimpleProperty item);

        void InsertRange(int index, SimpleProperties items);

        SimpleProperties GetRange(int index, int count);

		/// <summary>
		/// Swap returns a bool for its result.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		SimpleProperty this[int index] { get; set; }

        int IndexOf(SimpleProperty item);
			   
        void Remove(SimpleProperty item);
			   
		bool Contains(SimpleProperty item);

		void Clear();
		
		void RemoveAt(int index);

		#endregion



        
		IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
