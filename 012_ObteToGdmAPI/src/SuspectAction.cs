using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a suspect action entry that records operator decisions against a suspect record.
    /// </summary>
    [Guid("A6E61E8B-E07C-4009-B54F-90669B13F95E")]
    [ComDefaultInterface(typeof(_SuspectAction))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "DataAction", Namespace = "java:com.lorvidex.dataquality")]
    [DataContract]
    [Serializable]
    public class SuspectAction : IEntity<SuspectAction>, IId, _SuspectAction, IReplicable
    {
        #region Implementation...

        private Int32 _Id;
        private Int32 _Action;
        private string _Notes;
        private DateTime _ActionTime;
        private string _TakenBy;
        private Int32 _DataSuspectId;

        #endregion
        #region Object Serialization...
        /// <summary>
        /// Serializes this instance to an XML string.
        /// </summary>
        /// <returns>XML representation of the instance.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Loads this instance from XML.
        /// </summary>
        /// <param name="xml">XML string to deserialize.</param>
        public virtual void FromXml(string xml)
        {
            this.CopyFrom(BaseGlobals.ConvertFromXml<SuspectAction>(xml));
        }

        /// <summary>
        /// Serializes this instance to a JSON string.
        /// </summary>
        /// <returns>JSON representation of the instance.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Loads this instance from JSON.
        /// </summary>
        /// <param name="json">JSON string to deserialize.</param>
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<SuspectAction>(json));
        }
        #endregion
        #region Instance Methods...
        /// <summary>
        /// Creates a deep copy of this action.
        /// </summary>
        /// <returns>Copy of the action.</returns>
        public SuspectAction Clone()
        {
            var action = new SuspectAction();

            CopyTo(action);

            return action;
        }

        /// <summary>
        /// Copies values from another action into this instance.
        /// </summary>
        /// <param name="action">Source action.</param>
        public virtual void CopyFrom(SuspectAction action)
        {
            // Every field except Tag is copied, and Tag keeps its own value on the destination
            // object.
            _Id = action.Id;
            // ActionAsInt is copied as a raw integer, so values with no named SuspectActionStatus
            // member are kept as they are.
            _Action = action.ActionAsInt;
            _Notes = action.Notes;
            // Reading ActionTime goes through GetSerializableDateTime, and the field is then set
            // directly, so the setter's GetLocalDateTime conversion is skipped. The copy holds the
            // serializable form of the time.
            _ActionTime = action.ActionTime;
            _TakenBy = action.TakenBy;
            _DataSuspectId = action.DataSuspectId;
        }

        /// <summary>
        /// Copies values from this instance into another action.
        /// </summary>
        /// <param name="action">Destination action.</param>
        public virtual void CopyTo(SuspectAction action)
        {
            action.CopyFrom(this);
        }
        #endregion
        #region Properties...

        /// <summary>
        /// Gets or sets the identifier that uniquely identifies the action.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the identifier for the action value that will be serialized.
        /// </summary>
        [XmlElement("Action")]
        [DataMember(Name = "Action")]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public Int32 ActionAsInt
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Gets or sets the status of the suspect action.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public SuspectActionStatus Action 
        {
            // The cast does not check the value, so an unknown integer read from XML or JSON gives
            // an undefined enum value instead of an error.
            get { return (SuspectActionStatus)_Action; }
            set { _Action = (Int32)value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the owning DataSuspect.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public Int32 DataSuspectId
        {
            get { return _DataSuspectId; }
            set { _DataSuspectId = value; }
        }

        /// <summary>
        /// Gets or sets the operator note for the action.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        /// <summary>
        /// Gets or sets the username who recorded the action.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public string TakenBy
        {
            get { return _TakenBy; }
            set { _TakenBy = value; }
        }

        /// <summary>
        /// Gets or sets the timestamp when the action was recorded.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        [XmlElement(IsNullable = false)]
        public DateTime ActionTime
        {
            // Serialization reads through this getter and deserialization writes through the
            // setter, so values are converted to and from local time. This matters when the writer
            // and the reader use different time zones.
            get { return CoreGlobals.GetSerializableDateTime(_ActionTime); }
            set { _ActionTime = CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>
        /// Gets or sets a custom value associated with this instance.
        /// </summary>
        [XmlIgnore]
        public object Tag { get; set; }

        #endregion
    }
}
