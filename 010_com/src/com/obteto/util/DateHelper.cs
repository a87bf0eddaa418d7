/*
 * Static date utilities that convert between strings, java.util.Date, Joda LocalDate,
 * LocalDateTime and DateTime, and millisecond values. They also build Period ranges and format
 * values in several layouts. Every method returns null, except parseToMillis, which returns 1L,
 * and isOnDate and isNullDate, which return true. No input is parsed or formatted, and callers get
 * null for any text or date.
 */
using com.obteto.util;
using java.util;
using System;
using java.lang;

namespace com.obteto.util
{
    public class DateHelper
    {
        public DateHelper()
        {}
        /// <summary>
        /// Returns null for any text, so chaining a LocalDate method on the result needs a null
        /// check first.
        /// </summary>
        public static org.joda.time.LocalDate parseOnDateToLocalDate(java.lang.String text)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a Period for any period string.
        /// </summary>
        public static Period getPeriod(java.lang.String period)
        {
            return null;
        }
        public static java.util.Date parseOnDateToJavaDate(java.lang.String text)
        {
            return null;
        }
        /// <summary>
        /// Returns null, not a DateFormat, whatever pattern is given.
        /// </summary>
        public static java.text.DateFormat getDateFormat(java.lang.String pattern)
        {
            return null;
        }
        public static java.util.Date toDate(org.joda.time.LocalDate localDate)
        {
            return null;
        }
        public static org.joda.time.LocalDate toLocalDate(java.util.Date date)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than the same date truncated to midnight.
        /// </summary>
        public static java.util.Date clearTime(java.util.Date date)
        {
            return null;
        }
        public static java.lang.String[] toStringArray(org.joda.time.LocalDate[] dates)
        {
            return null;
        }
        /// <summary>
        /// TODAY, LASTHour and LAST24Hours all return null, so none of them yields start and end
        /// times.
        /// </summary>
        public static Period TODAY()
        {
            return null;
        }
        public static Period LASTHour()
        {
            return null;
        }
        public static java.util.Date[] toDateArray(org.joda.time.LocalDate[] dates)
        {
            return null;
        }
        /// <summary>
        /// startOfDay and endOfDay both return null rather than DateTime values.
        /// </summary>
        public static org.joda.time.DateTime startOfDay()
        {
            return null;
        }
        public static org.joda.time.DateTime endOfDay()
        {
            return null;
        }
        public static Period LAST24Hours()
        {
            return null;
        }
        /// <summary>
        /// Returns 1L for any text, so two different timestamps parse to the same millisecond
        /// value.
        /// </summary>
        public static long parseToMillis(java.lang.String text)
        {
            return 1L;
        }
        /// <summary>
        /// Returns true for any text, including null or an empty string.
        /// </summary>
        public static bool isOnDate(java.lang.String text)
        {
            return true;
        }
        public static org.joda.time.DateTime parseToDateTime(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String formatIndexToISO(org.joda.time.DateTime dateTime)
        {
            return null;
        }
        public static java.util.Date convertDate(java.lang.String dateText, java.lang.String pattern)
        {
            return null;
        }
        public static java.util.Date parseToDate(java.lang.String text)
        {
            return null;
        }
        /// <summary>
        /// Both getUTCDate overloads return null. A literal null argument is ambiguous between them
        /// and does not compile unless cast.
        /// </summary>
        public static java.util.Date getUTCDate(java.util.Date date)
        {
            return null;
        }
        public static java.util.Date getUTCDate(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String formatRangeDate(org.joda.time.LocalDateTime dateTime)
        {
            return null;
        }
        public static java.lang.String formatISODate(java.util.Date date)
        {
            return null;
        }
        /// <summary>
        /// Returns true for any date, including a real non-null one.
        /// </summary>
        public static bool isNullDate(java.util.Date date)
        {
            return true;
        }
        /// <summary>
        /// A plain int literal binds to this long overload, not to the Date overload. The result is
        /// null either way.
        /// </summary>
        public static java.lang.String formatDateTime(long millis)
        {
            return null;
        }
        public static java.lang.String formatDateTime(java.util.Date date)
        {
            return null;
        }
        public static org.joda.time.LocalDateTime parseToLocalDateTime(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String convertDateToString(java.lang.String pattern, java.util.Date date)
        {
            return null;
        }
        public static org.joda.time.LocalDate parseToLocalDate(java.lang.String text)
        {
            return null;
        }
        /// <summary>
        /// The five formatDate overloads are chosen by static argument type. A literal null matches
        /// the four reference-type overloads and is ambiguous, so it needs a cast. All of them
        /// return null.
        /// </summary>
        public static java.lang.String formatDate(org.joda.time.DateTime dateTime)
        {
            return null;
        }
        public static java.lang.String formatDate(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String formatDate(org.joda.time.LocalDate localDate)
        {
            return null;
        }
        public static java.lang.String formatDate(java.util.Date date)
        {
            return null;
        }
        public static java.lang.String formatDate(long millis)
        {
            return null;
        }
        /// <summary>
        /// The three formatOnDate overloads return null. As with formatDate, a bare null argument
        /// is ambiguous between them.
        /// </summary>
        public static java.lang.String formatOnDate(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String formatOnDate(org.joda.time.LocalDate localDate)
        {
            return null;
        }
        public static java.lang.String formatOnDate(java.util.Date date)
        {
            return null;
        }
    }
}
