using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// QualityCheck class describes the result of quality check execution.
    /// </summary>

    [Serializable]
    [DataContract]
    [Guid("4722EC41-04CD-4F5B-BB1F-1954A92EE65B")]
    [ComDefaultInterface(typeof(_QualityCheck))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.dataquality")]
    public class QualityCheck : IEntity<QualityCheck>, IReadOnlyEntity<QualityCheck>, ICloneable<QualityCheck>, IUri, IId, _QualityCheck
    {
        // local database
        private int _Id = 0;
        private string _TestNames = null;
        private string _ProcessLog = null;
        private string _SearchDescription = null;
        private string _PropertyName = null;
        private string _QualityName = null;
        private string _Property = null;
        /// <summary>
        /// Zero until set. It is read back through QualityType as whatever enum member, if any, has
        /// the value 0.
        /// </summary>
        private int _QualityType;
        /// <summary>
        /// Zero until set, and exposed both as an int and as QualityCheckStatus.
        /// </summary>
        private int _Status;
        /// <summary>
        /// The time fields stay at DateTime.MinValue until they are assigned.
        /// </summary>
        private DateTime _StartTime;
        private DateTime _EndTime;
        private bool _RejectUpdate = false;
        private string _RejectReason = null;
        private string _User = null;
        private string _AllocatedTo = null;

        /// <summary>
        /// The counts start at zero and are plain ints with no range checks. Negative or
        /// inconsistent values, such as NewSuspectCount above SuspectCount, are stored as given.
        /// </summary>
        private int _SeriesCount = 0;
        private int _ObservationCount = 0;
        private int _SuspectCount = 0;
        private int _NewSuspectCount = 0;
        private int _OpenSuspectCount = 0;
        /// <summary>
        /// The observation period bounds also default to DateTime.MinValue. A check that found no
        /// observations keeps them there unless they are set.
        /// </summary>
        private DateTime _StartObservation;
        private DateTime _EndObservation;

        // no database
        private DataSuspects _DataSuspects = new DataSuspects();

        /// <summary>
        /// Returns XML string of the current object.
        /// </summary>
        /// 
        /// <returns>XML string</returns>
        public virtual string ToXml()
        {
            // Serialization goes through the public members, so the time fields are written in
            // their getter-converted form, and the enum views are left out.
            return BaseGlobals.ConvertToXml<QualityCheck>(this);
        }

        /// <summary>
        /// Copies properties of the XML serialized object to this object.
        /// </summary>
        /// 
        /// <param name="xml">XML serialized object</param>
        public virtual void FromXml(string xml)
        {
            // This deserializes into a temporary instance and then copies its values over. The
            // caller's reference stays the same object, and its Tag is kept.
            CopyFrom(BaseGlobals.ConvertFromXml<QualityCheck>(xml));
        }

        /// <summary>
        /// Returns JSON string of the current object.
        /// </summary>
        /// 
        /// <returns>JSON string</returns>
        public virtual string ToJson()
        {
            // The JSON form also goes through the public members. Members without DataMember, such
            // as Uri, Tag and HasDataSuspects, may be left out depending on the serializer used.
            return BaseGlobals.ConvertToJson<QualityCheck>(this);
        }

        /// <summary>
        /// Copies properties of the JSON serialized object to this object.
        /// </summary>
        /// 
        /// <param name="json">JSON serialized object</param>
        public virtual void FromJson(string json)
        {
            // As with FromXml, this deserializes into a temporary instance and copies over this
            // one, keeping the object's identity and its Tag.
            CopyFrom(BaseGlobals.ConvertFromJson<QualityCheck>(json));
        }

        /// <summary>
        /// Returns the clone of this object.
        /// </summary>
        /// 
        /// <returns>The clone of this object</returns>
        public QualityCheck Clone()
        {
            // The copy is built with the default constructor first, so any field CopyFrom does not
            // set (Tag) keeps its default of null.
            QualityCheck check = new QualityCheck();
            CopyTo(check);
            return check;
        }

        /// <summary>
        /// Copies properties of another object to this object.
        /// </summary>
        /// 
        /// <param name="check">Another object</param>
        /// <exception cref="NullReferenceException">if check is null.</exception>
        public virtual void CopyFrom(QualityCheck check)
        {
            // Every value is read through the public properties, so the four time fields receive
            // what their getters return. They are stored directly in the fields and never pass
            // through the setters' conversion. Tag is not copied, so Clone, FromXml and FromJson
            // leave it unchanged on the target.
            _Id = check.Id;
            _TestNames = check.TestNames;
            _ProcessLog = check.ProcessLog;
            _SearchDescription = check.SearchDescription;
            _PropertyName = check.PropertyName;
            _QualityName = check.QualityName;
            _Property = check.Property;
            _QualityType = check.QualityTypeAsInt;
            _Status = check.StatusAsInt;
            _StartTime = check.StartTime;
            _EndTime = check.EndTime;
            _StartObservation = check.StartObservation;
            _EndObservation = check.EndObservation;
            _RejectUpdate = check.RejectUpdate;
            _RejectReason = check.RejectReason;
            _User = check.User;
            _AllocatedTo = check.AllocatedTo;

            _SeriesCount = check.SeriesCount;
            _ObservationCount = check.ObservationCount;
            _SuspectCount = check.SuspectCount;
            _NewSuspectCount = check.NewSuspectCount;
            _OpenSuspectCount = check.OpenSuspectCount;
            // A source whose DataSuspects is null or empty gives an empty collection here, never
            // null. A non-empty one goes through Clone() rather than sharing the reference.
            _DataSuspects = check.HasDataSuspects ? check.DataSuspects.Clone() : new DataSuspects();
        }

        /// <summary>
        /// Copies properties of this object to another object.
        /// </summary>
        /// 
        /// <param name="check">Another object</param>
        /// <exception cref="NullReferenceException">if check is null.</exception>
        public virtual void CopyTo(QualityCheck check)
        {
            // This delegates to the target's CopyFrom, so the field list is kept in one place. A
            // null target throws NullReferenceException when CopyFrom is called on it.
            check.CopyFrom(this);
        }

        #region Database fields

        /// <summary>
        /// Gets or sets the Id of the QualityCheck.
        /// </summary>
        ///
        /// <value>
        /// A <see cref="System.Int32">Int32</see> represents the Id of the QualityCheck.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int Id
        {
            get { return _Id; }
            // The Id is copied by CopyFrom and carried in both the XML and JSON forms, so a
            // deserialized object keeps the source's Id.
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the type of the generated quality check.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> constant represents <see cref="ObteTo.Gdm.Base.QualityCheckType">QualityCheckType</see>.
        /// </value>
        /// 
        /// <remarks>
        /// To initially create an active record of the QualityCheck,
        /// <para/>
        /// you can call the default constructor then
        /// <para/>
        /// assign all the required values to the properties of the QualityCheck
        /// <para/>
        /// which are able to get or set in the table "qualitycheck"
        /// <para/>
        /// respectively.
        /// <para/>
        /// 
        /// After that, call <see cref="IEntity.Insert">Insert</see> method to insert the QualityCheck,
        /// <para/>
        /// and then get the values assigned by the database such as qualityname.
        /// </remarks>
        [XmlElement("QualityType"), DataMember(Name = "QualityType")]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int QualityTypeAsInt
        {
            // Only this int form carries the value in XML and the data contract, under the name
            // QualityType. The enum property is XmlIgnore and has no DataMember, so both views
            // share the one field.
            get { return _QualityType; }
            set { _QualityType = value; }
        }

        /// <summary>
        /// Gets or sets the type of the generated quality check.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="ObteTo.Gdm.Base.QualityCheckType">QualityCheckType</see>.
        /// </value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public QualityCheckType QualityType
        {
            // The stored int is cast without checking it against the enum. A number with no named
            // member comes back as an unnamed enum value instead of raising an error.
            get { return (QualityCheckType)_QualityType; }
            set { _QualityType = (int)value; }
        }

        /// <summary>
        /// Gets or sets the status of the generated quality check.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> constant represents <see cref="ObteTo.Gdm.API.QualityCheckStatus">QualityCheckStatus</see>.
        /// </value> 
        [XmlElement("Status"), DataMember(Name = "Status")]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int StatusAsInt
        {
            // Only this int form is serialized, under the name Status. The Status enum property
            // reads and writes the same field.
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Gets or sets the status of the generated quality check.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="ObteTo.Gdm.API.QualityCheckStatus">QualityCheckStatus</see>.
        /// </value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public QualityCheckStatus Status
        {
            // The cast is unchecked, so an int with no matching QualityCheckStatus member passes
            // through unchanged.
            get { return (QualityCheckStatus)_Status; }
            set { _Status = (int)value; }
        }

        /// <summary>
        /// Gets or sets the value determines whether any update of the QualityCheck should be rejected.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Boolean">Boolean</see>.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public bool RejectUpdate
        {
            get { return _RejectUpdate; }
            // This is a plain flag. Nothing in this class reads it, so any rejection of updates
            // happens elsewhere.
            set { _RejectUpdate = value; }
        }


        /// <summary>
        /// Gets or sets the String represents the list of dataset names with a comma as the delimiter.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> represents the list of dataset names with a comma as the delimiter.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string TestNames
        {
            get { return _TestNames; }
            // This is held as one comma-delimited string. It is not split or checked here.
            set { _TestNames = value; }
        }

        /// <summary>
        /// Gets or sets the String describes the quality check criteria in words.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying the quality check criteria in words.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string SearchDescription
        {
            get { return _SearchDescription; }
            set { _SearchDescription = value; }
        }

        /// <summary>
        /// Gets or sets the String contains the process log of quality checks.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> containing the process log of quality checks.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string ProcessLog
        {
            get { return _ProcessLog; }
            set { _ProcessLog = value; }
        }


        /// <summary>
        /// Gets or sets the String represents a set of property name and property value with '=' as the delimiter and ', ' as the separator.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying a set of property name and property value.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Property
        {
            get { return _Property; }
            // The pairs are kept as one string in the 'name=value, name=value' form. Nothing here
            // parses or validates it.
            set { _Property = value; }
        }

        /// <summary>
        /// Gets or sets the String represents the reason for rejection.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying the reason for rejection.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string RejectReason
        {
            get { return _RejectReason; }
            set { _RejectReason = value; }
        }

        /// <summary>
        /// Gets or sets the String represents an user who generates the quality check.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying an user who generates the quality check.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }

        /// <summary>
        /// Gets or sets the String represents an user which is given the responsibility.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying an user to whom the QualityCheck is allocated.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string AllocatedTo
        {
            get { return _AllocatedTo; }
            set { _AllocatedTo = value; }
        }

        /// <summary>
        /// Gets or sets the String represents the auto-generated identifier of the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying an auto-generated identifier of the QualityCheck.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string QualityName
        {
            // Uri is built from this value, so changing QualityName also changes Uri.
            get { return _QualityName; }
            set { _QualityName = value; }
        }

        /// <summary>
        /// Gets or sets the String represents an user-defined name of the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying an user-defined name of the QualityCheck.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; }
        }


        /// <summary>
        /// Gets or sets the value represents the start time to generate the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.DateTime">DateTime</see> value representing the start time to generate the QualityCheck.
        /// </value>
        /// 
        /// <remarks>
        /// The access is expected to get or set only the value in the server timezone.
        /// </remarks>
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public DateTime StartTime
        {
            get
            {
                // The getter returns the converted value, not the raw field. Serializers and
                // CopyFrom therefore see the output of GetSerializableDateTime.
                return CoreGlobals.GetSerializableDateTime(_StartTime);
            }
            set
            {
                // Incoming values are converted by GetLocalDateTime before storing, so the field
                // holds only the converted form.
                _StartTime = CoreGlobals.GetLocalDateTime(value);
            }
        }

        /// <summary>
        /// Gets or sets the value represents the end time to generate the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.DateTime">DateTime</see> value representing the end time to generate the QualityCheck.
        /// </value>
        /// 
        /// <remarks>
        /// The access is expected to get or set only the value in the server timezone.
        /// </remarks>
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public DateTime EndTime
        {
            get
            {
                // This follows the same get conversion as StartTime. Serializers and CopyFrom see
                // the converted value.
                return CoreGlobals.GetSerializableDateTime(_EndTime);
            }
            set
            {
                // This follows the same set conversion as StartTime, before the value is stored.
                _EndTime = CoreGlobals.GetLocalDateTime(value);
            }
        }


        /// <summary>
        /// Gets or sets the value representing the earliest timestamp among all the observations found for the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.DateTime">DateTime</see> value representing the earliest timestamp among all the observations found for the QualityCheck.
        /// </value>
        /// 
        /// <remarks>
        /// The access is expected to get or set only the value in the server timezone.
        /// </remarks>
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public DateTime StartObservation
        {
            get
            {
                // The earliest observation time goes through the same serializable conversion on
                // read.
                return CoreGlobals.GetSerializableDateTime(_StartObservation);
            }
            set
            {
                // The value is converted before storing, like the other time fields.
                _StartObservation = CoreGlobals.GetLocalDateTime(value);
            }
        }

        /// <summary>
        /// Gets or sets the value representing the latest timestamp among all the observations found for the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.DateTime">DateTime</see> value representing the latest timestamp among all the observations found for the QualityCheck.
        /// </value>
        /// 
        /// <remarks>
        /// The access is expected to get or set only the value in the server timezone.
        /// </remarks>
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public DateTime EndObservation
        {
            get
            {
                // The latest observation time goes through the same serializable conversion on
                // read.
                return CoreGlobals.GetSerializableDateTime(_EndObservation);
            }
            set
            {
                // The value is converted before storing, like the other time fields.
                _EndObservation = CoreGlobals.GetLocalDateTime(value);
            }
        }


        /// <summary>
        /// Gets or sets the value representing the number of series found for the QualityCheck.
        /// <para/>
        /// 
        /// If tests are run on a selected list of datasets this number represents total number of datasets on which tests are run.
        /// <para/>
        /// Note that: this number does not include those datasets which do not have data in the specified period.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> value representing the number of series found for the QualityCheck.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int SeriesCount
        {
            get { return _SeriesCount; }
            set { _SeriesCount = value; }
        }

        /// <summary>
        /// Gets or sets the value representing the number of observations found for the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> value representing the number of observations found for the QualityCheck.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int ObservationCount
        {
            get { return _ObservationCount; }
            set { _ObservationCount = value; }
        }

        /// <summary>
        /// Gets or sets the value represents the number of suspects found for the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> value representing the number of suspects found for the QualityCheck.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int SuspectCount
        {
            get { return _SuspectCount; }
            set { _SuspectCount = value; }
        }

        /// <summary>
        /// Gets or sets the value represents the number of new suspects found for the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> value representing the number of new suspects found for the QualityCheck.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int NewSuspectCount
        {
            get { return _NewSuspectCount; }
            set { _NewSuspectCount = value; }
        }

        /// <summary>
        /// Gets or sets the value represents the number of suspects which must be reviewed.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.Int32">Int32</see> value representing the number of suspects which must be reviewed.
        /// </value>
        [DataMember()]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int OpenSuspectCount
        {
            get { return _OpenSuspectCount; }
            set { _OpenSuspectCount = value; }
        }

        #endregion

        #region Not database fields

        /// <summary>
        /// Gets or sets the DataSuspects.
        /// <para/>
        /// 
        /// This field is not available in the database.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="ObteTo.Gdm.API.DataSuspects">DataSuspects</see> containing sample suspects of all suspects generated for the QualityCheck.
        /// </value>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Output)]
        public DataSuspects DataSuspects
        {
            // The field starts as an empty collection, but the setter accepts null. Use
            // HasDataSuspects rather than testing only for null.
            get { return _DataSuspects; }
            // Null is stored as given. A later CopyFrom from this object still yields an empty
            // collection on the target.
            set { _DataSuspects = value; }
        }

        /// <summary>
        /// Determines whether the QualityCheck contains the DataSuspects.
        /// <para/>
        /// 
        /// This field is not available in the database.
        /// </summary>
        /// 
        /// <returns>
        /// <list type="bullet">
        /// <item>
        /// true if the QualityCheck contains the DataSuspects;
        /// </item>
        /// <item>
        /// false otherwise.
        /// </item>
        /// </list>
        /// </returns>
        [XmlIgnore]
        public bool HasDataSuspects
        {
            // This is false both when the collection is null and when it holds no items. Callers
            // such as CopyFrom rely on that to avoid cloning an empty or missing collection.
            get { return _DataSuspects != null && _DataSuspects.Count > 0; }
        }

        #endregion

        /// <summary>
        /// Gets or sets the String represents the URI of the QualityCheck.
        /// </summary>
        /// 
        /// <value>
        /// A <see cref="System.String">String</see> specifying the URI of the QualityCheck.
        /// </value>
        /// 
        /// <remarks>
        /// To get an active QualityCheck by the uri,
        /// <para/>
        /// you can set the uri of the QualityCheck then call <see cref="IEntity.Select">Select</see> method.
        /// </remarks>
        [XmlIgnore]
        public string Uri
        {
            // The URI is always derived from QualityName. With no QualityName set, it is built
            // from null.
            get { return UriBase.GetUri("qualitycheck", _QualityName); }
            // Assigned values are discarded. The property exists only for the get side, and it has
            // no DataMember, so the data contract leaves it out.
            set { }
        }

        /// <summary>
        /// Tag is kept out of XML and, having no DataMember, out of the data contract too. It also
        /// is not copied by CopyFrom, so it stays local to this instance.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            // This returns whatever object was last assigned, by reference.
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// It stays null on every new instance, including clones and objects filled by FromXml or
        /// FromJson.
        /// </summary>
        private object _Tag = null;
    }
}
