/*
 * Groups policies under a name, description and permission value, but keeps none of them. Getters
 * return null or 1, and setPolicies leaves both getPolicies and policies returning null.
 */
using System;

namespace com.obteto.security
{
    public class PolicyGroup : java.io.Serializable
    {
        public PolicyGroup()
        {
        }
        public java.lang.String getName()
        {
            return null;
        }
        /// <summary>
        /// Returns 1, whatever was passed to setPermissions.
        /// </summary>
        public int getPermissions()
        {
            return 1;
        }
        public int getId()
        {
            return 1;
        }
        public void setName(java.lang.String p1)
        {
        }
        /// <summary>
        /// Copies nothing from the given group, so afterwards this one still reads a null name and
        /// id 1.
        /// </summary>
        public void copy(PolicyGroup p1)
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
        public java.util.Collection policies()
        {
            return null;
        }
        public Policy[] getPolicies()
        {
            return null;
        }
        public void setPolicies(Policy[] p1)
        {
        }
        public void setPermissions(int p1)
        {
        }
    }
}
