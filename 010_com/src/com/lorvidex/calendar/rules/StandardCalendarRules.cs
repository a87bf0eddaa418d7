/*
 * Abstract holder of expiry-rule settings: offsets, front-month numbers, alignment flags, expiry
 * exceptions and patterns, and a quoting HolidayCalendar. Every setter has an empty body and every
 * getter returns a fixed value, so a setting never reads back. For example, after setOffset(5),
 * getOffset still returns 1, and every is-flag returns true whatever was set.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary>
	/// This class represents the expiry rules for a calendar. 
	/// </summary>
	public abstract class StandardCalendarRules
    {
		public StandardCalendarRules() {}
		public int getOffset() { return 1;}
		public void setOffset( int p1 ) {}
		public bool isAlignBeforeOffset() { return true;}
		public void setDeliveryMonthOffset( int p1 ) {}
		public int getFrontMonthNumber() { return 1;}
		public java.util.Map getExpiryExceptions() { return default;}
		public void readCalendarOptions( string p1 ) {}
		public void setAlignBeforeOffset( bool p1 ) {}
		public void setExpiryExceptions( java.util.Map p1 ) {}
		public bool isAlignCalendarForwards() { return true;}
		public void setFrontMonthRelative( int p1 ) {}
		/// <summary>
		/// addExpiryException keeps nothing, so getExpiryException returns null even for the string
		/// just added, and getExpiryExceptions returns null rather than a map.
		/// </summary>
		public void addExpiryException( string p1 , LocalDate p2 ) {}
		public bool isRelativeDeliveryBound() { return true;}
		public java.util.List getExpiryPatterns() { return default;}
		public bool isAlignUsingQuotingCalendar() { return true;}
		public void setAlignUsingQuotingCalendar( bool p1 ) {}
		public void setFrontMonthNumber( int p1 ) {}
		/// <summary>
		/// setDeliveryBoundRelative and setRelativeDeliveryBound are separate members that share no
		/// state, as are isDeliveryBoundRelative and isRelativeDeliveryBound.
		/// </summary>
		public void setDeliveryBoundRelative( bool p1 ) {}
		public void setRelativeDeliveryBound( bool p1 ) {}
		public bool isDeliveryBoundRelative() { return true;}
		public void setExpiryPatterns( java.util.List p1 ) {}
		public int getFrontMonthRelative() { return 1;}
		public void setAlignCalendarForwards( bool p1 ) {}
		public LocalDate getExpiryException( string p1 ) { return default;}
		public string getDeliveryCalendar() { return default;}
		public HolidayCalendar getQuoting() { return default;}
		public StandardCalendarRules setQuoting( HolidayCalendar p1 ) { return default;}
		public LocalDate applyOptions( LocalDate p1 ) { return default;}
		public bool isAlignForwards() { return true;}
		public void setUseLastMonth( bool p1 ) {}
		public LocalDate testExceptions( PeriodCode p1 , LocalDate p2 ) { return default;}
		public void setAlignForwards( bool p1 ) {}
		public bool isUseLastMonth() { return true;}
		public void setCode( string p1 ) {}
		public int getDeliveryMonthOffset() { return 1;}
	}
}
