namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.InputStreamReader
    /// </summary>
    public class FileReader : InputStreamReader {
        /// <summary>
        /// Empty placeholder that opens no file.
        /// </summary>
        public FileReader() {}
    }
}
