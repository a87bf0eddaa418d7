/*
 * Declares a sparse boolean series in which each value is paired with a DateTime index. The pairs
 * arrive through Append, Prepend, SetValue or Initialize, and the Indexes and Data arrays expose
 * them side by side. Sort takes no key, and IndexOf finds a position by DateTime, while the
 * indexer reads and writes by integer position.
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
    
    [Guid("1D60DF50-E3CA-4FB7-B340-B2EC59A6BB21")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _SparseBooleanSeries
    {
        void Sort();

        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        SparseBooleanSeries Clone();
        void CopyFrom( SparseBooleanSeries series );
        void CopyTo( SparseBooleanSeries series );
 
        int IndexOf(DateTime index);

        void Append( DateTime index, bool value );
        /// <summary>
        /// Indexes and values come as two arrays side by side, both by ref.
        /// </summary>
        void AppendRange( ref DateTime[] indexes, ref bool[] values );

        void Prepend( DateTime index, bool value );
        void PrependRange( ref DateTime[] indexes, ref bool[] values );

        void SetValue( DateTime index, bool value );
        /// <summary>
        /// Indexes has its own setter apart from Data, so the index array can be replaced without
        /// touching the values.
        /// </summary>
        DateTime[] Indexes { get; set; }
        bool HasIndexes { get; }
        
        /// <summary>
        /// Null is a bool, so a missing entry has the same type as a real one; IsMissing takes a
        /// bool to test it.
        /// </summary>
        bool Null { get; }
        string FalseString { get; }
        string TrueString { get; }

        int Size { get; }
        bool[] Data { get; set; }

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

        bool SequenceEquals( SparseBooleanSeries series );

        bool Initialize( ref DateTime[] indexes, ref bool[] values );

        void Fill(bool value );
        /// <summary>
        /// FillRange and Overlay work on integer positions, not on DateTime indexes.
        /// </summary>
        void FillRange( int fromIndex, int toIndex, bool value );
        void Overlay( ref bool[] values, int sourceIndex, int destinationIndex, int length );
        bool IsMissing( bool value );
        bool IsEmpty();

        IEnumerator GetEnumerator();
        /// <summary>
        /// Boolean is System.Boolean, the same type as the bool used elsewhere in this interface.
        /// </summary>
        Boolean this[int index] { get; set; }

        bool HasPermission( Permission permission );
    }
}
