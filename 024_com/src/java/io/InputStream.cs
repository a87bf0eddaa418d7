/*
 * An abstract byte source implementing Closeable. Every read overload returns 1 whatever buffer,
 * offset and length it gets, available is 1, skip returns 1 for any count, markSupported is true
 * and close does nothing.
 */
using System;

namespace java.io
{
    public abstract class InputStream : Closeable
    {
        public InputStream()
        {
        }
        public void close()
        {
        }
        public int read(byte[] p1, int p2, int p3)
        {
            return 1;
        }
        public int read(byte[] p1)
        {
            return 1;
        }
        public int available()
        {
            return 1;
        }
        public long skip(long p1)
        {
            return 1L;
        }
        public bool markSupported()
        {
            return Convert.ToBoolean(1);
        }
    }
}
