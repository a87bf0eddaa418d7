/*
 * Date-typed column of a structured series, reading and writing rows by position and appending
 * arrays. The constructors drop the definition and row count, the mutators do nothing, the value
 * getters return null and size returns 1.
 */
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class StructuredDateColumn : StructuredSeriesColumn {
        public StructuredDateColumn(StructuredSeriesColumnDefinition columnDef, int numRows) { }
        public StructuredDateColumn() { }
        public Object getValue(int row) { return null; }
        public int size() { return 1; }
        public void setValue(Object value, int row) { }
        public Date[] getData() { return null; }
        public Date[] getData(int start, int end) { return null; }
        public void setData(Date[] data) { }
        public void insertValue(Object value, int row) { }
        public void addValue(Object value) { }
        /// <summary>
        /// Converts nothing: any object given yields null.
        /// </summary>
        public Date asDate(Object value) { return null; }
        public void appendData(Date[] values) { }
        /// <summary>
        /// Accepts any name and value without throwing.
        /// </summary>
        public void validateInputData(String name, Object value) { }
    }
}
