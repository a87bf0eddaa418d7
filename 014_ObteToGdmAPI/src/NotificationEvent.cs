/*
 * Holds one notification event: its Id and Name, a Module/Entity/Action triple, two flags, and
 * icon, lifespan and archive-policy numbers. Alongside these it keeps a Permission and an untyped
 * Tag that exist only on the instance. The XML and JSON round trips and cloning all route through
 * CopyFrom, which moves the ten data fields. Reading XML or JSON into an existing object therefore
 * overwrites those fields in place and leaves Permission and Tag untouched. Uri is not stored; it
 * is rebuilt from the triple on each read, so the triple decides how the event is matched and
 * sorted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// A notification event.
	/// </summary>
	[Serializable]
	[DataContract]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _NotificationEvent ) )]
	[Guid( "82B6B28A-AAC4-4591-B5C3-0F046B5AA47E" )]
	[XmlType( Namespace = "java:com.lorvidex.notification" )]
	public class NotificationEvent : IEntity<NotificationEvent>, IReadOnlyEntity<NotificationEvent>, ICloneable<NotificationEvent>, ICopyable<NotificationEvent>, IReplicable, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _NotificationEvent
	{
		#region Serialization

		/// <summary>
		/// Serialization goes through BaseGlobals; Permission, PermissionText, Uri and Tag carry
		/// XmlIgnore, so they stay out of the XML form.
		/// </summary>
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml( this );
		}

		/// <summary>
		/// Parses into a temporary instance, then copies its ten data fields onto this object.
		/// References held elsewhere therefore keep seeing the same object, now updated.
		/// </summary>
		public virtual void FromXml( string xml )
		{
			CopyFrom( BaseGlobals.ConvertFromXml<NotificationEvent>( xml ) );
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson( this );
		}

		/// <summary>
		/// Same in-place pattern as FromXml, applied to JSON text.
		/// </summary>
		public virtual void FromJson( string json )
		{
			CopyFrom( BaseGlobals.ConvertFromJson<NotificationEvent>( json ) );
		}

		#endregion

		#region ICloneable

		public NotificationEvent Clone()
		{
			var to = new NotificationEvent();

			// CopyTo calls to.CopyFrom(this), so the new object receives exactly the fields that
			// CopyFrom handles.
			this.CopyTo( to );

			return to;
		}

		#endregion

		#region ICopyable

		/// <summary>
		/// Copies the specified event into this instance.
		/// </summary>
		/// <param name="event">The event.</param>
		public virtual void CopyFrom( NotificationEvent @event )
		{
			// Only these fields are copied. Permission and Tag stay as they were on the
			// target, so a clone starts with them at their defaults.
			this._Id = @event.Id;
			this._Name = @event.Name;
			this._Action = @event.Action;
			this._Module = @event.Module;
			this._Entity = @event.Entity;
			this._IsPersisted = @event.IsPersisted;
			this._IsSystem = @event.IsSystem;
			this._IconId = @event.IconId;
			this._Lifespan = @event.Lifespan;
			this._ArchivePolicy = @event.ArchivePolicy;
		}

		/// <summary>
		/// Copies this instance to the specified event.
		/// </summary>
		/// <param name="event">The event.</param>
		public virtual void CopyTo( NotificationEvent @event )
		{
			// Delegates to the target's CopyFrom, so a subclass override on the target decides
			// what gets copied.
			@event.CopyFrom( this );
		}

		#endregion

		// Properties

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public Int32 Id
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

		/// <summary>
		/// Marked nullable, so a null Name is written as an explicit nil element instead of being
		/// omitted.
		/// </summary>
		[XmlElement( IsNullable = true )]
		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public string Name
		{
			get
			{
				return this._Name;
			}

			set
			{
				this._Name = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public string Module
		{
			get
			{
				return this._Module;
			}

			set
			{
				this._Module = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public string Entity
		{
			get
			{
				return this._Entity;
			}

			set
			{
				this._Entity = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public string Action
		{
			get
			{
				return this._Action;
			}

			set
			{
				this._Action = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public bool IsPersisted
		{
			get
			{
				return this._IsPersisted;
			}

			set
			{
				this._IsPersisted = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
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

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public Int32 IconId
		{
			get
			{
				return this._IconId;
			}

			set
			{
				this._IconId = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public Int32 Lifespan
		{
			get
			{
				return this._Lifespan;
			}

			set
			{
				this._Lifespan = value;
			}
		}

		[DataMember]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public Int32 ArchivePolicy
		{
			get
			{
				return this._ArchivePolicy;
			}

			set
			{
				this._ArchivePolicy = value;
			}
		}

		// Data members

		private int _Id;
		private string _Name;
		private string _Module;
		private string _Entity;
		private string _Action;
		private bool _IsPersisted;
		private bool _IsSystem;
		private int _IconId;
		private int _Lifespan;
		private int _ArchivePolicy;
		private object _Tag;

		#region Permission

		/// <summary>
		/// The public Permission setter is protected internal, but this interface route lets any
		/// caller that casts to IPermission assign the permission.
		/// </summary>
		Permission IPermission.Permission
		{
			get
			{
				return Permission;
			}

			set
			{
				Permission = value;
			}
		}

		[GdmElement( GdmElementFlags.Fetch )]
		[XmlIgnore]
		public Permission Permission { get; protected internal set; } = Permission.FullControl;

		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		[XmlIgnore]
		public string PermissionText
		{
			get
			{
				// Recomputed from Permission on every read; it has no setter, so it changes only
				// when Permission does.
				return BaseExtensions.GetPermissionText( Permission );
			}
		}

		public bool HasPermission( Permission permission )
		{
			// True only when every flag in the argument is also set on this event. For example, if
			// Permission holds A|B, asking for A gives true and asking for A|C gives false. An
			// argument with no flags set always gives true.
			return ( this.Permission & permission ) == permission;
		}

		#endregion

		#region IUri

		[XmlIgnore]
		[GdmElement( GdmElementFlags.Fetch | GdmElementFlags.Insert )]
		public string Uri
		{
			get
			{
				// Built on each read from Module, Entity and Action, in that order. The empty
				// setter discards any assigned value, so setting Module, Entity or Action is the
				// only way to change the Uri.
				return UriBase.GetUri( "notificationevent", true, new string[] { this._Module, this._Entity, this._Action } );
			}

			set
			{
			}
		}

		#endregion

		#region IMetaType

		[XmlIgnore]
		string IMetaType.Code
		{
			get 
			{
				// Reads as null, and writes through the interface are ignored.
				return null;
			}

			set 
			{
			}
		}

		string IMetaType.DisplayName
		{
			get
			{
				// Name doubles as the display name, so a null Name gives a null display name.
				return this._Name;
			}
		}

		[XmlIgnore]
		public object Tag
		{
			get 
			{ 
				// Holds any object a caller attaches; it is never written to XML.
				return _Tag; 
			}

			set 
			{ 
				_Tag = value; 
			}
		}

		#endregion

		// .ctor

		public NotificationEvent()
		{
		}

		public NotificationEvent( string name, string module, string entity, string action )
		{
			// Id starts at 0; the flags, icon, lifespan and archive policy keep their type
			// defaults of false and 0.
			this._Id = 0;
			this._Name = name;
			this._Module = module;
			this._Entity = entity;
			this._Action = action;
		}
	}
}
