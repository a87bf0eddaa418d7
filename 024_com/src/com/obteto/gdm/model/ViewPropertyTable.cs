/*
 * ViewPropertyTable is a view table with ModelPropertyValue columns and ViewPropertyRow rows,
 * offered both as arrays and as lists. Setters keep nothing. getColumns and getRows return null
 * and the list forms return the default List value, so a table filled through setRows and
 * setColumns still reads back as null.
 */
using System;
using System.Collections.Generic;

namespace com.obteto.gdm.model
{
    public class ViewPropertyTable : java.io.Serializable
    {
        public ViewPropertyTable()
        {
        }

        public java.util.List rows()
        {
            return default(java.util.List);
        }

        public java.util.List columns()
        {
            return default(java.util.List);
        }

        public ModelPropertyValue[] getColumns()
        {
            return default(ModelPropertyValue[]);
        }

        public void setColumns(ModelPropertyValue[] p1)
        {
        }

        /// <summary>
        /// Returns null, so code that reads getRows().Length without a check throws
        /// NullReferenceException.
        /// </summary>
        public ViewPropertyRow[] getRows()
        {
            return default(ViewPropertyRow[]);
        }

        public void setRows(ViewPropertyRow[] p1)
        {
        }
    }
}
