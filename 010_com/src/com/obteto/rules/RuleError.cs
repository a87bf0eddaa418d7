using com.obteto.rules;

namespace com.obteto.rules
{
    /// <summary>
    /// A serializable compile or run error naming a package, a rule, a line and a message, with
    /// fluent setters. Nothing is stored. Every getter and toString returns null, and each setter
    /// returns null.
    /// </summary>
    public class RuleError : java.io.Serializable
    {
        public RuleError()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getMessage()
        {
            return null;
        }
        public RuleError setMessage(java.lang.String message)
        {
            return null;
        }
        /// <summary>
        /// The line is taken as a string, not a number, and is discarded.
        /// </summary>
        public RuleError setLine(java.lang.String line)
        {
            return null;
        }
        public RuleError setRuleName(java.lang.String ruleName)
        {
            return null;
        }
        public java.lang.String getLine()
        {
            return null;
        }
        public java.lang.String getRuleName()
        {
            return null;
        }
        public java.lang.String getPackageName()
        {
            return null;
        }
        public RuleError setPackageName(java.lang.String packageName)
        {
            return null;
        }
    }
}
