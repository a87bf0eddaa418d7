/*
 * Abstract base for series that keeps the shared metadata: a range parsed from a range URI, a
 * property bag that most descriptive members read by key, a fallback base type and a free tag.
 * Derived classes supply the values, the exports and the revertible-value operations declared
 * abstract here. The constructor stores the base type and then calls the virtual Reset, so a
 * derived override runs before the derived constructor body. Setting RangeUri merges the text with
 * the current properties, so the properties need to be in place first.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Abstract class for all data series.
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    [DataContract]
    public abstract class SeriesBase : IReplicable
        , IDataView, IDataProperties, IRevertibleValues
    {
        #region Export

        /// <inheritdoc />
        public abstract string ToXml();

        /// <inheritdoc />
        public abstract void FromXml(string xml);

        /// <inheritdoc />
        public abstract string ToJson();

        /// <inheritdoc />
        public abstract void FromJson(string json);

        /// <inheritdoc />
        public abstract DataTable ToDataTable();

        /// <inheritdoc />
        public abstract DataSet ToDataSet();

        #endregion

        #region DataSeries

        /// <summary>
        /// Gets the position of the specified date within the series range.
        /// </summary>
        /// <param name="index">The date to look up.</param>
        /// <returns>The position of the date.</returns>
        public virtual int IndexOf(DateTime index)
        {
            // Date lookups are answered from the range alone through SeriesIndexer, not from
            // stored values.
            return SeriesIndexer.GetIndexOf(_Range, index);
        }

        /// <inheritdoc />
        public virtual DateTime[] GetIndexes()
        {
            return SeriesIndexer.GetIndexes(_Range);
        }

        /// <inheritdoc />
        public virtual TriState CanRescale(string to)
        {
            return Range.CanRescale(new RangeUri(to));
        }

        /// <inheritdoc />
        public virtual TriState CanRescale(RangeUri to)
        {
            return Range.CanRescale(to);
        }

        #endregion

        #region IReadOnlyDataView

        /// <inheritdoc />
        [XmlIgnore]
        public BaseType BaseType => (BaseType)Properties.GetValueAsInteger("BaseType", (int)_BaseType);

        /// <inheritdoc />
        [XmlIgnore]
        public DataResultType ResultType => (DataResultType)Properties.GetValueAsInteger("ResultType");

        /// <inheritdoc />
        [XmlIgnore]
        public AccessorType AccessorType => BaseGlobals.GetAccessorType(Properties.GetValue("AccessClass"));

        /// <inheritdoc />
        [Obsolete("Use BaseType Extensions")]
        [XmlIgnore]
        public bool IsSeries => BaseExtensions.IsSeries(BaseType);

        /// <inheritdoc />
        [Obsolete("Use BaseType Extensions")]
        [XmlIgnore]
        public bool IsVector => BaseExtensions.IsVector(BaseType);

        /// <inheritdoc />
        [XmlIgnore]
        public Permission Permission => (Permission)Properties.GetValueAsInteger("Permissions");

        /// <inheritdoc />
        [XmlIgnore]
        public string PermissionText => BaseExtensions.GetPermissionText(Permission);

        /// <inheritdoc />
        public bool HasPermission(Permission permission)
        {
            // Every requested bit must be set. With Read and Write granted, asking for Write is
            // true, while asking for Write plus a bit that is not granted is false. ReadOnly below
            // applies this to the Write bit.
            return (Permission & permission) == permission;
        }

        /// <inheritdoc />
        [XmlIgnore]
        public bool ReadOnly => !HasPermission(Permission.Write);

        #endregion

        #region IReadOnlyUri

        /// <summary>
        /// The explicit Uri reports ModelUri, read from the property bag.
        /// </summary>
        string IReadOnlyUri.Uri => ModelUri;

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelUri => Properties.GetValue("ModelUri");

        /// <inheritdoc />
        [XmlIgnore]
        public string AliasUri => Properties.GetValue("AliasUri");

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelName => Properties.GetValue("ModelName");

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelDescription => Properties.GetValue("ModelDescription");

        /// <inheritdoc />
        [XmlIgnore]
        public string DisplayName => Properties.Contains("DisplayName") ? Properties.GetValue("DisplayName") : ModelUri;

        #endregion

        #region IDataProperties

        /// <inheritdoc/>
        [XmlIgnore]
        public string TimeZone => DataExtensions.GetTimeZone(Properties);

        /// <inheritdoc/>
        [XmlIgnore]
        public string ServerTimeZone => DataExtensions.GetServerTimeZone(Properties);

        /// <inheritdoc />
        [XmlIgnore]
        public string FullRangeUri => Properties.GetValue("FullRangeUri", true);

        /// <inheritdoc />
        [XmlIgnore]
        public string RequestedRangeUri => Properties.GetValue("RequestedRangeUri", true);
        #endregion

        #region SeriesBase members

        /// <summary>
        /// The getter creates an empty bag on first read, so it never returns null; HasProperties
        /// checks the field instead, so it does not create one.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties
        {
            get { return _Properties ?? (_Properties = new DataProperties()); }
            set { _Properties = value; }
        }

        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        /// <summary>
        /// Serialized as RangeURI. Setting it merges the value with Properties under the Series
        /// kind, and reading it rebuilds the text from the parsed range.
        /// </summary>
        [XmlElement("RangeURI", IsNullable = true)]
        [DataMember(Name = "RangeURI")]
        public string RangeUri
        {
            get { return _Range.GetUri(); }
            set { _Range = ObteTo.Gdm.Base.RangeUri.Merge(Properties, value, RangeKind.Series); }
        }

        /// <summary>
        /// Returns the stored range object itself; no copy is made here.
        /// </summary>
        [XmlIgnore]
        public RangeUri Range => _Range;

        /// <summary>
        /// Caller-owned object, excluded from XML and data-contract serialization.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region IEnumerable Members

        /// <inheritdoc />
        public abstract IEnumerator GetEnumerator();

        #endregion

        #region DataSeries

        /// <summary>
        /// Base type given at construction, used by BaseType when the properties have no BaseType
        /// entry.
        /// </summary>
        private readonly BaseType _BaseType;
        private RangeUri _Range;
        private DataProperties _Properties;
        private object _Tag;

        #endregion
        #region SeriesBase initializer

        /// <summary>
        /// Replaces the range and property bag with fresh empty ones; the NumericSeries override
        /// calls this after clearing its own state.
        /// </summary>
        protected internal virtual void Reset()
        {
            _Range = new RangeUri();
            _Properties = new DataProperties();
        }
        #endregion

        #region SeriesBase constructor

        /// <summary>
        /// Reset is virtual, so a derived override runs here, before the derived constructor body.
        /// </summary>
        protected SeriesBase(BaseType baseType)
        {
            _BaseType = baseType;
            Reset();
        }

        #endregion

        /// <inheritdoc />
        public abstract bool IsEmpty();

        /// <inheritdoc />
        public abstract bool IsValid();

        /// <inheritdoc />
        public abstract int Size { get; }
        #region IRevertibleValues

        /// <summary>
        /// Explicit implementation because GetIndexes is already the public method that returns
        /// dates, and a class cannot have two parameterless methods of one name that differ only by
        /// return type.
        /// </summary>
        int[] IRevertibleValues.GetIndexes()
        {
            return GetRevertibleIndexes();
        }

        /// <inheritdoc />
        public abstract bool Changed { get; }
        
        /// <inheritdoc />
        [XmlIgnore]
        public abstract bool Revertible { get; set; }
        
        /// <inheritdoc />
        public abstract bool HasChanged(int index);

        /// <inheritdoc />
        public abstract void RevertAll();

        /// <inheritdoc />
        public abstract void Revert(int[] indexes);

        /// <inheritdoc />
        public abstract void Revert(int index);

        /// <inheritdoc />
        public abstract void Commit();
        #endregion

        public abstract int[] GetRevertibleIndexes();

        /// <summary>
        /// Internal, so only types in this assembly can override it; the NumericSeries override
        /// moves every recorded index by the same amount.
        /// </summary>
        internal abstract void ShiftRevertibleIndexes(int length);
    }
}
