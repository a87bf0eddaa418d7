namespace com.lorvidex.calendar
{
	/// <summary>
	/// A calendar that tells peak hours from off-peak ones.
	/// </summary>
	public interface PeakCalendar : Calendaring
	{
	}
}
