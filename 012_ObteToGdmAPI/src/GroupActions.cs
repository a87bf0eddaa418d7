#pragma warning disable 108
using System;
using System.Linq;
using System.Web.Services;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM clients see only the members of _GroupActions, because ClassInterfaceType.None generates
	/// no class interface. The Guid is the identity registered for COM, so changing it breaks
	/// existing COM callers.
	/// </summary>
	[ComDefaultInterface(typeof(_GroupActions))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A7770665-4714-472b-A64B-74BA6F40FD69")]
	public class GroupActions: ServiceActions, _GroupActions
	{
		/// <summary>
		/// This field is created lazily by Service, or eagerly by Connect when early binding is on.
		/// Disconnect disposes it and sets it to null, so the next use of Service builds a fresh
		/// proxy.
		/// </summary>
		private GroupActionsService _Service;

#region API
		/// <summary>
		/// Returns all model URIs for the group
		/// </summary>
		/// <param name="group">The group</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A string collection of model URIs</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public StringCollection GetModelUrisForGroup(GroupInfo group, GroupModelKind kind, int page, int pageSize)
		{
			// This throws NullReferenceException on a null group before ClearException runs. The
			// caller then gets an exception instead of an empty collection.
			return GetModelUrisForGroup(group.Id, kind, page, pageSize);
		}
		/// <summary>
		/// Returns all model URIs for the group
		/// </summary>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A string collection of model URIs</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public StringCollection GetModelUrisForGroup(int groupId, GroupModelKind kind, int page, int pageSize)
		{
			// Any failure from a previous call is cleared here, so Exception afterwards describes
			// only this call.
			ClearException();

			try {
				// The service takes a bool instead of the enum. Only GroupModelKind.GroupModels
				// maps to true, and every other kind, including None, maps to false.
				return new StringCollection(Service.GetModelUrisForGroup(
					groupId,
					kind == GroupModelKind.GroupModels,
					page,
					pageSize));
			} catch (Exception e) {
				// Failures are never rethrown. The exception is stored for the caller to inspect,
				// and an empty collection is returned so callers can iterate without a null check.
				Exception = new ExceptionEventArgs(e);
				return new StringCollection();
			}
		}

		/// <summary>
		/// This is an explicit interface member because COM cannot tell overloads apart. COM
		/// callers reach the string overload through this distinct name.
		/// </summary>
		StringCollection _GroupActions.GetModelUrisForGroupUri(string groupUri, GroupModelKind kind, int page, int pageSize)
		{
			return GetModelUrisForGroup(groupUri, kind, page, pageSize);
		}
		/// <summary>
		/// Returns all model URIs for the group
		/// </summary>
		/// <param name="groupUri">The group URI</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A string collection of model URIs</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public StringCollection GetModelUrisForGroup(string groupUri, GroupModelKind kind, int page, int pageSize)
		{
			ClearException();

			try {
				// This is the URI variant of the call above and uses the same bool mapping for
				// kind.
				return new StringCollection(Service.GetModelUrisForGroupUri(
					groupUri,
					kind == GroupModelKind.GroupModels,
					page,
					pageSize));
			} catch (Exception e) {
				// An empty collection is returned both on failure and for a group with no matching
				// models. Only Exception tells the two cases apart.
				Exception = new ExceptionEventArgs(e);
				return new StringCollection();
			}
		}
		/// <summary>
		/// Returns all models for the group
		/// </summary>
		/// <param name="group">The group</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A collection of models</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public ModelInfos GetModelsForGroup(GroupInfo group, GroupModelKind kind, int page, int pageSize)
		{
			// This throws NullReferenceException on a null group, before any exception capture
			// takes place.
			return GetModelsForGroup(group.Id, kind, page, pageSize);
		}
		/// <summary>
		/// Returns all models for the group
		/// </summary>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A collection of models</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public ModelInfos GetModelsForGroup(int groupId, GroupModelKind kind, int page, int pageSize)
		{
			ClearException();

			try {
				// Only GroupModelKind.GroupModels becomes true for the service's bool flag.
				return new ModelInfos(Service.GetModelsForGroup(
					groupId,
					kind == GroupModelKind.GroupModels,
					page,
					pageSize));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// On failure this returns an empty ModelInfos, never null. Exception holds the
				// cause.
				return new ModelInfos();
			}
		}

		/// <summary>
		/// This explicit member gives COM a unique name for the URI overload.
		/// </summary>
		ModelInfos _GroupActions.GetModelsForGroupUri(string groupUri, GroupModelKind kind, int page, int pageSize)
		{
			return GetModelsForGroup(groupUri, kind, page, pageSize);
		}
		/// <summary>
		/// Returns all models for the group
		/// </summary>
		/// <param name="groupUri">The group URI</param>
		/// <param name="kind">The group model kind to return</param>
		/// <param name="page">The page to return (1-based)</param>
		/// <param name="pageSize">The max number of models to return</param>
		/// <returns>A collection of models</returns>
		/// <remarks>Returns an empty collection for dynamic groups</remarks>
		public ModelInfos GetModelsForGroup(string groupUri, GroupModelKind kind, int page, int pageSize)
		{
			ClearException();

			try {
				// Only GroupModelKind.GroupModels becomes true for the service's bool flag.
				return new ModelInfos(Service.GetModelsForGroupUri(
					groupUri,
					kind == GroupModelKind.GroupModels,
					page,
					pageSize));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new ModelInfos();
			}
		}
		/// <summary>
		/// Removes models from a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="group">The group</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were removed successfully</returns>
		public bool RemoveModelsFromGroup(IEnumerable<int> modelIds, GroupInfo group, GroupModelKind kind)
		{
			// Dereferencing group.Id throws outside the try block when group is null.
			return RemoveModelsFromGroup(modelIds, group.Id, kind);
		}
		/// <summary>
		/// Removes models from a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were removed successfully</returns>
		bool _GroupActions.RemoveModelsFromGroup(Int32Collection modelIds, int groupId, GroupModelKind kind)
		{
			// An Int32Collection is passed through as IEnumerable<int>, so the public overload
			// handles COM and .NET callers alike.
			return RemoveModelsFromGroup(modelIds, groupId, kind);
		}

		/// <summary>
		/// Removes models from a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were removed successfully</returns>
		public bool RemoveModelsFromGroup(IEnumerable<int> modelIds, int groupId, GroupModelKind kind)
		{
			ClearException();

			try {
				// The ids are materialised into an array for the web service call. A null modelIds
				// throws inside the try block, so it is reported through Exception and yields
				// false.
				Service.RemoveModelsFromGroup(
					modelIds.AsArray(),
					groupId,
					kind == GroupModelKind.GroupModels);

				// true only means the service call did not throw. It does not say how many models
				// were actually removed.
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Removes models from a group
		/// </summary>
		/// <param name="modelUris">An array of model uris</param>
		/// <param name="groupUri">The group uri</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were removed successfully</returns>
		bool _GroupActions.RemoveModelsFromGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind)
		{
			// A StringCollection is passed as IEnumerable<string> to the URI overload.
			return RemoveModelsFromGroup(modelUris, groupUri, kind);
		}
		/// <summary>
		/// Removes models from a group
		/// </summary>
		/// <param name="modelUris">An array of model uris</param>
		/// <param name="groupUri">The group uri</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were removed successfully</returns>
		public bool RemoveModelsFromGroup(IEnumerable<string> modelUris, string groupUri, GroupModelKind kind)
		{
			ClearException();

			try {
				// A null modelUris fails inside the try block and is captured in Exception rather
				// than thrown.
				Service.RemoveModelsFromGroupForUris(
					modelUris.AsArray(),
					groupUri,
					kind == GroupModelKind.GroupModels);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Adds models to a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="group">The group</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were added successfully</returns>
		public bool AddModelsToGroup(IEnumerable<int> modelIds, GroupInfo group, GroupModelKind kind)
		{
			// Dereferencing group.Id throws outside the try block when group is null.
			return AddModelsToGroup(modelIds, group.Id, kind);
		}
		/// <summary>
		/// Adds models to a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were added successfully</returns>
		bool _GroupActions.AddModelsToGroup(Int32Collection modelIds, int groupId, GroupModelKind kind)
		{
			// The COM collection type is passed through to the IEnumerable<int> overload.
			return AddModelsToGroup(modelIds, groupId, kind);
		}

		/// <summary>
		/// Adds models to a group
		/// </summary>
		/// <param name="modelIds">An array of model ids</param>
		/// <param name="groupId">The group id</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were added successfully</returns>
		public bool AddModelsToGroup(IEnumerable<int> modelIds, int groupId, GroupModelKind kind)
		{
			ClearException();

			try {
				// Unlike CreateGroup, this method does not replace a null modelIds with an empty
				// array. A null modelIds therefore fails and returns false.
				Service.AddModelsToGroup(
					modelIds.AsArray(),
					groupId,
					kind == GroupModelKind.GroupModels);

				// true means the call completed without an exception.
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Adds models to a group
		/// </summary>
		/// <param name="modelUris">An array of model uris</param>
		/// <param name="groupUri">The group uri</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were added successfully</returns>
		bool _GroupActions.AddModelsToGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind)
		{
			// A StringCollection is passed as IEnumerable<string> to the URI overload.
			return AddModelsToGroup(modelUris, groupUri, kind);
		}
		/// <summary>
		/// Adds models to a group
		/// </summary>
		/// <param name="modelUris">An array of model uris</param>
		/// <param name="groupUri">The group uri</param>
		/// <param name="kind">The kind of model</param>
		/// <returns>True if the models were added successfully</returns>
		public bool AddModelsToGroup(IEnumerable<string> modelUris, string groupUri, GroupModelKind kind)
		{
			ClearException();

			try {
				// A null modelUris fails inside the try block and is captured in Exception.
				Service.AddModelsToGroupForUris(
					modelUris.AsArray(),
					groupUri,
					kind == GroupModelKind.GroupModels);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}

		/// <summary>
		/// Returns the group URIs that match the criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <param name="page">The page to return (0 based)</param>
		/// <param name="pageSize">The page size</param>
		/// <returns>A string collection of the matching group URIs, or an empty instance if no groups match</returns>
		StringCollection _GroupActions.SearchGroupUris(GroupSearchCriteria criteria, int page, int pageSize)
		{
			// This explicit member exposes the search to COM under the interface's name.
			return SearchGroupUris(criteria, page, pageSize);
		}

		/// <summary>
		/// Returns the group URIs that match the criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <param name="page">The page to return (0 based)</param>
		/// <param name="pageSize">The page size</param>
		/// <returns>A string collection of the matching group URIs, or an empty instance if no groups match</returns>
		public StringCollection SearchGroupUris(GroupSearchCriteria criteria, int page, int pageSize)
		{
			ClearException();

			try {
				// page and pageSize are passed through unchanged. Their base (0 or 1) is whatever
				// the service expects.
				return new StringCollection(Service.SearchGroupUris(
					criteria,
					page,
					pageSize));
			}
			catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// An empty collection is returned both for no matches and for a failure. Check
				// Exception to distinguish them.
				return new StringCollection();
			}
		}
		/// <summary>
		/// Returns groups that match the criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <returns>The matching groups</returns>
		public GroupInfos SearchGroups(GroupSearchCriteria criteria, int page, int pageSize)
		{
			ClearException();

			try {
				// page and pageSize go to the service unchanged.
				return new GroupInfos(
					Service.SearchGroups(
					criteria,
					page,
					pageSize));
			}
			catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new GroupInfos();
			}
		}

		/// <summary>
		/// Returns the root event groups that match the criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <param name="page">The page to return (0 based)</param>
		/// <param name="pageSize">The page size</param>
		GroupInfos _GroupActions.SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize)
		{
			// COM cannot tell the two SearchGroups overloads apart by criteria type, so this
			// explicit member gives the event overload its own name.
			return SearchGroups(criteria, page, pageSize);
		}

		/// <summary>
		/// Returns the root event groups that match the criteria
		/// </summary>
		/// <param name="criteria">The search criteria</param>
		/// <param name="page">The page to return (0 based)</param>
		/// <param name="pageSize">The page size</param>
		public GroupInfos SearchGroups(EventSearchCriteria criteria, int page, int pageSize)
		{
			ClearException();

			try {
				// Event criteria are routed to SearchGroupsForEvents rather than SearchGroups.
				return new GroupInfos(
					Service.SearchGroupsForEvents(
					criteria,
					page,
					pageSize));
			}
			catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new GroupInfos();
			}
		}

		/// <summary>
		/// Searches for model types that match the criteria
		/// </summary>
		/// <param name="group">The group info</param>
		/// <param name="page">The 0-based page to be returned</param>
		/// <param name="pageSize">The size of the page</param>
		/// <returns>The group id and model type summary of the models that match</returns>
		public SearchResult SearchDynamicGroup(GroupInfo group, int page, int pageSize)
		{
			// Dereferencing group.Id throws outside the try block when group is null.
			return SearchDynamicGroup(group.Id, page, pageSize);
		}
		/// <summary>
		/// Searches for model types that match the criteria
		/// </summary>
		/// <param name="groupId">The group id</param>
		/// <param name="page">The 0-based page to be returned</param>
		/// <param name="pageSize">The size of the page</param>
		/// <returns>The group id and model type summary of the models that match</returns>
		public SearchResult SearchDynamicGroup(int groupId, int page, int pageSize)
		{
			ClearException();

			try {
				// The service result is returned as-is. On failure a default SearchResult is
				// returned, not null.
				return Service.SearchDynamicGroup(groupId, page, pageSize);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new SearchResult();
			}
		}
		/// <summary>
		/// Returns the root groups for a specific root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <returns>The root groups</returns>
		public Groups GetRootGroups(string rootName)
		{
			ClearException();

			try {
				// The service result is wrapped in Groups. On failure an empty Groups is returned.
				return new Groups(Service.GetRootGroups(rootName));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new Groups();
			}
		}
		/// <summary>
		/// Returns the detached groups
		/// </summary>
		/// <returns>The detached groups</returns>
		protected internal Groups GetDetachedGroups()
		{
			ClearException();

			try {
				// Id -1 is used here to fetch a container group, and the detached groups are taken
				// from its ChildGroups. If ChildGroups is null, null is returned rather than an
				// empty Groups.
				return Service.GetGroup(-1).ChildGroups;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new Groups();
			}
		}
		/// <summary>
		/// Returns the group with the specified id
		/// </summary>
		/// <param name="id">The group id</param>
		/// <returns>The group matching the specified id</returns>
		public Group GetGroup(int id)
		{
			ClearException();

			try {
				// On failure this returns null. A null can also come from the service itself, so
				// check Exception to tell the cases apart.
				return Service.GetGroup(id);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}

		/// <summary>
		/// Returns the group with the specified uri
		/// </summary>
		/// <param name="uri">The group uri</param>
		/// <returns>The group matching the specified uri</returns>
		Group _GroupActions.GetGroupForUri(string uri)
		{
			// This explicit member lets COM reach the string overload under its own name.
			return GetGroup(uri);
		}

		/// <summary>
		/// Returns the group with the specified uri
		/// </summary>
		/// <param name="uri">The group uri</param>
		/// <returns>The group matching the specified uri</returns>
		public Group GetGroup(string uri)
		{
			ClearException();

			try {
				// On failure this returns null, with the cause kept in Exception.
				return Service.GetGroupForUri(uri);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}
		/// <summary>
		/// Returns the dynamic groups search criteria
		/// </summary>
		/// <param name="group">The group</param>
		/// <returns>The search criteria or null if the group is not dynamic</returns>
		/// <remarks>Returns null also when the group is not found</remarks>
		public SearchCriteria GetDynamicGroupCriteria(GroupInfo group)
		{
			// Dereferencing group.Id throws outside the try block when group is null.
			return GetDynamicGroupCriteria(group.Id);
		}
		/// <summary>
		/// The id form of the criteria lookup. On failure it returns null and records Exception.
		/// </summary>
		public SearchCriteria GetDynamicGroupCriteria(int id)
		{
			ClearException();

			try {
				return Service.GetDynamicGroupCriteria(id);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}
		/// <summary>
		/// Returns the group info for an id
		/// </summary>
		/// <param name="id">The group id</param>
		/// <returns>The group info if the group is found, null otherwise</returns>
		public GroupInfo GetGroupInfo(int id)
		{
			ClearException();

			try {
				// On failure this returns null, so null does not always mean "not found".
				// Exception is set only on failure.
				return Service.GetGroupInfo(id);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}
		/// <summary>
		/// Returns the group info for an uri
		/// </summary>
		/// <param name="typeCode">The type code</param>
		/// <param name="code">The code</param>
		/// <returns>The group info for the uri if found, null otherwise</returns>
		public GroupInfo GetGroupInfo(string typeCode, string code)
		{
			// The URI is built from the type code and code, then the lookup goes through the URI
			// overload, which also handles failures.
			return GetGroupInfo(GroupUri.GetUri(typeCode, code));
		}
		/// <summary>
		/// Returns the group info for an uri
		/// </summary>
		/// <param name="uri">The group uri</param>
		/// <returns>The group info for the uri if found, null otherwise</returns>
		GroupInfo _GroupActions.GetGroupInfoForUri(string uri)
		{
			// This explicit member gives COM a distinct name for the URI overload.
			return GetGroupInfo(uri);
		}

		/// <summary>
		/// Returns the group info for an uri
		/// </summary>
		/// <param name="uri">The group uri</param>
		/// <returns>The group info for the uri if found, null otherwise</returns>
		public GroupInfo GetGroupInfo(string uri)
		{
			ClearException();

			try {
				return Service.GetGroupInfoForUri(uri);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}
		/// <summary>
		/// Deletes the specified group
		/// </summary>
		/// <param name="group">The group to delete</param>
		/// <returns>True if the group was deleted. False otherwise</returns>
		public bool DeleteGroup(GroupInfo group)
		{
			// Dereferencing group.Id throws outside the try block when group is null.
			return DeleteGroup(group.Id);
		}
		/// <summary>
		/// Deletes the specified group
		/// </summary>
		/// <param name="id">The id of the group to delete</param>
		/// <returns>True if the group was deleted. False otherwise</returns>
		public bool DeleteGroup(int id)
		{
			ClearException();

			try {
				// true is returned whenever the service call does not throw.
				Service.DeleteGroup(id);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Deletes the specified group
		/// </summary>
		/// <param name="uri">The group uri to delete</param>
		/// <returns>True if the group was deleted. False otherwise</returns>
		bool _GroupActions.DeleteGroupForUri(string uri)
		{
			// This explicit member gives COM a distinct name for the URI overload.
			return DeleteGroup(uri);
		}

		/// <summary>
		/// Deletes the specified group
		/// </summary>
		/// <param name="uri">The group uri to delete</param>
		/// <returns>True if the group was deleted. False otherwise</returns>
		public bool DeleteGroup(string uri)
		{
			ClearException();

			try {
				Service.DeleteGroupForUri(uri);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Converts a dynamic group to a static group
		/// </summary>
		/// <param name="group">The group to convert</param>
		/// <param name="kind">The model kind in the query to convert to the static group</param>
		/// <returns>True if the group was converted</returns>
		public bool ConvertDynamicGroup(ref GroupInfo group, GroupModelKind kind)
		{
			ClearException();

			try {
				// group is replaced only on success. On failure the caller keeps the original
				// instance.
				group = Service.ConvertDynamicGroup(group, kind == GroupModelKind.GroupModels);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Moves a group inside another group
		/// </summary>
		/// <param name="groupId">The group to move</param>
		/// <param name="toGroupId">The destination groupId</param>
		/// <returns>True if the group was moved</returns>
		public bool MoveGroup(int groupId, int toGroupId)
		{
			ClearException();

			try {
				Service.MoveGroup(groupId, toGroupId);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Moves a group to a root
		/// </summary>
		/// <param name="groupId">The group to move</param>
		/// <param name="toRootName">The destination root</param>
		/// <returns>True if the group was moved</returns>
		public bool MoveGroup(int groupId, string toRootName)
		{
			// A null source root is passed through. How the service interprets null is up to the
			// service.
			return MoveGroup(groupId, null, toRootName);
		}
		/// <summary>
		/// Moves a group to a root
		/// </summary>
		/// <param name="groupId">The group to move</param>
		/// <param name="fromRootName">The source root</param>
		/// <param name="toRootName">The destination root</param>
		/// <returns>True if the group was moved</returns>
		bool _GroupActions.MoveRootGroup(int groupId, string fromRootName, string toRootName)
		{
			// This explicit member gives COM a distinct name for the three-argument overload.
			return MoveGroup(groupId, fromRootName, toRootName);
		}
		/// <summary>
		/// Moves a group to a root
		/// </summary>
		/// <param name="groupId">The group to move</param>
		/// <param name="fromRootName">The source root</param>
		/// <param name="toRootName">The destination root</param>
		/// <returns>True if the group was moved</returns>
		public bool MoveGroup(int groupId, string fromRootName, string toRootName)
		{
			ClearException();

			try {
				// Moves between roots always go through MoveRootGroup, even when fromRootName is
				// null.
				Service.MoveRootGroup(groupId, fromRootName, toRootName);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Copies a group inside another group
		/// </summary>
		/// <param name="groupId">The group to copy</param>
		/// <param name="toGroupId">The destination groupId</param>
		/// <param name="newGroup">Specify an id to rename the copy</param>
		/// <param name="options">The copy options</param>
		public bool CopyGroup(int groupId, int toGroupId, ref GroupInfo newGroup, CopyOption options)
		{
			// A null toRootName is passed, so only toGroupId says where the copy goes.
			return CopyGroup(groupId, toGroupId, null, ref newGroup, options);
		}
		/// <summary>
		/// Copies a group to a root
		/// </summary>
		/// <param name="groupId">The group to copy</param>
		/// <param name="toRootName">The destination root</param>
		/// <param name="newGroup">Specify an id to rename the copy</param>
		/// <param name="options">The copy options</param>
		public bool CopyGroup(int groupId, string toRootName, ref GroupInfo newGroup, CopyOption options)
		{
			// toGroupId 0 is passed alongside the root name, so the root is the intended target.
			return CopyGroup(groupId, 0, toRootName, ref newGroup, options);
		}
		/// <summary>
		/// Copies a group
		/// </summary>
		/// <param name="groupId">The group to copy</param>
		/// <param name="toGroupId">The destination groupId</param>
		/// <param name="toRootName">The destination root</param>
		/// <param name="newGroup">Specify an id to rename the copy</param>
		/// <param name="options">The copy options</param>
		public bool CopyGroup(int groupId, int toGroupId, string toRootName, ref GroupInfo newGroup, CopyOption options)
		{
			ClearException();

			try {
				// newGroup is sent to the service and then overwritten with the service's result.
				// On failure it keeps its input value.
				newGroup = Service.CopyGroup(
					groupId,
					toGroupId,
					toRootName,
					newGroup,
					(int)options);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Updates a dynamic group
		/// </summary>
		/// <param name="group">The group to update</param>
		/// <param name="criteria">Update criteria, can be null to leave unchanged</param>
		/// <returns>True if the group was updated successfully</returns>
		public bool UpdateDynamicGroup(ref GroupInfo group, SearchCriteria criteria)
		{
			ClearException();

			try {
				// group is replaced only on success, and criteria may be null.
				group = Service.UpdateDynamicGroup(group, criteria);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Updates a group
		/// </summary>
		/// <param name="group">The group to update</param>
		/// <returns>True if the group was updated successfully</returns>
		public bool UpdateGroup(ref GroupInfo group)
		{
			ClearException();

			try {
				// group is replaced with the server's returned copy on success, and left unchanged
				// on failure.
				group = Service.UpdateGroup(group);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates a dynamic group to a root
		/// </summary>
		/// <param name="group">The group to create</param>
		/// <param name="criteria">Update criteria, can be null to leave unchanged</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateDynamicGroup(ref GroupInfo group, SearchCriteria criteria)
		{
			// Creation without a root goes through UpdateDynamicGroup, not a separate create call.
			return UpdateDynamicGroup(ref group, criteria);
		}
		/// <summary>
		/// Creates a dynamic group to a root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <param name="group">The group to create</param>
		/// <param name="criteria">Update criteria, can be null to leave unchanged</param>
		/// <returns>True if the group was created successfully</returns>
		bool _GroupActions.CreateDynamicRootGroup(string rootName, ref GroupInfo group, SearchCriteria criteria)
		{
			// This explicit member gives COM a distinct name for the root overload.
			return CreateDynamicGroup(rootName, ref group, criteria);
		}
		/// <summary>
		/// Creates a dynamic group to a root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <param name="group">The group to create</param>
		/// <param name="criteria">Update criteria, can be null to leave unchanged</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateDynamicGroup(string rootName, ref GroupInfo group, SearchCriteria criteria)
		{
			ClearException();

			try {
				// group is replaced with the created group only on success.
				group = Service.CreateDynamicRootGroup(
					rootName,
					group,
					criteria);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates a new group model in a group
		/// </summary>
		/// <param name="groupId">The group id</param>
		/// <param name="model">The model to create</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the model was created successfully</returns>
		public bool CreateModel(int groupId, ref Model model, GroupModelKind kind)
		{
			// This is an alias that forwards to CreateGroupModel unchanged.
			return CreateGroupModel(groupId, ref model, kind);
		}
		/// <summary>
		/// Creates a new group model in a group
		/// </summary>
		/// <param name="groupId">The group id</param>
		/// <param name="model">The model to create</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the model was created successfully</returns>
		public bool CreateGroupModel(int groupId, ref Model model, GroupModelKind kind)
		{
			ClearException();

			try {
				// model is overwritten with the server's result on success. On failure the
				// caller's instance is left as it was.
				model = Service.CreateGroupModel(
					groupId,
					model,
					kind == GroupModelKind.GroupModels);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="group">The group to create</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateGroup(ref GroupInfo group)
		{
			// No models are added. GroupModelKind.None maps to false in the service's bool flag.
			return CreateGroup(ref group, null, GroupModelKind.None);
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <param name="group">The group to create</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateGroup(string rootName, ref GroupInfo group)
		{
			// No models are added, and the group is created under rootName.
			return CreateGroup(rootName, ref group, null, GroupModelKind.None);
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="group">The group to create</param>
		/// <param name="modelIds">An array of models ids</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the group was created successfully</returns>
		bool _GroupActions.CreateGroup(ref GroupInfo group, Int32Collection modelIds, GroupModelKind kind)
		{
			// This explicit member passes the COM Int32Collection through as IEnumerable<int>.
			return CreateGroup(ref group, modelIds, kind);
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="group">The group to create</param>
		/// <param name="modelIds">An array of models ids</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateGroup(ref GroupInfo group, IEnumerable<int> modelIds, GroupModelKind kind)
		{
			ClearException();

			try {
				group = Service.CreateGroup(
					group,
					modelIds?.AsArray() ?? new int[0],
					kind == GroupModelKind.GroupModels);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <param name="group">The group to create</param>
		/// <param name="modelIds">An array of models ids</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the group was created successfully</returns>
		bool _GroupActions.CreateRootGroup(string rootName, ref GroupInfo group, Int32Collection modelIds, GroupModelKind kind)
		{
			// This explicit member gives COM a distinct name for the root overload.
			return CreateGroup(rootName, ref group, modelIds, kind);
		}
		/// <summary>
		/// Creates a group to a root
		/// </summary>
		/// <param name="rootName">The root</param>
		/// <param name="group">The group to create</param>
		/// <param name="modelIds">An array of models ids</param>
		/// <param name="kind">The group model kind</param>
		/// <returns>True if the group was created successfully</returns>
		public bool CreateGroup(string rootName, ref GroupInfo group, IEnumerable<int> modelIds, GroupModelKind kind)
		{
			ClearException();

			try {
				group = Service.CreateRootGroup(
					rootName,
					group,
					modelIds?.AsArray() ?? new int[0],
					kind == GroupModelKind.GroupModels);

				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
#endregion
#region Copying
		/// <summary>
		/// These NewInstance overloads create another GroupActions through the base class's generic
		/// factory. The overloads differ in timeout, credentials or server options.
		/// </summary>
		public GroupActions NewInstance()
		{
			return NewInstance<GroupActions>();
		}
		public GroupActions NewInstance(int timeout)
		{
			return NewInstance<GroupActions>(timeout);
		}
		public GroupActions NewInstance(string username, string password)
		{
			return NewInstance<GroupActions>(username, password);
		}
		public GroupActions NewInstance(ServerOption options)
		{
			return NewInstance<GroupActions>(options);
		}	
#endregion
#region COM Overrides
		/// <summary>
		/// Reading this property creates the service proxy if it does not exist yet.
		/// </summary>
		public override ServiceInfo ServiceInfo {
			get { return Service.ServiceInfo; }
		}
#endregion
#region .NET Overrides
		/// <summary>
		/// This hides object.GetType, which is why warning 108 is disabled at the top of the file.
		/// It only applies when the static type is GroupActions.
		/// </summary>
		public Type GetType()
		{
			return typeof(GroupActions);
		} // GetType
#endregion
#region Service
		#pragma warning disable 618
		public GroupActionsService Service {
			get { return _Service ?? (_Service = new GroupActionsService(ServerUri)); }
		} // Service
		#pragma warning restore 618
#endregion
#region ServiceActions Implementation
		public override void Connect(ServerUri uri)
		{
			// With early binding, the proxy is rebuilt now for the new URI. Otherwise the existing
			// proxy is released, and a later Service access creates one.
			if (uri.EarlyBinding) {
				_Service = new GroupActionsService(uri);
			} else {
				_Service?.Dispose();
				_Service = null;
			}
			base.Connect(uri);
		}
		public override void Disconnect()
		{
			// The proxy is disposed and the field cleared before the base disconnects, so no
			// disposed proxy can be reused.
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}
		public override void Abort()
		{
			// The in-flight call is aborted on the proxy, if one exists, before base handling.
			_Service?.Abort();
			base.Abort();
		}
		public override void CancelAsync(object userState)
		{
			// The async call for this userState is cancelled on the proxy, if one exists, before
			// base handling.
			_Service?.CancelAsync(userState);
			base.CancelAsync(userState);
		}
		protected override void SetPassword(string password)
		{
			// The password is pushed to an existing proxy. A proxy created later gets its settings
			// from ServerUri instead.
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}
#endregion
#region Ctor Overrides
		/// <summary>
		/// The default constructor targets localhost on port 80.
		/// </summary>
		public GroupActions()
			: this("http://localhost:80/")
		{
		}
		public GroupActions(string uri)
			: this(new ServerUri(uri))
		{
		}
		public GroupActions(ServerUri uri)
			: this(null, uri)
		{
		}
		public GroupActions(ServiceActions host, ServerUri uri)
			: base(host)
		{
			// Connect is virtual and is called from the constructor. This means early binding can
			// create the proxy during construction.
			Connect(uri);
		}
#endregion
	}
}
