namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.FilterOutputStream
    /// </summary>
    public class BufferedOutputStream : FilterOutputStream {
        /// <summary>
        /// Empty placeholder with no members.
        /// </summary>
        public BufferedOutputStream() {}
    }
}
