/*
 * Declares the member contracts that COM callers see for the audit-log, calendar-type,
 * contract-data, currency-conversion and curve types, plus IGcbAPI, which adds one GcbActions
 * property on top of IGdmBaseAPI. Single-item interfaces share one pattern: XML and JSON
 * round-tripping, Clone, and CopyFrom/CopyTo between existing instances of the same class. The
 * plural interfaces repeat one list-style shape over their element type: Sort, Find, Add, Insert,
 * GetRange, Swap, Reverse, indexer, non-generic enumeration and Count. Every underscore-prefixed
 * interface carries a fixed Guid and is hidden from editor member lists, while IGcbAPI is marked
 * ComVisible(false) and so stays out of COM.
 */
namespace ObteTo.Gcb.API
{

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

/// <summary>
/// API
/// </summary>
[ComVisible(false)]
public interface IGcbAPI : IGdmBaseAPI
{
    /// <summary>
    /// Only member IGcbAPI adds to its base interface; everything else comes from IGdmBaseAPI.
    /// </summary>
    GcbActions API { get; }
}

/// <summary>
/// The Guid fixes this interface's COM identity, so changing it or reordering members breaks COM
/// clients already bound to it. CLSCompliant(false) is needed because identifiers beginning with an
/// underscore are not CLS-compliant, and EditorBrowsable(Never) keeps the interface out of
/// IntelliSense.
/// </summary>
[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("41924E89-0F48-43AC-AC93-8BBFFBBC7752")]
public interface _AuditLog
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    /// <summary>
    /// Clone returns a new AuditLog, while CopyFrom and CopyTo move values between two instances
    /// that already exist.
    /// </summary>
    AuditLog Clone();
    void CopyFrom(AuditLog log);
    void CopyTo(AuditLog log);

    string Company { get; set; }
    string Uri { get; set; }
    string User { get; set; }
    string Entity { get; set; }
    string Node { get; set; }
    string Cluster { get; set; }
    DateTime AuditDate { get; set; }
    DateTime OnDate { get; set; }
    string OnDateAsString { get; set; }
    string Message { get; set; }
    /// <summary>
    /// Action and Level are strongly typed enums here, unlike the filter interface, which takes
    /// both as strings.
    /// </summary>
    AuditAction Action { get; set; }
    AuditLevel Level { get; set; }
    long Elapsed { get; set; }
    object Tag { get; set; }
}


[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("B572F5BA-A417-4317-9A6B-C1B9651B1E89")]
public interface _AuditLogFilter
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    AuditLogFilter Clone();
    void CopyFrom(AuditLogFilter filter);
    void CopyTo(AuditLogFilter filter);

    string Company { get; set; }
    string Uri { get; set; }
    string User { get; set; }
    string Entity { get; set; }
    /// <summary>
    /// Level and Action are plain strings in the filter, not the AuditLevel and AuditAction enums
    /// used on AuditLog itself.
    /// </summary>
    string Level { get; set; }
    string Action { get; set; }
    /// <summary>
    /// ModifiedFrom and ModifiedTo are separate settable DateTime values; nothing in the interface
    /// requires From to precede To.
    /// </summary>
    DateTime ModifiedFrom { get; set; }
    DateTime ModifiedTo { get; set; }
    DateTime OnDate { get; set; }
    string OnDateAsString { get; set; }
    object Tag { get; set; }
}

[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("AD413208-4AF9-49A2-A583-620D5A3543E9")]
public interface _AuditLogs
{
    /// <summary>
    /// default(SortByMethod) is the enum member whose value is zero; optional-parameter defaults
    /// are compiled into each caller, so changing one here needs callers rebuilt.
    /// </summary>
    void Sort(SortByMethod sortBy = default(SortByMethod));

    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    AuditLog[] ToArray();
    /// <summary>
    /// The array is passed by ref, so the implementation is allowed to replace the caller's array
    /// reference and not only read it.
    /// </summary>
    void FromArray(ref AuditLog[] logs);

    AuditLogs Clone();
    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase to true; like Sort's default, these values
    /// are fixed in callers at compile time.
    /// </summary>
    AuditLog Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    void Add(AuditLog log);
    void AddRange(AuditLogs logs);

    void Insert(int index, AuditLog log);
    void InsertRange(int index, AuditLogs logs);

    AuditLogs GetRange(int index, int count);
    /// <summary>
    /// Swap is the only reordering member that reports an outcome, through its bool result.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();
    void ReverseRange(int index, int count);

    AuditLog this[int index] { get; set; }
    int IndexOf(AuditLog log);

