/*
 * Represents a vector of Date values in the DataVector family, addressed by row or by Long range,
 * with copy, fill and element access. Its constructors and setters drop every argument, and each
 * value, element, vector or iterator getter returns null.
 */
using com.lorvidex.calendar;
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class DateVector : DataVector, Serializable {
        public DateVector(DateVector av) { }
        public DateVector(Date[] d) { }
        public DateVector() { }
        public int compare(DateVector av) { return 1; }
        public Date getValue(int row) { return null; }
        /// <summary>
        /// isEmpty always returns true and size always returns 1, without reading any stored dates.
        /// </summary>
        public bool isEmpty() { return true; }
        public int size() { return 1; }
        /// <summary>
        /// Static factory that ignores range and returns null, so chaining a call on its result
        /// throws a NullReferenceException.
        /// </summary>
        public static DateVector NULL(VectorRange range) { return null; }
        public void fill(Date no_data_value) { }
        public void setValue(int row, Date value) { }
        public void copyFrom(DateVector av) { }
        public DateVector getVector(String columnName) { return null; }
        public DateVector getVector(Long start, Long end) { return null; }
        public Date[] getValues(Long start, Long end) { return null; }
        public Date[] getValues() { return null; }
        public void setValues(Date[] values) { }
        /// <summary>
        /// Takes the index as a boxed Long and discards both it and the value.
        /// </summary>
        public void setData(Long index, Object value) { }
        public void setData(String name, Object value) { }
        public bool hasData() { return true; }
        public VeldeliaVectorElement getDataElement(int row) { return null; }
        public VeldeliaVectorElement[] getDataElements() { return null; }
        public VectorIterator getDataIterator() { return null; }
        public Date getFirstValue() { return null; }
        public VeldeliaVectorElement getFirstDataElement() { return null; }
        public VeldeliaVectorElement getLastDataElement() { return null; }
    }
}
