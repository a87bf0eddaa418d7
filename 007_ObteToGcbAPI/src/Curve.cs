using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A built curve: the summary of <see cref="CurveInfo"/> with its data (a curve series or a
    /// forward curve), version, properties, process log and the exception of its last build.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("5B0F3C1E-7A2D-4E8B-9C61-2F4D8A7E3B15")]
    [ComDefaultInterface(typeof(_Curve))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class Curve : CurveInfo, IEntity<Curve>, _Curve
    {
        #region Public Methods

        /// <summary>
        /// Serialise the entity to Xml
        /// </summary>
        public override string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize the entity from XML
        /// </summary>
        public override void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<Curve>(xml));

        /// <summary>
        /// Serialise the entity to Json
        /// </summary>
        public override string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize the entity from Json
        /// </summary>
        public override void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<Curve>(json));

        /// <summary>
        /// Creates a new copy with the same value.
        /// </summary>
        public new Curve Clone()
        {
            var curve = new Curve();
            CopyTo(curve);
            return curve;
        }

        /// <summary>
        /// Copy all data from another curve; the series, forward curve, version and properties
        /// are cloned rather than shared.
        /// </summary>
        public virtual void CopyFrom(Curve curve)
        {
            base.CopyFrom(curve);
            _CurveSeries = curve.CurveSeries?.Clone();
            _ForwardCurve = curve.ForwardCurve?.Clone();
            _Version = curve.Version?.Clone();
            _Properties = curve.Properties?.Clone();
            _ProcessLog = curve.ProcessLog;
            _Exception = curve.Exception;
        }

        /// <summary>
        /// Copy all data to another curve.
        /// </summary>
        public virtual void CopyTo(Curve curve) => curve.CopyFrom(this);

        #endregion

        #region Public Properties

        /// <summary>
        /// The values of the curve when it is a series.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public CurveSeries CurveSeries { get => _CurveSeries; set => _CurveSeries = value; }

        /// <summary>
        /// True when the curve carries a series.
        /// </summary>
        [XmlIgnore]
        public bool HasCurveSeries => _CurveSeries != null;

        /// <summary>
        /// The tenors of the curve when it is a forward curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public ForwardCurve ForwardCurve { get => _ForwardCurve; set => _ForwardCurve = value; }

        /// <summary>
        /// True when the curve carries a forward curve.
        /// </summary>
        [XmlIgnore]
        public bool HasForwardCurve => _ForwardCurve != null;

        /// <summary>
        /// Version information of the curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public VersionInformation Version { get => _Version; set => _Version = value; }

        /// <summary>
        /// True when version information is present.
        /// </summary>
        [XmlIgnore]
        public bool HasVersion => _Version != null;

        /// <summary>
        /// Properties of the curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public CurveProperties Properties { get => _Properties; set => _Properties = value; }

        /// <summary>
        /// True when the curve has at least one property.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        /// <summary>
        /// Log written by the build of the curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ProcessLog { get => _ProcessLog; set => _ProcessLog = value; }

        /// <summary>
        /// True when a process log is present.
        /// </summary>
        [XmlIgnore]
        public bool HasProcessLog => !string.IsNullOrEmpty(_ProcessLog);

        /// <summary>
        /// Error reported by the build of the curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Exception { get => _Exception; set => _Exception = value; }

        /// <summary>
        /// True when an exception is present.
        /// </summary>
        [XmlIgnore]
        public bool HasException => !string.IsNullOrEmpty(_Exception);

        #endregion

        #region Private Members

        CurveSeries _CurveSeries;
        ForwardCurve _ForwardCurve;
        VersionInformation _Version;
        CurveProperties _Properties;
        string _ProcessLog;
        string _Exception;

        #endregion
    }
}
