/*
 * Exposes a list of ViewPropertyRow objects to COM callers. It has the same list members as the
 * other collection interfaces except that it has no GetIds or GetUris. Rows are added, inserted,
 * removed and reversed by position or range, serialized to XML, JSON or arrays, and found through
 * Find.
 */
using System;    
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using System.Collections;




namespace ObteTo.Gdm.API
{        
	[Guid("5CF0553F-A818-4321-9044-E5D3D2AE6238")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ViewPropertyRows
    {
        /// <summary>
        /// Without an argument, sorts with default(SortByMethod).
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        ViewPropertyRow[] ToArray();
        /// <summary>
        /// The rows array is passed by ref, so the callee may replace the caller's variable.
        /// </summary>
        void FromArray(ref ViewPropertyRow[] rows);

        ViewPropertyRows Clone();

        /// <summary>
        /// By default excludeId is int.MinValue and ignoreCase is true.
        /// </summary>
        ViewPropertyRow Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        void Add(ViewPropertyRow row);
        void AddRange(ViewPropertyRows rows);

        void Insert(int index, ViewPropertyRow row);
        void InsertRange(int index, ViewPropertyRows rows);

        ViewPropertyRows GetRange(int index, int count);

        /// <summary>
        /// Swap reports its result as a bool; the other positional edits return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();
        void ReverseRange(int index, int count);

        ViewPropertyRow this[int index] { get; set; }

        int IndexOf(ViewPropertyRow row);

        void Remove(ViewPropertyRow row);

        bool Contains(ViewPropertyRow row);

        void Clear();
        void RemoveAt(int index);

        /// <summary>
        /// Returns the non-generic IEnumerator, yielding each row as object.
        /// </summary>
        IEnumerator GetEnumerator();

        int Count { get; }

        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
    }
}
