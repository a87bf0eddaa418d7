using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Provides all relevant information about a live curve on a given date.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.curve")]
    [Guid("1B0BE2E2-536E-4065-9681-51ED4FF3AA5B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_LiveCurveStateInfo))]
    public class LiveCurveStateInfo : _LiveCurveStateInfo, IEntity<LiveCurveStateInfo>
    {
        private string _Code;
        private DateTime _OnDate;
        /// <summary>
        /// Curve and Facts are deep-copied by CopyFrom, while Code, OnDate and Log are strings or
        /// values, so clones share no mutable state.
        /// </summary>
        private Curve _Curve;
        private SimpleForwardContracts _Facts;
        private string _Log;
        /// <summary>
        /// Tag is never serialized or copied.
        /// </summary>
        private Object _Tag;

        /// <summary>
        /// Returns the XML-serialized representation of this data
        /// </summary>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Parses the given XML and assigns its data to this object.
        /// </summary>
        /// <param name="xml">A valid XML string produced by calling the ToXml method</param>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<LiveCurveStateInfo>(xml));
        }

        /// <summary>
        /// Returns the JSON-serialized representation of this data
        /// </summary>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Parses the given JSON and assigns its data to this object.
        /// </summary>
        /// <param name="json">A valid JSON string produced by calling the ToJson method</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<LiveCurveStateInfo>(json));
        }

        /// <summary>
        /// Used to create an in-current-memory copy of this object. The copy is a deep copy.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public LiveCurveStateInfo Clone()
        {
            var clone = new LiveCurveStateInfo();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Clones (copies) the given object into this object.
        /// </summary>
        /// <param name="info">An object to copy from.</param>
        public virtual void CopyFrom(LiveCurveStateInfo info)
        {
            // Id is derived from Code, so copying Code also carries over Id.
            _Code = info.Code;
            _OnDate = info.OnDate;
            _Log = info.Log;
            _Curve = info.Curve?.Clone();
            _Facts = info.Facts?.Clone();
        }

        /// <summary>
        /// Copies (clones) this object into the given one.
        /// </summary>
        /// <param name="info">An object to copy into.</param>
        public virtual void CopyTo(LiveCurveStateInfo info)
        {
            info.CopyFrom(this);
        }

        /// <summary>
        /// Id is computed from Code on every read and is not stored; it changes whenever Code
        /// changes.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Immutable)]
        public int Id => CoreGlobals.ComputeId(Code, true);

        /// <summary>
        /// Code.
        /// </summary> 
        [XmlElement(ElementName = "Id", IsNullable = true)]
        [DataMember(Name = "Id")]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Code
        {
            get => _Code;
            set => _Code = value;
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Immutable)]
        public DateTime OnDate
        {
            get => _OnDate;
            set => _OnDate = value;
        }


        [XmlElement(ElementName = "Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate")]
        [GdmElement(GdmElementFlags.Immutable)]
        public string OnDateAsString
        {
            // This uses the same "dd-MM-yyyy" wire format as CurveInputStatus; both must stay in
            // step.
            get => _OnDate.ToString("dd-MM-yyyy");
            set => OnDate = CoreGlobals.ParseDateTime(value);
        }

        /// <summary>
        /// Curve holds the curve price points. The same UTC indicator applies for SpotRate objects as for the hosting Curve
        /// Do not set it in order to access the greeks
        /// This is a non persistable property. Explicit save/load operations are required.
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.NonPersistable | GdmElementFlags.Entity)]
        public Curve Curve
        {
            get => _Curve;
            set => _Curve = value;
        }

        public bool HasCurve => _Curve != null;

        /// <summary>
        /// Facts hold the simple forward contract data related to the curve. In essence they indicate which instruments
        /// are used to produce the underlying forward curve points.
        /// This is a non persistable property. Explicit save/load operations are required.
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.NonPersistable | GdmElementFlags.Entity)]
        public SimpleForwardContracts Facts
        {
            get => _Facts;
            set => _Facts = value;
        }

        /// <summary>
        /// An empty Facts collection counts the same as null.
        /// </summary>
        public bool HasFacts => _Facts != null && _Facts.Count > 0;

        /// <summary>
        /// Advanced debug string of the curve formation (container of key messages) (De-normalized case: 1210ms)
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Log
        {
            get => _Log;
            set => _Log = value;
        }

        /// <summary>
        /// An empty Log counts the same as null.
        /// </summary>
        public bool HasLog => !string.IsNullOrEmpty(_Log);

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

    }
}
