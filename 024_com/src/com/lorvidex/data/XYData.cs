/*
 * Pairs an x and a y NumericVector under MetaData, but copyFrom and both setters keep nothing and
 * both getters return null.
 */
namespace com.lorvidex.data
{
	public class XYData : MetaData, java.io.Serializable
	{
		public XYData()
		{
		}

		public virtual void copyFrom(XYData data)
		{
		}

		public virtual NumericVector getXValues()
		{
			return null;
		}

		public virtual void setXValues(NumericVector values)
		{
		}

		public virtual NumericVector getYValues()
		{
			return null;
		}

		public virtual void setYValues(NumericVector values)
		{
		}
	}
}
