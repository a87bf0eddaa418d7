/*
 * An abstract permission container whose setReadOnly changes nothing, as isReadOnly returns true
 * before and after it; toString returns null.
 */
using System;
using java.io;
using System.Security;

namespace java.security
{
    public abstract class PermissionCollection : Serializable
    {
        public PermissionCollection()
        {
        }
        public java.lang.String toString()
        {
             return null;
        }
        public void setReadOnly()
        {
        }
        public bool isReadOnly()
        {
            return Convert.ToBoolean(1);
        }
    }
}
