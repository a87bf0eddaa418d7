/*
 * Property container base for series and vectors in which getProperty, getProperties and
 * properties all return null and setProperties keeps nothing.
 */
namespace com.lorvidex.data
{
	public class MetaData : java.io.Serializable
	{
		public MetaData()
		{
		}

		public virtual DataProperty getProperty(java.lang.String name)
		{
			return null;
		}

		public virtual DataProperty[] getProperties()
		{
			return null;
		}

		public virtual void setProperties(DataProperty[] properties)
		{
		}

		public virtual java.util.Collection properties()
		{
			return null;
		}
	}
}
