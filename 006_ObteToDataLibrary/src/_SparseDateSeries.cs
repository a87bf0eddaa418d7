/*
 * Declares a sparse series whose values are themselves DateTime, each paired with a DateTime
 * index. Because indexes and values are both DateTime, argument order alone decides which is
 * which. Entries come in through Append, Prepend, SetValue and Initialize, are ordered by Sort,
 * located by IndexOf, and read by integer position through the indexer.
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
    /// EditorBrowsable Never keeps the interface out of IntelliSense listings for code that
    /// references the assembly, though it stays callable.
    /// </summary>
    [Guid("39662117-96C2-4168-872A-3C7449224678")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _SparseDateSeries
    {
        void Sort();

        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        SparseDateSeries Clone();
        void CopyFrom( SparseDateSeries series );
        void CopyTo( SparseDateSeries series );

        int IndexOf( DateTime index );

        /// <summary>
        /// The first DateTime is the index and the second the value; swapping them still compiles.
        /// </summary>
        void Append( DateTime index, DateTime value );
        void AppendRange( ref DateTime[] indexes, ref DateTime[] values );

        void Prepend( DateTime index, DateTime value );
        void PrependRange( ref DateTime[] indexes, ref DateTime[] values );

        void SetValue( DateTime index, DateTime value );
        DateTime[] Indexes { get; set; }
        bool HasIndexes { get; }
        /// <summary>
        /// Null, MaxValue and MinValue are DateTime values read from the instance; IsMissing tests
        /// a single DateTime.
        /// </summary>
        DateTime Null { get; }
        DateTime MaxValue { get; }
        DateTime MinValue { get; }
        int Size { get; }
        DateTime[] Data { get; set; }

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

        bool SequenceEquals( SparseDateSeries series );

        /// <summary>
        /// Both arrays are DateTime[] and passed by ref; the first is the index array and the
        /// second the values.
        /// </summary>
        bool Initialize( ref DateTime[] indexes, ref DateTime[] values );

        void Fill( DateTime value );
        /// <summary>
        /// fromIndex and toIndex are integer positions, not DateTime indexes.
        /// </summary>
        void FillRange( int fromIndex, int toIndex, DateTime value );
        void Overlay( ref DateTime[] values, int sourceIndex, int destinationIndex, int length );
        bool IsMissing( DateTime value );

        bool IsEmpty();

        IEnumerator GetEnumerator();
        DateTime this[int index] { get; set; }
         
        bool HasPermission( Permission permission );
    }
}
