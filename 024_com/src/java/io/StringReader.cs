/*
 * Reads nothing from its string: the constructor discards it, read and skip return 1,
 * markSupported and ready return true, and close, mark and reset do nothing.
 */
namespace java.io {
    public class StringReader : Reader {
        public StringReader(java.lang.String p1) { }
        public void close() { }
        public void mark(int p1) { }
        public void reset() { }
        public int read(char[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public long skip(long p1) { return 1L; }
        public bool markSupported() { return true; }
        public bool ready() { return true; }
    }
}
