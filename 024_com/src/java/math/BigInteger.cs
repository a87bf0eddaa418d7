namespace java.math {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Number
    /// </summary>
    public class BigInteger : java.lang.Number, java.lang.Comparable {
        /// <summary>
        /// Has only a constructor. BigDecimal methods that return BigInteger give null.
        /// </summary>
        public BigInteger() {}
    }
}
