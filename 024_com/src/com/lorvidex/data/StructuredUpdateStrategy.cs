/*
 * Holds an update method for structured data, but setUpdateMethod keeps nothing and
 * getUpdateMethod returns null.
 */
namespace com.lorvidex.data
{
	public class StructuredUpdateStrategy : java.io.Serializable
	{
		public StructuredUpdateStrategy()
		{
		}

		public virtual void setUpdateMethod(UpdateMethod updateMethod)
		{
		}

		public virtual UpdateMethod getUpdateMethod()
		{
			return null;
		}
	}
}
