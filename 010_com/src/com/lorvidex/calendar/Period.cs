/*
 * Serializable pair of start and end LocalDate values. Neither constructor stores its dates,
 * getStart and getEnd return null, and both setters return null.
 */
using System;
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class Period : java.io.Serializable
    {
		public Period() {}
		public Period( LocalDate p1 , LocalDate p2 ) {}
		public string toString() { return default;}
		public LocalDate getEnd() { return default;}
		public Period setEnd( LocalDate p1 ) { return default;}
		public Period setStart( LocalDate p1 ) { return default;}
		public LocalDate getStart() { return default;}
	}
}
