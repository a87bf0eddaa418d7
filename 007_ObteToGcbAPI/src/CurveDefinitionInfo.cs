using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents information related to Curve Definition.
    /// </summary>
    [Guid("4361FDC9-F7F4-4AAD-BFF8-3840A5EC6957")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveDefinitionInfo))]
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
#pragma warning disable 1591
    public class CurveDefinitionInfo : IEntity<CurveDefinitionInfo>, IVersioningInfo, IReadOnlyUri, IPermission, IReadOnlyPermission, IUri, _CurveDefinitionInfo
    {
        private string _Uri;
        private string _Code;
        private string _Category;
        private string _Name;
        private string _Description;
        private string _Product;
        private string _Commodity;
        private string _AssignedTo;
        private string _Currency;
        private string _CurrencyProvider;
        private string _HolidayCalendar;
        private string _MarketBasis;
        private string _RolloverCalendar;
        private string _Units;
        private string _RulePackage;
        private string _PostRulePackage;
        private string _PreRulePackage;
        private string _ShapeName;
        private string _Profile;
        private string _Uuid;
        private string _Exception;
        private int _BuildPriority;
        private DefinitionType _BuildType;
        private FrequencyType _OutputFrequency;
        private RunType _RunType;
        private CurveInputs _Inputs;
        private CurveVersionType _CurveVersionType;
        private VersionInformation _Version;
        private VersionInformation _BestVersion;
        private ValidationConfiguration _ValidationConfiguration;
        private object _Tag;

        public virtual string ToXml()
        {
            // ToXml and ToJson serialize the whole object through BaseGlobals. Members marked
            // XmlIgnore, such as Permission and Tag, are not written to XML.
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies it in, so this instance stays the
            // same object for COM clients and collections that hold it. Permission is XmlIgnore,
            // so it keeps this instance's value.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<CurveDefinitionInfo>(xml));
            _Permission = permission;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<CurveDefinitionInfo>(json));
            _Permission = permission;
        }

        /// <summary>
        /// Copies through CopyTo and CopyFrom, so nested inputs, versions and validation settings
        /// are cloned and not shared.
        /// </summary>
        public CurveDefinitionInfo Clone()
        {
            var clone = new CurveDefinitionInfo();
            CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(CurveDefinitionInfo definition)
        {
            // The Uri getter is read here, so a source with no explicit URI gives the copy a fixed
            // derived URI. Later changes to Code or Category on the copy will not change that URI.
            _Uri = definition.Uri;
            _Code = definition.Code;
            _Category = definition.Category;
            _Name = definition.Name;_Description = definition.Description;
            // Reading the field directly gives the same value as the property, which has no extra
            // logic.
            _Product = definition._Product;
            _Commodity = definition.Commodity;
            _AssignedTo = definition.AssignedTo;
            _BuildPriority = definition.BuildPriority;

            _Currency = definition.Currency;
            _CurrencyProvider = definition.CurrencyProvider;
            _HolidayCalendar = definition.HolidayCalendar;
            _MarketBasis = definition.MarketBasis;
            _RolloverCalendar = definition.RolloverCalendar;
            _Units = definition._Units;
            _RulePackage = definition._RulePackage;
            _PostRulePackage = definition.PostRulePackage;
            _PreRulePackage = definition.PreRulePackage;
            _ShapeName = definition.ShapeName;
            _BuildType = definition.BuildType;
            _Profile = definition.Profile;
            _Uuid = definition.Uuid;

            _OutputFrequency = definition.OutputFrequency;
            _CurveVersionType = definition.CurveVersionType;
            _RunType = definition.RunType;
            // The nested objects are read from private fields, so parts the source never created
            // stay null in the copy. Going through the getters would create empty ones and make
            // HasVersion and similar checks true.
            _Inputs = definition._Inputs?.Clone();
            _Version = definition._Version?.Clone();
            _BestVersion = definition._BestVersion?.Clone();
            _ValidationConfiguration = definition._ValidationConfiguration?.Clone();
            _Exception = definition.Exception;
            // Permission is copied even though XML skips it, so a clone keeps the source's flags.
            // Tag is never copied.
            _Permission = definition.Permission;
        }

        public virtual void CopyTo(CurveDefinitionInfo definition)
        {
            // Copying is always done by the target's CopyFrom, so an override of CopyFrom also
            // governs CopyTo and Clone.
            definition.CopyFrom(this);
        }

        /// <summary>
        /// These explicit interface members read and write through the Version getter, so any
        /// access creates an empty VersionInformation when none exists. IId.Id is the Version's id,
        /// which is not the same value as the public Id computed from the URI.
        /// </summary>
        int IId.Id { get { return Version.Id; } set { Version.Id = value; } }
        int IVersioningInfo.Version { get { return Version.Version; } set { Version.Version = value; } }
        string IModifierInfo.ModifiedBy { get { return Version.ModifiedBy; } set { Version.ModifiedBy = value; } }
        DateTime IModifierInfo.ModifiedDate { get { return Version.ModifiedDate; } set { Version.ModifiedDate = value; } }
        String IModifierInfo.ModifiedReason { get { return Version.ModifiedReason; } set { Version.ModifiedReason = value; } }
        DeployState IVersioningInfo.State { get { return Version.VersionState; } set { Version.VersionState = value; } }

        /// <summary>
        /// Unique identifier associated with the item.
        /// </summary>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public int Id
        {
            // Id is recomputed from Uri on every read. When no explicit URI is set, changing
            // Category or Code changes Id.
            get { return ObteTo.Gdm.Core.CoreGlobals.ComputeId(Uri, true); }
            // The setter discards its value so that code which assigns every saveable member can
            // still set Id without effect.
            set { }
        }

        /// <summary>
        /// Unique string identifier for the given curve object
        /// </summary>
        [XmlElement("Id", IsNullable = true)]
        [DataMember(Name = "Id")]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Uri { get { return _Uri ?? UriBase.GetUri("curvedefinition", _Category, _Code); } set { _Uri = value; } }

        /// <summary>
        /// Curve code or short name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Code { get { return _Code; } set { _Code = value; } }

        /// <summary>
        /// Curve category.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Category { get { return _Category; } set { _Category = value; } }

        /// <summary>
        /// Curve name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Name { get { return _Name; } set { _Name = value; } }

        /// <summary>
        /// Curve definition text
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Description { get { return _Description; } set { _Description = value; } }

        /// <summary>
        /// Curve Product text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Product { get { return _Product; } set { _Product = value; } }

        /// <summary>
        /// Curve Commodity Name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Commodity { get { return _Commodity; } set { _Commodity = value; } }

        /// <summary>
        /// Curve Assigned person;
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string AssignedTo { get { return _AssignedTo; } set { _AssignedTo = value; } }

        /// <summary>
        /// Curve Build priority.
        /// </summary>
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public int BuildPriority { get { return _BuildPriority; } set { _BuildPriority = value; } }

        /// <summary>
        /// Curve Currency.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Currency { get { return _Currency; } set { _Currency = value; } }

        /// <summary>
        /// Curve Currency Provider.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string CurrencyProvider { get { return _CurrencyProvider; } set { _CurrencyProvider = value; } }

        /// <summary>
        /// Holiday Calendar
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string HolidayCalendar { get { return _HolidayCalendar; } set { _HolidayCalendar = value; } }

        /// <summary>
        /// Curve market basis.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string MarketBasis { get { return _MarketBasis; } set { _MarketBasis = value; } }

        /// <summary>
        /// Rollover Calandar
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string RolloverCalendar { get { return _RolloverCalendar; } set { _RolloverCalendar = value; } }
        /// <summary>
        /// Curve Units;
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Units { get { return _Units; } set { _Units = value; } }

        /// <summary>
        /// Rule Package - Basic, Metals
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string RulePackage { get { return _RulePackage; } set { _RulePackage = value; } }
        /// <summary>
        /// Post rule package.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string PostRulePackage { get { return _PostRulePackage; } set { _PostRulePackage = value; } }
        /// <summary>
        /// Pre rule package.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string PreRulePackage { get { return _PreRulePackage; } set { _PreRulePackage = value; } }

        /// <summary>
        /// Shape Proilfe PJM	
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string ShapeName { get { return _ShapeName; } set{ _ShapeName = value; } }

        /// <summary>
        /// Type of Name PJM/Apex etc
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Profile { get { return _Profile; } set { _Profile = value; } }

        /// <summary>
        /// UUID
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string Uuid { get { return _Uuid; } set { _Uuid = value; } }

        /// <summary>
        /// Curve build type.
        /// </summary>
        [XmlElement()]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public DefinitionType BuildType { get { return _BuildType; } set { _BuildType = value; } }

        /// <summary>
        /// Curve output frequency.
        /// </summary>
        [XmlElement()]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public FrequencyType OutputFrequency { get { return _OutputFrequency; } set { _OutputFrequency = value; } }

        /// <summary>
        /// Run Type
        /// </summary>
        [XmlElement()]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public RunType RunType { get { return _RunType; } set { _RunType = value; } }

        /// <summary>
        /// Curve version Type
        /// </summary>
        [XmlElement()]
        [DataMember()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public CurveVersionType CurveVersionType { get { return _CurveVersionType; }set { _CurveVersionType = value; } }

        /// <summary>
        /// VersionInfo object.
        /// </summary>
        [XmlElement("VersionInformation", IsNullable = true)]
        [DataMember(Name= "VersionInformation")]
        [GdmElement(GdmElementFlags.Saveable)]
        public VersionInformation Version
        {
            // The Version getter creates an empty VersionInformation on first read. Use HasVersion
            // to test for a version without creating one.
            get { return _Version ?? (_Version = new VersionInformation()); }
            set { _Version = value; }
        }

        /// <summary>
        /// Returns true, if Version property is not null;
        /// </summary>
        public bool HasVersion { get { return _Version != null; } }

        /// <summary>
        /// Curve Best version.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Saveable)]
        public VersionInformation BestVersion
        {
            // Unlike Version, Inputs and ValidationConfiguration, BestVersion is not created on
            // demand and may be null.
            get { return _BestVersion; }
            set { _BestVersion = value; }
        }

        /// <summary>
        /// Returns true, if BestVersion property is not null;
        /// </summary>
        public bool HasBestVersion { get { return _BestVersion != null; } }

        /// <summary>
        /// Validation configuration
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Saveable)]
        public ValidationConfiguration ValidationConfiguration
        {
            // Created on first read, like Version. HasValidationConfiguration checks for it
            // without creating it.
            get { return _ValidationConfiguration ?? (_ValidationConfiguration = new ValidationConfiguration()); }
            set { _ValidationConfiguration = value; }
        }
        
        /// <summary>
        /// Returns true, if ValidationConfiguration property is not null;
        /// </summary>
        public bool HasValidationConfiguration { get { return _ValidationConfiguration != null; } }

        /// <summary>
        /// Curve inputs.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Saveable)]
        public CurveInputs Inputs
        {
            // Created on first read. HasInputs is false both when there are no inputs and when the
            // inputs collection is empty.
            get { return _Inputs ?? (_Inputs = new CurveInputs()); }
            set { _Inputs = value; }
        }

        /// <summary>
        /// Returns true, if Inputs property is not null and not empty;
        /// </summary>
        public bool HasInputs { get { return _Inputs != null && _Inputs.Count > 0; } }

        /// <summary>
        /// Represents the exception message.
        /// </summary>
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml), XmlElement(IsNullable = true)]
        [DataMember()]
        public string Exception { get { return _Exception; } set { _Exception = value; } }

        /// <summary>
        /// Determines whether any exception occurred.
        /// </summary>
        [XmlIgnore()]
        public bool HasException { get { return !string.IsNullOrEmpty(_Exception); } }

        /// <summary>
        /// Gets or Sets the permission.
        /// </summary>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.ExportToXml)]
        public Permission Permission { get { return _Permission; } set { _Permission = value; } }

        /// <summary>
        /// Gets the string respresentation of permission.
        /// Permission property has a set of flags and each flag has a description,
        /// this property returns a string for the flags. 
        /// </summary>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Saveable | GdmElementFlags.ExportToXml)]
        public string PermissionText { get { return BaseExtensions.GetPermissionText(Permission); } }

        /// <summary>
        /// Determines whether hte CurveDefinitionInfo object has specified permission.
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public bool HasPermission(Permission permission)
        {
            // True only when every flag in the argument is set. Passing a combination requires all
            // of its flags, not just one of them.
            return (Permission & permission) == permission;
        }

        /// <summary>
        /// Used internally for tagging data. Does not persisit or store, it is merely a placeholder
        /// for data and meta data for controls, mostly used for REST/Telereting for now
        /// </summary>
        [XmlIgnore()]
        public object Tag {
            // Tag is ignored by XML and is never copied by CopyFrom, so its value lives only on
            // this instance.
            get { return _Tag; }
            set { _Tag = value; }
        }

        // for components
        Permission _Permission = Permission.FullControl;
    }
}
