/*
 * Exposes the group, identity, structure and option operations of GdmActions as thin forwarding
 * members, and each returns whatever its helper returns. Group calls go to the GroupActions helper
 * and identity calls to the IdentityActions helper, both created on first use. Every structure,
 * structure-version, structure-date and option-related call goes to ModelActions. Most operations
 * appear twice: a public overload taking IEnumerable<int> or IEnumerable<string>, and an explicit
 * _GdmActions member taking Int32Collection or StringCollection, often renamed with a ForUri,
 * ForUris or Root suffix. Parameters passed by ref let a helper hand back the created, copied or
 * updated object alongside the bool result.
 */
namespace ObteTo.Gdm.API
{
  using System.Collections.Generic;
  using Base;

  public partial class GdmActions: GdmBaseActions, _GdmActions
  {
    #region Group

    /// <summary>
    /// Reachable only through an _GdmActions reference; the interface gives the uri form its own
    /// name, while the public API exposes the same call as DeleteGroup(string) below.
    /// </summary>
    bool _GdmActions.DeleteGroupForUri(string uri)
    {
      return GroupActions.DeleteGroup(uri);
    }

    /// <summary>
    /// Returns the helper's bool unchanged; there is no local check on uri, so null or empty values
    /// reach GroupActions as given.
    /// </summary>
    public bool DeleteGroup(string uri)
    {
      return GroupActions.DeleteGroup(uri);
    }

    /// <summary>
    /// The move target is chosen by overload: an int destination (toGroupId) goes to
    /// GroupActions.MoveGroup(int, int), and a string destination (toRootName) goes to
    /// MoveGroup(int, string).
    /// </summary>
    public bool MoveGroup(int groupId, int toGroupId)
    {
      return GroupActions.MoveGroup(groupId, toGroupId);
    }

    public bool MoveGroup(int groupId, string toRootName)
    {
      return GroupActions.MoveGroup(groupId, toRootName);
    }

    /// <summary>
    /// Interface alias for the three-argument MoveGroup below; both land on the same GroupActions
    /// overload, so a change to one should be made in the other too.
    /// </summary>
    bool _GdmActions.MoveRootGroup(int groupId, string fromRootName, string toRootName)
    {
      return GroupActions.MoveGroup(groupId, fromRootName, toRootName);
    }

    public bool MoveGroup(int groupId, string fromRootName, string toRootName)
    {
      return GroupActions.MoveGroup(groupId, fromRootName, toRootName);
    }

    /// <summary>
    /// newGroup is passed by ref so GroupActions can replace the caller's variable with the group
    /// it produces; the bool reports the outcome and options pass through unchanged.
    /// </summary>
    public bool CopyGroup(
      int groupId, 
      int toGroupId, 
      ref GroupInfo newGroup,
      CopyOption options)
    {
      return GroupActions.CopyGroup(
        groupId, 
        toGroupId, 
        ref newGroup,
        options);
    }

    /// <summary>
    /// Same as the overload above but with the destination given as a root name, which selects the
    /// string overload of GroupActions.CopyGroup.
    /// </summary>
    public bool CopyGroup(
      int groupId,
      string toRootName, 
      ref GroupInfo newGroup,
      CopyOption options)
    {
      return GroupActions.CopyGroup(
        groupId, 
        toRootName, 
        ref newGroup,
        options);
    }

    /// <summary>
    /// Interface form that takes a destination id and a root name together and forwards the pair to
    /// the five-argument GroupActions.CopyGroup, which decides how the two combine.
    /// </summary>
    bool _GdmActions.CopyGroup(
      int groupId, 
      int toGroupId, 
      string toRootName, 
      ref GroupInfo newGroup, 
      CopyOption options)
    {
      return GroupActions.CopyGroup(
        groupId, 
        toGroupId, 
        toRootName, 
        ref newGroup,
        options);
    }

    /// <summary>
    /// Same five-argument forward as the interface member above, made protected internal so derived
    /// types and code in the same assembly can call it without casting to _GdmActions.
    /// </summary>
    protected internal bool CopyGroup(
      int groupId,
      int toGroupId,
      string toRootName,
      ref GroupInfo newGroup,
      CopyOption options)
    {
      return GroupActions.CopyGroup(
        groupId,
        toGroupId,
        toRootName,
        ref newGroup,
        options);
    }

    /// <summary>
    /// group is by ref, so after conversion to kind the caller's variable holds whatever GroupInfo
    /// the helper writes back.
    /// </summary>
    public bool ConvertDynamicGroup(
      ref GroupInfo group,
      GroupModelKind kind)
    {
      return GroupActions.ConvertDynamicGroup(ref group, kind);
    }

    /// <summary>
    /// Passes the new criteria together with the group; any GroupInfo the helper assigns is written
    /// back into the caller's variable.
    /// </summary>
    public bool UpdateDynamicGroup(
      ref GroupInfo group,
      SearchCriteria criteria)
    {
      return GroupActions.UpdateDynamicGroup(ref group, criteria);
    }

    public bool UpdateGroup(ref GroupInfo group)
    {
      return GroupActions.UpdateGroup(ref group);
    }

    /// <summary>
    /// Without a rootName this uses the helper's two-argument overload; the rootName overload and
    /// the CreateDynamicRootGroup interface alias both use the three-argument one.
    /// </summary>
    public bool CreateDynamicGroup(
      ref GroupInfo group,
      SearchCriteria criteria)
    {
      return GroupActions.CreateDynamicGroup(ref group, criteria);
    }

