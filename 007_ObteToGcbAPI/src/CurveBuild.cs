/*
 * Describes one curve build (id, name, uri, status, message, date, profile, version information
 * and the resulting forward curve) and can expose that curve as a DataTable or DataSet.
 * Serialization follows the shared pattern: ToXml and ToJson delegate to extensions, while FromXml
 * and FromJson parse a temporary instance that CopyFrom copies into this one. CopyFrom passes the
 * curve and version objects through their own Clone instead of assigning them. The type is hidden
 * from COM.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [ComVisible(false)]
    [XmlType(Namespace = "java:com.lorvidex.curve")]
    [System.Runtime.Serialization.DataContract()]
    public class CurveBuild : IEntity<CurveBuild>, IReadOnlyEntity<CurveBuild>, ICloneable<CurveBuild>, ICopyable<CurveBuild>, IReplicable, IDataView
    {
        #region Constructor

        public CurveBuild() { }
        
        #endregion

        #region Methods
        /// <summary>
        /// Returns an empty DataTable rather than null when there is no curve data, so ToDataSet
        /// never adds a null table.
        /// </summary>
        public DataTable ToDataTable()
        {
            return _CurveData?.ToDataTable() ?? new DataTable();
        }

        /// <summary>
        /// Holds exactly one table, which is empty when there is no curve data.
        /// </summary>
        public DataSet ToDataSet()
        {
            var dataSet = new DataSet();
            dataSet.Tables.Add(ToDataTable());
            return dataSet;
        }

        public virtual string ToXml()
        {
            return this.ConvertToXml();
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<CurveBuild>(xml));
        }

        public virtual string ToJson()
        {
            return this.ConvertToJson();
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveBuild>(json));
        }

        public CurveBuild Clone()
        {
            var result = new CurveBuild();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Strings and the status are assigned, while the two nested objects use Clone with ?., so
        /// a null source stays null. Tag is not copied, and a null info throws
        /// NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(CurveBuild info)
        {
            this._Id          = info._Id;
            this._Name        = info._Name;
            this._Uri         = info._Uri;
            this._Status      = info._Status;
            this._Message     = info._Message;
            this._Date        = info._Date;
            this._Profile     = info._Profile;
            this._CurveData   = info._CurveData?.Clone();
            this._Version     = info._Version?.Clone();
        }

        public virtual void CopyTo(CurveBuild info)
        {
            info.CopyFrom(this);
        }
        #endregion

        #region Fields

        private string        _Id;
        private string        _Name;
        private string        _Uri;
        private CurveStatus   _Status;
        private string        _Message;
        /// <summary>
        /// Kept as a string, unlike the DateTime fields on the audit types, so no date formatting
        /// or parsing is applied.
        /// </summary>
        private string        _Date;
        private string        _Profile;
        private ForwardCurve  _CurveData;
        private VersionInformation _Version;

        private object _Tag;

        #endregion

        #region Properties
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Id { get => _Id; set => _Id = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Name { get => _Name; set => _Name = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Uri { get => _Uri; set => _Uri = value; }
        [XmlElement]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public CurveStatus Status { get => _Status; set => _Status = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Message { get => _Message; set => _Message = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Date { get => _Date; set => _Date = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Profile { get => _Profile; set => _Profile = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Mutable)]
        [System.Runtime.Serialization.DataMember]
        public ForwardCurve CurveData { get => _CurveData; set => _CurveData = value; }
        /// <summary>
        /// Getter-only and unattributed, so it is left out of both XML and data-contract output;
        /// the same holds for HasVersion.
        /// </summary>
        public bool HasCurveData => _CurveData != null;
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Mutable)]
        [System.Runtime.Serialization.DataMember]
        public VersionInformation Version { get => _Version; set => _Version = value; }
        public bool HasVersion => _Version != null;

        /// <summary>
        /// Exists only in memory: ignored by XML, absent from the data contract and not copied by
        /// CopyFrom.
        /// </summary>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion
    }
}
