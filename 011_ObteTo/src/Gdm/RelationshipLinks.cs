/*
 * Holds RelationshipLink entries and searches them by source reference (inherited Id/Name,
 * optionally with item), by target node (optionally with target item), or by the link's full
 * ToString key. Every lookup returns the first match in collection order or null. The Contains and
 * ContainsTarget overloads only test a lookup for null. The dedicated overloads compare names
 * ordinally and case-insensitively, whereas the general Find override uses a culture-aware compare
 * controlled by ignoreCase.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	[System.Serializable]
	public class RelationshipLinks : Entities<RelationshipLinks, RelationshipLink>
	{
		/// <summary>
		/// Matches on target node id alone, so any link to that node is returned whatever its
		/// target item. An id of 0 matches links whose target node is set only by name.
		/// </summary>
		public RelationshipLink FindTarget(int targetNodeId)
		{
			return this.FirstOrDefault(p => p.TargetNodeId == targetNodeId);
		}

		public RelationshipLink FindTarget(string targetNodeName)
		{
			return this.FirstOrDefault(p => string.Compare(p.TargetNodeName, targetNodeName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public RelationshipLink FindTarget(int targetNodeId, int targetItemId)
		{
			return this.FirstOrDefault(p => p.TargetNodeId == targetNodeId && p.TargetItemId == targetItemId);
		}

		public RelationshipLink FindTarget(string targetNodeName, string targetItemName)
		{
			return this.FirstOrDefault(p => string.Compare(p.TargetNodeName, targetNodeName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(p.TargetItemName, targetItemName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public RelationshipLink Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RelationshipLink Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Both ids must match exactly, so itemId 0 finds only links without an item id, not links
		/// with any item.
		/// </summary>
		public RelationshipLink Find(int id, int itemId)
		{
			return this.FirstOrDefault(p => p.Id == id && p.ItemId == itemId);
		}

		public RelationshipLink Find(string name, string itemName)
		{
			return this.FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(p.ItemName, itemName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public override RelationshipLink Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch(findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Key:
					// Key compares the whole ToString form against the expression, so every field
					// must agree. For example, a link with Id 3, Name "Src", TargetNodeId 5 and
					// TargetNodeName "Dst" and nothing else set has the key "3·Src·0··5·Dst·0·".
					return this.FirstOrDefault(p => string.Compare(p.ToString(), Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public RelationshipLink this[string name]
		{
			get { return Find(name); }
		}

		/// <summary>
		/// Looks a link up by source name and item name together, both compared case-insensitively.
		/// </summary>
		public RelationshipLink this[string name, string itemName]
		{
			get { return Find(name, itemName); }
		}

		/// <summary>
		/// Hides the inherited Remove(int) with one that first looks the link up by Id and then
		/// removes that entry.
		/// </summary>
		public new void Remove(int id)
		{
			Remove(Find(id));
		}

		public void Remove(string name)
		{
			Remove(Find(name));
		}

		public void Remove(string name, bool ignoreCase)
		{
			Remove(Find(name, FindByMethod.Name, -1, ignoreCase));
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		public bool Contains(string name)
		{
			return Find(name) != null;
		}

		public bool Contains(int id, int itemId)
		{
			return Find(id, itemId) != null;
		}

		public bool Contains(string name, string itemName)
		{
			return Find(name, itemName) != null;
		}

		public bool ContainsTarget(int targetNodeId)
		{
			return FindTarget(targetNodeId) != null;
		}

		public bool ContainsTarget(string targetNodeName)
		{
			return FindTarget(targetNodeName) != null;
		}

		public bool ContainsTarget(int targetNodeId, int targetItemId)
		{
			return FindTarget(targetNodeId, targetItemId) != null;
		}

		public bool ContainsTarget(string targetNodeName, string targetItemName)
		{
			return FindTarget(targetNodeName, targetItemName) != null;
		}

		public RelationshipLinks() : base(30)
		{
		}

		public RelationshipLinks(IEnumerable<RelationshipLink> links) : base(links)
		{
		}
	}
}
