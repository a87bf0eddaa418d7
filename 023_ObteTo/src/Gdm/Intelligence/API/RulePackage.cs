using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>The Property Bag API used to represent Intelligence rule packages.</summary>
    [DataContract, Serializable]
    [ComDefaultInterface(typeof(_RulePackage)), Guid("B132F0DE-6953-45a6-9BFB-64B768FC354F"), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    [XmlInclude(typeof(RulePackageInfo))]
    public class RulePackage : RulePackageInfo, IEntity<RulePackage>, _RulePackage
    {
        #region Documentation

        /// <summary>
        /// This is neither written to XML nor marked DataMember, so ToXml leaves it out and FromXml
        /// clears it to null through CopyFrom.
        /// </summary>
        private string _Documentation;

        /// <summary>The documentation of the rule package.</summary>
        [XmlIgnore, Obsolete("Use GetPackageDocumentation and SetPackageDocumentation methods", false)]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String Documentation
        {
            get { return _Documentation;  }
            set { _Documentation = value; }
        }

        #endregion

        #region Rules

        /// <summary>
        /// New packages start with empty collections, but each setter accepts null; the Has*
        /// properties and ResetIds check for that.
        /// </summary>
        private Rules _Rules = new Rules();

        /// <summary>The package rules..</summary>
        [XmlElement, DataMember]
        [ GdmElement(GdmElementFlags.Gettable) ]
        public Rules Rules
        {
            get { return _Rules;  }
            set { _Rules = value; }
        }
        #endregion

        #region RuleImports

        private RuleImports _RuleImports = new RuleImports();

        /// <summary>The imports defined in the DL file.</summary>
        [XmlElement, DataMember]
        [ GdmElement(GdmElementFlags.Gettable) ]
        public RuleImports RuleImports
        {
            get { return _RuleImports;  }
            set { _RuleImports = value; }
        }
        #endregion

        #region RuleFunctions

        private RuleFunctions _RuleFunctions = new RuleFunctions();

        /// <summary>The package rule functions.</summary>
        [XmlElement, DataMember]
        [ GdmElement(GdmElementFlags.Gettable) ]
        public RuleFunctions RuleFunctions
        {
            get { return _RuleFunctions; }
            set { _RuleFunctions = value; }
        }

        #endregion

        #region Methods
        #region Base

        /// <summary>Serializes this rule package's info into an XML string.</summary>
        /// <returns>Returns the XML string or an empty string.</returns>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<RulePackage>(this);
        }

        /// <summary>Deserializes an XML string into a rule package's info.</summary>
        /// <param name="xml">The XML string.</param>
        public override void FromXml(string xml)
        {
            // The argument is typed RulePackage, so the RulePackage overload of CopyFrom runs and
            // rules, imports and functions are replaced too. Permission keeps this instance's
            // value.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<RulePackage>(xml));
            Permission = permission;
        }

        /// <summary>Serializes this rule package's info into an JSON string.</summary>
        /// <returns>Returns the JSON string or an empty string.</returns>
        public override  string ToJson()
        {
            return BaseGlobals.ConvertToJson<RulePackage>(this);
        }

        /// <summary>Deserializes an JSON string into a rule package's info.</summary>
        /// <param name="json">The JSON string.</param>
        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<RulePackage>(json));
            Permission = permission;
        }

        /// <summary>Clones this rule package info.</summary>
        /// <returns>Returns a clone of this rule package info.</returns>
        new public RulePackage Clone()
        {
            RulePackage package = new RulePackage();
            CopyTo(package);
            return package;
        }

        /// <summary>Copies the rule package from this rule package info.</summary>
        /// <param name="package">The rule package this rule package info copies its properties from.</param>
        public virtual void CopyFrom(RulePackage package)
        {
            #pragma warning disable 0618
            // The base copies the info fields first. That CopyFrom overload is a separate method,
            // not an override, so a call through a RulePackageInfo reference copies only those
            // fields.
            base.CopyFrom(package);

            // Documentation is marked Obsolete, hence the suppressed warning 0618 around these
            // reads.
            _Documentation = package.Documentation;

            // Each collection is cloned so source and copy never share one. A null or empty source
            // gives a new empty collection, so none is null after a copy. Tag is never copied.
            _Rules			= package.HasRules ? package.Rules.Clone() : new Rules();
            _RuleImports	= package.HasRuleImports ? package.RuleImports.Clone() : new RuleImports();
            _RuleFunctions	= package.HasRuleFunctions ? package.RuleFunctions.Clone() : new RuleFunctions();
            #pragma warning restore 0618
        }

        /// <summary>Copies this rule package info properties to the specified rule package info</summary>
        /// <param name="package">The rule package this rule package info copies properties to.</param>
        public virtual void CopyTo(RulePackage package)
        {
            package.CopyFrom(this);
        }
        #endregion

        #region Info

        #region HasDocumentation

        /// <summary>Indicates whether this rule has a documentation.</summary>
        [XmlIgnore, Obsolete]
        public bool HasDocumentation
        {
            // An empty string counts as no documentation.
            get { return !String.IsNullOrEmpty(_Documentation); }
        }
        #endregion

        #region HasRules

        /// <summary>Indicates whether this rule has any rules.</summary>
        [XmlIgnore]
        public bool	HasRules
        {
            get { return _Rules != null  &&  _Rules.Count > 0; }
        }
        #endregion
        
        #region HasRuleImports

        /// <summary>Indicates whether this rule has any rule imports.</summary>
        [XmlIgnore]
        public bool	HasRuleImports
        {
            get { return _RuleImports != null  &&  _RuleImports.Count > 0; }
        }
        #endregion
        
        #region HasRuleFunctions

        /// <summary>Indicates whether this rule has any rule functions.</summary>
        [XmlIgnore]
        public bool	HasRuleFunctions
        {
            get { return _RuleFunctions != null  &&  _RuleFunctions.Count > 0; }
        }
        #endregion

        #region ResetIds

        /// <summary>Set IDs of the imports, rules and rule functions to zero.</summary>
        public void ResetIds()
        {
            // Each collection is checked because the setters allow null; a null collection is
            // skipped, not replaced.
            if (_Rules != null)
            {
                _Rules.ResetIds();
            }
            if (_RuleImports != null)
            {
                _RuleImports.ResetIds();
            }
            if (_RuleFunctions != null)
            {
                _RuleFunctions.ResetIds();
            }
        }
        #endregion

        #region GetContent

        /// <summary>
        /// Generates a GDL source file of the rule package's content. If <seealso cref="HasRules"/> is false
        /// then it creates a partial GDL source file that contains only the rule functions.
        /// </summary>
        /// <returns>Returns the GDL source</returns>
        public string GetContent()
        {
            // 4096 characters is only the starting capacity; the builder grows as needed.
            StringBuilder content = new StringBuilder(4 * 1024);

            // ===================================
            // 1. Rule imports
            // ===================================

            if (HasRuleImports)
            {
                // Sections go out in a fixed order: imports, then functions, then rules, each
                // followed by one line break. An absent section adds nothing, not even a blank
                // line.
                content.Append( RuleImports.GetContent() );
                content.AppendLine();
            }


            // ===================================
            // 2. Rule functions
            // ===================================

            if (HasRuleFunctions)
            {
                content.Append( RuleFunctions.GetContent() );
                content.AppendLine();
            }


            // ===================================
            // Rules
            // ===================================

            if (!HasRules)
            {
                // Without rules the result holds only imports and functions. It is empty when the
                // package has none of the three.
                return content.ToString();
            }

            content.Append( Rules.GetContent() );
            content.AppendLine();
            
            return content.ToString();
        }
        #endregion
        #endregion
        #endregion


        #region Constructors

        /// <summary>Constructor.</summary>
        /// <param name="name">The name of the rule package.</param>
        public RulePackage(String name) : base(name)
        {
        }

        /// <summary>Default constructor.</summary>
        public RulePackage()
        {
        }
        #endregion
    }
}
