/*
 * String-typed column of a structured series with positional get and set, inserts and appends. The
 * constructors drop the definition and row count, the mutators change nothing, getValue and the
 * array getters return null, and size returns 1.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class StructuredStringColumn : StructuredSeriesColumn {
        public StructuredStringColumn(StructuredSeriesColumnDefinition columnDef, int numRows) { }
        public StructuredStringColumn() { }
        public Object getValue(int row) { return null; }
        public int size() { return 1; }
        public void setValue(Object value, int row) { }
        public String[] getData(int start, int end) { return null; }
        public String[] getData() { return null; }
        public void setData(String[] data) { }
        public void insertValue(Object value, int row) { }
        public void addValue(Object value) { }
        public void appendData(String[] values) { }
        /// <summary>
        /// Accepts any name and value without complaint.
        /// </summary>
        public void validateInputData(String name, Object value) { }
    }
}
