/*
 * Declares the COM contract for an ordered list of StatisticsTenorValue items. It covers sorting,
 * XML and JSON conversion, array import and export, cloning, Find and index and range editing.
 * Enumeration is non-generic, so each item comes back as object and must be cast.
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
	/// EditorBrowsable Never hides the interface from IntelliSense, and the Guid is its COM
	/// identity, so changing it breaks registered clients.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("1419F3EE-DCC4-412E-882D-B4F78779D277")]
	public interface _StatisticsTenorValues
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		StatisticsTenorValue[] ToArray();
		
		/// <summary>
		/// The array is passed by ref, so the implementation may reassign the caller's variable.
		/// </summary>
		void FromArray(ref StatisticsTenorValue[] items);
		
		StatisticsTenorValues Clone();

		/// <summary>
		/// Omitted arguments give excludeId int.MinValue and ignoreCase true.
		/// </summary>
		StatisticsTenorValue Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(StatisticsTenorValue item);

        void AddRange(StatisticsTenorValues items);

		void Insert(int index, StatisticsTenorValue item);

        void InsertRange(int index, StatisticsTenorValues items);

        StatisticsTenorValues GetRange(int index, int count);

		/// <summary>
		/// Swap returns a bool for its result.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		StatisticsTenorValue this[int index] { get; set; }

        int IndexOf(StatisticsTenorValue item);
			   
        void Remove(StatisticsTenorValue item);
			   
		bool Contains(StatisticsTenorValue item);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
