/*
 * Connects to nothing: constructors discard the input stream, and write and close do nothing.
 */
namespace java.io {
    public class PipedOutputStream : OutputStream {
        public PipedOutputStream(PipedInputStream p1) {}
        public PipedOutputStream() {}
        public void write(int p1) {}
        public void write(byte[] p1, int p2, int p3) {}
        public void close() {}
    }
}
