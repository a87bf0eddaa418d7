/*
 * Declares a dense series of doubles that can be reached two ways: by integer position through the
 * indexer, and by DateTime through SetValue, IndexOf and GetIndexes. Data exposes the values as a
 * double[], and Initialize sets them together with a range string. The Null, NaN and infinity
 * properties name the missing and special values, and IsMissing, IsNaN and IsInfinity test a given
 * value.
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
    
    /// <summary>
    /// Guid here is the alias to GuidAttribute declared inside the namespace, so within this
    /// namespace the name no longer means System.Guid.
    /// </summary>
    [Guid("95AC2B9F-F109-4C5D-BBAF-C1A6D069AA41")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _NumericSeries
    {
        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        NumericSeries Clone();
        void CopyFrom( NumericSeries series );
        void CopyTo( NumericSeries series );

        void Append( double value );
        void AppendRange( ref double[] values );

        void Prepend( double value );
        void PrependRange( ref double[] values );

        void Fill( double value );
        void FillRange( int fromIndex, int toIndex, double value );
        /// <summary>
        /// The arguments follow Array.Copy's order: source array, source index, destination index,
        /// length.
        /// </summary>
        void Overlay( ref double[] values, int sourceIndex, int destinationIndex, int length );
        void SetValue( DateTime index, double value );
        
        string CurrencyProvider { get; }
        string Currency { get; }
        string Unit { get; }

        /// <summary>
        /// A missing entry is held as a plain double, since Null is typed double; IsMissing takes
        /// such a value to test it.
        /// </summary>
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
        /// <summary>
        /// The string RangeUri is settable, while Range, FullRangeUri and RequestedRangeUri are
        /// read-only.
        /// </summary>
        string RangeUri { get; set; }
        RangeUri Range { get; }
        string FullRangeUri { get; }
        string RequestedRangeUri { get; }
        object Tag { get; set; }

        bool SequenceEquals( NumericSeries series );

        IEnumerator GetEnumerator();
        Double this[int index] { get; set; }

        bool Initialize( string rangeUri, ref double[] values );

        int IndexOf( DateTime index );

        DateTime[] GetIndexes();

        bool HasPermission( Permission permission );
    }
}
