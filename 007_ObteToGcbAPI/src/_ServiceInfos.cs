/*
 * Declares the COM contract for an ordered list of ServiceInfo items. It covers sorting, XML and
 * JSON conversion, array import and export, cloning, Find, and index and range editing. It has no
 * id or URI listing.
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
	/// EditorBrowsable Never hides the interface in IntelliSense, and the Guid pins its COM
	/// identity for registered clients.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("13285E41-5332-46AC-83F2-CEB26E212776")]
	public interface _ServiceInfos
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ServiceInfo[] ToArray();
		
		void FromArray(ref ServiceInfo[] infos);
		
		ServiceInfos Clone();

		/// <summary>
		/// When only expression and findBy are passed, excludeId is int.MinValue and ignoreCase is
		/// true.
		/// </summary>
		ServiceInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(ServiceInfo info);

        void AddRange(ServiceInfos infos);

		void Insert(int index, ServiceInfo info);

        void InsertRange(int index, ServiceInfos infos);

        ServiceInfos GetRange(int index, int count);

		/// <summary>
		/// Swap reports its outcome as a bool rather than through a void return.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		ServiceInfo this[int index] { get; set; }

        int IndexOf(ServiceInfo info);
			   
        void Remove(ServiceInfo info);
			   
		bool Contains(ServiceInfo info);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
