/*
 * Extends DateSeries with static and instance combine and overlay, setting by date and range
 * lookup. Every argument is discarded, the series, range and range-URI results are null, and
 * hasIndex returns true for any date.
 */
using com.lorvidex.calendar;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class SparseDateSeries : DateSeries {
        public SparseDateSeries(SparseDateSeries sdds) { }
        public SparseDateSeries() { }
        public static DateSeries combine(SparseDateSeries original, SparseDateSeries replacing) { return null; }
        public DateSeries combine(SparseDateSeries sdds) { return null; }
        /// <summary>
        /// Has the same signature as DateSeries.setValue but no override, so it hides that method;
        /// a call through a DateSeries reference runs the base body instead.
        /// </summary>
        public void setValue(Date index, Date value) { }
        public void copyFrom(SparseDateSeries ssd) { }
        public String getRangeURI() { return null; }
        public static DateSeries overlay(SparseDateSeries originalSDS, SparseDateSeries overlaySDS) { return null; }
        public DateSeries overlay(SparseDateSeries dds) { return null; }
        public TimeSeriesRange getRange() { return null; }
        public void setData(Date[] index, Date[] v) { }
        public DateSeries getSeries(Date start, Date end) { return null; }
        public bool hasIndex(Date ix) { return true; }
    }
}
