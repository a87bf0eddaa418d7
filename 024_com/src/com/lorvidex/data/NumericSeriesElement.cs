/*
 * Pairs a Double value with a Date index and an int status; its constructors and setters keep
 * nothing, and toString and getValue return null.
 */
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class NumericSeriesElement : TimeSeriesElement {
        /// <summary>
        /// NaN never equals itself, so test for this marker with double.IsNaN rather than ==.
        /// </summary>
        public const double DOUBLE_NO_DATA = double.NaN;
        public NumericSeriesElement(Date _index, Double _value) { }
        public NumericSeriesElement(Double _value, Date _index, int _status) { }
        public NumericSeriesElement(Double _value) { }
        public NumericSeriesElement() { }
        public String toString() { return null; }
        public Double getValue() { return null; }
        public void setValue(Double _value) { }
        public void setStatusFromValue(Object val) { }
    }
}
