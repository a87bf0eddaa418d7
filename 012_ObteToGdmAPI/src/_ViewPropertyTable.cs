/*
 * Exposes to COM callers a table whose columns are a ModelPropertyValues and whose rows are a
 * ViewPropertyRows. Rows can be added, removed or cleared, a cell can be read by column and row,
 * and the table can be serialized, cloned and copied.
 */
using System;  
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;




namespace ObteTo.Gdm.API
{
	[Guid("9FF1D8AD-DFBC-4F7B-BAB4-6AD8E04CAC71")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ViewPropertyTable 
	{
		/// <summary>
		/// Takes no argument, unlike the Sort methods on the list interfaces, which take a
		/// SortByMethod.
		/// </summary>
		void Sort();

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        ViewPropertyTable Clone();
        void CopyFrom(ViewPropertyTable table);
        void CopyTo(ViewPropertyTable table);

        int Id { get; set; }
        string Name { get; set; }

        ModelPropertyValues Columns { get; set; }
        ViewPropertyRows Rows { get; set; }

        bool HasValues { get; }
        bool HasColumns { get; }
        int ColumnCount { get; }
        bool HasRows { get; }
        int RowCount { get; }

        object Tag { get; set; }
        int NewIndex { get; }

        /// <summary>
        /// AddRow returns the row it adds, so the caller fills that returned row instead of
        /// building one first.
        /// </summary>
        ViewPropertyRow AddRow();
        void RemoveRow(ViewPropertyRow row);
        void ClearRows();

        /// <summary>
        /// Read-only, and the column index comes before the row index.
        /// </summary>
        string this[int columnIndex, int rowIndex] { get; }       
    }
}
