/*
 * Abstract datagram channel that implements the byte-channel interfaces. Its static open returns
 * null, and validOps reports the fixed mask 1, which equals SelectionKey.OP_READ.
 */
using java.lang;
using java.io;

namespace java.nio.channels
{
	public abstract class DatagramChannel : ByteChannel, ScatteringByteChannel, ReadableByteChannel, GatheringByteChannel, WritableByteChannel, Channel, Closeable
	{
		public static DatagramChannel open()
		{
			return null;
		}

		public int validOps()
		{
			return 1;
		}

		protected DatagramChannel()
		{
		}
	}
}
