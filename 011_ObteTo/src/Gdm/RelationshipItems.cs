/*
 * Holds RelationshipItem entries on the generic Entities base and finds them by numeric id or by
 * name. Every Find, indexer, Remove and Contains overload goes through the Find(object,
 * FindByMethod, ...) override, which returns the first match in collection order, or null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	[System.Serializable]
	public class RelationshipItems : Entities<RelationshipItems, RelationshipItem>
	{
		public RelationshipItem Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RelationshipItem Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		public override RelationshipItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch(findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					// A name match is skipped when its Id equals excludeId, while the Id branch
					// above ignores excludeId entirely.
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					// Any other mode picks Id when Information.IsNumeric accepts the value and
					// Name otherwise, then recurses with that mode. For example, "42" searches ids
					// and "abc" searches names.
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public RelationshipItem this[string name]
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
			// Passes -1 as excludeId, so an entry whose Id is -1 is never matched or removed by
			// this overload.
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

		public RelationshipItems() : base(30)
		{
		}

		public RelationshipItems(IEnumerable<RelationshipItem> nodes) : base(nodes)
		{
		}
	}
}
