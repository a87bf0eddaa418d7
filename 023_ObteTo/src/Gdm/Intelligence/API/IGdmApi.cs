/*
 * Declares the interop-facing interfaces for a rule-management API. The item interfaces cover
 * facts, rules, functions, imports, errors, expander lines, expanders and expander categories.
 * Each can be written to and filled from XML or JSON, cloned into its concrete class, and copied
 * into or from another instance. Each list interface offers one shared ordered-list surface: add,
 * insert, range, swap, reverse, sort, Find, indexing and enumeration. Lists hold the matching
 * items, a category holds RuleExpanders, and an expander holds RuleExpanderLines plus a Parent
 * expander. _IntelligenceActions combines connection, exception and disposal contracts with
 * operations that fetch, lock, version, deploy, check, document and delete rule packages, expander
 * categories, snippets and logs, and insert facts.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>
    /// GuidAttribute pins the GUID that COM interop uses as this interface's identity, so it stays
    /// fixed across rebuilds; changing it breaks clients bound to the old value. EditorBrowsable
    /// Never hides the interface from editor completion.
    /// </summary>
    [GuidAttribute("1D589F3D-6733-45C3-B35B-3A07DCDFA8AC"), CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _VeldeliaFact
    {
        /// <summary>
        /// ToXml and FromXml form a round-trip pair, as do ToJson and FromJson; the From methods
        /// return void, so they fill the existing instance rather than create a new one.
        /// </summary>
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        /// <summary>
        /// Clone returns the concrete VeldeliaFact class, not this interface, so callers get an
        /// instance they can pass straight to CopyFrom or CopyTo.
        /// </summary>
        VeldeliaFact Clone();

        /// <summary>
        /// CopyFrom pulls values from the argument into this instance; CopyTo below pushes them the
        /// other way, so the receiver of the change differs between the two.
        /// </summary>
        void CopyFrom(VeldeliaFact fact);

        void CopyTo(VeldeliaFact fact);

        string Name { get; set; }

        string ClassName { get; set; }

        string Uri { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// Redeclaring ToString here makes it callable through the interface itself, as the
        /// redeclared GetHashCode and Equals are on the list interfaces.
        /// </summary>
        string ToString();
    }

    [GuidAttribute("F2F89E5B-EEAD-4431-9330-44BB9EB9279A"), CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _VeldeliaFacts
    {
        /// <summary>
        /// Sort returns void and reorders the list in place; leaving out the argument sorts by
        /// SortByMethod.Default.
        /// </summary>
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        VeldeliaFact[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's array reference as
        /// well as read it.
        /// </summary>
        void FromArray(ref VeldeliaFact[] facts);

        VeldeliaFacts Clone();

        /// <summary>
        /// How expression is matched is chosen by findBy, and one item is returned. excludeId
        /// defaults to int.MinValue (-2147483648), and matching is case-insensitive unless
        /// ignoreCase is passed as false.
        /// </summary>
        VeldeliaFact Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        void Add(VeldeliaFact fact);

        void AddRange(VeldeliaFacts facts);

        void Insert(int index, VeldeliaFact fact);

        void InsertRange(int index, VeldeliaFacts facts);

        /// <summary>
        /// GetRange returns a new VeldeliaFacts holding count items starting at index, unlike
        /// RemoveRange and ReverseRange, which change this list.
        /// </summary>
        VeldeliaFacts GetRange(int index, int count);

        /// <summary>
        /// Swap is the only mutator here that reports a bool result; the other list changes return
        /// void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        VeldeliaFact this[int index] { get; set; }

        int IndexOf(VeldeliaFact fact);

        void Remove(VeldeliaFact fact);

        bool Contains(VeldeliaFact fact);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// The enumerator is the non-generic one, so a foreach over the list yields object and
        /// needs a cast to VeldeliaFact.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    /// <summary>
    /// Inherits the IServerConnection, IException and IDisposable contracts and redeclares
    /// connection and exception members directly on this interface. Rule, snippet, log and fact
    /// operations are added alongside them.
    /// </summary>
    [GuidAttribute("4416136A-C517-4505-8C30-205717BBEE45"), CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _IntelligenceActions : ObteTo.Gdm.API.IServerConnection, ObteTo.Gdm.Core.IException, IDisposable
    {
        ObteTo.Gdm.API.ServerUri ServerUri { get; }

        bool Connected { get; }

        string LoginId { get; }

        string Version { get; }

        string TimeZone { get; }

        string BuildVersion { get; }

        /// <summary>
        /// BuildDate is a non-nullable DateTime, so it always holds a value.
        /// </summary>
        System.DateTime BuildDate { get; }

        bool TestConnection();

        /// <summary>
        /// Error state is split into a flag (HasException), a detail object (Exception, an
        /// ExceptionEventArgs) and a reset (ClearException).
        /// </summary>
        bool HasException { get; }

        void ClearException();

        ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }

        void Reset();

        void Abort();

        void Disconnect();

        /// <summary>
        /// Connect and Reconnect both take the target ServerUri; the current one can be read back
        /// through the ServerUri property.
        /// </summary>
        void Connect(ObteTo.Gdm.API.ServerUri serverUri);

        void Reconnect(ObteTo.Gdm.API.ServerUri serverUri);

        /// <summary>
        /// userState is the caller-chosen token that picks which pending asynchronous call to
        /// cancel.
        /// </summary>
        void CancelAsync(object userState);

        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        RuleSnippets GetAllSnippets();

        RuleSnippets GetSnippets(string type);

        RuleSnippet GetSnippetForUri(string uri);

        RuleSnippet GetSnippet(int id);

        bool DeleteSnippet(int id);

        /// <summary>
        /// Passed by ref, so the caller's snippet reference may be replaced by the callee; the bool
        /// reports the outcome.
        /// </summary>
        bool UpdateSnippet(ref RuleSnippet snippet);

        bool RemoveRuleLog(string name);

        RuleLog GetRuleLog(string name);

        ObteTo.Gdm.Base.StringCollection GetAllRuleLogNames();

        bool InsertFacts(VeldeliaFacts facts);

        bool InsertFact(VeldeliaFact fact);

        /// <summary>
        /// versionState is a plain int here, while SetRulePackageVersionState takes a DeployState
        /// enum.
        /// </summary>
        RuleExpanderCategory GetRuleExpanderCategoryForName(string name, int versionState);

        RuleExpanderCategory GetRuleExpanderCategory(int id);

        bool DeleteRuleExpanderCategory(int id);

        /// <summary>
        /// The parameter is named package but carries a RuleExpanderCategory, passed by ref so the
        /// caller's reference may be replaced.
        /// </summary>
        bool UpdateRuleExpanderCategory(ref RuleExpanderCategory package);

        RuleExpanderCategory GetLatestRuleExpanderCategory(string name);

        ObteTo.Gdm.Base.StringCollection GetExpanderCategories();

        RuleExpanderCategories GetRuleExpanderOverviews();

        RuleExpanderCategories GetRuleExpanderCategories(string name);

        /// <summary>
        /// Test and production states are set per category version id, while rollback works on the
        /// category name.
        /// </summary>
        bool SetTestRuleExpanderCategory(int id);

        bool SetProductionRuleExpanderCategory(int id);

        bool RollbackRuleExpanderCategory(string name);

        RulePackageInfos GetAllRulePackageInfos();

        RulePackages GetRulePackagesForType(string type);

        RulePackage GetRulePackageForName(string name, int versionState);

        RulePackageInfos GetRulePackageInfos(string name);

        RulePackages GetAllRulePackages();

        RulePackages GetRulePackages(string name);

        RulePackage GetLatestRulePackage(string name);

        RulePackage GetRulePackage(int id);

        ObteTo.Gdm.Base.StringCollection GetPackageNames();

        /// <summary>
        /// AcquireLock returns a string, and RemoveLock takes the same package name and reports
        /// success as a bool.
        /// </summary>
        string AcquireLock(string packageName);

        bool RemoveLock(string packageName);

        /// <summary>
        /// Sets one package version's deploy state by id; RollbackRulePackage below works by
        /// package name instead.
        /// </summary>
        bool SetRulePackageVersionState(int id, ObteTo.Gdm.Base.DeployState state);

        bool RollbackRulePackage(string name);

        bool DeleteRulePackageVersion(int id);

        /// <summary>
        /// Deletes versions in bulk by an Int32Collection of ids, while DeleteRulePackages takes a
        /// StringCollection named uris.
        /// </summary>
        bool DeleteRulePackageVersions(ObteTo.Gdm.Base.Int32Collection ids);

        bool DeleteRulePackages(ObteTo.Gdm.Base.StringCollection uris);

        bool DeleteRulePackage(string name);

        /// <summary>
        /// Documentation can be read and written either by package id or by uri; each setter
        /// reports success as a bool.
        /// </summary>
        string GetPackageDocumentation(int id);

        string GetPackageDocumentationForUri(string uri);

        bool SetPackageDocumentation(int id, string content);

        bool SetPackageDocumentationForUri(string uri, string content);

        /// <summary>
        /// CheckRulePackage returns its findings as a RuleErrors list rather than a bool, unlike
        /// UpdateRulePackage and CreateRulePackage below.
        /// </summary>
        RuleErrors CheckRulePackage(RulePackage package);

        /// <summary>
        /// Both update and create take the package by ref, so the caller's reference may be
        /// replaced after the call.
        /// </summary>
        bool UpdateRulePackage(ref RulePackage package);

        bool CreateRulePackage(ref RulePackage package);
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("A02AF9F3-87A5-42BA-8FFF-83BE8CEF9BDD")]
    public interface _RuleExpanders
    {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpander[] ToArray();

        void FromArray(ref RuleExpander[] rules);

        RuleExpanders Clone();

        RuleExpander Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        /// <summary>
        /// GetIds returns the Id of the held expanders as an Int32Collection; _VeldeliaFacts and
        /// _RuleErrors have no such member.
        /// </summary>
        ObteTo.Gdm.Base.Int32Collection GetIds();

        void Add(RuleExpander rule);

        void AddRange(RuleExpanders rules);

        void Insert(int index, RuleExpander rule);

        void InsertRange(int index, RuleExpanders rules);

        RuleExpanders GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        RuleExpander this[int index] { get; set; }

        int IndexOf(RuleExpander rule);

        void Remove(RuleExpander rule);

        bool Contains(RuleExpander rule);

        void Clear();

        void RemoveAt(int index);

        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    [GuidAttribute("DB823DB9-29D1-4322-8B03-632169A1B173"), EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false)]
    public interface _RuleExpanderCategories
    {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpanderCategory[] ToArray();

        void FromArray(ref RuleExpanderCategory[] categories);

        RuleExpanderCategories Clone();

        RuleExpanderCategory Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        ObteTo.Gdm.Base.Int32Collection GetIds();

        void Add(RuleExpanderCategory category);

        void AddRange(RuleExpanderCategories categories);

        void Insert(int index, RuleExpanderCategory category);

        void InsertRange(int index, RuleExpanderCategories categories);

        RuleExpanderCategories GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        RuleExpanderCategory this[int index] { get; set; }

        int IndexOf(RuleExpanderCategory category);

        void Remove(RuleExpanderCategory category);

        bool Contains(RuleExpanderCategory category);

        void Clear();

        void RemoveAt(int index);

        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    /// <summary>
    /// A category holds one versioned set of expanders (RuleExpanders) together with its name,
    /// description and modification details.
    /// </summary>
    [GuidAttribute("6E7EA608-A348-4677-8308-8ADB19E6E52D"), CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RuleExpanderCategory
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpanderCategory Clone();

        void CopyFrom(RuleExpanderCategory category);

        void CopyTo(RuleExpanderCategory category);

        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string Details { get; set; }

        RuleExpanders RuleExpanders { get; set; }

        System.DateTime ModifiedDate { get; set; }

        string ModifiedBy { get; set; }

        string ModifiedReason { get; set; }

        /// <summary>
        /// Version and VersionState are plain ints; VersionState matches the int versionState used
        /// by GetRuleExpanderCategoryForName.
        /// </summary>
        int Version { get; set; }

        int VersionState { get; set; }

        /// <summary>
        /// HasRuleExpanders is read-only and sits beside the settable RuleExpanders collection.
        /// </summary>
        bool HasRuleExpanders { get; }

        object Tag { get; set; }

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("31069167-07FB-4043-9608-C76AE421D975")]
    public interface _RuleFunctions
    {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleFunction[] ToArray();

        void FromArray(ref RuleFunction[] functions);

        RuleFunctions Clone();

        RuleFunction Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        ObteTo.Gdm.Base.Int32Collection GetIds();

        void Add(RuleFunction function);

        void AddRange(RuleFunctions functions);

        void Insert(int index, RuleFunction function);

        void InsertRange(int index, RuleFunctions functions);

        RuleFunctions GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        RuleFunction this[int index] { get; set; }

        int IndexOf(RuleFunction function);

        void Remove(RuleFunction function);

        bool Contains(RuleFunction function);

        void Clear();

        void RemoveAt(int index);

        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    /// <summary>
    /// Members have no explicit values, so Condition is 0, Consequence is 1 and All is 2;
    /// ScopeAsInt on _RuleExpander carries these numbers, and reordering members changes them.
    /// </summary>
    [Serializable]
    [GuidAttribute("CFD3DF0F-1482-4CDA-998E-51C94F12579C")]
    public enum ExpanderScope
    {
        Condition,
        Consequence,
        All
    }

    [EditorBrowsable(EditorBrowsableState.Never), CLSCompliant(false), GuidAttribute("F84583EC-2EEE-4976-B376-DE96C8805AEB")]
    public interface _RuleError
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleError Clone();

        void CopyFrom(RuleError error);

        void CopyTo(RuleError error);

        /// <summary>
        /// An error carries a Message and its related Lines; HasLines is a read-only flag beside
        /// the Lines collection.
        /// </summary>
        string Message { get; set; }

        ObteTo.Gdm.Base.StringCollection Lines { get; set; }

        bool HasLines { get; }

        object Tag { get; set; }

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("79789A03-8ACB-4895-BE7B-5FDFCA66DF01")]
    public interface _RuleErrors
    {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleError[] ToArray();

        void FromArray(ref RuleError[] errors);

        RuleErrors Clone();

        RuleError Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        void Add(RuleError error);

        void AddRange(RuleErrors errors);

        void Insert(int index, RuleError error);

        void InsertRange(int index, RuleErrors errors);

        RuleErrors GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        RuleError this[int index] { get; set; }

        int IndexOf(RuleError error);

        void Remove(RuleError error);

        bool Contains(RuleError error);

        void Clear();

        void RemoveAt(int index);

        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("E5407BC3-938C-4BB4-A5A1-8FDED4FBFC79")]
    public interface _RuleExpanderLine
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpanderLine Clone();

        void CopyFrom(RuleExpanderLine line);

        void CopyTo(RuleExpanderLine line);

        int Id { get; set; }

        string Dsl { get; set; }

        string Drl { get; set; }

        string Object { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// Parent points a line back at the expander that holds it, making a two-way link with that
        /// expander's Lines collection.
        /// </summary>
        RuleExpander Parent { get; set; }

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("43D917B2-C327-4D93-9C9C-FE0DEBF211D8")]
    public interface _RuleExpanderLines
    {
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpanderLine[] ToArray();

        void FromArray(ref RuleExpanderLine[] lines);

        RuleExpanderLines Clone();

        RuleExpanderLine Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);

        ObteTo.Gdm.Base.Int32Collection GetIds();

        void Add(RuleExpanderLine line);

        void AddRange(RuleExpanderLines lines);

        void Insert(int index, RuleExpanderLine line);

        void InsertRange(int index, RuleExpanderLines lines);

        RuleExpanderLines GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        RuleExpanderLine this[int index] { get; set; }

        int IndexOf(RuleExpanderLine line);

        void Remove(RuleExpanderLine line);

        bool Contains(RuleExpanderLine line);

        void Clear();

        void RemoveAt(int index);

        System.Collections.IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("6B6A81D2-82CC-4E87-BC6C-C6722596CE4B")]
    public interface _RuleExpander
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleExpander Clone();

        void CopyFrom(RuleExpander rule);

        void CopyTo(RuleExpander rule);

        /// <summary>
        /// AddLine adds one line, and Lines exposes the whole settable RuleExpanderLines
        /// collection.
        /// </summary>
        void AddLine(RuleExpanderLine line);

        /// <summary>
        /// ScopeAsInt and Scope are two views of the same ExpanderScope setting, as an int and as
        /// the enum; for example 2 stands for All.
        /// </summary>
        int ScopeAsInt { get; set; }

        ExpanderScope Scope { get; set; }

        RuleExpanderLines Lines { get; set; }

        bool HasLines { get; }

        bool Generated { get; set; }

        int Id { get; set; }

        string Dsl { get; set; }

        string Drl { get; set; }

        string Object { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// Parent is itself a RuleExpander, so expanders can sit beneath other expanders.
        /// </summary>
        RuleExpander Parent { get; set; }

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("70F9C745-B3BA-4756-8763-594989BD4EC3")]
    public interface _Rule
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Rule Clone();

        void CopyFrom(Rule rule);

        void CopyTo(Rule rule);

        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string Conditions { get; set; }

        string Consequences { get; set; }

        int Salience { get; set; }

        string Dialect { get; set; }

        string RuleFlowGroup { get; set; }

        string AgendaGroup { get; set; }

        string ActivationGroup { get; set; }

        /// <summary>
        /// DateEffective and DateExpires are non-nullable DateTime values, so each always holds a
        /// date.
        /// </summary>
        System.DateTime DateEffective { get; set; }

        System.DateTime DateExpires { get; set; }

        int Duration { get; set; }

        bool NoLoop { get; set; }

        bool LockOnActive { get; set; }

        bool AutoFocus { get; set; }

        bool IsEnabled { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// RuleText is read-only, unlike the individual rule attributes above it, which are all
        /// settable.
        /// </summary>
        string RuleText { get; }

        ObteTo.Gdm.Base.StringCollection GetProperties();

        string GetDescription();

        string GetContent();

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("F92466F4-E63A-4F19-AA5B-5FC7C9E72D8A")]
    public interface _RuleFunction
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleFunction Clone();

        void CopyFrom(RuleFunction function);

        void CopyTo(RuleFunction function);

        int Id { get; set; }

        string Name { get; set; }

        string Body { get; set; }

        string ReturnType { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// GetContent returns the function's content as a string, alongside the separately settable
        /// Name, Body and ReturnType.
        /// </summary>
        string GetContent();

        string ToString();
    }

    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never), GuidAttribute("52FD7EF6-B215-49E2-8A16-32FF4B6E5A29")]
    public interface _RuleImport
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        RuleImport Clone();

        void CopyFrom(RuleImport import);

        void CopyTo(RuleImport import);

        int Id { get; set; }

        string Path { get; set; }

        object Tag { get; set; }

        string ToString();
    }
}
