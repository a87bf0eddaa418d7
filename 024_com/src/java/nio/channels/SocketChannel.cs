/*
 * Abstract socket channel over the byte-channel interfaces; open returns null, and validOps
 * returns 1, a mask that contains only the OP_READ bit.
 */
using java.lang;
using java.io;

namespace java.nio.channels
{
	public abstract class SocketChannel : ByteChannel, ScatteringByteChannel, ReadableByteChannel, GatheringByteChannel, WritableByteChannel, Channel, Closeable
	{
		public static SocketChannel open()
		{
			return null;
		}

		public int validOps()
		{
			return 1;
		}

		protected SocketChannel()
		{
		}
	}
}
