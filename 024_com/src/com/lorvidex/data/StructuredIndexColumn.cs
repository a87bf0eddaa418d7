/*
 * Date column used as an index, with row lookup and checks for duplicates and order; its
 * constructors ignore all their arguments.
 */
using java.util;

namespace com.lorvidex.data
{
    public class StructuredIndexColumn : StructuredDateColumn {
        public StructuredIndexColumn(StructuredSeriesColumnDefinition columnDef, int numRows) { }
        public StructuredIndexColumn(StructuredSeriesColumnDefinition columnDef, int numRows, Date[] data) { }
        public StructuredIndexColumn(StructuredSeriesColumnDefinition columnDef, int numRows, StructuredDateColumn data) { }
        public StructuredIndexColumn() { }
        /// <summary>
        /// Overloads rather than replaces the base insertValue(Object, int); both it and findRow
        /// return 1 for any date.
        /// </summary>
        public int insertValue(Date value) { return 1; }
        public int findRow(Date date) { return 1; }
        public bool hasDuplicates() { return true; }
        public bool isSorted() { return true; }
    }
}
