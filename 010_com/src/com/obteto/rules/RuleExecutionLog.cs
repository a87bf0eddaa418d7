/*
 * A serializable log of one rule session: initiator, transaction id, start text, execution time,
 * global variables, session variables and fired rules. Setters that return the log return null,
 * the void setters discard their input, and toJson does nothing. Getters return null or the
 * constant 1L.
 */
using com.obteto.rules;

namespace com.obteto.rules
{
    public class RuleExecutionLog : java.io.Serializable
    {
        public RuleExecutionLog()
        {}
        public java.util.List getGlobalVariables()
        {
            return null;
        }
        public java.lang.String getExecutionStart()
        {
            return null;
        }
        /// <summary>
        /// The start is a string, not a date, and it is not stored. getExecutionStart returns null.
        /// </summary>
        public RuleExecutionLog setExecutionStart(java.lang.String executionStart)
        {
            return null;
        }
        public void setSessionVariables(java.util.ArrayList sessionVariables)
        {}
        /// <summary>
        /// Global variables are typed as a List, while session variables use an ArrayList. Neither
        /// is kept.
        /// </summary>
        public void setGlobalVariables(java.util.List globalVariables)
        {}
        public java.util.ArrayList getSessionVariables()
        {
            return null;
        }
        public void setExecutionTime(long executionTime)
        {}
        public void toJson()
        {}
        public long getExecutionTime()
        {
            return 1L;
        }
        public java.lang.String getInitiator()
        {
            return null;
        }
        public void setInitiator(java.lang.String initiator)
        {}
        /// <summary>
        /// Returns 1L for every log, even after setTransactionId, so logs cannot be told apart by
        /// this value.
        /// </summary>
        public long getTransactionId()
        {
            return 1L;
        }
        /// <summary>
        /// The fired-rule list is not kept, and getFiredRules returns null.
        /// </summary>
        public RuleExecutionLog setFiredRules(java.util.List firedRules)
        {
            return null;
        }
        public java.util.List getFiredRules()
        {
            return null;
        }
        public void setTransactionId(long transactionId)
        {}
    }
}
