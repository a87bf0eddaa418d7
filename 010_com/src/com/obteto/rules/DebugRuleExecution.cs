/*
 * Extends RuleExecution with debug output: output variables in two list forms, runtime exception
 * text and a RuleExecutionLog. Its setters return null instead of the instance and store nothing,
 * its getters return null and toJson does nothing.
 */
using com.obteto.rules;
using java.util;

namespace com.obteto.rules
{
    public class DebugRuleExecution : RuleExecution
    {
        public DebugRuleExecution()
        {}
        /// <summary>
        /// Returns null, so a chain such as setOutputVariables(a).setLog(b) needs a null check
        /// between calls.
        /// </summary>
        public DebugRuleExecution setOutputVariables(java.util.ArrayList outputVariables)
        {
            return null;
        }
        public java.util.ArrayList getOutputVariableObjs()
        {
            return null;
        }
        public DebugRuleExecution setRuntimeException(java.lang.String runtimeException)
        {
            return null;
        }
        /// <summary>
        /// The exception is kept as a string, but nothing stores it, so this returns null.
        /// </summary>
        public java.lang.String getRuntimeException()
        {
            return null;
        }
        public DebugRuleExecution setOutputVariableObjs(java.util.ArrayList outputVariableObjs)
        {
            return null;
        }
        public java.util.ArrayList getOutputVariables()
        {
            return null;
        }
        public DebugRuleExecution setLog(RuleExecutionLog log)
        {
            return null;
        }
        /// <summary>
        /// Void and empty: it neither returns nor writes any JSON.
        /// </summary>
        public void toJson()
        {}
        public RuleExecutionLog getLog()
        {
            return null;
        }
    }
}
