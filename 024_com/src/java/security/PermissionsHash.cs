using System;
using java.io;
using System.Security;
using java.util;
namespace java.security
{
    /// <summary>
    /// add keeps nothing, elements returns null, and implies is always false, as nothing is held.
    /// </summary>
    public class PermissionsHash:PermissionCollection, Serializable
    {
        public void add(Permission p1)
        {
        }
        public java.util.Enumeration elements()
        {
            return null;
        }
        public bool implies(Permission p1)
        {
            return false;
        }
    }
}
