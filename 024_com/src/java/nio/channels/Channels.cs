/*
 * Holds four static factories that take a byte channel, plus a string for the reader and writer
 * forms. Each factory returns null without reading its arguments, so callers get no stream, reader
 * or writer.
 */
using java.lang;
using java.io;

namespace java.nio.channels
{
	public class Channels
	{
		public static Reader newReader(ReadableByteChannel p1, String p2)
		{
			return null;
		}

		public static InputStream newInputStream(ReadableByteChannel p1)
		{
			return null;
		}

		public static OutputStream newOutputStream(WritableByteChannel p1)
		{
			return null;
		}

		public static Writer newWriter(WritableByteChannel p1, String p2)
		{
			return null;
		}
	}
}