    bool _GdmActions.CreateDynamicRootGroup(
      string rootName, 
      ref GroupInfo group,
      SearchCriteria criteria)
    {
      return GroupActions.CreateDynamicGroup(rootName, ref group, criteria);
    }

    public bool CreateDynamicGroup(
      string rootName, 
      ref GroupInfo group,
      SearchCriteria criteria)
    {
      return GroupActions.CreateDynamicGroup(rootName, ref group, criteria);
    }

    /// <summary>
    /// model is by ref so the Model produced for the group with groupId can be returned through the
    /// caller's variable; kind is passed through unchanged.
    /// </summary>
    public bool CreateGroupModel(
      int groupId,
      ref Model model,
      GroupModelKind kind)
    {
      return GroupActions.CreateGroupModel(groupId, ref model, kind);
    }

    /// <summary>
    /// Plain group creation with no models attached; the rootName overload below adds the root as
    /// an extra first argument to the helper.
    /// </summary>
    public bool CreateGroup(ref GroupInfo group)
    {
      return GroupActions.CreateGroup(ref group);
    }

    public bool CreateGroup(string rootName, ref GroupInfo group)
    {
      return GroupActions.CreateGroup(rootName, ref group);
    }

    /// <summary>
    /// Interface form taking an Int32Collection of model ids; it forwards the collection as given
    /// to GroupActions.CreateGroup along with group and kind.
    /// </summary>
    bool _GdmActions.CreateGroup(
      ref GroupInfo group, 
      Int32Collection modelIds,
      GroupModelKind kind)
    {
      return GroupActions.CreateGroup(ref group, modelIds, kind);
    }

    public bool CreateGroup(
      ref GroupInfo group,
      IEnumerable<int> modelIds,
      GroupModelKind kind)
    {
      return GroupActions.CreateGroup(ref group, modelIds, kind);
    }

    /// <summary>
    /// Root-scoped counterpart of the member above, putting rootName in front of the same
    /// arguments.
    /// </summary>
    bool _GdmActions.CreateRootGroup(
      string rootName, 
      ref GroupInfo group,
      Int32Collection modelIds,
      GroupModelKind kind)
    {
      return GroupActions.CreateGroup(rootName, ref group, modelIds, kind);
    }

    public bool CreateGroup(
      string rootName, 
      ref GroupInfo group,
      IEnumerable<int> modelIds,
      GroupModelKind kind)
    {
      return GroupActions.CreateGroup(rootName, ref group, modelIds, kind);
    }

    /// <summary>
    /// Service-Info-Handle on the <see cref="GroupActionsService"/>.
    /// </summary>
    public ServiceInfo GroupServiceInfo
    {
      // Reading this goes through GroupService and then the GroupActions getter, so the first read
      // creates the helper as a side effect.
      get
      {
        return GroupService.ServiceInfo;
      }
    }

    /// <summary>
    /// Web-Service-Reference on the <see cref="GroupActionsService"/>
    /// </summary>
    public GroupActionsService GroupService
    {
      get
      {
        // No separate field is kept for the service; it is always taken from the cached
        // GroupActions helper.
        return GroupActions.Service;
      }
    }

    /// <summary>
    /// Low-Level service interface for group-related actions
    /// </summary>
    public GroupActions GroupActions
    {
      get
      {
        // Created once on first read and cached in _GroupActions, so every group call in this
        // class shares one helper and one service instance.
        if (_GroupActions != null)
        {
          return _GroupActions;
        }
        // The helper gets this instance and the ServerUri value current at first use; the getter
        // never rebuilds it, so later reads return the cached helper whatever ServerUri holds by
        // then.
        _GroupActions = new GroupActions(this, ServerUri);

        // OnAfterInvoke is attached only when ServerUri.Options is positive, and only here at
        // creation; with Options of 0 or below no handler is attached. Since the check runs once,
        // changing Options after the first read neither adds nor removes the subscription.
        if (ServerUri.Options > 0)
        {
          _GroupActions.Service.OnAfterInvoke += OnAfterInvoke;
        }
        return _GroupActions;
      }
    }

    #endregion

    #region Identity

    /// <summary>
    /// Looks up identities for a single reference id; kind is passed straight through to
    /// IdentityActions together with refId.
    /// </summary>
    public Identities GetIdentities(
      int refId,
      OriginKind kind)
    {
      return IdentityActions.GetIdentities(refId, kind);
    }

    /// <summary>
    /// Unlike its siblings, this interface member calls the public GetIdentities of this class
    /// rather than IdentityActions; the collection argument can only match the
    /// IEnumerable&lt;int&gt; overload, so it ends in the same helper call.
    /// </summary>
    Identities _GdmActions.GetIdentitiesForRefIds(
      Int32Collection refIds,
      OriginKind kind)
    {
      return GetIdentities(refIds, kind);
    }

    public Identities GetIdentities(
      IEnumerable<int> refIds,
      OriginKind kind)
    {
      return IdentityActions.GetIdentities(refIds, kind);
    }

