namespace com.lorvidex.calendar
{
	/// <summary >
	/// This class represents the object view of a range URI, a bounded window in time.
	/// </summary>
	public class RangeUri
    {
		/// <summary>
		/// The fields are held as strings and parsed on demand.
		/// </summary>
		public RangeUri() {}
		public string toString() { return default;}
		public string getCalendar() { return default;}
		/// <summary>
		/// The setters return null, so calls cannot be chained.
		/// </summary>
		public RangeUri setCalendar( string p1 ) { return default;}
		public string getEnd() { return default;}
		public RangeUri setEnd( string p1 ) { return default;}
		public RangeUri setStart( string p1 ) { return default;}
		public string getStart() { return default;}
		public RangeScaleMethod getRangeScaleMethod() { return default;}
		public RangeUri setScaleMethod( string p1 ) { return default;}
		public string getScaleMethod() { return default;}
		public string getTimezone() { return default;}
		public RangeUri setTimezone( string p1 ) { return default;}
	}
}
