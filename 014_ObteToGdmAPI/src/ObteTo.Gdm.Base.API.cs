/*
 * Declares member lists for formula data objects, their typed collections, license and
 * notification records, and three server-action interfaces, without any implementation. The five
 * collection interfaces share one shape: XML and JSON round-trips, array round-trips, cloning, a
 * Find driven by a FindByMethod, and editing by index and count. _LicenseActions and
 * _NotificationActions each repeat a subset of _GdmBaseActions with identical signatures, so one
 * class can implement all three with a single set of public members. Every interface carries a
 * fixed Guid and is hidden from editor completion.
 */
namespace ObteTo.Gdm.API {
    /// <summary>
    /// The Guid fixes the identifier COM interop uses for this interface. Early-bound COM clients
    /// also depend on member order, so reordering or inserting members breaks existing callers just
    /// as changing the Guid does.
    /// </summary>
    [System.Runtime.InteropServices.Guid("C2E2D278-1238-4090-9CAD-6A7F2B9E4880")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaBranches {
        /// <summary>
        /// The default argument default(SortByMethod) is compiled into each call site that calls
        /// through this interface. A different default on the implementing class is ignored for
        /// such calls, so the two must be changed together.
        /// </summary>
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = default(ObteTo.Gdm.Base.SortByMethod));
        string ToXml();
        /// <summary>
        /// FromXml takes the string form that ToXml produces. ToJson and FromJson give the same
        /// round-trip in JSON.
        /// </summary>
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaBranch[] ToArray();
        /// <summary>
        /// The array is passed by ref, so the caller must supply an assignable variable, and the
        /// implementation is allowed to replace that variable's array. Re-read the variable after
        /// the call instead of keeping an earlier reference.
        /// </summary>
        void FromArray(ref ObteTo.Gdm.API.FormulaBranch[] branches);
        ObteTo.Gdm.API.FormulaBranches Clone();
        /// <summary>
        /// The default excludeId is Int32.MinValue, the lowest int, and ignoreCase defaults to
        /// true, so a bare Find(expression, findBy) passes true. Because expression is typed
        /// object, the compiler checks nothing about it against the chosen findBy.
        /// </summary>
        ObteTo.Gdm.API.FormulaBranch Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        /// <summary>
        /// Returns an Int32Collection, the same type that the bulk delete and map calls on
        /// _GdmBaseActions accept.
        /// </summary>
        ObteTo.Gdm.Base.Int32Collection GetIds();
        void Add(ObteTo.Gdm.API.FormulaBranch branch);
        void AddRange(ObteTo.Gdm.API.FormulaBranches branches);
        void Insert(int index, ObteTo.Gdm.API.FormulaBranch branch);
        void InsertRange(int index, ObteTo.Gdm.API.FormulaBranches branches);
        /// <summary>
        /// GetRange, RemoveRange and ReverseRange each take a start index and a count, matching
        /// InsertRange's index parameter.
        /// </summary>
        ObteTo.Gdm.API.FormulaBranches GetRange(int index, int count);
        /// <summary>
        /// Unlike the other editing methods, which return void, Swap reports its outcome as a bool.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer has a setter, so an item can be replaced in place by position as well as
        /// through Insert and RemoveAt.
        /// </summary>
        ObteTo.Gdm.API.FormulaBranch this[int index] { get; set; }
        int IndexOf(ObteTo.Gdm.API.FormulaBranch branch);
        void Remove(ObteTo.Gdm.API.FormulaBranch branch);
        bool Contains(ObteTo.Gdm.API.FormulaBranch branch);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// GetEnumerator returns the non-generic IEnumerator, so foreach over this interface type
        /// yields object. A typed loop variable becomes an explicit cast per item, which throws
        /// InvalidCastException on a mismatched element.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        /// <summary>
        /// ToString, GetHashCode and Equals are listed so that callers holding only this interface,
        /// including COM clients, can reach them. An implementing class satisfies them with the
        /// public members it inherits or overrides from object.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// A single formula's descriptive record: id, name, category, description, uri and permission.
    /// </summary>
    [System.Runtime.InteropServices.Guid("51EC9443-7469-4BA5-B631-07F7CAEFE946")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaInfo {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaInfo Clone();
        /// <summary>
        /// CopyFrom and CopyTo move values between two existing instances in opposite directions,
        /// while Clone returns a new instance. Use the copy methods when the target object must
        /// stay the same reference, such as an element already held in a collection.
        /// </summary>
        void CopyFrom(ObteTo.Gdm.API.FormulaInfo info);
        void CopyTo(ObteTo.Gdm.API.FormulaInfo info);
        int Id { get; set; }
        string Name { get; set; }
        string Category { get; set; }
        string Description { get; set; }
        string Uri { get; set; }
        /// <summary>
        /// Permission has a setter here but is read-only on _NotificationAlert. PermissionText is a
        /// read-only companion, and HasPermission takes a Permission argument.
        /// </summary>
        ObteTo.Gdm.Base.Permission Permission { get; set; }
        string PermissionText { get; }
        /// <summary>
        /// Tag is an untyped object slot that appears on each single-item data interface declared
        /// here; nothing in these declarations constrains what it holds.
        /// </summary>
        object Tag { get; set; }
        bool HasPermission(ObteTo.Gdm.Base.Permission permission);
        string ToString();
    }

    /// <summary>
    /// Collection of FormulaInfo with exactly the member set of _FormulaBranches, differing only in
    /// element and collection types. GetAllFormulaInfos on _GdmBaseActions returns the concrete
    /// FormulaInfos type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("7C352D4E-0964-499B-B8E4-FE7F66CC8656")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaInfos {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = default(ObteTo.Gdm.Base.SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaInfo[] ToArray();
        void FromArray(ref ObteTo.Gdm.API.FormulaInfo[] infos);
        ObteTo.Gdm.API.FormulaInfos Clone();
        ObteTo.Gdm.API.FormulaInfo Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        ObteTo.Gdm.Base.Int32Collection GetIds();
        void Add(ObteTo.Gdm.API.FormulaInfo info);
        void AddRange(ObteTo.Gdm.API.FormulaInfos infos);
        void Insert(int index, ObteTo.Gdm.API.FormulaInfo info);
        void InsertRange(int index, ObteTo.Gdm.API.FormulaInfos infos);
        ObteTo.Gdm.API.FormulaInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ObteTo.Gdm.API.FormulaInfo this[int index] { get; set; }
        int IndexOf(ObteTo.Gdm.API.FormulaInfo info);
        void Remove(ObteTo.Gdm.API.FormulaInfo info);
        bool Contains(ObteTo.Gdm.API.FormulaInfo info);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// One named parameter held as a string Value, alongside DefaultValue, DisplayName and
    /// Description strings, plus typed views of that value.
    /// </summary>
    [System.Runtime.InteropServices.Guid("6F906A9C-7384-4D0B-B8AF-CE0C2D3D2FEC")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaParameter {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaParameter Clone();
        void CopyFrom(ObteTo.Gdm.API.FormulaParameter parameter);
        void CopyTo(ObteTo.Gdm.API.FormulaParameter parameter);
        string Name { get; set; }
        string Value { get; set; }
        string DefaultValue { get; set; }
        string DisplayName { get; set; }
        string Description { get; set; }
        object Tag { get; set; }
        double ValueAsDouble { get; set; }
        int ValueAsInteger { get; set; }
        bool ValueAsBoolean { get; set; }
        System.DateTime ValueAsDateTime { get; set; }
        void Reset();
        /// <summary>
        /// Each FormatX takes an optional style string whose default is compiled into callers of
        /// this interface. FormatValue chooses the target type at run time through a BaseType
        /// argument instead of by method name.
        /// </summary>
        string FormatBoolean(string style = "");
        string FormatInteger(string style = "");
        string FormatDouble(string style = "");
        string FormatDateTime(string style = "");
        string FormatValue(ObteTo.Gdm.Base.BaseType type, string style = "");
        bool IsEmpty();
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        System.DateTime ToDateTime();
    }

    /// <summary>
    /// Collection of FormulaParameter that has no GetIds, unlike the other four collections.
    /// Instead it offers by-name reads and writes in string and typed forms.
    /// </summary>
    [System.Runtime.InteropServices.Guid("E37AA8D7-9B7E-47FF-A103-999635D1E54F")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaParameters {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = default(ObteTo.Gdm.Base.SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaParameter[] ToArray();
        void FromArray(ref ObteTo.Gdm.API.FormulaParameter[] parameters);
        ObteTo.Gdm.API.FormulaParameters Clone();
        ObteTo.Gdm.API.FormulaParameter Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        /// <summary>
        /// Only GetValue has an ignoreCase parameter, defaulting to true. The four typed getters
        /// take just the name, so callers cannot choose case handling for them through this
        /// interface.
        /// </summary>
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        System.DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        string GetValue(string name, bool ignoreCase = true);
        /// <summary>
        /// Each SetValue variant returns a FormulaParameter rather than void, so the caller gets a
        /// parameter object back in the same call, for example to read one of its typed views.
        /// </summary>
        ObteTo.Gdm.API.FormulaParameter SetValue(string name, string value);
        ObteTo.Gdm.API.FormulaParameter SetValueAsDateTime(string name, System.DateTime value);
        ObteTo.Gdm.API.FormulaParameter SetValueAsInteger(string name, int value);
        ObteTo.Gdm.API.FormulaParameter SetValueAsDouble(string name, double value);
        ObteTo.Gdm.API.FormulaParameter SetValueAsBoolean(string name, bool value);
        
        void Add(ObteTo.Gdm.API.FormulaParameter parameter);
        void AddRange(ObteTo.Gdm.API.FormulaParameters parameters);
        void Insert(int index, ObteTo.Gdm.API.FormulaParameter parameter);
        void InsertRange(int index, ObteTo.Gdm.API.FormulaParameters parameters);
        ObteTo.Gdm.API.FormulaParameters GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ObteTo.Gdm.API.FormulaParameter this[int index] { get; set; }
        int IndexOf(ObteTo.Gdm.API.FormulaParameter parameter);
        void Remove(ObteTo.Gdm.API.FormulaParameter parameter);
        bool Contains(ObteTo.Gdm.API.FormulaParameter parameter);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// A formula address with Name, Branch and Version string parts, read-only HasBranch and
    /// HasVersion flags, and a keyed set of string parameters that can also be read and written as
    /// double, int, DateTime or bool.
    /// </summary>
    [System.Runtime.InteropServices.Guid("5FBE14F5-F85F-4BAB-A29B-1E5DB52A361D")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaUri {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaUri Clone();
        void CopyFrom(ObteTo.Gdm.API.FormulaUri uri);
        void CopyTo(ObteTo.Gdm.API.FormulaUri uri);
        string Name { get; set; }
        string Branch { get; set; }
        bool HasBranch { get; }
        string Version { get; set; }
        bool HasVersion { get; }
        bool IsValid { get; }
        /// <summary>
        /// The address is reachable both through the read-write Uri property and through the GetUri
        /// and SetUri methods. IsValid is a read-only flag, while Validate returns void.
        /// </summary>
        string Uri { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// IsReadOnly has no setter in this interface, so callers cannot change it through this
        /// interface.
        /// </summary>
        bool IsReadOnly { get; }
        bool HasParameters();
        bool HasParameter(string key);
        string GetParameter(string key);
        double GetParameterAsDouble(string key);
        int GetParameterAsInteger(string key);
        System.DateTime GetParameterAsDateTime(string key);
        bool GetParameterAsBoolean(string key);
        void SetParameter(string key, string value);
        void SetParameterAsDateTime(string key, System.DateTime value);
        void SetParameterAsInteger(string key, int value);
        void SetParameterAsDouble(string key, double value);
        void SetParameterAsBoolean(string key, bool value);
        /// <summary>
        /// GetParameters returns the whole parameter set as one string and SetParameters takes one
        /// string back. GetParameter and SetParameter give per-key access by string key.
        /// </summary>
        string GetParameters();
        void ClearParameters();
        void RemoveParameter(string key);
        /// <summary>
        /// GetParameterKeys and GetParameterValues return two separate sequences. Nothing in these
        /// declarations guarantees they enumerate in matching order, so do not pair them by
        /// position without checking the implementation.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> GetParameterKeys();
        System.Collections.Generic.IEnumerable<string> GetParameterValues();
        bool IsLike(string pattern);
        string GetUri();
        void SetUri(string uri);
        void Validate();
        void Reset();
        void SetParameters(string parameters);
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// A stored version: int Id and BranchId, a string Uuid, modification date, author and reason,
    /// an int Version and the Content text. GetParameters returns a FormulaParameters collection
    /// for it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("C6529E99-B8BF-4A6F-AE88-E974772702A8")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaVersion {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaVersion Clone();
        void CopyFrom(ObteTo.Gdm.API.FormulaVersion version);
        void CopyTo(ObteTo.Gdm.API.FormulaVersion version);
        int Id { get; set; }
        int BranchId { get; set; }
        string Uuid { get; set; }
        System.DateTime ModifiedDate { get; set; }
        string ModifiedBy { get; set; }
        string ModifiedReason { get; set; }
        /// <summary>
        /// Version is an int here but a string on _FormulaUri, so moving a version number between
        /// the two needs an explicit conversion.
        /// </summary>
        int Version { get; set; }
        string Content { get; set; }
        object Tag { get; set; }
        string ToString();
        ObteTo.Gdm.API.FormulaParameters GetParameters();
    }

    /// <summary>
    /// Same collection shape as _FormulaBranches, with FormulaVersion items. _GdmBaseActions
    /// returns the concrete type from GetFormulaVersionInfos for one uri and from
    /// GetFormulaVersions for a StringCollection of uris.
    /// </summary>
    [System.Runtime.InteropServices.Guid("FFD5610B-30ED-4319-B95D-19EA59992A4F")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _FormulaVersions {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = default(ObteTo.Gdm.Base.SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.FormulaVersion[] ToArray();
        void FromArray(ref ObteTo.Gdm.API.FormulaVersion[] versions);
        ObteTo.Gdm.API.FormulaVersions Clone();
        ObteTo.Gdm.API.FormulaVersion Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        ObteTo.Gdm.Base.Int32Collection GetIds();
        void Add(ObteTo.Gdm.API.FormulaVersion version);
        void AddRange(ObteTo.Gdm.API.FormulaVersions versions);
        void Insert(int index, ObteTo.Gdm.API.FormulaVersion version);
        void InsertRange(int index, ObteTo.Gdm.API.FormulaVersions versions);
        ObteTo.Gdm.API.FormulaVersions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ObteTo.Gdm.API.FormulaVersion this[int index] { get; set; }
        int IndexOf(ObteTo.Gdm.API.FormulaVersion version);
        void Remove(ObteTo.Gdm.API.FormulaVersion version);
        bool Contains(ObteTo.Gdm.API.FormulaVersion version);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// Same collection shape again, with Formula items, used by callers that hold several Formula
    /// objects at once.
    /// </summary>
    [System.Runtime.InteropServices.Guid("96954F0E-C6EF-41F1-8FA2-409F5A59B40F")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _Formulas {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = default(ObteTo.Gdm.Base.SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.Formula[] ToArray();
        void FromArray(ref ObteTo.Gdm.API.Formula[] formulas);
        ObteTo.Gdm.API.Formulas Clone();
        ObteTo.Gdm.API.Formula Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        ObteTo.Gdm.Base.Int32Collection GetIds();
        void Add(ObteTo.Gdm.API.Formula formula);
        void AddRange(ObteTo.Gdm.API.Formulas formulas);
        void Insert(int index, ObteTo.Gdm.API.Formula formula);
        void InsertRange(int index, ObteTo.Gdm.API.Formulas formulas);
        ObteTo.Gdm.API.Formulas GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ObteTo.Gdm.API.Formula this[int index] { get; set; }
        int IndexOf(ObteTo.Gdm.API.Formula formula);
        void Remove(ObteTo.Gdm.API.Formula formula);
        bool Contains(ObteTo.Gdm.API.Formula formula);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// Full client surface for the server: connection control, exception state, and create, read,
    /// update and delete calls for formulas, audit, licensing, notifications, users, policy groups,
    /// workgroups, companies, server settings and transforms. Dispose is declared here and also
    /// inherited from System.IDisposable, so one public Dispose in the implementing class satisfies
    /// both.
    /// </summary>
    [System.Runtime.InteropServices.Guid("564360CE-96D5-4369-B3A0-EBE5CD56AF9B")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _GdmBaseActions : ObteTo.Gdm.API.IServerConnection, ObteTo.Gdm.Core.IException, System.IDisposable {
        ObteTo.Gdm.API.ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        System.DateTime BuildDate { get; }
        bool TestConnection();
        /// <summary>
        /// HasException, Exception and ClearException expose error state as members. A bool result
        /// from the calls below carries no reason for a false, so a caller that needs one has to
        /// look here.
        /// </summary>
        bool HasException { get; }
        void ClearException();
        ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }
        void Reset();
        void Abort();
        void Disconnect();
        void Connect(ObteTo.Gdm.API.ServerUri serverUri);
        void Reconnect(ObteTo.Gdm.API.ServerUri serverUri);
        void CancelAsync(object userState);
        void Dispose();
        
        ObteTo.Gdm.API.LoginOption GetLogonOptions();
        /// <summary>
        /// LoginUser and LogoffUser are the only calls here with an async flag. CancelAsync takes
        /// an untyped userState argument.
        /// </summary>
        bool LogoffUser(bool async);
        bool LoginUser(bool async);
        
        /// <summary>
        /// SearchAudit and SearchNotifications are the only paged calls, each taking a criteria
        /// object plus page and pageSize ints. Every other Get call returns its whole result at
        /// once.
        /// </summary>
        ObteTo.Gdm.API.AuditInfos SearchAudit(ObteTo.Gdm.API.AuditSearchCriteria criteria, int page, int pageSize);
        ObteTo.Gdm.API.AuditEvents GetAllAuditEvents();
        ObteTo.Gdm.API.AuditPolicies GetAuditPolicies(string uri);
        bool DeleteAuditPolicies(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteAuditPolicy(int id);
        /// <summary>
        /// Create and Update calls take their entity by ref and return bool. The bool reports the
        /// outcome, while the ref lets the implementation replace the caller's variable, so read
        /// that variable again after the call.
        /// </summary>
        bool UpdateAuditPolicies(ref ObteTo.Gdm.API.AuditPolicies policies);
        bool UpdateAuditPolicy(ref ObteTo.Gdm.API.AuditPolicy policy);
        bool CreateAuditPolicies(ref ObteTo.Gdm.API.AuditPolicies policies);
        bool CreateAuditPolicy(ref ObteTo.Gdm.API.AuditPolicy policy);
        
        ObteTo.Gdm.API.FormulaInfos GetAllFormulaInfos();
        /// <summary>
        /// Formula calls are keyed only by uri strings. Users, policy groups, workgroups and
        /// transforms instead offer both int-id and uri forms of their calls.
        /// </summary>
        ObteTo.Gdm.API.Formula GetFormula(string uri);
        bool CreateFormula(ref ObteTo.Gdm.API.Formula formula);
        bool UpdateFormula(ref ObteTo.Gdm.API.Formula formula);
        bool DeleteFormula(string uri);

        /// <summary>
        /// GetFormulaVersionInfos takes one uri, while GetFormulaVersions and DeleteFormulaVersions
        /// take a StringCollection of uris, so several versions are read or deleted in one call.
        /// </summary>
        ObteTo.Gdm.API.FormulaVersions GetFormulaVersionInfos(string uri);
        ObteTo.Gdm.API.FormulaVersions GetFormulaVersions(ObteTo.Gdm.Base.StringCollection uris);
        bool DeleteFormulaVersions(ObteTo.Gdm.Base.StringCollection uris);
        bool RevertFormula(string uri);
        
        ObteTo.Gdm.API.LicenseInfo GetLicenseInfo();
        ObteTo.Gdm.API.SessionInfos GetSessionInfos();
        
        bool GetSubscriptionStatus(int id);
        bool DeleteSubscriber(int id);
        bool UpdateSubscriber(ref ObteTo.Gdm.API.Subscriber subscriber);

        ObteTo.Gdm.API.NotificationEvents GetAllNotificationEvents();
        ObteTo.Gdm.API.NotificationEvent GetNotificationEvent(int id);
        bool DeleteNotificationEvents(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteNotificationEvent(int id);
        bool UpdateNotificationEvents(ref ObteTo.Gdm.API.NotificationEvents events);
        bool UpdateNotificationEvent(ref ObteTo.Gdm.API.NotificationEvent @event);
        bool CreateNotificationEvent(ref ObteTo.Gdm.API.NotificationEvent @event);

        ObteTo.Gdm.API.NotificationAlerts GetNotificationAlerts(int userId);
        ObteTo.Gdm.API.NotificationAlert GetNotificationAlert(int id);
        /// <summary>
        /// UpdateNotificationAlertMethods takes a single AlertOption for a whole id collection, and
        /// EnableNotificationAlerts likewise takes one bool for many ids.
        /// </summary>
        bool UpdateNotificationAlertMethods(ObteTo.Gdm.Base.Int32Collection ids, ObteTo.Gdm.API.AlertOption options);
        bool EnableNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids, bool enable);
        bool DeleteNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteNotificationAlert(int id);
        ObteTo.Gdm.API.NotificationDigest GetNotificationDigest(int userId);
        bool UpdateNotificationDigest(ref ObteTo.Gdm.API.NotificationDigest digest);
        bool UpdateNotificationAlerts(ref ObteTo.Gdm.API.NotificationAlerts alerts);
        bool UpdateNotificationAlert(ref ObteTo.Gdm.API.NotificationAlert alert);
        bool CreateNotificationAlert(ref ObteTo.Gdm.API.NotificationAlert alert);

        ObteTo.Gdm.API.Notifications SearchNotifications(ObteTo.Gdm.API.NotificationSearchCriteria criteria, int page, int pageSize);
        /// <summary>
        /// Both dismiss calls take a message string with the id or ids, so a dismissal always
        /// passes text along.
        /// </summary>
        bool DismissNotification(int id, string message);
        bool DismissNotifications(ObteTo.Gdm.Base.Int32Collection ids, string message);
        
        ObteTo.Gdm.API.Users GetAllUsers();
        ObteTo.Gdm.API.User GetUserForName(string loginId);
        bool DeleteUsers(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteUsersForUris(ObteTo.Gdm.Base.StringCollection uris);
        bool DeleteUser(int id);
        bool DeleteUserForUri(string uri);
        bool UpdateUser(ref ObteTo.Gdm.API.User user);
        bool CreateUser(ref ObteTo.Gdm.API.User user);
        
        ObteTo.Gdm.API.Policies GetAllPolicies();
        ObteTo.Gdm.API.PolicyGroups GetAllPolicyGroups();
        ObteTo.Gdm.API.PolicyGroups GetPolicyGroups(string loginId);
        ObteTo.Gdm.API.PolicyGroup GetPolicyGroupForName(string name);
        ObteTo.Gdm.API.PolicyGroup GetPolicyGroup(int id);
        bool DeletePolicyGroups(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeletePolicyGroupsForUris(ObteTo.Gdm.Base.StringCollection uris);
        bool DeletePolicyGroup(int id);
        bool DeletePolicyGroupForUri(string uri);
        bool UpdatePolicyGroups(ref ObteTo.Gdm.API.PolicyGroups policyGroups);
        bool CreatePolicyGroups(ref ObteTo.Gdm.API.PolicyGroups policyGroups);
        bool UpdatePolicyGroup(ref ObteTo.Gdm.API.PolicyGroup policyGroup);
        bool CreatePolicyGroup(ref ObteTo.Gdm.API.PolicyGroup policyGroup);
        
        ObteTo.Gdm.API.Workgroups GetAllWorkgroups();
        ObteTo.Gdm.API.Workgroups GetWorkgroups(string loginId);
        bool DeleteWorkgroups(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteWorkgroupsForUris(ObteTo.Gdm.Base.StringCollection uris);
        bool DeleteWorkgroup(int id);
        bool DeleteWorkgroupForUri(string uri);
        /// <summary>
        /// Each Map call takes ids to map and ids to unmap, plus the target, so one request can
        /// both add and remove links. MapPolicyGroups targets a workgroup, while MapWorkgroups
        /// targets a user; the ForUris forms take the same roles as strings.
        /// </summary>
        bool MapPolicyGroups(ObteTo.Gdm.Base.Int32Collection mapIds, ObteTo.Gdm.Base.Int32Collection unmapIds, int workgroupId);
        bool MapPolicyGroupsForUris(ObteTo.Gdm.Base.StringCollection mapUris, ObteTo.Gdm.Base.StringCollection unmapUris, string workgroupUri);
        bool MapWorkgroups(ObteTo.Gdm.Base.Int32Collection mapIds, ObteTo.Gdm.Base.Int32Collection unmapIds, int userId);
        bool MapWorkgroupsForUris(ObteTo.Gdm.Base.StringCollection mapUris, ObteTo.Gdm.Base.StringCollection unmapUris, string userUri);
        bool UpdateWorkgroups(ref ObteTo.Gdm.API.Workgroups workgroups);
        bool UpdateWorkgroup(ref ObteTo.Gdm.API.Workgroup workgroup);
        bool CreateWorkgroup(ref ObteTo.Gdm.API.Workgroup workgroup);
        
        ObteTo.Gdm.API.CompanyInfos GetAllCompanies();
        /// <summary>
        /// Companies are looked up by a string code, or for the current login through the
        /// parameterless GetUserCompany, while delete uses an int id.
        /// </summary>
        ObteTo.Gdm.API.CompanyInfo GetCompanyForCode(string code);
        ObteTo.Gdm.API.CompanyInfo GetUserCompany();
        bool DeleteCompany(int id);
        bool UpdateCompany(ref ObteTo.Gdm.API.CompanyInfo company);
        bool CreateCompany(ref ObteTo.Gdm.API.CompanyInfo company);
        
        /// <summary>
        /// GetUserPolicies and GetUserWorkgroupNames take a username, while GetPolicyGroups and
        /// GetWorkgroups take a loginId. Both are plain strings, so the compiler does not keep the
        /// two apart.
        /// </summary>
        ObteTo.Gdm.API.Policies GetUserPolicies(string username);
        ObteTo.Gdm.Base.StringCollection GetUserWorkgroupNames(string username);
        
        ObteTo.Gdm.Base.PropertyItems GetSystemProperties();
        bool IsDatabaseAlive();
        string GetServerTimeZone();
        bool SetLoggerLevel(string logger, string level);
        string GetLoggerLevel(string logger);
        bool CreateServerSetting(ref ObteTo.Gdm.API.ServerSetting setting);
        bool CreateServerSettings(ref ObteTo.Gdm.API.ServerSettings settings);
        bool UpdateServerSetting(ref ObteTo.Gdm.API.ServerSetting setting);
        bool UpdateServerSettings(ref ObteTo.Gdm.API.ServerSettings settings);
        bool DeleteServerSetting(int id);
        bool DeleteServerSettings(ObteTo.Gdm.Base.Int32Collection ids);
        /// <summary>
        /// Both setting lookups take section and key plus a defaultValue that defaults to null.
        /// GetServerSetting returns a ServerSetting object, while GetServerSettingValue returns a
        /// string.
        /// </summary>
        ObteTo.Gdm.API.ServerSetting GetServerSetting(string section, string key, string defaultValue = null);
        string GetServerSettingValue(string section, string key, string defaultValue = null);
        ObteTo.Gdm.API.ServerSettings GetServerSettings(string section);

        /// <summary>
        /// ApplyTransformForUri names the transform by uri, while ApplyTransform takes a Transform
        /// object. Both take the content as a string and return a string.
        /// </summary>
        string ApplyTransformForUri(string uri, string content);
        string ApplyTransform(ObteTo.Gdm.API.Transform transform, string content);
        
        ObteTo.Gdm.API.Transforms GetAllTransforms();
        ObteTo.Gdm.API.TransformInfos GetAllTransformInfos();
        ObteTo.Gdm.API.TransformInfos GetTransformVersions(string uri);
        ObteTo.Gdm.Base.StringCollection GetAllTransformCategories();
        ObteTo.Gdm.API.Transforms GetTransformsForCategory(string category);
        ObteTo.Gdm.API.TransformInfos GetTransformInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        ObteTo.Gdm.API.TransformInfos GetTransformInfos(ObteTo.Gdm.Base.Int32Collection ids);
        ObteTo.Gdm.API.TransformInfo GetTransformInfoForUri(string uri);
        ObteTo.Gdm.API.TransformInfo GetTransformInfo(int id);
        bool DeleteTransformsForUris(ObteTo.Gdm.Base.StringCollection uris);
        ObteTo.Gdm.API.Transforms GetTransformsForUris(ObteTo.Gdm.Base.StringCollection uris);
        ObteTo.Gdm.API.Transforms GetTransforms(ObteTo.Gdm.Base.Int32Collection ids);
        ObteTo.Gdm.API.Transform GetTransformForUri(string uri);
        ObteTo.Gdm.API.Transform GetTransform(int id);
        bool DeleteTransforms(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteTransform(int id);
        bool UpdateTransforms(ref ObteTo.Gdm.API.Transforms transforms);
        bool CreateTransforms(ref ObteTo.Gdm.API.Transforms transforms);
        bool UpdateTransform(ref ObteTo.Gdm.API.Transform transform);
        bool CreateTransform(ref ObteTo.Gdm.API.Transform transform);
        /// <summary>
        /// TransformInfo has its own Create and Update calls next to those for Transform, so either
        /// form of the record can be written.
        /// </summary>
        bool UpdateTransformInfo(ref ObteTo.Gdm.API.TransformInfo transform);
        bool CreateTransformInfo(ref ObteTo.Gdm.API.TransformInfo transform);
    }

    /// <summary>
    /// License-only view: connection and exception members plus GetLicenseInfo and GetSessionInfos,
    /// each with the same signature as in _GdmBaseActions. The unqualified ServerUri resolves to
    /// ObteTo.Gdm.API.ServerUri through the enclosing namespace.
    /// </summary>
    [System.Runtime.InteropServices.Guid("CEB9F00B-83F8-43D9-9245-DD71A6BED7C7")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _LicenseActions : IServerConnection, ObteTo.Gdm.Core.IException, System.IDisposable {
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        System.DateTime BuildDate { get; }
        bool TestConnection();
        bool HasException { get; }
        void ClearException();
        ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }
        void Reset();
        void Abort();
        void Disconnect();
        void Connect(ServerUri serverUri);
        void Reconnect(ServerUri serverUri);
        void CancelAsync(object userState);
        void Dispose();
        LicenseInfo GetLicenseInfo();
        SessionInfos GetSessionInfos();
    }

    /// <summary>
    /// License record. MaxConnections, UserIdleTime and HistoryRead are plain ints whose units
    /// these declarations do not fix. HasProducts is read-only next to the settable Products
    /// collection.
    /// </summary>
    [System.Runtime.InteropServices.Guid("C1C9BCCB-ABBA-4095-926F-2BA38E657FBC")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _LicenseInfo {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.LicenseInfo Clone();
        void CopyFrom(ObteTo.Gdm.API.LicenseInfo license);
        void CopyTo(ObteTo.Gdm.API.LicenseInfo license);
        string LicensedTo { get; set; }
        string LicenseType { get; set; }
        ObteTo.Gdm.Base.StringCollection Products { get; set; }
        int MaxConnections { get; set; }
        System.DateTime ExpiryDate { get; set; }
        int UserIdleTime { get; set; }
        int HistoryRead { get; set; }
        bool HasProducts { get; }
        object Tag { get; set; }
    }

    /// <summary>
    /// Status is held both as a ProcessStatus and as StatusAsInt, both settable, with StatusText
    /// read-only. EventUri, HasDetails and HasProperties are read-only, while IsValid, unlike on
    /// _FormulaUri, has a setter.
    /// </summary>
    [System.Runtime.InteropServices.Guid("71E0C531-4B06-406A-8E72-8879B4C58D21")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _Notification {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.Notification Clone();
        void CopyFrom(ObteTo.Gdm.API.Notification notification);
        void CopyTo(ObteTo.Gdm.API.Notification notification);
        int Id { get; set; }
        System.DateTime Time { get; set; }
        string Name { get; set; }
        string Module { get; set; }
        string Entity { get; set; }
        string Action { get; set; }
        int StatusAsInt { get; set; }
        int IconId { get; set; }
        string Uri { get; set; }
        string Code { get; set; }
        bool IsValid { get; set; }
        string ClientName { get; set; }
        int UserId { get; set; }
        string Username { get; set; }
        string IPAddress { get; set; }
        int EventId { get; set; }
        string Details { get; set; }
        ObteTo.Gdm.API.NotificationProperties Properties { get; set; }
        ObteTo.Gdm.Base.ProcessStatus Status { get; set; }
        string StatusText { get; }
        string EventUri { get; }
        bool HasDetails { get; }
        bool HasProperties { get; }
        object Tag { get; set; }
    }

    /// <summary>
    /// Notification-only view: subscriber, event, alert, digest, search and dismiss calls with the
    /// same signatures as in _GdmBaseActions. A class implementing that interface therefore needs
    /// no new members to implement this one.
    /// </summary>
    [System.Runtime.InteropServices.Guid("459E19DE-CDC2-4348-9079-8805F7F45547")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _NotificationActions : IServerConnection, ObteTo.Gdm.Core.IException, System.IDisposable {
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        System.DateTime BuildDate { get; }
        bool TestConnection();
        bool HasException { get; }
        void ClearException();
        ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }
        void Reset();
        void Abort();
        void Disconnect();
        void Connect(ServerUri serverUri);
        void Reconnect(ServerUri serverUri);
        void CancelAsync(object userState);
        void Dispose();
        bool GetSubscriptionStatus(int id);
        bool DeleteSubscriber(int id);
        bool UpdateSubscriber(ref Subscriber subscriber);

        NotificationEvents GetAllNotificationEvents();
        NotificationEvent GetNotificationEvent(int id);
        bool DeleteNotificationEvents(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteNotificationEvent(int id);
        bool UpdateNotificationEvents(ref NotificationEvents events);
        bool UpdateNotificationEvent(ref NotificationEvent @event);
        bool CreateNotificationEvent(ref NotificationEvent @event);

        NotificationAlerts GetNotificationAlerts(int userId);
        NotificationAlert GetNotificationAlert(int id);
        bool UpdateNotificationAlertMethods(ObteTo.Gdm.Base.Int32Collection ids, AlertOption options);
        bool EnableNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids, bool enable);
        bool DeleteNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids);
        bool DeleteNotificationAlert(int id);
        NotificationDigest GetNotificationDigest(int userId);
        bool UpdateNotificationDigest(ref NotificationDigest digest);
        bool UpdateNotificationAlerts(ref NotificationAlerts alerts);
        bool UpdateNotificationAlert(ref NotificationAlert alert);
        bool CreateNotificationAlert(ref NotificationAlert alert);

        Notifications SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize);
        bool DismissNotification(int id, string message);
        bool DismissNotifications(ObteTo.Gdm.Base.Int32Collection ids, string message);
    }

    /// <summary>
    /// Alert definition with nested Events, Policies and Users collections, each paired with a
    /// read-only Has flag. AlertMethod is an int alongside the AlertOption-typed AlertOptions, and
    /// TypeId an int alongside Type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ECA492D1-204A-4B0A-A999-9E8C16BBE109")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _NotificationAlert {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ObteTo.Gdm.API.NotificationAlert Clone();
        void CopyFrom(ObteTo.Gdm.API.NotificationAlert alert);
        void CopyTo(ObteTo.Gdm.API.NotificationAlert alert);
        /// <summary>
        /// ResetIds takes no arguments and returns void, so it acts only on the alert it is called
        /// on.
        /// </summary>
        void ResetIds();
        int Id { get; set; }
        int UserId { get; set; }
        string Name { get; set; }
        int TypeId { get; set; }
        int AlertMethod { get; set; }
        ObteTo.Gdm.API.AlertOption AlertOptions { get; set; }
        System.DateTime Expires { get; set; }
        string Description { get; set; }
        bool IsEnabled { get; set; }
        ObteTo.Gdm.API.NotificationEvents Events { get; set; }
        ObteTo.Gdm.API.NotificationPolicies Policies { get; set; }
        ObteTo.Gdm.API.NotificationUsers Users { get; set; }
        bool HasEvents { get; }
        bool HasPolicies { get; }
        bool HasUsers { get; }
        ObteTo.Gdm.API.NotificationAlertType Type { get; set; }
        string AlertOptionsText { get; }
        string Uri { get; set; }
        /// <summary>
        /// Permission is read-only on alerts; only HasPermission and PermissionText read it through
        /// this interface.
        /// </summary>
        ObteTo.Gdm.Base.Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        bool HasPermission(ObteTo.Gdm.Base.Permission permission);
        /// <summary>
        /// AddUser, FindUser, ContainsUser and RemoveUser identify an entry by user id plus
        /// NotificationUserType. When type is omitted the call passes NotificationUserType.User, so
        /// a user added under another type must be found or removed with that same type passed
        /// explicitly.
        /// </summary>
        void AddUser(int userId, ObteTo.Gdm.API.NotificationUserType type = NotificationUserType.User);
        ObteTo.Gdm.API.NotificationUser FindUser(int userId, ObteTo.Gdm.API.NotificationUserType type = NotificationUserType.User);
        bool ContainsUser(int userId, ObteTo.Gdm.API.NotificationUserType type = NotificationUserType.User);
        void RemoveUser(int userId, ObteTo.Gdm.API.NotificationUserType type = NotificationUserType.User);
        /// <summary>
        /// ClearUsers takes no filter, unlike RemoveUser, which needs an id and a type.
        /// </summary>
        void ClearUsers();
    }
}
