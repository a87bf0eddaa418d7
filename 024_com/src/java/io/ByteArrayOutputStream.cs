namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.OutputStream
    /// </summary>
    public class ByteArrayOutputStream : OutputStream {
        /// <summary>
        /// The size argument is not checked, and no buffer is kept.
        /// </summary>
        public ByteArrayOutputStream(int p1) {}
        public ByteArrayOutputStream() {}
        public void close() {}
    }
}
