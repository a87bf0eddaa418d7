namespace java.math {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class BitSieve {
        /// <summary>
        /// Empty placeholder type. It has no members beyond its constructor.
        /// </summary>
        public BitSieve() {}
    }
}
