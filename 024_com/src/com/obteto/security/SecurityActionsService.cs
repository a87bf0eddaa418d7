/*
 * Implements SecurityActions for managing users, workgroups and policy groups and the links
 * between them. Nothing is stored. Lookups by name or id and the getAll calls return null, and
 * update calls return null instead of the saved object. Map and delete calls return without
 * effect, and both password calls return true. init does no setup, so no call here depends on it
 * having run.
 */
using System;

namespace com.obteto.security
{
    public class SecurityActionsService : SecurityActions
    {
        public SecurityActionsService()
        {
        }
        public void init()
        {
        }
        public Workgroup[] getWorkgroups(java.lang.String p1)
        {
            return null;
        }
        public Workgroup getWorkgroupForName(java.lang.String p1)
        {
            return null;
        }
        /// <summary>
        /// Links nothing: neither Integer array nor the int argument is read, so null or
        /// unequal-length arrays pass without error.
        /// </summary>
        public void mapWorkgroups(java.lang.Integer[] p1, java.lang.Integer[] p2, int p3)
        {
        }
        public void mapPolicyGroups(java.lang.Integer[] p1, java.lang.Integer[] p2, int p3)
        {
        }
        public User[] getAllUsers()
        {
            return null;
        }
        public Workgroup[] getAllWorkgroups()
        {
            return null;
        }
        public PolicyGroup[] getPolicyGroups(java.lang.String p1)
        {
            return null;
        }
        public User getUserForName(java.lang.String p1)
        {
            return null;
        }
        public PolicyGroup getPolicyGroup(int p1)
        {
            return null;
        }
        public PolicyGroup getPolicyGroupForName(java.lang.String p1)
        {
            return null;
        }
        public PolicyGroup[] getAllPolicyGroups()
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than the saved group, so a caller cannot take the input back from
        /// it.
        /// </summary>
        public PolicyGroup updatePolicyGroup(PolicyGroup p1)
        {
            return null;
        }
        public PolicyGroup[] updatePolicyGroups(PolicyGroup[] p1)
        {
            return null;
        }
        public void deletePolicyGroup(int p1)
        {
        }
        public void deletePolicyGroups(java.lang.Integer[] p1)
        {
        }
        public void deleteUsers(java.lang.Integer[] p1)
        {
        }
        public void deleteWorkgroups(java.lang.Integer[] p1)
        {
        }
        public Workgroup updateWorkgroup(Workgroup p1)
        {
            return null;
        }
        public Workgroup[] updateWorkgroups(Workgroup[] p1)
        {
            return null;
        }
        public void deleteWorkgroup(int p1)
        {
        }
        public java.lang.String[] getAllPolicies()
        {
            return null;
        }
        public User updateUser(User p1)
        {
            return null;
        }
        /// <summary>
        /// True for any pair of strings, null included, and no user's password changes;
        /// resetUserPassword behaves the same way.
        /// </summary>
        public bool changeUserPassword(java.lang.String p1, java.lang.String p2)
        {
            return Convert.ToBoolean(1);
        }
        public bool resetUserPassword(java.lang.String p1, java.lang.String p2)
        {
            return Convert.ToBoolean(1);
        }
        public void deleteUser(int p1)
        {
        }
    }
}
