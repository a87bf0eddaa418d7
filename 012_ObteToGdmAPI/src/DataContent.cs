using System;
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
    /// Provides an entity that specify the descriptive information about a data/information source.
    /// </summary>
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof(_DataContent))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D8C463BD-2932-4B32-A7B3-35FD6A6DA266")]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataContent : DataContentInfo, IEntity<DataContent>, ICloneable<DataContent>, ICopyable<DataContent>, _DataContent
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContent"/> class.
        /// </summary>
        public DataContent()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Serializes the current entity as an XML document.
        /// </summary>
        /// <returns>An System.String implementation representing the serialized XML document of the current entity.</returns>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataContent>(this);
        }

        /// <summary>
        /// Deserializes a XML document.
        /// </summary>
        /// <param name="xml">The serialized XML document.</param>
        public override void FromXml(string xml)
        {
            var permission = this.Permission;
            this.CopyFrom(BaseGlobals.ConvertFromXml<DataContent>(xml));
            this.Permission = permission;
        }

        /// <summary>
        /// Serializes the current entity as an JSON.
        /// </summary>
        /// <returns>An System.String implementation representing the serialized JSON of the current entity.</returns>
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<DataContent>(this);
        }

        /// <summary>
        /// Deserializes a JSON.
        /// </summary>
        /// <param name="json">The serialized JSON document.</param>
        public override void FromJson(string json)
        {
            var permission = this.Permission;
            this.CopyFrom(BaseGlobals.ConvertFromJson<DataContent>(json));
            this.Permission = permission;
        }

        /// <summary>
        /// Creates a new <see cref="ObteTo.Gdm.Base.API.DataContent"/> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="ObteTo.Gdm.Base.API.DataContent"/> that is a copy of this instance.</returns>
        public DataContent Clone()
        {
            DataContent content = new DataContent();
            this.CopyTo(content);
            return content;
        }

        /// <summary>
        /// Copies values from the specified <see cref="ObteTo.Gdm.Base.API.DataContent"/> instance.
        /// </summary>
        /// <param name="content">An object implementation to copy values from.</param>
        public virtual void CopyFrom(DataContent content)
        {
            base.CopyFrom(content);

            _Licenses = content.HasLicenses ? content.Licenses.Clone() : new DataLicenses();
            _Sets = content.HasSets ? content.Sets.Clone() : new DataContentSets();
            _Files = content.HasFiles ? content.Files.Clone() : new DataContentFiles();
        }

        /// <summary>
        /// Copies values to the specified <see cref="ObteTo.Gdm.Base.API.DataContent"/> instance.
        /// </summary>
        /// <param name="content">An object implementation to copy values to.</param>
        public virtual void CopyTo(DataContent content)
        {
            content.CopyFrom(this);
        }

        /// <summary>
        /// Find data content set by specified identifier.
        /// </summary>
        /// <param name="id">The specified data content set identifier.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified identifier.</returns>
        public DataContentSet FindSet(int id)
        {
            return this.FindSet(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find data content set by specified code.
        /// </summary>
        /// <param name="code">The specified data content set code.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified code.</returns>
        public DataContentSet FindSet(string code)
        {
            return this.FindSet(code, FindByMethod.Code);
        }

        /// <summary>
        /// Find data content set by specified expression.
        /// </summary>
        /// <param name="expression">The specified data content set expression.</param>
        /// <param name="findBy">The data content set find by expression method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified expression.</returns>
        public DataContentSet FindSet(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Sets?.Find(expression, findBy, excludeId, ignoreCase) ?? null;
        }

        /// <summary>
        /// Find database file by specified identifier.
        /// </summary>
        /// <param name="id">The specified database file identifier.</param>
        /// <returns>A <see cref="DataContentFile"/> that corresponds to the specified identifier.</returns>
        public DataContentFile FindFile(int id)
        {
            return this.FindFile(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find database file by specified code.
        /// </summary>
        /// <param name="code">The specified database file code.</param>
        /// <returns>A <see cref="DataContentFile"/> that corresponds to the specified code.</returns>
        public DataContentFile FindFile(string code)
        {
            return this.FindFile(code, FindByMethod.Code);
        }

        /// <summary>
        /// Find database file by specified expression.
        /// </summary>
        /// <param name="expression">The specified database file expression.</param>
        /// <param name="findBy">The database file find by expression method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataContentFile"/> that corresponds to the specified expression.</returns>
        public DataContentFile FindFile(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Files?.Find(expression, findBy, excludeId, ignoreCase) ?? null;
        }

        /// <summary>
        /// Find license by specified identifier.
        /// </summary>
        /// <param name="id">The specified license identifier.</param>
        /// <returns>A <see cref="DataLicense"/> that corresponds to the specified identifier.</returns>
        public DataLicense FindLicense(int id)
        {
            return this.FindLicense(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find license by specified expression.
        /// </summary>
        /// <param name="expression">The specified license expression.</param>
        /// <param name="findBy">The license find by expression method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataLicense"/> that corresponds to the specified expression.</returns>
        public DataLicense FindLicense(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Licenses?.Find(expression, findBy, excludeId, ignoreCase) ?? null;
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
        /// <param name="findBy">The dataset package find by expression method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified expression.</returns>
        public DatasetPackage FindSetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Sets?.FindSetPackage(expression, findBy, excludeId, ignoreCase) ?? null;
        }

        /// <summary>
        /// Determines whether any dataset package is available in the collection.
        /// </summary>
        /// <returns>true if the dataset package is available; otherwise, false.</returns>
        public bool HasDatasetPackages()
        {
            return this.HasSets ? this.Sets.Contains(p => p.HasDatasetPackages) : false;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets the references to other data content licenses.
        /// </summary>
        /// <returns>A collection of a <see cref="DataLicense"/>.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Reference)]
        public DataLicenses Licenses
        {
            get { return _Licenses; }
            set { _Licenses = value; }
        }

        /// <summary>
        /// Gets the database sets.
        /// </summary>
        /// <returns>A collection of a <see cref="DataContentSet"/>.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Reference)]
        public DataContentSets Sets
        {
            get { return _Sets; }
            set { _Sets = value; }
        }

        /// <summary>
        /// Gets the database files.
        /// </summary>
        /// <returns>A collection of a <see cref="DataContentFile"/>.</returns>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Reference)]
        public DataContentFiles Files
        {
            get { return _Files; }
            set { _Files = value; }
        }

        /// <summary>
        /// Determines whether at least one license is available in the current collection.
        /// </summary>
        /// <returns>true if the content contains any licenses; otherwise, false.</returns>
        [XmlIgnore]
        public bool HasLicenses
        {
            get { return _Licenses != null && _Licenses.Count > 0; }
        }

        /// <summary>
        /// Determines whether at least one data content set is available in the current collection.
        /// </summary>
        /// <returns>true if the content contains any data content sets; otherwise, false.</returns>
        [XmlIgnore]
        public bool HasSets
        {
            get { return _Sets != null && _Sets.Count > 0; }
        }

        /// <summary>
        /// Determines whether at least one database file is available in the current collection.
        /// </summary>
        /// <returns>true if the content contains any files; otherwise, false.</returns>
        [XmlIgnore]
        public bool HasFiles
        {
            get { return _Files != null && _Files.Count > 0; }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Enforces the referential integrity of entities in relation with the current entity.
        /// </summary>
        public void EnforceRelations()
        {
            this.EnforceRelations(this.Id);
        }

        /// <summary>
        /// Enforces the referential integrity of entities in relation with the specified content identifier.
        /// </summary>
        /// <param name="contentId">The specified content identifier.</param>
        public void EnforceRelations(int contentId)
        {
            if (_Licenses != null)
            {
                foreach (var license in _Licenses)
                {
                    license.ContentId = contentId;
                }
            }
            if (_Sets != null)
            {
                foreach (var set in _Sets)
                {
                    set.ContentId = contentId;
                    set.EnforceRelations();
                }
            }
            if (_Files != null)
            {
                foreach (var file in _Files)
                {
                    file.ContentId = contentId;
                    file.EnforceRelations();
                }
            }
        }

        #endregion

        #region Fields

        private DataLicenses _Licenses = new DataLicenses();
        private DataContentSets _Sets = new DataContentSets();
        private DataContentFiles _Files = new DataContentFiles();

        #endregion
    }
}
