/*
 * A serializable record of one fired rule: its name, its execution time, and input, session and
 * output variables, each in two ArrayList forms. Setters are void and discard their arguments.
 * Getters return null, except getExecutionTime, which returns 1L. toJson does nothing.
 */
using com.obteto.rules;
using java.util;
using java.lang;

namespace com.obteto.rules
{
    public class FiredRule : java.io.Serializable
    {
        public FiredRule()
        {}
        /// <summary>
        /// The rule name is ignored, so getRuleName returns null even for an instance built with a
        /// name.
        /// </summary>
        public FiredRule(java.lang.String ruleName)
        {}
        public java.lang.String toString()
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than an empty list, so iterating the result directly needs a null
        /// check first.
        /// </summary>
        public java.util.ArrayList getSessionVariableObjs()
        {
            return null;
        }
        public void setInputVariables(java.util.ArrayList inputVariables)
        {}
        public java.util.ArrayList getInputVariables()
        {
            return null;
        }
        public void setInputVariableObjs(java.util.ArrayList inputVariableObjs)
        {}
        public java.util.ArrayList getInputVariableObjs()
        {
            return null;
        }
        public void setSessionVariableObjs(java.util.ArrayList sessionVariableObjs)
        {}
        public void setSessionVariables(java.util.ArrayList sessionVariables)
        {}
        public java.util.ArrayList getSessionVariables()
        {
            return null;
        }
        public void setOutputVariables(java.util.ArrayList outputVariables)
        {}
        public java.util.ArrayList getOutputVariableObjs()
        {
            return null;
        }
        public void setOutputVariableObjs(java.util.ArrayList outputVariableObjs)
        {}
        public java.util.ArrayList getOutputVariables()
        {
            return null;
        }
        /// <summary>
        /// Takes a long, but the value is discarded, and getExecutionTime does not reflect it.
        /// </summary>
        public void setExecutionTime(long executionTime)
        {}
        /// <summary>
        /// Produces no JSON output and returns nothing.
        /// </summary>
        public void toJson()
        {}
        /// <summary>
        /// Returns 1L for every instance, whatever setExecutionTime received.
        /// </summary>
        public long getExecutionTime()
        {
            return 1L;
        }
        public void setRuleName(java.lang.String ruleName)
        {}
        public java.lang.String getRuleName()
        {
            return null;
        }
    }
}
