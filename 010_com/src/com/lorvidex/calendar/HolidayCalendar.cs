/*
 * Holds holiday dates for business-day arithmetic over LocalDate values. None of its four
 * constructors keeps its argument, so every instance behaves the same: each date-returning method
 * gives null, isWeekend and both aligns overloads give true, and periodsBetween gives 1. The
 * static addCalendar and removeCalendar have empty bodies, and getCalendar, getAllCalendars and
 * getAllCodes return null, so a calendar added with addCalendar is not found again by getCalendar.
 */
using System.CodeDom;
using org.joda.time;

namespace com.lorvidex.calendar
{
 /// <summary>
 /// 	 HolidayCalendar : define periods that exclude holidays
 /// </summary>
 public class HolidayCalendar
 {
        /// <summary>
		///  Constructs a new HolidayCalendar with an array of holidays. 
		/// </summary>
		/// <param name="p1">dates array containing holidays.
		/// </param>
		public HolidayCalendar( string [] p1 )  {}
		
		/// <summary>
		/// Takes holidays as LocalDate values instead of strings; the array is not kept.
		/// </summary>
		public HolidayCalendar( LocalDate [] p1 )  {}		
		public HolidayCalendar() {}
		public HolidayCalendar( string p1 ) {}

		public LocalDate last( LocalDate p1 , int p2 ) { return default;}
		public LocalDate lastQuotingDayOfMonth( LocalDate p1 ) { return default;}
		public LocalDate lastQuotingDayOfWeek( LocalDate p1 ) { return default;}
		public LocalDate NewYearsDayObserved( string p1 , int p2 , bool p3 ) { return default;}
		public LocalDate GoodFridayObserved( string p1 , int p2 ) { return default;}
		public LocalDate[] getQuotingIndexes( LocalDate p1 , LocalDate p2 ) { return default;}
		
		/// <summary>
		/// The bool and int overloads of rollBackward, and those of rollForward below, return null
		/// just like the single-argument forms, so neither the flag nor the count changes the
		/// result.
		/// </summary>
		public LocalDate rollBackward( LocalDate p1 , bool p2 ) { return default;}
		public LocalDate rollBackward( LocalDate p1 , int p2 ) { return default;}
		
		public LocalDate rollBackward( LocalDate p1 ) { return default;}

		public LocalDate alignStart( LocalDate p1 , bool p2 ) { return default;}
		public LocalDate alignStart( LocalDate p1 ) { return default;}
		public LocalDate alignEnd( LocalDate p1 , bool p2 ) { return default;}
		public LocalDate alignEnd( LocalDate p1 ) { return default;}
		public LocalDate rollForward( LocalDate p1 , bool p2 ) { return default;}
		public LocalDate rollForward( LocalDate p1 , int p2 ) { return default;}
		public LocalDate rollForward( LocalDate p1 ) { return default;}
		public static HolidayCalendar getCalendar( string p1 ) { return default;}
		public LocalDate EasterMonday( string p1 , int p2 ) { return default;}
		public LocalDate WhitMonday( string p1 , int p2 ) { return default;}
		public LocalDate EasterSunday( int p1 ) { return default;}
		public LocalDate AscensionWestern( string p1 , int p2 ) { return default;}
		/// <summary>
		/// Has an empty body, so both strings passed in are dropped.
		/// </summary>
		public static void addCalendar( string p1 , string p2 ) {}
		public bool isWeekend( LocalDate p1 ) { return true;}
		/// <summary>
		/// getHolidays returns null, not an empty array, with or without the bool flag, so callers
		/// must check for null before reading Length.
		/// </summary>
		public LocalDate[] getHolidays( int p1 , bool p2 ) { return default;}
		public LocalDate[] getHolidays( int p1 ) { return default;}
		public static java.util.Collection getAllCalendars() { return default;}

        public LocalDate OrdinalDate( int p1 , int p2 , int p3 , int p4 , int p5 ) { return default;}
		public LocalDate OrdinalDate( string p1 , int p2 , bool p3 ) { return default;}
		public LocalDate CorpusChristi( string p1 , int p2 ) { return default;}
		public LocalDate roll( LocalDate p1 , int p2 ) { return default;}
		public LocalDate ActualDate( int p1 , int p2 , int p3 , int p4 , int p5 , int p6 ) { return default;}
		public LocalDate ActualDate( string p1 , int p2 , bool p3 ) { return default;}
		public LocalDate ActualDate( int p1 , int p2 , int p3 , int p4 , int p5 ) { return default;}
		public LocalDate VictoriaDay( string p1 , int p2 ) { return default;}
		public static void removeCalendar( string p1 ) {}
		public static java.util.Collection getAllCodes() { return default;}
		public bool aligns( LocalDate p1 , bool p2 ) { return true;}
		public bool aligns( LocalDate p1 ) { return true;}
		/// <summary>
		/// Returns 1 for any two dates, whatever their order or distance; for example,
		/// periodsBetween(d, d) is also 1.
		/// </summary>
		public int periodsBetween( LocalDate p1 , LocalDate p2 ) { return 1;}
		public string getCalendarCode() { return default;}
		public LocalDate LastDate( string p1 , int p2 , bool p3 ) { return default;}
		public LocalDate LastDate( int p1 , int p2 , int p3 , int p4 ) { return default;}
		public LocalDate complexDate( string p1 , int p2 , bool p3 ) { return default;}
		public LocalDate PenteCost( string p1 , int p2 ) { return default;}
		public string getCode() { return default;}
 }
}
