/*
 * Constructors discard the array, offset and length; close and mark do nothing, and markSupported
 * returns true.
 */
namespace java.io {
    public class ByteArrayInputStream : InputStream {
        public ByteArrayInputStream(byte[] p1, int p2, int p3) { }
        public ByteArrayInputStream(byte[] p1) { }
        public void close() { }
        public void mark(int p1) { }
        public bool markSupported() { return true; }
    }
}
