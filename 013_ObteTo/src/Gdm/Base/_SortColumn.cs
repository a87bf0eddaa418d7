/*
 * Declares the contract for one sort column: id, name, alias, enabled flag, separate settable
 * Ascending and Descending flags, and a get-only DisplayName.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for SortColumn
    /// </summary>
    [Guid("ECA16CE7-782B-466E-A4AB-5AD1334D0195")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _SortColumn
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        SortColumn Clone();
        void CopyFrom(SortColumn column);
        void CopyTo(SortColumn column);
        int Id { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Ascending and Descending are both settable bools in this contract.
        /// </summary>
        bool Ascending { get; set; }
        bool Descending { get; set; }
        string AliasName { get; set; }
        bool Enabled { get; set; }
        string DisplayName { get; }
        object Tag { get; set; }

    }
}
