/*
 * Represents the log of one rule run for XML, JSON and COM callers: a transaction id, the
 * initiator, a reported duration, the fired rules and the global variables. Every serializing and
 * copying path ends in CopyFrom. FromXml and FromJson parse a new log and copy it in, and Clone
 * fills a new log through CopyTo. The two Has properties let callers test the collections without
 * checking for null first.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The log of one rule run: its transaction, who started it, how long it took, the rules
    /// that fired and the global variables at the end.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("4D91B6F2-07A3-4E85-BC1D-E6A3F8072C59")]
    [ComDefaultInterface(typeof(_RuleExecutionLog))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.rules")]
    public class RuleExecutionLog : IEntity<RuleExecutionLog>, _RuleExecutionLog
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<RuleExecutionLog>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<RuleExecutionLog>(json));

        public RuleExecutionLog Clone()
        {
            var log = new RuleExecutionLog();
            CopyTo(log);
            return log;
        }

        /// <summary>
        /// Copies every field but Tag; the fired rules and variables are cloned, not shared.
        /// </summary>
        public virtual void CopyFrom(RuleExecutionLog log)
        {
            _TransactionId = log.TransactionId;
            _Initiator = log.Initiator;
            _ExecutionTime = log.ExecutionTime;
            // The null-conditional leaves the collection null on this log when the source has
            // none, instead of throwing; a null log argument still throws on the first read.
            _FiredRules = log.FiredRules?.Clone();
            _GlobalVariables = log.GlobalVariables?.Clone();
        }

        public virtual void CopyTo(RuleExecutionLog log) => log.CopyFrom(this);

        [XmlElement]
        [DataMember]
        public long TransactionId { get => _TransactionId; set => _TransactionId = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Initiator { get => _Initiator; set => _Initiator = value; }

        /// <summary>
        /// Held as long here, while RuleExecution keeps its duration as int.
        /// </summary>
        [XmlElement]
        [DataMember]
        public long ExecutionTime { get => _ExecutionTime; set => _ExecutionTime = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public FiredRules FiredRules { get => _FiredRules; set => _FiredRules = value; }

        /// <summary>
        /// True only when FiredRules is set and holds at least one entry; XmlIgnore keeps this
        /// derived value out of XML, and HasGlobalVariables works the same way.
        /// </summary>
        [XmlIgnore]
        public bool HasFiredRules => _FiredRules != null && _FiredRules.Count > 0;

        [XmlElement(IsNullable = true)]
        [DataMember]
        public GlobalVariables GlobalVariables { get => _GlobalVariables; set => _GlobalVariables = value; }

        [XmlIgnore]
        public bool HasGlobalVariables => _GlobalVariables != null && _GlobalVariables.Count > 0;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        /// <summary>
        /// Tag is excluded from XML and from CopyFrom, so it stays with the instance it was set on.
        /// </summary>
        long _TransactionId;
        string _Initiator;
        long _ExecutionTime;
        FiredRules _FiredRules;
        GlobalVariables _GlobalVariables;
        object _Tag;
    }
}
