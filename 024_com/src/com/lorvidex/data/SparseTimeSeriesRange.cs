/*
 * A range built from an explicit array of dates. The array is dropped, and its getters, which hide
 * the TimeSeriesRange ones, return null.
 */
using com.lorvidex.calendar;
using java.util;

namespace com.lorvidex.data
{
    public class SparseTimeSeriesRange : TimeSeriesRange {
        public SparseTimeSeriesRange(Date[] indexes) { }
        public SparseTimeSeriesRange() { }
        public Calendaring getRangeCalendar() { return null; }
        public Date getStart() { return null; }
        public Date getEnd() { return null; }
        public Date getRangeEnd(Calendaring rangeCalendar) { return null; }
    }
}
