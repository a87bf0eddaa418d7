/*
 * Static date helpers that take ints or a LocalDate and return LocalDate, LocalDate[] or calendar
 * Period values. Every method returns null, and the instance constructor holds no state.
 */
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class EFAHelper
    {
		public EFAHelper() {}
		public static LocalDate[] getEFADatesForYear( int p1 ) { return default;}
		public static Period getEFAQuarter( int p1 , int p2 ) { return default;}
		public static Period getEFAMonth( int p1 , int p2 ) { return default;}
		public static Period getEFAMonth( LocalDate p1 ) { return default;}
		public static Period getEFASeason( int p1 , int p2 ) { return default;}
		public static Period getEFAYear( int p1 ) { return default;}
		public static LocalDate getFirstEFADate( int p1 ) { return default;}
	}
}
