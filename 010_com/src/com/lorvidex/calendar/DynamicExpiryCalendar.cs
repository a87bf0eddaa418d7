/*
 * Adds nothing to StandardExpiryCalendar; its parameterless constructor only runs the base
 * constructor.
 */
namespace com.lorvidex.calendar
{
	public class DynamicExpiryCalendar : StandardExpiryCalendar
    {
		public DynamicExpiryCalendar() {}
	}
}
