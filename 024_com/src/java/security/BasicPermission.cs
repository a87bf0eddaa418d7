using System;
using System.Security;
using java.io;

namespace java.security
{
    /// <summary>
    /// Every subtype compares equal to anything; as no name is kept, implies holds only for the same
    /// instance; newPermissionCollection returns null.
    /// </summary>
    public abstract class BasicPermission : Permission, Serializable
    {
        public bool equals(java.lang.Object p1)
        {
            return Convert.ToBoolean(1);
            
        }
        public int hashCode()
        {
            return 1 ;
            
        }
        public java.lang.String getActions()
        {
            return null;
            
        }
        public bool implies(Permission p1)
        {
            return p1 == this;
            
        }
        public PermissionCollection newPermissionCollection()
        {
            return null;
            
        }
        protected  BasicPermission(){        }
    }
    /// <summary>
    /// add keeps nothing, elements returns null, and implies is always false.
    /// </summary>
    public class UnresolvedPermissionCollection: PermissionCollection, Serializable
    {
        public UnresolvedPermissionCollection()
        {
        }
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
