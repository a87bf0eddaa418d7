/*
 * Provides factory methods that build the API's data objects, vectors, collections and URIs from
 * plain arguments. COM clients such as VBA create objects only through parameterless constructors,
 * so this lets them get objects that need constructor arguments. Most methods pass their arguments
 * straight to one constructor. A few also set a property after construction, fill in a fixed
 * value, or choose between constructors based on the input. The class keeps no state, so any
 * method can be called at any time and in any order.
 */
using ObteTo.DataLibrary;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Vba
{
    // F5E90602-4ACE-43f3-BDF4-73C275EB409A
    [Guid("F5E90602-4ACE-43f3-BDF4-73C275EB409A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaInstances))]
    public class VbaInstances : _VbaInstances
    {
        #region VbaInstances Members

        #region Data Items

        #region Group

        /// <summary>
        /// Group and GroupInfo take identical arguments, and the description defaults to null.
        /// </summary>
        public Group NewGroup(string code, int typeId,
            string name, string description = null)
            => new Group(code, typeId, name, description);

        public GroupInfo NewGroupInfo(string code, int typeId,
            string name, string description = null)
            => new GroupInfo(code, typeId, name, description);

        #endregion

        #region Catalog

        /// <summary>
        /// The range URI is not a constructor argument here. It is assigned after construction
        /// through the object initializer, so the TenorVersion constructor never sees it, whereas
        /// NewVersion passes the range URI into its constructor.
        /// </summary>
        public TenorVersion NewTenorVersion(string name, string source, string resource,
            string rangeUri, string modifiedBy = null, string modifiedReason = null)
            => new TenorVersion(name, source, resource, modifiedBy, modifiedReason) { RangeUri = rangeUri };

        /// <summary>
        /// CurveVersion takes no range URI, unlike TenorVersion and Version.
        /// </summary>
        public CurveVersion NewCurveVersion(string name, string source, string resource,
            string modifiedBy = null, string modifiedReason = null)
            => new CurveVersion(name, source, resource, modifiedBy, modifiedReason);

        public Tenor NewTenor(string name, int typeId, string currency, string provider, string defaultVersion)
            => new Tenor(name, typeId, currency, provider, defaultVersion);

        /// <summary>
        /// A new curve date starts unarchived and without a default version unless the caller
        /// supplies them.
        /// </summary>
        public CurveDate NewCurveDate(DateTime onDate, bool isArchived = false, string defaultVersion = null)
            => new CurveDate(onDate, isArchived, defaultVersion);

        /// <summary>
        /// The type is qualified as API.Version because the using System directive would otherwise
        /// make Version ambiguous with System.Version.
        /// </summary>
        public API.Version NewVersion(string name, string source, string resource,
            string rangeUri, string modifiedBy = null, string modifiedReason = null)
            => new API.Version(name, source, resource, rangeUri, modifiedBy, modifiedReason);

        #endregion

        #region Models

        /// <summary>
        /// Option, Matrix and Curve share this signature, and the currency, provider and unit all
        /// default to null.
        /// </summary>
        public Option NewOption(string name, int typeId, string currency = null, string provider = null,
            string unit = null) => new Option(name, typeId, currency, provider, unit);

        public Matrix NewMatrix(string name, int typeId, string currency = null, string provider = null,
            string unit = null) => new Matrix(name, typeId, currency, provider, unit);

        public Curve NewCurve(string name, int typeId, string currency = null, string provider = null,
            string unit = null) => new Curve(name, typeId, currency, provider, unit);

        /// <summary>
        /// Profile adds a time zone and a default version to the shared model signature.
        /// </summary>
        public Profile NewProfile(string name, int typeId, string currency = null, string provider = null,
            string unit = null, string timeZone = null, string defaultVersion = null)
            => new Profile(name, typeId, currency, provider, unit, timeZone, defaultVersion);

        /// <summary>
        /// The fourth constructor argument is always 0 and callers cannot set it. The template id
        /// defaults to 0 when omitted.
        /// </summary>
        public Model NewModel(string category, string code, string name,
            int templateId = 0, string defaultProfile = null, string description = null)
            => new Model(category, code, name, 0, templateId, defaultProfile, description);

        /// <summary>
        /// Mirrors NewModel, including the fixed 0 in the fourth position.
        /// </summary>
        public ModelInfo NewModelInfo(string category, string code, string name,
            int templateId = 0, string defaultProfile = null, string description = null)
            => new ModelInfo(category, code, name, 0, templateId, defaultProfile, description);

        #endregion

        #region Templates

        /// <summary>
        /// The size defaults to 0 when the caller does not pass one.
        /// </summary>
        public TemplateProperty NewTemplateProperty(string name, int dataTypeId, int size = 0)
            => new TemplateProperty(name, dataTypeId, size);

        /// <summary>
        /// Builds a TemplateInfo from the same arguments NewTemplate takes and wraps it in a
        /// TemplateView, so the view never holds a full Template.
        /// </summary>
        public TemplateView NewTemplateView(string code, string name, int modelTypeId, string description = null)
            => new TemplateView(new TemplateInfo(code, name, modelTypeId, description));

        public Template NewTemplate(string code, string name, int modelTypeId, string description = null)
            => new Template(code, name, modelTypeId, description);

        #endregion

        #region Administration

        public Unit NewUnit(string code, string name) => new Unit(code, name);

        public IdentityType NewIdentityType(string code, string name, bool isUnique = false)
            => new IdentityType(code, name, isUnique);

        /// <summary>
        /// The type argument is an EventType object, so callers create one first with NewEventType.
        /// </summary>
        public EventStatusType NewEventStatusType(string code, string name, EventType type)
            => new EventStatusType(code, name, type);

        public EventType NewEventType(string code, string name) => new EventType(code, name);

        public ModelType NewModelType(string code, string name, string defaultProfile = null)
            => new ModelType(code, name, defaultProfile);

        public GroupType NewGroupType(string code, string name) => new GroupType(code, name);

        /// <summary>
        /// AccessTypeId is not a constructor argument. It is set through the property right after
        /// construction.
        /// </summary>
        public DataType NewDataType(string code, string name, BaseType baseType, int accessTypeId)
            => new DataType(code, name, baseType) { AccessTypeId = accessTypeId };

        public AccessType NewAccessType(string name, string accessor, string description = null)
            => new AccessType(name, accessor, description);

        /// <summary>
        /// The value is always given as a string, whatever the BaseType says.
        /// </summary>
        public PropertyItem NewPropertyItem(string name, BaseType type, string value)
            => new PropertyItem(name, type, value);

        public DataProperty NewDataProperty(string name, string value)
            => new DataProperty(name, value);

        #endregion

        #endregion

        #region Data Vectors

        #region Dense

        /// <summary>
        /// The arrays are declared ref because VBA passes arrays only by reference. No method here
        /// reassigns the caller's variable; each passes the same array reference on to the
        /// constructor.
        /// </summary>
        public BooleanVector NewBooleanVector(string rangeUri, ref Boolean[] values)
            => new BooleanVector(rangeUri, values);

        public DateVector NewDateVector(string rangeUri, ref DateTime[] values)
            => new DateVector(rangeUri, values);

        public StringVector NewStringVector(string rangeUri, ref String[] values)
            => new StringVector(rangeUri, values);

        public NumericVector NewNumericVector(string rangeUri, ref Double[] values)
            => new NumericVector(rangeUri, values);

        #endregion

        #region Series

        /// <summary>
        /// The series factories mirror the dense vector factories one for one, with the same
        /// arguments, and differ only in the type they build.
        /// </summary>
        public BooleanSeries NewBooleanSeries(string rangeUri, ref Boolean[] values)
            => new BooleanSeries(rangeUri, values);

        public DateSeries NewDateSeries(string rangeUri, ref DateTime[] values)
            => new DateSeries(rangeUri, values);

        public StringSeries NewStringSeries(string rangeUri, ref String[] values)
            => new StringSeries(rangeUri, values);

        public NumericSeries NewNumericSeries(string rangeUri, ref Double[] values)
            => new NumericSeries(rangeUri, values);

        #endregion

        #endregion

        #region Data Items

        /// <summary>
        /// The choice of constructor depends on the content.
        /// </summary>
        public DocumentInfo NewDocument(string filename, string content = null,
            bool compressed = false)
        {
            if (!String.IsNullOrEmpty(content))
            {
                // When content is given, the compressed flag is ignored.
                return new DocumentInfo(filename, content);
            }

            // Null or empty content selects the filename-and-flag constructor. For example,
            // NewDocument("a.txt", "", true) ends up here with compressed set to true.
            return new DocumentInfo(filename, compressed);
        }

        /// <summary>
        /// The status is an EventStatusType object, so callers build one with NewEventStatusType
        /// first.
        /// </summary>
        public Event NewEvent(EventStatusType statusType,
            DateTime startTime, DateTime endTime, string message = null)
            => new Event(statusType, startTime, endTime, message);

        public Identity NewIdentity(string code, int typeId) => new Identity(code, typeId);

        public ServerSetting NewServerSetting(string section, string key, string value = null)
            => new ServerSetting(section, key, value);

        #endregion

        #region Collections

        /// <summary>
        /// These take ref arrays for the same VBA reason as the vector factories.
        /// </summary>
        public StringCollection NewStringCollection(ref String[] value) => new StringCollection(value);

        public Int32Collection NewInt32Collection(ref int[] value) => new Int32Collection(value);

        public DateCollection NewDateCollection(ref DateTime[] value) => new DateCollection(value);

        public DoubleCollection NewDoubleCollection(ref Double[] value) => new DoubleCollection(value);

        #endregion

        #region DataUri

        public TemplateUri NewTemplateUri(string code, string propertyName = null)
            => new TemplateUri(code, propertyName);

        public GroupUri NewGroupUri(string typeCode, string code)
            => new GroupUri(typeCode, code);

        /// <summary>
        /// Both curve factories build a ModelUri, the same type the model factories build. The id
        /// form uses a four-argument constructor, while NewModelUriById uses a three-argument one.
        /// </summary>
        public ModelUri NewCurveUriById(int id, string curve = null,
            string dateOrTenor = null, string version = null)
            => new ModelUri(id, curve, dateOrTenor, version);

        /// <summary>
        /// Identifies the model by category and code instead of id, passing five arguments in
        /// total.
        /// </summary>
        public ModelUri NewCurveUri(string category, string code, string curve = null,
            string dateOrTenor = null, string version = null)
            => new ModelUri(category, code, curve, dateOrTenor, version);

        /// <summary>
        /// Passes the profile where the curve forms pass a curve and a date or tenor, which selects
        /// the shorter ModelUri constructor.
        /// </summary>
        public ModelUri NewModelUriById(int id, string profile = null, string version = null)
            => new ModelUri(id, profile, version);

        public ModelUri NewModelUri(string category, string code,
            string profile = null, string version = null)
            => new ModelUri(category, code, profile, version);

        /// <summary>
        /// RangeUri has three factories here: one parses a URI string of the given kind, one builds
        /// a series range from frequency, scale and range methods, and one builds a vector range
        /// from indices.
        /// </summary>
        public RangeUri NewRangeUri(string uri, RangeKind kind)
            => new RangeUri(uri, kind);

        public RangeUri NewSeriesRangeUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range)
            => new RangeUri(frequency, scale, range);

        /// <summary>
        /// The step defaults to 0 when omitted.
        /// </summary>
        public RangeUri NewVectorRangeUri(int start, int end, int step = 0)
            => new RangeUri(start, end, step);

        public ServerUri NewServerUri(string uri) => new ServerUri(uri);

        #endregion

        #endregion
    }
}
