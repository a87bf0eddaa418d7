/*
 * Abstract selection key with interest constants 1, 4, 8 and 16, each occupying a distinct bit, so
 * they can be OR-ed into one mask; for example, OP_READ | OP_WRITE is 5. The attachment methods
 * return null, and every readiness test returns true.
 */
using java.lang;

namespace java.nio.channels
{
	public abstract class SelectionKey
	{
		public const int OP_READ = 1;

		public const int OP_WRITE = 4;

		public const int OP_CONNECT = 8;

		public const int OP_ACCEPT = 16;

		/// <summary>
		/// Does not keep p1, so attachment still returns null afterwards.
		/// </summary>
		public Object attach(Object p1)
		{
			return null;
		}

		public Object attachment()
		{
			return null;
		}

		public bool isAcceptable()
		{
			return true;
		}

		public bool isConnectable()
		{
			return true;
		}

		public bool isReadable()
		{
			return true;
		}

		public bool isWritable()
		{
			return true;
		}

		protected SelectionKey()
		{
		}
	}
}
