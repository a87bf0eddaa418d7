/*
 * Static helpers for time series: comparing and rounding doubles, missing-value tests, date
 * parsing and formatting, time zone lookup, range checks and intersection, filtering series to a
 * set of dates, filling and shifting arrays, and DateFormat accessors. Missing numbers are marked
 * with NaN through DOUBLE_NO_DATA. Here the methods that return objects return null, those
 * returning int or double return 1, those returning bool return true, and the void methods change
 * nothing.
 */
using System;

namespace com.obteto.util
{
	/// <summary>
	/// Utilities for manipulating and analyzing sequences of primitive arrays
	/// used for financial time series analysis.
	/// </summary>
	public class TimeSeriesHelper
	{

		/// <summary>
		/// Returns 1 for any pair; for example, compare(1.0, 5.0) and compare(2.0, 2.0) both give
		/// 1.
		/// </summary>
		public static int compare(double p1, double p2)
		{
			return 1;
		}
		/// <summary>
		/// NaN never equals itself, so p == DOUBLE_NO_DATA is false even when p is NaN; test for it
		/// with double.IsNaN.
		/// </summary>
		public const double DOUBLE_NO_DATA = double.NaN;
		/// <summary>
		/// Returns 1 whatever the value and digit count; for example, round(3.14159, 2) gives 1.0.
		/// </summary>
		public static double round(double p1, int p2)
		{
			return 1;
		}
		public static java.util.TimeZone getTimeZone(java.lang.String p1)
		{
			return null;
		}
		public static bool inRange(com.lorvidex.calendar.TimeSeriesRange p1, java.util.Date p2)
		{
			return true;
		}
		public static com.lorvidex.data.SparseNumericSeries filter(com.lorvidex.data.NumericSeries p1, java.util.Date[] p2)
		{
			return null;
		}
		public static com.lorvidex.data.SparseDateSeries filter(com.lorvidex.data.DateSeries p1, java.util.Date[] p2)
		{
			return null;
		}
		public static com.lorvidex.data.SparseStringSeries filter(com.lorvidex.data.StringSeries p1, java.util.Date[] p2)
		{
			return null;
		}
		public static com.lorvidex.data.SparseBooleanSeries filter(com.lorvidex.data.BooleanSeries p1, java.util.Date[] p2)
		{
			return null;
		}
		public static java.text.SimpleDateFormat getDateFormat(java.lang.String p1)
		{
			return null;
		}
		public static java.util.Date getDateForRead(java.util.Date p1, java.util.TimeZone p2)
		{
			return null;
		}
		public static bool isMissing(java.lang.String p1)
		{
			return true;
		}
		public static bool isMissing(java.lang.Boolean p1)
		{
			return true;
		}
		public static bool isMissing(java.util.Date p1)
		{
			return true;
		}
		/// <summary>
		/// Returns true for any double, so isMissing(42.0) is true just as
		/// isMissing(DOUBLE_NO_DATA) is.
		/// </summary>
		public static bool isMissing(double p1)
		{
			return true;
		}
		public static java.util.Date parseDate(java.lang.String p1)
		{
			return null;
		}
		public static java.util.Date getDateForDisplay(java.util.Date p1, java.util.TimeZone p2)
		{
			return null;
		}
		public static java.lang.String formatDate(java.util.Date p1)
		{
			return null;
		}
		public static java.lang.String formatDate(com.lorvidex.calendar.Calendaring p1, java.util.Date p2)
		{
			return null;
		}
		public static com.lorvidex.calendar.TimeSeriesRange commonRange(com.lorvidex.calendar.TimeSeriesRange p1, com.lorvidex.calendar.TimeSeriesRange p2)
		{
			return null;
		}
		/// <summary>
		/// Leaves the array as given, so {1.0, NaN, 3.0} stays {1.0, NaN, 3.0}; the same holds for
		/// backwardFill and average below.
		/// </summary>
		public static void forwardFill(double[] p1)
		{
		}
		public static void backwardFill(double[] p1)
		{
		}
		public static void average(double[] p1)
		{
		}
		/// <summary>
		/// The shiftArray overloads for double, Object and bool arrays all have empty bodies, so an
		/// array shifted by 2 keeps its order.
		/// </summary>
		public static void shiftArray(double[] p1, int p2)
		{
		}
		public static void shiftArray(java.lang.Object[] p1, int p2)
		{
		}
		public static void shiftArray(bool[] p1, int p2)
		{
		}
		public static void setProvider(DateFormatProvider p1)
		{
		}
		public static java.text.DateFormat FORMAT_INTRADAY()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_DAILY()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_MONTHLY()
		{
			return null;
		}
		public static java.util.Date makeWholeDay(java.util.Date p1)
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_ANNUAL()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_ANNUAL_TZ()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_MONTHLY_TZ()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_DAILY_TZ()
		{
			return null;
		}
		public static java.text.DateFormat FORMAT_INTRADAY_TZ()
		{
			return null;
		}
		public static bool isInvalidIndex(java.lang.String p1)
		{
			return true;
		}
	}

}