    /// <summary>
    /// Three delete-many forms exist: by Identity objects, by Int32Collection through the
    /// interface, and by IEnumerable&lt;int&gt; ids; each passes kind through and returns the
    /// helper's bool.
    /// </summary>
    public bool DeleteIdentities(
      IEnumerable<Identity> identities,
      OriginKind kind)
    {
      return IdentityActions.DeleteIdentities(identities, kind);
    }

    bool _GdmActions.DeleteIdentities(
      Int32Collection ids,
      OriginKind kind)
    {
      return IdentityActions.DeleteIdentities(ids, kind);
    }

    public bool DeleteIdentities(
      IEnumerable<int> ids,
      OriginKind kind)
    {
      return IdentityActions.DeleteIdentities(ids, kind);
    }

    /// <summary>
    /// Single-item deletes come in two forms, by Identity object or by int id, both forwarding kind
    /// unchanged.
    /// </summary>
    public bool DeleteIdentity(
      Identity identity, 
      OriginKind kind)
    {
      return IdentityActions.DeleteIdentity(identity, kind);
    }

    public bool DeleteIdentity(
      int id, 
      OriginKind kind)
    {
      return IdentityActions.DeleteIdentity(id, kind);
    }

    /// <summary>
    /// The owner of the new identities can be a ModelInfo, ProfileInfo, CurveInfo or GroupInfo, or
    /// a raw refId; only the refId form takes an explicit OriginKind, the typed forms pass none.
    /// </summary>
    public bool CreateIdentities(
      ModelInfo model,
      ref Identities identities)
    {
      return IdentityActions.CreateIdentities(model, ref identities);
    }

    public bool CreateIdentities(
      ProfileInfo profile,
      ref Identities identities)
    {
      return IdentityActions.CreateIdentities(profile, ref identities);
    }

    public bool CreateIdentities(
      CurveInfo curve,
      ref Identities identities)
    {
      return IdentityActions.CreateIdentities(curve, ref identities);
    }

    public bool CreateIdentities(
      GroupInfo group,
      ref Identities identities)
    {
      return IdentityActions.CreateIdentities(group, ref identities);
    }

    /// <summary>
    /// identities is by ref, so after the call the caller's variable holds whatever collection the
    /// helper assigns.
    /// </summary>
    public bool CreateIdentities(
      int refId,
      ref Identities identities,
      OriginKind kind)
    {
      return IdentityActions.CreateIdentities(refId, ref identities, kind);
    }

    /// <summary>
    /// Mirrors the CreateIdentities overload set one for one; when an owner type is added to one
    /// set, the other needs the matching overload.
    /// </summary>
    public bool UpdateIdentities(
      ModelInfo model,
      ref Identities identities)
    {
      return IdentityActions.UpdateIdentities(model, ref identities);
    }

    public bool UpdateIdentities(
      ProfileInfo profile,
      ref Identities identities)
    {
      return IdentityActions.UpdateIdentities(profile, ref identities);
    }

    public bool UpdateIdentities(
      CurveInfo curve,
      ref Identities identities)
    {
      return IdentityActions.UpdateIdentities(curve, ref identities);
    }

    public bool UpdateIdentities(
      GroupInfo group,
      ref Identities identities)
    {
      return IdentityActions.UpdateIdentities(group, ref identities);
    }

    public bool UpdateIdentities(
      int refId,
      ref Identities identities,
      OriginKind kind)
    {
      return IdentityActions.UpdateIdentities(refId, ref identities, kind);
    }

    /// <summary>
    /// Single-identity counterparts of the collection methods above, with the same five owner forms
    /// and the identity passed by ref.
    /// </summary>
    public bool CreateIdentity(
      ModelInfo model,
      ref Identity identity)
    {
      return IdentityActions.CreateIdentity(model, ref identity);
    }

    public bool CreateIdentity(
      ProfileInfo profile,
      ref Identity identity)
    {
      return IdentityActions.CreateIdentity(profile, ref identity);
    }

    public bool CreateIdentity(
      CurveInfo curve,
      ref Identity identity)
    {
      return IdentityActions.CreateIdentity(curve, ref identity);
    }

    public bool CreateIdentity(
      GroupInfo group,
      ref Identity identity)
    {
      return IdentityActions.CreateIdentity(group, ref identity);
    }

    public bool CreateIdentity(
      int refId,
      ref Identity identity,
      OriginKind kind)
    {
      return IdentityActions.CreateIdentity(refId, ref identity, kind);
    }

    /// <summary>
    /// Update counterparts of CreateIdentity, again one overload per owner type plus the refId form
    /// with explicit kind.
    /// </summary>
    public bool UpdateIdentity(
      ModelInfo model,
      ref Identity identity)
    {
      return IdentityActions.UpdateIdentity(model, ref identity);
    }

    public bool UpdateIdentity(
      ProfileInfo profile,
      ref Identity identity)
    {
      return IdentityActions.UpdateIdentity(profile, ref identity);
    }

    public bool UpdateIdentity(
      CurveInfo curve,
      ref Identity identity)
    {
      return IdentityActions.UpdateIdentity(curve, ref identity);
    }

    public bool UpdateIdentity(
      GroupInfo group,
      ref Identity identity)
    {
      return IdentityActions.UpdateIdentity(group, ref identity);
    }

    public bool UpdateIdentity(
      int refId, 
      ref Identity identity,
      OriginKind kind)
    {
      return IdentityActions.UpdateIdentity(refId, ref identity, kind);
    }

