/*
 * NumericSeries subclass whose overrides of setValue, getRangeURI, getRange and getSeries also
 * return null or discard their input. Its own combine and overlay overloads for
 * SparseNumericSeries return null as well.
 */
namespace com.lorvidex.data
{
	public class SparseNumericSeries : NumericSeries
	{
		public SparseNumericSeries(SparseNumericSeries series)
		{
		}

		public SparseNumericSeries()
		{
		}

		public static NumericSeries combine(SparseNumericSeries first, SparseNumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries combine(SparseNumericSeries series)
		{
			return null;
		}

		public override void setValue(java.util.Date index, double value)
		{
		}

		public virtual void copyFrom(SparseNumericSeries series)
		{
		}

		public override java.lang.String getRangeURI()
		{
			return null;
		}

		public static NumericSeries overlay(SparseNumericSeries first, SparseNumericSeries second)
		{
			return null;
		}

		public virtual NumericSeries overlay(SparseNumericSeries series)
		{
			return null;
		}

		public override com.lorvidex.calendar.TimeSeriesRange getRange()
		{
			return null;
		}

		/// <summary>
		/// Nothing is stored and the two arrays are not compared, so arrays of different lengths
		/// raise no error.
		/// </summary>
		public virtual void setData(java.util.Date[] indexes, double[] values)
		{
		}

		public override NumericSeries getSeries(java.util.Date start, java.util.Date end)
		{
			return null;
		}

		/// <summary>
		/// Returns true for every date, including dates never passed to setValue or setData.
		/// </summary>
		public virtual bool hasIndex(java.util.Date index)
		{
			return true;
		}
	}
}
