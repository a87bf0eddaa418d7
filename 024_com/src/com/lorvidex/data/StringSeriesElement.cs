/*
 * Pairs a String value with a Date index and an int status; the constructors and setters keep
 * nothing, and toString and getValue return null.
 */
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class StringSeriesElement : TimeSeriesElement {
        public StringSeriesElement(Date _index, String _value) { }
        public StringSeriesElement(String _value, Date _index, int _status) { }
        public StringSeriesElement(String _value) { }
        public StringSeriesElement() { }
        public String toString() { return null; }
        public String getValue() { return null; }
        public void setValue(String _value) { }
        public void setStatusFromValue(Object val) { }
    }
}
