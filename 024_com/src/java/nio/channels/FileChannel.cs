/*
 * Abstract file channel over the byte-channel interfaces whose tryLock returns null, so no
 * FileLock is obtained through it.
 */
using java.lang;
using java.io;

namespace java.nio.channels
{
	public abstract class FileChannel : ByteChannel, GatheringByteChannel, WritableByteChannel, ScatteringByteChannel, ReadableByteChannel, Channel, Closeable
	{
		public FileLock tryLock()
		{
			return null;
		}

		protected FileChannel()
		{
		}
	}
}
