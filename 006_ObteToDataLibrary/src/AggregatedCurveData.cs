using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    ///     Represents a collection of aggregated curveData over a period of time
    /// </summary>
    [ComDefaultInterface(typeof(_AggregatedCurveData))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DADF4151-2AA9-4EB1-97BF-8C9127D8C380")]
    [DataContract, Serializable, XmlType("VeldeliaAggregatedCurveData", Namespace = "java:com.lorvidex.data")]
    public class AggregatedCurveData : IEntity<AggregatedCurveData>, IReadOnlyEntity<AggregatedCurveData>, ICloneable<AggregatedCurveData>,
                                       ICopyable<AggregatedCurveData>, IReplicable, IDataProperties, IReadOnlyPermission,
                                       IReadOnlyUri, _AggregatedCurveData
    {
        #region Fields

        NumericVector _Side;
        NumericVector _Volume;
        NumericVector _Price;
        NumericVector _Type;

        object _Tag;

        #endregion

        #region Data Presentation

        /// <summary>
        ///     Converts the aggregatedCurveData data to to a <see cref="DataTable" /> object where the data is stored in a
        ///     <see cref="NumericVector" /> class.
        /// </summary>
        /// <returns>
        ///     DataTable
        /// </returns>
        public DataTable ToDataTable()
        {
            // Size comes from Side alone, so only that many rows are written even when the other
            // vectors are longer.
            var dataTable = new DataTable
                            {
                                TableName = "AggregatedCurveData",
                                MinimumCapacity = Size
                            };
            dataTable.Columns.Add(new DataColumn("Side", typeof(object)));
            dataTable.Columns.Add(new DataColumn("Volume", typeof(double)));
            dataTable.Columns.Add(new DataColumn("Price", typeof(double)));
            dataTable.Columns.Add(new DataColumn("Type", typeof(object)));

            // Volume, Price and Type are read at the same index as Side, so each must hold at
            // least Size elements; HasData checks that all four lengths match.
            for (int n = Size, i = 0; i < n; i++)
                {
                DataRow newRow = dataTable.NewRow();
                // Side and Type are stored as numbers and turned into enum values here, which is
                // why those two columns are typed object rather than double.
                newRow["Side"]          = (AggregatedCurveSideKind) _Side[i].ToInteger();
                newRow["Volume"]        = _Volume[i];
                newRow["Price"]          = _Price[i];
                newRow["Type"]         = (AggregatedCurveOrderType)_Type[i].ToInteger();
                dataTable.Rows.Add(newRow);
                }
            return dataTable;
        }

        /// <summary>
        ///     Converts the item's data to a <see cref="DataSet" /> object where the data is stored in <see cref="NumericVector" />
        ///     class
        ///     and ready for visual presentation.
        /// </summary>
        /// <returns>
        ///     DataSet
        /// </returns>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        public DataSet ToDataSet()
        {
            // The single table is wrapped in a DataSet for callers that bind to sets instead of
            // tables.
            return ToDataTable().AsDataSet();
        }

        #endregion
        #region XmlSerializable

        /// <summary>
        ///     Converts this <see cref="AggregatedCurveData" /> to <see cref="string" /> representation of Xml
        /// </summary>
        /// <returns>
        ///     Object Xml
        /// </returns>
        public string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        ///     Converts an Xml <see cref="string" /> to <see cref="AggregatedCurveData" />
        /// </summary>
        /// <param name="xml">Object Xml</param>
        public void FromXml(string xml)
        {
            // The parsed object is copied into this instance rather than replacing it, so
            // references already held to this object see the new data.
            CopyFrom(BaseGlobals.ConvertFromXml<AggregatedCurveData>(xml));
        }

        #endregion

        #region Json Serializable

        /// <summary>
        ///     Converts this <see cref="AggregatedCurveData" /> to <see cref="string" /> representation of Json
        /// </summary>
        /// <returns>Object Json</returns>
        public string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        ///     Converts a Json <see cref="string" /> to <see cref="AggregatedCurveData" />
        /// </summary>
        /// <param name="json">Object Json</param>
        public void FromJson(string json)
        {
            // As with FromXml, the result is copied in so this instance keeps its identity.
            CopyFrom(BaseGlobals.ConvertFromJson<AggregatedCurveData>(json));
        }

        #endregion

        #region ICloneable + ICopyable

        /// <summary>
        ///     Creates a clone (deep copy) of this object but with a new identifier.
        /// </summary>
        /// <returns>AggregatedCurveData</returns>
        public AggregatedCurveData Clone()
        {
            // A fresh instance is filled through CopyFrom, so the clone shares no vectors or
            // properties with the source.
            var result = new AggregatedCurveData();
            CopyTo(result);
            return result;
        }

        /// <summary>
        ///     Copies an aggregatedCurveData as a snapshot of the aggregatedCurveData.
        /// </summary>
        /// <param name="aggregatedCurveData">AggregatedCurveData to copy from</param>
        public void CopyFrom(AggregatedCurveData aggregatedCurveData)
        {
            // Reset runs first so that a null vector in the source leaves a null here instead of
            // keeping the old value.
            Reset();

            // Each part is cloned, not assigned, so later changes to the source do not show up in
            // this copy. A null argument throws NullReferenceException on the first read.
            if (aggregatedCurveData.Side != null)
                Side = aggregatedCurveData.Side.Clone();

            if (aggregatedCurveData.Volume != null)
                Volume = aggregatedCurveData.Volume.Clone();

            if (aggregatedCurveData.Price != null)
                Price = aggregatedCurveData.Price.Clone();

            if (aggregatedCurveData.Type != null)
                Type = aggregatedCurveData.Type.Clone();

            // Properties always exists through its getter, so this check passes unless the backing
            // field was set to null by assignment.
            if (aggregatedCurveData.Properties != null)
                Properties = aggregatedCurveData.Properties.Clone();
        }

        /// <summary>
        ///     Copies this aggregatedCurveData to a new aggregatedCurveData as a snapshot of the aggregatedCurveData.
        /// </summary>
        /// <param name="aggregatedCurveData">AggregatedCurveData to copy to</param>
        public void CopyTo(AggregatedCurveData aggregatedCurveData)
        {
            // Copying runs in the target's direction, so the target is reset and every value it
            // held before is lost.
            aggregatedCurveData.CopyFrom(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     A data base type
        /// </summary>
        [XmlIgnore]
        public BaseType BaseType => (BaseType)Properties.GetValueAsInteger("BaseType", 120);

        /// <summary>
        ///     Property that determines if item is a raw source item(NORMAL) or a recorded item (SNAPSHOT)
        /// </summary>
        [XmlIgnore]
        public DataResultType ResultType => (DataResultType)Properties.GetValueAsInteger("ResultType");

        /// <summary>
        ///     Get the accessor type of this aggregatedCurveData i.e how the aggregatedCurveData has been accessed either directly i.e. Pull
        ///     or indirectly i.e Push
        /// </summary>
        [XmlIgnore]
        public AccessorType AccessorType => (AccessorType)Properties.GetValueAsInteger("AccessType");

        /// <summary>
        ///     Provides access to an <see cref="Enum" /> representation of the security permissions related to the principal logged
        ///     into the system.
        /// </summary>
        [XmlIgnore]
        public Permission Permission => (Permission)Properties.GetValueAsInteger("Permissions");

        /// <summary>
        ///     Provides access to a <see cref="string" /> representation of the permissions related to the principal logged into the
        ///     system.
        /// </summary>
        [XmlIgnore]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>
        ///     Determines if principal has the given permission where <see cref="Permission" /> is required.
        /// </summary>
        /// <param name="permission">Required principal permission.</param>
        /// <returns>
        ///     True if the principal has the provided permissions otherwise false.
        /// </returns>
        public bool HasPermission(Permission permission)
        {
            // Every requested bit must be set, so asking for several flags means all of them; a
            // request of zero always returns true.
            return (Permission & permission) == permission;
        }

        /// <summary>
        ///     Determines if a security is read only withing the database.
        /// </summary>
        [XmlIgnore]
        public bool ReadOnly => !Permission.HasFlag(Permission.Write);

        /// <summary>
        ///     A unique model URI
        /// </summary>
        [XmlIgnore]
        public string ModelUri => Properties.GetValue("ModelUri", true);

        /// <summary>
        ///     Uri of the aggregatedCurveData alias, if exists
        /// </summary>
        [XmlIgnore]
        public string AliasUri => Properties.GetValue("AliasUri", true);

        /// <summary>
        ///     The name of the model
        /// </summary>
        [XmlIgnore]
        public string ModelName => Properties.GetValue("ModelName", true);

        /// <summary>
        ///     A description of the model
        /// </summary>
        [XmlIgnore]
        public string ModelDescription => Properties.GetValue("ModelDescription", true);

        /// <summary>
        ///     The currency provider
        /// </summary>
        [XmlIgnore]
        public string CurrencyProvider => Properties.GetValue("CurrencyProvider", true);

        /// <summary>
        ///     A unique currency for the given modelUri
        /// </summary>
        [XmlIgnore]
        public string Currency => Properties.GetValue("Currency", true);

        /// <summary>
        ///     A unique unit for the given aggregatedCurveData
        /// </summary>
        [XmlIgnore]
        public string Unit => Properties.GetValue("Unit", true);

        /// <summary>
        ///     Provide the aggregatedCurveData time zone
        /// </summary>
        [XmlIgnore]
        public string TimeZone => Properties.GetTimeZone();

        /// <summary>
        ///     Gets the server time zone
        /// </summary>
        [XmlIgnore]
        public string ServerTimeZone => Properties.GetServerTimeZone();

        /// <summary>
        ///     Get the name of the relative Aggregated Curve as it will be displayed to the user
        /// </summary>
        [XmlIgnore]
        public string DisplayName => Properties.Contains("DisplayName")
                ? Properties.GetValue("DisplayName", true)
                : ModelUri;

        /// <summary>
        ///     A full range of the aggregatedCurveData formatted as a given Uri.
        /// </summary>
        [XmlIgnore]
        string IDataProperties.FullRangeUri => Properties.GetValue("FullRangeUri", true);

        /// <summary>
        ///     A requested range of aggregatedCurveData formatted as a given Uri.
        /// </summary>
        [XmlIgnore]
        string IDataProperties.RequestedRangeUri => Properties.GetValue("RequestedRangeUri", true);

        /// <summary>
        ///     A range of the aggregatedCurveData formatted as a given Uri.
        /// </summary>
        [XmlIgnore]
        string IDataProperties.RangeUri
        {
            // This member always returns null, and values given to its setter are thrown away.
            get => null;
            set
            {
            }
        }

        /// <summary>
        ///     Gets a representation of a range object
        /// </summary>
        [XmlIgnore]
        RangeUri IDataProperties.Range => null;

        /// <summary>
        ///     Returns the Uri of this item.
        /// </summary>
        [XmlIgnore]
        string IReadOnlyUri.Uri => ModelUri;

        /// <summary>
        ///     Meta data about the model categorized by and as a <see cref="DataProperties" />.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties
        {
            // The getter creates an empty set on demand, so reads never return null even after the
            // setter was given null.
            get => _Properties ?? (_Properties = new DataProperties());
            set => _Properties = value;
        }

        /// <summary>
        ///     Aggregated curveData side in numerical value represented as an instance of <see cref="NumericVector" />
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public NumericVector Side
        {
            get => _Side;
            set => _Side = value;
        }

        /// <summary>
        ///     Voulume in numerical value represented as an instance of <see cref="NumericVector" />
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public NumericVector Volume
        {
            get => _Volume;
            set => _Volume = value;
        }

        /// <summary>
        ///     Price in numerical value represented as an instance of <see cref="NumericVector" />
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public NumericVector Price
        {
            get => _Price;
            set => _Price = value;
        }

        /// <summary>
        ///     Aggregated curveData type in numerical value represented as an instance of <see cref="NumericVector" />
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public NumericVector Type
        {
            get => _Type;
            set => _Type = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Gets the size of the series - number of elements in the series
        /// </summary>
        [XmlIgnore]
        public int Size => _Side?.Size ?? 0;

        /// <summary>
        ///     Indicates if the contract does have prices
        /// </summary>
        [XmlIgnore]
        public bool HasPrices => _Price != null && _Price.Size > 0;
        
        /// <summary>
        ///     Indicates if the contract does have volumes
        /// </summary>
        [XmlIgnore]
        public bool HasVolumes => _Volume != null && _Volume.Size > 0;

        /// <summary>
        ///     Indicates if the contract does have order types
        /// </summary>
        [XmlIgnore]
        public bool HasTypes => _Type != null && _Type.Size > 0;
        
        /// <summary>
        ///     Indicates if the contract does have sides
        /// </summary>
        [XmlIgnore]
        public bool HasSides => _Side != null && _Side.Size > 0;

        /// <summary>
        ///     Indicates if this contract does have properties
        /// </summary>
        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        /// <summary>
        ///     Indicates if this contract does have data
        /// </summary>
        [XmlIgnore]
        public bool HasData => HasTypes && 
                               HasSides && HasVolumes && HasPrices &&
                               Type.Size == Price.Size && 
                               Side.Size == Price.Size &&
                               Volume.Size == Price.Size;

        /// <summary>
        ///     Determines if the series are comparable by checking their length
        /// </summary>
        /// <param name="aggregatedCurve">Source aggregated curve</param>
        /// <returns>True if comparable otherwise false</returns>
        public virtual bool IsComparable(AggregatedCurveData aggregatedCurve)
        {
            // Only presence and equal length are checked here; the values themselves are compared
            // in SequenceEquals.
            return aggregatedCurve != null
                && aggregatedCurve.HasData
                && HasData
                && Price.Size == aggregatedCurve.Price.Size;
        }

        /// <summary>
        ///     Determines if the <see cref="AggregatedCurveData" /> is equal, that is, in length and sort of its sides, volumes, types and prices.
        /// </summary>
        /// <param name="aggregatedCurve">Curve to compare</param>
        /// <returns>True if equal otherwise false</returns>
        public virtual bool SequenceEquals(AggregatedCurveData aggregatedCurve)
        {
            // IsComparable runs first and guards the rest, so the vector comparisons never see a
            // null or a length mismatch.
            return IsComparable(aggregatedCurve)
                && Type.SequenceEquals(aggregatedCurve.Type)
                && Side.SequenceEquals(aggregatedCurve.Side)
                && Volume.SequenceEquals(aggregatedCurve.Volume)
                && Price.SequenceEquals(aggregatedCurve.Price);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Property added to allow internal purposes
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        ///     Resets the object
        /// </summary>
        protected internal void Reset()
        {
            // The vectors become null rather than empty, so every Has… check returns false after a
            // reset.
            _Side = null;
            _Volume = null;
            _Price = null;
            _Type = null;

            // A new empty set is used instead of null so property reads still work after a reset.
            _Properties = new DataProperties();
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     Default constructor
        /// </summary>
        public AggregatedCurveData()
        {
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Initialised here as well so a new instance has an empty property set before anything
        /// touches the getter.
        /// </summary>
        DataProperties _Properties = new DataProperties();

        #endregion
    }
}
