/*
 * Implements the GroupActions contract with a public no-argument constructor and only virtual
 * members, so a subclass can replace any single operation. Every member ignores its arguments:
 * object and array results come back null, and the delete, move and add or remove model operations
 * return without effect. The class holds no fields, so calls share no state and can run in any
 * order. A group passed to createGroup is therefore not returned by a later getGroup, which also
 * yields null.
 */
using com.obteto.gdm.model;
using com.obteto.view;
using com.obteto.@event;
namespace com.obteto.gdm.group
{
	public class GroupActionsService : GroupActions
	{
		public GroupActionsService()
		{
		}

		/// <summary>
		/// children is an array of nullable ints, so null entries are allowed by type; neither
		/// children nor asLink is read, and the result is null.
		/// </summary>
		public virtual GroupInfo createGroup(GroupInfo parent, int?[] children, bool asLink)
		{
			return null;
		}
		/// <summary>
		/// Unlike the helper's copyGroup, which takes nullable ids and an includeChildren flag,
		/// this overload takes plain int ids plus a name, an info and vid, and returns null.
		/// </summary>
		public virtual GroupInfo copyGroup(int source, int target, string name, GroupInfo info, int vid)
		{
			return null;
		}
		public virtual Group getGroup(int id)
		{
			return null;
		}
		public virtual Group getGroupForURI(string uri)
		{
			return null;
		}
		public virtual GroupInfo updateDynamicGroup(GroupInfo parent, SearchCriteria criteria)
		{
			return null;
		}
		public virtual SearchCriteria getDynamicGroupCriteria(int id)
		{
			return null;
		}
		public virtual GroupInfo createRootGroup(string listName, GroupInfo rootInfo, int?[] children, bool asLink)
		{
			return null;
		}
		/// <summary>
		/// limit comes before offset here, the reverse of searchGroupURIs below, so swapping them
		/// at a call site would swap page size and start for any override that reads them.
		/// </summary>
		public virtual GroupInfo[] searchGroups(GroupSearchCriteria criteria, int limit, int offset)
		{
			return null;
		}
		public virtual GroupInfo[] searchGroupsForEvents(EventSearchCriteria criteria, int limit, int offset)
		{
			return null;
		}
		public virtual GroupInfo getGroupInfoForURI(string uri)
		{
			return null;
		}
		public virtual ModelInfo[] getModelsForGroup(int id, bool deepSearch, int offset, int limit)
		{
			return null;
		}
		/// <summary>
		/// start and end bound a range rather than giving an offset and a count; every range
		/// returns null.
		/// </summary>
		public virtual SearchResult searchDynamicGroup(int id, int start, int end)
		{
			return null;
		}
		public virtual string[] searchGroupURIs(GroupSearchCriteria criteria, int offset, int limit)
		{
			return null;
		}
		public virtual Group[] getRootGroups(string listName)
		{
			return null;
		}
		public virtual GroupInfo updateGroup(GroupInfo groupInfo)
		{
			return null;
		}
		public virtual GroupInfo createDynamicRootGroup(string listName, GroupInfo rootInfo, SearchCriteria criteria)
		{
			return null;
		}
		public virtual void deleteGroup(int id)
		{
		}
		public virtual void deleteGroupForURI(string uri)
		{
		}
		public virtual void moveGroup(int parent, int child)
		{
		}
		public virtual void moveRootGroup(int child, string source, string target)
		{
		}
		public virtual GroupInfo getGroupInfo(int id)
		{
			return null;
		}
		public virtual GroupInfo convertDynamicGroup(GroupInfo groupInfo, bool dynamicChildren)
		{
			return null;
		}
		/// <summary>
		/// In the int overloads the array named uris holds nullable-int model ids and group is an
		/// int id, while the ForURIs variants take strings; all four return without effect.
		/// </summary>
		public virtual void removeModelsFromGroup(int?[] uris, int group, bool deepSearch)
		{
		}
		public virtual void addModelsToGroup(int?[] uris, int group, bool deepSearch)
		{
		}
		public virtual void addModelsToGroupForURIs(string[] uris, string group, bool deepSearch)
		{
		}
		public virtual void removeModelsFromGroupForURIs(string[] uris, string group, bool deepSearch)
		{
		}
		public virtual ModelInfo[] getModelsForGroupURI(string uri, bool deepSearch, int offset, int limit)
		{
			return null;
		}
		public virtual Model createGroupModel(int groupID, Model m, bool append)
		{
			return null;
		}
		/// <summary>
		/// Three overloads find the group from a Group object, an id or a uri; each returns null
		/// whatever deepSearch, offset and limit are.
		/// </summary>
		public virtual string[] getModelUrisForGroup(Group group, bool deepSearch, int offset, int limit)
		{
			return null;
		}
		public virtual string[] getModelUrisForGroup(int id, bool deepSearch, int offset, int limit)
		{
			return null;
		}
		public virtual string[] getModelUrisForGroupURI(string uri, bool deepSearch, int offset, int limit)
		{
			return null;
		}
	}
}
