/*
 * Declares a container that can hold several typed payloads: dense series and vectors of numbers,
 * strings, dates and booleans; curve, matrix, aggregated-curve and structured data; and sparse
 * series. Is* flags report the kind, and Has* flags sit beside the optional status, status-info,
 * identity, exception and property members. Payloads are either assigned through their setters or
 * built by the Initialize* methods from raw arrays. It also carries model, currency, unit,
 * time-zone and permission metadata, along with XML, JSON and copy members like those on the
 * individual data types.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Xml.Schema;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Changing this GUID breaks COM clients bound to the interface by its identifier.
    /// EditorBrowsable Never hides the interface from IntelliSense listings for code that
    /// references the assembly, though it stays callable.
    /// </summary>
    [Guid("6163B639-2213-4B08-8BC8-8BF4F4462CFE")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _NormeZa
    {
        string ToXml();
        void FromXml( string xml );
        
        string ToJson();
        void FromJson( string json );
 
        /// <summary>
        /// Returns a NormeZa, not this interface, so COM callers get the concrete class back.
        /// </summary>
        NormeZa Clone();
        void CopyFrom( NormeZa normeZa );
        void CopyTo( NormeZa normeZa );

        bool HasPermission( Permission permission );

        BaseType BaseType { get; }
        DataResultType ResultType { get; }
        AccessorType AccessorType { get; }

        Permission Permission { get; }
        String PermissionText { get; }
        bool ReadOnly { get; }
        string ModelUri { get; }
        string AliasUri { get; }
        string ModelName { get; }
        string ModelDescription { get; }
        string CurrencyProvider { get; }
        string Currency { get; }
        string Unit { get; }
        string TimeZone { get; }
        string FullRangeUri { get; }
        string RequestedRangeUri { get; }
        string ServerTimeZone { get; }
        string DisplayName { get; }
        bool IsSeries { get; }
        bool IsVector { get; }
        bool IsCurve { get; }
        bool IsMatrix { get; }
        bool IsStructure { get; }
        bool IsAggregatedCurve { get; }        
        bool IsProfile { get; }        
        bool IsSparse { get; }

        NumericSeries NumericSeries { get; set; }
        StringSeries StringSeries { get; set; }
        DateSeries DateSeries { get; set; }
        BooleanSeries BooleanSeries { get; set; }
        NumericVector NumericVector { get; set; }
        StringVector StringVector { get; set; }
        DateVector DateVector { get; set; }
        BooleanVector BooleanVector { get; set; }
        CurveData CurveData { get; set; }
        MatrixData MatrixData { get; set; }
        AggregatedCurveData AggregatedCurveData { get; set; }
        StructuredSeries StructuredSeries { get; set; }
        SparseNumericSeries SparseNumericSeries { get; set; }
        SparseStringSeries SparseStringSeries { get; set; }
        SparseDateSeries SparseDateSeries { get; set; }
        SparseBooleanSeries SparseBooleanSeries { get; set; }
        /// <summary>
        /// Statuses and StatusInfos name their types with the full ObteTo.DataLibrary namespace, so
        /// they bind to this library's NumericSeries and StringSeries whatever the using directives
        /// bring in.
        /// </summary>
        ObteTo.DataLibrary.NumericSeries Statuses { get; set; }
        bool HasStatuses { get; }
        ObteTo.DataLibrary.StringSeries StatusInfos { get; set; }
        bool HasStatusInfos { get; }
        SparseNumericSeries SparseStatuses { get; set; }
        bool HasSparseStatuses { get; }
        SparseStringSeries SparseStatusInfos { get; set; }
        bool HasSparseStatusInfos { get; }
        ObteTo.DataLibrary.DataProperties Identities { get; set; }
        bool HasIdentities { get; }
        string Exception { get; set; }
        bool HasException { get; }
        object Tag { get; set; }
        /// <summary>
        /// RangeUri returns the range as a string, while Range below returns it as the RangeUri
        /// type.
        /// </summary>
        string RangeUri { get; }
        bool IsComparable( NormeZa normeZa );
        int Size { get; }
        RangeUri Range { get; }
        bool SequenceEquals( NormeZa normeZa );

        /// <summary>
        /// The structured payload is built from a StructureDefinition alone, with no range string
        /// or value arrays.
        /// </summary>
        bool InitializeStructuredSeries( StructureDefinition definition );

        /// <summary>
        /// Sparse payloads take parallel arrays of DateTime indexes and values and no range string.
        /// Both arrays are passed by ref, so the callee may replace either of the caller's array
        /// references.
        /// </summary>
        bool InitializeSparseNumericSeries( ref DateTime[] indexes, ref double[] values );
        bool InitializeSparseStringSeries( ref DateTime[] indexes, ref string[] values );
        bool InitializeSparseDateSeries( ref DateTime[] indexes, ref DateTime[] values );
        bool InitializeSparseBooleanSeries( ref DateTime[] indexes, ref bool[] values );

        /// <summary>
        /// Dense vectors and series take a range string plus one value array instead of explicit
        /// indexes.
        /// </summary>
        bool InitializeBooleanVector( string rangeUri, ref bool[] values );
        bool InitializeDateVector( string rangeUri, ref DateTime[] values );
        bool InitializeStringVector( string rangeUri, ref string[] values );
        bool InitializeNumericVector( string rangeUri, ref double[] values );

        bool InitializeBooleanSeries( string rangeUri, ref bool[] values );
        bool InitializeDateSeries( string rangeUri, ref DateTime[] values );
        bool InitializeStringSeries( string rangeUri, ref string[] values );
        bool InitializeNumericSeries( string rangeUri, ref double[] values );

        DataProperties Properties { get; }
        bool HasProperties { get; }
    }
}
