/*
 * Event base whose constructor discards the source, so getSource and toString both return null.
 */
using java.lang;

namespace java.util
{
	public class EventObject : java.io.Serializable
	{
		public EventObject(Object p1)
		{
		}

		public String toString()
		{
			return null;
		}

		public Object getSource()
		{
			return null;
		}
	}
}
