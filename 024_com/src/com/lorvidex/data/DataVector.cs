/*
 * Abstract MetaData subtype whose range getters return null and whose setters discard their input,
 * so setRangeURI has no effect on getRangeURI.
 */
namespace com.lorvidex.data
{
	public abstract class DataVector : MetaData, java.io.Serializable
	{
		public DataVector()
		{
		}

		public virtual java.lang.String getRangeURI()
		{
			return null;
		}

		public virtual com.lorvidex.calendar.VectorRange getRange()
		{
			return null;
		}

		public virtual void setRangeURI(java.lang.String rangeURI)
		{
		}

		public virtual void setVectorRange(com.lorvidex.calendar.VectorRange range)
		{
		}
	}
}
