/*
 * Holds RelationshipNode entries and, besides id/name lookup, flattens the links stored on its
 * nodes into de-duplicated sequences. GetNodeLinks yields links that name their own source.
 * GetTargetLinks takes links that have a target but no source and stamps the owning node in as the
 * source. Both are lazy iterators that yield clones, so changing a yielded link leaves the nodes
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	[System.Serializable]
	public class RelationshipNodes : Entities<RelationshipNodes, RelationshipNode>
	{
		public IEnumerable<RelationshipLink> GetNodeLinks()
		{
			// The set is created inside the iterator, so each enumeration starts empty and clones
			// the links again.
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach(RelationshipNode node in this.Where(node => node.HasLinks))
			{
				// Keeps only links whose own Id or Name is set. Duplicates are dropped by their
				// case-insensitive ToString key, so the first occurrence in node order wins.
				foreach(RelationshipLink link in node.Links.Where(link => link.Id != 0 || !string.IsNullOrEmpty(link.Name)))
				{
					if(hs.Add(link.ToString()))
					{
						yield return link.Clone();
					}
				}
			}
		}

		public IEnumerable<RelationshipLink> GetTargetLinks()
		{
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach(RelationshipNode node in this.Where(node => node.HasLinks))
			{
				// Selects links with no source but with a target node. For example, a link with Id
				// 0, no Name and TargetNodeId 5 stored on node 2 "Root" is yielded with Id 2 and
				// Name "Root".
				foreach(RelationshipLink link in node.Links.Where(link => link.Id == 0 && string.IsNullOrEmpty(link.Name) && (link.TargetNodeId != 0 || !string.IsNullOrEmpty(link.TargetNodeName))))
				{
					RelationshipLink temp = link.Clone();

					// The source is filled in before the duplicate check, so the same target
					// listed on two different nodes yields two links.
					temp.Id = node.Id;
					temp.Name = node.Name;

					if(hs.Add(temp.ToString()))
					{
						yield return temp;
					}
				}
			}
		}

		public RelationshipNode Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RelationshipNode Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		public override RelationshipNode Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch(findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public RelationshipNode this[string name]
		{
			get { return Find(name); }
		}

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

		public RelationshipNodes() : base(30)
		{
		}

		public RelationshipNodes(IEnumerable<RelationshipNode> nodes) : base(nodes)
		{
		}
	}
}
