namespace com.lorvidex.calendar
{
	/// <summary>
	/// Hands out calendars by code.
	/// </summary>
	public interface CalendarHandler
	{
	}
}
