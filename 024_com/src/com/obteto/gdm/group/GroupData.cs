/*
 * A serializable record linking a group to a model. Its getters return fixed values, 1 for ids and
 * null for model objects, and its setters discard their input, so a value that is set is never
 * read back.
 */
using System;
using com.obteto.gdm.model;
namespace com.obteto.gdm.group
{
	[Serializable]
	public class GroupData
	{
		public GroupData()
		{
		}
		public virtual int getId()
		{
			return 1;
		}
		public virtual void setId(int id)
		{
		}
		public virtual Model getModel()
		{
			return null;
		}
		public virtual int getGroupId()
		{
			return 1;
		}
		public virtual void setGroupId(int groupId)
		{
		}
		public virtual int getModelId()
		{
			return 1;
		}
		public virtual void setModelId(int modelId)
		{
		}
		public virtual ModelInfo getModelInfo()
		{
			return null;
		}
		/// <summary>
		/// Returns null for any array and gid, including an empty array, so a caller cannot tell a
		/// missing entry from a match.
		/// </summary>
		public static GroupData getGroupDataForGroup(GroupData[] data, int gid)
		{
			return null;
		}
	}
}
