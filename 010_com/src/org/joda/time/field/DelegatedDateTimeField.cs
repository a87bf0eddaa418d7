/*
 * Date-time field deriving from DateTimeField and marked Serializable; its three constructors keep
 * neither the given field nor type. Its long- and int-valued methods return 1, addWrapPartial
 * returns null, each text method returns null, and the boolean tests return true. The accessors
 * for the wrapped field, type and duration fields return null.
 */
using System;
namespace org.joda.time.field
{
	public class DelegatedDateTimeField : DateTimeField, java.io.Serializable
	{
		public DelegatedDateTimeField(DateTimeField field)
		{
		}

		public DelegatedDateTimeField(DateTimeField field, DateTimeFieldType type)
		{
		}

		public DelegatedDateTimeField()
		{
		}

		/// <summary>
		/// add(instant, 3) binds to the int overload below; both return 1, so add(0, 3) and add(0,
		/// -3) yield the same value.
		/// </summary>
		public override long add(long instant, long value)
		{
			return 1;
		}

		public override long add(long instant, int value)
		{
			return 1;
		}

		/// <summary>
		/// Returns 1 for any instant, which lies within the range given by getMinimumValue() and
		/// getMaximumValue(), both also 1.
		/// </summary>
		public override int get(long instant)
		{
			return 1;
		}

		public override java.lang.String toString()
		{
			return null;
		}

		public override java.lang.String getName()
		{
			return null;
		}

		public override DateTimeFieldType getType()
		{
			return null;
		}

		/// <summary>
		/// The three set overloads return 1 for any instant, value, text or locale, so set(t, 10)
		/// does not depend on t.
		/// </summary>
		public override long set(long instant, int value)
		{
			return 1;
		}

		public override long set(long instant, java.lang.String text, java.util.Locale locale)
		{
			return 1;
		}

		public override long set(long instant, java.lang.String text)
		{
			return 1;
		}

		/// <summary>
		/// remainder and roundFloor both return 1, so roundFloor(t) + remainder(t) equals 2 for any
		/// t.
		/// </summary>
		public override long remainder(long instant)
		{
			return 1;
		}

		public override bool isSupported()
		{
			return true;
		}

		/// <summary>
		/// addWrapField returns 1, and addWrapPartial returns null, leaving the values array passed
		/// to it as given.
		/// </summary>
		public override long addWrapField(long instant, int value)
		{
			return 1;
		}

		public override int getDifference(long minuendInstant, long subtrahendInstant)
		{
			return 1;
		}

		public override int[] addWrapPartial(ReadablePartial partial, int fieldIndex, int[] values, int valueToAdd)
		{
			return null;
		}

		/// <summary>
		/// All four getMaximumValue overloads return 1, matching every getMinimumValue overload
		/// below, so the field's range is the single value 1.
		/// </summary>
		public override int getMaximumValue(ReadablePartial instant)
		{
			return 1;
		}

		public override int getMaximumValue(long instant)
		{
			return 1;
		}

		public override int getMaximumValue(ReadablePartial instant, int[] values)
		{
			return 1;
		}

		public override int getMaximumValue()
		{
			return 1;
		}

		public override long roundHalfFloor(long instant)
		{
			return 1;
		}

		/// <summary>
		/// isLenient, isSupported and isLeap return true for any input.
		/// </summary>
		public override bool isLenient()
		{
			return true;
		}

		/// <summary>
		/// Each getAsText and getAsShortText overload returns null, whether given an instant, a
		/// field value or a partial with a locale.
		/// </summary>
		public override java.lang.String getAsText(long instant)
		{
			return null;
		}

		public override java.lang.String getAsText(long instant, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsText(int fieldValue, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsText(ReadablePartial partial, int fieldValueToSkip, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsText(ReadablePartial partial, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsShortText(long instant, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsShortText(ReadablePartial partial, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsShortText(ReadablePartial partial, int fieldValueToSkip, java.util.Locale locale)
		{
			return null;
		}

		public override java.lang.String getAsShortText(long instant)
		{
			return null;
		}

		public override java.lang.String getAsShortText(int fieldValue, java.util.Locale locale)
		{
			return null;
		}

		public override bool isLeap(long instant)
		{
			return true;
		}

		/// <summary>
		/// Overrides DateTimeField's accessor and returns null, as the constructors keep no field
		/// to return.
		/// </summary>
		public override DateTimeField getWrappedField()
		{
			return null;
		}

		public override DurationField getDurationField()
		{
			return null;
		}

		public override int getLeapAmount(long instant)
		{
			return 1;
		}

		public override int getMinimumValue()
		{
			return 1;
		}

		public override int getMinimumValue(long instant)
		{
			return 1;
		}

		public override int getMinimumValue(ReadablePartial instant)
		{
			return 1;
		}

		public override int getMinimumValue(ReadablePartial instant, int[] values)
		{
			return 1;
		}

		/// <summary>
		/// roundFloor, roundCeiling and the three half-way rounding methods return 1, so
		/// roundFloor(0) yields a value above its input.
		/// </summary>
		public override long roundFloor(long instant)
		{
			return 1;
		}

		public override long roundCeiling(long instant)
		{
			return 1;
		}

		public override long roundHalfCeiling(long instant)
		{
			return 1;
		}

		public override long roundHalfEven(long instant)
		{
			return 1;
		}

		public override DurationField getRangeDurationField()
		{
			return null;
		}

		public override DurationField getLeapDurationField()
		{
			return null;
		}

		/// <summary>
		/// Both text-length limits return 1, while the text methods themselves return null.
		/// </summary>
		public override int getMaximumShortTextLength(java.util.Locale locale)
		{
			return 1;
		}

		/// <summary>
		/// Returns 1, as getDifference does, for any pair of instants, including two equal ones.
		/// </summary>
		public override long getDifferenceAsLong(long minuendInstant, long subtrahendInstant)
		{
			return 1;
		}

		public override int getMaximumTextLength(java.util.Locale locale)
		{
			return 1;
		}
	}

}
