namespace java.math {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class MathContext : java.io.Serializable {
        /// <summary>
        /// Only a constructor. BigDecimal accepts it in its overloads but ignores it.
        /// </summary>
        public MathContext() {}
    }
}
