/*
 * Declares the COM contract for an ordered list of ServiceItem entries. It supports sorting,
 * serialisation to and from XML and JSON, array conversion, cloning, Find and index-based editing.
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
	/// Hides the interface from IntelliSense, and its Guid is the COM identity that registered
	/// callers bind to.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("C20525B9-79B1-4443-AF06-E7BA0D1D10F9")]
	public interface _ServiceItems
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ServiceItem[] ToArray();
		
		void FromArray(ref ServiceItem[] items);
		
		ServiceItems Clone();

		/// <summary>
		/// Find has defaults of excludeId int.MinValue and ignoreCase true.
		/// </summary>
		ServiceItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(ServiceItem item);

        void AddRange(ServiceItems items);

		void Insert(int index, ServiceItem item);

        void InsertRange(int index, ServiceItems items);

        ServiceItems GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		ServiceItem this[int index] { get; set; }

        int IndexOf(ServiceItem item);
			   
        void Remove(ServiceItem item);
			   
		bool Contains(ServiceItem item);

		void Clear();
		
		void RemoveAt(int index);
		
        /// <summary>
        /// The non-generic IEnumerator yields each ServiceItem typed as object.
        /// </summary>
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
