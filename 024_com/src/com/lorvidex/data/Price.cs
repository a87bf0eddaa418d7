/*
 * Carries a quote: name, value, change, date index, source URI and currency units. The
 * NumericSeries constructor and every setter discard their input, and the object getters return
 * null.
 */
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class Price : Serializable {
        public Price(NumericSeries ns) { }
        public Price() { }
        public String toString() { return null; }
        public String getName() { return null; }
        /// <summary>
        /// getValue and getChange always return 1.0, whatever was set.
        /// </summary>
        public double getValue() { return 1d; }
        public void setName(String _name) { }
        public void setValue(double _value) { }
        public Date getIndex() { return null; }
        public String getUri() { return null; }
        public void setUri(String _source) { }
        public void setIndex(Date _index) { }
        public double getChange() { return 1d; }
        public void setChange(double _change) { }
        public String getCurrencyUnits() { return null; }
        public void setCurrencyUnits(String _units) { }
    }
}
