using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>Represents an Automatic Data Quality</summary>
    [Serializable]
    [DataContract]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.dataquality")]
    [ComDefaultInterface(typeof(_AutomaticDataQuality))]
    [Guid("B09796CC-CEF3-4E86-B181-03A808C8F5A7")]
    public class AutomaticDataQuality : DataQuality, IEntity<AutomaticDataQuality>, ICloneable<AutomaticDataQuality>, _AutomaticDataQuality
    {
        #region "IEntity<AutomaticDataQuality> Implementation"

        /// <inheritdoc />
        public override string ToXml()
        {
            // The XML uses the namespace set by XmlType on this class.
            return BaseGlobals.ConvertToXml(this);
        }

        /// <inheritdoc />
        public override void FromXml(string xml)
        {
            // The XML is deserialized into a temporary instance and then copied in. This object
            // keeps its identity, so collections that hold it still see the new values.
            CopyFrom(BaseGlobals.ConvertFromXml<AutomaticDataQuality>(xml));
        }

        /// <inheritdoc />
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <inheritdoc />
        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<AutomaticDataQuality>(json));
        }

        /// <inheritdoc />
        public AutomaticDataQuality Clone()
        {
            // Clone goes through CopyTo and CopyFrom, so the approval list is cloned as well. The
            // copy never shares the source's list.
            var other = new AutomaticDataQuality();
            CopyTo(other);
            return other;
        }

        /// <inheritdoc />
        public virtual void CopyFrom(AutomaticDataQuality dataQuality)
        {
            // Base fields are copied first, then the fields declared in this class.
            base.CopyFrom(dataQuality);
            _CodeFilter = dataQuality.CodeFilter;
            _VersionName = dataQuality.VersionName;
            // The raw int is copied, so values that are not defined in QualityCheckApprovalType
            // carry over unchanged.
            _ApprovalType = dataQuality.ApprovalTypeAsInt;
            // An empty or missing source list becomes a fresh empty collection, so the target's
            // list is never null after the copy.
            _ApprovalRules = dataQuality.HasApprovalRules ? dataQuality.ApprovalRules.Clone() : new StringCollection();
        }

        /// <inheritdoc />
        public virtual void CopyTo(AutomaticDataQuality dataQuality)
        {
            dataQuality.CopyFrom(this);
        }

        #endregion "IEntity<AutomaticDataQuality> Implementation"

        private string _CodeFilter;

        private string _VersionName;

        /// <summary>
        /// The approval type is stored as an int. The enum view casts it without checking whether
        /// the value is defined.
        /// </summary>
        private int _ApprovalType;

        /// <summary>
        /// This field stays null until ApprovalRules is read, or until ApprovalNames, CopyFrom or a
        /// setter assigns it.
        /// </summary>
        private StringCollection _ApprovalRules;

        /// <summary>Gets or sets the <b>Reference Code Version Filter</b> for this data quality check, value <b>NULL</b> indicates that no filter.</summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.AllAttributes)]
        public string CodeFilter
        {
            get { return _CodeFilter; }
            set { _CodeFilter = value; }
        }

        /// <summary>Gets or sets the <b>Version Filter</b> for this data quality check, value <b>NULL</b> indicates that no filter.</summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.AllAttributes)]
        public string VersionName
        {
            get { return _VersionName; }
            set { _VersionName = value; }
        }

        /// <summary>Gets or sets the <see cref="QualityCheckApprovalType"/>, returns numeric value for serialization purpose.</summary>
        [XmlElement("ApprovalType")]
        [DataMember(Name = "ApprovalType")]
        [GdmElement(GdmElementFlags.AllAttributes)]
        public int ApprovalTypeAsInt
        {
            // Only this int form carries the approval type through XML and JSON. The enum property
            // is marked XmlIgnore and has no DataMember.
            get { return _ApprovalType; }
            set { _ApprovalType = value; }
        }

        /// <summary>Gets or sets the <see cref="QualityCheckApprovalType"/>.</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.AllAttributes)]
        public QualityCheckApprovalType ApprovalType
        {
            get { return (QualityCheckApprovalType)_ApprovalType; }
            set { _ApprovalType = (int)value; }
        }

        /// <summary>Gets or sets a comma separated list of one or more users from whom exactly one approval is required to authorize the result for the Quality Check.</summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.AllAttributes)]
        public string ApprovalNames
        {
            // An empty list becomes null, so the nullable element is written as nil. For example,
            // users a and b give "a,b".
            get { return _ApprovalRules != null && _ApprovalRules.Count > 0 ? _ApprovalRules.ToText(",") : null; }
            // A null or empty value gives an empty collection. Otherwise the text is split on
            // commas using the option shown.
            set { _ApprovalRules = !string.IsNullOrEmpty(value) ? new StringCollection(value, ",", SplitOptions.RemoveEmptyEntries) : new StringCollection(); }
        }

        /// <summary>Gets or sets a <see cref="StringCollection"/> of one or more users from whom exactly one approval is required to authorize the result for the Quality Check.</summary>
        [XmlIgnore]
        public StringCollection ApprovalRules
        {
            // The getter creates the list lazily so callers can add users directly. A list created
            // this way is empty, so HasApprovalRules stays false.
            get { return _ApprovalRules ?? (_ApprovalRules = new StringCollection()); }
            // Null is accepted here. After that, HasApprovalRules is false and ApprovalNames
            // returns null.
            set { _ApprovalRules = value; }
        }

        /// <summary>Gets a flag indicating whether an <see cref="ApprovalRules"/> are specified for the Quality Check.</summary>
        [XmlIgnore]
        public bool HasApprovalRules { get { return _ApprovalRules != null && _ApprovalRules.Count > 0; } }

        /// <summary>Initializes new instance of a <see cref="AutomaticDataQuality"/> class.</summary>
        public AutomaticDataQuality()
        {
        }

        /// <summary>Initializes a new instance of a <see cref="AutomaticDataQuality"/> class with specified data quality <paramref name="type"/>.</summary>		
        /// <param name="type">The <see cref="QualityCheckType"/> for the rule.</param>
        public AutomaticDataQuality(QualityCheckType type)
            : base(type)
        {
        }

        /// <summary>Initializes a new instance of <see cref="AutomaticDataQuality"/> class with from different instance of type <see cref="DataQuality"/>.</summary>
        /// <param name="dataQuality">To copy created new instance from.</param>
        public AutomaticDataQuality(DataQuality dataQuality)
        {
            // The argument's static type is DataQuality, so the CopyFrom(AutomaticDataQuality)
            // overload declared in this class is not the one bound here.
            CopyFrom(dataQuality);
        }

        /// <summary>Initializes a new instance of a <see cref="AutomaticDataQuality"/> with specified <paramref name="name"/> and <paramref name="description"/>.</summary>
        /// <param name="name">The name of data quality rule.</param>
        /// <param name="description">The descriptive information for the quality rule.</param>
        public AutomaticDataQuality(string name, string description)
            : base(name, description)
        {
        }

        /// <summary>Initializes a new instance of a <see cref="AutomaticDataQuality"/> class with specified <paramref name="name"/> and data quality <paramref name="type"/>.</summary>
        /// <param name="name">The name of data quality rule.</param>
        /// <param name="type">The <see cref="QualityCheckType"/> for the rule.</param>
        public AutomaticDataQuality(string name, QualityCheckType type)
            : base(name, type)
        {
        }

        /// <summary>Initializes a new instance of a <see cref="AutomaticDataQuality"/> class with specified data quality <paramref name="type"/>.</summary>
        /// <param name="name">The name of data quality rule.</param>
        /// <param name="type">The <see cref="QualityCheckType"/> for the rule.</param>
        /// <param name="description">The descriptive information for the data quality rule.</param>
        public AutomaticDataQuality(string name, QualityCheckType type, string description)
            : base(name, type, description)
        {
        }
    }
}