    void Remove(AuditLog log);
    bool Contains(AuditLog log);

    void Clear();
    void RemoveAt(int index);

    /// <summary>
    /// Enumeration is non-generic, so a foreach with a typed loop variable casts each object
    /// element explicitly and throws if an element has another type.
    /// </summary>
    System.Collections.IEnumerator GetEnumerator();

    int Count { get; }

    /// <summary>
    /// Redeclaring the object members with new places them on the interface itself, so a caller
    /// holding only this interface, such as a COM client, can call them.
    /// </summary>
    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
}


[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("1B1CB4BE-39B1-4C00-A2F9-183392B9774F")]
public interface _CalendarType
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    CalendarType Clone();
    void CopyFrom(CalendarType type);
    void CopyTo(CalendarType type);

    /// <summary>
    /// Id is read-only through this interface, as are Uri and DisplayName further down; only the
    /// remaining properties can be set by callers.
    /// </summary>
    int Id { get; }

    string Code { get; set; }
    string Name { get; set; }
    bool IsSystem { get; set; }
    int BaseTypeId { get; set; }
    string Algorithm { get; set; }
    string Description { get; set; }
    /// <summary>
    /// BaseType and BaseTypeId are independent settable members here; the interface itself does not
    /// keep them in step.
    /// </summary>
    CalendarBaseType BaseType { get; set; }
    string Uri { get; }
    object Tag { get; set; }
    string DisplayName { get; }
}

[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("C5B30A36-CF49-4904-90B9-16572FAC6672")]
public interface _CalendarTypes
{
    void Sort(SortByMethod sortBy = default(SortByMethod));

    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    CalendarType[] ToArray();
    void FromArray(ref CalendarType[] types);

    CalendarTypes Clone();
    CalendarType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    void Add(CalendarType type);
    void AddRange(CalendarTypes types);

    void Insert(int index, CalendarType type);
    void InsertRange(int index, CalendarTypes types);

    CalendarTypes GetRange(int index, int count);
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();
    void ReverseRange(int index, int count);

    CalendarType this[int index] { get; set; }
    int IndexOf(CalendarType type);

    void Remove(CalendarType type);
    bool Contains(CalendarType type);

    void Clear();
    void RemoveAt(int index);

    System.Collections.IEnumerator GetEnumerator();

    int Count { get; }

    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
}

[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("8B720453-DC86-45CE-A3D1-31B9CC206B8B")]
public interface _ContractData
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    ContractData Clone();
    void CopyFrom(ContractData contract);
    void CopyTo(ContractData contract);

    /// <summary>
    /// Code, Index, OnDate, ProductCode, Profile and SourceIdentity recur unchanged in
    /// ContractDataInfo and ContractDataSeries.
    /// </summary>
    string Code { get; set; }
    long Index { get; set; }

    DateTime OnDate { get; set; }

    string ProductCode { get; set; }
    string Profile { get; set; }
    string SourceIdentity { get; set; }

    /// <summary>
    /// Values holds PeriodCodeValues; HasValues is read-only, so callers test for data through it
    /// instead of setting it.
    /// </summary>
    PeriodCodeValues Values { get; set; }
    bool HasValues { get; }
    object Tag { get; set; }

    new string ToString();
}


[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("630BAFE2-C682-41AC-B8E9-7A2641403A71")]
public interface _ContractDataInfo
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    ContractDataInfo Clone();
    void CopyFrom(ContractDataInfo contract);
    void CopyTo(ContractDataInfo contract);

    string Code { get; set; }
    long Index { get; set; }

    DateTime OnDate { get; set; }

    string ProductCode { get; set; }
    string Profile { get; set; }
    string SourceIdentity { get; set; }
    object Tag { get; set; }

    new string ToString();


    #region Properties

    /// <summary>
    /// Company appears only on ContractDataInfo, not on ContractData or ContractDataSeries.
    /// </summary>
    string Company { get; set; }
    #endregion


}


[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("C15354B7-BAAD-42D4-BB5B-CE9817F0AC1E")]
public interface _ContractDataInfos
{
    void Sort(SortByMethod sortBy = default(SortByMethod));

    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    ContractDataInfo[] ToArray();
    void FromArray(ref ContractDataInfo[] items);

    ContractDataInfos Clone();
    ContractDataInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    void Add(ContractDataInfo contract);
    void AddRange(ContractDataInfos contracts);

    void Insert(int index, ContractDataInfo contract);
    void InsertRange(int index, ContractDataInfos contracts);

    ContractDataInfos GetRange(int index, int count);
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();
    void ReverseRange(int index, int count);

