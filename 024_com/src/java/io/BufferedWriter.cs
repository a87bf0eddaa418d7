/*
 * Constructors discard the target writer and size; each write, flush, close and newLine call does
 * nothing.
 */
namespace java.io {
    public class BufferedWriter : Writer {
        public BufferedWriter(Writer p1, int p2) { }
        public BufferedWriter(Writer p1) { }
        public void write(int p1) { }
        public void write(java.lang.String p1, int p2, int p3) { }
        public void write(char[] p1, int p2, int p3) { }
        public void close() { }
        public void flush() { }
        public void newLine() { }
    }
}
