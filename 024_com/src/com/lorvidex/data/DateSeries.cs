/*
 * Holds a date-valued time series indexed by Date or by row, with value access, rescaling to a
 * TimeSeriesRange, and overlaying and aligning of two series. No member keeps data: constructors,
 * setters, fill and copyFrom ignore their inputs. Every value, element, series and iterator getter
 * returns null, and so does each series-producing operation. The equality checks return true and
 * size returns 1.
 */
using com.lorvidex.calendar;
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class DateSeries : TimeSeries, Serializable {
        public DateSeries(DateSeries ds) { }
        public DateSeries() { }
        /// <summary>
        /// The static and instance equals return true for any inputs, null included.
        /// </summary>
        public static bool equals(DateSeries ds1, DateSeries ds2) { return true; }
        public bool equals(Object obj) { return true; }
        public int compare(TimeSeries ts) { return 1; }
        public Date getValue(int row) { return null; }
        public Date getValue(Date index) { return null; }
        public bool isEmpty() { return true; }
        public int size() { return 1; }
        public static DateSeries NULL(TimeSeriesRange range) { return null; }
        public void fill(Date no_data_value) { }
        public void setValue(Date index, Date value) { }
        public void setValue(int row, Date value) { }
        public void copyFrom(TimeSeries ts) { }
        /// <summary>
        /// Both rescaling overloads ignore the target range, whether given as an object or as a URI
        /// string, and return null.
        /// </summary>
        public DateSeries reScale(TimeSeriesRange range) { return null; }
        public DateSeries reScale(String rangeUri) { return null; }
        public DateSeries overlay(DateSeries overlayDs) { return null; }
        public static DateSeries overlay(DateSeries originalDS, DateSeries overlayDs) { return null; }
        public Date[] getValues(Date start, Date end) { return null; }
        public Date[] getValues() { return null; }
        public void setValues(Date[] values) { }
        public void setData(String name, Object value) { }
        public void setData(Date index, Object value) { }
        public void setData(Date index, Calendaring cal, Object value) { }
        public void setSeriesRange(TimeSeriesRange _range) { }
        public bool hasData() { return true; }
        public TimeSeriesElement getDataElement(int row) { return null; }
        public TimeSeriesElement[] getDataElements() { return null; }
        public DateSeries getSeries(Date start, Date end) { return null; }
        public TimeSeriesIterator getDataIterator() { return null; }
        public Date getFirstValue() { return null; }
        public Date getLastValue() { return null; }
        public TimeSeriesElement getFirstDataElement() { return null; }
        public TimeSeriesElement getLastDataElement() { return null; }
        /// <summary>
        /// Returns true for any date, so every value, null or not, counts as missing.
        /// </summary>
        public static bool isMissing(Date d) { return true; }
        /// <summary>
        /// The static and instance align both return null regardless of which series are passed.
        /// </summary>
        public static DateSeries align(DateSeries ds1, DateSeries ds2) { return null; }
        public DateSeries align(DateSeries this_ds) { return null; }
    }
}
