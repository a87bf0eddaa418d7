/*
 * Declares server-side group operations, together with the connection, exception and Object
 * members that the other action interfaces also declare. Groups are created either from model ids
 * plus a GroupModelKind or, for dynamic groups, from a SearchCriteria. Root variants add a
 * rootName. Several reads, deletes and model-membership calls come in pairs, one addressed by int
 * id and one by uri string. Every create, update, copy, move, convert, delete and membership call
 * returns bool. Each search and model listing takes page and pageSize.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// The interface inherits IServerConnection, IException and IDisposable and also declares the
    /// connection, exception and Object members itself, so they appear in its own member list.
    /// </summary>
    [Guid("E9B503B7-E0ED-4237-B9A5-A6475A0A5395")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupActions : IServerConnection, IException, IDisposable {
        ServerUri ServerUri {
            get;
        }

        bool Connected {
            get;
        }

        string LoginId {
            get;
        }

        string Version {
            get;
        }

        string TimeZone {
            get;
        }

        string BuildVersion {
            get;
        }

        DateTime BuildDate {
            get;
        }

        bool TestConnection();

        bool HasException {
            get;
        }

        void ClearException();

        ExceptionEventArgs Exception {
            get;
        }

        void Reset();

        void Abort();

        void Disconnect();

        void Connect(ServerUri serverUri);

        void Reconnect(ServerUri serverUri);

        void CancelAsync(Object userState);

        /// <summary>
        /// Dispose is declared again even though IDisposable already requires it. One public
        /// Dispose in an implementing class satisfies both declarations.
        /// </summary>
        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);

        /// <summary>
        /// The GroupInfo is passed by ref, so the implementation may replace the caller's variable
        /// with a different instance. Read the variable again after the call rather than keeping an
        /// earlier reference.
        /// </summary>
        bool CreateRootGroup(string rootName, ref GroupInfo group, Int32Collection modelIds, GroupModelKind kind);

        bool CreateGroup(ref GroupInfo group, Int32Collection modelIds, GroupModelKind kind);

        /// <summary>
        /// The dynamic create and update calls take a SearchCriteria in place of the model id list
        /// and GroupModelKind.
        /// </summary>
        bool CreateDynamicRootGroup(string rootName, ref GroupInfo group, SearchCriteria criteria);

        bool CreateDynamicGroup(ref GroupInfo group, SearchCriteria criteria);

        bool UpdateDynamicGroup(ref GroupInfo group, SearchCriteria criteria);

        bool UpdateGroup(ref GroupInfo group);

        /// <summary>
        /// CopyGroup takes both a target group id and a target root name and hands the copy back
        /// through ref newGroup, with a CopyOption value as its last argument.
        /// </summary>
        bool CopyGroup(int groupId, int toGroupId, string toRootName, ref GroupInfo newGroup, CopyOption options);

        bool MoveGroup(int groupId, int toGroupId);

        bool MoveRootGroup(int groupId, string fromRootName, string toRootName);

        /// <summary>
        /// ConvertDynamicGroup takes a GroupModelKind, the same type the non-dynamic create calls
        /// use, and returns the group through ref.
        /// </summary>
        bool ConvertDynamicGroup(ref GroupInfo group, GroupModelKind kind);

        bool DeleteGroup(int id);

        bool DeleteGroupForUri(string uri);

        GroupInfo GetGroupInfo(int id);

        GroupInfo GetGroupInfoForUri(string uri);

        SearchCriteria GetDynamicGroupCriteria(int id);

        /// <summary>
        /// GetGroup and GetGroupForUri return a full Group with its nested collections.
        /// GetGroupInfo and GetGroupInfoForUri return a GroupInfo, which has none.
        /// </summary>
        Group GetGroup(int id);

        Group GetGroupForUri(string uri);

        Groups GetRootGroups(string rootName);

        /// <summary>
        /// page and pageSize are plain ints. The interface fixes no starting page number and no
        /// size limit.
        /// </summary>
        SearchResult SearchDynamicGroup(int groupId, int page, int pageSize);

        GroupInfos SearchGroups(GroupSearchCriteria criteria, int page, int pageSize);

        GroupInfos SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize);

        StringCollection SearchGroupUris(GroupSearchCriteria criteria, int page, int pageSize);

        /// <summary>
        /// CreateGroupModel returns its Model through ref, like the group create calls. The Add and
        /// Remove calls below instead take a whole collection of model ids or uris.
        /// </summary>
        bool CreateGroupModel(int groupId, ref Model model, GroupModelKind kind);

        bool AddModelsToGroup(Int32Collection modelIds, int groupId, GroupModelKind kind);

        bool AddModelsToGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind);

        bool RemoveModelsFromGroup(Int32Collection modelIds, int groupId, GroupModelKind kind);

        bool RemoveModelsFromGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind);

        ModelInfos GetModelsForGroup(int groupId, GroupModelKind kind, int page, int pageSize);

        ModelInfos GetModelsForGroupUri(string groupUri, GroupModelKind kind, int page, int pageSize);

        StringCollection GetModelUrisForGroup(int groupId, GroupModelKind kind, int page, int pageSize);

        StringCollection GetModelUrisForGroupUri(string groupUri, GroupModelKind kind, int page, int pageSize);
    }
}
