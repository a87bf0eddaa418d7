using System;
using System.Security;
using System.Security.Policy;

namespace java.security
{
    /// <summary>
    /// checkPermission throws SecurityException for every permission, as the context keeps no
    /// domains; equals is always true and hashCode is always 1.
    /// </summary>
    public class AccessControlContext
    {
        public AccessControlContext(ProtectionDomain[] p1)
        {
        }
        public AccessControlContext(AccessControlContext p1, DomainCombiner p2)
        {
        }
        public bool equals(java.lang.Object p1)
        {
            return Convert.ToBoolean(1);
        }
        public int hashCode()
        {
            return 1;
        }
        public void checkPermission(Permission p1)
        {
            throw new SecurityException("access denied");
        }
        public DomainCombiner getDomainCombiner()
        {
            return null;
        }
    }
}
