/*
 * Represents a vector of Boolean values addressed by row or by Long index, with copy, fill,
 * slicing and element access in the DataVector family. None of its members retains data:
 * constructors, setters, fill and copyFrom discard their arguments, and every value, element,
 * vector or iterator getter returns null.
 */
using com.lorvidex.calendar;
using java.io;
using java.lang;

namespace com.lorvidex.data
{
    public class BooleanVector : DataVector, Serializable {
        public BooleanVector(BooleanVector av) { }
        public BooleanVector(Boolean[] d) { }
        public BooleanVector() { }
        public int compare(BooleanVector av) { return 1; }
        public Boolean getValue(int row) { return null; }
        /// <summary>
        /// isEmpty always returns true and size always returns 1; neither looks at any stored
        /// values.
        /// </summary>
        public bool isEmpty() { return true; }
        public int size() { return 1; }
        /// <summary>
        /// Static factory that ignores range and returns null, so calling a method on its result
        /// throws a NullReferenceException.
        /// </summary>
        public static BooleanVector NULL(VectorRange range) { return null; }
        public void fill(Boolean no_data_value) { }
        public void setValue(int row, Boolean value) { }
        public void copyFrom(BooleanVector av) { }
        public BooleanVector getVector(String columnName) { return null; }
        public BooleanVector getVector(Long start, Long end) { return null; }
        public Boolean[] getValues(Long start, Long end) { return null; }
        public Boolean[] getValues() { return null; }
        public void setValues(Boolean[] values) { }
        public void setData(Long index, Object value) { }
        public void setData(String name, Boolean[] values) { }
        public bool hasData() { return true; }
        public VeldeliaVectorElement getDataElement(int row) { return null; }
        public VeldeliaVectorElement[] getDataElements() { return null; }
        public VectorIterator getDataIterator() { return null; }
        public Boolean getFirstValue() { return null; }
        public VeldeliaVectorElement getFirstDataElement() { return null; }
        public VeldeliaVectorElement getLastDataElement() { return null; }
    }
}
