using System;
using java.util;
using java.text;
using java.lang;
using String = java.lang.String;

namespace com.lorvidex.util {
    /// <summary>
    /// A simple utility class that supports the validation of date expressions.
    /// </summary>
    public class DateExpressionManager {
        /// <summary>
        /// The base and date arguments are not stored.
        /// </summary>
        public DateExpressionManager(Date base_p) { }

        public DateExpressionManager(Date base_p, Date date) { }

        public DateExpressionManager() { }

        /// <summary>
        /// Returns true for any expression, including null, and the carry array is left untouched.
        /// </summary>
        public bool isValid(String expression, String[] carry) { return true; }
    }
}
