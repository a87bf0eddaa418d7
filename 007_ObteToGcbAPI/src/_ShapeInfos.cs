/*
 * Declares the COM contract for an ordered list of ShapeInfo items. It covers sorting,
 * serialisation, array conversion, cloning, Find and index and range editing. It offers GetUris
 * but, unlike ShapeDefinitions, no GetIds.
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
	/// Hides the interface from IntelliSense and fixes its COM identity through the Guid.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("65D3BF73-05A8-4341-B4FE-09EAA614C5AB")]
	public interface _ShapeInfos
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ShapeInfo[] ToArray();
		
		/// <summary>
		/// Passed by ref, so the implementation can reassign the caller's array variable.
		/// </summary>
		void FromArray(ref ShapeInfo[] shapes);
		
		ShapeInfos Clone();

		/// <summary>
		/// Two-argument calls get excludeId int.MinValue and ignoreCase true.
		/// </summary>
		ShapeInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		StringCollection GetUris();

		void Add(ShapeInfo shape);

        void AddRange(ShapeInfos shapes);

		void Insert(int index, ShapeInfo shape);

        void InsertRange(int index, ShapeInfos shapes);

        ShapeInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		ShapeInfo this[int index] { get; set; }

        int IndexOf(ShapeInfo shape);
			   
        void Remove(ShapeInfo shape);
			   
		bool Contains(ShapeInfo shape);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
