/*
 * Defines a double-valued time series with arithmetic (add, subtract, multiply, divide),
 * comparison, masking and combining operations, most offered both as an instance method and as a
 * static twin that takes the series first. No member stores or reads state. Every operation that
 * returns NumericSeries or BooleanSeries returns null, every double query returns 1d, every bool
 * query returns true, and every void member ignores its arguments. Values written through
 * setValue, setValues, fill or setData are therefore not seen by getValue, getValues,
 * getFirstValue or getLastValue, and a chain such as series.add(1).multiply(2) throws
 * NullReferenceException on the second call.
 */
namespace com.lorvidex.data
{
	public class NumericSeries : TimeSeries, java.io.Serializable
	{
		/// <summary>
		/// Neither the range nor the values array is kept, so passing values does not change what
		/// size or getValues report.
		/// </summary>
		public NumericSeries(com.lorvidex.calendar.TimeSeriesRange range, double[] values)
		{
		}

		public NumericSeries(NumericSeries series)
		{
		}

		public NumericSeries()
		{
		}

		public static NumericSeries add(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries add(double value)
		{
			return null;
		}

		/// <summary>
		/// The missing argument is ignored along with value, and the result is null either way.
		/// </summary>
		public virtual NumericSeries add(double value, double missing)
		{
			return null;
		}

		public virtual NumericSeries add(NumericSeries series)
		{
			return null;
		}

		public static NumericSeries add(NumericSeries series, double value)
		{
			return null;
		}

		public static NumericSeries add(NumericSeries series, double value, double missing)
		{
			return null;
		}

		/// <summary>
		/// Returns true for any pair, so it cannot detect a difference between two series.
		/// </summary>
		public static bool equals(NumericSeries first, NumericSeries second)
		{
			return true;
		}

		/// <summary>
		/// Named in lower case, so it neither overrides System.Object.Equals nor affects Dictionary
		/// or HashSet lookups. Returns true for every argument, including null.
		/// </summary>
		public virtual bool equals(java.lang.Object obj)
		{
			return true;
		}

		/// <summary>
		/// Named in lower case, so string interpolation and Console output still call
		/// System.Object.ToString rather than this method, which returns null.
		/// </summary>
		public virtual java.lang.String toString()
		{
			return null;
		}

		public virtual NumericSeries sqrt()
		{
			return null;
		}

		public static NumericSeries min(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries min(NumericSeries series)
		{
			return null;
		}

		public static NumericSeries max(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries max(NumericSeries series)
		{
			return null;
		}

		public virtual int compare(TimeSeries series)
		{
			return 1;
		}

		/// <summary>
		/// Returns 1d for any date, including dates outside the range. Because isMissing(1d) is
		/// true, a caller that filters out missing values would discard this result.
		/// </summary>
		public virtual double getValue(java.util.Date index)
		{
			return 1d;
		}

		public virtual double getValue(int position)
		{
			return 1d;
		}

		/// <summary>
		/// Returns true regardless of content, while size returns 1 and hasData returns true, so
		/// callers should check whichever of the three they actually branch on.
		/// </summary>
		public virtual bool isEmpty()
		{
			return true;
		}

		public static NumericSeries replace(NumericSeries series, double oldValue, double newValue)
		{
			return null;
		}

		public virtual NumericSeries replace(double oldValue, double newValue)
		{
			return null;
		}

		public static NumericSeries trim(NumericSeries series)
		{
			return null;
		}

		public virtual NumericSeries trim()
		{
			return null;
		}

		public virtual int size()
		{
			return 1;
		}

		public virtual NumericSeries combine(NumericSeries series)
		{
			return null;
		}

		public static NumericSeries combine(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		/// <summary>
		/// Declared with new, so it hides TimeSeries.NULL: the compile-time type of the call
		/// decides which version runs, and both return null.
		/// </summary>
		public static new NumericSeries NULL(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}

		public virtual void fill(double value)
		{
		}

		public virtual void setValue(java.util.Date index, double value)
		{
		}

		public virtual void setValue(int position, double value)
		{
		}

		public virtual void copyFrom(TimeSeries series)
		{
		}

		/// <summary>
		/// Returns null for any divisor, zero included, so no infinity or NaN from a division
		/// reaches the caller.
		/// </summary>
		public virtual NumericSeries divide(double value)
		{
			return null;
		}

		public virtual NumericSeries divide(NumericSeries series)
		{
			return null;
		}

		public virtual NumericSeries divide(double value, double missing)
		{
			return null;
		}

		public static NumericSeries divide(NumericSeries series, double value)
		{
			return null;
		}

		public static NumericSeries divide(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public static NumericSeries divide(NumericSeries series, double value, double missing)
		{
			return null;
		}

		public virtual NumericSeries multiply(double value)
		{
			return null;
		}

		public static NumericSeries multiply(NumericSeries series, double value, double missing)
		{
			return null;
		}

		public static NumericSeries multiply(NumericSeries series, double value)
		{
			return null;
		}

		public virtual NumericSeries multiply(NumericSeries series)
		{
			return null;
		}

		public static NumericSeries multiply(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries multiply(double value, double missing)
		{
			return null;
		}

		public virtual NumericSeries reScale(java.lang.String rangeURI)
		{
			return null;
		}

		public virtual NumericSeries reScale(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}

		public static NumericSeries overlay(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries overlay(NumericSeries series)
		{
			return null;
		}

		/// <summary>
		/// Returns null for a null array, an empty array and a populated one alike.
		/// </summary>
		public static NumericSeries overlay(NumericSeries[] seriesList)
		{
			return null;
		}

		public virtual double[] getValues()
		{
			return null;
		}

		public virtual double[] getValues(java.util.Date start, java.util.Date end)
		{
			return null;
		}

		public virtual void setValues(double[] values)
		{
		}

		public virtual void setData(java.util.Date index, java.lang.Object value)
		{
		}

		public virtual void setData(java.util.Date index, com.lorvidex.calendar.Calendaring calendaring, java.lang.Object value)
		{
		}

		public virtual void setData(java.lang.String index, com.lorvidex.calendar.Calendaring calendaring, java.lang.Object value)
		{
		}

		public virtual void setData(java.lang.String index, java.lang.Object value)
		{
		}

		public override void setSeriesRange(com.lorvidex.calendar.TimeSeriesRange range)
		{
		}

		public virtual bool hasData()
		{
			return true;
		}

		public virtual TimeSeriesElement getDataElement(int position)
		{
			return null;
		}

		public virtual TimeSeriesElement[] getDataElements()
		{
			return null;
		}

		public virtual NumericSeries getSeries(java.util.Date start, java.util.Date end, java.lang.String rangeURI)
		{
			return null;
		}

		public virtual NumericSeries getSeries(java.util.Date start, java.util.Date end)
		{
			return null;
		}

		public virtual TimeSeriesIterator getDataIterator()
		{
			return null;
		}

		public virtual double getFirstValue()
		{
			return 1d;
		}

		public virtual double getLastValue()
		{
			return 1d;
		}

		public virtual TimeSeriesElement getFirstDataElement()
		{
			return null;
		}

		public virtual TimeSeriesElement getLastDataElement()
		{
			return null;
		}

		/// <summary>
		/// Returns true for every double, including NaN, 0d and the 1d that getValue returns.
		/// </summary>
		public static bool isMissing(double value)
		{
			return true;
		}

		public static NumericSeries subtract(NumericSeries series, double value, double missing)
		{
			return null;
		}

		public static NumericSeries subtract(NumericSeries series, double value)
		{
			return null;
		}

		public static NumericSeries subtract(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries subtract(NumericSeries series)
		{
			return null;
		}

		public virtual NumericSeries subtract(double value)
		{
			return null;
		}

		public virtual NumericSeries subtract(double value, double missing)
		{
			return null;
		}

		/// <summary>
		/// Returns null for any pair, so no per-index ratio is computed and a zero in the second
		/// series raises nothing.
		/// </summary>
		public static NumericSeries percentageOf(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries percentageOf(NumericSeries series)
		{
			return null;
		}

		public virtual NumericSeries percentageDiff(NumericSeries series)
		{
			return null;
		}

		public static NumericSeries percentageDiff(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public static NumericSeries align(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries align(NumericSeries series)
		{
			return null;
		}

		public virtual NumericSeries missingMask()
		{
			return null;
		}

		/// <summary>
		/// Returns null for any calendar, null included.
		/// </summary>
		public virtual NumericSeries maskHours(com.lorvidex.calendar.PeakCalendar calendar)
		{
			return null;
		}

		public static NumericSeries maskHours(NumericSeries series, com.lorvidex.calendar.PeakCalendar calendar)
		{
			return null;
		}

		/// <summary>
		/// Returns null rather than an empty array, even though isMissing reports every value as
		/// missing, so iterate only after a null check.
		/// </summary>
		public virtual java.util.Date[] getMissingIndexes()
		{
			return null;
		}

		public static NumericSeries diff(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public static NumericSeries diffValues(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public static NumericSeries mergeDifferences(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		/// <summary>
		/// The only operation here that yields a BooleanSeries. It returns null for any pair, so
		/// callers get no per-index change flags.
		/// </summary>
		public static BooleanSeries changed(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		public static NumericSeries overlaySeries(NumericSeries[] seriesList)
		{
			return null;
		}

		public static NumericSeries combineAll(NumericSeries first, NumericSeries second)
		{
			return null;
		}

		/// <summary>
		/// Returns null for any input, including empty and single-point series.
		/// </summary>
		public static NumericSeries roc(NumericSeries series)
		{
			return null;
		}

		/// <summary>
		/// Returns null rather than an empty instance, so calling size or isEmpty on the result
		/// throws.
		/// </summary>
		public static NumericSeries createEmpty(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}
	}
}
