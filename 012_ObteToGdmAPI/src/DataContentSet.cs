using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
#if TEST
#else
#endif


namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Provides a custom class for dataset content set.
    /// </summary>
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof(_DataContentSet))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3DD9E3DF-708A-4094-8C93-60D88A1B8819")]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataContentSet : IEntity<DataContentSet>, ICloneable<DataContentSet>, ICopyable<DataContentSet>, IMetaType, IUri, IPermission, _DataContentSet
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSet"/> class.
        /// </summary>
        public DataContentSet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSet"/> class with the specified code.
        /// </summary>
        /// <param name="code">A string representing the unique symbolic short name.</param>
        /// <param name="name">A string representing the long descriptive name.</param>
        public DataContentSet(string code, string name) : this(code, name, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSet"/> class with the specified code, name and details.
        /// </summary>
        /// <param name="code">A string representing the unique symbolic short name.</param>
        /// <param name="name">A string representing the long descriptive name.</param>
        /// <param name="details">A string representing the details.</param>
        public DataContentSet(string code, string name, string details) : this()
        {
            _Code = code;
            _Name = name;
            _Details = details;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets the symbolic identifier (integer) of the data content set.
        /// </summary>
        /// <returns>The identifier of the data content set.</returns>
        [DataMember]
        [GdmElement(GdmElementFlags.Serialize)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        
        /// <summary>
        /// Gets or sets the unique symbolic short name (string) of the data content set.
        /// </summary>
        /// <returns>A string containing the code of the data content set.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        
        /// <summary>
        /// Gets or sets the long descriptive name (string) of the data content set.
        /// </summary>
        /// <returns>A string containing the name of the data content set.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        /// <summary>
        /// Gets or sets the details (string) of the data content set.
        /// </summary>
        /// <returns>A string containing the details about the data content set.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }
        
        /// <summary>
        /// Gets or sets the content identifier of the data content set.
        /// </summary>
        /// <returns>An integer value containing the content identifier of the data content set.</returns>
        [DataMember]
        [GdmElement(GdmElementFlags.Serialize)]
        public int ContentId
        {
            get { return _ContentId; }
            set { _ContentId = value; }
        }
        
        /// <summary>
        /// Gets or sets the references to the dataset packages.
        /// </summary>
        /// <returns>A collection of a <see cref="DatasetPackage"/>.</returns>
        [DataMember(Name = "SetPackages")]
        [XmlElement("SetPackages", IsNullable = true)]
        [GdmElement(GdmElementFlags.Reference)]
        public DatasetPackages DatasetPackages
        {
            get { return _DatasetPackages; }
            set { _DatasetPackages = value; }
        }
        
        /// <summary>
        /// Determines whether at least one dataset package is available in the current collection.
        /// </summary>
        /// <returns>true if the content contains any dataset package; otherwise, false.</returns>
        [XmlIgnore]
        public bool HasDatasetPackages
        {
            get { return _DatasetPackages != null && _DatasetPackages.Count > 0; }
        }

        /// <summary>
        /// Gets or sets the data itemization URI (string).
        /// </summary>
        /// <returns>A string that contains the URI at which the data item resides.</returns>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Serialize)]
        public string Uri
        {
            get { return "datacontentset://" + Code; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the entity is system defined.
        /// </summary>
        /// <returns>true if load entity is system defined; otherwise, false.</returns>
        [DataMember]
        [GdmElement(GdmElementFlags.Serialize)]
        [XmlIgnore]
        bool IMetaType.IsSystem
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets the discretionary access-control list (DACL) that identifies the permission that access to the entity.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// Gets the discretionary access-control list (DACL) that identifies the permission that access to the entity.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnlyProperty)]
        [XmlIgnore]
        public Permission Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        /// <summary>
        /// Gets the discretionary access-control list (DACL) text that identifies the permission that access to the entity.
        /// </summary>
        [GdmElement(GdmElementFlags.Serialize)]
        [XmlIgnore]
        public string PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>
        /// Determines whether the access mask is available in the Discretionary Access-Control List (DACL).
        /// </summary>
        /// <param name="permission">The <see cref="Permission"/> that referesh to access mask information.</param>
        /// <returns>true if the access mask is found otherwise; false</returns>
        public bool HasPermission(Permission permission)
        {
            return (Permission & permission) == permission;
        }

        /// <summary>
        /// Returns a formatted display name (code or name) of the data content set.
        /// </summary>
        /// <returns>A string that contains the formatted display name ('Name (Code)").</returns>
        public string DisplayName
        {
            get
            {
                return this.GetDisplayName("{0} ({1})", TextCasing.MixedCase, TextCasing.MixedCase);
            }
        }

        /// <summary>
        /// Gets or sets an object that contains data about the data content set.
        /// </summary>
        /// <returns>An object that contains the data about the data content set.</returns>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region Serializations
        
        /// <summary>
        /// Serializes the current entity as an XML document.
        /// </summary>
        /// <returns>An System.String implementation representing the serialized XML document of the current entity.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataContentSet>(this);
        }

        /// <summary>
        /// Deserializes a XML document.
        /// </summary>
        /// <param name="xml">The serialized XML document.</param>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            this.CopyFrom(BaseGlobals.ConvertFromXml<DataContentSet>(xml));
            _Permission = permission;
        }

        /// <summary>
        /// Serializes the current entity as an JSON.
        /// </summary>
        /// <returns>An System.String implementation representing the serialized JSON of the current entity.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<DataContentSet>(this);
        }

        /// <summary>
        /// Deserializes a JSON.
        /// </summary>
        /// <param name="json">The serialized JSON document.</param>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            this.CopyFrom(BaseGlobals.ConvertFromJson<DataContentSet>(json));
            _Permission = permission;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Creates a new <see cref="ObteTo.Gdm.Base.API.DataContentSet"/> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="ObteTo.Gdm.Base.API.DataContentSet"/> that is a copy of this instance.</returns>
        public DataContentSet Clone()
        {
            DataContentSet contentSet = new DataContentSet();
            this.CopyTo(contentSet);
            return contentSet;
        }

        /// <summary>
        /// Copies values from the specified <see cref="ObteTo.Gdm.Base.API.DataContentSet"/> instance.
        /// </summary>
        /// <param name="contentSet">An object implementation to copy values from.</param>
        public virtual void CopyFrom(DataContentSet contentSet)
        {
            _Id = contentSet.Id;
            _Code = contentSet.Code;
            _Name = contentSet.Name;
            _Details = contentSet.Details;
            _ContentId = contentSet.ContentId;
            _Permission = contentSet.Permission;            
            _DatasetPackages = contentSet.HasDatasetPackages ? contentSet.DatasetPackages.Clone() : new DatasetPackages();
        }

        /// <summary>
        /// Copies values to the specified <see cref="ObteTo.Gdm.Base.API.DataContentSet"/> instance.
        /// </summary>
        /// <param name="contentSet">An object implementation to copy values to.</param>
        public virtual void CopyTo(DataContentSet contentSet)
        {
            contentSet.CopyFrom(this);
        }
                       
        /// <summary>
        /// Resets the identifier (<see cref="DataContentSet.Id"/>) of the data content set.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;

            if (_DatasetPackages != null)
            {
                foreach (var package in _DatasetPackages)
                {
                    package.ResetIds();
                }
            }
        }

        /// <summary>
        /// Find dataset package by specified identifier.
        /// </summary>
        /// <param name="id">The specified dataset package identifier.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified identifier.</returns>
        public DatasetPackage FindSetPackage(int id)
        {
            return this.FindSetPackage(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find dataset package by specified code.
        /// </summary>
        /// <param name="code">The specified dataset package code.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified code.</returns>
        public DatasetPackage FindSetPackage(string code)
        {
            return this.FindSetPackage(code, FindByMethod.Code);
        }

        /// <summary>
        /// Find dataset package by specified expression.
        /// </summary>
        /// <param name="expression">The specified dataset package expression.</param>
        /// <param name="findBy">The dataset package find method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified expression.</returns>
        public DatasetPackage FindSetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this._DatasetPackages?.Find(expression, findBy, excludeId, ignoreCase) ?? null;
        }

        #endregion
        #region Utilities
        
        /// <summary>
        /// Enforces the referential integrity of entities in relation with the current entity.
        /// </summary>
        public void EnforceRelations()
        {
            this.EnforceRelations(_Id);
        }

        /// <summary>
        /// Enforces the referential integrity of entities in relation with the specified content set identifier.
        /// </summary>
        /// <param name="contentSetId">The specified content set identifier.</param>
        public void EnforceRelations(int contentSetId)
        {
            if (this._DatasetPackages != null)
            {
                foreach (var package in this._DatasetPackages)
                {
                    package.ContentSetId = contentSetId;
                }
            }
        }

        #endregion

        #region Fields

        private int _Id;
        private string _Code;
        private string _Name;
        private string _Details;
        private int _ContentId;
        private DatasetPackages _DatasetPackages = new DatasetPackages();
        private object _Tag;

        private Permission _Permission = Permission.FullControl;

        #endregion
    }
}
