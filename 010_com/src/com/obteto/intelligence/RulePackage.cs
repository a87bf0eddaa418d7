/*
 * A rule package that extends RulePackageInfo. It adds lists of rules, functions, imports,
 * standard rules and role requirements, plus documentation and methods that render source text.
 * Its setName, setType, setCategory, setDescription, setVersionInformation and setSystem have the
 * same parameters as the base methods, so they hide them. A call through a RulePackageInfo
 * reference reaches the base version. Neither version stores anything. Every list getter and text
 * method returns null, and each add or set method returns null.
 */
using com.obteto.intelligence;

namespace com.obteto.intelligence
{
    public class RulePackage : RulePackageInfo, java.io.Serializable
    {
        /// <summary>
        /// The name is discarded, so getName, inherited from the base, still returns null.
        /// </summary>
        public RulePackage(java.lang.String name)
        {}
        public RulePackage()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public RulePackage setName(java.lang.String name)
        {
            return null;
        }
        /// <summary>
        /// Returns null and builds no URI from the name or type.
        /// </summary>
        public java.lang.String uri()
        {
            return null;
        }
        public RulePackage setType(RulePackageType type)
        {
            return null;
        }
        public RulePackage setCategory(java.lang.String category)
        {
            return null;
        }
        public RulePackage setRoleRequirements(java.util.List roleRequirements)
        {
            return null;
        }
        public java.util.List getRoleRequirements()
        {
            return null;
        }
        /// <summary>
        /// The requirement is not added, so getRoleRequirements stays null after any number of
        /// calls.
        /// </summary>
        public RulePackage addRoleRequirement(RoleRequirement roleRequirement)
        {
            return null;
        }
        public RulePackage setDescription(java.lang.String description)
        {
            return null;
        }
        /// <summary>
        /// Returns true for any other package, including null or this same instance.
        /// </summary>
        public bool requiresVersioning(RulePackage other)
        {
            return true;
        }
        public RulePackage setVersionInformation(RuleVersion versionInformation)
        {
            return null;
        }
        public java.util.List getRules()
        {
            return null;
        }
        public RulePackage setSystem(bool system)
        {
            return null;
        }
        public RulePackage setStandardRules(java.util.List standardRules)
        {
            return null;
        }
        public java.util.List getFunctions()
        {
            return null;
        }
        /// <summary>
        /// The rule is not kept, and getRules still returns null.
        /// </summary>
        public RulePackage addRule(Rule rule)
        {
            return null;
        }
        public RulePackage addStandardRule(java.lang.String standardRule)
        {
            return null;
        }
        public java.util.List getStandardRules()
        {
            return null;
        }
        /// <summary>
        /// ruleString, packageString, importString and functionString each return null, and none of
        /// them reads the rules, imports or functions.
        /// </summary>
        public java.lang.String ruleString()
        {
            return null;
        }
        public RulePackage addFunction(RuleFunction function)
        {
            return null;
        }
        public java.lang.String packageString()
        {
            return null;
        }
        public java.lang.String importString()
        {
            return null;
        }
        public java.lang.String functionString()
        {
            return null;
        }
        public RulePackage setImports(java.util.List imports)
        {
            return null;
        }
        public RulePackage addImport(RuleImport ruleImport)
        {
            return null;
        }
        public RulePackage setRules(java.util.List rules)
        {
            return null;
        }
        public RulePackage setFunctions(java.util.List functions)
        {
            return null;
        }
        public java.lang.String getDocumentation()
        {
            return null;
        }
        public RulePackage setDocumentation(java.lang.String documentation)
        {
            return null;
        }
    }
}
