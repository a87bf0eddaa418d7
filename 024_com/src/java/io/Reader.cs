/*
 * Abstract base keeping no state: both read overloads and skip return 1, markSupported and ready
 * return true, and mark and reset do nothing.
 */
namespace java.io {
    public abstract class Reader : java.lang.Readable, Closeable {
        public void mark(int p1) { }
        public void reset() { }
        public int read(char[] p1) { return 1; }
        public int read() { return 1; }
        public long skip(long p1) { return 1L; }
        public bool markSupported() { return true; }
        public bool ready() { return true; }
        protected Reader() { }
    }
}
