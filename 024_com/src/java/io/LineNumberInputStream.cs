/*
 * Counts no lines: getLineNumber returns 1 even after setLineNumber(10); read, available and skip
 * return 1, and mark and reset do nothing.
 */
namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.FilterInputStream
    /// </summary>
    public class LineNumberInputStream : FilterInputStream {
        public LineNumberInputStream(InputStream p1) {}
        public int getLineNumber() { return 1; }
        public void mark(int p1) {}
        public void reset() {}
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public int available() { return 1; }
        public long skip(long p1) { return 1L; }
        public void setLineNumber(int p1) {}
    }
}
