/*
 * A Permission that equals any object and implies every other permission; hashCode is 1, and
 * getActions and newPermissionCollection return null.
 */
using System;
using System.Security;
using java.util;

namespace java.security
{
    public class AllPermission: Permission
    {
        public bool equals(java.lang.Object p1)
        {
            return Convert.ToBoolean(1);
        }
        public int hashCode()
        {
            return 1;
        }
        public java.lang.String getActions()
        {
            return null;
        }
        /// <summary>
        /// True for any argument, null included, whereas BasicPermission.implies holds only for the
        /// same instance.
        /// </summary>
        public bool implies(Permission p1)
        {
            return Convert.ToBoolean(1);
        }
        public PermissionCollection newPermissionCollection()
        {
            return null;
        }
        public AllPermission()
        {
        }
    }
}
