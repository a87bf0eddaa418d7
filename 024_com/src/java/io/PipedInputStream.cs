namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.InputStream
    /// </summary>
    public class PipedInputStream : InputStream {
        /// <summary>
        /// Empty placeholder. PipedOutputStream accepts it but does not connect to it.
        /// </summary>
        public PipedInputStream() {}
    }
}
