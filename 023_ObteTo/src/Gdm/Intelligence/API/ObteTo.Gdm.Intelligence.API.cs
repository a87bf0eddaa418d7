using ObteTo.Gdm.Base;
using System;
using System.Collections;
namespace ObteTo.Gdm.Intelligence.API
{
  /// <summary>
  /// Interface _RuleImports
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("D9963A19-FFD2-4A5D-B6AB-FC488D31D8B7")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleImports
  {
    /// _RuleImports Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RuleImports ToXml method member
    string ToXml();
    /// _RuleImports FromXml method member
    void FromXml(string xml);
    /// _RuleImports ToJson method member
    string ToJson();
    /// _RuleImports FromJson method member
    void FromJson(string json);
    /// _RuleImports ToArray method member
    RuleImport[] ToArray();
    /// _RuleImports FromArray method member
    void FromArray(ref RuleImport[] imports);
    /// _RuleImports Clone method member
    RuleImports Clone();
    /// _RuleImports Find method member
    RuleImport Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RuleImports GetIds method member
    Int32Collection GetIds();
    /// _RuleImports Add method member
    void Add(RuleImport import);
    /// _RuleImports AddRange method member
    void AddRange(RuleImports imports);
    /// _RuleImports Insert method member
    void Insert(int index,RuleImport import);
    /// _RuleImports InsertRange method member
    void InsertRange(int index,RuleImports imports);
    /// _RuleImports GetRange method member
    RuleImports GetRange(int index,int count);
    /// _RuleImports Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RuleImports RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RuleImports Reverse method member
    void Reverse();
    /// _RuleImports ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RuleImports Item indexer member
    RuleImport this[int index] { get; set; }
    /// _RuleImports IndexOf method member
    int IndexOf(RuleImport import);
    /// _RuleImports Remove method member
    void Remove(RuleImport import);
    /// _RuleImports Contains method member
    bool Contains(RuleImport import);
    /// _RuleImports Clear method member
    void Clear();
    /// _RuleImports RemoveAt method member
    void RemoveAt(int index);
    /// _RuleImports GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RuleImports Count property member
    int Count { get; }
    /// _RuleImports ToString method member
    string ToString();
    /// _RuleImports GetHashCode method member
    int GetHashCode();
    /// _RuleImports Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _RuleLog
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("A144DBB7-68BD-46D2-A1A3-D0A523213B95")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleLog
  {
    /// _RuleLog ToXml method member
    string ToXml();
    /// _RuleLog FromXml method member
    void FromXml(string xml);
    /// _RuleLog ToJson method member
    string ToJson();
    /// _RuleLog FromJson method member
    void FromJson(string json);
    /// _RuleLog Clone method member
    RuleLog Clone();
    /// _RuleLog CopyFrom method member
    void CopyFrom(RuleLog log);
    /// _RuleLog CopyTo method member
    void CopyTo(RuleLog log);
    /// Name property
    string Name { get; set; }
    /// Lines property
    StringCollection Lines { get; set; }
    /// HasLines property
    bool HasLines { get; }
    /// Tag property
    object Tag { get; set; }
    /// _RuleLog ToString method member
    string ToString();
  }
  /// <summary>
  /// Interface _RuleLogs
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("EED8F568-1245-4F76-B8A6-F544B534A5A8")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleLogs
  {
    /// _RuleLogs Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RuleLogs ToXml method member
    string ToXml();
    /// _RuleLogs FromXml method member
    void FromXml(string xml);
    /// _RuleLogs ToJson method member
    string ToJson();
    /// _RuleLogs FromJson method member
    void FromJson(string json);
    /// _RuleLogs ToArray method member
    RuleLog[] ToArray();
    /// _RuleLogs FromArray method member
    void FromArray(ref RuleLog[] logs);
    /// _RuleLogs Clone method member
    RuleLogs Clone();
    /// _RuleLogs Find method member
    RuleLog Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RuleLogs Add method member
    void Add(RuleLog log);
    /// _RuleLogs AddRange method member
    void AddRange(RuleLogs logs);
    /// _RuleLogs Insert method member
    void Insert(int index,RuleLog log);
    /// _RuleLogs InsertRange method member
    void InsertRange(int index,RuleLogs logs);
    /// _RuleLogs GetRange method member
    RuleLogs GetRange(int index,int count);
    /// _RuleLogs Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RuleLogs RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RuleLogs Reverse method member
    void Reverse();
    /// _RuleLogs ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RuleLogs Item indexer member
    RuleLog this[int index] { get; set; }
    /// _RuleLogs IndexOf method member
    int IndexOf(RuleLog log);
    /// _RuleLogs Remove method member
    void Remove(RuleLog log);
    /// _RuleLogs Contains method member
    bool Contains(RuleLog log);
    /// _RuleLogs Clear method member
    void Clear();
    /// _RuleLogs RemoveAt method member
    void RemoveAt(int index);
    /// _RuleLogs GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RuleLogs Count property member
    int Count { get; }
    /// _RuleLogs ToString method member
    string ToString();
    /// _RuleLogs GetHashCode method member
    int GetHashCode();
    /// _RuleLogs Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _RulePackage
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("34B0FA7B-1BF8-44F5-9173-2116E039DE01")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RulePackage
  {
    /// _RulePackage ToXml method member
    string ToXml();
    /// _RulePackage FromXml method member
    void FromXml(string xml);
    /// _RulePackage ToJson method member
    string ToJson();
    /// _RulePackage FromJson method member
    void FromJson(string json);
    /// _RulePackage Clone method member
    RulePackage Clone();
    /// _RulePackage CopyFrom method member
    void CopyFrom(RulePackage package);
    /// _RulePackage CopyTo method member
    void CopyTo(RulePackage package);
    /// Documentation property
    string Documentation { get; set; }
    /// Rules property
    Rules Rules { get; set; }
    /// RuleImports property
    RuleImports RuleImports { get; set; }
    /// RuleFunctions property
    RuleFunctions RuleFunctions { get; set; }
    /// HasDocumentation property
    bool HasDocumentation { get; }
    /// HasRules property
    bool HasRules { get; }
    /// HasRuleImports property
    bool HasRuleImports { get; }
    /// HasRuleFunctions property
    bool HasRuleFunctions { get; }
    /// Id property
    int Id { get; set; }
    /// Name property
    string Name { get; set; }
    /// Description property
    string Description { get; set; }
    /// Category property
    string Category { get; set; }
    /// UseExpanders property
    bool UseExpanders { get; set; }
    /// Expanders property
    string Expanders { get; set; }
    /// ModifiedDate property
    System.DateTime ModifiedDate { get; set; }
    /// ModifiedBy property
    string ModifiedBy { get; set; }
    /// ModifiedReason property
    string ModifiedReason { get; set; }
    /// Version property
    int Version { get; set; }
    /// VersionStateAsInt property
    int VersionStateAsInt { get; set; }
    /// VersionState property
    DeployState VersionState { get; set; }
    /// DisplayName property
    string DisplayName { get; }
    /// Permission property
    Permission Permission { get; set; }
    /// PermissionText property
    string PermissionText { get; }
    /// Uri property
    string Uri { get; set; }
    /// Tag property
    object Tag { get; set; }
    /// _RulePackage ResetIds method member
    void ResetIds();
    /// _RulePackage GetContent method member
    string GetContent();
    /// _RulePackage GetExpanderList method member
    StringCollection GetExpanderList();
    /// _RulePackage HasPermission method member
    bool HasPermission(ObteTo.Gdm.Base.Permission permission);
  }
  /// <summary>
  /// Interface _RulePackageInfo
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("84501F25-D7EA-4ABD-942B-592F8A68F545")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RulePackageInfo
  {
    /// _RulePackageInfo ToXml method member
    string ToXml();
    /// _RulePackageInfo FromXml method member
    void FromXml(string xml);
    /// _RulePackageInfo ToJson method member
    string ToJson();
    /// _RulePackageInfo FromJson method member
    void FromJson(string json);
    /// _RulePackageInfo Clone method member
    RulePackageInfo Clone();
    /// _RulePackageInfo CopyFrom method member
    void CopyFrom(RulePackageInfo package);
    /// _RulePackageInfo CopyTo method member
    void CopyTo(RulePackageInfo package);
    /// Id property
    int Id { get; set; }
    /// Name property
    string Name { get; set; }
    /// Description property
    string Description { get; set; }
    /// Category property
    string Category { get; set; }
    /// UseExpanders property
    bool UseExpanders { get; set; }
    /// Expanders property
    string Expanders { get; set; }
    /// ModifiedDate property
    System.DateTime ModifiedDate { get; set; }
    /// ModifiedBy property
    string ModifiedBy { get; set; }
    /// ModifiedReason property
    string ModifiedReason { get; set; }
    /// Version property
    int Version { get; set; }
    /// VersionStateAsInt property
    int VersionStateAsInt { get; set; }
    /// VersionState property
    DeployState VersionState { get; set; }
    /// DisplayName property
    string DisplayName { get; }
    /// Permission property
    Permission Permission { get; set; }
    /// PermissionText property
    string PermissionText { get; }
    /// Uri property
    string Uri { get; set; }
    /// Tag property
    object Tag { get; set; }
    /// _RulePackageInfo GetExpanderList method member
    StringCollection GetExpanderList();
    /// _RulePackageInfo HasPermission method member
    bool HasPermission(ObteTo.Gdm.Base.Permission permission);
  }
  /// <summary>
  /// Interface _RulePackageInfos
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("338A3F94-E5EA-4CF0-98EE-7B5AFF4DB377")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RulePackageInfos
  {
    /// _RulePackageInfos Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RulePackageInfos ToXml method member
    string ToXml();
    /// _RulePackageInfos FromXml method member
    void FromXml(string xml);
    /// _RulePackageInfos ToJson method member
    string ToJson();
    /// _RulePackageInfos FromJson method member
    void FromJson(string json);
    /// _RulePackageInfos ToArray method member
    RulePackageInfo[] ToArray();
    /// _RulePackageInfos FromArray method member
    void FromArray(ref RulePackageInfo[] packages);
    /// _RulePackageInfos Clone method member
    RulePackageInfos Clone();
    /// _RulePackageInfos Find method member
    RulePackageInfo Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RulePackageInfos GetIds method member
    Int32Collection GetIds();
    /// _RulePackageInfos GetUris method member
    StringCollection GetUris();
    /// _RulePackageInfos Add method member
    void Add(RulePackageInfo package);
    /// _RulePackageInfos AddRange method member
    void AddRange(RulePackageInfos packages);
    /// _RulePackageInfos Insert method member
    void Insert(int index,RulePackageInfo package);
    /// _RulePackageInfos InsertRange method member
    void InsertRange(int index,RulePackageInfos packages);
    /// _RulePackageInfos GetRange method member
    RulePackageInfos GetRange(int index,int count);
    /// _RulePackageInfos Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RulePackageInfos RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RulePackageInfos Reverse method member
    void Reverse();
    /// _RulePackageInfos ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RulePackageInfos Item indexer member
    RulePackageInfo this[int index] { get; set; }
    /// _RulePackageInfos IndexOf method member
    int IndexOf(RulePackageInfo package);
    /// _RulePackageInfos Remove method member
    void Remove(RulePackageInfo package);
    /// _RulePackageInfos Contains method member
    bool Contains(RulePackageInfo package);
    /// _RulePackageInfos Clear method member
    void Clear();
    /// _RulePackageInfos RemoveAt method member
    void RemoveAt(int index);
    /// _RulePackageInfos GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RulePackageInfos Count property member
    int Count { get; }
    /// _RulePackageInfos ToString method member
    string ToString();
    /// _RulePackageInfos GetHashCode method member
    int GetHashCode();
    /// _RulePackageInfos Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _RulePackages
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("D1145235-4FD2-4625-9769-600B753E308B")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RulePackages
  {
    /// _RulePackages Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RulePackages ToXml method member
    string ToXml();
    /// _RulePackages FromXml method member
    void FromXml(string xml);
    /// _RulePackages ToJson method member
    string ToJson();
    /// _RulePackages FromJson method member
    void FromJson(string json);
    /// _RulePackages ToArray method member
    RulePackage[] ToArray();
    /// _RulePackages FromArray method member
    void FromArray(ref RulePackage[] packages);
    /// _RulePackages Clone method member
    RulePackages Clone();
    /// _RulePackages Find method member
    RulePackage Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RulePackages GetIds method member
    Int32Collection GetIds();
    /// _RulePackages GetUris method member
    StringCollection GetUris();
    /// _RulePackages Add method member
    void Add(RulePackage package);
    /// _RulePackages AddRange method member
    void AddRange(RulePackages packages);
    /// _RulePackages Insert method member
    void Insert(int index,RulePackage package);
    /// _RulePackages InsertRange method member
    void InsertRange(int index,RulePackages packages);
    /// _RulePackages GetRange method member
    RulePackages GetRange(int index,int count);
    /// _RulePackages Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RulePackages RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RulePackages Reverse method member
    void Reverse();
    /// _RulePackages ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RulePackages Item indexer member
    RulePackage this[int index] { get; set; }
    /// _RulePackages IndexOf method member
    int IndexOf(RulePackage package);
    /// _RulePackages Remove method member
    void Remove(RulePackage package);
    /// _RulePackages Contains method member
    bool Contains(RulePackage package);
    /// _RulePackages Clear method member
    void Clear();
    /// _RulePackages RemoveAt method member
    void RemoveAt(int index);
    /// _RulePackages GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RulePackages Count property member
    int Count { get; }
    /// _RulePackages ToString method member
    string ToString();
    /// _RulePackages GetHashCode method member
    int GetHashCode();
    /// _RulePackages Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _RuleSnippet
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("5CE21E83-65B2-4E7B-8699-060A04B4D649")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleSnippet
  {
    /// _RuleSnippet ToXml method member
    string ToXml();
    /// _RuleSnippet FromXml method member
    void FromXml(string xml);
    /// _RuleSnippet ToJson method member
    string ToJson();
    /// _RuleSnippet FromJson method member
    void FromJson(string json);
    /// _RuleSnippet Clone method member
    RuleSnippet Clone();
    /// _RuleSnippet CopyFrom method member
    void CopyFrom(RuleSnippet snippet);
    /// _RuleSnippet CopyTo method member
    void CopyTo(RuleSnippet snippet);
    /// Id property
    int Id { get; set; }
    /// Name property
    string Name { get; set; }
    /// Type property
    string Type { get; set; }
    /// Body property
    string Body { get; set; }
    /// Variables property
    RuleSnippetVariables Variables { get; set; }
    /// Permission property
    Permission Permission { get; set; }
    /// PermissionText property
    string PermissionText { get; }
    /// Uri property
    string Uri { get; set; }
    /// HasVariables property
    bool HasVariables { get; }
    /// Tag property
    object Tag { get; set; }
    /// _RuleSnippet HasPermission method member
    bool HasPermission(ObteTo.Gdm.Base.Permission permission);
  }
  /// <summary>
  /// Interface _RuleSnippetVariable
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("D826CCAC-E125-43CC-B98E-8DEF9292E2E2")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleSnippetVariable
  {
    /// _RuleSnippetVariable ToXml method member
    string ToXml();
    /// _RuleSnippetVariable FromXml method member
    void FromXml(string xml);
    /// _RuleSnippetVariable ToJson method member
    string ToJson();
    /// _RuleSnippetVariable FromJson method member
    void FromJson(string json);
    /// _RuleSnippetVariable Clone method member
    RuleSnippetVariable Clone();
    /// _RuleSnippetVariable CopyFrom method member
    void CopyFrom(RuleSnippetVariable variable);
    /// _RuleSnippetVariable CopyTo method member
    void CopyTo(RuleSnippetVariable variable);
    /// Id property
    int Id { get; set; }
    /// Name property
    string Name { get; set; }
    /// Description property
    string Description { get; set; }
    /// Tag property
    object Tag { get; set; }
  }
  /// <summary>
  /// Interface _RuleSnippetVariables
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("19F9B5C2-3EC8-4519-8698-4CE0B973ABE5")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleSnippetVariables
  {
    /// _RuleSnippetVariables Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RuleSnippetVariables ToXml method member
    string ToXml();
    /// _RuleSnippetVariables FromXml method member
    void FromXml(string xml);
    /// _RuleSnippetVariables ToJson method member
    string ToJson();
    /// _RuleSnippetVariables FromJson method member
    void FromJson(string json);
    /// _RuleSnippetVariables ToArray method member
    RuleSnippetVariable[] ToArray();
    /// _RuleSnippetVariables FromArray method member
    void FromArray(ref RuleSnippetVariable[] variables);
    /// _RuleSnippetVariables Clone method member
    RuleSnippetVariables Clone();
    /// _RuleSnippetVariables Find method member
    RuleSnippetVariable Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RuleSnippetVariables GetIds method member
    Int32Collection GetIds();
    /// _RuleSnippetVariables Add method member
    void Add(RuleSnippetVariable variable);
    /// _RuleSnippetVariables AddRange method member
    void AddRange(RuleSnippetVariables variables);
    /// _RuleSnippetVariables Insert method member
    void Insert(int index,RuleSnippetVariable variable);
    /// _RuleSnippetVariables InsertRange method member
    void InsertRange(int index,RuleSnippetVariables variables);
    /// _RuleSnippetVariables GetRange method member
    RuleSnippetVariables GetRange(int index,int count);
    /// _RuleSnippetVariables Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RuleSnippetVariables RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RuleSnippetVariables Reverse method member
    void Reverse();
    /// _RuleSnippetVariables ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RuleSnippetVariables Item indexer member
    RuleSnippetVariable this[int index] { get; set; }
    /// _RuleSnippetVariables IndexOf method member
    int IndexOf(RuleSnippetVariable variable);
    /// _RuleSnippetVariables Remove method member
    void Remove(RuleSnippetVariable variable);
    /// _RuleSnippetVariables Contains method member
    bool Contains(RuleSnippetVariable variable);
    /// _RuleSnippetVariables Clear method member
    void Clear();
    /// _RuleSnippetVariables RemoveAt method member
    void RemoveAt(int index);
    /// _RuleSnippetVariables GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RuleSnippetVariables Count property member
    int Count { get; }
    /// _RuleSnippetVariables ToString method member
    string ToString();
    /// _RuleSnippetVariables GetHashCode method member
    int GetHashCode();
    /// _RuleSnippetVariables Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _RuleSnippets
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("8AA32B37-684B-49F2-A564-2493CA619878")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _RuleSnippets
  {
    /// _RuleSnippets Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _RuleSnippets ToXml method member
    string ToXml();
    /// _RuleSnippets FromXml method member
    void FromXml(string xml);
    /// _RuleSnippets ToJson method member
    string ToJson();
    /// _RuleSnippets FromJson method member
    void FromJson(string json);
    /// _RuleSnippets ToArray method member
    RuleSnippet[] ToArray();
    /// _RuleSnippets FromArray method member
    void FromArray(ref RuleSnippet[] snippets);
    /// _RuleSnippets Clone method member
    RuleSnippets Clone();
    /// _RuleSnippets Find method member
    RuleSnippet Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _RuleSnippets GetIds method member
    Int32Collection GetIds();
    /// _RuleSnippets GetUris method member
    StringCollection GetUris();
    /// _RuleSnippets Add method member
    void Add(RuleSnippet snippet);
    /// _RuleSnippets AddRange method member
    void AddRange(RuleSnippets snippets);
    /// _RuleSnippets Insert method member
    void Insert(int index,RuleSnippet snippet);
    /// _RuleSnippets InsertRange method member
    void InsertRange(int index,RuleSnippets snippets);
    /// _RuleSnippets GetRange method member
    RuleSnippets GetRange(int index,int count);
    /// _RuleSnippets Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _RuleSnippets RemoveRange method member
    void RemoveRange(int index,int count);
    /// _RuleSnippets Reverse method member
    void Reverse();
    /// _RuleSnippets ReverseRange method member
    void ReverseRange(int index,int count);
    /// _RuleSnippets Item indexer member
    RuleSnippet this[int index] { get; set; }
    /// _RuleSnippets IndexOf method member
    int IndexOf(RuleSnippet snippet);
    /// _RuleSnippets Remove method member
    void Remove(RuleSnippet snippet);
    /// _RuleSnippets Contains method member
    bool Contains(RuleSnippet snippet);
    /// _RuleSnippets Clear method member
    void Clear();
    /// _RuleSnippets RemoveAt method member
    void RemoveAt(int index);
    /// _RuleSnippets GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _RuleSnippets Count property member
    int Count { get; }
    /// _RuleSnippets ToString method member
    string ToString();
    /// _RuleSnippets GetHashCode method member
    int GetHashCode();
    /// _RuleSnippets Equals method member
    bool Equals(object obj);
  }
  /// <summary>
  /// Interface _Rules
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.GuidAttribute ("D7FECD1E-8C2A-4832-A254-E9FCC078429F")]
  [System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never) ]
  public interface _Rules
  {
    /// _Rules Sort method member
    void Sort(SortByMethod sortBy = default(SortByMethod));
    /// _Rules ToXml method member
    string ToXml();
    /// _Rules FromXml method member
    void FromXml(string xml);
    /// _Rules ToJson method member
    string ToJson();
    /// _Rules FromJson method member
    void FromJson(string json);
    /// _Rules ToArray method member
    Rule[] ToArray();
    /// _Rules FromArray method member
    void FromArray(ref Rule[] rules);
    /// _Rules Clone method member
    Rules Clone();
    /// _Rules Find method member
    Rule Find(object expression,FindByMethod findBy,int excludeId = Int32.MinValue,bool ignoreCase = true);
    /// _Rules GetIds method member
    Int32Collection GetIds();
    /// _Rules Add method member
    void Add(Rule rule);
    /// _Rules AddRange method member
    void AddRange(Rules rules);
    /// _Rules Insert method member
    void Insert(int index,Rule rule);
    /// _Rules InsertRange method member
    void InsertRange(int index,Rules rules);
    /// _Rules GetRange method member
    Rules GetRange(int index,int count);
    /// _Rules Swap method member
    bool Swap(int fromIndex,int toIndex);
    /// _Rules RemoveRange method member
    void RemoveRange(int index,int count);
    /// _Rules Reverse method member
    void Reverse();
    /// _Rules ReverseRange method member
    void ReverseRange(int index,int count);
    /// _Rules Item indexer member
    Rule this[int index] { get; set; }
    /// _Rules IndexOf method member
    int IndexOf(Rule rule);
    /// _Rules Remove method member
    void Remove(Rule rule);
    /// _Rules Contains method member
    bool Contains(Rule rule);
    /// _Rules Clear method member
    void Clear();
    /// _Rules RemoveAt method member
    void RemoveAt(int index);
    /// _Rules GetEnumerator method member
    IEnumerator GetEnumerator();
    /// _Rules Count property member
    int Count { get; }
    /// _Rules ToString method member
    string ToString();
    /// _Rules GetHashCode method member
    int GetHashCode();
    /// _Rules Equals method member
    bool Equals(object obj);
  }
}
