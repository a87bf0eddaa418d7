/*
 * Declares the contract for a curve matrix: optional column and row headers, a flat double array
 * of data, and a Curves collection. Each of these is paired with a read-only Has flag, alongside
 * XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("894FF8B7-B5B7-4E07-B78F-131986297316")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveMatrix
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveMatrix Clone();
        void CopyFrom(CurveMatrix matrix);
        void CopyTo(CurveMatrix matrix);
        StringCollection ColumnHeaders { get; set; }
        /// <summary>
        /// HasColumnHeaders and the other Has members are getters only, so their values come from
        /// the implementation and cannot be set through this interface.
        /// </summary>
        bool HasColumnHeaders { get; }
        StringCollection RowHeaders { get; set; }
        bool HasRowHeaders { get; }
        /// <summary>
        /// Data is a one-dimensional array, so this interface itself expresses no row or column
        /// shape for the values.
        /// </summary>
        double[] Data { get; set; }
        bool HasData { get; }
        object Tag { get; set; }
        bool HasCurves { get; }
        Curves Curves { get; set; }
    }
}
