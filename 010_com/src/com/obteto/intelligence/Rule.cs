/*
 * A serializable rule definition with fluent accessors. The fields cover name, description,
 * conditions and consequences, agenda, activation and rule-flow groups, salience, duration, timer,
 * dialect, effective and expiry dates, and the no-loop, lock-on-active, auto-focus and enabled
 * flags. No setter stores its argument, and each setter returns null. Getters return fixed
 * results: null for strings and dates, true for every bool, 1 for salience and 1L for duration.
 * The values read back are therefore the same for every instance, whatever was set.
 */
using com.obteto.intelligence;
using java.lang;
using System;

namespace com.obteto.intelligence
{
    public class Rule : java.io.Serializable
    {
        public Rule()
        {}
        /// <summary>
        /// Returns true for any argument, including null, a different type or an unrelated Rule.
        /// Any collection search that uses this method matches the first element it checks.
        /// </summary>
        public bool equals(java.lang.Object other)
        {
            return true;
        }
        /// <summary>
        /// Returns null rather than text, so string concatenation of a Rule gets null from this
        /// method.
        /// </summary>
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public Rule setName(java.lang.String name)
        {
            return null;
        }
        public java.lang.String getDescription()
        {
            return null;
        }
        public Rule setDescription(java.lang.String description)
        {
            return null;
        }
        /// <summary>
        /// Returns null and builds no attribute text from the flags or groups.
        /// </summary>
        public java.lang.String attributesToString()
        {
            return null;
        }
        public java.lang.String getActivationGroup()
        {
            return null;
        }
        public Rule setActivationGroup(java.lang.String activationGroup)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a copy, so the caller gets no independent Rule to change.
        /// </summary>
        public Rule Clone()
        {
            return null;
        }
        /// <summary>
        /// Returns true even after setIsEnabled(false).
        /// </summary>
        public bool getIsEnabled()
        {
            return true;
        }
        public java.util.Date getDateExpires()
        {
            return null;
        }
        public Rule setTimer(java.lang.String timer)
        {
            return null;
        }
        public java.lang.String getAgendaGroup()
        {
            return null;
        }
        public java.lang.String getConditions()
        {
            return null;
        }
        /// <summary>
        /// Returns true regardless of setLockOnActive.
        /// </summary>
        public bool isLockOnActive()
        {
            return true;
        }
        public Rule setDateEffective(java.util.Date dateEffective)
        {
            return null;
        }
        /// <summary>
        /// Returns 1L whatever setDuration received.
        /// </summary>
        public long getDuration()
        {
            return 1L;
        }
        public Rule setNoLoop(bool noLoop)
        {
            return null;
        }
        public Rule setDateExpires(java.util.Date dateExpires)
        {
            return null;
        }
        public java.util.Date getDateEffective()
        {
            return null;
        }
        public Rule setConsequences(java.lang.String consequences)
        {
            return null;
        }
        /// <summary>
        /// Returns true regardless of setNoLoop.
        /// </summary>
        public bool isNoLoop()
        {
            return true;
        }
        /// <summary>
        /// Returns 1 for every rule, so rules ordered by this value all tie.
        /// </summary>
        public int getSalience()
        {
            return 1;
        }
        public Rule setDuration(long duration)
        {
            return null;
        }
        public Rule setLockOnActive(bool lockOnActive)
        {
            return null;
        }
        public java.lang.String getDialect()
        {
            return null;
        }
        public Rule setDialect(java.lang.String dialect)
        {
            return null;
        }
        public java.lang.String getTimer()
        {
            return null;
        }
        public Rule setRuleFlowGroup(java.lang.String ruleFlowGroup)
        {
            return null;
        }
        public Rule setSalience(int salience)
        {
            return null;
        }
        public Rule setAgendaGroup(java.lang.String agendaGroup)
        {
            return null;
        }
        /// <summary>
        /// Returns true regardless of setAutoFocus.
        /// </summary>
        public bool isAutoFocus()
        {
            return true;
        }
        public java.lang.String getConsequences()
        {
            return null;
        }
        public Rule setConditions(java.lang.String conditions)
        {
            return null;
        }
        public java.lang.String getRuleFlowGroup()
        {
            return null;
        }
        public Rule setAutoFocus(bool autoFocus)
        {
            return null;
        }
        public Rule setIsEnabled(bool isEnabled)
        {
            return null;
        }
    }
}