    /// <summary>
    /// Service-Info-Handle on the <see cref="IdentityActionsService"/>.
    /// </summary>
    public ServiceInfo IdentityServiceInfo
    {
      // Like GroupServiceInfo, reading this creates the IdentityActions helper on first use.
      get
      {
        return IdentityService.ServiceInfo;
      }
    }

    /// <summary>
    /// Web-Service-Reference on the Identity-Actions-Service.
    /// </summary>
    public IdentityActionsService IdentityService
    {
      get
      {
        return IdentityActions.Service;
      }
    }

    /// <summary>
    /// Low-Level service interface for identity-related actions
    /// </summary>
    public IdentityActions IdentityActions
    {
      get
      {
        // Cached in _IdentityActions after the first read, as with GroupActions, but no
        // OnAfterInvoke handler is attached here, so the ServerUri.Options check has no effect on
        // identity calls.
        if (_IdentityActions != null)
        {
          return _IdentityActions;
        }
        _IdentityActions = new IdentityActions(this, ServerUri);
        return _IdentityActions;
      }
    }

    #endregion

    #region StructureVersion

    /// <summary>
    /// From here on, every call goes to ModelActions; structure versions can be fetched by int ids
    /// or by uris, and the interface gives each uri form its own ForUris or ForUri name.
    /// </summary>
    StructureVersions _GdmActions.GetStructureVersions(Int32Collection ids)
    {
      return ModelActions.GetStructureVersions(ids);
    }

    public StructureVersions GetStructureVersions(IEnumerable<int> ids)
    {
      return ModelActions.GetStructureVersions(ids);
    }

    StructureVersions _GdmActions.GetStructureVersionsForUris(StringCollection uris)
    {
      return ModelActions.GetStructureVersions(uris);
    }

    public StructureVersions GetStructureVersions(IEnumerable<string> uris)
    {
      return ModelActions.GetStructureVersions(uris);
    }

    /// <summary>
    /// This single-uri form returns a StructureVersions collection, unlike
    /// GetStructureVersion(string) below, which returns one StructureVersion.
    /// </summary>
    public StructureVersions GetStructureVersions(string uri)
    {
      return ModelActions.GetStructureVersions(uri);
    }

    public StructureVersion GetStructureVersion(int id)
    {
      return ModelActions.GetStructureVersion(id);
    }

    StructureVersion _GdmActions.GetStructureVersionForUri(string uri)
    {
      return ModelActions.GetStructureVersion(uri);
    }

    public StructureVersion GetStructureVersion(string uri)
    {
      return ModelActions.GetStructureVersion(uri);
    }

    /// <summary>
    /// Delete by StructureVersion objects, by Int32Collection through the interface, or by
    /// IEnumerable&lt;int&gt; ids; all return the helper's bool.
    /// </summary>
    public bool DeleteStructureVersions(
      IEnumerable<StructureVersion> versions)
    {
      return ModelActions.DeleteStructureVersions(versions);
    }

    bool _GdmActions.DeleteStructureVersions(Int32Collection ids)
    {
      return ModelActions.DeleteStructureVersions(ids);
    }

    public bool DeleteStructureVersions(IEnumerable<int> ids)
    {
      return ModelActions.DeleteStructureVersions(ids);
    }

    public bool DeleteStructureVersion(StructureVersion version)
    {
      return ModelActions.DeleteStructureVersion(version);
    }

    public bool DeleteStructureVersion(int id)
    {
      return ModelActions.DeleteStructureVersion(id);
    }

    /// <summary>
    /// version is by ref so the helper can write the updated object back into the caller's
    /// variable.
    /// </summary>
    public bool UpdateStructureVersion(ref StructureVersion version)
    {
      return ModelActions.UpdateStructureVersion(ref version);
    }

    /// <summary>
    /// Interface alias of CreateStructureVersion(string, ref StructureVersion); both pass uri and
    /// the ref version to the same helper overload.
    /// </summary>
    bool _GdmActions.CreateStructureVersionForUri(
      string uri, 
      ref StructureVersion version)
    {
      return ModelActions.CreateStructureVersion(uri, ref version);
    }

    public bool CreateStructureVersion(
      string uri,
      ref StructureVersion version)
    {
      return ModelActions.CreateStructureVersion(uri, ref version);
    }

    /// <summary>
    /// Returns the DateCollection for the uri straight from ModelActions; nothing is cached in this
    /// class, so each call reaches the helper again.
    /// </summary>
    public DateCollection GetStructureOnDates(string uri)
    {
      return ModelActions.GetStructureOnDates(uri);
    }

    #endregion

    #region StructureDate

    /// <summary>
    /// Structure dates follow the same pattern as structure versions: id and uri lookups, plural
    /// and single, with interface aliases for the collection and uri forms.
    /// </summary>
    StructureDates _GdmActions.GetStructureDates(Int32Collection ids)
    {
      return ModelActions.GetStructureDates(ids);
    }

    public StructureDates GetStructureDates(IEnumerable<int> ids)
    {
      return ModelActions.GetStructureDates(ids);
    }

    StructureDates _GdmActions.GetStructureDatesForUris(StringCollection uris)
    {
      return ModelActions.GetStructureDates(uris);
    }

    public StructureDates GetStructureDates(IEnumerable<string> uris)
    {
      return ModelActions.GetStructureDates(uris);
    }