    ContractDataInfo this[int index] { get; set; }
    int IndexOf(ContractDataInfo contract);

    void Remove(ContractDataInfo contract);
    bool Contains(ContractDataInfo contract);

    void Clear();
    void RemoveAt(int index);

    System.Collections.IEnumerator GetEnumerator();

    int Count { get; }

    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
}


/// <summary>
/// Carries the same identifying fields as ContractData but stores values as a plain double array
/// anchored by Start, Calendar and TimeZone, plus Currency and Units.
/// </summary>
[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("D08D2DC1-5FED-458C-A507-C6F65821FB39")]
public interface _ContractDataSeries
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    ContractDataSeries Clone();
    void CopyFrom(ContractDataSeries series);
    void CopyTo(ContractDataSeries series);

    string Calendar { get; set; }
    string TimeZone { get; set; }

    DateTime Start { get; set; }

    /// <summary>
    /// The setter takes an array reference, so the caller and the object can end up sharing one
    /// double array.
    /// </summary>
    double[] Values { get; set; }
    bool HasValues { get; }
    object Tag { get; set; }

    new string ToString();

    string Currency { get; set; }
    string Units { get; set; }

    string Code { get; set; }

    long Index { get; set; }

    DateTime OnDate { get; set; }

    string ProductCode { get; set; }
    string Profile { get; set; }
    string SourceIdentity { get; set; }
}



[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("C6992BE4-4867-4F6D-A89A-F615302019ED")]
public interface _ContractDatas
{
    void Sort(SortByMethod sortBy = default(SortByMethod));

    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    ContractData[] ToArray();
    void FromArray(ref ContractData[] items);

    ContractDatas Clone();
    ContractData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    void Add(ContractData contract);
    void AddRange(ContractDatas contracts);

    void Insert(int index, ContractData contract);
    void InsertRange(int index, ContractDatas contracts);

    ContractDatas GetRange(int index, int count);
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();
    void ReverseRange(int index, int count);

    ContractData this[int index] { get; set; }
    int IndexOf(ContractData contract);

    void Remove(ContractData contract);
    bool Contains(ContractData contract);

    void Clear();
    void RemoveAt(int index);

    System.Collections.IEnumerator GetEnumerator();

    int Count { get; }

    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
}



/// <summary>
/// Holds a single setting besides Tag: the DateMatch preference.
/// </summary>
[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("ABFF3048-DD34-4D25-A81E-9DE39E9250E3")]
public interface _CurrencyConversionOptions
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    CurrencyConversionOptions Clone();
    void CopyFrom(CurrencyConversionOptions info);
    void CopyTo(CurrencyConversionOptions info);

    /// <summary>
    /// The property shares its name with its enum type, which C# allows; inside implementing code,
    /// DateMatch.Spot still resolves to the enum member.
    /// </summary>
    DateMatch DateMatch { get; set; }
    object Tag { get; set; }
}


[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), Guid("45020DFB-DEEC-4781-B340-3D957E12F64E")]
public interface _Curve
{
    string ToXml();
    void FromXml(string xml);

    string ToJson();
    void FromJson(string json);

    Curve Clone();
    void CopyFrom(Curve curve);
    void CopyTo(Curve curve);

    /// <summary>
    /// Each optional part (CurveSeries, ForwardCurve, Version, Properties) is paired with a
    /// read-only Has flag for testing presence.
    /// </summary>
    CurveSeries CurveSeries { get; set; }
    bool HasCurveSeries { get; }

    ForwardCurve ForwardCurve { get; set; }
    bool HasForwardCurve { get; }

    VersionInformation Version { get; set; }
    bool HasVersion { get; }

    CurveProperties Properties { get; set; }
    bool HasProperties { get; }

    string Code { get; set; }
    string Name { get; set; }
    string Uri { get; set; }
    string Category { get; set; }
    string Description { get; set; }
    string Profile { get; set; }
    string Currency { get; set; }
    string Units { get; set; }
    bool Approved { get; set; }
    bool Locked { get; set; }
    DateTime OnDate { get; set; }
    /// <summary>
    /// BuildTime is a string, while OnDate is a DateTime.
    /// </summary>
    string BuildTime { get; set; }
    CurveStatus Status { get; set; }
    object Tag { get; set; }

    /// <summary>
    /// ProcessLog and Exception are strings, each with a read-only Has flag; Exception holds text,
    /// not an exception object.
    /// </summary>
    string ProcessLog { get; set; }
    bool HasProcessLog { get; }

    string Exception { get; set; }
    bool HasException { get; }
}

}
