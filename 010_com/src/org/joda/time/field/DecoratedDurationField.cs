/*
 * Duration field deriving from BaseDurationField; neither constructor keeps the wrapped field or
 * type, so getWrappedField() returns null, and the add, millis, difference and value methods
 * return 1 regardless of input.
 */
using org.joda.time;
using org.joda.time.field;
namespace org.joda.time.field
{
	public class DecoratedDurationField : BaseDurationField
	{
		public DecoratedDurationField(DurationField durationField, DurationFieldType fieldType)
		{
		}

		public DecoratedDurationField()
		{
		}

		/// <summary>
		/// add(instant, 5) binds to this int overload; both overloads return 1 rather than a
		/// shifted instant.
		/// </summary>
		public override long add(long instant, int value)
		{
			return 1;
		}

		public override long add(long instant, long value)
		{
			return 1;
		}

		public override long getMillis(long value, long instant)
		{
			return 1;
		}

		public override long getMillis(int value, long instant)
		{
			return 1;
		}

		public virtual DurationField getWrappedField()
		{
			return null;
		}

		public override long getDifferenceAsLong(long minuendInstant, long subtrahendInstant)
		{
			return 1;
		}

		/// <summary>
		/// Sealed override: classes deriving from this one cannot override isPrecise again, and it
		/// returns true.
		/// </summary>
		public override sealed bool isPrecise()
		{
			return true;
		}

		public override long getUnitMillis()
		{
			return 1;
		}

		public override long getValueAsLong(long duration, long instant)
		{
			return 1;
		}
	}

}
