/*
 * Pairs a string value with a Long index through VeldeliaVectorElement. The constructors and
 * setValue keep nothing, and getValue and toString return null, so no value given in can be read
 * back.
 */
namespace com.lorvidex.data
{
	public class StringVectorElement : VeldeliaVectorElement
	{
		public StringVectorElement(java.lang.Long index, java.lang.String value)
		{
		}

		public StringVectorElement(java.lang.String value, java.lang.Long index, int status)
		{
		}

		public StringVectorElement(java.lang.String value)
		{
		}

		public StringVectorElement()
		{
		}

		public virtual java.lang.String toString()
		{
			return null;
		}

		public virtual java.lang.String getValue()
		{
			return null;
		}

		public virtual void setValue(java.lang.String value)
		{
		}

		public virtual void setStatusFromValue(java.lang.Object value)
		{
		}
	}
}
