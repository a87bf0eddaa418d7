/*
 * Keeps no pushback buffer: the unread overloads store nothing and read returns 1 whether or not
 * unread was called; available and skip return 1, and markSupported returns true.
 */
namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.FilterInputStream
    /// </summary>
    public class PushbackInputStream : FilterInputStream {
        public PushbackInputStream(InputStream p1, int p2) {}
        public PushbackInputStream(InputStream p1) {}
        public int read() { return 1; }
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public int available() { return 1; }
        public long skip(long p1) { return 1L; }
        public bool markSupported() { return true; }
        public void unread(int p1) {}
        public void unread(byte[] p1) {}
        public void unread(byte[] p1, int p2, int p3) {}
    }
}
