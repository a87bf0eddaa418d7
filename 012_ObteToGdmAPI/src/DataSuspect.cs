using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a single data suspect.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataSuspect))]
    [DataContract]
    [Guid("C79DDCBE-1114-43AD-AB36-0B886425CDC3")]
    [XmlType(Namespace = "java:com.lorvidex.dataquality")]
    public class DataSuspect : IEntity<DataSuspect>, IId, IUri, _DataSuspect
    {
        #region Xml Access

        /// <summary>
        /// Gets xml representation.
        /// </summary>
        /// <returns>Xml with data suspect</returns>
        public virtual string ToXml()
            => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserializes xml into data suspect object.
        /// </summary>
        /// <param name="xml">Xml</param>
        public virtual void FromXml(string xml)
            => CopyFrom(BaseGlobals.ConvertFromXml<DataSuspect>(xml));

        /// <summary>
        /// Gets json representation.
        /// </summary>
        /// <returns>Json with data suspect</returns>
        public virtual string ToJson()
            => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserializes json into data suspect object.
        /// </summary>
        /// <param name="json">Json</param>
        public virtual void FromJson(string json)
            => CopyFrom(BaseGlobals.ConvertFromJson<DataSuspect>(json));

        #endregion

        /// <inheritdoc />
        public DataSuspect Clone()
        {
            // A fresh instance filled through CopyTo, so cloning and copying always share one
            // field list.
            var c = new DataSuspect();
            CopyTo(c);
            return c;
        }

        /// <inheritdoc />
        public virtual void CopyFrom(DataSuspect suspect)
        {
            // Any new field must be added here as well, or Clone, FromXml and FromJson will
            // silently drop it.
            Id = suspect.Id;
            Dataset = suspect.Dataset;
            Uri = suspect.Uri;
            Property = suspect.Property;
            TestName = suspect.TestName;
            // TestTime, ObsIndex and Version are written to backing fields, so TestTime and
            // ObsIndex skip the GetLocalDateTime conversion their setters apply to the value read
            // from the source's getters.
            _TestTime = suspect.TestTime;
            Message = suspect.Message;
            Status = suspect.Status;
            ThresholdMax = suspect.ThresholdMax;
            AllocatedTo = suspect.AllocatedTo;
            _ObsIndex = suspect.ObsIndex;
            ObsIndexAsString = suspect.ObsIndexAsString;
            CheckId = suspect.CheckId;
            Code = suspect.Code;
            _Version = suspect.Version;
            QualityType = suspect.QualityType;
            // Actions are cloned so the copy never shares an action list with its source. A null
            // or empty source list becomes a new empty list, so the copy's Actions is never null.
            _Actions = suspect.HasActions ? suspect.Actions.Clone() : new SuspectActions();
        }

        /// <inheritdoc />
        public virtual void CopyTo(DataSuspect suspect)
            => suspect.CopyFrom(this);

        /// <summary>
        /// Gets or sets data suspect Id.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public int Id { get => _Id; set => _Id = value; }

        /// <summary>
        /// Gets or sets dependent check identifier.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public int CheckId { get => _CheckId; set => _CheckId = value; }

        /// <summary>
        /// Gets or sets suspect status, as an integer value.
        /// </summary>
        /// <remarks>See <see cref="Status"/> for more details.</remarks>
        [DataMember(Name = "Status")]
        [XmlElement("Status")]
        [GdmElement(GdmElementFlags.All)]
        public int StatusAsInt { get => (int)_Status; set => _Status = value; }

        /// <summary>
        /// Gets or sets suspect status.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.All)]
        public SuspectStatus Status { get => (SuspectStatus)_Status; set => _Status = (int)value; }

        /// <summary>
        /// Gets or sets testing timestamp.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public DateTime TestTime { get => _TestTime.GetSerializableDateTime(); set => _TestTime = value.GetLocalDateTime(); }

        /// <summary>
        /// Gets or sets observation timestamp.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public DateTime ObsIndex { get => _ObsIndex.GetSerializableDateTime(); set => _ObsIndex = value.GetLocalDateTime(); }

        /// <summary>
        /// Gets or sets observation timestamp, as a string.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string ObsIndexAsString { get => _ObsIndexAsString; set => _ObsIndexAsString = value; }

        /// <summary>
        /// Gets or sets maximum allowed threshold value.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string ThresholdMax { get => _ThresholdMax; set => _ThresholdMax = value; }

        /// <summary>
        /// Gets or sets dataset name.
        /// </summary>
        [XmlElement("DataSet", IsNullable = true)]
        [DataMember(Name = "DataSet")]
        [GdmElement(GdmElementFlags.All)]
        public string Dataset { get => _Dataset; set => _Dataset = value; }

        /// <summary>
        /// Gets or sets name of a user or a unit this suspects has been allocated to.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string AllocatedTo { get => _AllocatedTo; set => _AllocatedTo = value; }

        /// <summary>
        /// Gets or sets unique reference number.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string Uri { get => _Uri; set => _Uri = value; }

        /// <summary>
        /// Gets or sets property URI.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string Property { get => _Property; set => _Property = value; }

        /// <summary>
        /// Gets or sets name of a test triggered the suspect.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string TestName { get => _TestName; set => _TestName = value; }

        /// <summary>
        /// Gets or sets version of a test triggered the suspect.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string Version { get => _Version; set => _Version = value; }

        /// <summary>
        /// Gets or sets description.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string Message { get => _Message; set => _Message = value; }

        /// <summary>
        /// Gets or sets code.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.All)]
        public string Code { get => _Code; set => _Code = value; }

        /// <summary>
        /// Gets or sets type of a check triggered the suspect, as an integer value.
        /// </summary>
        /// <remarks>See <see cref="QualityType"/> for more details.</remarks>
        [DataMember(Name = "QualityType")]
        [XmlElement("QualityType")]
        [GdmElement(GdmElementFlags.All)]
        public int QualityTypeAsInt { get => _QualityType; set => _QualityType = value; }

        /// <summary>
        /// Gets or sets type of a check triggered the suspect.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.All)]
        public QualityCheckType QualityType { get => (QualityCheckType)_QualityType; set => _QualityType = (int)value; }

        /// <summary>
        /// Gets or sets collection of actions.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Most)]
        public SuspectActions Actions { get => _Actions; set => _Actions = value; }

        /// <summary>
        /// Gets whether any actions are assigned.
        /// </summary>
        [XmlIgnore]
        public bool HasActions => _Actions != null && _Actions.Count > 0;

        /// <summary>
        /// Gets full data suspect URI.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.All)]
        public string FullUri => ModelUri.GetUri(_Dataset, _Code, _Property, _Version);

        /// <inheritdoc />
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #region Members

        /// <summary>
        /// Every field below is listed again in CopyFrom.
        /// </summary>
        private int _Id;
        private string _Dataset;
        private string _Uri;
        private string _Property;
        private string _TestName;
        private DateTime _TestTime;
        private string _Message;
        /// <summary>
        /// Status is kept as an int so serialized data holds the number through StatusAsInt, and
        /// values outside SuspectStatus are stored unchanged.
        /// </summary>
        private int _Status;
        private string _ThresholdMax;
        private string _AllocatedTo;
        private DateTime _ObsIndex;
        private string _ObsIndexAsString;
        private int _CheckId;
        private string _Code;
        private string _Version;
        /// <summary>
        /// Starts as an empty list so Actions is not null on a new instance, though the Actions
        /// setter still accepts null.
        /// </summary>
        private SuspectActions _Actions = new SuspectActions();
        /// <summary>
        /// -1 marks a check type that has not been set; both the default constructor and
        /// deserialization start from this value.
        /// </summary>
        private int _QualityType = -1;
        private object _Tag;

        #endregion
    }
}
