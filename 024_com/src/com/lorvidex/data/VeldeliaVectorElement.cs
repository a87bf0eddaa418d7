/*
 * Abstract base for elements indexed by a Long whose constructors ignore the index and status, and
 * whose getIndex and getIndexAsString return null.
 */
namespace com.lorvidex.data
{
	public abstract class VeldeliaVectorElement : DataElement
	{
		public VeldeliaVectorElement()
		{
		}

		public VeldeliaVectorElement(java.lang.Long index)
		{
		}

		public VeldeliaVectorElement(java.lang.Long index, int status)
		{
		}

		public virtual java.lang.Long getIndex()
		{
			return null;
		}

		public virtual java.lang.String getIndexAsString()
		{
			return null;
		}
	}
}
