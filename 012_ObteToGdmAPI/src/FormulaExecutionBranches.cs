/*
 * Keyed collection of execution branches, the type of FormulaExecution.Branches. It adds lookup,
 * removal and membership tests by Id or by Name on top of Entities. Every lookup goes through the
 * Find(object, FindByMethod, ...) override, so changing its matching also changes the indexer,
 * Remove and Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using Gdm = ObteTo.Gdm;

namespace ObteTo.Gdm.API
{
	/// <summary>Represents a collection of <see cref="FormulaExecutionBranch"/> objects.</summary>
	[Serializable]
	[ComVisible(false)]
	public class FormulaExecutionBranches : Entities<FormulaExecutionBranches, FormulaExecutionBranch>
	{
		protected override int Compare(FormulaExecutionBranch x, FormulaExecutionBranch y)
		{
			// A SortBy of Extra orders branches by Id; any other sort mode orders them by Name,
			// using ordinal comparison that ignores case.
			if (SortBy == SortByMethod.Extra)
				return x.Id.CompareTo(y.Id);

			return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}

		public FormulaExecutionBranch Find(int id) => Find(id, FindByMethod.Id);

		public FormulaExecutionBranch Find(string label) => Find(label, FindByMethod.Name);

		public override FormulaExecutionBranch Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				// Id lookup ignores excludeId and ignoreCase, and Convert.ToInt32 throws on a
				// string that is not a number.
				case FindByMethod.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				// Skips any branch whose Id equals excludeId; with the default Int32.MinValue,
				// only a branch that has that Id is skipped.
				case FindByMethod.Name: return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				// Any other FindByMethod picks Id when IsNumeric reports the expression as
				// numeric, and Name otherwise, then recurses once with that choice.
				default: return Find(expression, Gdm::Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public new FormulaExecutionBranch this[string name] => Find(name);

		public void Remove(int id) => base.Remove(Find(id));

		public void Remove(string label) => base.Remove(Find(label));

		public bool Contains(int id) => Find(id) != null;

		public bool Contains(string label) => Find(label) != null;

		public FormulaExecutionBranches() : base(10) { }

		public FormulaExecutionBranches(int capacity) : base(capacity) { }

		public FormulaExecutionBranches(IEnumerable<FormulaExecutionBranch> branches) : base(branches) { }
	}
}
