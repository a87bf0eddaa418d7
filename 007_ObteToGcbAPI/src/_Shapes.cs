/*
 * Declares the COM contract for an ordered list of Shape items. It covers sorting, XML and JSON
 * conversion, array import and export, cloning, Find, a URI listing and index-based editing.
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
	/// EditorBrowsable Never keeps the interface out of IntelliSense, and the Guid is the identity
	/// COM clients bind to.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("A68C765D-BA71-4297-9F06-4AE1EBFBC8DD")]
	public interface _Shapes
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		Shape[] ToArray();
		
		void FromArray(ref Shape[] shapes);
		
		Shapes Clone();

		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true.
		/// </summary>
		Shape Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		StringCollection GetUris();

		void Add(Shape shape);

        void AddRange(Shapes shapes);

		void Insert(int index, Shape shape);

        void InsertRange(int index, Shapes shapes);

        Shapes GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		Shape this[int index] { get; set; }

        int IndexOf(Shape shape);
			   
        void Remove(Shape shape);
			   
		bool Contains(Shape shape);

		void Clear();
		
		void RemoveAt(int index);
		
        /// <summary>
        /// Enumeration is non-generic, so each Shape comes back typed as object.
        /// </summary>
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
