/*
 * Pairs a Double value with a Long index and an int status; constructors and setValue drop their
 * arguments, and getValue and toString return null.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class NumericVectorElement : VeldeliaVectorElement {
        /// <summary>
        /// NaN compares unequal even to itself, so an == check against this marker never matches.
        /// </summary>
        public const double DOUBLE_NO_DATA = double.NaN;
        public NumericVectorElement(Long _index, Double _value) { }
        public NumericVectorElement(Double _value, Long _index, int _status) { }
        public NumericVectorElement(Double _value) { }
        public NumericVectorElement() { }
        public String toString() { return null; }
        public Double getValue() { return null; }
        public void setValue(Double _value) { }
        public void setStatusFromValue(Object val) { }
    }
}
