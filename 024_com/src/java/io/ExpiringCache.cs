namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class ExpiringCache {
        /// <summary>
        /// Empty placeholder with no members.
        /// </summary>
        public ExpiringCache() {}
    }
}
