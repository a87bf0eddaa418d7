/*
 * Declares a sparse series of strings in which each value is paired with a DateTime index. The
 * pairs are held as the Indexes and Data arrays and supplied through Append, Prepend, SetValue or
 * Initialize. Sort, IndexOf and SetValue work with the DateTime indexes, while the indexer, Fill,
 * FillRange and Overlay work by integer position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    using Trace = System.Diagnostics.Trace;
    using Guid = System.Runtime.InteropServices.GuidAttribute;
     
    /// <summary>
    /// Guid is the namespace-level alias to GuidAttribute, and its value fixes the interface's COM
    /// identity.
    /// </summary>
    [Guid("4CD50903-E732-4495-8987-0ECEDCB4B52A")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _SparseStringSeries
    {
        void Sort();

        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        SparseStringSeries Clone();
        void CopyFrom( SparseStringSeries series );
        void CopyTo( SparseStringSeries series );

        int IndexOf( DateTime index );

        void Append( DateTime index, string value );
        void AppendRange( ref DateTime[] indexes, ref string[] values );

        void Prepend( DateTime index, string value );
        /// <summary>
        /// PrependRange, like AppendRange, takes the index and value arrays side by side, both by
        /// ref.
        /// </summary>
        void PrependRange( ref DateTime[] indexes, ref string[] values );

        void SetValue( DateTime index, string value );
        DateTime[] Indexes { get; set; }
        bool HasIndexes { get; }

        /// <summary>
        /// Null and Empty are separate string properties; IsMissing takes a single string to test.
        /// </summary>
        string Null { get; }
        string Empty { get; }

        int Size { get; }
        string[] Data { get; set; }

        BaseType BaseType { get; }
        DataResultType ResultType { get; }
        AccessorType AccessorType { get; }

        bool IsSeries { get; }
        bool IsVector { get; }

        DataProperties Properties { get; set; }
        bool HasProperties { get; }
        Permission Permission { get; }
        String PermissionText { get; }
        bool ReadOnly { get; }
        string ModelUri { get; }
        string AliasUri { get; }
        string ModelName { get; }
        string ModelDescription { get; }
        string DisplayName { get; }
        bool IsValid();
        string TimeZone { get; }
        string ServerTimeZone { get; }
        string FullRangeUri { get; }
        string RequestedRangeUri { get; }
        string RangeUri { get; set; }
        RangeUri Range { get; }
        object Tag { get; set; }

        bool SequenceEquals( SparseStringSeries series );

        bool Initialize( ref DateTime[] indexes, ref string[] values );

        /// <summary>
        /// String is System.String, the same type as the string used in the other members.
        /// </summary>
        void Fill( String value );
        void FillRange( int fromIndex, int toIndex, string value );
        void Overlay( ref string[] values, int sourceIndex, int destinationIndex, int length );
        bool IsMissing( string value );
        bool IsEmpty();

        IEnumerator GetEnumerator();

        String this[int index] { get; set; }
         
        bool HasPermission( Permission permission );
    }
}
