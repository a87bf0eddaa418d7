/*
 * OnDate is a Date subtype tied to a rollover calendar, given either as a RolloverCalendar or as a
 * code string. It offers moves to quoting days, rolls and period starts, and queries for position,
 * season and quarter. No constructor passes its arguments to Date, so each runs Date's
 * parameterless constructor, and neither class declares fields. Int methods return 1, bool methods
 * true and object or string methods null, so a chain such as getNextRoll().nextQuotingDay() throws
 * NullReferenceException.
 */
using System;
using java.util;
using java.text;
using com.lorvidex.calendar;
using com.lorvidex.data;

namespace com.lorvidex.curve {
    public class OnDate : Date
    {
        /// <summary>
        /// The position codes 0, 1 and 2 do not overlap the season codes below, so a value from one
        /// group cannot be mistaken for one from the other.
        /// </summary>
        public const int POSITION_BEFORE_ROLLOVER = 0;

        public const int POSITION_ON_ROLLOVER = 1;

        public const int POSITION_AFTER_ROLLOVER = 2;

        /// <summary>
        /// The season codes run 3, 6, 9 and 12 in steps of three. getSeason returns 1, which
        /// matches none of them, so a switch over these codes falls to its default.
        /// </summary>
        public const int SEASON_WINTER = 3;

        public const int SEASON_SPRING = 6;

        public const int SEASON_SUMMER = 9;

        public const int SEASON_AUTUMN = 12;

        public OnDate()
        {
        }

        /// <summary>
        /// The long argument is not passed to Date(long); Date's parameterless constructor runs
        /// instead.
        /// </summary>
        public OnDate(long param1)
        {
        }

        public OnDate(RolloverCalendar param1)
        {
        }

        public OnDate(Date param1, RolloverCalendar param2)
        {
        }

        /// <summary>
        /// The calendar code string is not stored, so getRolloverCalendarCode still returns null
        /// afterwards.
        /// </summary>
        public OnDate(Date param1, java.lang.String param2)
        {
        }

        public OnDate(int param1, int param2, int param3, java.lang.String param4)
        {
        }

        public OnDate(int param1, int param2, int param3, RolloverCalendar param4)
        {
        }

        public OnDate(long param1, RolloverCalendar param2)
        {
        }

        /// <summary>
        /// Returns 1 for any field selector.
        /// </summary>
        public int get(int param1)
        {
          return 1;
        }

        public java.lang.String toString()
        {
            return null;
        }

        /// <summary>
        /// clone and Clone differ only in case, so they are two separate methods: clone returns
        /// java.lang.Object and Clone returns OnDate, and both return null.
        /// </summary>
        public java.lang.Object clone()
        {
          return null;
        }

        public java.lang.String format(java.lang.String param1)
        {
          return null;
        }

        /// <summary>
        /// next, previous, set, setDay and align have empty bodies, so none of them moves or
        /// changes the date.
        /// </summary>
        public void next()
        {
        }

        public void set(int param1, int param2)
        {
        }

        public void previous()
        {
        }

        /// <summary>
        /// getMonth, getYear and getDay hide Date's non-virtual methods of the same names, so a
        /// call through a Date reference reaches Date's version; both versions return 1.
        /// </summary>
        public int getMonth()
        {
          return 1;
        }

        public int getYear()
        {
          return 1;
        }

        public int getDayOfWeek()
        {
          return 1;
        }

        public int getDay()
        {
          return 1;
        }

        public java.lang.String getRolloverCalendarCode()
        {
          return null;
        }

        public void setRolloverCalendarCode(java.lang.String param1)
        {
        }

        public void align(int param1)
        {
        }

        public com.lorvidex.curve.OnDate rollForward()
        {
          return null;
        }

        public com.lorvidex.calendar.RolloverCalendar getRolloverCalendar()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate Clone()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate Clone(Date param1)
        {
          return null;
        }

        /// <summary>
        /// isHoliday and isWeekday both return true for every date.
        /// </summary>
        public bool isHoliday()
        {
          return true;
        }

        public bool isWeekday()
        {
          return true;
        }

        /// <summary>
        /// Returns true for any period unit and any other date, null included, since neither is
        /// read.
        /// </summary>
        public bool inSamePeriod(int param1, com.lorvidex.curve.OnDate param2)
        {
          return true;
        }

        public com.lorvidex.curve.OnDate nextQuotingDay()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate nextCalendarDay()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate startOfPeriod(int param1)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate quotingDay(int param1)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate lastQuotingDayOfWeek()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate lastQuotingDayOfMonth()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate lastWorkingDayOfWeek()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate Add(int param1, int param2)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate previousQuotingDay()
        {
          return null;
        }

        public int getPositionInMonth()
        {
          return 1;
        }

        public int getRelPositionInMonth()
        {
          return 1;
        }

        /// <summary>
        /// onRollover returns true for any argument, and all three daysBeforeNextRollover overloads
        /// return 1.
        /// </summary>
        public bool onRollover(int param1)
        {
          return true;
        }

        public int daysBeforeNextRollover()
        {
          return 1;
        }

        public int daysBeforeNextRollover(int param1)
        {
          return 1;
        }

        public int daysBeforeNextRollover(int param1, int param2, bool param3)
        {
          return 1;
        }

        public void setDay(int param1)
        {
        }

        public int getCalendarMonth()
        {
          return 1;
        }

        /// <summary>
        /// getQuarter returns 1 and the three quarter-month tests all return true, so an if-else
        /// chain over those tests takes its first branch.
        /// </summary>
        public int getQuarter()
        {
          return 1;
        }

        public int getSeason()
        {
          return 1;
        }

        public com.lorvidex.curve.OnDate getNextRoll()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate getNextRoll(int param1)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate Roll(int param1)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate getPreviousRoll()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate getPreviousRoll(int param1)
        {
          return null;
        }

        public bool isFirstMonthInQuarter()
        {
          return true;
        }

        public bool isSecondMonthInQuarter()
        {
          return true;
        }

        public bool isLastMonthInQuarter()
        {
          return true;
        }

        /// <summary>
        /// Returns 1 for any other date, so the offset is the same whatever the distance or
        /// direction.
        /// </summary>
        public int getOffsetDaysFrom(Date param1)
        {
          return 1;
        }

        /// <summary>
        /// Returns null, so a caller wanting a plain Date from this object gets none.
        /// </summary>
        public Date toDate()
        {
          return null;
        }

        public com.lorvidex.curve.OnDate nextWeekDay(int param1)
        {
          return null;
        }

        public com.lorvidex.curve.OnDate endOfMonth()
        {
          return null;
        }

        public int getWeekOfYear()
        {
          return 1;
        }
    }
}
