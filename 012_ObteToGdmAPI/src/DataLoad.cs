/*
 * Records the statistics of one data load and converts it to and from XML or JSON, clones it and
 * copies it. Its data includes a name, load and file-load start and end times, a load time, counts
 * of models, profiles, observations and tenors, a content file id and size, supplier and content
 * names, an update flag, summary time strings and a property collection. Clone and CopyTo both end
 * in CopyFrom. FromXml and FromJson deserialize into a temporary object and then copy it into this
 * instance. Four DateTime values pass through GetLocalDateTime when set and
 * GetSerializableDateTime when read. The earliest, latest and average times stay plain strings.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Guid("95847537-E5AB-4456-8B09-612C3F60FEDF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataLoad))]
    [Serializable(), DataContract(), XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataLoad : IEntity<DataLoad>, IReadOnlyEntity<DataLoad>, ICloneable<DataLoad>, ICopyable<DataLoad>, IReplicable, IProperties, IId, _DataLoad
    {
        #region Persistent Properties
        private int _Id;
        private string _Name;
        /// <summary>
        /// _StartLoad, _EndLoad, _FileLoadStart and _FileLoadEnd hold values already converted by
        /// GetLocalDateTime in their property setters; reading them through the properties converts
        /// again with GetSerializableDateTime.
        /// </summary>
        private DateTime _StartLoad;
        private DateTime _EndLoad;
        /// <summary>
        /// LoadTime and AverageLoadTime are plain ints that nothing in this class derives from the
        /// start and end times, so they agree with them only if the caller sets them so.
        /// </summary>
        private int _LoadTime;
        private int _ModelCount;
        private int _ProfileCount;
        private int _ObservationCount;
        private int _ContentFileId;
        private int _FileSize;
        /// <summary>
        /// Starts as an empty collection; the Properties setter can replace it with null, which
        /// HasProperties and CopyFrom tolerate.
        /// </summary>
        private PropertyItems _Properties = new PropertyItems();
        private bool _IsUpdateStatus;
        private DateTime _FileLoadStart;
        private DateTime _FileLoadEnd;
        private string _SupplierName;
        private string _ContentSetName;
        private string _ContentName;
        private int _AverageLoadTime;
        /// <summary>
        /// The earliest, latest and average start and end times are stored and serialized as
        /// strings with no parsing or DateTime conversion, unlike the four DateTime fields.
        /// </summary>
        private string _EarliestStartTime;
        private string _EarliestEndTime;
        private string _LatestStartTime;
        private string _LatestEndTime;
        private string _AverageStartTime;
        private string _AverageEndTime;
        private int _TenorCount;
        #endregion

        /// <summary>
        /// Leaves every field at its default except the property collection, which starts empty;
        /// the name overload chains here before setting the name.
        /// </summary>
        public DataLoad() { }
        public DataLoad(string name): this()
        {
            _Name = name;
        }

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserializes into a separate DataLoad and copies it into this one, so this object keeps
        /// its identity while its fields, other than Tag, are replaced.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<DataLoad>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DataLoad>(json));
        }

        /// <summary>
        /// Returns a new instance filled through CopyTo, and so through that instance's CopyFrom;
        /// Tag stays null on the copy.
        /// </summary>
        public DataLoad Clone()
        {
            DataLoad dataLoad = new DataLoad();
            CopyTo(dataLoad);
            return dataLoad;
        }

        /// <summary>
        /// Copies field by field through the source's getters, so the four dates are read as their
        /// getters return them and written directly to the fields. Properties is cloned only when
        /// the source holds at least one item; a null or empty source collection yields a new empty
        /// PropertyItems. A null argument throws NullReferenceException on the first assignment.
        /// Tag is not copied.
        /// </summary>
        public virtual void CopyFrom(DataLoad dataLoad)
        {
            _Id = dataLoad.Id;
            _Name = dataLoad.Name;
            _StartLoad = dataLoad.StartLoad;
            _EndLoad = dataLoad.EndLoad;
            _LoadTime = dataLoad.LoadTime;
            _ModelCount = dataLoad.ModelCount;
            _ProfileCount = dataLoad.ProfileCount;
            _ObservationCount = dataLoad.ObservationCount;
            _ContentFileId = dataLoad.ContentFileId;
            _FileSize = dataLoad.FileSize;
            _IsUpdateStatus = dataLoad.IsUpdateStatus;
            _FileLoadStart = dataLoad.FileLoadStart;
            _FileLoadEnd = dataLoad.FileLoadEnd;
            _SupplierName = dataLoad.SupplierName;
            _ContentSetName = dataLoad.ContentSetName;
            _ContentName = dataLoad.ContentName;
            _AverageLoadTime = dataLoad.AverageLoadTime;
            _EarliestStartTime = dataLoad.EarliestStartTime;
            _EarliestEndTime = dataLoad.EarliestEndTime;
            _LatestStartTime = dataLoad.LatestStartTime;
            _LatestEndTime = dataLoad.LatestEndTime;
            _AverageStartTime = dataLoad.AverageStartTime;
            _AverageEndTime = dataLoad.AverageEndTime;
            _TenorCount = dataLoad.TenorCount;
            _Properties = dataLoad.HasProperties ? dataLoad.Properties.Clone() : new PropertyItems();
        }

        /// <summary>
        /// Pushes this instance into the target by calling the target's CopyFrom, keeping all copy
        /// logic in that one method.
        /// </summary>
        public virtual void CopyTo(DataLoad dataLoad)
        {
            dataLoad.CopyFrom(this);
        }

        #region Public Properties
        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime StartLoad
        {
            get { return _StartLoad.GetSerializableDateTime(); }
            set { _StartLoad = value.GetLocalDateTime(); }
        }
        #endregion

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime EndLoad
        {
            get { return _EndLoad.GetSerializableDateTime(); }
            set { _EndLoad = value.GetLocalDateTime(); }
        }
        #endregion

        /// <summary>
        /// Serialized under the XML element and data member name Loadtime, with a lower-case t.
        /// Renaming the C# property leaves the wire name unchanged, but editing the attribute names
        /// would change what existing XML and data contracts expect.
        /// </summary>
        [XmlElement("Loadtime")]
        [DataMember(Name = "Loadtime")]
        [GdmElement(GdmElementFlags.Persistable)]
        public int LoadTime
        {
            get { return _LoadTime; }
            set { _LoadTime = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int ModelCount
        {
            get { return _ModelCount; }
            set { _ModelCount = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int ProfileCount
        {
            get { return _ProfileCount; }
            set { _ProfileCount = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int ObservationCount
        {
            get { return _ObservationCount; }
            set { _ObservationCount = value; }
        }

        /// <summary>
        /// Appears in XML and data contracts as DataContentFileId, not as the property name.
        /// </summary>
        [XmlElement("DataContentFileId")]
        [DataMember(Name = "DataContentFileId")]
        [GdmElement(GdmElementFlags.Persistable)]
        public int ContentFileId
        {
            get { return _ContentFileId; }
            set { _ContentFileId = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        /// <summary>
        /// Marked Collectable rather than Persistable like the scalar members, and XML may carry it
        /// as a nil element.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Collectable)]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public bool IsUpdateStatus
        {
            get { return _IsUpdateStatus; }
            set { _IsUpdateStatus = value; }
        }

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime FileLoadStart
        {
            get { return _FileLoadStart.GetSerializableDateTime(); }
            set { _FileLoadStart = value.GetLocalDateTime(); }
        }
        #endregion

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime FileLoadEnd
        {
            get { return _FileLoadEnd.GetSerializableDateTime(); }
            set { _FileLoadEnd = value.GetLocalDateTime(); }
        }
        #endregion

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }

        /// <summary>
        /// Appears in XML and data contracts as SetName, not as ContentSetName.
        /// </summary>
        [XmlElement("SetName", IsNullable = true), DataMember(Name = "SetName")]
        [GdmElement(GdmElementFlags.Persistable)]
        public string ContentSetName
        {
            get { return _ContentSetName; }
            set { _ContentSetName = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string ContentName
        {
            get { return _ContentName; }
            set { _ContentName = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int AverageLoadTime
        {
            get { return _AverageLoadTime; }
            set { _AverageLoadTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string EarliestStartTime
        {
            get { return _EarliestStartTime; }
            set { _EarliestStartTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string EarliestEndTime
        {
            get { return _EarliestEndTime; }
            set { _EarliestEndTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string LatestStartTime
        {
            get { return _LatestStartTime; }
            set { _LatestStartTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string LatestEndTime
        {
            get { return _LatestEndTime; }
            set { _LatestEndTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string AverageStartTime
        {
            get { return _AverageStartTime; }
            set { _AverageStartTime = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string AverageEndTime
        {
            get { return _AverageEndTime; }
            set { _AverageEndTime = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int TenorCount
        {
            get { return _TenorCount; }
            set { _TenorCount = value; }
        }

        [XmlIgnore()]
        public bool HasProperties
        {
            // False for both a null and an empty collection; CopyFrom uses this to choose between
            // cloning and creating a new empty collection.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        /// <summary>
        /// Slot for caller data that is excluded from XML and not copied by CopyFrom or Clone.
        /// </summary>
        [XmlIgnore()]
        public object Tag { get; set; }
        #endregion
    }
}