    public StructureDate GetStructureDate(int id)
    {
      return ModelActions.GetStructureDate(id);
    }

    StructureDate _GdmActions.GetStructureDateForUri(string uri)
    {
      return ModelActions.GetStructureDate(uri);
    }

    public StructureDate GetStructureDate(string uri)
    {
      return ModelActions.GetStructureDate(uri);
    }

    /// <summary>
    /// Deletes by StructureDate objects; the overloads below delete by ids instead.
    /// </summary>
    public bool DeleteStructureDates(
      IEnumerable<StructureDate> structureDates)
    {
      return ModelActions.DeleteStructureDates(structureDates);
    }

    bool _GdmActions.DeleteStructureDates(Int32Collection ids)
    {
      return ModelActions.DeleteStructureDates(ids);
    }

    public bool DeleteStructureDates(IEnumerable<int> ids)
    {
      return ModelActions.DeleteStructureDates(ids);
    }

    public bool DeleteStructureDate(StructureDate structureDate)
    {
      return ModelActions.DeleteStructureDate(structureDate);
    }

    public bool DeleteStructureDate(int id)
    {
      return ModelActions.DeleteStructureDate(id);
    }

    /// <summary>
    /// structureDate is by ref so the helper's updated object replaces the caller's variable.
    /// </summary>
    public bool UpdateStructureDate(ref StructureDate structureDate)
    {
      return ModelActions.UpdateStructureDate(ref structureDate);
    }

    /// <summary>
    /// Interface alias of CreateStructureDate(string, ref StructureDate), forwarding to the same
    /// helper overload.
    /// </summary>
    bool _GdmActions.CreateStructureDateForUri(
      string uri, 
      ref StructureDate structureDate)
    {
      return ModelActions.CreateStructureDate(uri, ref structureDate);
    }

    public bool CreateStructureDate(
      string uri,
      ref StructureDate structureDate)
    {
      return ModelActions.CreateStructureDate(uri, ref structureDate);
    }

    #endregion

    #region Structure

    /// <summary>
    /// Full Structure objects and StructureInfo objects have separate getters, and both can be
    /// looked up by int ids or by uris.
    /// </summary>
    Structures _GdmActions.GetStructures(Int32Collection ids)
    {
      return ModelActions.GetStructures(ids);
    }

    public Structures GetStructures(IEnumerable<int> ids)
    {
      return ModelActions.GetStructures(ids);
    }

    Structures _GdmActions.GetStructuresForUris(StringCollection uris)
    {
      return ModelActions.GetStructures(uris);
    }

    public Structures GetStructures(IEnumerable<string> uris)
    {
      return ModelActions.GetStructures(uris);
    }

    public Structure GetStructure(int id)
    {
      return ModelActions.GetStructure(id);
    }

    Structure _GdmActions.GetStructureForUri(string uri)
    {
      return ModelActions.GetStructure(uri);
    }

    public Structure GetStructure(string uri)
    {
      return ModelActions.GetStructure(uri);
    }

    /// <summary>
    /// StructureInfo lookups repeat the Structure lookup set: ids or uris, plural or single, with
    /// interface aliases for the collection and uri forms.
    /// </summary>
    StructureInfos _GdmActions.GetStructureInfos(Int32Collection ids)
    {
      return ModelActions.GetStructureInfos(ids);
    }

    public StructureInfos GetStructureInfos(IEnumerable<int> ids)
    {
      return ModelActions.GetStructureInfos(ids);
    }

    public StructureInfo GetStructureInfo(int id)
    {
      return ModelActions.GetStructureInfo(id);
    }

    StructureInfos _GdmActions.GetStructureInfosForUris(StringCollection uris)
    {
      return ModelActions.GetStructureInfos(uris);
    }

    public StructureInfos GetStructureInfos(IEnumerable<string> uris)
    {
      return ModelActions.GetStructureInfos(uris);
    }

    StructureInfo _GdmActions.GetStructureInfoForUri(string uri)
    {
      return ModelActions.GetStructureInfo(uri);
    }

    public StructureInfo GetStructureInfo(string uri)
    {
      return ModelActions.GetStructureInfo(uri);
    }

    /// <summary>
    /// Deletes take StructureInfo objects rather than full Structure objects, or plain ids in the
    /// overloads below.
    /// </summary>
    public bool DeleteStructures(
      IEnumerable<StructureInfo> structures)
    {
      return ModelActions.DeleteStructures(structures);
    }

    bool _GdmActions.DeleteStructures(Int32Collection ids)
    {
      return ModelActions.DeleteStructures(ids);
    }

    public bool DeleteStructures(IEnumerable<int> ids)
    {
      return ModelActions.DeleteStructures(ids);
    }

    public bool DeleteStructure(StructureInfo structure)
    {
      return ModelActions.DeleteStructure(structure);
    }

    public bool DeleteStructure(int id)
    {
      return ModelActions.DeleteStructure(id);
    }

    /// <summary>
    /// MoveStructure returns a Structure instead of a bool, so callers get the moved structure back
    /// directly rather than through a ref parameter.
    /// </summary>
    public Structure MoveStructure(
      StructureInfo structure, ModelInfo model)
    {
      return ModelActions.MoveStructure(structure, model);
    }

