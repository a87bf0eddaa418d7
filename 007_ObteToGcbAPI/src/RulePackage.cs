using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A rule package with its content: the rules, the imports and functions they use and the
    /// names of the standard rules it takes in.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("8E5C2A17-4B93-4F6D-A1E8-0C7B3D9F5A42")]
    [ComDefaultInterface(typeof(_RulePackage))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.intelligence")]
    public class RulePackage : RulePackageInfo, IEntity<RulePackage>, _RulePackage
    {
        #region Methods

        public override string ToXml() => BaseGlobals.ConvertToXml(this);

        public override void FromXml(string xml)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<RulePackage>(xml));
            Permission = permission;
        }

        public override string ToJson() => BaseGlobals.ConvertToJson(this);

        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<RulePackage>(json));
            Permission = permission;
        }

        public new RulePackage Clone()
        {
            var package = new RulePackage();
            CopyTo(package);
            return package;
        }

        /// <summary>
        /// Copies the info fields, then clones each collection so source and copy never share
        /// one; a null or empty source collection gives a new empty one. Tag is not copied.
        /// </summary>
        public virtual void CopyFrom(RulePackage package)
        {
            base.CopyFrom(package);
            _Rules = package.HasRules ? package.Rules.Clone() : new Rules();
            _Imports = package.HasImports ? package.Imports.Clone() : new RuleImports();
            _Functions = package.HasFunctions ? package.Functions.Clone() : new RuleFunctions();
            _StandardRules = package.HasStandardRules ? new StringCollection(package.StandardRules) : new StringCollection();
        }

        public virtual void CopyTo(RulePackage package) => package.CopyFrom(this);

        #endregion

        #region Properties

        [XmlElement]
        [DataMember]
        public Rules Rules { get => _Rules; set => _Rules = value; }

        [XmlIgnore]
        public bool HasRules => _Rules != null && _Rules.Count > 0;

        [XmlElement]
        [DataMember]
        public RuleImports Imports { get => _Imports; set => _Imports = value; }

        [XmlIgnore]
        public bool HasImports => _Imports != null && _Imports.Count > 0;

        [XmlElement]
        [DataMember]
        public RuleFunctions Functions { get => _Functions; set => _Functions = value; }

        [XmlIgnore]
        public bool HasFunctions => _Functions != null && _Functions.Count > 0;

        /// <summary>
        /// Names of the standard rules the package takes in.
        /// </summary>
        [XmlElement]
        [DataMember]
        public StringCollection StandardRules { get => _StandardRules; set => _StandardRules = value; }

        [XmlIgnore]
        public bool HasStandardRules => _StandardRules != null && _StandardRules.Count > 0;

        #endregion

        #region Private Members

        // New packages start with empty collections; each setter accepts null, which the Has*
        // properties check for.
        Rules _Rules = new Rules();
        RuleImports _Imports = new RuleImports();
        RuleFunctions _Functions = new RuleFunctions();
        StringCollection _StandardRules = new StringCollection();

        #endregion
    }
}
