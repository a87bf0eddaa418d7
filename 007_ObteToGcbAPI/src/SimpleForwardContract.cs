/*
 * Holds one forward contract record as plain strings for role, source, status, profile, period,
 * price type and data source, plus a numeric value and change, a fair value code and an update
 * time. ToXml and ToJson serialize the instance through BaseGlobals. FromXml and FromJson
 * deserialize into a temporary instance and pull its fields in through CopyFrom. Clone and CopyTo
 * both end in CopyFrom, so that method alone decides which fields travel between instances. Id has
 * no backing field and is derived from Source, and Tag is neither serialized nor copied.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region class SimpleForwardContract

    /// <summary>
    /// A simple forward contract
    /// </summary>
    [Serializable()]
    [DataContract]
    [GuidAttribute("ED19386A-F058-4F6F-9388-0887BA8EDF73")]
    [ComDefaultInterface(typeof(_SimpleForwardContract))]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curve")]
    public class SimpleForwardContract : IEntity<SimpleForwardContract>, IReadOnlyEntity<SimpleForwardContract>, ICloneable<SimpleForwardContract>, ICopyable<SimpleForwardContract>, IReplicable, IReadOnlyId, _SimpleForwardContract
    {
        #region ICloneable & ICopyable methods

        /// <summary>
        /// Converts this instance to its XML representation.
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // Members marked XmlIgnore, namely Id and Tag, are left out of the XML, so a round
            // trip rebuilds Id from Source and never carries Tag.
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Instantiates data from the XML representation.
        /// </summary>
        /// <param name="xml"></param>
        public virtual void FromXml(string xml)
        {
            // The parsed object is a temporary and only its fields are copied, so this instance
            // keeps its reference and its Tag. Every field CopyFrom assigns is overwritten, so any
            // element missing from the XML resets that field to the temporary's default, such as
            // null or 0.
            CopyFrom(BaseGlobals.ConvertFromXml<SimpleForwardContract>(xml));
        }

        /// <summary>
        /// Converts this instance to its JSON representation.
        /// </summary>
        /// <returns></returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Instantiates data from the JSON representation.
        /// </summary>
        /// <param name="json"></param>
        public virtual void FromJson(string json)
        {
            // Works the same way as FromXml: each field CopyFrom assigns is replaced from the
            // parsed temporary, and Tag is left as it was.
            CopyFrom(BaseGlobals.ConvertFromJson<SimpleForwardContract>(json));
        }

        /// <summary>
        /// Implements ICloneable.Clone
        /// </summary>
        /// <returns></returns>
        public SimpleForwardContract Clone()
        {
            // The copy runs through CopyTo and then the clone's own CopyFrom, so a subclass that
            // overrides CopyFrom controls what its clones receive.
            var clone = new SimpleForwardContract();
            CopyTo(clone);
            // Tag is not copied, so the returned clone always starts with a null Tag.
            return clone;
        }

        /// <summary>
        /// Copies data from contract
        /// </summary>
        /// <param name="contract"></param>
        public virtual void CopyFrom(SimpleForwardContract contract)
        {
            // Assigns the backing fields directly from the source's public getters. Strings are
            // shared by reference, which is harmless because strings are immutable. A null
            // contract fails on the first read.
            _Role = contract.Role;
            _Source = contract.Source;
            _DataSource = contract.DataSource;
            _Status = contract.Status;
            _StatusInformation = contract.StatusInformation;
            _Period = contract.Period;
            _Profile = contract.Profile;
            // Read through the UpdateTime getter, so the value stored here is the getter's output
            // of CoreGlobals.GetSerializableDateTime, not the source's raw field.
            _UpdateTime = contract.UpdateTime;
            _PriceType = contract.PriceType;
            _Value = contract.Value;
            _Change = contract.Change;
            // The list stops here; Tag is deliberately not part of the copy, and Id needs no copy
            // because it follows from Source.
            _FairValueCompliance = contract.FairValueCompliance;
        }

        /// <summary>
        /// Copies data to contract
        /// </summary>
        /// <param name="contract"></param>
        public virtual void CopyTo(SimpleForwardContract contract)
        {
            // Delegates to the target's CopyFrom, so copying in either direction uses one
            // implementation.
            contract.CopyFrom(this);
        }

        #endregion

        #region IReadOnlyIdMembers

        /// <summary>
        /// Returns the contract's Id.
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public int Id
        {
            // Recomputed on every read from Source, so changing Source changes Id, and two
            // contracts with equal Source report the same Id. There is no setter and no stored
            // value.
            get { return CoreGlobals.ComputeId(Source, true); }
        }

        #endregion

        #region Role

        private string _Role;
        /// <summary>
        /// Role code or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        #endregion

        #region Source

        /// <summary>
        /// Source is also the input to Id, so it acts as the contract's identity as well as a data
        /// field.
        /// </summary>
        private string _Source;
        /// <summary>
        /// Source code or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        #endregion

        #region Status

        private string _Status;
        /// <summary>
        /// Status or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        #endregion

        #region StatusInformation

        private string _StatusInformation;
        /// <summary>
        /// Status information or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string StatusInformation
        {
            get { return _StatusInformation; }
            set { _StatusInformation = value; }
        }

        #endregion

        #region Profile

        private string _Profile;
        /// <summary>
        /// Profile code or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        #endregion

        #region PriceType

        private string _PriceType;
        /// <summary>
        /// Price type code or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string PriceType
        {
            get { return _PriceType; }
            set { _PriceType = value; }
        }

        #endregion

        #region Period

        private string _Period;
        /// <summary>
        /// Period or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        #endregion

        #region DataSource

        private string _DataSource;
        /// <summary>
        /// Data source code or null
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public string DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        #endregion

        #region FairValueCompliance

        /// <summary>
        /// A value type, so a contract that was never set reports 0 rather than null.
        /// </summary>
        private int _FairValueCompliance;
        /// <summary>
        /// Fair value code
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public int FairValueCompliance
        {
            get { return _FairValueCompliance; }
            set { _FairValueCompliance = value; }
        }

        #endregion

        #region Value

        /// <summary>
        /// Defaults to 0.0 until set; CopyFrom copies it by value along with Change.
        /// </summary>
        private double _Value;
        /// <summary>
        /// Value
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public double Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion

        #region Change

        private double _Change;
        /// <summary>
        /// Change
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public double Change
        {
            get { return _Change; }
            set { _Change = value; }
        }

        #endregion

        #region UpdateTime

        private DateTime _UpdateTime;
        /// <summary>
        /// Timestamp of last price change
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [System.Xml.Serialization.XmlElement(IsNullable = false)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [DataMember]
        public DateTime UpdateTime
        {
            // The getter always passes the stored time through
            // CoreGlobals.GetSerializableDateTime, and the setter always stores the result of
            // CoreGlobals.GetLocalDateTime. Readers therefore see the converted form, not the raw
            // assigned value.
            get { return CoreGlobals.GetSerializableDateTime(_UpdateTime); }
            set { _UpdateTime = CoreGlobals.GetLocalDateTime(value); }
        }

        #endregion

        #region Tag

        /// <summary>
        /// Holds any caller object for local use only; it is XmlIgnore and is skipped by CopyFrom,
        /// so it survives FromXml and FromJson but never reaches clones.
        /// </summary>
        private object _Tag;
        /// <summary>
        /// Tag
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [XmlIgnore()]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion
    }

    #endregion
}
