/*
 * Declares the factory contract through which VBA code creates Gdm objects: metadata records,
 * typed vectors and series, primitive collections and URI values, each returned as a new instance
 * of the matching API type. Callers pass plain strings, integer type ids, dates and arrays.
 * Optional parameters with defaults let VBA omit trailing arguments. The fixed Guid gives the
 * interface a stable COM identity, so reordering or changing members alters the layout that
 * existing early-bound clients depend on.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaInstance interface definition.
	/// </summary>
	[Guid("FD224A4C-252C-4D53-9849-9125BD76ECBA")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaInstances
	{
        // -------------------------------------------------
        // Metadata constructor
        // -------------------------------------------------
        Group NewGroup(string code, int typeId, string name, string description = null);
		/// <summary>
		/// Takes the same arguments as NewGroup and differs only in the type it returns.
		/// </summary>
		GroupInfo NewGroupInfo(string code, int typeId, string name, string description = null);
		TenorVersion NewTenorVersion(string name, string source, string resource, string rangeUri, string modifiedBy = null, string modifiedReason = null);
		/// <summary>
		/// Unlike NewTenorVersion and NewVersion, a curve version takes no rangeUri argument.
		/// </summary>
		CurveVersion NewCurveVersion(string name, string source, string resource, string modifiedBy = null, string modifiedReason = null);
		Tenor NewTenor(string name, int typeId, string currency, string provider, string defaultVersion);
		CurveDate NewCurveDate(DateTime onDate, bool isArchived = false, string defaultVersion = null);
        /// <summary>
        /// The return type is fully qualified because the imported System namespace also has a
        /// Version type, so the bare name would be ambiguous.
        /// </summary>
        ObteTo.Gdm.API.Version NewVersion(string name, string source, string resource, string rangeUri, string modifiedBy = null, string modifiedReason = null);
        /// <summary>
        /// Option, Matrix and Curve share one signature, so only name and typeId are required;
        /// currency, provider and unit default to null.
        /// </summary>
        Option NewOption(string name, int typeId, string currency = null, string provider = null, string unit = null);
        Matrix NewMatrix(string name, int typeId, string currency = null, string provider = null, string unit = null);
        Curve NewCurve(string name, int typeId, string currency = null, string provider = null, string unit = null);
        /// <summary>
        /// Extends the shared Option/Matrix/Curve parameter list with timeZone and defaultVersion,
        /// both defaulting to null.
        /// </summary>
        Profile NewProfile(string name, int typeId, string currency = null, string provider = null, string unit = null, string timeZone = null, string defaultVersion = null);
        /// <summary>
        /// A templateId of 0 is the value used when the caller omits it.
        /// </summary>
        Model NewModel(string category, string code, string name, int templateId = 0, string defaultProfile = null, string description = null);
        ModelInfo NewModelInfo(string category, string code, string name, int templateId = 0, string defaultProfile = null, string description = null);
        TemplateProperty NewTemplateProperty(string name, int dataTypeId, int size = 0);
        TemplateView NewTemplateView(string code, string name, int modelTypeId, string description = null);
        Template NewTemplate(string code, string name, int modelTypeId, string description = null);
        Unit NewUnit(string code, string name);
        IdentityType NewIdentityType(string code, string name, bool isUnique = false);
        /// <summary>
        /// Takes an EventType object rather than an integer type id, so callers build or fetch the
        /// event type first.
        /// </summary>
        EventStatusType NewEventStatusType(string code, string name, EventType type);
		EventType NewEventType(string code, string name);
		ModelType NewModelType(string code, string name, string defaultProfile = null);
		GroupType NewGroupType(string code, string name);
		DataType NewDataType(string code, string name, BaseType baseType, int accessTypeId);
        AccessType NewAccessType(string name, string accessor, string description = null);
        PropertyItem NewPropertyItem(string name, BaseType type, string value);
        DataProperty NewDataProperty(string name, string value);
        /// <summary>
        /// The arrays are passed by ref because VBA can only hand arrays across COM by reference;
        /// the same holds for every vector, series and collection factory below.
        /// </summary>
        BooleanVector NewBooleanVector(string rangeUri, ref bool[] values);
        DateVector NewDateVector(string rangeUri, ref DateTime[] values);
        StringVector NewStringVector(string rangeUri, ref string[] values);
        NumericVector NewNumericVector(string rangeUri, ref double[] values);
        BooleanSeries NewBooleanSeries(string rangeUri, ref bool[] values);
        DateSeries NewDateSeries(string rangeUri, ref DateTime[] values);
        StringSeries NewStringSeries(string rangeUri, ref string[] values);
        NumericSeries NewNumericSeries(string rangeUri, ref double[] values);
        /// <summary>
        /// Only filename is required; content defaults to null and compressed to false.
        /// </summary>
        DocumentInfo NewDocument(string filename, string content = null, bool compressed = false);
		Event NewEvent(EventStatusType statusType, DateTime startTime, DateTime endTime, string message = null);
		Identity NewIdentity(string code, int typeId);
		ServerSetting NewServerSetting(string section, string key, string value = null);
        StringCollection NewStringCollection(ref string[] value);
        Int32Collection NewInt32Collection(ref int[] value);
        DateCollection NewDateCollection(ref DateTime[] value);
        DoubleCollection NewDoubleCollection(ref double[] value);

		// -------------------------------------------------
		// Uri constructor
		// -------------------------------------------------
		TemplateUri NewTemplateUri(string code, string propertyName = null);
		GroupUri NewGroupUri(string typeCode, string code);
		/// <summary>
		/// Addresses the model by numeric id, while NewCurveUri addresses it by category and code;
		/// both return ModelUri.
		/// </summary>
		ModelUri NewCurveUriById(int id, string curve = null, string dateOrTenor = null, string version = null);
		ModelUri NewCurveUri(string category, string code, string curve = null, string dateOrTenor = null, string version = null);
		ModelUri NewModelUriById(int id, string profile = null, string version = null);
		ModelUri NewModelUri(string category, string code, string profile = null, string version = null);
		/// <summary>
		/// Parses an existing URI string as the given kind; the two methods below build one from
		/// its parts instead.
		/// </summary>
		RangeUri NewRangeUri(string uri, RangeKind kind);
		RangeUri NewSeriesRangeUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range);
		/// <summary>
		/// A step of 0 is the value used when the caller omits it.
		/// </summary>
		RangeUri NewVectorRangeUri(int start, int end, int step = 0);
		ServerUri NewServerUri(string uri);
	}
}
