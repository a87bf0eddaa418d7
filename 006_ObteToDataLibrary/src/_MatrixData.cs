/*
 * Declares the member set for a matrix value. It holds a NumericVector of values with column and
 * row names, a settable DataProperties bag, and read-only model, currency, unit and time-zone
 * metadata. Cells are addressed by a column index followed by a row index, both through the
 * indexer and through IndexOf. Text round-trips go through ToXml/FromXml and ToJson/FromJson, and
 * copies through Clone, CopyFrom and CopyTo, all typed on the concrete MatrixData class.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// The GUID is this interface's identity for COM interop; COM clients built against it stop
    /// matching if it changes.
    /// </summary>
    [Guid("16FDE578-EC3A-4484-A749-40536DCF8F84")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _MatrixData
    {
        string ToXml();
        void FromXml( string xml );

        string ToJson();
        void FromJson( string json );

        MatrixData Clone();
        void CopyFrom( MatrixData matrixData );
        void CopyTo( MatrixData matrixData );

        BaseType BaseType { get; }
        DataResultType ResultType { get; }
        AccessorType AccessorType { get; }

        Permission Permission { get; }
        string PermissionText { get; }

        bool HasPermission( Permission permission );

        bool ReadOnly { get; }
        string ModelUri { get; }
        string AliasUri { get; }
        string ModelName { get; }
        string ModelDescription { get; }
        string CurrencyProvider { get; }
        string Currency { get; }
        string Unit { get; }
        string TimeZone { get; }
        string ServerTimeZone { get; }
        string DisplayName { get; }

        DateTime OnDate { get; }
        DataProperties Properties { get; set; }
        NumericVector Values { get; set; }
        StringCollection ColumnNames { get; set; }
        StringCollection RowNames { get; set; }

        int Size { get; }
        int ColumnCount { get; }
        int RowCount { get; }
        bool HasData { get; }
        bool HasValues { get; }
        bool HasColumns { get; }
        bool HasRows { get; }
        bool HasProperties { get; }

        /// <summary>
        /// IndexOf takes the column first and then the row, the same order as the indexer, and
        /// returns a single int position.
        /// </summary>
        int IndexOf( int columnIndex, int rowIndex );

        Double this[int columnIndex, int rowIndex] { get; set; }

        object Tag { get; set; }

        bool IsComparable( MatrixData matrix );

        bool SequenceEquals( MatrixData matrix );

    }
}
