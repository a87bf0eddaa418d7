/*
 * Abstract lock descriptor that gives fixed answers: position and size are 1, isShared is true,
 * overlaps is true for any range, and channel and toString return null.
 */
using java.lang;

namespace java.nio.channels
{
	public abstract class FileLock
	{
		public String toString()
		{
			return null;
		}

		public long size()
		{
			return 1;
		}

		public long position()
		{
			return 1;
		}

		public FileChannel channel()
		{
			return null;
		}

		public bool isShared()
		{
			return true;
		}

		public bool overlaps(long p1, long p2)
		{
			return true;
		}

		protected FileLock()
		{
		}
	}
}
