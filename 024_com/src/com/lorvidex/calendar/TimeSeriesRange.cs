/*
 * Describes a time-series range by calendar, start, end, time zone and scale method, and extends
 * RangeURI. No member keeps state: every constructor and setter ignores its arguments. Every
 * getter returns null, and isValid, equals and each hasValid check return true. Callers therefore
 * cannot tell one range from another through this type.
 */
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.calendar
{
    public class TimeSeriesRange : RangeURI, Serializable {
        public TimeSeriesRange(String rangeURI) { }
        public TimeSeriesRange(Calendaring calendar) { }
        public TimeSeriesRange(Calendaring calendar, Date start, Date end) { }
        public TimeSeriesRange() { }
        /// <summary>
        /// Returns true for any argument, null included, so two ranges built from different URIs
        /// compare equal.
        /// </summary>
        public bool equals(Object rangeObject) { return true; }
        public String toString() { return null; }
        public RangeIterator getIterator() { return null; }
        public bool isValid() { return true; }
        public TimeZone getTimeZone() { return null; }
        public void setTimeZone(TimeZone tz) { }
        public void setCalendar(Calendaring newCalendar) { }
        /// <summary>
        /// Ignores steps, so rolling by 3 or by -3 leaves getStart and getEnd at null.
        /// </summary>
        public void roll(int steps) { }
        public String getRangeURI(String name) { return null; }
        public Calendaring getRangeCalendar() { return null; }
        public RangeScaleMethod getScaleMethod() { return null; }
        public void setScaleMethod(String type) { }
        public String[] splitURI() { return null; }
        public Date getStart() { return null; }
        public Date getEnd() { return null; }
        public Date[] getIndexes() { return null; }
        public String getCalendarCode() { return null; }
        public String getTimeZoneString() { return null; }
        public void setEnd(String end) { }
        public void setEnd(Date end) { }
        public String getRangeScaleMethodCode() { return null; }
        public void setStart(String s) { }
        public void setStart(Date start) { }
        public Date getRangeEnd(Calendaring rangeCalendar) { return null; }
        public void setCalendarStartEnd(Calendaring rangeCalendar, Date start, Date end) { }
        /// <summary>
        /// Static, and it ignores both strings; it returns null for any pair.
        /// </summary>
        public static String getRuleRange(String startString, String endString) { return null; }
        public String getStartString() { return null; }
        public String getEndString() { return null; }
        public bool hasValidStartDate() { return true; }
        public bool hasValidEndDate() { return true; }
        public bool hasValidCalendar() { return true; }
        public bool hasValidTimeZone() { return true; }
        public bool hasValidScalingMethod() { return true; }
        /// <summary>
        /// Both report true, so a caller branching on direction and open end sees a reversed,
        /// open-ended range every time.
        /// </summary>
        public bool isReverse() { return true; }
        public bool isOpenEnded() { return true; }
    }
}
