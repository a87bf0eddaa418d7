/*
 * Groups the parts of a curve, namely values, tenors, day counts and sources, as vectors on top of
 * MetaData; every setter discards its vector and every getter returns null.
 */
using java.io;

namespace com.lorvidex.data
{
    public class CurveData : MetaData, Serializable {
        public CurveData() { }
        public int compare(CurveData curveData) { return 1; }
        public void copyFrom(CurveData curveData) { }
        /// <summary>
        /// Both static scalers ignore the curve and the factor, so dividing by 2 or by 0 returns
        /// null alike.
        /// </summary>
        public static CurveData divide(CurveData dividend, double divisor) { return null; }
        public static CurveData multiply(CurveData curveDataIn, double multiplier) { return null; }
        public NumericVector getValues() { return null; }
        public void setValues(NumericVector _values) { }
        public StringVector getTenors() { return null; }
        public void setTenors(StringVector _tenors) { }
        public NumericVector getDaycount() { return null; }
        public void setDaycount(NumericVector _daycount) { }
        public StringVector getSources() { return null; }
        public void setSources(StringVector _sources) { }
    }
}