    /// <summary>
    /// Adds a name argument, which is passed through to the helper with the structure and target
    /// model.
    /// </summary>
    public Structure MoveStructure(
      StructureInfo structure, ModelInfo model, string name)
    {
      return ModelActions.MoveStructure(structure, model, name);
    }

    /// <summary>
    /// Same move expressed with plain ids; the uri form below is also exposed to the interface as
    /// MoveStructureForUri.
    /// </summary>
    public Structure MoveStructure(
      int structureId, int modelId, string name)
    {
      return ModelActions.MoveStructure(structureId, modelId, name);
    }

    Structure _GdmActions.MoveStructureForUri(
      string structureUri, string modelUri, string name)
    {
      return ModelActions.MoveStructure(structureUri, modelUri, name);
    }

    public Structure MoveStructure(
      string structureUri, string modelUri, string name)
    {
      return ModelActions.MoveStructure(structureUri, modelUri, name);
    }

    /// <summary>
    /// newStructure is by ref and receives the copy from the helper, while the bool reports the
    /// outcome; options pass through unchanged.
    /// </summary>
    public bool CopyStructure(
      StructureInfo structure, ModelInfo model, ref Structure newStructure,
      CopyOption options)
    {
      return ModelActions.CopyStructure(
        structure, model, ref newStructure, options);
    }

    public bool CopyStructure(
      int structureId, int modelId, ref Structure newStructure,
      CopyOption options)
    {
      return ModelActions.CopyStructure(
        structureId, modelId, ref newStructure, options);
    }

    /// <summary>
    /// Interface alias of the uri-based CopyStructure, forwarding to the same helper overload.
    /// </summary>
    bool _GdmActions.CopyStructureForUri(
      string structureUri, string modelUri, ref Structure newStructure,
      CopyOption options)
    {
      return ModelActions.CopyStructure(
        structureUri, modelUri, ref newStructure, options);
    }

    public bool CopyStructure(
      string structureUri, string modelUri, ref Structure newStructure,
      CopyOption options)
    {
      return ModelActions.CopyStructure(
        structureUri, modelUri, ref newStructure, options);
    }

    /// <summary>
    /// Interface alias for UpdateStructure(ref StructureInfo), so StructureInfo updates keep a
    /// distinct name on the interface.
    /// </summary>
    bool _GdmActions.UpdateStructureInfo(
      ref StructureInfo structure)
    {
      return ModelActions.UpdateStructure(ref structure);
    }

    public bool UpdateStructure(
      ref StructureInfo structure)
    {
      return ModelActions.UpdateStructure(ref structure);
    }

    public bool CreateStructure(
      ref Structure structure)
    {
      return ModelActions.UpdateStructure(ref structure);
    }

    /// <summary>
    /// Overload for full Structure objects; the helper may replace the caller's variable through
    /// the ref parameter.
    /// </summary>
    public bool UpdateStructure(
      ref Structure structure)
    {
      return ModelActions.UpdateStructure(ref structure);
    }

    /// <summary>
    /// Interface alias for CreateStructure(string, ref Structure), forwarding uri and the ref
    /// structure to ModelActions.CreateStructure.
    /// </summary>
    bool _GdmActions.CreateStructureForUri(
      string uri, ref Structure structure)
    {
      return ModelActions.CreateStructure(uri, ref structure);
    }

    public bool CreateStructure(
      string uri, ref Structure structure)
    {
      return ModelActions.CreateStructure(uri, ref structure);
    }

    #endregion

    #region OptionTenorVersion

    /// <summary>
    /// Option tenor versions follow the same id, uri, plural and single pattern as structure
    /// versions, all served by ModelActions.
    /// </summary>
    OptionTenorVersions _GdmActions.GetOptionTenorVersions(
      Int32Collection ids)
    {
      return ModelActions.GetOptionTenorVersions(ids);
    }

    public OptionTenorVersions GetOptionTenorVersions(
      IEnumerable<int> ids)
    {
      return ModelActions.GetOptionTenorVersions(ids);
    }

    /// <summary>
    /// The parameter is named uri but carries a StringCollection of uris, forwarded as given.
    /// </summary>
    OptionTenorVersions _GdmActions.GetOptionTenorVersionsForUris(
      StringCollection uri)
    {
      return ModelActions.GetOptionTenorVersions(uri);
    }

    public OptionTenorVersions GetOptionTenorVersions(
      IEnumerable<string> uri)
    {
      return ModelActions.GetOptionTenorVersions(uri);
    }

    public OptionTenorVersion GetOptionTenorVersion(int id)
    {
      return ModelActions.GetOptionTenorVersion(id);
    }

    OptionTenorVersion _GdmActions.GetOptionTenorVersionForUri(string uri)
    {
      return ModelActions.GetOptionTenorVersion(uri);
    }

    public OptionTenorVersion GetOptionTenorVersion(string uri)
    {
      return ModelActions.GetOptionTenorVersion(uri);
    }

    /// <summary>
    /// Deletes by OptionTenorVersion objects, by Int32Collection through the interface, or by
    /// IEnumerable&lt;int&gt; ids.
    /// </summary>
    public bool DeleteOptionTenorVersions(
      IEnumerable<OptionTenorVersion> versions)
    {
      return ModelActions.DeleteOptionTenorVersions(versions);
    }

