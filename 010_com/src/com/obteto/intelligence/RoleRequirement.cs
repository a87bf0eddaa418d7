/*
 * A serializable requirement made of a role name, a description and an optional flag, with fluent
 * setters. Values are not stored: the string getters return null and each setter returns null.
 */
using com.obteto.intelligence;

namespace com.obteto.intelligence
{
    public class RoleRequirement : java.io.Serializable
    {
        public RoleRequirement()
        {}
        public java.lang.String getRole()
        {
            return null;
        }
        public RoleRequirement setRole(java.lang.String role)
        {
            return null;
        }
        public java.lang.String getDescription()
        {
            return null;
        }
        public RoleRequirement setDescription(java.lang.String description)
        {
            return null;
        }
        /// <summary>
        /// Returns true whatever setOptional received.
        /// </summary>
        public bool isOptional()
        {
            return true;
        }
        public RoleRequirement setOptional(bool optional)
        {
            return null;
        }
    }
}
