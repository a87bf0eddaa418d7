/*
 * Gathers static conversions between structured series, time series and vectors, plus builders for
 * OHLCV and VWAP views and for their definitions. Every method ignores its arguments and returns
 * null, so dereferencing any result throws a NullReferenceException.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class StructuredSeriesHelper {
        public StructuredSeriesHelper() { }
        /// <summary>
        /// Returns null for any array, empty or not.
        /// </summary>
        public static StructuredSeries concatenate(StructuredSeries[] serieses) { return null; }
        /// <summary>
        /// Six overloads pick the source column by object, by name, by name and measure, or with an
        /// explicit index column; all of them return null.
        /// </summary>
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries) { return null; }
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries, StructuredSeriesColumn column) { return null; }
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries, String columnName, String columnMeasure) { return null; }
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries, StructuredSeriesColumn column, StructuredIndexColumn indexColumnIn) { return null; }
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries, String columnName) { return null; }
        public static TimeSeries asTimeSeries(StructuredSeries structuredSeries, String columnName, StructuredIndexColumn indexColumnIn) { return null; }
        /// <summary>
        /// Both vector overloads return null, whether the column is named or passed in.
        /// </summary>
        public static DataVector asVector(StructuredSeries structuredSeries, String columnName) { return null; }
        public static DataVector asVector(StructuredSeries structuredSeries, StructuredSeriesColumn column) { return null; }
        public static StructuredSeries asStructuredSeries(TimeSeries[] serieses) { return null; }
        /// <summary>
        /// The short forms take only the column name, and the long forms also name the volume and
        /// price columns, yet every variant returns null.
        /// </summary>
        public static StructuredSeries asOHLCV(StructuredSeries structuredSeries, String columnName, String volName, String priceColName) { return null; }
        public static StructuredSeries asOHLCV(StructuredSeries structuredSeries, String columnName) { return null; }
        public static StructuredSeries asVWAP(StructuredSeries structuredSeries, String columnName) { return null; }
        public static StructuredSeries asVWAP(StructuredSeries structuredSeries, String columnName, String volName, String priceColName) { return null; }
        public static TimeSeries asVWAPSeries(StructuredSeries structuredSeries, String columnName) { return null; }
        public static TimeSeries asVWAPSeries(StructuredSeries structuredSeries, String columnName, String volName, String priceColName) { return null; }
        /// <summary>
        /// Returns null for any dimension name rather than an empty array.
        /// </summary>
        public static String[] getStringDimensionValues(StructuredSeries ss, String dimName) { return null; }
        /// <summary>
        /// Both definition factories return null.
        /// </summary>
        public static StructuredSeriesDefinition getOHLCVDefinition() { return null; }
        public static StructuredSeriesDefinition getVWAPDefinition() { return null; }
    }
}