    bool _GdmActions.DeleteOptionTenorVersions(Int32Collection ids)
    {
      return ModelActions.DeleteOptionTenorVersions(ids);
    }

    public bool DeleteOptionTenorVersions(IEnumerable<int> ids)
    {
      return ModelActions.DeleteOptionTenorVersions(ids);
    }

    public bool DeleteOptionTenorVersion(OptionTenorVersion version)
    {
      return ModelActions.DeleteOptionTenorVersion(version);
    }

    public bool DeleteOptionTenorVersion(int id)
    {
      return ModelActions.DeleteOptionTenorVersion(id);
    }

    /// <summary>
    /// version is by ref so the helper's result is written back into the caller's variable.
    /// </summary>
    public bool UpdateOptionTenorVersion(ref OptionTenorVersion version)
    {
      return ModelActions.UpdateOptionTenorVersion(ref version);
    }

    bool _GdmActions.CreateOptionTenorVersionForUri(
      string uri, ref OptionTenorVersion version)
    {
      return ModelActions.CreateOptionTenorVersion(uri, ref version);
    }

    public bool CreateOptionTenorVersion(
      string uri, ref OptionTenorVersion version)
    {
      return ModelActions.CreateOptionTenorVersion(uri, ref version);
    }

    #endregion

    #region OptionTenor

    /// <summary>
    /// Getters return OptionTenor objects, while the delete methods below take OptionTenorInfo
    /// objects or ids.
    /// </summary>
    OptionTenors _GdmActions.GetOptionTenors(Int32Collection ids)
    {
      return ModelActions.GetOptionTenors(ids);
    }

    public OptionTenors GetOptionTenors(IEnumerable<int> ids)
    {
      return ModelActions.GetOptionTenors(ids);
    }

    OptionTenors _GdmActions.GetOptionTenorsForUris(StringCollection uris)
    {
      return ModelActions.GetOptionTenors(uris);
    }

    public OptionTenors GetOptionTenors(IEnumerable<string> uris)
    {
      return ModelActions.GetOptionTenors(uris);
    }

    public OptionTenor GetOptionTenor(int id)
    {
      return ModelActions.GetOptionTenor(id);
    }

    OptionTenor _GdmActions.GetOptionTenorForUri(string uri)
    {
      return ModelActions.GetOptionTenor(uri);
    }

    public OptionTenor GetOptionTenor(string uri)
    {
      return ModelActions.GetOptionTenor(uri);
    }

    /// <summary>
    /// Deletes by OptionTenorInfo objects; the id-based overloads follow.
    /// </summary>
    public bool DeleteOptionTenors(
      IEnumerable<OptionTenorInfo> tenors)
    {
      return ModelActions.DeleteOptionTenors(tenors);
    }

    bool _GdmActions.DeleteOptionTenors(Int32Collection ids)
    {
      return ModelActions.DeleteOptionTenors(ids);
    }

    public bool DeleteOptionTenors(IEnumerable<int> ids)
    {
      return ModelActions.DeleteOptionTenors(ids);
    }

    public bool DeleteOptionTenor(int id)
    {
      return ModelActions.DeleteOptionTenor(id);
    }

    public bool DeleteOptionTenor(OptionTenorInfo tenor)
    {
      return ModelActions.DeleteOptionTenor(tenor);
    }

    /// <summary>
    /// tenor is by ref so the helper can hand back the updated OptionTenor.
    /// </summary>
    public bool UpdateOptionTenor(ref OptionTenor tenor)
    {
      return ModelActions.UpdateOptionTenor(ref tenor);
    }

    bool _GdmActions.CreateOptionTenorForUri(string uri, ref OptionTenor tenor)
    {
      return ModelActions.CreateOptionTenor(uri, ref tenor);
    }

    /// <summary>
    /// Public form of CreateOptionTenorForUri, forwarding to the same
    /// ModelActions.CreateOptionTenor overload.
    /// </summary>
    public bool CreateOptionTenor(string uri, ref OptionTenor tenor)
    {
      return ModelActions.CreateOptionTenor(uri, ref tenor);
    }

    #endregion

    #region OptionVersion

    /// <summary>
    /// Option versions mirror structure versions, including a single-uri overload that returns a
    /// whole OptionVersions collection.
    /// </summary>
    OptionVersions _GdmActions.GetOptionVersions(Int32Collection ids)
    {
      return ModelActions.GetOptionVersions(ids);
    }

    public OptionVersions GetOptionVersions(IEnumerable<int> ids)
    {
      return ModelActions.GetOptionVersions(ids);
    }

    OptionVersions _GdmActions.GetOptionVersionsForUris(StringCollection uris)
    {
      return ModelActions.GetOptionVersions(uris);
    }

    public OptionVersions GetOptionVersions(IEnumerable<string> uris)
    {
      return ModelActions.GetOptionVersions(uris);
    }

    /// <summary>
    /// Returns a collection for one uri, unlike GetOptionVersion(string), which returns a single
    /// OptionVersion.
    /// </summary>
    public OptionVersions GetOptionVersions(string uri)
    {
      return ModelActions.GetOptionVersions(uri);
    }

    public OptionVersion GetOptionVersion(int id)
    {
      return ModelActions.GetOptionVersion(id);
    }

    OptionVersion _GdmActions.GetOptionVersionForUri(string uri)
    {
      return ModelActions.GetOptionVersion(uri);
    }

