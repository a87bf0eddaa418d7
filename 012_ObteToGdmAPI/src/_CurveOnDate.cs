/*
 * Declares the contract for a curve's values on one date. It holds the date as a string, the
 * curve's URI, absolute and relative tenor labels as string collections, and numbers as a
 * DoubleCollection, with Has* flags and serialization. Unlike most records here, it has no Id, Uri
 * or Permission member.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("875B6B98-76B7-44FE-B011-9C0B67584138")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveOnDate {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveOnDate Clone();
        void CopyFrom(CurveOnDate item);
        void CopyTo(CurveOnDate item);
        string OnDate { get; set; }
        string CurveUri { get; set; }
        StringCollection AbsoluteTenors { get; set; }
        StringCollection RelativeTenors { get; set; }
        DoubleCollection Values { get; set; }
        bool HasAbsoluteTenors { get; }
        bool HasRelativeTenors { get; }
        bool HasValues { get; }
        object Tag { get; set; }
        string ToString();
    }
}
