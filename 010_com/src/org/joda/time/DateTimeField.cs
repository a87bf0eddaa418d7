/*
 * Declares the Joda-Time field API as abstract members over instants held as long milliseconds,
 * and a subclass must supply each one. getDurationField, getRangeDurationField and
 * getLeapDurationField link a field to its DurationField units.
 */
namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.DateTimeField
	/// </summary>
	public abstract class DateTimeField
	{
		/// <summary>
		/// Returns a new instant with value field units added. The long and int overloads differ
		/// only in the width of the amount.
		/// </summary>
		public abstract long add(long instant, long value);
		public abstract long add(long instant, int value);
		public abstract int get(long instant);
		public abstract java.lang.String toString();
		public abstract java.lang.String getName();
		public abstract DateTimeFieldType getType();
		/// <summary>
		/// The overloads set the field from an int, or from text parsed with a given locale or with
		/// none.
		/// </summary>
		public abstract long set(long instant, int value);
		public abstract long set(long instant, java.lang.String text, java.util.Locale locale);
		public abstract long set(long instant, java.lang.String text);
		/// <summary>
		/// Gives the part of the instant below the field's floor, that is, instant minus
		/// roundFloor(instant).
		/// </summary>
		public abstract long remainder(long instant);
		public abstract bool isSupported();
		/// <summary>
		/// Wraps within the field's range without carrying into larger fields. For example, month
		/// 11 plus 3 gives month 2 of the same year.
		/// </summary>
		public abstract long addWrapField(long instant, int value);
		/// <summary>
		/// Gives minuend minus subtrahend in field units; getDifferenceAsLong is the long form.
		/// </summary>
		public abstract int getDifference(long minuendInstant, long subtrahendInstant);
		/// <summary>
		/// Works on the partial's values array at fieldIndex and returns the resulting values.
		/// </summary>
		public abstract int[] addWrapPartial(ReadablePartial partial, int fieldIndex, int[] values, int valueToAdd);
		public abstract int getMaximumValue(ReadablePartial instant);
		public abstract int getMaximumValue(long instant);
		public abstract int getMaximumValue(ReadablePartial instant, int[] values);
		public abstract int getMaximumValue();
		/// <summary>
		/// The half-rounding modes differ from one another only for an instant exactly midway
		/// between floor and ceiling.
		/// </summary>
		public abstract long roundHalfFloor(long instant);
		public abstract bool isLenient();
		public abstract java.lang.String getAsText(long instant);
		public abstract java.lang.String getAsText(long instant, java.util.Locale locale);
		public abstract java.lang.String getAsText(int fieldValue, java.util.Locale locale);
		public abstract java.lang.String getAsText(ReadablePartial partial, int fieldValueToSkip, java.util.Locale locale);
		public abstract java.lang.String getAsText(ReadablePartial partial, java.util.Locale locale);
		public abstract java.lang.String getAsShortText(long instant, java.util.Locale locale);
		public abstract java.lang.String getAsShortText(ReadablePartial partial, java.util.Locale locale);
		public abstract java.lang.String getAsShortText(ReadablePartial partial, int fieldValueToSkip, java.util.Locale locale);
		public abstract java.lang.String getAsShortText(long instant);
		public abstract java.lang.String getAsShortText(int fieldValue, java.util.Locale locale);
		public abstract bool isLeap(long instant);
		public abstract DateTimeField getWrappedField();
		public abstract DurationField getDurationField();
		public abstract int getLeapAmount(long instant);
		public abstract int getMinimumValue();
		public abstract int getMinimumValue(long instant);
		public abstract int getMinimumValue(ReadablePartial instant);
		public abstract int getMinimumValue(ReadablePartial instant, int[] values);
		public abstract long roundFloor(long instant);
		public abstract long roundCeiling(long instant);
		public abstract long roundHalfCeiling(long instant);
		public abstract long roundHalfEven(long instant);
		public abstract DurationField getRangeDurationField();
		public abstract DurationField getLeapDurationField();
		public abstract int getMaximumShortTextLength(java.util.Locale locale);
		public abstract long getDifferenceAsLong(long minuendInstant, long subtrahendInstant);
		public abstract int getMaximumTextLength(java.util.Locale locale);
	}
}
