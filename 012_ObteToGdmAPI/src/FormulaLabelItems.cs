/*
 * Collection of the label items a branch read, keyed on Label where FormulaExecutionBranches uses
 * Name, with a default capacity of 30. The indexer, Remove and Contains all go through the Find
 * override, so its matching rules apply to each of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using Gdm = ObteTo.Gdm;

namespace ObteTo.Gdm.API
{
	/// <summary>Represents a collection of <see cref="FormulaLabelItem"/> objects.</summary>
	[Serializable]
	[ComVisible(false)]
	public class FormulaLabelItems : Entities<FormulaLabelItems, FormulaLabelItem>
	{
		protected override int Compare(FormulaLabelItem x, FormulaLabelItem y)
		{
			// Extra sorting orders items by Id; otherwise labels compare ordinally and ignore
			// case, so "abc" and "ABC" sort as equal.
			if (SortBy == SortByMethod.Extra)
				return x.Id.CompareTo(y.Id);

			return String.Compare(x.Label, y.Label, StringComparison.OrdinalIgnoreCase);
		}

		public FormulaLabelItem Find(int id) => Find(id, FindByMethod.Id);

		public FormulaLabelItem Find(string label) => Find(label, FindByMethod.Name);

		public override FormulaLabelItem Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				// The Label match can skip the item whose Id equals excludeId, while the Id match
				// does not use excludeId at all.
				case FindByMethod.Name: return this.FirstOrDefault(p => String.Compare(p.Label, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default: return Find(expression, Gdm::Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public new FormulaLabelItem this[string label] => Find(label);

		public void Remove(int id) => base.Remove(Find(id));

		public void Remove(string label) => base.Remove(Find(label));

		public bool Contains(int id) => Find(id) != null;

		public bool Contains(string label) => Find(label) != null;

		public FormulaLabelItems() : base(30) { }

		public FormulaLabelItems(int capacity) : base(capacity) { }

		public FormulaLabelItems(IEnumerable<FormulaLabelItem> items) : base(items) { }
	}
}
