using com.lorvidex.calendar.type;
using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// Offsets that define a period align in time. 
	/// Optionally, instead of an offset range, we can specify a {@link NamedPeriod} range. 
	/// </summary>
	public class PeriodAlign
    {
		/// <summary>
		/// None, with value 0, is the enum default, so an unset field reads as None.
		/// </summary>
		public enum NamedPeriod
		{
			None = 0
		}

		public PeriodAlign() {}
		/// <summary>
		/// This reports true for every date-time.
		/// </summary>
		public bool aligns( LocalDateTime p1 ) { return true;}
		public NamedPeriod getNamedPeriod() { return NamedPeriod.None;}
		public PeriodAlign withParameter( string p1 ) { return default;}
		public void setNamedPeriod( NamedPeriod p1 ) {}
		public LocalDateTime align( LocalDateTime p1 ) { return default;}
	}
}
