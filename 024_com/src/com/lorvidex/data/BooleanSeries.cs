/*
 * Defines a boolean-valued time series deriving from TimeSeries in which every member returns a
 * fixed result: queries give null, true or 1, and every mutator discards its arguments. The class
 * has no fields, so calls share no state and need no order. A value passed to setValue, fill,
 * setValues or setData is not returned by getValue, getValues or getFirstValue afterwards. The
 * combining operations and, overlay and align return null in both their instance and static forms,
 * so callers must null-check before chaining.
 */
namespace com.lorvidex.data
{
	public class BooleanSeries : TimeSeries, java.io.Serializable
	{
		public BooleanSeries(BooleanSeries series)
		{
		}

		public BooleanSeries()
		{
		}

		/// <summary>
		/// Returns true for any pair, including two nulls or series of different sizes.
		/// </summary>
		public static bool equals(BooleanSeries first, BooleanSeries second)
		{
			return true;
		}

		/// <summary>
		/// Named in lower case, so it does not override System.Object.Equals, and hash-based
		/// collections and == keep using reference identity. Returns true for every argument, null
		/// included.
		/// </summary>
		public virtual bool equals(java.lang.Object obj)
		{
			return true;
		}

		public virtual int compare(TimeSeries series)
		{
			return 1;
		}

		public virtual java.lang.Boolean getValue(int position)
		{
			return null;
		}

		public virtual java.lang.Boolean getValue(java.util.Date index)
		{
			return null;
		}

		/// <summary>
		/// Returns true regardless of content, while size returns 1 and hasData returns true, so
		/// callers should test whichever answer they actually rely on.
		/// </summary>
		public virtual bool isEmpty()
		{
			return true;
		}

		public virtual int size()
		{
			return 1;
		}

		/// <summary>
		/// Declared with new, so it hides TimeSeries.NULL: a call through the BooleanSeries type
		/// binds here at compile time, and a call through TimeSeries binds to the base. Both return
		/// null.
		/// </summary>
		public static new BooleanSeries NULL(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}

		public virtual void fill(java.lang.Boolean value)
		{
		}

		public virtual void setValue(java.util.Date index, java.lang.Boolean value)
		{
		}

		public virtual void setValue(int position, java.lang.Boolean value)
		{
		}

		public virtual BooleanSeries and(BooleanSeries series)
		{
			return null;
		}

		public static BooleanSeries and(BooleanSeries first, BooleanSeries second)
		{
			return null;
		}

		public virtual void copyFrom(TimeSeries series)
		{
		}

		public virtual BooleanSeries reScale(java.lang.String rangeURI)
		{
			return null;
		}

		public virtual BooleanSeries reScale(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}

		public virtual BooleanSeries overlay(BooleanSeries series)
		{
			return null;
		}

		public static BooleanSeries overlay(BooleanSeries first, BooleanSeries second)
		{
			return null;
		}

		public virtual java.lang.Boolean[] getValues()
		{
			return null;
		}

		public virtual java.lang.Boolean[] getValues(java.util.Date start, java.util.Date end)
		{
			return null;
		}

		public virtual void setValues(java.lang.Boolean[] values)
		{
		}

		public virtual void setData(java.lang.String index, com.lorvidex.calendar.Calendaring calendaring, java.lang.Object value)
		{
		}

		public virtual void setData(java.lang.String index, java.lang.Object value)
		{
		}

		public virtual void setData(java.util.Date index, com.lorvidex.calendar.Calendaring calendaring, java.lang.Object value)
		{
		}

		public virtual void setData(java.util.Date index, java.lang.Object value)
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

		public virtual BooleanSeries getSeries(java.util.Date start, java.util.Date end)
		{
			return null;
		}

		public virtual BooleanSeries getSeries(java.util.Date start, java.util.Date end, java.lang.String rangeURI)
		{
			return null;
		}

		public virtual TimeSeriesIterator getDataIterator()
		{
			return null;
		}

		public virtual java.lang.Boolean getFirstValue()
		{
			return null;
		}

		public virtual java.lang.Boolean getLastValue()
		{
			return null;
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
		/// Returns true for null, true and false alike, so the null that getValue returns also
		/// counts as missing.
		/// </summary>
		public static bool isMissing(java.lang.Boolean value)
		{
			return true;
		}

		public virtual BooleanSeries align(BooleanSeries series)
		{
			return null;
		}

		public static BooleanSeries align(BooleanSeries first, BooleanSeries second)
		{
			return null;
		}
	}
}
