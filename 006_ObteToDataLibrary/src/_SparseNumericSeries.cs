/*
 * Declares a sparse series of doubles in which each value is paired with a DateTime index, kept as
 * the Indexes and Data arrays. Entries are added through Append, Prepend, SetValue and Initialize,
 * ordered by Sort and located by IndexOf. The indexer and the Fill, FillRange and Overlay edits
 * work on integer positions. Null, NaN and the infinity properties name the missing and special
 * values, with matching tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Double = System.Double;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    using Trace = System.Diagnostics.Trace;
    using Guid = System.Runtime.InteropServices.GuidAttribute;
    
    [Guid("5175B968-C701-46C4-B6A0-F64DC5208DFF")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _SparseNumericSeries
    {
        void Sort();

        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        SparseNumericSeries Clone();
        void CopyFrom( SparseNumericSeries series );
        void CopyTo( SparseNumericSeries series );
        
        int IndexOf( DateTime index );

        /// <summary>
        /// Append and Prepend take a DateTime index with each value; Sort takes no arguments.
        /// </summary>
        void Append( DateTime index, double value );
        void AppendRange( ref DateTime[] indexes, ref double[] values );

        void Prepend( DateTime index, double value );
        void PrependRange( ref DateTime[] indexes, ref double[] values );

        void SetValue( DateTime index, double value );
        /// <summary>
        /// Indexes and Data each have their own setter, so one can be replaced without the other.
        /// </summary>
        DateTime[] Indexes { get; set; }
        bool HasIndexes { get; }
        /// <summary>
        /// Currency provider, currency and unit are read-only strings on the series as a whole, not
        /// on each value.
        /// </summary>
        string CurrencyProvider { get; }
        string Currency { get; }
        string Unit { get; }

        double Null { get; }
        double PositiveInfinity { get; }
        double NegativeInfinity { get; }
        double NaN { get; }

        int Size { get; }
        double[] Data { get; set; }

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

        bool SequenceEquals( SparseNumericSeries series );

        bool Initialize( ref DateTime[] indexes, ref double[] values );

        void Fill( double value );
        void FillRange( int fromIndex, int toIndex, double value );
        /// <summary>
        /// Overlay's arguments follow Array.Copy order, and its positions are integers, not
        /// DateTime indexes.
        /// </summary>
        void Overlay( ref double[] values, int sourceIndex, int destinationIndex, int length );
        bool IsInfinity( double value );
        bool IsNaN( double value );
        bool IsMissing( double value );

        bool IsEmpty();

        IEnumerator GetEnumerator();
        /// <summary>
        /// Double here is the System.Double alias from the top of the file.
        /// </summary>
        Double this[int index] { get; set; }

        bool HasPermission( Permission permission );
    }
}
