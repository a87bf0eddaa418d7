using System.CodeDom;
using System.Collections.Generic;
using com.lorvidex.calendar.type;
using org.joda.time;


namespace com.lorvidex.calendar
{
	/// <summary >
	/// Provides the full specification for a ObteTo CalendarRef. 
	/// Provides a java/object view of calendar codes which allow users to define
	/// accurate time series calendars.
    /// </summary>
	public class CalendarCode
    {
		/// <summary>
		/// The getters return null, so a parsed code exposes no parts.
		/// </summary>
		public CalendarCode() {}
		public string toString() { return default;}
		public java.util.List getParameters() { return default;}
		public CalendarPeriod getOffset() { return default;}
		public CalendarCode setOffset( CalendarPeriod p1 ) { return default;}
		public CalendarPeriod getCalendar() { return default;}
		public CalendarCode setCalendar( CalendarPeriod p1 ) { return default;}
		/// <summary>
		/// This returns null, not a new code, for any string.
		/// </summary>
		public CalendarCode fromString( string p1 ) { return default;}
		public CalendarCode addParameter( string p1 ) { return default;}
		public PeriodAlign getPeriodAlign() { return default;}
		public Frequency getFrequency() { return default;}
		public PeriodMask getPeriodMask() { return default;}
		/// <summary>
		/// This returns null, so calls cannot be chained.
		/// </summary>
		public CalendarCode setParameters( java.util.List p1 ) { return default;}
	}
}