    public OptionVersion GetOptionVersion(string uri)
    {
      return ModelActions.GetOptionVersion(uri);
    }

    /// <summary>
    /// Deletes by OptionVersion objects, by Int32Collection through the interface, or by
    /// IEnumerable&lt;int&gt; ids.
    /// </summary>
    public bool DeleteOptionVersions(
      IEnumerable<OptionVersion> versions)
    {
      return ModelActions.DeleteOptionVersions(versions);
    }

    bool _GdmActions.DeleteOptionVersions(Int32Collection ids)
    {
      return ModelActions.DeleteOptionVersions(ids);
    }

    public bool DeleteOptionVersions(IEnumerable<int> ids)
    {
      return ModelActions.DeleteOptionVersions(ids);
    }

    public bool DeleteOptionVersion(OptionVersion version)
    {
      return ModelActions.DeleteOptionVersion(version);
    }

    public bool DeleteOptionVersion(int id)
    {
      return ModelActions.DeleteOptionVersion(id);
    }

    /// <summary>
    /// version is by ref so the updated OptionVersion from the helper replaces the caller's
    /// variable.
    /// </summary>
    public bool UpdateOptionVersion(ref OptionVersion version)
    {
      return ModelActions.UpdateOptionVersion(ref version);
    }

    bool _GdmActions.CreateOptionVersionForUri(
      string uri, ref OptionVersion version)
    {
      return ModelActions.CreateOptionVersion(uri, ref version);
    }

    public bool CreateOptionVersion(
      string uri, ref OptionVersion version)
    {
      return ModelActions.CreateOptionVersion(uri, ref version);
    }

    #endregion

    #region OptionDate

    /// <summary>
    /// Option counterpart of GetStructureOnDates, returning the helper's DateCollection for the
    /// uri.
    /// </summary>
    public DateCollection GetOptionOnDates(string uri)
    {
      return ModelActions.GetOptionOnDates(uri);
    }

    /// <summary>
    /// Option dates follow the same lookup pattern as structure dates: ids or uris, plural or
    /// single, with interface aliases.
    /// </summary>
    OptionDates _GdmActions.GetOptionDates(Int32Collection ids)
    {
      return ModelActions.GetOptionDates(ids);
    }

    public OptionDates GetOptionDates(IEnumerable<int> ids)
    {
      return ModelActions.GetOptionDates(ids);
    }

    OptionDates _GdmActions.GetOptionDatesForUris(StringCollection uris)
    {
      return ModelActions.GetOptionDates(uris);
    }

    public OptionDates GetOptionDates(IEnumerable<string> uris)
    {
      return ModelActions.GetOptionDates(uris);
    }

    public OptionDate GetOptionDate(int id)
    {
      return ModelActions.GetOptionDate(id);
    }

    OptionDate _GdmActions.GetOptionDateForUri(string uri)
    {
      return ModelActions.GetOptionDate(uri);
    }

    public OptionDate GetOptionDate(string uri)
    {
      return ModelActions.GetOptionDate(uri);
    }

    /// <summary>
    /// Deletes by OptionDate objects; the overloads below delete by ids.
    /// </summary>
    public bool DeleteOptionDates(
      IEnumerable<OptionDate> optionDates)
    {
      return ModelActions.DeleteOptionDates(optionDates);
    }

    bool _GdmActions.DeleteOptionDates(Int32Collection ids)
    {
      return ModelActions.DeleteOptionDates(ids);
    }

    public bool DeleteOptionDates(IEnumerable<int> ids)
    {
      return ModelActions.DeleteOptionDates(ids);
    }

    public bool DeleteOptionDate(int id)
    {
      return ModelActions.DeleteOptionDate(id);
    }

    public bool DeleteOptionDate(OptionDate optionDate)
    {
      return ModelActions.DeleteOptionDate(optionDate);
    }

    /// <summary>
    /// optionDate is by ref so the helper's updated object is written back to the caller.
    /// </summary>
    public bool UpdateOptionDate(ref OptionDate optionDate)
    {
      return ModelActions.UpdateOptionDate(ref optionDate);
    }

    bool _GdmActions.CreateOptionDateForUri(
      string uri, ref OptionDate optionDate)
    {
      return ModelActions.CreateOptionDate(uri, ref optionDate);
    }

    public bool CreateOptionDate(
      string uri, ref OptionDate optionDate)
    {
      return ModelActions.CreateOptionDate(uri, ref optionDate);
    }

    #endregion

    #region Option

    /// <summary>
    /// For options themselves only getters exist here: by ids, by uris, or a single id.
    /// </summary>
    Options _GdmActions.GetOptions(Int32Collection ids)
    {
      return ModelActions.GetOptions(ids);
    }

    public Options GetOptions(IEnumerable<int> ids)
    {
      return ModelActions.GetOptions(ids);
    }

    Options _GdmActions.GetOptionsForUris(StringCollection uris)
    {
      return ModelActions.GetOptions(uris);
    }

    public Options GetOptions(IEnumerable<string> uris)
    {
      return ModelActions.GetOptions(uris);
    }

    /// <summary>
    /// Single-option lookup by id; it returns the helper's result unchanged.
    /// </summary>
    public Option GetOption(int id)
    {
      return ModelActions.GetOption(id);
    }

    #endregion
  }
  // end of GdmActions
}
