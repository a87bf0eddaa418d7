/*
 * Declares the shared vocabulary of the API: enums for versioning modes, version status bits,
 * reason categories, search kinds, quality-check and suspect states and purging modes, plus hidden
 * COM-facing interfaces for access types and automatic data quality checks and their collections.
 * Each type carries a fixed Guid, so COM clients see a stable identity for it. The collection
 * interfaces share one list-like shape of cloning, XML and JSON round-trips, lookup and
 * index-based editing. The enum numbers are written out where gaps or negatives matter, so
 * reordering members leaves those values unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("627E2EB9-3FCB-4752-9C32-87058D618414")]
    public enum VersionType
    {
        /// <summary>
        /// None is the default value of the enum and has no Description attribute, so reading the
        /// DescriptionAttribute through reflection finds nothing for it.
        /// </summary>
        None = 0,
        [Description("Freeform")]
        Freeform = 1,
        [Description("Single")]
        Single = 2,
        [Description("Multiple data sources/single version")]
        MultiSource =3,
        [Description("Snapshot and apply to default")]
        SnapshotAndApply = 4,
        [Description("Save new as dated copy and apply to default")]
        SnapshotChangedAndApply = 5,
        [Description("Always a new version")]
        AlwaysNew = 6,
        [ Description("Corrections force a snapshot to default")]
        SnapshotOnCorrections = 7,
        [Description("Corrections force a snapshot with last correction time")]
        SnapshotWithLastTimeOnCorrections = 8,
        [Description("Snapshot default version and replace with new data")]
        SnapshotAndFullNew = 9,
        /// <summary>
        /// PropertyVersioning stands apart at 20, leaving 10 to 19 free, and has no Description
        /// attribute.
        /// </summary>
        PropertyVersioning = 20,
    }

    [Flags, Serializable]
    [Guid("E76CFE15-FE13-489D-8303-0A2B3F689097")]
    public enum VersionStatus
    {
        /// <summary>
        /// The values are bit flags. StateMask (0x7) spans the low three bits, 0x1 to 0x4, and
        /// State is the lowest of them. Approved, Locked and Exported sit above the mask, so they
        /// can be set or tested apart from it. For example, 0x8 | 0x3 = 0xB, and 0xB &amp;
        /// StateMask gives back 0x3.
        /// </summary>
        None            = 0x0,
        State           = 0x1,
        StateMask       = 0x7,
        Approved        = 0x8,
        Locked          = 0x10,
        Exported        = 0x20,
    }

    [Serializable]
    [Guid("E0E2FE98-5A7D-408B-9153-B1557E8013E3")]
    public enum VersionState
    {
        /// <summary>
        /// Values run from 0 to 3, so the largest, Valid = 3, fits inside the three bits of
        /// VersionStatus.StateMask.
        /// </summary>
        Unchecked = 0,
        Failed = 1,
        Plausible = 2,
        Valid = 3,
    }

    [Serializable]
    [Guid("79CD3540-C30D-48DF-861D-D72C4F3FF8F0")]
    public enum ReasonCategory
    {
        /// <summary>
        /// Values are implicit, from General = 0 to MatrixDefinition = 6. Inserting a member
        /// mid-list shifts every later value; Workflow, now 5, would become 6.
        /// </summary>
        General,
        Data,
        CurveDefinition,
        RulePackage,
        Transform,
        Workflow,
        MatrixDefinition,
    }

    /// <summary>
    /// Flags: members can be combined, for example Models | Groups = 0x3. Each value must stay a
    /// single bit; the kinds outgrow 32 bits, so the enum is a long.
    /// </summary>
    [Serializable]
    [Flags]
    [Guid("1ABADDEB-A61F-4e5c-A0F4-4D3D99F47B46")]
    public enum SearchKind : long
    {
        /// <summary>
        /// No kind chosen.
        /// </summary>
        None = 0,
        Models = 0x1,
        Groups = 0x2,
        Templates = 0x4,
        ModelProperties = 0x8,
        Events = 0x10,
        GroupModels = 0x20,
        GroupConstituents = 0x40,
        Auditing = 0x80,
        Notifications = 0x800,
        DataContents = 0x1000,
        DataLoads = 0x2000,
        QualityChecks = 0x4000,
        DataSuspects = 0x8000,
        PropertyTable = 0x10000,
        FormulaModels = 0x20000,
        /// <summary>
        /// Kinds of the search screen and its option pages; each takes the next free single bit.
        /// </summary>
        Series = 0x40000L,
        Catalogues = 0x80000L,
        TemplateViews = 0x100000L,
        AdHocModels = 0x200000L,
        SharedGroups = 0x400000L,
        QuickModels = 0x800000L,
        QuickGroups = 0x1000000L,
        QuickSearch = 0x2000000L,
        OneClickSearch = 0x4000000L,
        Profiles = 0x8000000L,
        Datasets = 0x10000000L,
        DataPackages = 0x20000000L,
        Configurations = 0x40000000L,
        Entity = 0x80000000L,
        Form = 0x100000000L,
        Container = 0x200000000L,
        ViewData = 0x400000000L,
        Basic = 0x800000000L,
        Name = 0x1000000000L,
        Text = 0x2000000000L,
        Detail = 0x4000000000L,
        Numerical = 0x8000000000L,
        Logical = 0x10000000000L,
        Files = 0x20000000000L,
        KeyRing = 0x40000000000L,
        Packages = 0x80000000000L,
        Security = 0x100000000000L,
        ManagedFeatures = 0x200000000000L,
        ManagedProcesses = 0x400000000000L,
        AuditProcesses = 0x800000000000L,
        Services = 0x1000000000000L,
        Devices = 0x2000000000000L,
        // The IDE's search bar kinds and search-by fields (050 explorer and search tabs).
        Isin = 0x4000000000000L,
        Collections = 0x8000000000000L,
        PropertyValue = 0x10000000000000L,
        Version = 0x20000000000000L,
        SearchBySubject = 0x40000000000000L,
        Symbol = 0x80000000000000L,
        Variables = 0x100000000000000L,
        CurveTenor = 0x200000000000000L,
        Alias = 0x400000000000000L,
        Description = 0x800000000000000L,
        // The model search kinds of the browser and the tools' search screen.
        Constants = 0x1000000000000000L,
        /// <summary>
        /// Curves is bit 61, the highest bit set in All. A new kind would take 0x4000000000000000
        /// and must also be ORed into All, or searches for All skip it. Bit 63 would make the long
        /// value negative.
        /// </summary>
        Curves = 0x2000000000000000L,
        /// <summary>
        /// Every kind above (bits 0x100-0x400 are unused).
        /// </summary>
        All = 0x3FFFFFFFFFFFF8FFL,
    }

    /// <summary>
    /// A COM-facing view of AccessType that is hidden from IntelliSense and marked not
    /// CLS-compliant. Its members repeat the shape used by the other single-item interfaces here:
    /// XML and JSON round-trips, cloning and copying, an id, name and uri, and a permission check.
    /// </summary>
    [CLSCompliant(false)]
    [Guid("6905689E-D7CA-4B8E-80A6-04A00E42F0DF")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AccessType
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone returns a new AccessType, while CopyFrom and CopyTo move values between two
        /// existing instances in either direction.
        /// </summary>
        AccessType Clone();
        void CopyFrom(AccessType type);
        void CopyTo(AccessType type);
        int                Id { get; set; }
        string             Name { get; set; }
        string             Accessor { get; set; }
        string Description { get; set; }
        bool IsSystem { get; set; }
        AccessorType AccessorType { get; }
        BaseTypeAttribute Attributes { get; }
        ObteTo.Gdm.Base.Permission Permission { get; }
        string PermissionText { get; }
        string Uri { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// The argument is a Gdm.Base Permission value, the same type exposed by the read-only
        /// Permission property.
        /// </summary>
        bool HasPermission(ObteTo.Gdm.Base.Permission permission);
        string DisplayName { get; }
    }

    [CLSCompliant(false)]
    [Guid("49EC51C4-22D3-4AB5-ADE9-03FAD215863D")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AutomaticDataQualities
    {
        /// <summary>
        /// When no argument is given, callers sort by SortByMethod.Default.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Default);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        AutomaticDataQuality[] ToArray();
        /// <summary>
        /// The array is passed by ref, so an implementation may replace the caller's array
        /// reference as well as read it.
        /// </summary>
        void FromArray(ref AutomaticDataQuality[] dataQualities);
        AutomaticDataQualities Clone();
        /// <summary>
        /// With the defaults, excludeId is int.MinValue and ignoreCase is true, so a call with only
        /// an expression and a method passes those values.
        /// </summary>
        AutomaticDataQuality Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection  GetIds();
        StringCollection GetUris();
        void Add(AutomaticDataQuality dataQuality);
        void AddRange(AutomaticDataQualities dataQualities);
        void Insert(int index, AutomaticDataQuality dataQuality);
        void InsertRange(int index, AutomaticDataQualities dataQualities);
        AutomaticDataQualities GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        AutomaticDataQuality this[int index] { get; set; }
        int IndexOf(AutomaticDataQuality dataQuality);
        void Remove(AutomaticDataQuality dataQuality);
        bool Contains(AutomaticDataQuality dataQuality);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        /// <summary>
        /// ToString, GetHashCode and Equals are declared again here so that they are part of this
        /// interface's own member list, not only inherited from object.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    [CLSCompliant(false)]
    [Guid("C5FD0526-4C70-474C-AD86-9CB9B910862B")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AutomaticDataQuality
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        AutomaticDataQuality Clone();
        void CopyFrom(AutomaticDataQuality dataQuality);
        void CopyTo(AutomaticDataQuality dataQuality);
        string CodeFilter { get; set; }
        string VersionName { get; set; }
        /// <summary>
        /// Approval type and version state each appear twice, once as an int and once as an enum
        /// (QualityCheckApprovalType and DeployState), both settable.
        /// </summary>
        int ApprovalTypeAsInt { get; set; }
        QualityCheckApprovalType ApprovalType { get; set; }
        string ApprovalNames { get; set; }
        StringCollection ApprovalRules { get; set; }
        bool HasApprovalRules { get; }
        string Property { get; set; }
        bool IsStringStatusEnabled { get; set; }
        int TransitionStatus { get; set; }
        int FailedType { get; set; }
        string TestNames { get; set; }
        StringCollection Rules { get; set; }
        PropertyItems Properties { get; set; }
        bool HasRules { get; }
        bool HasProperties { get; }
        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string AllocateTo { get; set; }
        QualityCheckType Type { get; }
        int TriggerType { get; set; }
        string Dataset { get; set; }
        string DataPackage { get; set; }
        int GroupId { get; set; }
        int PrimaryDatasetPackageId { get; set; }
        int SecondaryDatasetPackageId { get; set; }
        bool IsDisabled { get; set; }
        int Version { get; set; }
        int VersionStateAsInt { get; set; }
        DeployState VersionState { get; set; }
        string ModifiedBy { get; set; }
        string ModifiedReason { get; set; }
        DateTime ModifiedDate { get; set; }
        ObteTo.Gdm.Base.Permission Permission { get; }
        string PermissionText { get; }
        string Uri { get; set; }
        object Tag { get; set; }
        bool HasPermission(ObteTo.Gdm.Base.Permission permission);
        string ToString();
    }

    [Serializable]
    [Guid("A7110435-C576-4309-9AF7-03287BFA022D")]
    public enum QualityCheckApprovalType
    {
        /// <summary>
        /// Implicit values run from 0 to 3, with None as the default.
        /// </summary>
        None,
        Manual,
        Valid,
        Custom,
    }

    [Serializable]
    [Guid("C8F6B051-C904-43DB-A8F7-F8588D787377")]
    public enum SuspectActionStatus
    {
        /// <summary>
        /// No member is 0, so default(SuspectActionStatus) is an unnamed value, distinct from
        /// Unspecified = -1.
        /// </summary>
        Unspecified = -1,
        Allocate = 1,
        Approve = 2,
        ManualCorrection = 3,
        AutoCorrection = 4,
        UpdateCorrection = 5,
        ChaseVendor = 6,
        RecheckException = 7,
        Rechecked = 8,
        StatusChange = 9,
        Suspect = 10,
    }

    [Serializable]
    [Guid("31A483DF-BDF4-4470-8787-B79C742AFC2A")]
    public enum SuspectStatus
    {
        /// <summary>
        /// The negative values Open and Closed sit apart from the stored progression, which runs
        /// from New = 0 through Seen, Vendor, Corrected, Approved and NonIssue up to Archived = 99.
        /// The default value is New.
        /// </summary>
        Unspecified = -1,
        Open = -2,
        Closed = -3,
        New = 0,
        Seen = 1,
        Vendor = 2,
        Corrected = 10,
        Approved = 11,
        NonIssue = 20,
        Archived = 99,
    }

    [Serializable]
    [Guid("53E4C4A4-15CD-4033-895C-A4EA47B2759E")]
    public enum QualityCheckStatus
    {
        /// <summary>
        /// The default value is Success = 0. Failed and Unspecified are negative, and positive
        /// values mark outcomes that are neither success nor failure.
        /// </summary>
        Unspecified = -2,
        Failed = -1,
        Success = 0,
        Suspects = 1,
        Waiting = 2,
    }

    [Serializable]
    [Guid("1BD76DFE-9C2E-43dd-A4DD-31C0A5AF62B0")]
    public enum PurgingType
    {
        /// <summary>
        /// Days and Versions are the two purging modes, and None = 0 is the default.
        /// </summary>
        None        = 0,
        Days        = 1,
        Versions    = 2,
    }

    [Guid("B4EE9A23-0A9B-418C-A722-3A88333735C5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AccessTypes
    {
        /// <summary>
        /// Has the same collection shape as _AutomaticDataQualities, typed for AccessType and
        /// AccessTypes instead.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Default);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        AccessType[] ToArray();
        void FromArray(ref AccessType[] types);
        AccessTypes Clone();
        AccessType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection  GetIds();
        StringCollection GetUris();
        void Add(AccessType type);
        void AddRange(AccessTypes types);
        void Insert(int index, AccessType type);
        void InsertRange(int index, AccessTypes types);
        AccessTypes GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        AccessType this[int index] { get; set; }
        int IndexOf(AccessType type);
        void Remove(AccessType type);
        bool Contains(AccessType type);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    [Serializable]
    [Guid("6CB06080-4760-4298-8C1B-7D5EFAA63B24")]
    public enum PropertyCheckState
    {
        /// <summary>
        /// The numbering differs from VersionState: Failed is 2 here but 1 there, and Valid is 1
        /// here but 3 there. Casting an int from one enum to the other therefore changes its
        /// meaning.
        /// </summary>
        Unchecked = 0,
        Valid = 1,
        Failed = 2,
    }
}
