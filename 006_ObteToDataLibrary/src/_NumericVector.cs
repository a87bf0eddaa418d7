/*
 * Declares a dense vector of doubles addressed only by integer position: SetValue, IndexOf and
 * GetIndexes all work with ints, unlike the DateTime-keyed series. It carries the same XML and
 * JSON round-trips and the Clone, CopyFrom and CopyTo members. It also offers append, prepend,
 * fill and overlay edits, plus model, currency, unit and permission metadata.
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
    
    [Guid("DCA132A5-A219-4EB3-B721-64EDA7CB772B")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _NumericVector
    {
        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        NumericVector Clone();
        /// <summary>
        /// The parameter is named series, but its type is NumericVector, so the argument must be a
        /// NumericVector.
        /// </summary>
        void CopyFrom( NumericVector series );
        void CopyTo( NumericVector series );

        void Append( double value );
        void AppendRange( ref double[] values );

        void Prepend( double value );
        void PrependRange( ref double[] values );

        void Fill( double value );
        void FillRange( int fromIndex, int toIndex, double value );
        /// <summary>
        /// The arguments come in Array.Copy order: source array, source index, destination index,
        /// length. values is by ref, so the callee may swap the caller's array reference.
        /// </summary>
        void Overlay( ref double[] values, int sourceIndex, int destinationIndex, int length );
        void SetValue( int index, double value );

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

        bool IsInfinity( double value );
        bool IsNaN( double value );
        bool IsMissing( double value );
        bool IsEmpty();
        bool IsValid();
        string TimeZone { get; }
        string ServerTimeZone { get; }
        string FullRangeUri { get; }
        string RequestedRangeUri { get; }
        string RangeUri { get; set; }
        RangeUri Range { get; }
        object Tag { get; set; }

        bool SequenceEquals( NumericVector vector );

        IEnumerator GetEnumerator();
        /// <summary>
        /// Double is the System.Double alias declared at the top, so this indexer reads and writes
        /// plain doubles.
        /// </summary>
        Double this[int index] { get; set; }

        bool Initialize( string rangeUri, ref double[] values );

        /// <summary>
        /// IndexOf maps an int index to an int position, and GetIndexes returns int[] to match.
        /// </summary>
        int IndexOf( int index );

        int[] GetIndexes();

        bool HasPermission( Permission permission );
    }
}
