/*
 * Abstract base for dated elements whose constructors ignore the index and status, and whose
 * getIndex and getIndexAsString return null.
 */
namespace com.lorvidex.data
{
	public abstract class TimeSeriesElement : DataElement
	{
		public TimeSeriesElement()
		{
		}

		public TimeSeriesElement(java.util.Date index)
		{
		}

		public TimeSeriesElement(java.util.Date index, int status)
		{
		}

		public virtual java.util.Date getIndex()
		{
			return null;
		}

		public virtual java.lang.String getIndexAsString()
		{
			return null;
		}
	}
}
