/*
 * Keeps no pushback buffer: the unread overloads store nothing and read returns 1 whatever was
 * unread; skip returns 1, markSupported and ready return true, and close, mark and reset do
 * nothing.
 */
namespace java.io {
    public class PushbackReader : FilterReader {
        public PushbackReader(Reader p1) { }
        public PushbackReader(Reader p1, int p2) { }
        public void close() { }
        public void mark(int p1) { }
        public void reset() { }
        public int read(char[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public long skip(long p1) { return 1L; }
        public bool markSupported() { return true; }
        public bool ready() { return true; }
        public void unread(int p1) { }
        public void unread(char[] p1) { }
        public void unread(char[] p1, int p2, int p3) { }
    }
}
