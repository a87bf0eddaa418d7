/*
 * Declares the COM-facing interfaces for the library's data objects, their list classes, two
 * search-criteria objects and two server-action classes. Each interface has a fixed Guid and is
 * marked not CLS-compliant and hidden from editor member lists. The single-object interfaces share
 * a string round trip through XML and JSON, Clone, CopyFrom and CopyTo, plus identity and Tag
 * members. The list interfaces share indexed list editing, Sort, Find, id and Uri extraction and
 * conversion to and from arrays. The action interfaces restate the server-connection lifecycle and
 * then add save, update, delete and fetch calls that report success as a bool.
 */
namespace ObteTo.Gdm.API
{
    using ObteTo.Gdm.Base;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    #region Interface _DataSubscriptions

    /// <exclude />
    [Guid("CE1E0AF6-5CB3-4A2C-A452-50754F8B0645")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSubscriptions
    {
        /// <summary>
        /// Sort takes an optional SortByMethod that defaults to Name, so a client that omits it
        /// gets the Name value. In a COM-visible interface the order of declared members fixes each
        /// member's slot, and the Guid above fixes the interface's identity. Reordering members,
        /// inserting them between existing ones or changing the Guid breaks early-bound clients
        /// built against the current layout.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        /// <summary>
        /// ToXml and FromXml form a round trip through a plain string. FromXml returns void, so it
        /// loads into this existing instance rather than producing a new one.
        /// </summary>
        string ToXml();
        void FromXml(string xml);

        /// <summary>
        /// The JSON pair mirrors the XML pair: ToJson produces a string and FromJson fills this
        /// instance in place.
        /// </summary>
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// ToArray hands back a plain array of DataSubscription, which a client can walk without
        /// the list's own methods.
        /// </summary>
        DataSubscription[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the caller must supply an array variable rather than an
        /// expression, and the implementation is able to assign a different array back to that
        /// variable.
        /// </summary>
        void FromArray(ref DataSubscription[] subscriptions);

        /// <summary>
        /// Clone returns the concrete DataSubscriptions class, not this interface, so a client gets
        /// a full list object back.
        /// </summary>
        DataSubscriptions Clone();

        /// <summary>
        /// The expression is typed as object, so one Find call can accept a number or a string
        /// depending on findBy. excludeId defaults to Int32.MinValue, the lowest int value, and
        /// ignoreCase defaults to true. Both optional arguments can be left out by callers that
        /// support defaults.
        /// </summary>
        DataSubscription Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        /// <summary>
        /// GetIds returns the ints as an Int32Collection and GetUris the Uri strings as a
        /// StringCollection; both types come from the Base namespace imported above.
        /// </summary>
        Int32Collection GetIds();

        StringCollection GetUris();

        /// <summary>
        /// The indexer is readable and writable, so an item can be replaced at a position without a
        /// remove and insert.
        /// </summary>
        DataSubscription this[int index] { get; set; }

        /// <summary>
        /// Add and AddRange append; AddRange takes another list of the same class, not an array.
        /// </summary>
        void Add(DataSubscription subscription);

        void AddRange(DataSubscriptions subscriptions);

        void Insert(int index, DataSubscription subscription);

        void InsertRange(int index, DataSubscriptions subscriptions);

        DataSubscriptions GetRange(int index, int count);

        /// <summary>
        /// Swap reports its outcome as a bool, while every other positional editing member in this
        /// list returns void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        /// <summary>
        /// RemoveRange, like GetRange and ReverseRange, takes a start index and a count rather than
        /// two indexes.
        /// </summary>
        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataSubscription subscription);

        void Remove(DataSubscription subscription);

        bool Contains(DataSubscription subscription);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// GetEnumerator returns the non-generic IEnumerator from System.Collections, so each item
        /// read through it arrives typed as object.
        /// </summary>
        IEnumerator GetEnumerator();

        int Count { get; }

        /// <summary>
        /// Restating the Object members ToString, GetHashCode and Equals makes them part of this
        /// interface's own member list, so a COM client that holds only this interface can call
        /// them.
        /// </summary>
        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataSupplier

    /// <exclude />
    [Guid("5E3D45E3-D97D-45A4-B1E7-1C05AC268A88")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSupplier
    {
        /// <summary>
        /// The supplier object's contract: serialization, copying, identity, permission and its two
        /// child lists.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSupplier Clone();

        /// <summary>
        /// CopyFrom and CopyTo both take an existing DataSupplier and return void, so copying works
        /// between instances that already exist, unlike Clone, which returns a new one.
        /// </summary>
        void CopyFrom(DataSupplier supplier);

        void CopyTo(DataSupplier supplier);

        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string Details { get; set; }

        bool IsSystem { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// Permission has no setter here, so a COM client can read it, read its text form in
        /// PermissionText, or test a value with HasPermission, but cannot change it.
        /// </summary>
        Permission Permission { get; }

        string PermissionText { get; }

        string Uri { get; set; }

        /// <summary>
        /// Contents and Contacts are settable child lists; HasContents and HasContacts are
        /// read-only and are the members to check before working with them.
        /// </summary>
        DataContents Contents { get; set; }

        DataContacts Contacts { get; set; }

        bool HasContents { get; }

        bool HasContacts { get; }

        bool HasPermission(Permission permission);
    }
    #endregion

    #region Interface _DataSupplierInfo

    /// <exclude />
    [Guid("8D1A3BFF-130B-4740-81FE-B3FD19ADD460")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSupplierInfo
    {
        /// <summary>
        /// Carries the supplier's identity, permission and serialization members but has no
        /// Contents or Contacts, and adds a read-only DisplayName.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSupplierInfo Clone();

        void CopyFrom(DataSupplierInfo supplier);

        void CopyTo(DataSupplierInfo supplier);

        int Id { get; set; }

        string DisplayName { get; }

        string Code { get; set; }

        string Name { get; set; }

        string Details { get; set; }

        bool IsSystem { get; set; }

        object Tag { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        string Uri { get; set; }

        bool HasPermission(Permission permission);
    }
    #endregion

    #region Interface _DataSupplierInfos

    /// <exclude />
    [Guid("3E697BB3-F079-4D3B-ADDC-B201EE55173C")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSupplierInfos
    {
        /// <summary>
        /// List contract for DataSupplierInfo items, with the same members as the other list
        /// interfaces.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSupplierInfo[] ToArray();

        void FromArray(ref DataSupplierInfo[] suppliers);

        DataSupplierInfos Clone();

        DataSupplierInfo Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        DataSupplierInfo this[int index] { get; set; }

        void Add(DataSupplierInfo supplier);

        void AddRange(DataSupplierInfos suppliers);

        void Insert(int index, DataSupplierInfo supplier);

        void InsertRange(int index, DataSupplierInfos suppliers);

        DataSupplierInfos GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataSupplierInfo supplier);

        void Remove(DataSupplierInfo supplier);

        bool Contains(DataSupplierInfo supplier);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataSuppliers

    /// <exclude />
    [Guid("A505FCBA-C6F0-4D01-973E-B8141207D4F1")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSuppliers
    {
        /// <summary>
        /// List contract for full DataSupplier items; its Find and indexer return DataSupplier
        /// rather than DataSupplierInfo.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSupplier[] ToArray();

        void FromArray(ref DataSupplier[] suppliers);

        DataSuppliers Clone();

        DataSupplier Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        DataSupplier this[int index] { get; set; }

        void Add(DataSupplier supplier);

        void AddRange(DataSuppliers suppliers);

        void Insert(int index, DataSupplier supplier);

        void InsertRange(int index, DataSuppliers suppliers);

        DataSuppliers GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataSupplier supplier);

        void Remove(DataSupplier supplier);

        bool Contains(DataSupplier supplier);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataSuspect

    /// <exclude />
    [Guid("366A5422-204F-4D00-A0E9-44EE63576A90")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSuspect
    {
        /// <summary>
        /// The suspect object's contract: serialization and copying, plus status, observation,
        /// quality-check and action members.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSuspect Clone();

        void CopyFrom(DataSuspect suspect);

        void CopyTo(DataSuspect suspect);

        int Id { get; set; }

        int CheckId { get; set; }

        /// <summary>
        /// Status is exposed twice, as an int in StatusAsInt and as the SuspectStatus enum, and
        /// both have setters.
        /// </summary>
        int StatusAsInt { get; set; }

        SuspectStatus Status { get; set; }

        DateTime TestTime { get; set; }

        /// <summary>
        /// ObsIndex is likewise exposed as a DateTime and, in ObsIndexAsString, as a string, each
        /// with its own setter.
        /// </summary>
        DateTime ObsIndex { get; set; }

        string ObsIndexAsString { get; set; }

        string ThresholdMax { get; set; }

        string Dataset { get; set; }

        string AllocatedTo { get; set; }

        string Uri { get; set; }

        string Property { get; set; }

        string TestName { get; set; }

        string Version { get; set; }

        string Message { get; set; }

        string Code { get; set; }

        /// <summary>
        /// QualityType follows the same pattern: an int form in QualityTypeAsInt beside the
        /// QualityCheckType enum.
        /// </summary>
        int QualityTypeAsInt { get; set; }

        QualityCheckType QualityType { get; set; }

        /// <summary>
        /// Actions is a settable child list, and the read-only HasActions is the member to check
        /// before using it.
        /// </summary>
        SuspectActions Actions { get; set; }

        bool HasActions { get; }

        /// <summary>
        /// FullUri has only a getter, unlike the settable Uri above, so a client reads it but
        /// cannot assign it.
        /// </summary>
        string FullUri { get; }

        object Tag { get; set; }
    }
    #endregion

    #region Interface _DataSuspectCriteria

    /// <exclude />
    [Guid("85C5530F-2EC0-4C10-A715-BF5A701E364C")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSuspectCriteria
    {
        /// <summary>
        /// Filter values for selecting suspects: text fields, status, observation-index and
        /// modified date ranges, a Uri list, a free expression, custom criteria and a sort order.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSuspectCriteria Clone();

        void CopyFrom(DataSuspectCriteria criteria);

        void CopyTo(DataSuspectCriteria criteria);

        string Dataset { get; set; }

        string Code { get; set; }

        string Version { get; set; }

        string Property { get; set; }

        string Uri { get; set; }

        string TestName { get; set; }

        int StatusAsInt { get; set; }

        SuspectStatus Status { get; set; }

        /// <summary>
        /// ObsIndexFrom and ObsIndexTo are two separate DateTime bounds, each set on its own.
        /// </summary>
        DateTime ObsIndexFrom { get; set; }

        DateTime ObsIndexTo { get; set; }

        int CheckId { get; set; }

        bool MyTeam { get; set; }

        int QualityTypeAsInt { get; set; }

        QualityCheckType QualityType { get; set; }

        /// <summary>
        /// Uris is a settable StringCollection; the read-only HasUris is the member to check before
        /// using it.
        /// </summary>
        StringCollection Uris { get; set; }

        bool HasUris { get; }

        string Expression { get; set; }

        bool HasExpression { get; }

        /// <summary>
        /// The modified window appears both as a string in ModifiedRange and as the DateTime pair
        /// ModifiedFrom and ModifiedTo, all three settable.
        /// </summary>
        string ModifiedRange { get; set; }

        DateTime ModifiedFrom { get; set; }

        DateTime ModifiedTo { get; set; }

        string ModifiedBy { get; set; }

        /// <summary>
        /// Custom is a bool kept apart from CustomCriteria, the PropertyItems list, which has its
        /// own read-only HasCustomCriteria.
        /// </summary>
        bool Custom { get; set; }

        PropertyItems CustomCriteria { get; set; }

        bool HasCustomCriteria { get; }

        SortColumns SortOrder { get; set; }

        bool HasSortOrder { get; }

        bool StrictMatch { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// IsEmpty is a method rather than a property, and it returns a bool for the criteria as a
        /// whole.
        /// </summary>
        bool IsEmpty();

        /// <summary>
        /// Reset, ResetRange and ResetSortOrder are separate calls, so a client can clear just the
        /// range or just the sort order without a full Reset.
        /// </summary>
        void Reset();

        void ResetRange();

        void ResetSortOrder();
    }
    #endregion

    #region Interface _DataSuspects

    /// <exclude />
    [Guid("9B4918E0-6247-451A-82D9-0F40307634B3")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataSuspects
    {
        /// <summary>
        /// List contract for DataSuspect items, with the same members as the other list interfaces.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataSuspect[] ToArray();

        void FromArray(ref DataSuspect[] suspects);

        DataSuspects Clone();

        DataSuspect Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        DataSuspect this[int index] { get; set; }

        void Add(DataSuspect suspect);

        void AddRange(DataSuspects suspects);

        void Insert(int index, DataSuspect suspect);

        void InsertRange(int index, DataSuspects suspects);

        DataSuspects GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataSuspect suspect);

        void Remove(DataSuspect suspect);

        bool Contains(DataSuspect suspect);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataType

    /// <exclude />
    [Guid("6177591C-D756-453B-AD88-7508A1D354D5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataType
    {
        /// <summary>
        /// The data-type contract: serialization, copying, identity and permission, plus members
        /// that describe the type's base type, access, dimension and properties.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataType Clone();

        void CopyFrom(DataType type);

        void CopyTo(DataType type);

        /// <summary>
        /// BaseTypeId, AccessTypeId and DimensionId are ints, while BaseType, AccessorType and
        /// Dimension further down are typed objects.
        /// </summary>
        int BaseTypeId { get; set; }

        int AccessTypeId { get; set; }

        int DimensionId { get; set; }

        string DefaultValue { get; set; }

        PropertyItems Properties { get; set; }

        bool HasProperties { get; }

        UnitDimension Dimension { get; set; }

        /// <summary>
        /// AccessorType has only a getter, although the int AccessTypeId above can be set.
        /// </summary>
        AccessorType AccessorType { get;  }

        BaseType BaseType { get; set; }

        /// <summary>
        /// Attributes is read-only and typed BaseTypeAttribute; the Is flags that follow are
        /// read-only too.
        /// </summary>
        BaseTypeAttribute Attributes { get; }

        /// <summary>
        /// Each Is member from here down has only a getter, so a COM client can test these traits
        /// but cannot set them.
        /// </summary>
        bool IsScalar { get; }

        bool IsPrimitive { get; }

        bool IsSeries { get; }

        bool IsVector { get; }

        bool IsCurve { get; }

        bool IsMatrix { get; }

        bool IsStructure { get; }

        bool IsSparse { get; }

        bool IsAggregatedCurve { get; }

        bool IsAccessor { get; }

        bool IsBrowsable { get; }

        bool IsCatalog { get; }

        bool IsCollection { get; }

        bool IsExtension { get; }

        bool IsFilterable { get; }

        bool IsMultiDimension { get; }

        bool IsProfile { get; }

        bool IsReference { get; }

        string Uri { get; set; }

        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        int IconId { get; set; }

        bool IsSystem { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataTypes

    /// <exclude />
    [Guid("B13B58A3-915C-444C-BC8E-DE9BEF91C552")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataTypes
    {
        /// <summary>
        /// List contract for DataType items, with the same members as the other list interfaces.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataType[] ToArray();

        void FromArray(ref DataType[] types);

        DataTypes Clone();

        DataType Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        DataType this[int index] { get; set; }

        void Add(DataType type);

        void AddRange(DataTypes types);

        void Insert(int index, DataType type);

        void InsertRange(int index, DataTypes types);

        DataTypes GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataType type);

        void Remove(DataType type);

        bool Contains(DataType type);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DataUser

    /// <exclude />
    [Guid("D4C3D0B3-D675-458C-8FFC-AC71DFE26848")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataUser
    {
        /// <summary>
        /// The smallest object contract here: serialization and copying plus Id, UserId and Tag,
        /// with no Code, Name or Uri.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataUser Clone();

        void CopyFrom(DataUser user);

        void CopyTo(DataUser user);

        int Id { get; set; }

        int UserId { get; set; }

        object Tag { get; set; }
    }
    #endregion

    #region Interface _DataUsers

    /// <exclude />
    [Guid("FBA99362-FFDD-4583-A925-2B393FBA562A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataUsers
    {
        /// <summary>
        /// List contract for DataUser items; unlike the other list interfaces it has no GetUris,
        /// since DataUser has no Uri.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataUser[] ToArray();

        void FromArray(ref DataUser[] users);

        DataUsers Clone();

        DataUser Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        DataUser this[int index] { get; set; }

        void Add(DataUser user);

        void AddRange(DataUsers users);

        void Insert(int index, DataUser user);

        void InsertRange(int index, DataUsers users);

        DataUsers GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DataUser user);

        void Remove(DataUser user);

        bool Contains(DataUser user);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DatasetPackage

    /// <exclude />
	[Guid("57789050-5246-4F32-B668-6283365187DD")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DatasetPackage
	{
        /// <summary>
        /// The dataset-package contract: identity, a read-only DisplayName, PackageId and
        /// ContentSetId, Uri and permission.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DatasetPackage Clone();

        void CopyFrom(DatasetPackage datasetPackage);

        void CopyTo(DatasetPackage datasetPackage);

        int Id { get; set; }

        string DisplayName { get; }

        string Code { get; set; }

        string Name { get; set; }

        string Details { get; set; }

        /// <summary>
        /// PackageId and ContentSetId are plain ints that can be set, separate from the package's
        /// own Id.
        /// </summary>
        int PackageId { get; set; }

        int ContentSetId { get; set; }

        string Uri { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);
    }
    #endregion

    #region Interface _DatasetPackages

    /// <exclude />
	[Guid("10B07E16-E8E3-4900-A5EF-F2D9EAABDDCE")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DatasetPackages
    {
        /// <summary>
        /// List contract for DatasetPackage items, with the same members as the other list
        /// interfaces.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DatasetPackage[] ToArray();

        void FromArray(ref DatasetPackage[] datasetPackages);

        DatasetPackages Clone();

        DatasetPackage Find(object expression, FindByMethod findBy,
            int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        DatasetPackage this[int index] { get; set; }

        void Add(DatasetPackage datasetPackage);

        void AddRange(DatasetPackages datasetPackages);

        void Insert(int index, DatasetPackage datasetPackage);

        void InsertRange(int index, DatasetPackages datasetPackages);

        DatasetPackages GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DatasetPackage datasetPackage);

        void Remove(DatasetPackage datasetPackage);

        bool Contains(DatasetPackage datasetPackage);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _DocumentInfo

    /// <exclude />
    [Guid("7850C90E-9B5A-4778-9BDD-05052C4E8AC9")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DocumentInfo
    {
        /// <summary>
        /// The document contract: a string Id, file name, server path and content, with file read
        /// and write.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DocumentInfo Clone();

        void CopyFrom(DocumentInfo document);

        void CopyTo(DocumentInfo document);

        /// <summary>
        /// ReadFrom and WriteTo take a file name and a compression flag defaulting to false, and
        /// report their outcome as a bool; the flag is named compressed in one and isCompressed in
        /// the other.
        /// </summary>
        bool ReadFrom(string filename, bool compressed = false);

        bool WriteTo(string filename, bool isCompressed = false);

        /// <summary>
        /// Id is a string here, whereas every other object interface in this namespace that has an
        /// Id uses an int.
        /// </summary>
        string Id { get; set; }

        string Filename { get; set;  }

        string ServerPath { get; set; }

        string Content { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// HasDocument and HasContent are read-only checks, separate from the settable Filename and
        /// Content.
        /// </summary>
        bool HasDocument { get; }

        bool HasContent { get; }
    }
    #endregion

    #region Interface _DocumentInfos

    /// <exclude />
    [Guid("8CA6B16C-CC4A-4EA2-B353-F5E5935B3F62")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DocumentInfos
    {
        /// <summary>
        /// List contract for DocumentInfo items; it has no GetIds or GetUris.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DocumentInfo[] ToArray();

        void FromArray(ref DocumentInfo[] documents);

        DocumentInfos Clone();

        /// <summary>
        /// Because DocumentInfo's Id is a string, excludeId is a string that defaults to null here
        /// instead of an int defaulting to Int32.MinValue.
        /// </summary>
        DocumentInfo Find(object expression, FindByMethod findBy,
            string excludeId = null, bool ignoreCase = true);

        DocumentInfo this[int index] { get; set; }

        void Add(DocumentInfo document);

        void AddRange(DocumentInfos documents);

        void Insert(int index, DocumentInfo document);

        void InsertRange(int index, DocumentInfos documents);

        DocumentInfos GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(DocumentInfo document);

        void Remove(DocumentInfo document);

        bool Contains(DocumentInfo document);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
    #endregion

    #region Interface _Event

    /// <exclude />
	[Guid("A8803859-E0AB-46A8-AF0E-310CCDE7BC60")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Event
	{
        /// <summary>
        /// The event contract: serialization and copying, plus timing, user, status, message, Uri,
        /// properties, identities and RefId.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Event Clone();

        void CopyFrom(Event @event);

        void CopyTo(Event @event);

        int Id { get; set; }

        DateTime CreatedDate { get; set; }

        DateTime StartTime { get; set; }

        DateTime EndTime { get; set; }

        string User { get; set; }

        EventStatusType StatusType { get; set; }

        string Message { get; set; }

        string Uri { get; set; }

        PropertyItems Properties { get; set; }

        /// <summary>
        /// Identities and Properties are settable lists, each with a read-only Has check further
        /// down.
        /// </summary>
        Identities Identities { get; set; }

        int RefId { get; set; }

        bool HasProperties { get; }

        bool HasIdentities { get; }

        object Tag { get; set; }
    }
    #endregion

    #region Interface _EventSearchCriteria

    /// <exclude />
    [Guid("3E724D2D-A2E5-4C27-A56E-AAD493845E40")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _EventSearchCriteria
    {
        /// <summary>
        /// Filter values for selecting events: type code, a time window, message, user, expression,
        /// modified range, custom criteria, sort order and origin.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        EventSearchCriteria Clone();

        void CopyFrom(EventSearchCriteria criteria);

        void CopyTo(EventSearchCriteria criteria);

        string TypeCode { get; set; }

        DateTime StartTime { get; set; }

        DateTime EndTime { get; set; }

        string Message { get; set; }

        string User { get; set; }

        string Expression { get; set; }

        string ModifiedRange { get; set; }

        DateTime ModifiedFrom { get; set; }

        DateTime ModifiedTo { get; set; }

        bool StrictMatch { get; set; }

        bool Custom { get; set; }

        PropertyItems CustomCriteria { get; set; }

        SortColumns SortOrder { get; set; }

        /// <summary>
        /// Origin appears both as the int OriginId and as the OriginKind enum, each with its own
        /// setter.
        /// </summary>
        int OriginId { get; set; }

        OriginKind Origin { get; set; }

        object Tag { get; set; }

        bool HasExpression { get; }

        bool HasCustomCriteria { get; }

        bool HasSortOrder { get; }

        /// <summary>
        /// IsEmpty and the three Reset methods mirror those on the suspect criteria, so the range
        /// or sort order can be cleared without a full Reset.
        /// </summary>
        bool IsEmpty();

        void Reset();

        void ResetRange();

        void ResetSortOrder();
    }
    #endregion

    #region Interface _DocumentActions

    /// <exclude />
    [Guid("509CE901-71A6-467C-827E-050D1E0D857E")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DocumentActions : IServerConnection
    {
        /// <summary>
        /// The document-action contract: it derives from IServerConnection and restates the
        /// connection members before adding the document calls.
        /// </summary>
        ServerUri ServerUri { get; }

        bool Connected { get; }

        string LoginId { get; }

        string Version { get; }

        string TimeZone { get; }

        string BuildVersion { get; }

        DateTime BuildDate { get; }

        /// <summary>
        /// TestConnection returns a bool instead of taking an argument, so a client can probe the
        /// link without changing any state.
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// Error state is readable through HasException and Exception, and ClearException resets
        /// it.
        /// </summary>
        bool HasException { get; }

        void ClearException();

        Base.ExceptionEventArgs Exception { get; }

        void Reset();

        void Abort();

        void Disconnect();

        /// <summary>
        /// Connect and Reconnect each take the ServerUri to use; Disconnect, Abort and Reset take
        /// no argument.
        /// </summary>
        void Connect(ServerUri serverUri);

        void Reconnect(ServerUri serverUri);

        /// <summary>
        /// CancelAsync takes an object userState that identifies which call to cancel.
        /// </summary>
        void CancelAsync(object userState);

        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        /// <summary>
        /// Save, update and delete come in single and list forms, each returning a bool.
        /// </summary>
        bool SaveDocument(DocumentInfo document);

        bool SaveDocuments(DocumentInfos documents);

        bool UpdateDocument(DocumentInfo document);

        bool UpdateDocuments(DocumentInfos documents);

        bool DeleteDocument(DocumentInfo document);

        bool DeleteDocuments(DocumentInfos documents);

        /// <summary>
        /// GetDocument takes a DocumentInfo as its argument and returns a DocumentInfo, and
        /// GetDocuments does the same with lists.
        /// </summary>
        DocumentInfo GetDocument(DocumentInfo document);

        DocumentInfos GetDocuments(DocumentInfos documents);
    }
    #endregion

    #region Interface _EventActions

    /// <exclude />
	[Guid("5669933C-08C7-489B-8F2B-C15B416D1120")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _EventActions : IServerConnection
	{
        /// <summary>
        /// The event-action contract: it derives from IServerConnection, restates the connection
        /// members and adds calls that take an OriginKind.
        /// </summary>
        ServerUri ServerUri { get; }

        bool Connected { get; }

        string LoginId { get; }

        string Version { get; }

        string TimeZone { get; }

        string BuildVersion { get; }

        DateTime BuildDate { get; }

        bool TestConnection();

        bool HasException { get; }

        void ClearException();

        Base.ExceptionEventArgs Exception { get; }

        void Reset();

        void Abort();

        void Disconnect();

        void Connect(ServerUri serverUri);

        void Reconnect(ServerUri serverUri);

        void CancelAsync(object userState);

        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        /// <summary>
        /// The event is passed by ref, so the implementation is able to assign a different Event
        /// back to the caller's variable; refId and kind are passed by value.
        /// </summary>
        bool CreateEvent(int refId, ref Event @event, OriginKind kind);

        bool CreateEvents(int refId, ref Events events, OriginKind kind);

        /// <summary>
        /// UpdateEvent and UpdateEvents follow the same ref pattern as the create calls.
        /// </summary>
        bool UpdateEvent(int refId, ref Event @event, OriginKind kind);

        bool UpdateEvents(int refId, ref Events events, OriginKind kind);

        /// <summary>
        /// Delete takes event ids, one int or an Int32Collection, rather than Event objects, plus
        /// the OriginKind.
        /// </summary>
        bool DeleteEvent(int id, OriginKind kind);

        bool DeleteEvents(Int32Collection ids, OriginKind kind);

        /// <summary>
        /// GetEvents looks up by a single refId, and GetEventsForRefIds by a collection of refIds.
        /// </summary>
        Events GetEvents(int refId, OriginKind kind);

        Events GetEventsForRefIds(Int32Collection refIds, OriginKind kind);

        /// <summary>
        /// SearchEvents takes a criteria object plus page and pageSize, so results can be fetched
        /// one page at a time.
        /// </summary>
        Events SearchEvents(EventSearchCriteria criteria, int page, int pageSize);
    }
    #endregion
}
