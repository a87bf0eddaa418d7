/*
 * Carries the result of a rule run for XML, JSON and COM callers: message, status, start and end
 * times, a reported duration and any rule errors. Times are held as DateTime but serialized
 * through the StartTime and EndTime string properties. These format with TimeFormat under the
 * invariant culture and parse back through ParseDateTime. Clone, CopyTo, FromXml and FromJson all
 * end in CopyFrom, which fills this instance from another. Tag is left out of both serialization
 * and copying.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The outcome of running a rule package: its status and message, when it started and ended,
    /// how long it took and the rule errors it reported.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("C5A08E3D-1F74-4B29-8D6E-B2F9A4C71E30")]
    [ComDefaultInterface(typeof(_RuleExecution))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.rules")]
    [XmlInclude(typeof(DebugRuleExecution))]
    public class RuleExecution : IEntity<RuleExecution>, _RuleExecution
    {
        /// <summary>
        /// The text form of the start and end times ("dd-MM-yyyy HH:mm:ss").
        /// </summary>
        const string TimeFormat = "dd-MM-yyyy HH:mm:ss";

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<RuleExecution>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<RuleExecution>(json));

        public RuleExecution Clone()
        {
            var info = new RuleExecution();
            CopyTo(info);
            return info;
        }

        /// <summary>
        /// Copies every field but Tag; the rule errors are cloned, not shared.
        /// </summary>
        public virtual void CopyFrom(RuleExecution info)
        {
            _Message = info.Message;
            _StartTime = info.StartTime;
            _EndTime = info.EndTime;
            _ExecutionTime = info.ExecutionTime;
            _Status = info.Status;
            _RuleErrors = info.RuleErrors?.Clone();
        }

        public virtual void CopyTo(RuleExecution info) => info.CopyFrom(this);

        /// <summary>
        /// Writes the status name, a colon, then the message; a null message leaves only the status
        /// and the colon.
        /// </summary>
        public override string ToString() => $"{_Status}: {_Message}";

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Message { get => _Message; set => _Message = value; }

        /// <summary>
        /// Serialized in place of StartTime under the element and member name StartTime. The getter
        /// always formats, so an unset time comes out as DateTime's default value in that format
        /// rather than as empty; the setter leaves parsing to ParseDateTime.
        /// </summary>
        [XmlElement("StartTime", IsNullable = true)]
        [DataMember(Name = "StartTime")]
        public string StartTimeAsString { get => _StartTime.ToString(TimeFormat, CultureInfo.InvariantCulture); set => _StartTime = value.ParseDateTime(); }

        /// <summary>
        /// XmlIgnore and the missing DataMember keep the DateTime itself out of serialization, so
        /// the formatted string is the only StartTime written.
        /// </summary>
        [XmlIgnore]
        public DateTime StartTime { get => _StartTime; set => _StartTime = value; }

        [XmlElement("EndTime", IsNullable = true)]
        [DataMember(Name = "EndTime")]
        public string EndTimeAsString { get => _EndTime.ToString(TimeFormat, CultureInfo.InvariantCulture); set => _EndTime = value.ParseDateTime(); }

        [XmlIgnore]
        public DateTime EndTime { get => _EndTime; set => _EndTime = value; }

        /// <summary>
        /// How long the run took, as the server reports it.
        /// </summary>
        [XmlElement]
        [DataMember]
        public int ExecutionTime { get => _ExecutionTime; set => _ExecutionTime = value; }

        [XmlElement]
        [DataMember]
        public ExecutionStatus Status { get => _Status; set => _Status = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public RuleErrors RuleErrors { get => _RuleErrors; set => _RuleErrors = value; }

        /// <summary>
        /// False both when no error list is attached and when the list is empty, so callers need no
        /// null check first.
        /// </summary>
        [XmlIgnore]
        public bool HasRuleErrors => _RuleErrors != null && _RuleErrors.Count > 0;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        /// <summary>
        /// The DateTime fields hold DateTime's default until they are set, and Tag is never copied
        /// by CopyFrom.
        /// </summary>
        string _Message;
        DateTime _StartTime;
        DateTime _EndTime;
        int _ExecutionTime;
        ExecutionStatus _Status;
        RuleErrors _RuleErrors;
        object _Tag;
    }
}
