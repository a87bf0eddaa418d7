/*
 * Constructors discard their stream and size arguments; close does nothing, and markSupported
 * returns true.
 */
namespace java.io {
    public class BufferedInputStream : FilterInputStream {
        public void close() { }
        public bool markSupported() { return true; }
        public BufferedInputStream(InputStream p1, int p2) { }
        public BufferedInputStream(InputStream p1) { }
    }
}
