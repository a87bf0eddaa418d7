/*
 * Declares the member contracts for option tenors and versions, option versions, profiles,
 * property rows and tables, search criteria, and the typed collections over them. Every interface
 * has a fixed Guid, is hidden from editor completion, and is flagged as not CLS-compliant. The
 * option and profile item interfaces share one shape: XML and JSON round-tripping, Clone plus
 * CopyFrom and CopyTo against the matching concrete type, a read-only Origin, a read-only
 * Permission with a text form and a HasPermission check, and a free Tag object. The collection
 * interfaces share another shape: Sort, the same serialization, array conversion, Find, id and for
 * most uri extraction, and list-style insert, range and reorder operations. OptionTenor and
 * Profile carry child collections and take a children flag when cloning or copying, while their
 * Info forms repeat the scalar members without the children.
 */
using ObteTo.Gdm.Base;

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API {
    /// <summary>
    /// Flat tenor description whose scalar members match _OptionTenor one for one, but with no
    /// Versions collection, so its Clone and copy methods take no children flag. When this
    /// interface is exposed to COM, clients bind to it through this Guid, so adding, removing or
    /// reordering members without a new Guid would break clients built against the current layout.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("17002D0C-BFF1-4734-B1B1-0F7514E6C4E7")]
    public interface _OptionTenorInfo {
        #region public Methods

        /// <summary>
        /// Serialization comes as two text pairs, XML and JSON. FromXml and FromJson return void,
        /// so whatever they load lands in this instance rather than in a returned object.
        /// </summary>
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        /// <summary>
        /// Clone returns a new OptionTenorInfo, while CopyFrom and CopyTo both take an existing
        /// instance as the other side of the copy.
        /// </summary>
        OptionTenorInfo Clone();
        void CopyFrom(OptionTenorInfo tenor);
        void CopyTo(OptionTenorInfo tenor);

        #endregion

        #region public Properties

        /// <summary>
        /// OptionId sits beside the tenor's own Id, both settable ints, so code searching or
        /// comparing by id must pick the right one.
        /// </summary>
        int OptionId { get; set; }
        string ColumnName { get; set; }
        int Id {  get; set; }
        string Name { get; set; }
        int DataTypeId { get; set; }
        string Provider { get; set; }
        string Currency { get; set; }
        string Unit { get; set; }
        string DefaultVersion { get; set; }
        bool Relative { get; set; }
        string Uri { get; set; }
        /// <summary>
        /// Permission and PermissionText have only getters, so callers can read access through this
        /// interface but never assign it.
        /// </summary>
        Permission Permission { get; }
        string PermissionText { get; }
        /// <summary>
        /// Tag is an untyped, settable object slot, and no other member of the interface declares a
        /// use for it.
        /// </summary>
        object Tag { get; set; }
        /// <summary>
        /// Origin is get-only like Permission, so an OriginKind can only be set by the implementing
        /// type.
        /// </summary>
        OriginKind Origin { get;}

        #endregion

        #region public Functions

        /// <summary>
        /// HasPermission takes a single Permission value and answers with a bool.
        /// </summary>
        bool HasPermission(Permission permission);
        /// <summary>
        /// ToString is redeclared so it belongs to this interface's own member list, which is all
        /// that a client bound only to the interface sees.
        /// </summary>
        string ToString();

        #endregion
    }
    /// <summary>
    /// Version entry whose members mirror _OptionVersion, except that TenorId and RangeUri stand
    /// where _OptionVersion has OptionDateId, ProcessLog and HasProcessLog.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("8F446194-CD2D-4BCF-8E7C-F203BB97B8D0")]
    public interface _OptionTenorVersion
    {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionTenorVersion Clone();
        void CopyFrom(OptionTenorVersion version);
        void CopyTo(OptionTenorVersion version);

        #endregion

        #region public Properties

        int TenorId { get; set; }
        bool IsArchived { get; set; }
        /// <summary>
        /// RangeUri is a separate string from Uri, so the two must not be confused.
        /// </summary>
        string RangeUri { get; set; }
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        string Resource { get; set; }
        string Source { get; set; }
        string ModifiedBy { get; set; }
        string ModifiedReason { get; set; }
        DateTime ModifiedDate { get; set; }
        /// <summary>
        /// Status is exposed twice and both forms are settable: as the VersionStatus enum and as
        /// the int StatusAsInt. StatusText is its get-only text form.
        /// </summary>
        int StatusAsInt { get; set; }
        VersionStatus Status { get; set; }
        string StatusText { get; }
        VersionState State { get; set; }
        string Uri { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        /// <summary>
        /// IsFormula, IsDatedCopy, IsSpecialCopy and IsFinalCopy have no setters here, so only the
        /// implementing type can change them.
        /// </summary>
        bool IsFormula { get; }
        bool IsDatedCopy { get; }
        bool IsSpecialCopy { get; }
        bool IsFinalCopy { get; }

        #endregion

        #region public Functions

        /// <summary>
        /// SetStatus takes a VersionStatus named mask together with a bool. This gives callers a
        /// mask-and-state way to change status besides assigning Status outright.
        /// </summary>
        void SetStatus(VersionStatus mask, bool state);
        bool HasPermission(Permission permission);
        string ToString();

        #endregion
    }
    /// <summary>
    /// Full tenor that adds a Versions collection and a HasVersions flag to the scalar members of
    /// _OptionTenorInfo.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("58D7E64C-0568-46C3-8605-D8B4DF8D2F4B")]
    public interface _OptionTenor {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        /// <summary>
        /// The children flag is the only signature difference from the Info form's Clone and copy
        /// methods. By its name, it controls whether child collections such as Versions take part.
        /// </summary>
        OptionTenor Clone(bool children);
        void CopyFrom(OptionTenor tenor, bool children);
        void CopyTo(OptionTenor tenor, bool children);

        #endregion

        #region public Properties

        /// <summary>
        /// Versions is settable, so a whole OptionTenorVersions collection can be assigned.
        /// HasVersions is a separate get-only check that tests for versions without the caller
        /// reading Versions.
        /// </summary>
        OptionTenorVersions Versions { get; set; }
        bool HasVersions { get;}

        int OptionId { get; set; }
        string ColumnName { get; set; }
        int Id {  get; set; }
        string Name { get; set; }
        int DataTypeId { get; set; }
        string Provider { get; set; }
        string Currency { get; set; }
        string Unit { get; set; }
        /// <summary>
        /// DefaultVersion is held as a string, while each version entry carries both an int Id and
        /// a string Name.
        /// </summary>
        string DefaultVersion { get; set; }
        bool Relative { get; set; }
        string Uri { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        OriginKind Origin { get;}

        #endregion

        #region public Functions

        bool HasPermission(Permission permission);
        string ToString();

        #endregion
    }
    /// <summary>
    /// Version entry that carries OptionDateId instead of TenorId. It is the only version interface
    /// here with ProcessLog and HasProcessLog.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("7AA94CBD-0679-4869-98F4-C6C7005AC17A")]
    public interface _OptionVersion {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionVersion Clone();
        void CopyFrom(OptionVersion version);
        void CopyTo(OptionVersion version);

        #endregion

        #region public Properties

        int OptionDateId { get; set; }
        bool IsArchived { get; set; }
        /// <summary>
        /// ProcessLog is a settable string. HasProcessLog is its read-only companion for testing
        /// presence without reading the text.
        /// </summary>
        string ProcessLog { get; set; }
        bool HasProcessLog { get; }
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        string Resource { get; set; }
        string Source { get; set; }
        string ModifiedBy { get; set; }
        string ModifiedReason { get; set; }
        /// <summary>
        /// ModifiedDate is a DateTime, a value type, so it has no null state through this interface
        /// even when no modification was recorded.
        /// </summary>
        DateTime ModifiedDate { get; set; }
        int StatusAsInt { get; set; }
        VersionStatus Status { get; set; }
        string StatusText { get; }
        VersionState State { get; set; }
        string Uri { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        bool IsFormula { get; }
        bool IsDatedCopy { get; }
        bool IsSpecialCopy { get; }
        bool IsFinalCopy { get; }

        #endregion

        #region public Functions

        void SetStatus(VersionStatus mask, bool state);
        bool HasPermission(Permission permission);
        string ToString();

        #endregion
    }
    /// <summary>
    /// Flat profile description that holds the scalar members of _Profile without its Identities,
    /// Events and Versions collections, their Has flags, or GetDefaultVersion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("399E6ACC-EA4F-42C2-8414-1ECA238F374B")]
    public interface _ProfileInfo {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        ProfileInfo Clone();
        void CopyFrom(ProfileInfo profile);
        void CopyTo(ProfileInfo profile);

        #endregion

        #region public Properties

        string DefaultVersion { get; set; }
        /// <summary>
        /// TimeZone is a plain string, so this interface does not enforce any time zone type.
        /// </summary>
        string TimeZone { get; set; }
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        int DataTypeId { get; set; }
        int ModelId { get; set; }
        string Provider { get; set; }
        string Currency { get; set; }
        string Unit { get; set; }
        /// <summary>
        /// Properties is a settable PropertyItems collection. HasProperties is its get-only
        /// presence check.
        /// </summary>
        PropertyItems Properties { get; set; }
        string Uri { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        object Tag { get; set; }

        #endregion

        #region public Functions

        bool HasPermission(Permission permission);
        string ToString();

        #endregion
    }
    /// <summary>
    /// Profile aggregate with three child collections, each with its own Has flag. Like
    /// _OptionTenor, its Clone and copy methods take a children flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("9C64D031-2534-48C3-88CE-3E3E27D5DFAE")]
    public interface _Profile {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        Profile Clone(bool children);
        void CopyFrom(Profile profile, bool children);
        void CopyTo(Profile profile, bool children);

        #endregion

        #region public Properties

        /// <summary>
        /// Identities, Events and Versions are each settable as a whole collection object, not only
        /// readable.
        /// </summary>
        Identities Identities { get; set; }
        Events Events { get; set; }
        Versions Versions { get; set; }
        bool HasVersions { get;}
        bool HasEvents { get;}
        bool HasIdentities { get;}

        string DefaultVersion { get; set; }
        string TimeZone { get; set; }
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        int DataTypeId { get; set; }
        int ModelId { get; set; }
        string Provider { get; set; }
        string Currency { get; set; }
        string Unit { get; set; }
        PropertyItems Properties { get; set; }
        string Uri { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        object Tag { get; set; }

        #endregion

        #region public Functions

        /// <summary>
        /// Get the default version for a profile.
        /// </summary>
        Version GetDefaultVersion();

        bool HasPermission(Permission permission);

        string ToString();

        #endregion
    }
    /// <summary>
    /// Typed list of OptionInfo. Every collection interface below repeats these members for its own
    /// element type, except that _PropertyTables has no GetUris.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("7F2909C6-C701-4A01-9BD5-9E22C9EF3FA9")]
    public interface _OptionInfos {
        #region public Methods

        /// <summary>
        /// SortByMethod.Default is a C# optional value, so it is compiled into each caller's call
        /// site. A change to it here only reaches callers once they are rebuilt.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        /// <summary>
        /// ToArray returns a plain array. FromArray takes its array by ref, so an implementation
        /// may reassign the caller's variable as well as read from it.
        /// </summary>
        OptionInfo[] ToArray();
        void FromArray(ref OptionInfo[] options);

        OptionInfos Clone();
        /// <summary>
        /// Find matches an untyped expression under a FindByMethod. When they are omitted,
        /// excludeId is Int32.MinValue and ignoreCase is true, and like Sort's default these values
        /// are fixed into each caller at compile time.
        /// </summary>
        OptionInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        /// <summary>
        /// GetIds and GetUris return Int32Collection and StringCollection rather than arrays.
        /// </summary>
        Int32Collection GetIds();
        StringCollection GetUris();

        /// <summary>
        /// Add and Insert take one element. AddRange and InsertRange take another OptionInfos, not
        /// an array or an IEnumerable.
        /// </summary>
        void Add(OptionInfo option);
        void AddRange(OptionInfos options);
        void Insert(int index, OptionInfo option);
        void InsertRange(int index, OptionInfos options);
        /// <summary>
        /// GetRange returns an OptionInfos, typed like the source, rather than an array.
        /// </summary>
        OptionInfos GetRange(int index, int count);
        /// <summary>
        /// Swap takes two positions and reports its outcome as a bool, unlike the void range
        /// operations around it.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        /// <summary>
        /// GetEnumerator returns the non-generic IEnumerator, so foreach over this interface yields
        /// each item as object, and a cast back to OptionInfo is needed.
        /// </summary>
        OptionInfo this[int index] { get; set; }
        int IndexOf(OptionInfo option);
        void Remove(OptionInfo option);
        bool Contains(OptionInfo option);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        /// <summary>
        /// GetHashCode and Equals are declared together. Whoever changes one on the implementing
        /// type must keep the other consistent, because hash-based containers rely on equal objects
        /// returning equal hashes.
        /// </summary>
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Same collection contract as _OptionInfos, applied to OptionTenorInfo elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("EE6D35FF-41EC-4039-8FD2-857939C29482")]
    public interface _OptionTenorInfos {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionTenorInfo[] ToArray();
        void FromArray(ref OptionTenorInfo[] tenors);

        OptionTenorInfos Clone();
        OptionTenorInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(OptionTenorInfo tenor);
        void AddRange(OptionTenorInfos tenors);
        void Insert(int index, OptionTenorInfo tenor);
        void InsertRange(int index, OptionTenorInfos tenors);
        OptionTenorInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        OptionTenorInfo this[int index] { get; set; }
        int IndexOf(OptionTenorInfo tenor);
        void Remove(OptionTenorInfo tenor);
        bool Contains(OptionTenorInfo tenor);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Collection type used for _OptionTenor.Versions, with the same list contract as _OptionInfos
    /// for OptionTenorVersion elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("F52FA26F-4B11-4162-8477-CA2292553CB3")]
    public interface _OptionTenorVersions {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionTenorVersion[] ToArray();
        void FromArray(ref OptionTenorVersion[] versions);

        OptionTenorVersions Clone();
        OptionTenorVersion Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(OptionTenorVersion version);
        void AddRange(OptionTenorVersions versions);
        void Insert(int index, OptionTenorVersion version);
        void InsertRange(int index, OptionTenorVersions versions);
        OptionTenorVersions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        OptionTenorVersion this[int index] { get; set; }
        int IndexOf(OptionTenorVersion version);
        void Remove(OptionTenorVersion version);
        bool Contains(OptionTenorVersion version);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Same list contract over ProfileInfo, the flat profile form.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("79F99900-328A-4D6C-96C5-3F2D9157048E")]
    public interface _ProfileInfos {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        ProfileInfo[] ToArray();
        void FromArray(ref ProfileInfo[] profiles);

        ProfileInfos Clone();
        ProfileInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(ProfileInfo profile);
        void AddRange(ProfileInfos profiles);
        void Insert(int index, ProfileInfo profile);
        void InsertRange(int index, ProfileInfos profiles);
        ProfileInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        ProfileInfo this[int index] { get; set; }
        int IndexOf(ProfileInfo profile);
        void Remove(ProfileInfo profile);
        bool Contains(ProfileInfo profile);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// List of full Profile objects. Unlike _Profile, its Clone takes no children flag, so this
    /// interface does not say how deep a collection clone goes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("57472577-AE51-4F50-AE0E-983BAF01E417")]
    public interface _Profiles {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        Profile[] ToArray();
        void FromArray(ref Profile[] profiles);

        Profiles Clone();
        Profile Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(Profile profile);
        void AddRange(Profiles profiles);
        void Insert(int index, Profile profile);
        void InsertRange(int index, Profiles profiles);
        Profiles GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        Profile this[int index] { get; set; }
        int IndexOf(Profile profile);
        void Remove(Profile profile);
        bool Contains(Profile profile);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// List of full OptionTenor objects, each with its own Versions. Its Clone has no children flag
    /// either.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("9BB867AC-741D-4576-93FC-2045E34FDC74")]
    public interface _OptionTenors {
        #region public Methods
        
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionTenor[] ToArray();
        void FromArray(ref OptionTenor[] tenors);

        OptionTenors Clone();
        OptionTenor Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(OptionTenor tenor);
        void AddRange(OptionTenors tenors);
        void Insert(int index, OptionTenor tenor);
        void InsertRange(int index, OptionTenors tenors);
        OptionTenors GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        OptionTenor this[int index] { get; set; }
        int IndexOf(OptionTenor tenor);
        void Remove(OptionTenor tenor);
        bool Contains(OptionTenor tenor);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Same list contract over OptionVersion elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("EA0F4D16-217A-4370-A639-7FB9903D2D6C")]
    public interface _OptionVersions {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        OptionVersion[] ToArray();
        void FromArray(ref OptionVersion[] versions);

        OptionVersions Clone();
        OptionVersion Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(OptionVersion version);
        void AddRange(OptionVersions versions);
        void Insert(int index, OptionVersion version);
        void InsertRange(int index, OptionVersions versions);
        OptionVersions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        OptionVersion this[int index] { get; set; }
        int IndexOf(OptionVersion version);
        void Remove(OptionVersion version);
        bool Contains(OptionVersion version);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Same list contract over Option elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("92F72B5F-7DC3-438A-BDEB-FA9A0CBA1347")]
    public interface _Options {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        Option[] ToArray();
        void FromArray(ref Option[] options);

        Options Clone();
        Option Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(Option option);
        void AddRange(Options options);
        void Insert(int index, Option option);
        void InsertRange(int index, Options options);
        Options GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion
        #region public Properties

        Option this[int index] { get; set; }
        int IndexOf(Option option);
        void Remove(Option option);
        bool Contains(Option option);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// One row of values. Values is a PropertyItems, and the row also exposes a PropertyItem
    /// indexer, GetEnumerator, ValueCount and HasValues directly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("D4C37502-5BF9-4371-9F82-61E0F61D50FD")]
    public interface _PropertyRow {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        PropertyRow Clone();
        void CopyFrom(PropertyRow row);
        void CopyTo(PropertyRow row);

        #endregion

        #region public Properties

        int Id { get; set; }
        /// <summary>
        /// ModelUri is a per-row string, and this interface has no Uri member of its own even
        /// though _PropertyRows declares GetUris.
        /// </summary>
        string ModelUri { get; set; }
        PropertyItems Values { get; set; }
        /// <summary>
        /// Error is a settable string and DropRow a settable bool, so each row can carry its own
        /// error text and drop flag.
        /// </summary>
        string Error { get; set; }
        bool DropRow { get; set; }
        object Tag { get; set; }
        bool HasValues { get; }
        int ValueCount { get; }
        PropertyItem this[int index] { get; set; }
        IEnumerator GetEnumerator();

        #endregion
    }
    /// <summary>
    /// Collection over PropertyRow with the shared list contract. _PropertyTable.Rows is typed as
    /// this collection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("F1162638-1FA2-44F6-83E4-97E5FBDB2A40")]
    public interface _PropertyRows {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        PropertyRow[] ToArray();
        void FromArray(ref PropertyRow[] rows);

        PropertyRows Clone();
        PropertyRow Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(PropertyRow row);
        void AddRange(PropertyRows rows);
        void Insert(int index, PropertyRow row);
        void InsertRange(int index, PropertyRows rows);
        PropertyRows GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        PropertyRow this[int index] { get; set; }
        int IndexOf(PropertyRow row);
        void Remove(PropertyRow row);
        bool Contains(PropertyRow row);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Table made of a PropertyItems for Columns and a PropertyRows for Rows. Unlike the collection
    /// interfaces, its Sort takes no SortByMethod.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("C8B9556F-8B5D-4D9D-BDDA-281F0FC9D481")]
    public interface _PropertyTable {
        #region public Methods

        void Sort();

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        PropertyTable Clone();
        void CopyFrom(PropertyTable table);
        void CopyTo(PropertyTable table);

        #endregion

        #region public Properties

        int Id { get; set; }
        string Name { get; set; }
        PropertyItems Columns { get; set; }
        PropertyRows Rows { get; set; }
        bool HasValues { get; }
        bool HasColumns { get; }
        /// <summary>
        /// ColumnCount and RowCount are get-only counts beside the HasColumns and HasRows flags,
        /// and HasValues is a third, separate flag.
        /// </summary>
        int ColumnCount { get; }
        bool HasRows { get; }
        int RowCount { get; }
        object Tag { get; set; }
        /// <summary>
        /// NewIndex is a get-only int, so callers can read it but never set it.
        /// </summary>
        int NewIndex { get; }

        #endregion

        #region public Methods

        /// <summary>
        /// AddRow takes no arguments and hands back a PropertyRow, so callers get the row back to
        /// fill rather than passing one in. RemoveRow and ClearRows are its counterparts.
        /// </summary>
        PropertyRow AddRow();
        void RemoveRow(PropertyRow row);
        void ClearRows();
        /// <summary>
        /// This two-index indexer is get-only and takes the column index first and the row index
        /// second. For example, this[2, 5] addresses column 2 of row 5, and swapping the arguments
        /// still compiles but reads a different cell.
        /// </summary>
        PropertyItem this[int columnIndex, int rowIndex] { get; }
        #endregion
    }
    /// <summary>
    /// Collection over PropertyTable with the shared list contract, but without GetUris;
    /// _PropertyTable itself declares no Uri member.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("E25B80BB-6703-407F-B0C0-7355B8C08386")]
    public interface _PropertyTables {
        #region public Methods

        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        PropertyTable[] ToArray();
        void FromArray(ref PropertyTable[] tables);

        PropertyTables Clone();
        PropertyTable Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();

        void Add(PropertyTable table);
        void AddRange(PropertyTables tables);
        void Insert(int index, PropertyTable table);
        void InsertRange(int index, PropertyTables tables);
        PropertyTables GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region public Properties

        PropertyTable this[int index] { get; set; }
        int IndexOf(PropertyTable table);
        void Remove(PropertyTable table);
        bool Contains(PropertyTable table);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        #region public Functions

        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion
    }
    /// <summary>
    /// Search request made of an expression, property filters, model scoping, modified and
    /// effective date bounds, a sort order and flags. It also has Has checks, IsEmpty, and three
    /// Reset methods.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), Guid("FA999D34-DF52-4234-9F0C-FB4BAA0B0958")]
    public interface _PropertySearchCriteria {
        #region public Methods

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);

        PropertySearchCriteria Clone();
        void CopyFrom(PropertySearchCriteria criteria);
        void CopyTo(PropertySearchCriteria criteria);

        #endregion

        #region public Properties

        /// <summary>
        /// TemplateCode, Expression and Properties are filters of different forms. HasExpression
        /// and HasProperties report only on the latter two.
        /// </summary>
        string TemplateCode { get; set; }
        string Expression { get; set; }
        PropertyItems Properties { get; set; }
        bool OnlyModels { get; set; }
        bool IsView { get; set; }
        bool Custom { get; set; }
        SortColumns SortOrder { get; set; }
        bool StrictMatch { get; set; }
        /// <summary>
        /// ModelUri is a single string and ModelUris a StringCollection. HasModelUris is declared
        /// for the collection form only.
        /// </summary>
        string ModelUri { get; set; }
        StringCollection ModelUris { get; set; }
        string CollectionProperty { get; set; }
        string DatasetPackageCode { get; set; }

        string ModifiedBy { get; set; }
        /// <summary>
        /// Each date window is declared twice: as a string (ModifiedRange, EffectiveRange) and as a
        /// DateTime From/To pair. DateTime has no null, so an unset bound cannot be detected by a
        /// null check here.
        /// </summary>
        string ModifiedRange { get; set; }
        DateTime ModifiedFrom { get; set; }
        DateTime ModifiedTo { get; set; }
        string ModifiedReason { get; set; }

        string EffectiveRange { get; set; }
        DateTime EffectiveFrom { get; set; }
        DateTime EffectiveTo { get; set; }

        bool SearchVersions { get; set; }
        object Tag { get; set; }

        bool HasExpression { get; }
        bool HasProperties { get; }
        bool HasModelUris { get; }
        bool HasSortOrder { get; }

        /// <summary>
        /// IsEmpty is a method while the Has checks are properties. Reset, ResetRange and
        /// ResetSortOrder are declared separately, and ResetSortOrder pairs with HasSortOrder.
        /// </summary>
        bool IsEmpty();
        void Reset();
        void ResetRange();
        void ResetSortOrder();
        #endregion
    }
}
