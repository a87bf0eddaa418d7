namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.io.OutputStreamWriter
    /// </summary>
    public class FileWriter : OutputStreamWriter {
        /// <summary>
        /// Empty placeholder that opens no file.
        /// </summary>
        public FileWriter() {}
    }
}
