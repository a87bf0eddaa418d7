namespace com.lorvidex.calendar
{
	/// <summary>
	/// A calendar of quoting days over which series are laid out.
	/// </summary>
	public interface Calendaring
	{
	}
}
