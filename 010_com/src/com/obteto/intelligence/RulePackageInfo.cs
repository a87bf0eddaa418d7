/*
 * Serializable summary of a rule package: id, name, type, category, description, version
 * information and system flag. It has fluent setters, but setId is void. Nothing is stored. String
 * and version getters return null, getType returns a fixed enum value and isSystem returns true.
 */
using com.obteto.intelligence;

namespace com.obteto.intelligence
{
    public class RulePackageInfo : java.io.Serializable
    {
        public RulePackageInfo()
        {}
        public java.lang.String getName()
        {
            return null;
        }
        public java.lang.String getId()
        {
            return null;
        }
        public RulePackageInfo setName(java.lang.String name)
        {
            return null;
        }
        public RulePackageType getType()
        {
            // Returns CurveConstruction whatever setType received.
            return RulePackageType.CurveConstruction;
        }
        public RuleVersion getVersionInformation()
        {
            return null;
        }
        public RulePackageInfo setType(RulePackageType type)
        {
            return null;
        }
        public RulePackageInfo setCategory(java.lang.String category)
        {
            return null;
        }
        public java.lang.String getCategory()
        {
            return null;
        }
        /// <summary>
        /// Unlike the other setters, this one is void, and it discards the id, so getId stays null.
        /// </summary>
        public void setId(java.lang.String id)
        {}
        public java.lang.String getDescription()
        {
            return null;
        }
        public RulePackageInfo setDescription(java.lang.String description)
        {
            return null;
        }
        public RulePackageInfo setVersionInformation(RuleVersion versionInformation)
        {
            return null;
        }
        /// <summary>
        /// Returns true even after setSystem(false).
        /// </summary>
        public bool isSystem()
        {
            return true;
        }
        public RulePackageInfo setSystem(bool system)
        {
            return null;
        }
        /// <summary>
        /// Copies no field from the given package and returns null.
        /// </summary>
        public RulePackageInfo withRulePackage(RulePackage rulePackage)
        {
            return null;
        }
    }
}
