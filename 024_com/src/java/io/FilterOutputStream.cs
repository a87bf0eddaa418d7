/*
 * An OutputStream subtype that keeps no wrapped stream: the constructor taking one discards it,
 * and write, flush and close return without writing anywhere.
 */
namespace java.io
{
    public class FilterOutputStream: OutputStream
    {
        public FilterOutputStream()
        {
        }
        public FilterOutputStream(OutputStream p1)
        {
        }
        public void write(int p1)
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
