/*
 * Collection of FormulaExecution entries that are sorted and looked up only by Id; a new
 * collection starts with a capacity of 30.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using Gdm = ObteTo.Gdm;

namespace ObteTo.Gdm.API
{
	/// <summary>Represents a collection of <see cref="FormulaExecution"/> objects.</summary>
	[Serializable]
	[ComVisible(false)]
	public class FormulaExecutions : Entities<FormulaExecutions, FormulaExecution>
	{
		protected override int Compare(FormulaExecution x, FormulaExecution y) => x.Id.CompareTo(y.Id);

		public FormulaExecution Find(int id) => Find(id, FindByMethod.Id);

		public override FormulaExecution Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Ignores findBy, excludeId and ignoreCase: the expression is always converted to an
			// int and matched on Id, so a non-numeric string makes Convert.ToInt32 throw.
			return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
		}
	
		public void Remove(int id) => base.Remove(Find(id));

		public bool Contains(int id) => Find(id) != null;

		public FormulaExecutions() : base(30) { }

		public FormulaExecutions(int capacity) : base(capacity) { }

		public FormulaExecutions(IEnumerable<FormulaExecution> executions) : base(executions) { }
	}
}
