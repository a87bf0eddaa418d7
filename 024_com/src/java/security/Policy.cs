/*
 * An abstract system-wide security policy. The static getPolicy returns null and setPolicy keeps
 * nothing, so no installed policy can be read back. Permission lookups by code source or by domain
 * return null, refresh does nothing, and getType and getProvider return null.
 */
using System;
using System.Security.Policy;

namespace java.security
{
    public abstract class Policy
    {
        public Policy()
        {
        }
        public PermissionCollection getPermissions(CodeSource p1)
        {
            return null;
        }
        public PermissionCollection getPermissions(ProtectionDomain p1)
        {
            return null;
        }
        /// <summary>
        /// Always false, granting no permission to any domain.
        /// </summary>
        public bool implies(ProtectionDomain p1, Permission p2)
        {
            return false;
        }
        public java.lang.String getType()
        {
            return null;
        }
        public void refresh()
        {
        }
        public static Policy getPolicy()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        public static void setPolicy(Policy p1)
        {
        }
    }
}
