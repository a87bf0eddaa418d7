/*
 * Answers permission and identity questions for the current user or a named one, and records
 * notifications of actions. The answers are fixed, not looked up. Every boolean check returns
 * true, so read, write, execute, correction, full-control, admin and kernel-user tests pass for
 * any argument. Int results are 1, and the user, role, URI, workgroup and map lookups return null.
 * loadUserPermissions and clearWindowsUserCache touch no cache, so calling them in any order
 * changes no later answer.
 */
using System;
using System.Collections.Generic;

namespace com.obteto.security
{
    public class SecurityActionsHelper
    {
        public SecurityActionsHelper()
        {
        }
        /// <summary>
        /// Returns 1 for any pair of strings, the same value getPermissionForURI gives, so the two
        /// agree on every input.
        /// </summary>
        public int getPermissions(java.lang.String p1, java.lang.String p2)
        {
            return 1;
        }
        /// <summary>
        /// Returns null; the overload without an id returns null as well, so the id is not used.
        /// </summary>
        public static java.lang.String getUsername(int p1)
        {
            return null;
        }
        public static java.lang.String getUsername()
        {
            return null;
        }
        /// <summary>
        /// Records nothing; addNotifications and addPasswordChangeNotification likewise keep
        /// nothing, for many objects or for password changes, whatever Action is passed.
        /// </summary>
        public void addNotification(java.lang.Object p1, com.lorvidex.gdm.Action p2)
        {
        }
        public static bool isReadEnabled(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public static java.util.Map getCurrentUserPermissions()
        {
            return null;
        }
        /// <summary>
        /// True for every caller, the same answer isAdminUserLogin gives.
        /// </summary>
        public static bool isKernelUser()
        {
            return Convert.ToBoolean(1);
        }
        public static java.util.Map filterCurrentUserPermissions(java.lang.String p1)
        {
            return null;
        }
        public static int getPermissionForURI(java.lang.String p1)
        {
            return 1;
        }
        public static bool isCorrectionEnabledForUri(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public static bool hasFullControl(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public static bool isWriteEnabled(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        /// <summary>
        /// Returns null, not a subset of the given URIs, even when the array is empty.
        /// </summary>
        public java.lang.String[] getFilteredUris(java.lang.String[] p1, int p2)
        {
            return null;
        }
        public void addNotifications(java.lang.Object[] p1, com.lorvidex.gdm.Action p2)
        {
        }
        public User[] getAllUserIdsForWorkGroup(java.lang.String p1)
        {
            return null;
        }
        /// <summary>
        /// True for any double, including zero, negatives and NaN.
        /// </summary>
        public static bool canExecuteQualityTask(double p1)
        {
            return Convert.ToBoolean(1);
        }
        public static java.util.Map getAllPermissions()
        {
            return null;
        }
        public static java.util.List getUserRoles(java.lang.String p1)
        {
            return null;
        }
        public void loadUserPermissions()
        {
        }
        public static bool isCorrectionEnabled(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        /// <summary>
        /// This two-string instance overload returns true, as the static one-string form does;
        /// neither reads its arguments.
        /// </summary>
        public bool isCorrectionEnabled(java.lang.String p1, java.lang.String p2)
        {
            return Convert.ToBoolean(1);
        }
        public bool isUserAdministrator(int p1)
        {
            return Convert.ToBoolean(1);
        }
        /// <summary>
        /// True for every id, so each id counts as the logged user.
        /// </summary>
        public static bool isLoggedUser(int p1)
        {
            return Convert.ToBoolean(1);
        }
        public static bool isExecuteEnabled(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public static bool isReadWriteEnabled(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public Workgroup getWorkgroup(int p1)
        {
            return null;
        }
        public void clearWindowsUserCache()
        {
        }
        public void addPasswordChangeNotification(User p1, java.lang.String p2, com.lorvidex.gdm.Action p3)
        {
        }
        public static bool isAdminUser(java.lang.String p1)
        {
            return Convert.ToBoolean(1);
        }
        public static bool isAdminUserLogin()
        {
            return Convert.ToBoolean(1);
        }
        /// <summary>
        /// Returns null; isAdminUser does not consult it and returns true for any name.
        /// </summary>
        public static java.lang.String getAdminRoleName()
        {
            return null;
        }
    }
}
