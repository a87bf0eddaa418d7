/*
 * Declares the COM contract for an ordered list of ShapeDefinition items. It covers sorting, XML
 * and JSON round trips, array import and export, cloning, Find and index and range editing. GetIds
 * returns an Int32Collection and GetUris a StringCollection, so callers get typed lists rather
 * than the items.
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
	/// The fixed Guid is the COM interface identity, and EditorBrowsable Never hides it from
	/// IntelliSense.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("425C26E1-3D6D-4DB6-8DD6-6A2BE14A1C23")]
	public interface _ShapeDefinitions
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ShapeDefinition[] ToArray();
		
		/// <summary>
		/// The ref parameter lets the implementation replace the array the caller's variable points
		/// to.
		/// </summary>
		void FromArray(ref ShapeDefinition[] definitions);
		
		ShapeDefinitions Clone();

		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true when not supplied.
		/// </summary>
		ShapeDefinition Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(ShapeDefinition definition);

        void AddRange(ShapeDefinitions definition);

		void Insert(int index, ShapeDefinition definition);

        void InsertRange(int index, ShapeDefinitions definitions);

        ShapeDefinitions GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		ShapeDefinition this[int index] { get; set; }

        int IndexOf(ShapeDefinition definition);
			   
        void Remove(ShapeDefinition definition);
			   
		bool Contains(ShapeDefinition definition);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
