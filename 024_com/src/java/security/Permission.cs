/*
 * An abstract base for named permissions that also serves as a Guard. Neither constructor keeps
 * the name, so getName and toString return null, and newPermissionCollection returns null.
 */
using System;
using java.io;
using System.Security;

namespace java.security
{
    /// <summary>
    /// checkGuard asks AccessController.checkPermission, which denies every permission.
    /// </summary>
    public abstract class Permission : Guard,Serializable
    {
        public Permission()
        {
        }
        public Permission(java.lang.String p1)
        {
        }
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public PermissionCollection newPermissionCollection()
        {
            return null;
        }
        /// <summary>
        /// The guarded object is not read; only this permission is handed to AccessController.
        /// </summary>
        public void checkGuard(java.lang.Object p1)
        {
            AccessController.checkPermission(this);
        }
    }
}
