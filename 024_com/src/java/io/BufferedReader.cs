/*
 * No member keeps state or reads its arguments: readLine returns null, both read overloads and
 * skip return 1, markSupported and ready return true, and the rest do nothing.
 */
namespace java.io {
    public class BufferedReader : Reader {
        public BufferedReader() { }
        public BufferedReader(Reader p1) { }
        public BufferedReader(Reader p1, int p2) { }
        public void close() { }
        public java.lang.String readLine() { return default(java.lang.String); }
        public void mark(int p1) { }
        public void reset() { }
        public int read(char[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public long skip(long p1) { return 1L; }
        public bool markSupported() { return true; }
        public bool ready() { return true; }
    }
}
