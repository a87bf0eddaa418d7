/*
 * Declares the abstract Joda-Time duration field, which converts between millisecond durations and
 * counts of one unit.
 */
namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.DurationField
	/// </summary>
	public abstract class DurationField
	{
		public abstract long add(long instant, int value);
		public abstract long add(long instant, long value);
		public abstract long getMillis(long value, long instant);
		public abstract long getMillis(int value, long instant);
		public abstract long getDifferenceAsLong(long minuendInstant, long subtrahendInstant);
		/// <summary>
		/// When true, the millisecond length of one unit does not depend on the instant.
		/// </summary>
		public abstract bool isPrecise();
		public abstract long getUnitMillis();
		public abstract long getValueAsLong(long duration, long instant);
	}
}
