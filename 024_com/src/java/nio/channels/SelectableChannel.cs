/*
 * Abstract closeable channel whose register ignores the selector and interest mask and returns
 * null.
 */
using java.lang;
using java.io;

namespace java.nio.channels
{
	public abstract class SelectableChannel : Channel, Closeable
	{
		public SelectionKey register(Selector p1, int p2)
		{
			return null;
		}

		protected SelectableChannel()
		{
		}
	}
}
