namespace com.lorvidex.calendar
{
	/// <summary>
	/// The frequency of a calendar: how far apart its periods are.
	/// </summary>
	public interface Frequency
	{
	}
}
