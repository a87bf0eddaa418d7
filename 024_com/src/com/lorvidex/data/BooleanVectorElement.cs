/*
 * Pairs a Boolean value with a Long index and an int status; constructors and setters drop their
 * arguments, while toString and getValue return null.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class BooleanVectorElement : VeldeliaVectorElement {
        public BooleanVectorElement(Long _index, Boolean _value) { }
        public BooleanVectorElement(Boolean _value, Long _index, int _status) { }
        public BooleanVectorElement(Boolean _value) { }
        public BooleanVectorElement() { }
        public String toString() { return null; }
        public Boolean getValue() { return null; }
        public void setValue(Boolean _value) { }
        public void setStatusFromValue(Object val) { }
    }
}
