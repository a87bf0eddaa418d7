/*
 * Holds a curve definition's own settings on top of the fields inherited from CurveDefinitionInfo,
 * and moves them through XML, JSON and copying. Plain values sit in fields behind pass-through
 * properties. Six aggregated objects are created on the first read of their property and are
 * deep-copied by cloning. Serialisation and Clone all go through CopyFrom, which copies the base
 * part first and then this class's values, so a new field must be added there to survive round
 * trips and clones. The Has... properties test the backing fields directly, so callers can check
 * for content without triggering the lazy creation.
 */
namespace ObteTo.Gcb.API
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Serializable]
    [DataContract]
    [Guid("B9783AFA-07C3-4A0E-8EEA-FF62D69BF166")]
    [ComDefaultInterface(typeof(_CurveDefinition))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    public class CurveDefinition : CurveDefinitionInfo,
        IEntity<CurveDefinition>,
        IReadOnlyEntity<CurveDefinition>,
        ICloneable<CurveDefinition>,
        ICopyable<CurveDefinition>,
        IReplicable,
        _CurveDefinition
    {
        #region Private fields

        private string _Absolutes;
        private Int32 _Decimals;
        private bool _IsBootstrapCurve;
        private bool _IsMarketCurve;
        private bool _UseContractRollover;
        private string _Rounding;
        private string _CustomCode;
        private string _CustomLanguage;
        /// <summary>
        /// From here down are the aggregated objects: each stays null until its property is read or
        /// assigned, and CopyFrom gives a copy its own clone rather than sharing the instance.
        /// </summary>
        private Identities _Identities;
        private CurveProperties _Settings;
        private CurrencyConversionOptions _CurrencyConversionOptions;
        private CurveTime _CutOffTime;
        private LiveInformation _LiveInformation;
        private string _FinaliserProfileName;
        private FinaliserParameters _FinaliserParameters;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// All fields start at their defaults: strings and aggregated objects null, Decimals 0 and
        /// every flag false.
        /// </summary>
        public CurveDefinition() : base() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Serialises through BaseGlobals with CurveDefinition as the type argument, so this
        /// class's XmlType and member attributes shape the output together with the inherited
        /// members.
        /// </summary>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<CurveDefinition>(this);
        }

        public override void FromXml(string xml)
        {
            // Deserialises into a new instance and copies its values in, so this object keeps its
            // identity and references to it stay valid. Permission, excluded from XML, keeps
            // this instance's value.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<CurveDefinition>(xml));
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<CurveDefinition>(this);
        }

        /// <summary>
        /// Follows the same pattern as FromXml: the parsed object is copied into this instance and
        /// the current Permission is put back afterwards.
        /// </summary>
        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<CurveDefinition>(json));
            Permission = permission;
        }

        /// <summary>
        /// Builds the copy through CopyTo, which calls CopyFrom on the new object; each aggregated
        /// object present in the source is cloned, so editing the clone's Settings never changes
        /// this instance's Settings.
        /// </summary>
        public CurveDefinition Clone()
        {
            var definition = new CurveDefinition();
            CopyTo(definition);
            return definition;
        }

        public virtual void CopyFrom(CurveDefinition definition)
        {
            // Copies the CurveDefinitionInfo part first, with the cast selecting the base overload
            // that takes that type.
            base.CopyFrom((CurveDefinitionInfo)definition);

            // Copy local values...
            _Absolutes = definition.Absolutes;
            _Decimals = definition.Decimals;
            _FinaliserProfileName = definition.FinaliserProfileName;
            _IsBootstrapCurve = definition.IsBootstrapCurve;
            _IsMarketCurve = definition.IsMarketCurve;
            _UseContractRollover = definition.UseContractRollover;
            _Rounding = definition.Rounding;
            _CustomCode = definition.CustomCode;
            _CustomLanguage = definition.CustomLanguage;

            // Copy aggregated objects...
            _Identities = definition._Identities?.Clone();
            _Settings = definition._Settings?.Clone();
            _CurrencyConversionOptions = definition._CurrencyConversionOptions?.Clone();
            _CutOffTime = definition._CutOffTime?.Clone();
            _LiveInformation = definition._LiveInformation?.Clone();
            _FinaliserParameters = definition._FinaliserParameters?.Clone();
        }

        public virtual void CopyTo(CurveDefinition definition)
        {
            definition.CopyFrom(this);
        }

        #endregion Methods

        #region Properties

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Absolutes
        {
            get { return _Absolutes; }
            set { _Absolutes = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public Int32 Decimals
        {
            get { return _Decimals; }
            set { _Decimals = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string FinaliserProfileName
        {
            get { return _FinaliserProfileName; }
            set { _FinaliserProfileName = value; }
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public bool IsBootstrapCurve
        {
            get { return _IsBootstrapCurve; }
            set { _IsBootstrapCurve = value; }
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public bool IsMarketCurve
        {
            get { return _IsMarketCurve; }
            set { _IsMarketCurve = value; }
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public bool UseContractRollover
        {
            get { return _UseContractRollover; }
            set { _UseContractRollover = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Rounding
        {
            get { return _Rounding; }
            set { _Rounding = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string CustomCode
        {
            get { return _CustomCode; }
            set { _CustomCode = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string CustomLanguage
        {
            get { return _CustomLanguage; }
            set { _CustomLanguage = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public Identities Identities
        {
            // Reading creates and keeps an empty collection the first time, so merely reading
            // Identities makes it non-null; use HasIdentities to test for content.
            get { return _Identities ?? (_Identities = new Identities()); }
            set { _Identities = value; }
        }

        public bool HasIdentities
        {
            // False both when the collection was never created and when it is empty, and reading
            // this never creates one.
            get { return _Identities != null && _Identities.Count > 0; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public CurveProperties Settings
        {
            // Created lazily like Identities; Settings also holds the value behind
            // DisableBuildForNonQuotingDays.
            get { return _Settings ?? (_Settings = new CurveProperties()); }
            set { _Settings = value; }
        }

        public bool HasSettings
        {
            get { return _Settings != null && _Settings.Count > 0; }
        }

        /// <summary>
        /// Stored as a boolean entry in Settings under its own key rather than in a field, and
        /// marked XmlIgnore, so it is serialised and copied only as part of Settings.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Settable)]
        public bool DisableBuildForNonQuotingDays
        {
            get
            {
                // Returns false without creating Settings when none exist; otherwise the stored
                // entry decides.
                return _Settings != null ? _Settings.GetValueAsBoolean("DisableBuildForNonQuotingDays") : false;
            }
            set
            {
                // True goes through the Settings property, which creates the collection if needed;
                // false removes the key through the field, so clearing the flag on an object
                // without settings creates nothing.
                if (value)
                    Settings.SetValueAsBoolean("DisableBuildForNonQuotingDays", true);
                else
                    _Settings?.Remove("DisableBuildForNonQuotingDays");
            }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public CurrencyConversionOptions CurrencyConversionOptions
        {
            get { return _CurrencyConversionOptions ?? (_CurrencyConversionOptions = new CurrencyConversionOptions()); }
            set { _CurrencyConversionOptions = value; }
        }

        public bool HasCurrencyConversionOptions
        {
            // Unlike HasIdentities and HasSettings, this only checks for null, so it becomes true
            // after any read of CurrencyConversionOptions, even if nothing was set on it.
            get { return _CurrencyConversionOptions != null; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public CurveTime CutOffTime
        {
            get { return _CutOffTime ?? (_CutOffTime = new CurveTime()); }
            set { _CutOffTime = value; }
        }

        public bool HasCutOffTime
        {
            // Checks only for null, like HasCurrencyConversionOptions, so reading CutOffTime once
            // makes this true.
            get { return _CutOffTime != null; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public LiveInformation LiveInformation
        {
            get { return _LiveInformation ?? (_LiveInformation = new LiveInformation()); }
            set { _LiveInformation = value; }
        }

        public bool HasLiveInformation
        {
            // Checks only for null, so any earlier read of LiveInformation makes this true.
            get { return _LiveInformation != null; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Aggregated)]
        public FinaliserParameters FinaliserParameters
        {
            get { return _FinaliserParameters ?? (_FinaliserParameters = new FinaliserParameters()); }
            set { _FinaliserParameters = value; }
        }

        public bool HasFinaliserParameters
        {
            // Counts entries like HasIdentities, so an empty parameter collection reads as absent.
            get { return _FinaliserParameters != null && _FinaliserParameters.Count > 0; }
        }

        #endregion Properties
    }
}
