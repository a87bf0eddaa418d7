/*
 * A named workgroup that links users and policy groups. It keeps no name, id, description or
 * members, so setUsers and setPolicyGroups leave getUsers, getPolicyGroups, users and policyGroups
 * returning null, and getId returns 1.
 */
using System;

namespace com.obteto.security
{
    public class Workgroup : java.io.Serializable
    {
        public Workgroup()
        {
        }
        public java.lang.String getName()
        {
            return null;
        }
        public int getId()
        {
            return 1;
        }
        public void setName(java.lang.String p1)
        {
        }
        public void setId(int p1)
        {
        }
        public java.lang.String getDescription()
        {
            return null;
        }
        public void setDescription(java.lang.String p1)
        {
        }
        /// <summary>
        /// Returns null, as getUsers does, so the collection and array forms never disagree.
        /// </summary>
        public java.util.Collection users()
        {
            return null;
        }
        public java.util.Collection policyGroups()
        {
            return null;
        }
        public PolicyGroup[] getPolicyGroups()
        {
            return null;
        }
        public User[] getUsers()
        {
            return null;
        }
        public void setPolicyGroups(PolicyGroup[] p1)
        {
        }
        public void setUsers(User[] p1)
        {
        }
    }
}
