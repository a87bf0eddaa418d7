using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Entity type object as described in u64 database tables
    /// </summary>
    [Serializable()]
    [ComVisible(false)]
    [DataContract]
    public class TypeBase
        : IEntity<TypeBase>, IMetaType, IPermission
    {
        #region Fields (13)


        /// <summary>
        /// A new type starts with full control until something sets a narrower permission.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        private Int32 _Id;
        private String _Code;
        private String _Name;
        private Int32 _IconId;
        private Boolean _IsSystem;

        /// <summary>
        /// Temporary object used to transfer temporary information (useful for initialization). 
        /// It is not connected to the state memory of the property item and does not affect it.
        /// </summary>
        private Object _Tag;
        #endregion Fields

        #region IXmlConvertible Members

        /// <summary>
        /// Converts current object to its XML representation.
        /// </summary>
        /// <returns>XML representation of current object.</returns>
        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml<TypeBase>(this);
        }

        /// <summary>
        /// Converts XML representation to current object.
        /// </summary>
        /// <param name="xml">The XML representation of object.</param>
        public virtual void FromXml(String xml)
        {
            var permission = this._Permission;
            this.CopyFrom(BaseGlobals.ConvertFromXml<TypeBase>(xml));
            this._Permission = permission;
        }

        /// <summary>
        /// Converts current object to its JSON representation.
        /// </summary>
        /// <returns>JSON representation of current object.</returns>
        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson<TypeBase>(this);
        }

        /// <summary>
        /// Converts JSON representation to current state.
        /// </summary>
        /// <param name="json">JSON representation of current state.</param>
        public virtual void FromJson(String json)
        {
            var permission = this._Permission;
            this.CopyFrom(BaseGlobals.ConvertFromJson<TypeBase>(json));
            this._Permission = permission;
        }
        #endregion

        #region ICloneable<IType> Members

        /// <summary>
        /// Returns a new object that is a copy of current object.
        /// </summary>
        /// <returns>Clone of current object.</returns>
        public TypeBase Clone()
        {
            var type = new TypeBase();
            this.CopyTo(type);
            return type;
        }

        #endregion

        #region IStateful<IType> Members

        /// <summary>
        /// Copies all relevant properties from <paramref name="type"/> to current object.
        /// </summary>
        /// <param name="type">The type to copy from.</param>
        public virtual void CopyFrom(TypeBase type)
        {
            // The permission is copied as well, but Tag is not.
            this._Id = type.Id;

            this._Code = type.Code;
            this._Name = type.Name;

            this._IconId = type.IconId;

            this._IsSystem = type.IsSystem;

            this._Permission = type.Permission;
        }

        /// <summary>
        /// Copies all relevant properties from current object to <paramref name="type"/>
        /// </summary>
        /// <param name="type">The type to copy from current object.</param>
        public virtual void CopyTo(TypeBase type)
        {
            type.CopyFrom(this);
        }

        /// <summary>
        /// Resets the identifiers.
        /// </summary>
        public virtual void ResetIds()
        {
            // Only the id is cleared, so that the record can be saved again as a new row.
            this._Id = 0;
        } 
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value identifying the type row in the database.
        /// </summary>
        /// <value>ID as appears in database.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
		public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        ///  Gets or sets the entity type code to which this type applies (Data, Permission, Source, Graphic, Contour, Member)
        /// </summary>
        /// <value>The type entity.</value>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public String Code
		{
			get { return this._Code; }
			set { this._Code = value; }
		}

        /// <summary>
        /// The name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the icon.
        /// </summary>
        /// <value>The icon identifier.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public Int32 IconId
        {
            get { return _IconId; }
            set { _IconId = value; }
        }

        /// <summary>
        /// Indicates if this type was defined by the characteristics dictionary.
        /// </summary>
        /// <value><c>true</c> if this instance is system; otherwise, <c>false</c>.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public Boolean IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }

        /// <summary>
        /// Gets or sets the uri.
        /// </summary>
        /// <value>The uri.</value>
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public virtual String Uri
        {
            // Derived from Code; the setter does nothing, so that serializers can still assign it.
            get { return "type://" + this.Code; }
            set { }
        }
        
        /// <summary>
        /// Gets the display name of the entity suitable for presentation (i.e. GUI grids).
        /// </summary>
        /// <value>The display name.</value>
        public virtual String DisplayName
        {
            get { return this.GetDisplayName(); }
        }
        
        /// <summary>
        /// Gets or sets the permission.
        /// </summary>
        /// <value>The permission.</value>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// Gets the permission for current type.
        /// </summary>
        /// <value>The read only permission.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column)]
        public Permission Permission
        {
            get { return this._Permission; }
            // The setter is restricted, so callers from outside set the permission through the
            // IPermission interface.
            protected internal set { this._Permission = value; }
        }

        /// <summary>
        /// Gets the textual representation of current permission.
        /// </summary>
        /// <value>The permission text.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public String PermissionText
        { get { return this.Permission.GetPermissionText(); } }

        /// <summary>
        /// Determines whether the permission includes all access bits from current permission.
        /// </summary>
        /// <param name="permission">Combination of access bits to check.</param>
        /// <returns><c>true</c> if this instance has permission; otherwise, <c>false</c>.</returns>
        public Boolean HasPermission(Permission permission)
        {
        	// Every requested bit must be present. Asking for None always returns true.
        	return (this.Permission & permission) == permission;
        }

        /// <summary>
        /// Gets temporary object used to transfer temporary information (useful for initialization). 
        /// </summary>
        /// <value>Tag object</value>
        /// <remarks>
        /// It is not connected to the state memory of the property item and does not affect it
        /// since it's not a database member.
        /// </remarks>
        [XmlIgnore]
        public Object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override String ToString()
        {
            return Uri;
        }
        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="TypeBase"/> class.
        /// </summary>
        public TypeBase()
        { }

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeBase"/> class.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <param name="name">A string value containing the name.</param>
		public TypeBase(String code, String name)
		{
			this._Code = code;
			this._Name = name;
		}
        #endregion
    }
}
