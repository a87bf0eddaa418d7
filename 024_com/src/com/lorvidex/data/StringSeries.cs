/*
 * Holds a string-valued time series indexed by Date or by row, with concatenation through add,
 * rescaling, overlaying, column slicing and alignment. Constructors, setters, fill and copyFrom
 * keep nothing. Every value, element, iterator and series getter returns null. Equality, hasData,
 * isEmpty and isMissing return true, and size returns 1.
 */
using com.lorvidex.calendar;
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class StringSeries : TimeSeries, Serializable {
        public StringSeries(StringSeries ss) { }
        public StringSeries() { }
        /// <summary>
        /// The instance and static add both ignore their operands and return null.
        /// </summary>
        public StringSeries add(StringSeries ss) { return null; }
        public static StringSeries add(StringSeries left, StringSeries right) { return null; }
        /// <summary>
        /// Returns true for any two series, so StringSeries.equals(a, null) is true as well.
        /// </summary>
        public static bool equals(StringSeries ss1, StringSeries ss2) { return true; }
        public bool equals(Object obj) { return true; }
        public int compare(TimeSeries ts) { return 1; }
        public String getValue(Date index) { return null; }
        public String getValue(int row) { return null; }
        public bool isEmpty() { return true; }
        public int size() { return 1; }
        public static StringSeries NULL(TimeSeriesRange range) { return null; }
        public void fill(String no_data_value) { }
        public void setValue(int row, String value) { }
        public void setValue(Date index, String value) { }
        public void copyFrom(TimeSeries ts) { }
        /// <summary>
        /// Neither rescale overload reads its range or URI; each returns null.
        /// </summary>
        public StringSeries reScale(String rangeUri) { return null; }
        public StringSeries reScale(TimeSeriesRange range) { return null; }
        public StringSeries overlay(StringSeries overlayDs) { return null; }
        public static StringSeries overlay(StringSeries originalDS, StringSeries overlayDs) { return null; }
        public String[] getValues() { return null; }
        public String[] getValues(Date start, Date end) { return null; }
        public void setValues(String[] values) { }
        /// <summary>
        /// All four setData overloads, with or without a calendar, discard the index or name and
        /// the value.
        /// </summary>
        public void setData(Date index, Calendaring cal, Object value) { }
        public void setData(String name, Object value) { }
        public void setData(String name, Calendaring cal, Object value) { }
        public void setData(Date index, Object value) { }
        public void setSeriesRange(TimeSeriesRange _range) { }
        public bool hasData() { return true; }
        public TimeSeriesElement getDataElement(int row) { return null; }
        public TimeSeriesElement[] getDataElements() { return null; }
        public StringSeries getSeries(Date start, Date end) { return null; }
        /// <summary>
        /// Ignores the column name as well as the dates and returns null.
        /// </summary>
        public StringSeries getSeries(Date start, Date end, String column) { return null; }
        public TimeSeriesIterator getDataIterator() { return null; }
        public String getFirstValue() { return null; }
        public String getLastValue() { return null; }
        public TimeSeriesElement getFirstDataElement() { return null; }
        public TimeSeriesElement getLastDataElement() { return null; }
        /// <summary>
        /// Returns true for every string, including non-empty ones, so each value counts as
        /// missing.
        /// </summary>
        public static bool isMissing(String str) { return true; }
        public StringSeries align(StringSeries ds) { return null; }
        public static StringSeries align(StringSeries original, StringSeries r) { return null; }
    }
}
