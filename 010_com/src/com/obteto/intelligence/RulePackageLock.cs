/*
 * A serializable lock record that names a rule package, the user holding the lock and the time it
 * was acquired. Its constructors and setters store nothing, and its getters return null.
 */
using com.obteto.intelligence;
using java.lang;
using System;

namespace com.obteto.intelligence
{
    public class RulePackageLock : java.io.Serializable
    {
        /// <summary>
        /// Both arguments are ignored, so getPackageName and getUserId return null for a lock built
        /// here.
        /// </summary>
        public RulePackageLock(java.lang.String packageName, java.lang.String userId)
        {}
        public RulePackageLock()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public void setUserId(java.lang.String userId)
        {}
        public java.lang.String getPackageName()
        {
            return null;
        }
        public void setPackageName(java.lang.String packageName)
        {}
        /// <summary>
        /// The date is discarded, and getLockAquired keeps returning null.
        /// </summary>
        public void setLockAquired(java.util.Date lockAquired)
        {}
        public java.util.Date getLockAquired()
        {
            return null;
        }
        public java.lang.String getUserId()
        {
            return null;
        }
    }
}
