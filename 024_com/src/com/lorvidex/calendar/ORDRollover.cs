/*
 * A BaseRolloverCalendar subtype whose constructors take a code and an ordinal string. Some
 * overloads also take a day-of-week string, a quoting Calendaring, or a quoting Calendaring with
 * numeric ord and dayOfWeek. As shown, neither the constructors nor setOrdinal store anything. So
 * getOrdinal and getDOW return 1, aligns returns true, and every Date-returning method returns
 * null.
 */
using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	public class ORDRollover : com.lorvidex.calendar.BaseRolloverCalendar
	{
		public ORDRollover(java.lang.String code, java.lang.String ordinal) { }
		public ORDRollover(java.lang.String code, java.lang.String ordinal, java.lang.String dow) { }
		public ORDRollover(java.lang.String code, java.lang.String ordinal, com.lorvidex.calendar.Calendaring q) { }
		/// <summary>
		/// Only this overload takes ord and dayOfWeek as ints, the same pair that setOrdinal
		/// accepts, but its body keeps neither value.
		/// </summary>
		public ORDRollover(java.lang.String code, java.lang.String ordinal, com.lorvidex.calendar.Calendaring q, int ord, int dayOfWeek) { }
		public ORDRollover(java.lang.String code) { }
		public ORDRollover() { }
		/// <param name="tmpDate">to use for month.</param>
		/// <returns>the month value of the date.</returns>
		public int getMonth(java.util.Date tmpDate) { return 1; }
		/// <param name="tmpDate">to use for year.</param>
		/// <returns>the year value of the date.</returns>
		public int getYear(java.util.Date tmpDate) { return 1; }
		public com.lorvidex.calendar.Calendaring getCalendar(java.lang.String code) { return null; }
		public java.util.Date roll(java.util.Date d, int amount) { return null; }
		public java.util.Date align(java.util.Date qd) { return null; }
		public java.util.Date rollForward(java.util.Date da) { return null; }
		public bool aligns(java.util.Date qd) { return true; }
		public java.util.Date rollBackward(java.util.Date da) { return null; }
		public void setOrdinal(int ord, int dayOfWeek) { }
		public int getOrdinal() { return 1; }
		public int getDOW() { return 1; }
		public java.util.Date OrdinalDate(int year, int month, int ord, int dayOfWeek) { return null; }
	}

// ORDRollover
}
