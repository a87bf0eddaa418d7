/*
 * Abstract base of NumericSeries and BooleanSeries that adds identifier, range and date-index
 * accessors to MetaData. Each getter returns null and each setter keeps nothing, so setIndexes
 * does not change what getIndexes returns.
 */
namespace com.lorvidex.data
{
	public abstract class TimeSeries : MetaData, java.io.Serializable
	{
		public TimeSeries()
		{
		}

		/// <summary>
		/// NumericSeries and BooleanSeries hide this with their own static NULL declared with new,
		/// so the version called depends on the compile-time type used.
		/// </summary>
		public static TimeSeries NULL(com.lorvidex.calendar.TimeSeriesRange range)
		{
			return null;
		}

		public virtual java.lang.String getId()
		{
			return null;
		}

		public virtual java.lang.String getRangeURI()
		{
			return null;
		}

		public virtual com.lorvidex.calendar.TimeSeriesRange getRange()
		{
			return null;
		}

		public virtual void setSeriesRange(com.lorvidex.calendar.TimeSeriesRange range)
		{
		}

		public virtual void setRangeURI(java.lang.String rangeURI)
		{
		}

		public virtual java.util.Date[] getIndexes()
		{
			return null;
		}

		public virtual java.util.Date[] getEndIndexes()
		{
			return null;
		}

		public virtual void setIndexes(java.util.Date[] indexes)
		{
		}

		public virtual void setIdentifier(java.lang.String identifier)
		{
		}

		public virtual java.lang.String[] getIndexesAsStrings(java.lang.String format)
		{
			return null;
		}
	}
}
