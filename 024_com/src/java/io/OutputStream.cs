/*
 * An abstract byte sink implementing Closeable and Flushable, whose write, flush and close methods
 * return without effect.
 */
namespace java.io
{
    public abstract class OutputStream : Closeable, Flushable
    {
        public OutputStream()
        {
        }
        public void write(byte[] p1)
        {
        }
        public void write(byte[] p1, int p2, int p3)
        {
        }
        public void close()
        {
        }
        public void flush()
        {
        }
    }
}
