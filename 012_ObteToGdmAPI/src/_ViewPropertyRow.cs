/*
 * Exposes one table row to COM callers as an array of strings addressed by index. Typed getters
 * and setters read or write a cell as a double, int, bool or DateTime, and IsEmpty tests a cell.
 * The row also carries an Id, a ModelId, a ModelUri and a DropRow flag, and can be serialized or
 * exported to System.Data types.
 */
using System;  
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Data;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using System.Collections;



namespace ObteTo.Gdm.API
{
    [Guid("A8A0EBE5-C09A-495D-BACA-5B341D22DA37")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ViewPropertyRow
    {
        /// <summary>
        /// DataTable and DataSet come from System.Data.
        /// </summary>
        DataTable ToDataTable();
        DataSet ToDataSet();

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        ViewPropertyRow Clone();

        void CopyFrom(ViewPropertyRow row);
        void CopyTo(ViewPropertyRow row);

        int Id { get; set; }
        int ModelId { get; set; }
        /// <summary>
        /// Values is the raw string storage. The indexer and the typed accessors below each take an
        /// int index into the row's cells.
        /// </summary>
        string[] Values { get; set; }
        bool DropRow { get; set; }
        string ModelUri { get; set; }

        object Tag { get; set; }

        bool HasValues { get; }
        int ValueCount { get; }

        string this[int index] { get; set; }

        IEnumerator GetEnumerator();

        /// <summary>
        /// Each pair reads or writes the cell at index through a typed value rather than its
        /// string.
        /// </summary>
        double GetValueAsDouble(int index);
        void SetValueAsDouble(int index, double value);

        int GetValueAsInteger(int index);
        void SetValueAsInteger(int index, int value);

        bool GetValueAsBoolean(int index);
        void SetValueAsBoolean(int index, bool value);

        DateTime GetValueAsDateTime(int index);
        void SetValueAsDateTime(int index, DateTime value);

        /// <summary>
        /// Takes an index, so emptiness is tested per cell; HasValues tests the row as a whole.
        /// </summary>
        bool IsEmpty(int index);
    }
}
