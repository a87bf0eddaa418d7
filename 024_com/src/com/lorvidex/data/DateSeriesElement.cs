/*
 * Pairs a Date value with a Date index, but the constructors keep nothing and getValue returns
 * null. The value given to any constructor or to setValue is not read back.
 */
namespace com.lorvidex.data
{
	public class DateSeriesElement : TimeSeriesElement
	{
		public DateSeriesElement(java.util.Date index, java.util.Date value)
		{
		}

		public DateSeriesElement(java.util.Date value, java.util.Date index, int status)
		{
		}

		public DateSeriesElement(java.util.Date value)
		{
		}

		public DateSeriesElement()
		{
		}

		public virtual java.lang.String toString()
		{
			return null;
		}

		public virtual java.util.Date getValue()
		{
			return null;
		}

		public virtual void setValue(java.util.Date value)
		{
		}

		public virtual void setStatusFromValue(java.lang.Object value)
		{
		}
	}
}
