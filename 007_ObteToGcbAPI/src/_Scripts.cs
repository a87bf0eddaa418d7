/*
 * Declares the COM contract for an ordered list of full Script items. Its members match the
 * ScriptInfos list: sorting, serialisation, array import and export, cloning, Find, GetIds,
 * GetUris and index-based editing.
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
	/// The fixed Guid is the interface's COM identity, and EditorBrowsable Never keeps the
	/// interface out of IntelliSense.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("2CFEDDA7-25F5-46A5-84E5-D2C9905C5993")]
	public interface _Scripts
	{
		void Sort(SortByMethod sortBy = default(SortByMethod));
		
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		Script[] ToArray();
		
		/// <summary>
		/// FromArray takes its array by ref, so the caller's variable can be reassigned by the
		/// implementation.
		/// </summary>
		void FromArray(ref Script[] scripts);
		
		Scripts Clone();

		/// <summary>
		/// Omitted arguments default to excludeId int.MinValue and ignoreCase true.
		/// </summary>
		Script Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(Script script);

        void AddRange(Scripts script);

		void Insert(int index, Script script);

        void InsertRange(int index, Scripts scripts);

        Scripts GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		Script this[int index] { get; set; }

        int IndexOf(Script script);
			   
        void Remove(Script script);
			   
		bool Contains(Script script);

		void Clear();
		
		void RemoveAt(int index);
		
        IEnumerator GetEnumerator();

        int Count { get; }

		string ToString();
		
		int GetHashCode();
		
		bool Equals(object obj);
	}
}
