/*
 * Serializable manager of rule sessions keyed by a session id string. createSession takes a
 * package, global variables and facts. Later calls look up the session by id to insert facts, read
 * facts or globals, and clear or dispose it. Nothing is kept between calls. Every lookup returns
 * null, and each method that returns a RuleExecution returns null.
 */
using com.obteto.rules;

namespace com.obteto.rules
{
    public class Stateful : java.io.Serializable
    {
        public Stateful()
        {}
        public java.lang.Object getGlobalVariable(java.lang.String sessionId, java.lang.String variableName)
        {
            return null;
        }
        public java.util.Map getSessions()
        {
            return null;
        }
        /// <summary>
        /// No session is registered under the id, so getSessions and getFacts for that id still
        /// return null.
        /// </summary>
        public RuleExecution createSession(java.lang.String sessionId, com.obteto.intelligence.RulePackage rulePackage, java.util.List globalVariables, java.util.List facts)
        {
            return null;
        }
        /// <summary>
        /// Does nothing for any id, known or not.
        /// </summary>
        public void clearFacts(java.lang.String sessionId)
        {}
        public java.util.List getFacts(java.lang.String sessionId)
        {
            return null;
        }
        public void disposeSession(java.lang.String sessionId)
        {}
        /// <summary>
        /// The fact is not inserted, and null is returned instead of a RuleExecution.
        /// </summary>
        public RuleExecution insertFact(java.lang.String sessionId, java.lang.Object fact)
        {
            return null;
        }
        public RuleExecution insertFacts(java.lang.String sessionId, java.util.List facts)
        {
            return null;
        }
    }
}
