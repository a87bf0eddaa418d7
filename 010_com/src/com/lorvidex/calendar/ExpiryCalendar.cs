/*
 * Abstract base for expiry calendars that declares no abstract members, so subclasses are bound to
 * it only by type. Both setters return null, and the static getCalendar and addCalendar return
 * null for any strings.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using java.util;
using org.joda.time;

namespace com.lorvidex.calendar

{
	public abstract class ExpiryCalendar
    {
		public ExpiryCalendar() {}

	    public string getName() { return default;}

	    public ExpiryCalendar setName( string p1 ) { return default;}
		public static ExpiryCalendar getCalendar( string p1 ) { return default;}
		public static ExpiryCalendar addCalendar( string p1 , string p2 ) { return default;}


    
	    public string getCode() { return default;}
		
	    public ExpiryCalendar setCode( string p1 ) { return default;}

    }
}
