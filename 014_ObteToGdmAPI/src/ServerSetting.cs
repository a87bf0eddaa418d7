/*
 * Holds one server setting as a section/key pair with a string value, a type id, a description, a
 * system flag, a permission and a free tag. It converts to and from XML and JSON through
 * BaseGlobals. Loading, cloning and copying all go through CopyFrom, which overwrites every field
 * except the tag. The value is kept as text: the ValueAs setters write it through
 * PropertyItem.ParseToString, and the typed getters and Format methods parse it back through
 * CoreGlobals.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Xml.Serialization;


namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Exposed to COM only through the _ServerSetting interface (ClassInterfaceType.None), under a
	/// fixed GUID.
	/// </summary>
	[Serializable]
	[DataContract]
	[GuidAttribute("81F99664-F5D0-4923-92DA-FD74728348FF")]
	[ComDefaultInterface(typeof(_ServerSetting))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace="java:com.lorvidex.admin")]
	public class ServerSetting : IEntity<ServerSetting>, IReadOnlyEntity<ServerSetting>, ICloneable<ServerSetting>, ICopyable<ServerSetting>, IReplicable, IId, IReadOnlyId, IPermission, IReadOnlyPermission, IReadOnlyUri, IUri, _ServerSetting
	{
		private int _Id;

		private string _Section;

		private string _Key;

		private string _Value;

		private int _TypeId;

		private string _Description;

		private bool _IsSystem;

		/// <summary>
		/// Starts as FullControl for every new instance, so HasPermission passes until something
		/// lowers it.
		/// </summary>
		private Permission _Permission = Permission.FullControl;

		/// <summary>
		/// Tag is kept out of serialization (XmlIgnore) and out of CopyFrom, so clones and reloaded
		/// objects do not carry it.
		/// </summary>
		private object _Tag;

		public virtual string ToXml( )
		{
			return BaseGlobals.ConvertToXml<ServerSetting>(this);
		}

		/// <summary>
		/// Parses into a separate instance, then copies its fields in, so this object's Tag
		/// survives the reload.
		/// </summary>
		public virtual void FromXml( string xml )
		{
			CopyFrom( BaseGlobals.ConvertFromXml<ServerSetting>( xml ) );
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<ServerSetting>(this);
		}

		public virtual void FromJson( string json )
		{
			CopyFrom( BaseGlobals.ConvertFromJson<ServerSetting>( json ) );
		}

		/// <summary>
		/// Clone fills a fresh instance through CopyTo, which makes the new object call CopyFrom on
		/// this one; the clone's Tag stays null.
		/// </summary>
		public ServerSetting Clone()
		{
			ServerSetting serverSetting = new ObteTo.Gdm.API.ServerSetting( );
			CopyTo(serverSetting );
			return serverSetting;
		}

		/// <summary>
		/// Overwrites Permission as well, even though Permission is not a serialized member, so
		/// after FromXml or FromJson it holds whatever the parsed instance carries.
		/// </summary>
		public virtual void CopyFrom( ServerSetting setting )
		{
			_Id = setting.Id;
			_Section = setting.Section;
			_Key = setting.Key;
			_Value = setting.Value;
			_TypeId = setting.TypeId;
			_Description = setting.Description;
			_IsSystem = setting.IsSystem;
			_Permission = setting.Permission;
		}

		public virtual void CopyTo( ServerSetting setting )
		{
			setting.CopyFrom( this );
		}

		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public int Id
		{
			get 
			{
				return this._Id;
			}
			set 
			{
				this._Id = value;
			}
		}

		[XmlElement( IsNullable=true )]
		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string Section
		{
			get 
			{
				return this._Section;
			}
			set 
			{
				this._Section = value;
			}
		}

		[XmlElement( IsNullable=true )]
		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string Key
		{
			get 
			{
				return this._Key;
			}
			set 
			{
				this._Key = value;
			}
		}

		[XmlElement( IsNullable=true )]
		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string Value
		{
			get 
			{
				return this._Value;
			}
			set 
			{
				this._Value = value;
			}
		}

		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public int TypeId
		{
			get 
			{
				return this._TypeId;
			}
			set 
			{
				this._TypeId = value;
			}
		}

		[XmlElement( IsNullable=true )]
		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string Description
		{
			get 
			{
				return this._Description;
			}
			set 
			{
				this._Description = value;
			}
		}

		[DataMember]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public bool IsSystem
		{
			get 
			{
				return this._IsSystem;
			}
			set 
			{
				this._IsSystem = value;
			}
		}

		[XmlIgnore]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public BaseType Type
		{
			get 
			{
				return ( BaseType )this._TypeId;
			}
			set 
			{
				// Mapping None to 11 keeps the stored id equal to the default that the
				// parameterless constructor sets.
				this._TypeId = ( (value != BaseType.None) ?  ( (int)value ) : 11 );
			}
		}

		[XmlIgnore]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string DisplayName
		{
			get 
			{
				// A null or empty description falls back to "Section\Key", for example Section
				// "Mail" and Key "Host" give "Mail\Host"; a null section gives "\Host".
				if ( !string.IsNullOrEmpty( this._Description ) )
				{
					return this._Description;
				}
				return this._Section + "\\" + this._Key;
			}
		}

		[XmlIgnore]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string Uri
		{
			get 
			{
				return UriBase.GetUri("setting", new string[] {
					this.Section,
					this.Key
				} );
			}
			// Assignments are ignored, since the URI is always rebuilt from Section and Key.
			set
			{
			}
		}

		Permission ObteTo.Gdm.Base.IPermission.Permission
		{
			get 
			{
				return this.Permission;
			}
			set 
			{
				this.Permission = value;
			}
		}

		[XmlIgnore]
		[GdmElementAttribute(GdmElementFlags.Cache)]
		public Permission Permission
		{
			get 
			{
				return this._Permission;
			}
			// Outside code can only change the permission through the explicit
			// IPermission.Permission implementation above. It starts as Permission.FullControl.
			protected internal set 
			{
				this._Permission = value;
			}
		}

		[XmlIgnore]
		[GdmElementAttribute(GdmElementFlags.DataReplication)]
		public string PermissionText
		{
			get 
			{
				return BaseExtensions.GetPermissionText(this.Permission);
			}
		}

		public bool HasPermission( Permission permission )
		{
			// True only when every flag in the argument is also set here; an argument with no bits
			// set always passes.
			return (this.Permission & permission)==permission;
		}

		[XmlIgnore]
		public bool HasValue
		{
			get 
			{
				// Null or empty returns false at once; otherwise the text must still have
				// characters left after Strings.Trim.
				if ( !string.IsNullOrEmpty( this._Value ) )
				{
					return Strings.Trim( this._Value ).Length>0;
				}
				return false;
			}
		}

		[XmlIgnore]
		public object Tag
		{
			get 
			{
				return this._Tag;
			}
			set 
			{
				this._Tag = value;
			}
		}

		public ServerSetting()
		{
			// Every constructor chains down to this one, so 11 is the type id unless the
			// four-argument overload replaces it.
			this._TypeId = 11;
		}

		public ServerSetting( string section, string key ) : this( )
		{
			this._Section = section;
			this._Key = key;
		}

		public ServerSetting( string section, string key, string value )
		: this( section, key )
		{
			this._Value = value;
		}

		public ServerSetting( string section, string key, BaseType type, string value )
		: this( section, key, value )
		{
			// Unlike the Type setter, this stores the id as given, so BaseType.None is kept
			// here rather than mapped to 11.
			this._TypeId = (int)type;
		}

		/// <summary>
		/// Clears only the value; section, key, type and permission keep their current contents.
		/// </summary>
		public void Reset()
		{
			this._Value = null;
		}

		[XmlIgnore]
		public virtual double ValueAsDouble
		{
			get 
			{
				return this.ToDouble();
			}
			// The double is turned into text at once, so the value is stored as a string and
			// parsed again on each read.
			set 
			{
				this.Value = PropertyItem.ParseToString(value);
			}
		}

		[XmlIgnore]
		public virtual int ValueAsInteger
		{
			get 
			{
				return this.ToInteger( );
			}
			set 
			{
				this.Value = PropertyItem.ParseToString(value);
			}
		}

		[XmlIgnore]
		public virtual bool ValueAsBoolean
		{
			get 
			{
				return this.ToBoolean( );
			}
			set 
			{
				this.Value = PropertyItem.ParseToString(value );
			}
		}

		[XmlIgnore]
		public virtual DateTime ValueAsDateTime
		{
			get 
			{
				return this.ToDateTime();
			}
			set 
			{
				this.Value = PropertyItem.ParseToString(value);
			}
		}

		public virtual string FormatBoolean( string style="" )
		{
			return CoreGlobals.FormatBoolean(this.ToBoolean(), style);
		}

		public virtual string FormatInteger( string style="" )
		{
			return CoreGlobals.FormatInteger(this.ToInteger(), style);
		}

		public virtual string FormatDouble( string style="" )
		{
			return CoreGlobals.FormatDouble(this.ToDouble(), style);
		}
		public virtual string FormatDateTime( string style="" )
		{
			return CoreGlobals.FormatDateTime(this.ToDateTime(), style);
		}

		/// <summary>
		/// Formats the raw value by the type passed in, not by this setting's own TypeId.
		/// </summary>
		public virtual string FormatValue( BaseType type, string style="" )
		{
			return BaseGlobals.FormatValue(_Value, type, style);
		}

		/// <summary>
		/// Treats whitespace-only text as empty, the same cases where HasValue is false.
		/// </summary>
		public virtual bool IsEmpty( )
		{
			return string.IsNullOrWhiteSpace( this._Value );
		}

		/// <summary>
		/// Parses with CoreGlobals.DefaultCulture, matching how the numeric ValueAs getters read
		/// it.
		/// </summary>
		public virtual int ToInteger( )
		{
			return CoreGlobals.ParseInteger(this._Value, CoreGlobals.DefaultCulture);
		}

		public virtual double ToDouble( )
		{
			return CoreGlobals.ParseDouble(this._Value, CoreGlobals.DefaultCulture);
		}

		/// <summary>
		/// Unlike the integer and double parsers, no culture is passed here or in ToDateTime.
		/// </summary>
		public virtual bool ToBoolean( )
		{
			return CoreGlobals.ParseBoolean( this._Value );
		}

		public virtual DateTime ToDateTime( )
		{
			return CoreGlobals.ParseDateTime(this._Value);
		}
	}
}
