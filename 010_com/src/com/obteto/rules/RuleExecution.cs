/*
 * Base record for one rule run: status, message, start and end times, execution time and a list of
 * rule errors. DebugRuleExecution extends it. start and end are meant to be called in that order,
 * but neither records a time. Setters store nothing and return null. getStatus and
 * getExecutionTime return fixed values, and the other getters return null.
 */
using com.obteto.rules;
using java.util;
using java.lang;

namespace com.obteto.rules
{
    public class RuleExecution : java.io.Serializable
    {
        public RuleExecution()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getMessage()
        {
            return null;
        }
        /// <summary>
        /// Returns null and records no time, so getStartTime remains null after calling it.
        /// </summary>
        public RuleExecution start()
        {
            return null;
        }
        /// <summary>
        /// Returns null, sets no end time and does not compute an execution time.
        /// </summary>
        public RuleExecution end()
        {
            return null;
        }
        public RuleExecution setMessage(java.lang.String message)
        {
            return null;
        }
        /// <summary>
        /// Returns Success for every instance, even after setStatus with another value or with rule
        /// errors set.
        /// </summary>
        public ExecutionStatus getStatus()
        {
            return ExecutionStatus.Success;
        }
        public RuleExecution setStatus(ExecutionStatus status)
        {
            return null;
        }
        /// <summary>
        /// Returns null, so callers that format the start time themselves get null as well.
        /// </summary>
        public java.lang.String getStartTimeAsString()
        {
            return null;
        }
        public java.lang.String getEndTimeAsString()
        {
            return null;
        }
        /// <summary>
        /// Execution time here is an int, whereas FiredRule and RuleExecutionLog use long. The
        /// argument is discarded.
        /// </summary>
        public RuleExecution setExecutionTime(int executionTime)
        {
            return null;
        }
        public RuleExecution setStartTime(org.joda.time.DateTime startTime)
        {
            return null;
        }
        public java.util.List getRuleErrors()
        {
            return null;
        }
        public RuleExecution setRuleErrors(java.util.List ruleErrors)
        {
            return null;
        }
        public org.joda.time.DateTime getStartTime()
        {
            return null;
        }
        public org.joda.time.DateTime getEndTime()
        {
            return null;
        }
        public RuleExecution setEndTime(org.joda.time.DateTime endTime)
        {
            return null;
        }
        /// <summary>
        /// Returns 1 regardless of start, end or setExecutionTime.
        /// </summary>
        public int getExecutionTime()
        {
            return 1;
        }
    }
}
