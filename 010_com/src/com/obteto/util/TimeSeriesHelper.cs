/*
 * Static time-series helpers: a no-data constant, missing-value checks, comparing and rounding,
 * filling, averaging and shifting arrays, and date formats for various frequencies. The void array
 * methods leave their arrays unchanged. The FORMAT_ methods and the date methods return null.
 * compare and round return 1 and 1.0, and isMissing and isInvalidIndex return true.
 */
using com.obteto.util;
using java.lang;
using java.text;
using java.util;

namespace com.obteto.util
{
    public class TimeSeriesHelper
    {
        /// <summary>
        /// NaN, the same value as DataLibraryConstants.DOUBLE_NO_DATA. Test for it with
        /// double.IsNaN, not ==.
        /// </summary>
        public const double DOUBLE_NO_DATA = System.Double.NaN;
        public TimeSeriesHelper()
        {}
        /// <summary>
        /// Returns 1 for any pair, so compare(2, 2) and compare(1, 3) both report the first value
        /// as greater.
        /// </summary>
        public static int compare(double first, double second)
        {
            return 1;
        }
        /// <summary>
        /// Returns 1.0 for any value and decimals, so round(3.14159, 2) gives 1.0.
        /// </summary>
        public static double round(double value, int decimals)
        {
            return 1d;
        }
        public static java.text.SimpleDateFormat getDateFormat(java.lang.String pattern)
        {
            return null;
        }
        public static java.util.Date getDateForRead(java.util.Date date, java.util.TimeZone timeZone)
        {
            return null;
        }
        /// <summary>
        /// Leaves the array unchanged: no value is copied forward into a later slot, and
        /// backwardFill and average do the same.
        /// </summary>
        public static void forwardFill(double[] values)
        {}
        /// <summary>
        /// Every isMissing overload returns true, even for 0.0 or a real date. A bare null argument
        /// is ambiguous among the String, Boolean and Date overloads.
        /// </summary>
        public static bool isMissing(double value)
        {
            return true;
        }
        public static bool isMissing(java.lang.String value)
        {
            return true;
        }
        public static bool isMissing(java.lang.Boolean value)
        {
            return true;
        }
        public static bool isMissing(java.util.Date value)
        {
            return true;
        }
        public static void setProvider(DateFormatProvider provider)
        {}
        /// <summary>
        /// Every FORMAT_ method returns null, so calling format on the result needs a null check.
        /// </summary>
        public static java.text.DateFormat FORMAT_DAILY_TZ()
        {
            return null;
        }
        public static java.text.DateFormat FORMAT_ANNUAL()
        {
            return null;
        }
        /// <summary>
        /// Returns true for any index string.
        /// </summary>
        public static bool isInvalidIndex(java.lang.String index)
        {
            return true;
        }
        public static java.util.Date makeWholeDay(java.util.Date date)
        {
            return null;
        }
        public static void backwardFill(double[] values)
        {}
        public static void average(double[] values)
        {}
        public static java.text.DateFormat FORMAT_ANNUAL_TZ()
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
        public static java.text.DateFormat FORMAT_INTRADAY()
        {
            return null;
        }
        /// <summary>
        /// The three shiftArray overloads are void and move no element, whatever the offset.
        /// </summary>
        public static void shiftArray(java.lang.Object[] values, int offset)
        {}
        public static void shiftArray(double[] values, int offset)
        {}
        public static void shiftArray(bool[] values, int offset)
        {}
        public static java.text.DateFormat FORMAT_INTRADAY_TZ()
        {
            return null;
        }
        public static java.text.DateFormat FORMAT_MONTHLY_TZ()
        {
            return null;
        }
        /// <summary>
        /// Returns null for any date and time zone, as getDateForRead does.
        /// </summary>
        public static java.util.Date getDateForDisplay(java.util.Date date, java.util.TimeZone timeZone)
        {
            return null;
        }
    }
}
