namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class Bits {
        /// <summary>
        /// Empty placeholder type with no members.
        /// </summary>
        public Bits() {}
    }
}
