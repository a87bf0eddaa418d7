/*
 * Serializable version metadata for rules: name, version number, version state, modifier, modified
 * date and reason. Nothing is stored. String getters return null, the int getters return 1 and
 * each fluent setter returns null.
 */
using com.obteto.intelligence;

namespace com.obteto.intelligence
{
    public class RuleVersion : java.io.Serializable
    {
        public RuleVersion()
        {}
        public java.lang.String getName()
        {
            return null;
        }
        public RuleVersion setName(java.lang.String name)
        {
            return null;
        }
        /// <summary>
        /// Returns 1 whatever setVersion received.
        /// </summary>
        public int getVersion()
        {
            return 1;
        }
        public RuleVersion setVersion(int version)
        {
            return null;
        }
        /// <summary>
        /// Returns 1 regardless of setVersionState.
        /// </summary>
        public int getVersionState()
        {
            return 1;
        }
        public RuleVersion setModifiedBy(java.lang.String modifiedBy)
        {
            return null;
        }
        public java.lang.String getModifiedDate()
        {
            return null;
        }
        public RuleVersion setVersionState(int versionState)
        {
            return null;
        }
        public java.lang.String getModifiedBy()
        {
            return null;
        }
        public RuleVersion setModifiedReason(java.lang.String modifiedReason)
        {
            return null;
        }
        public java.lang.String getModifiedReason()
        {
            return null;
        }
        /// <summary>
        /// This setter is void rather than fluent, and the date string is discarded.
        /// </summary>
        public void setModifiedDate(java.lang.String modifiedDate)
        {}
    }
}
