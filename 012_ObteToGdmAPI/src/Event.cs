using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API 
{
    /// <summary>
    /// A generic class for storing event events.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("D545F1A8-FFBF-4a5a-974B-2389186FFF74")]
    [ComDefaultInterface(typeof(_Event))]
    [ClassInterface(ClassInterfaceType.None)]    
    [XmlType(Namespace = "java:com.lorvidex.event")]
    public class Event : IEntity<Event>, IIdentifier, IProperties, IIdentities, IReadOnlyUri, IId, _Event
    {
        private int _Id;
        private int _RefId;
        private DateTime _CreatedDate;
        private DateTime _StartTime;
        private DateTime _EndTime;
        private string _Message;
        private string _User;
        private string _Uri;
        private EventStatusType _StatusType = new EventStatusType();
        /// <summary>
        /// Non-null by default so callers can add items without a null check; the setters can still
        /// assign null.
        /// </summary>
        private Identities _Identities = new Identities(); //...default this, simplifies test when not required.
        private PropertyItems _Properties = new PropertyItems(); //..default this, simplifies test when not required.
        private object _Tag;

        // Interface Implementations
        //---------------------------
        #region Interface Implementations
        /// <summary>
        /// Convert to XML string.
        /// </summary>
        /// <returns>Returns an xml string of the event.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Convert from XML string to event.
        /// </summary>
        /// <param name="xml">A valid xml representation of an event.</param>
        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary event and copies it in, keeping this instance; Tag is
            // not part of the copy and keeps its current value.
            CopyFrom(BaseGlobals.ConvertFromXml<Event>(xml));
        }

        /// <summary>
        /// Convert to JSON string.
        /// </summary>
        /// <returns>Returns an json string of the event.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Convert from JSON string to event.
        /// </summary>
        /// <param name="json">A valid json representation of an event.</param>
        public virtual void FromJson(string json)
        {
            // Same as FromXml: the parsed event is copied into this instance and Tag is left
            // unchanged.
            CopyFrom(BaseGlobals.ConvertFromJson<Event>(json));
        }

        /// <summary>
        /// Create a copy of event.
        /// </summary>
        /// <returns>Returns a new instance of the event with the same values.</returns>
        public Event Clone()
        {
            // Built through CopyTo, so Tag is not carried into the clone.
            var t = new Event();
            CopyTo(t);
            return t;
        }

        /// <summary>
        /// Copy from event.
        /// </summary>
        /// <param name="event">The event to copy from.</param>
        public virtual void CopyFrom(Event @event)
        {
            // Scalars are read through the public getters, so the dates copied are the
            // serializable forms returned by those getters.
            _Id = @event.Id;
            _CreatedDate = @event.CreatedDate;
            _StartTime = @event.StartTime;
            _EndTime = @event.EndTime;
            _Message = @event.Message;
            _Uri = @event.Uri;
            _User = @event.User;
            _RefId = @event.RefId;
            // Status type, properties and identities are cloned, not shared, so later edits to
            // either event do not reach the other; a null source member becomes a fresh empty
            // instance, so these three are never null after a copy.
            _StatusType = @event.StatusType != null ? @event.StatusType.Clone() : new EventStatusType();            
            _Properties = @event.Properties != null ? @event.Properties.Clone() : new PropertyItems();            
            _Identities = @event.Identities != null ? @event.Identities.Clone() : new Identities();
        }

        /// <summary>
        /// Copy to event.
        /// </summary>
        /// <param name="event">The event to copy to.</param>
        public virtual void CopyTo(Event @event)
        {
            // Delegates to the target's CopyFrom so copying has a single implementation.
            @event.CopyFrom(this);
        }

        /// <summary>
        /// Invokes ResetIds on all encapsulated members.
        /// </summary>
        public virtual void ResetIds()
        {
            // Zero marks the event as having no stored id; nested members are null-checked because
            // their setters accept null.
            _Id = 0;
            _StatusType?.ResetIds();
            _Properties?.ResetIds();
            _Identities?.ResetIds();
        }
        #endregion

        #region Serializable Properties
        /// <summary>
        /// Gets or sets the unique id of the event.
        /// </summary>
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the event created date time.
        /// </summary>
        [XmlElement("CreatedDate", IsNullable = false)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public DateTime CreatedDate
        {
            // Reads return the stored value in its serializable form, and writes store the local
            // form, so a value read back may differ in kind from the one assigned.
            get { return _CreatedDate.GetSerializableDateTime(); }
            set { _CreatedDate = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// Gets or sets the event start date time.
        /// </summary>
        [XmlElement("StartTime", IsNullable = false)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public DateTime StartTime
        {
            get { return _StartTime.GetSerializableDateTime(); }
            set { _StartTime = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// Gets or sets the event end date time.
        /// </summary>
        [XmlElement("EndTime", IsNullable = false)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public DateTime EndTime
        {
            get { return _EndTime.GetSerializableDateTime(); }
            set { _EndTime = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// Gets or sets the event owner.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }

        /// <summary>
        /// Gets or sets the associated event type.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        [DataMember]
        public EventStatusType StatusType
        {
            // Can be set to null, which Events.Compare cannot handle when sorting by type.
            get { return _StatusType; }
            set { _StatusType = value; }
        }

        /// <summary>
        /// Gets or sets the message for the event.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// Gets or sets the associated Uri. 
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public string Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        /// <summary>
        /// Gets or sets the associated properties for the event.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        [DataMember]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        /// <summary>
        /// Gets or sets the associated identifiers for the event.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Serialize)]
        [DataMember]
        public Identities Identities
        {
            get { return _Identities; }
            set { _Identities = value; }
        }

        /// <summary>
        /// Gets or sets the Ref id of the event that makes up part of a primary key
        /// </summary>
        [GdmElement(GdmElementFlags.All)]
        [DataMember]
        public int RefId
        {
            get { return _RefId; }
            set { _RefId = value; }
        }
        #endregion

        /// <summary>
        /// Represents if the event has any properties.
        /// </summary>
        public bool HasProperties { get { return _Properties != null && _Properties.Count > 0; } }

        /// <summary>
        /// Represents if the event has any identities.
        /// </summary>
        public bool HasIdentities { get { return _Identities != null && _Identities.Count > 0; } }

        /// <summary>
        /// Gets or sets a user-defined object as needed.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            // Excluded from XML and not copied by CopyFrom, so it lives only on this instance.
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Creates an instance with default values only
        /// </summary>                
        public Event() { }


        /// <summary>
        /// Creates an instance and specifies entry values.
        /// </summary>
        /// <param name="statusType">The statusType of the event.</param>
        /// <param name="startTime">The start date time of the event.</param>
        /// <param name="endTime">The end date time of the event.</param>
        /// <param name="message">The message details for event if any.</param>
        public Event(EventStatusType statusType, DateTime startTime, DateTime endTime, string message) : this()
        {
            _StatusType = statusType;
            _StartTime = startTime;
            _EndTime = endTime;
            _Message = message;
            // Creation is stamped with local time when the event is built; the given start and end
            // times are stored directly, without the local conversion the property setters apply.
            _CreatedDate = DateTime.Now;
        }
    }
}
