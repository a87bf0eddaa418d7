/*
 * Double-typed column of a structured series with positional access and appends. The constructors
 * drop the definition and row count, the mutators do nothing, getValue and the array getters
 * return null, and size returns 1.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class StructuredNumericColumn : StructuredSeriesColumn {
        public StructuredNumericColumn(StructuredSeriesColumnDefinition columnDef, int numRows) { }
        public StructuredNumericColumn() { }
        public Object getValue(int row) { return null; }
        public int size() { return 1; }
        public void setValue(Object value, int row) { }
        public double[] getData() { return null; }
        public double[] getData(int start, int end) { return null; }
        public void setData(double[] data) { }
        public void insertValue(Object value, int row) { }
        public void addValue(Object value) { }
        public void appendData(double[] values) { }
        public void validateInputData(String name, Object value) { }
        /// <summary>
        /// Returns 1.0 for any object, so asDouble(null) is 1.0 too.
        /// </summary>
        public double asDouble(Object value) { return 1d; }
    }
}
