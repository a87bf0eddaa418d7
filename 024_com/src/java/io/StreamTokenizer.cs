namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class StreamTokenizer {
        /// <summary>
        /// Empty placeholder with no tokenizing members.
        /// </summary>
        public StreamTokenizer() {}
    }
}
