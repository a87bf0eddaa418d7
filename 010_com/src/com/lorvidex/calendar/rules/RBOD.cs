/*
 * getExpiryDate is declared here rather than in StandardCalendarRules, and it returns null for any
 * arguments.
 */
using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	public class RBOD : StandardCalendarRules
    {
		public RBOD() {}
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
	}
}
