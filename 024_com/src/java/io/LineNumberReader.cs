/*
 * Counts no lines: getLineNumber returns 1 even after setLineNumber(5), readLine returns null, and
 * read and skip return 1; the only constructor takes no source reader.
 */
namespace java.io {
    public class LineNumberReader : BufferedReader {
        public java.lang.String readLine() { return default(java.lang.String); }
        public int getLineNumber() { return 1; }
        public void mark(int p1) { }
        public void reset() { }
        public int read(char[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public long skip(long p1) { return 1L; }
        public void setLineNumber(int p1) { }
        public LineNumberReader() { }
    }
}
