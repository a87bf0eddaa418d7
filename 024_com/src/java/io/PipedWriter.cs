namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.Writer
    /// </summary>
    public class PipedWriter : Writer {
        /// <summary>
        /// The reader is not connected, and write data is discarded.
        /// </summary>
        public PipedWriter(PipedReader p1) {}
        public PipedWriter() {}
        public void write(int p1) {}
        public void write(char[] p1, int p2, int p3) {}
        public void close() {}
    }
}
