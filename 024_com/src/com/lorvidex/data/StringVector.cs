/*
 * Represents a vector of strings in the DataVector family, addressed by row or by Long range, with
 * append, copy, fill and element access. Constructors, append and the setters discard their input.
 * The value, element, vector and iterator getters return null, isEmpty returns true and size
 * returns 1.
 */
using com.lorvidex.calendar;
using java.io;
using java.lang;

namespace com.lorvidex.data
{
    public class StringVector : DataVector, Serializable {
        public StringVector(StringVector sv) { }
        public StringVector(String[] data) { }
        /// <summary>
        /// Discards the properties, the range URI and the values alike, leaving nothing to read
        /// back.
        /// </summary>
        public StringVector(DataProperty[] dataProperties, String rangeURI, String[] dataValues) { }
        public StringVector() { }
        /// <summary>
        /// Appending any number of values changes nothing; getValues still returns null.
        /// </summary>
        public void append(String[] values) { }
        public int compare(StringVector av) { return 1; }
        public String getValue(int row) { return null; }
        /// <summary>
        /// The parameterless getValue returns null, just like the row-based one.
        /// </summary>
        public String getValue() { return null; }
        public bool isEmpty() { return true; }
        public int size() { return 1; }
        public static StringVector NULL(VectorRange range) { return null; }
        public void fill(String no_data_value) { }
        public void setValue(int row, String value) { }
        public void copyFrom(StringVector av) { }
        public StringVector getVector(Long start, Long end) { return null; }
        public StringVector getVector(String uri) { return null; }
        public String[] getValues(Long start, Long end) { return null; }
        public String[] getValues() { return null; }
        public void setValues(String[] values) { }
        public void setData(Long index, Object value) { }
        public void setData(String name, Object value) { }
        public bool hasData() { return true; }
        public StringVectorElement getDataElement(int row) { return null; }
        public VeldeliaVectorElement[] getDataElements() { return null; }
        public VectorIterator getDataIterator() { return null; }
        public StringVectorElement getFirstDataElement() { return null; }
        public StringVectorElement getLastDataElement() { return null; }
    }
}
