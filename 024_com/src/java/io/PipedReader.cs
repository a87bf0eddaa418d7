/*
 * Constructors discard the writer and size; connect stores nothing and close does nothing.
 */
namespace java.io {
    public class PipedReader : Reader {
        public PipedReader(PipedWriter p1, int p2) {}
        public PipedReader() {}
        public PipedReader(int p1) {}
        public PipedReader(PipedWriter p1) {}
        public void close() {}
        public void connect(PipedWriter p1) {}
    }
}
