namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class DeleteOnExitHook {
        /// <summary>
        /// Empty placeholder. No files are deleted on exit.
        /// </summary>
        public DeleteOnExitHook() {}
    }
}
