/*
 * Declares the contract for the result of a debug rule run: an execution log, output variable
 * names, runtime exception text and rule errors, each with a read-only Has flag. It also holds a
 * message, start and end times as DateTime and as text, an integer execution time, an
 * ExecutionStatus, and XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("56C55E65-D031-41AE-9FAB-E75C15933099")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DebugRuleExecution
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        DebugRuleExecution Clone();
        void CopyFrom(DebugRuleExecution info);
        void CopyTo(DebugRuleExecution info);
        RuleExecutionLog Log { get; set; }
        bool HasLog { get; }
        /// <summary>
        /// OutputVariables is a string array with a separate HasOutputVariables getter.
        /// </summary>
        string[] OutputVariables { get; set; }
        bool HasOutputVariables { get; }
        string RuntimeException { get; set; }
        bool HasRuntimeException { get; }
        string Message { get; set; }
        /// <summary>
        /// StartTime and EndTime each have a string counterpart, so either form can be set through
        /// this interface.
        /// </summary>
        string StartTimeAsString { get; set; }
        DateTime StartTime { get; set; }
        string EndTimeAsString { get; set; }
        DateTime EndTime { get; set; }
        /// <summary>
        /// ExecutionTime is an int, and nothing here states its unit.
        /// </summary>
        int ExecutionTime { get; set; }
        ExecutionStatus Status { get; set; }
        RuleErrors RuleErrors { get; set; }
        bool HasRuleErrors { get; }
        object Tag { get; set; }
    }
}
