/*
 * Entry points for compiling a rule package with global variables and facts, and for managing
 * per-package edit locks. Every method returns null: the compile result, both lock operations and
 * the lock list.
 */
using com.obteto.rules;
using java.lang;

namespace com.obteto.rules
{
    public class RulePackageManager
    {
        public RulePackageManager()
        {}
        /// <summary>
        /// Returns null rather than a list, whatever package, globals and facts are given.
        /// </summary>
        public java.util.List compile(com.obteto.intelligence.RulePackage rulePackage, java.util.List globalVariables, java.util.List facts)
        {
            return null;
        }
        public com.obteto.bean.ProcessStatus removeEditLock(com.obteto.intelligence.RulePackage rulePackage)
        {
            return null;
        }
        public java.util.List getAllLocks()
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a ProcessStatus, and getAllLocks does not reflect any lock
        /// taken here.
        /// </summary>
        public com.obteto.bean.ProcessStatus acquireEditLock(com.obteto.intelligence.RulePackage rulePackage, java.lang.String userId)
        {
            return null;
        }
    }
}
