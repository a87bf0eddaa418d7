using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// A period is an element of time between two dates. It should only contain a unit of time that is not twists
	/// both ends or kinked.
	/// </summary>
	public class Period : java.io.Serializable
	{
		/// <summary>
		/// Span between two dates. Nothing is stored, so getStart and getEnd return null.
		/// </summary>
		public Period() { }
		/// <summary>
		/// Properly call at build time.
		/// </summary>
		/// <param name="start"> start of the period.
		/// </param>
		/// <param name="end"> of the period.
		/// </param>
		public Period(java.util.Date start, java.util.Date end) { }
		/// <returns>a string representation of the data.</returns>
		public java.lang.String toString() { return null; }
		/// <returns>the start date of the observation period.</returns>
		public java.util.Date getStart() { return null; }
		/// <returns>the end date of the observation period.</returns>
		public java.util.Date getEnd() { return null; }
		/// <summary>
		/// setEnd and setStart keep nothing. Setting end before start is not rejected either.
		/// </summary>
		public void setEnd(java.util.Date end) { }
		public void setStart(java.util.Date start) { }
	}

// Period
}
