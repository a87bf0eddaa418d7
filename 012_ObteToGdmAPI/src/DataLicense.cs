/*
 * Holds one license record for a content item (type, quantity, cost, currency, start and end
 * times, reference, contract and a collection of users) and converts it to and from XML or JSON,
 * clones it and copies it. Every copy goes through CopyFrom. Clone builds an empty instance and
 * calls CopyTo, which calls the target's CopyFrom. FromXml and FromJson deserialize into a
 * temporary instance and then copy it into this one. The typed Type and the serialized TypeAsInt
 * share one backing int, and the start and end times feed the computed Status.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Guid("A514DD6D-EDA3-4C28-9818-09638EC33EDC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataLicense))]
    [Serializable(), DataContract(), XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataLicense : IEntity<DataLicense>, IReadOnlyEntity<DataLicense>, ICloneable<DataLicense>, ICopyable<DataLicense>, IReplicable, _DataLicense
    {
        #region Persistent Properties
        private int _Id;
        /// <summary>
        /// Backs both TypeAsInt and Type as a plain int, so any integer is kept and round-tripped
        /// whether or not DataLicenseType defines it.
        /// </summary>
        private int _Type;
        private int _Quantity;
        private string _Details;
        private double _Cost;
        private string _Currency;
        private DateTime _StartTime;
        private DateTime _EndTime;
        private string _Reference;
        private string _Contract;
        private int _ContentId;
        /// <summary>
        /// Starts as an empty collection so FindUser and HasUsers work on a new instance; the Users
        /// setter can still assign null, which the null checks below allow for.
        /// </summary>
        private DataUsers _Users = new DataUsers();
        #endregion

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Updates this instance in place instead of returning a new one, so existing references
        /// see the deserialized values; Tag keeps its current value because CopyFrom does not copy
        /// it.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<DataLicense>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DataLicense>(json));
        }

        public DataLicense Clone()
        {
            DataLicense license = new DataLicense();
            CopyTo(license);
            return license;
        }

        /// <summary>
        /// Reads the source through its public getters, so the two times arrive as StartTime and
        /// EndTime return them and are written straight to the fields. A null argument throws
        /// NullReferenceException on the first assignment. Users comes from Users.Clone() only when
        /// the source has at least one user; a null or empty source collection becomes a new empty
        /// DataUsers.
        /// </summary>
        public virtual void CopyFrom(DataLicense license)
        {
            _Id = license.Id;
            _Type = license.TypeAsInt;
            _Quantity = license.Quantity;
            _Details = license.Details;
            _Cost = license.Cost;
            _Currency = license.Currency;
            _StartTime = license.StartTime;
            _EndTime = license.EndTime;
            _Reference = license.Reference;
            _Contract = license.Contract;
            _ContentId = license.ContentId;
            _Users = license.HasUsers ? license.Users.Clone() : new DataUsers();
        }

        /// <summary>
        /// Calls the target's CopyFrom, so the copy logic lives in that one method and an override
        /// on the target is the one that runs.
        /// </summary>
        public virtual void CopyTo(DataLicense license)
        {
            license.CopyFrom(this);
        }

        /// <summary>
        /// Clears this license's Id and, through DataUsers.ResetIds, those of its users, leaving
        /// all other fields as they are; the null check covers a Users setter that assigned null.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
            if (_Users == null) return;
            _Users.ResetIds();
        }

        #region Find Methods
        public DataUser FindUser(int id)
        {
            return FindUser(id, FindByMethod.Id);
        }

        /// <summary>
        /// Returns null when the users collection is null; otherwise DataUsers.Find decides how
        /// excludeId and ignoreCase apply.
        /// </summary>
        public DataUser FindUser(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return _Users == null ? null : _Users.Find(expression, findBy, excludeId, ignoreCase);
        }
        #endregion

        #region Public Properties
        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement("Type")]
        [DataMember(Name = "Type")]
        [GdmElement(GdmElementFlags.Persistable)]
        public int TypeAsInt
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DataLicenseType Type
        {
            get { return (DataLicenseType)_Type; }
            set { _Type = (int)value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public double Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime StartTime
        {
            // The field holds whatever GetLocalDateTime returned on assignment, and reads pass it
            // through GetSerializableDateTime; Status skips this getter and compares the raw
            // field.
            get { return _StartTime.GetSerializableDateTime(); }
            set { _StartTime = value.GetLocalDateTime(); }
        }
        #endregion

        #region ISerializable Support (DateTime)
        [XmlElement(IsNullable = false), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public DateTime EndTime
        {
            get { return _EndTime.GetSerializableDateTime(); }
            set { _EndTime = value.GetLocalDateTime(); }
        }
        #endregion

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }

        [XmlElement(IsNullable = true), DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Contract
        {
            get { return _Contract; }
            set { _Contract = value; }
        }

        [DataMember()]
        [GdmElement(GdmElementFlags.Persistable)]
        public int ContentId
        {
            get { return _ContentId; }
            set { _ContentId = value; }
        }

        [XmlElement("DataUsers", IsNullable = true), DataMember(Name = "DataUsers")]
        [GdmElement(GdmElementFlags.Collectable)]
        public DataUsers Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Persistable)]
        public string Status
        {
            get
            {
                // EndTime is tested first. With start 10:00, end 09:00 and now 09:30, the result
                // is Expired even though now is before the start. A time equal to either bound
                // falls through to Current.
                return DateTime.Now > _EndTime ? "Expired" : DateTime.Now < _StartTime ? "Not Started" : "Current";
            }
        }

        [XmlIgnore()]
        public bool HasUsers
        {
            get { return _Users != null && _Users.Count > 0; }
        }

        /// <summary>
        /// Slot for caller data that is excluded from XML and is not copied by CopyFrom or Clone.
        /// </summary>
        [XmlIgnore()]
        public object Tag { get; set; }
        #endregion
    }
}
