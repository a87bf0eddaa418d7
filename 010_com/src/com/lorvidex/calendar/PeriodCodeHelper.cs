/*
 * Static helpers that take PeriodCode and date arguments, with an ExpiryCalendar or
 * HolidayCalendar where a calendar is involved. Every method returning a PeriodCode or LocalDate
 * returns null, the int methods return 1 and the bool methods return true. AddAliases has an empty
 * body, so it leaves both PeriodCode arguments unchanged.
 */
using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This class represents the internal workings of period codes. 
	/// Use PeriodCode for simple interaction.
	/// </summary>
	public class PeriodCodeHelper
    {
        public PeriodCodeHelper() {}
        public static bool isOdd( int p1 ) { return true;}
        public static int getSeason( LocalDate p1 ) { return 1;}
        public static PeriodCode createRelativePeriod( PeriodCode p1 , int p2 ) { return default;}
        public static PeriodCode createAbsoluteGuess( PeriodCode p1 , LocalDate p2 , ExpiryCalendar p3 ) { return default;}
        public static int getQuarterEndMonth( int p1 ) { return 1;}
        public static PeriodCode getPreviousPeriod( PeriodCode p1 , HolidayCalendar p2 ) { return default;}
        public static void AddAliases( PeriodCode p1 , PeriodCode p2 , LocalDate p3 , ExpiryCalendar p4 ) {}
        public static bool isQuarterStart( int p1 ) { return true;}
        public static PeriodCode getNextPeriod( PeriodCode p1 , HolidayCalendar p2 ) { return default;}
        /// <summary>
        /// getEndDate and getStartDate take the same five arguments in the same order, and both
        /// return null.
        /// </summary>
        public static LocalDate getEndDate( ExpiryCalendar p1 , PeriodCode p2 , string p3 , HolidayCalendar p4 , LocalDate p5 ) { return default;}
        public static LocalDate getStartDate( ExpiryCalendar p1 , PeriodCode p2 , string p3 , HolidayCalendar p4 , LocalDate p5 ) { return default;}
    }
}
