using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>The Property Bag API used to represent Intelligence rule packages.</summary>
    [DataContract, Serializable]
    [ComDefaultInterface(typeof(_RulePackageInfo)), Guid("B085DE2D-5F36-44A7-9466-E354579944D4"), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    public class RulePackageInfo : IEntity<RulePackageInfo>, IPermission, IReadOnlyUri, IUri, IVersioningInfo, IId, IReadOnlyId, IModifierInfo, _RulePackageInfo
    {
        #region Core
        #region Id

        private int _Id;

        /// <summary>The unique identifier of the entity as defined in the ERXML Database.</summary>
        [System.Xml.Serialization.XmlElement, DataMember]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public int Id
        {
            get { return _Id;  }
            set { _Id = value; }
        }
        #endregion
        #region Name

        /// <summary>
        /// Uri is derived from this name, so renaming a package also changes its URI.
        /// </summary>
        private String _Name;

        /// <summary>The name of the rule. Original unchanged name of the entity. Unique property.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String	Name
        {
            get { return _Name;  }
            set { _Name = value; }
        }

        /// <summary>Constructor.</summary>
        /// <param name="name">The rule name.</param>
        public RulePackageInfo(string name)
        {
            // Only the name is set; every other field keeps its default, with Permission starting
            // as All.
            _Name = name;
        }
        #endregion
        #region Description

        private String _Description;

        /// <summary>The plain text description of the rule package.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String Description
        {
            get { return _Description;  }
            set { _Description = value; }
        }
        #endregion
        #region Category

        private String _Category;

        /// <summary>The category name of the rule package.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String Category
        {
            get { return _Category;  }
            set { _Category = value; }
        }
        #endregion
        #region UseExpanders

        private bool _UseExpanders;

        /// <summary>Determines whether the expander execution of the rule package is applicable of execution.</summary>
        [ System.Xml.Serialization.XmlElement, DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public bool UseExpanders
        {
            get { return _UseExpanders;  }
            set { _UseExpanders = value; }
        }
        #endregion

        #region Expanders

        private string _Expanders;

        /// <summary>The expanders parameter of the rule package.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String Expanders
        {
            get { return _Expanders;  }
            set { _Expanders = value; }
        }
        #endregion
        #region Version
        
        /// <summary>
        /// A plain int, so collections sort versions numerically.
        /// </summary>
        private int _Version;

        /// <summary>The version identifier of the entity.</summary>
        [ System.Xml.Serialization.XmlElement, DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public int Version 
        { 
            get { return _Version;  }
            set { _Version = value; }
        } 
        #endregion

        #region VersionState
        
        /// <summary>
        /// One int backs both VersionState and VersionStateAsInt; the XML and the data contract
        /// carry the raw integer.
        /// </summary>
        private int _VersionState;

        /// <summary>
        /// Excluded from XML because VersionStateAsInt already writes an element named
        /// VersionState; two members with that name would conflict.
        /// </summary>
        [ XmlIgnore ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public DeployState VersionState
        {
            // The cast does not validate, so an integer with no DeployState member passes through
            // unchanged.
            get { return (DeployState)_VersionState; }
            set { _VersionState = (int)value;        }
        }

        /// <summary>The version state of the entity.</summary>
        [ System.Xml.Serialization.XmlElement("VersionState"), DataMember(Name="VersionState") ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public int VersionStateAsInt
        {
            get { return _VersionState;  }
            set { _VersionState = value; }
        }

        /// <summary>
        /// Uses the same backing field as VersionState, exposed under the interface's member name.
        /// </summary>
        [ XmlIgnore ]
        DeployState IVersioningInfo.State
        {
            get { return VersionState; }
            set { VersionState = value; }
        }

        #endregion
        #region DisplayName

        [XmlIgnore]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public string DisplayName
        {
            // Falls back to Name when Description is null or empty: Name "Pkg1" with Description
            // "" displays "Pkg1".
            get { return String.IsNullOrEmpty(_Description) ? _Name : _Description; }
        }

        /// <summary>Gets a collection of expanders.</summary>
        /// <returns>Returns a collection of expanders.</returns>
        public StringCollection GetExpanderList()
        {
            // Splits the Expanders string at "@", passing RemoveEmptyEntries; a new collection is
            // built on each call.
            return new StringCollection(_Expanders, "@", SplitOptions.RemoveEmptyEntries);
        }
        #endregion
        #region ModifiedDate

        private DateTime _ModifiedDate;

        /// <summary>The date when the entity was modified last time.</summary>
        [ System.Xml.Serialization.XmlElement, DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public DateTime	ModifiedDate
        {
            // The stored value goes through GetLocalDateTime on write and GetSerializableDateTime
            // on read, so a read need not equal the value last assigned.
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedDate);  }
            set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
        }
        #endregion
        #region ModifiedBy

        private String _ModifiedBy;

        /// <summary>The identity of the user that changed the entity last time.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String ModifiedBy
        {
            get { return _ModifiedBy;  }
            set { _ModifiedBy = value; }
        }
        #endregion

        #region ModifiedReason

        private String _ModifiedReason;

        /// <summary>The reason why the entity was changed.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String ModifiedReason
        {
            get { return _ModifiedReason;  }
            set { _ModifiedReason = value; }
        }
        #endregion
        #endregion
        #region Permission

        /// <summary>
        /// Not serialized. New instances start with All, and only the setter or CopyFrom changes
        /// it; FromXml and FromJson keep it.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        /// <summary>The user access permission to the entity.</summary>
        [ XmlIgnore ]
        [ GdmElement(GdmElementFlags.Settable) ]
        public Permission Permission
        {
            get { return _Permission;  }
            set { _Permission = value; }
        }
        #endregion

        #region PermissionText

        /// <summary>The user access permission explained.</summary>
        [ XmlIgnore ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public string PermissionText
        {
            get { return BaseExtensions.GetPermissionText(Permission); }
        }

        /// <summary>Determines whether you have the permission.</summary>
        /// <param name="permission">The permission you are asking for.</param>
        /// <returns>Returns true if you have the permission given.</returns>
        public bool HasPermission(Permission permission)
        {
            // True only when every requested bit is held: holding 0b011, asking 0b001 gives true
            // and 0b101 gives false. Asking for no bits is always true.
            return (Permission & permission) == permission;
        }
        #endregion
        #region Uri

        /// <summary>The URI language identifier used for accessing this entity.</summary>
        [ XmlIgnore ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public string Uri
        {
            // Built from "rule" and Name on every read. The empty setter discards assignments, so
            // the value always follows Name.
            get { return UriBase.GetUri("rule", Name); }
            set {}
        }
        #endregion
        #region internal

        /// <summary>
        /// Neither serialized nor copied by CopyFrom, so a clone starts without a Tag and FromXml
        /// keeps the current one.
        /// </summary>
        private Object _Tag;

        /// <summary>Stores the user information.</summary>
        [ XmlIgnore ]
        public Object Tag 
        {
            get { return _Tag;  }
            set { _Tag = value; }
        }
        #endregion

        #region Constructors

        /// <summary>Default constructor.</summary>
        public RulePackageInfo()
        {
        }
        #endregion

        #region Methods

        /// <summary>Serializes this rule package's info into an XML string.</summary>
        /// <returns>Returns the XML string or an empty string.</returns>
        public virtual string ToXml()
        {
            // Uri, DisplayName, Permission and Tag are XmlIgnore, so they are absent from the XML.
            return BaseGlobals.ConvertToXml<RulePackageInfo>(this);
        }

        /// <summary>Deserializes an XML string into a rule package's info.</summary>
        /// <param name="xml">The XML string.</param>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<RulePackageInfo>(xml));
            _Permission = permission;
        }

        /// <summary>Serializes this rule package's info into an JSON string.</summary>
        /// <returns>Returns the JSON string or an empty string.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<RulePackageInfo>(this);
        }

        /// <summary>Deserializes an JSON string into a rule package's info.</summary>
        /// <param name="json">The JSON string.</param>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<RulePackageInfo>(json));
            _Permission = permission;
        }

        /// <summary>Clones this rule package info.</summary>
        /// <returns>Returns a clone of this rule package info.</returns>
        public RulePackageInfo Clone()
        {
            // Always builds a RulePackageInfo; RulePackage hides this with its own Clone.
            RulePackageInfo package = new RulePackageInfo();
            CopyTo(package);
            return package;
        }

        /// <summary>Copies the rule package info properties to this rule package info.</summary>
        /// <param name="package">The rule package this rule package info copies its properties from.</param>
        public virtual void CopyFrom(RulePackageInfo package)
        {
            // Copies every field except Tag. Uri and DisplayName need no copy because they are
            // computed from Name and Description.
            _Id				= package.Id;
            _Name			= package.Name;
            _Description		= package.Description;
            _Category		= package.Category;
            _UseExpanders	= package.UseExpanders;
            _Expanders		= package.Expanders;
            _Version			= package.Version;
            // Read through the int view so the raw value is kept even when it matches no
            // DeployState member.
            _VersionState	= package.VersionStateAsInt;
            _ModifiedDate	= package.ModifiedDate;
            _ModifiedBy		= package.ModifiedBy;
            _ModifiedReason	= package.ModifiedReason;
            // Permission has no XML form; FromXml and FromJson put this instance's value back
            // after the copy.
            _Permission		= package.Permission;
        }

        /// <summary>Copies this rule package info properties to the specified rule package info</summary>
        /// <param name="package">The rule package this rule package info copies properties to.</param>
        public virtual void CopyTo(RulePackageInfo package)
        {
            package.CopyFrom(this);
        }
        #endregion
    }
}
