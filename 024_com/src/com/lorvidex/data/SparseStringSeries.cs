/*
 * Extends StringSeries with combine and overlay of two sparse series, setting by date and range
 * lookup. Arguments are discarded, the series, range and range-URI results are null, and hasIndex
 * answers true for any date.
 */
using com.lorvidex.calendar;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class SparseStringSeries : StringSeries {
        public SparseStringSeries(SparseStringSeries sss) { }
        public SparseStringSeries() { }
        public static StringSeries combine(SparseStringSeries original, SparseStringSeries replacing) { return null; }
        public StringSeries combine(SparseStringSeries sss) { return null; }
        /// <summary>
        /// Hides StringSeries.setValue(Date, String) rather than overriding it, so which body runs
        /// depends on the static type of the reference.
        /// </summary>
        public void setValue(Date index, String value) { }
        public void copyFrom(SparseStringSeries ssd) { }
        public String getRangeURI() { return null; }
        public static StringSeries overlay(SparseStringSeries originalSS, SparseStringSeries overlaySS) { return null; }
        public StringSeries overlay(SparseStringSeries ssd) { return null; }
        public TimeSeriesRange getRange() { return null; }
        public void setData(Date[] index, String[] v) { }
        public StringSeries getSeries(Date start, Date end) { return null; }
        public bool hasIndex(Date ix) { return true; }
    }
}
