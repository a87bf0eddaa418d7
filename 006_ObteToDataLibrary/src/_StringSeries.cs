/*
 * Declares a dense series of strings reachable by integer position through the indexer and by
 * DateTime through SetValue, IndexOf and GetIndexes. Initialize sets the values together with a
 * range string, and Data exposes them as a string[]. Null and Empty are separate string
 * properties; IsMissing tests one value, while IsEmpty takes no argument.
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
    
    [Guid("E8915AE9-9532-4945-9CDD-3C9C0F242526")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _StringSeries
    {
        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        StringSeries Clone();
        void CopyFrom( StringSeries series );
        void CopyTo( StringSeries series );

        /// <summary>
        /// Append and Prepend take only a value, with no DateTime, unlike the sparse series.
        /// </summary>
        void Append( string value );
        void AppendRange( ref string[] values );

        void Prepend( string value );
        void PrependRange( ref string[] values );

        void Fill( string value );
        void FillRange( int fromIndex, int toIndex, string value );
        /// <summary>
        /// The arguments follow Array.Copy order: source array, source index, destination index,
        /// length.
        /// </summary>
        void Overlay( ref string[] values, int sourceIndex, int destinationIndex, int length );
        void SetValue( DateTime index, string value );
        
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
        bool IsMissing( string value );
        bool IsEmpty();
        bool IsValid();
        string TimeZone { get; }
        string ServerTimeZone { get; }
        string FullRangeUri { get; }
        string RequestedRangeUri { get; }
        string RangeUri { get; set; }
        RangeUri Range { get; }
        object Tag { get; set; }

        bool SequenceEquals( StringSeries series );

        IEnumerator GetEnumerator();
        String this[int index] { get; set; }

        /// <summary>
        /// values is by ref, so the callee may replace the caller's array reference.
        /// </summary>
        bool Initialize( string rangeUri, ref string[] values );

        /// <summary>
        /// IndexOf maps a DateTime to an int position, and GetIndexes returns a DateTime[].
        /// </summary>
        int IndexOf( DateTime index );

        DateTime[] GetIndexes();

        bool HasPermission( Permission permission );
    }
}
