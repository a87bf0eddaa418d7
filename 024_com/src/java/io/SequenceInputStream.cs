/*
 * Concatenates nothing: constructors discard the enumeration or the two streams, both read
 * overloads and available return 1, and close does nothing.
 */
namespace java.io {
    public class SequenceInputStream : InputStream {
        public SequenceInputStream(java.util.Enumeration p1) { }
        public SequenceInputStream(InputStream p1, InputStream p2) { }
        public void close() { }
        public int read() { return 1; }
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public int available() { return 1; }
    }
}
