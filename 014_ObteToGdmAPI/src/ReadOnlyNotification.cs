using System;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.OpenID;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>ReadOnlyNotification</c> 
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyNotification : EventArgs, IReadOnlyEntity<ReadOnlyNotification>, 
        ICloneable<ReadOnlyNotification>, IReadOnlyIdentifier, IReadOnlyId, IReadOnlyUri
    {
        /// <summary>
        /// The instance ID
        /// </summary>
        private readonly int _Id;

        /// <summary>
        /// The instance received date
        /// </summary>
        private readonly DateTime _Received;

        /// <summary>
        /// The instance time
        /// </summary>
        private readonly DateTime _Time;

        /// <summary>
        /// The instance notification name
        /// </summary>
        private readonly string _Name;

        /// <summary>
        /// The instance module (name)
        /// </summary>
        private readonly string _Module;

        /// <summary>
        /// The instance entity (name)
        /// </summary>
        private readonly string _Entity;

        /// <summary>
        /// The instance action
        /// </summary>
        private readonly string _Action;

        /// <summary>
        /// The instance process status
        /// </summary>
        private readonly ProcessStatus _Status;

        /// <summary>
        /// The instance icon ID
        /// </summary>
        private readonly int _IconId;

        /// <summary>
        /// The instance URI
        /// </summary>
        private readonly string _Uri;

        /// <summary>
        /// The instance code
        /// </summary>
        private readonly string _Code;

        /// <summary>
        /// The instance valid flag (true if object is valid)
        /// </summary>
        private readonly bool _IsValid;

        /// <summary>
        /// The instance clint name
        /// </summary>
        private readonly string _ClientName;

        /// <summary>
        /// The instance user ID
        /// </summary>
        private readonly int _UserId;

        /// <summary>
        /// The instance user name (username)
        /// </summary>
        private readonly string _Username;

        /// <summary>
        /// The instance IP address
        /// </summary>
        private readonly string _IPAddress;

        /// <summary>
        /// The instance event ID
        /// </summary>
        private readonly int _EventId;

        /// <summary>
        /// The instance details
        /// </summary>
        private readonly string _Details;

        /// <summary>
        /// The instance properties
        /// </summary>
        private readonly ReadOnlyNotificationProperties _Properties;

        #region "--- Public Methods ---"

        /// <summary>
        /// Method <c>AsNotification</c>.
        /// Converts this object to a notification object.
        /// </summary>
        /// <returns>The notification</returns>
        public Notification AsNotification()
        {
            // Every field is copied into the editable form, including ID and timestamps.
            return new Notification
            {
                Id = _Id,
                Received = _Received,
                Time = _Time,
                Name = _Name,
                Module = _Module,
                Entity = _Entity,
                Action = _Action,
                Status = _Status,
                IconId = _IconId,
                Uri = _Uri,
                Code = _Code,
                IsValid = _IsValid,
                ClientName = _ClientName,
                UserId = _UserId,
                Username = _Username,
                IPAddress = _IPAddress,
                EventId = _EventId,
                Details = _Details,
                Properties = (_Properties != null) 
                    ? Properties.AsProperties() : new NotificationProperties()
            };
        }

        /// <summary>
        /// Method <c>Clone</c>.
        /// Clones this read-only notification.
        /// </summary>
        /// <returns>The read-only notification</returns>
        public ReadOnlyNotification Clone()
        {
            // The copy constructor clones properties only when there are some, so an empty
            // collection becomes null in the clone.
            return new ReadOnlyNotification(this);
        }

        /// <summary>
        /// Method <c>FromJsonMessage</c>.
        /// Creates a new read-only notification from a message in JSON format.
        /// </summary>
        /// <param name="message">The message</param>
        public static ReadOnlyNotification FromJsonMessage(string message)
        {
            // Parsing is done by the editable notification; this wraps the result in a read-only
            // copy.
            return new ReadOnlyNotification(Notification.FromJsonMessage(message));
        }

        #endregion // --- Public Methods ---

        #region "--- Public Properties ---"

        /// <summary>
        /// Gets the ID of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public int Id
        {
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// Gets the received-date of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public DateTime Received
        {
            get
            {
                return _Received;
            }
        }

        /// <summary>
        /// Gets the timestamp of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public DateTime Time
        {
            get
            {
                return _Time;
            }
        }

        /// <summary>
        /// Gets the name of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Gets the module of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Module
        {
            get
            {
                return _Module;
            }
        }

        /// <summary>
        /// Gets the entity (name) of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Entity
        {
            get
            {
                return _Entity;
            }
        }

        /// <summary>
        /// Gets the action of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Action
        {
            get
            {
                return _Action;
            }
        }

        /// <summary>
        /// Gets the process status of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public ProcessStatus Status
        {
            get
            {
                return _Status;
            }
        }

        /// <summary>
        /// Gets the icon ID of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public int IconId
        {
            get
            {
                return _IconId;
            }
        }

        /// <summary>
        /// Gets the URI of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Uri
        {
            get
            {
                return _Uri;
            }
        }

        /// <summary>
        /// Gets the (result) code of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Code
        {
            get
            {
                return _Code;
            }
        }

        /// <summary>
        /// Gets a Boolean flag that indicates whether this read-only notification is valid.
        ///  True if valid, otherwise false
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
        }

        /// <summary>
        /// Gets the client name of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string ClientName
        {
            get
            {
                return _ClientName;
            }
        }

        /// <summary>
        /// Gets the user ID of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public int UserId
        {
            get
            {
                return _UserId;
            }
        }

        /// <summary>
        /// Gets the user name of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Username
        {
            get
            {
                return _Username;
            }
        }

        /// <summary>
        /// Gets the IP address of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string IPAddress
        {
            get
            {
                return _IPAddress;
            }
        }

        /// <summary>
        /// Gets the event ID of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public int EventId
        {
            get
            {
                return _EventId;
            }
        }

        /// <summary>
        /// Gets the event URI of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string EventUri
        {
            get
            {
                // Built from module, entity and action on every read; subscriptions match
                // notifications through this value.
                return UriBase.GetUri("notificationevent", true, _Module, _Entity, _Action);
            }
        }

        /// <summary>
        /// Gets the details of this read-only notification.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Details
        {
            get
            {
                return _Details;
            }
        }

        /// <summary>
        /// Gets the properties of this read-only notification.
        /// </summary>
        public ReadOnlyNotificationProperties Properties
        {
            get
            {
                return _Properties;
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this read-only notification has details.
        /// </summary>
        [XmlIgnore]
        public bool HasDetails
        {
            get
            {
                // Whitespace-only details still count as present, since only null and empty are
                // rejected.
                return !string.IsNullOrEmpty(_Details);
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this read-only notification has any property items.
        /// </summary>
        public bool HasProperties
        {
            // An existing but empty property collection reports false.
            get { return _Properties != null && _Properties.Count > 0; } 
        }

        #endregion // --- Public Properties ---

        #region "--- Public Methods ---"

        /// <summary>
        /// Method <c>GetValueAsDouble</c>.
        /// Gets the double value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>The double value</returns>
        public double GetValueAsDouble(string name)
        {
            // A missing property passes null to the parser; the result then depends on
            // ParseDouble.
            return CoreGlobals.ParseDouble(GetValue(name));
        }

        /// <summary>
        /// Method <c>GetValueAsInteger</c>.
        /// Gets the integer value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>The integer value</returns>
        public int GetValueAsInteger(string name)
        {
            // A missing property passes null to the parser.
            return CoreGlobals.ParseInteger(GetValue(name));
        }

        /// <summary>
        /// Method <c>GetValueAsDate</c>.
        /// Gets the date value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>The date value</returns>
        public DateTime GetValueAsDateTime(string name)
        {
            return CoreGlobals.ParseDateTime(GetValue(name));
        }

        /// <summary>
        /// Method <c>GetValueAsBoolean</c>.
        /// Gets the Boolean value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>The Boolean value</returns>
        public bool GetValueAsBoolean(string name)
        {
            return CoreGlobals.ParseBoolean(GetValue(name));
        }

        /// <summary>
        /// Method <c>GetValue</c>.
        /// Gets the value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>The value as string</returns>
        public string GetValue(string name)
        {
            // Lookup by name is case-insensitive by default.
            return GetValue(name, true);
        }

        /// <summary>
        /// Method <c>GetValue</c>.
        /// Gets the value of a read-only notification property.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <param name="ignoreCase">The comparison should ignore casing</param>
        /// <returns>The value as string</returns>
        public string GetValue(string name, bool ignoreCase)
        {
            // Returns null when there is no property collection at all.
            return _Properties?.GetValue(name, ignoreCase);
        }

        /// <summary>
        /// Method <c>HasValue</c>.
        /// Returns a Boolean value indicating whether a value exists in the read-only notification properties.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <returns>True if exists, otherwise false</returns>
        public bool HasValue(string name)
        {
            return HasValue(name, true);
        }

        /// <summary>
        /// Method <c>HasValue</c>.
        /// Returns a Boolean value indicating whether a value exists in the read-only notification properties.
        /// </summary>
        /// <param name="name">The name of the read-only notification property</param>
        /// <param name="ignoreCase">The comparison should ignore casing</param>
        /// <returns>True if exists, otherwise false</returns>
        public bool HasValue(string name, bool ignoreCase)
        {
            // A notification without a property collection never has a value.
            return _Properties != null && _Properties.HasValue(name, ignoreCase);
        }

        /// <summary>
        /// Method <c>IsEventIdentical</c>.
        /// Returns whether specified read-only notification has identical event URI to that of this instance.
        /// </summary>
        /// <param name="notification">The read-only notification to compare</param>
        /// <returns>True if identical, otherwise false</returns>
        public bool IsEventIdentical(ReadOnlyNotification notification)
        {
            // Throws if the other notification is null; comparison ignores case.
            return EventUri.Equals(notification.EventUri, StringComparison.OrdinalIgnoreCase);
        }

        #endregion // --- Public Methods ---

        #region "--- Constructors ---"

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with default values.
        /// </summary>
        public ReadOnlyNotification()
        {
            // Time is taken from the local clock at construction; Received stays at its default.
            _Time = DateTime.Now;
            _Properties = null;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        public ReadOnlyNotification(string module, string entity, string action) 
            : this(module, entity, action, ProcessStatus.Success, null, null, null)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="properties">The read-only notification properties</param>
        public ReadOnlyNotification(string module, string entity, string action, ReadOnlyNotificationProperties properties) 
            : this(module, entity, action, ProcessStatus.Success, null, null, properties)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="status">The process status</param>
        public ReadOnlyNotification(string module, string entity, string action, ProcessStatus status)
            : this(module, entity, action, status, null, null, null)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="status">The process status</param>
        /// <param name="properties">The read-only notification properties</param>
        public ReadOnlyNotification(string module, string entity, string action, ProcessStatus status, ReadOnlyNotificationProperties properties)
            : this(module, entity, action, status, null, null, properties)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="status">The process status</param>
        /// <param name="uri">The URI</param>
        public ReadOnlyNotification(string module, string entity, string action,
            ProcessStatus status, string uri)
            : this(module, entity, action, status, uri, null, null)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="status">The process status</param>
        /// <param name="uri">The URI</param>
        /// <param name="details">The details</param>
        public ReadOnlyNotification(string module, string entity, string action,
            ProcessStatus status, string uri, string details)
            : this(module, entity, action, status, uri, details, null)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        /// <param name="status">The process status</param>
        /// <param name="uri">The URI</param>
        /// <param name="details">The details</param>
        /// <param name="properties">The read-only notification properties</param>
        public ReadOnlyNotification(string module, string entity, string action, 
            ProcessStatus status, string uri, string details, ReadOnlyNotificationProperties properties)
        {
            // Time is set at construction and Received is not set, so it keeps DateTime's default.
            _Time = DateTime.Now;
            _Module = module;
            _Entity = entity;
            _Action = action;
            _Status = status;
            _Uri = uri;
            _Details = details;
            // The given collection is stored by reference, not cloned.
            _Properties = properties;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only read-only notification by copying another one.
        /// </summary>
        /// <param name="notification">The read-only notification to be copied</param>
        /// <param name="properties">The read-only notification properties</param>
        public ReadOnlyNotification(ReadOnlyNotification notification, ReadOnlyNotificationProperties properties)
            : this(notification)
        {
            // A null argument keeps the properties cloned from the source notification instead of
            // clearing them.
            if (properties != null)
            {
                _Properties = properties;
            }
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification by copying another one.
        /// </summary>
        /// <param name="notification">The read-only notification to be copied</param>
        public ReadOnlyNotification(ReadOnlyNotification notification)
        {
            _Id = notification.Id;
            _Received = notification.Received;
            _Time = notification.Time;
            _Name = notification.Name;
            _Module = notification.Module;
            _Entity = notification.Entity;
            _Action = notification.Action;
            _Status = notification.Status;
            _IconId = notification.IconId;
            _Uri = notification.Uri;
            _Code = notification.Code;
            _IsValid = notification.IsValid;
            _ClientName = notification.ClientName;
            _UserId = notification.UserId;
            _Username = notification.Username;
            _IPAddress = notification.IPAddress;
            _EventId = notification.EventId;
            _Details = notification.Details;
            // Properties are cloned so the copy does not share a collection with the source; an
            // empty source collection becomes null.
            _Properties = notification.HasProperties
                ? notification.Properties.Clone() : null;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotification</c>.
        /// Constructs a new read-only notification by copying a notification.
        /// </summary>
        /// <param name="notification">The notification to be copied</param>
        public ReadOnlyNotification(Notification notification)
        {
            _Id = notification.Id;
            _Received = notification.Received;
            _Time = notification.Time;
            _Name = notification.Name;
            _Module = notification.Module;
            _Entity = notification.Entity;
            _Action = notification.Action;
            _Status = notification.Status;
            _IconId = notification.IconId;
            _Uri = notification.Uri;
            _Code = notification.Code;
            _IsValid = notification.IsValid;
            _ClientName = notification.ClientName;
            _UserId = notification.UserId;
            _Username = notification.Username;
            _IPAddress = notification.IPAddress;
            _EventId = notification.EventId;
            _Details = notification.Details;
            // Properties are rebuilt as a read-only collection only when present; otherwise null.
            _Properties = notification.HasProperties
                ? new ReadOnlyNotificationProperties(notification.Properties)
                : null;
        }

        #endregion // --- Constructors ---
    }
}
