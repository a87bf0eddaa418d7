/*
 * Extends BooleanSeries with combine and overlay of two sparse series, setting by date and range
 * lookup. No argument is retained; the series, range and range-URI results are null, and hasIndex
 * returns true for any date.
 */
using com.lorvidex.calendar;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class SparseBooleanSeries : BooleanSeries {
        public SparseBooleanSeries(SparseBooleanSeries sbs) { }
        public SparseBooleanSeries() { }
        public BooleanSeries combine(SparseBooleanSeries sbs) { return null; }
        public static BooleanSeries combine(SparseBooleanSeries original, SparseBooleanSeries replacing) { return null; }
        /// <summary>
        /// Drops both the date and the value; a later hasIndex still returns true and getSeries
        /// still returns null.
        /// </summary>
        public void setValue(Date index, Boolean value) { }
        public void copyFrom(SparseBooleanSeries ssd) { }
        public String getRangeURI() { return null; }
        public static BooleanSeries overlay(SparseBooleanSeries originalBS, SparseBooleanSeries overlayBS) { return null; }
        public BooleanSeries overlay(SparseBooleanSeries obs) { return null; }
        public TimeSeriesRange getRange() { return null; }
        public void setData(Date[] idx, bool[] v) { }
        public void setData(Date[] idx, Boolean[] v) { }
        public BooleanSeries getSeries(Date start, Date end) { return null; }
        public bool hasIndex(Date ix) { return true; }
    }
}
