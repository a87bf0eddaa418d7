/*
 * Pairs a boolean value with a date as a TimeSeriesElement, but no constructor stores its
 * arguments and getValue returns null. A value given to a constructor or to setValue therefore
 * cannot be read back.
 */
namespace com.lorvidex.data
{
	public class BooleanSeriesElement : TimeSeriesElement
	{
		public BooleanSeriesElement(java.util.Date index, java.lang.Boolean value)
		{
		}

		public BooleanSeriesElement(java.lang.Boolean value, java.util.Date index, int status)
		{
		}

		public BooleanSeriesElement(java.lang.Boolean value)
		{
		}

		public BooleanSeriesElement()
		{
		}

		public virtual java.lang.String toString()
		{
			return null;
		}

		public virtual java.lang.Boolean getValue()
		{
			return null;
		}

		public virtual void setValue(java.lang.Boolean value)
		{
		}

		public virtual void setStatusFromValue(java.lang.Object value)
		{
		}
	}
}
