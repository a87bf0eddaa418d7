/*
 * Group and group-list operations, as two static helpers and a set of virtual instance methods.
 * None of them reads its arguments: object and array results are null, every count is 1, the
 * shared-list check is true, and the two void updaters return at once. The class has no fields, so
 * calls share no state and need no set order. A subclass can override any virtual member.
 */
using System.Collections;
using java.sql;
using com.obteto.@event;
using com.obteto.gdm.model;
namespace com.obteto.gdm.group
{
	public class GroupActionsHelper
	{
		/// <summary>
		/// Ignores both the parameter list and the statement and returns null, so a caller must
		/// handle a null ResultSet rather than an empty one.
		/// </summary>
		public static ResultSet executeQuery(IList @params, PreparedStatement stmt)
		{
			return null;
		}
		public static string[] getUris(ModelInfo[] modelInfos)
		{
			return null;
		}
		public virtual GroupInfo copyGroup(int? source, int? target, bool includeChildren)
		{
			return null;
		}
		public virtual string getListName(int listId)
		{
			return null;
		}
		public virtual Group getGroupForURI(string uri)
		{
			return null;
		}
		/// <summary>
		/// Every count method here returns 1 for any criteria or group id, so a caller paging with
		/// a limit of 20 computes exactly one page.
		/// </summary>
		public virtual int searchGroupsCount(GroupSearchCriteria criteria)
		{
			return 1;
		}
		public virtual int searchGroupsCountForEvents(EventSearchCriteria criteria)
		{
			return 1;
		}
		public virtual int getGroupModelsCount(int groupId)
		{
			return 1;
		}
		public virtual int getGroupDataCount(int groupId)
		{
			return 1;
		}

		public virtual string[] searchGroupURIs(GroupSearchCriteria criteria, int offset, int limit)
		{
			return null;
		}
		public virtual Group updateGroup(GroupInfo groupInfo)
		{
			return null;
		}

		public virtual GroupList getGroupList(string uri)
		{
			return null;
		}
		public virtual GroupList[] getAllGroupLists()
		{
			return null;
		}
		public virtual GroupList updateGroupList(GroupList groupList)
		{
			return null;
		}
		public virtual GroupInfo[] getChildGroupInfosForURI(string uri)
		{
			return null;
		}
		public virtual GroupInfo[] getChildGroupInfos(int id)
		{
			return null;
		}
		public virtual Group[] getGroupsForURIs(string[] uris)
		{
			return null;
		}
		public virtual GroupInfo[] getGroupInfosForURIs(string[] uris)
		{
			return null;
		}
		/// <summary>
		/// Offset and limit are nullable and rawData is ignored; the result is typed object and is
		/// null for any input.
		/// </summary>
		public virtual object getDataForDynamicGroupCriteria(string[] urisArray, int? offset, int? limit, bool rawData)
		{
			return null;
		}
		public virtual GroupList createOrUpdateGroupList(GroupList groupList)
		{
			return null;
		}
		public virtual Group createOrUpdateGroup(Group group)
		{
			return null;
		}
		public virtual void updateOrDeleteGroupProperties(GroupInfo gInfo, Group g)
		{
		}
		public virtual Group[] getAllGroups()
		{
			return null;
		}
		public virtual Group[] getGroupsForList(string uri)
		{
			return null;
		}
		public virtual Group[] getGroupsForUri(string uri)
		{
			return null;
		}
		public virtual GroupList getGroupListForGroup(Group group)
		{
			return null;
		}
		public virtual void updateGroupListForGroup(GroupList groupList, Group g)
		{
		}
		/// <summary>
		/// Returns true for any uri, even null or empty, while getSharedGroupLists returns null, so
		/// checking existence first still leaves the caller with a null array.
		/// </summary>
		public virtual bool isSharedGroupListExists(string uri)
		{
			return true;
		}
		public virtual GroupList[] getSharedGroupLists(string uri)
		{
			return null;
		}
	}
}
