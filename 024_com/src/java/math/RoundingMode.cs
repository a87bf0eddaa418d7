namespace java.math {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Enum
    /// </summary>
    public class RoundingMode : java.lang.Enum {
        /// <summary>
        /// Public no-argument constructor, so instances can be made freely rather than being fixed
        /// constants.
        /// </summary>
        public RoundingMode() {}
    }
}
