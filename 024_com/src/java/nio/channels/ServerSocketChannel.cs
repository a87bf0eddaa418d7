/*
 * Abstract server socket channel; open returns null, and validOps returns 1, the OP_READ bit
 * value.
 */
using java.lang;

namespace java.nio.channels
{
	public abstract class ServerSocketChannel
	{
		public static ServerSocketChannel open()
		{
			return null;
		}

		public int validOps()
		{
			return 1;
		}

		protected ServerSocketChannel()
		{
		}
	}
}
