namespace com.lorvidex.calendar
{
	/// <summary>
	/// A calendar that rolls relative period codes over to absolute dates.
	/// </summary>
	public interface RolloverCalendar
	{
	}
}
