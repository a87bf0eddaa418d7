/*
 * Holds the filters for a data-load search on top of the base content criteria: from/to bounds for
 * load start and load end, matching bounds for file-load start and end, four bool flags, a load
 * name and an optional property list. Every constructor runs Reset, which clears this class's
 * fields and then the base ones. The XML and JSON loaders go through BaseGlobals, parse into a
 * separate instance and copy it in with CopyFrom. Clone uses the same CopyFrom through CopyTo.
 * IsEmpty compares this object's XML with that of a freshly reset instance.
 */
using System;
using System.Web.Services;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3.Addressing;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    [Serializable()]
    [DataContract, ComDefaultInterface(typeof(_DataLoadSearchCriteria)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.datacontent")]
    [Guid("B7435373-8444-402D-A88B-286D111344BB")]
    public class DataLoadSearchCriteria : ContentSearchCriteria, IEntity<DataLoadSearchCriteria>, IProperties, _DataLoadSearchCriteria
    {
        /// <summary>
        /// Each field holds the value its setter produced with GetLocalDateTime. The getters return
        /// GetSerializableDateTime of it, so anything that reads the properties, CopyFrom included,
        /// gets the converted form.
        /// </summary>
        private DateTime _StartLoadFrom, _StartLoadTo, _EndLoadFrom, _EndLoadTo;
        private bool _Status, _ModelCount, _ProfileCount, _FileSize;
        /// <summary>
        /// Null after construction because Reset clears it to null, which is why HasProperties
        /// checks for null.
        /// </summary>
        private PropertyItems _Properties;
        private string _LoadName;

        #region Overrides

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataLoadSearchCriteria>(this);
        }

        public override void FromXml(string xml)
        {
            // The XML is parsed into a separate instance first, and this object's fields change
            // only once that instance exists. Its state is then copied in, so this object keeps
            // its identity.
            CopyFrom(BaseGlobals.ConvertFromXml<DataLoadSearchCriteria>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Follows the same pattern as FromXml: parse into a new object, then copy it in with
            // CopyFrom.
            CopyFrom(BaseGlobals.ConvertFromJson<DataLoadSearchCriteria>(json));
        }
        #endregion
        #region ICopyable<DataLoadSearchCriteria> Members

        public DataLoadSearchCriteria Clone()
        {
            // The constructor has already reset the new instance. CopyTo then overwrites every
            // field this class declares, plus whatever base.CopyFrom copies, and gives the clone
            // its own Properties list.
            DataLoadSearchCriteria c = new DataLoadSearchCriteria();
            this.CopyTo(c);
            return c;
        }

        public virtual void CopyFrom(DataLoadSearchCriteria criteria)
        {
            // Base fields are copied first, then this class's own fields.
            base.CopyFrom(criteria);
            // Dates are read through the source's getters, so they arrive as
            // GetSerializableDateTime values and are written straight to the fields without the
            // setters.
            _StartLoadFrom = criteria.StartLoadFrom;
            _StartLoadTo = criteria.StartLoadTo;
            _EndLoadFrom = criteria.EndLoadFrom;
            _EndLoadTo = criteria.EndLoadTo;
            _Status = criteria.Status;
            _ModelCount = criteria.ModelCount;
            _ProfileCount = criteria.ProfileCount;
            _FileSize = criteria.FileSize;
            _LoadName = criteria.LoadName;
            _FileLoadStartFrom = criteria.FileLoadStartFrom;
            _FileLoadStartTo = criteria.FileLoadStartTo;
            _FileLoadEndFrom = criteria.FileLoadEndFrom;
            _FileLoadEndTo = criteria.FileLoadEndTo;
            // Properties are cloned so the two criteria share no list. A null source gives null,
            // as Reset does.
            _Properties = criteria.Properties != null ? criteria.Properties.Clone() : null;
        }

        public virtual void CopyTo(DataLoadSearchCriteria criteria)
        {
            // The target pulls from this object, so the CopyFrom override of the target's runtime
            // type decides what is copied.
            criteria.CopyFrom(this);
        }
        #endregion
        #region Properties

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "StartLoadFrom")]
        public DateTime StartLoadFrom
        {
            // Every date property has this shape: the getter converts the stored value with
            // GetSerializableDateTime, and the setter stores value.GetLocalDateTime(). A set
            // followed by a get therefore passes through both conversions.
            get { return _StartLoadFrom.GetSerializableDateTime(); }
            set { _StartLoadFrom = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "StartLoadTo")]
        public DateTime StartLoadTo
        {
            get { return _StartLoadTo.GetSerializableDateTime(); }
            set { _StartLoadTo = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "EndLoadFrom")]
        public DateTime EndLoadFrom
        {
            get { return _EndLoadFrom.GetSerializableDateTime(); }
            set { _EndLoadFrom = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "EndLoadTo")]
        public DateTime EndLoadTo
        {
            get { return _EndLoadTo.GetSerializableDateTime(); }
            set { _EndLoadTo = value.GetLocalDateTime(); }
        }

        [DataMember(Name = "Status")]
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [DataMember(Name = "ModelCount")]
        public bool ModelCount
        {
            get { return _ModelCount; }
            set { _ModelCount = value; }
        }

        [DataMember(Name = "ProfileCount")]
        public bool ProfileCount
        {
            get { return _ProfileCount; }
            set { _ProfileCount = value; }
        }

        [DataMember(Name = "FileSize")]
        public bool FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember(Name = "LoadName")]
        public string LoadName
        {
            get { return _LoadName; }
            set { _LoadName = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember(Name = "Properties")]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "FileLoadStartFrom")]
        public DateTime FileLoadStartFrom
        {
            get { return _FileLoadStartFrom.GetSerializableDateTime(); }
            set { _FileLoadStartFrom = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "FileLoadStartTo")]
        public DateTime FileLoadStartTo
        {
            get { return _FileLoadStartTo.GetSerializableDateTime(); }
            set { _FileLoadStartTo = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "FileLoadEndFrom")]
        public DateTime FileLoadEndFrom
        {
            get { return _FileLoadEndFrom.GetSerializableDateTime(); }
            set { _FileLoadEndFrom = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember(Name = "FileLoadEndTo")]
        public DateTime FileLoadEndTo
        {
            get { return _FileLoadEndTo.GetSerializableDateTime(); }
            set { _FileLoadEndTo = value.GetLocalDateTime(); }
        }

        public bool HasProperties
        {
            // False for both a null list and an empty one, so callers need not test for null
            // first.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        private DateTime _FileLoadStartFrom, _FileLoadStartTo, _FileLoadEndFrom, _FileLoadEndTo;

        #endregion

        public override bool IsEmpty()
        {
            // Any field that changes the XML output makes the criteria non-empty, base fields
            // included. The comparison ignores case, so two outputs that differ only in letter
            // case count as equal. Each call serializes two objects.
            return (string.Compare(this.ToXml(), new DataLoadSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0);
        }

        public override void Reset()
        {
            _StartLoadFrom = default(DateTime);
            _StartLoadTo = default(DateTime);
            _EndLoadFrom = default(DateTime);
            _EndLoadTo = default(DateTime);
            _Status = default(bool);
            _ModelCount = default(bool);
            _ProfileCount = default(bool);
            _FileSize = default(bool);
            // Like CopyFrom from a null source, Reset leaves Properties null rather than empty.
            _Properties = default(PropertyItems);
            _LoadName = null;
            _FileLoadStartFrom = default(DateTime);
            _FileLoadStartTo = default(DateTime);
            _FileLoadEndFrom = default(DateTime);
            _FileLoadEndTo = default(DateTime);
            // The base fields are cleared after this class's own. The constructors rely on this
            // single call for the whole initial state.
            base.Reset();
        }

        public DataLoadSearchCriteria()
            : base()
        {
            // Every constructor reaches this call, so a newly built instance matches the template
            // that IsEmpty compares against.
            Reset();
        }

        public DataLoadSearchCriteria(String expression)
            : this()
        {
            // Assigned after Reset has run in the chained constructor, so Reset does not clear it.
            this.Expression = expression;
        }

        public DataLoadSearchCriteria(PropertyItems criteria): this()
        {
            // Both members belong to the base class and are set after Reset, so the custom list
            // and the Custom flag survive construction.
            CustomCriteria = criteria;
            Custom = true;
        }
    }
}
