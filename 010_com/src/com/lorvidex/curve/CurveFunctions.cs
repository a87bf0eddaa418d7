/*
 * Provides static date parsing, formatting and period-counting helpers that ignore their inputs:
 * parseDate, formatDate, clearTime and ADDALL return null, and every between-count and
 * countPeriods overload returns 1.
 */
using System;
using System.Collections.Generic;
using java.util;
using java.io;
using com.lorvidex.data;
using org.joda.time;
using com.lorvidex.calendar;
using String = java.lang.String;

namespace com.lorvidex.curve
{
	public class CurveFunctions
	{
		/// <summary>
		/// Returns null for any text and format, so callers must handle a null date even for
		/// well-formed input.
		/// </summary>
		public static LocalDate parseDate(String Date, String Format)
		{
			return null;
		}

		public static LocalDate parseDate(String Date)
		{
			return null;
		}

        public static java.util.Date clearTime(java.util.Date date)
        {
            return null;
        }

        /// <summary>
        /// Returns 1 whatever the order of d1 and d2, so equal dates or a reversed range still give
        /// 1 rather than 0 or a negative count.
        /// </summary>
        public static int QuotingDaysBetween(OnDate od, LocalDate d1, LocalDate d2)
		{
			return 1;
		}

		public static int QuotingDaysBetweenX(OnDate od, LocalDate d1, LocalDate d2)
		{
			return 1;
		}

		public static String formatDate(LocalDate date, String format)
		{
			return null;
		}

		public static int DaysBetweenX(LocalDate d1, LocalDate d2)
		{
			return 1;
		}

		public static int countPeriods(String period, ForwardContract fc)
		{
			return 1;
		}

		public static int countPeriods(String period, LocalDate d1, LocalDate d2)
		{
			return 1;
		}

		public static int countPeriods(String period, OnDate d1, OnDate d2)
		{
			return 1;
		}

		public static int MonthsBetween(LocalDate d1, LocalDate d2)
		{
			return 1;
		}

        public static int DaysBetween(LocalDate from, LocalDate to)
        {
            return 1;
        }

        public static java.util.List ADDALL()
        {
            return null;
        }

        public static int YearsBetween(LocalDate d1, LocalDate d2)
		{
			return 1;
		}

		public static int PeriodsBetween(ForwardContract from, ForwardContract to)
		{
			return 1;
		}
    }
}
