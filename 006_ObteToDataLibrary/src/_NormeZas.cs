/*
 * Declares list operations over NormeZa items: sort, find by expression, URI listing, positional
 * add, insert, range, swap, reverse and remove, plus XML, JSON and array round-trips.
 * CompareNormeZa has the same shape as Comparison<NormeZa>, returning an int for two items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    public delegate int CompareNormeZa(NormeZa x, NormeZa y);
    
    [Guid("57864B3B-FE8E-4ACC-A619-2BFA6D8633D2")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _NormeZas
    {
        void Sort( SortByMethod sortBy = SortByMethod.Default );
        
        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        NormeZa[] ToArray();
        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's array reference.
        /// </summary>
        void FromArray( ref NormeZa[] normeZas );

        NormeZas Clone();
        NormeZa Find( object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
        StringCollection GetUris();

        void Add( NormeZa normeZa );
        void AddRange( NormeZas normeZas );

        void Insert( int index, NormeZa normeZa );
        void InsertRange( int index, NormeZas normeZas );

        NormeZas GetRange( int index, int count );

        bool Swap( int fromIndex, int toIndex );

        void RemoveRange( int index, int count );
        void Reverse();
        void ReverseRange( int index, int count );

        NormeZa this[int index]
        {
            get;
            set;
        }

        int IndexOf( NormeZa normeZa );
        void Remove( NormeZa normeZa );
        bool Contains( NormeZa normeZa );

        void Clear();

        void RemoveAt( int index );

        IEnumerator GetEnumerator();

        int Count { get; }
        /// <summary>
        /// ToString, GetHashCode and Equals are listed so they appear in the interface's member
        /// set; any class satisfies them with the public members it inherits from Object.
        /// </summary>
        String ToString();
        int GetHashCode();
        bool Equals( Object obj );
    };
}
