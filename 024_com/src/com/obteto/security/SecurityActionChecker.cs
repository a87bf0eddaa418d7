/*
 * Holds static per-call security context: update, delete and find-all flags, an error message,
 * roles, application type, client IP and time zone. No static field backs them, so the set and
 * reset calls change nothing. isUpdate, isDelete and isCallFromFindAll return true even right
 * after resetUpdate or resetDelete, and every getter returns null.
 */
using System;
using java.util;
namespace com.obteto.security
{
    public class SecurityActionChecker
    {
        public SecurityActionChecker()
        {
        }
        /// <summary>
        /// Clears nothing, as no state is held; the boolean checks still return true afterwards.
        /// </summary>
        public static void reset()
        {
        }
        public static java.lang.String getClientTimeZone()
        {
            return null;
        }
        /// <summary>
        /// Returns null, not a map built from the roles passed to setRoles.
        /// </summary>
        public static java.util.Map getRoles()
        {
            return null;
        }
        public static void setRoles(java.util.Collection p1)
        {
        }
        public static java.lang.String getApplicationType()
        {
            return null;
        }
        public static java.lang.String getClientIP()
        {
            return null;
        }
        public static void setApplicationType(java.lang.String p1)
        {
        }
        public static bool isUpdate()
        {
            return Convert.ToBoolean(1);
        }
        public static void setFindAllRequired()
        {
        }
        public static bool isCallFromFindAll()
        {
            return Convert.ToBoolean(1);
        }
        public static void setUpdateFlag()
        {
        }
        public static void resetUpdate()
        {
        }
        public static void setDeleteFlag()
        {
        }
        public static bool isDelete()
        {
            return Convert.ToBoolean(1);
        }
        public static void resetDelete()
        {
        }
        /// <summary>
        /// Accepts any object, not only a string; getErrorMsg still returns null after it.
        /// </summary>
        public static void setErrorMsg(java.lang.Object p1)
        {
        }
        public static void resetErrorMsg()
        {
        }
        public static java.lang.Object getErrorMsg()
        {
            return null;
        }
        public static void setClientIP(java.lang.String p1)
        {
        }
        public static void setClientTimeZone(java.lang.String p1)
        {
        }

    }
}
