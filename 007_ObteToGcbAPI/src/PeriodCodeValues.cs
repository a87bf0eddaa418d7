/*
 * Holds PeriodCodeValue items in an Entities-based collection keyed by PeriodCode, and exposes it
 * to COM through explicit _PeriodCodeValues members that forward to the base class. Find matches
 * only PeriodCode against the text of the expression. The indexer, Remove(string) and
 * Contains(string) are all built on Find(string), and Compare orders by PeriodCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Encapsulates a read/write collection that represents price definitions.
	/// </summary>
	[Guid("A8A005D4-0BF8-4EB5-838A-BE66CA94E432"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_PeriodCodeValues))]
	[Serializable]
	public class PeriodCodeValues : Entities<PeriodCodeValues, PeriodCodeValue>, _PeriodCodeValues
	{
		#region "_PeriodCodeValues Implementations"

		System.Collections.IEnumerator _PeriodCodeValues.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		void _PeriodCodeValues.FromArray(ref PeriodCodeValue[] items)
		{
			base.FromArray(items);
		}
		void _PeriodCodeValues.AddRange(PeriodCodeValues items)
		{
			base.AddRange(items);
		}
		void _PeriodCodeValues.InsertRange(int index, PeriodCodeValues items)
		{
			base.InsertRange(index, items);
		}
		PeriodCodeValues _PeriodCodeValues.GetRange(int index, int count)
		{
			// Wraps the base range in a new PeriodCodeValues so COM callers get this collection
			// type.
			return new PeriodCodeValues(base.GetRange(index, count));
		}
		PeriodCodeValue[] _PeriodCodeValues.ToArray()
		{
			return base.ToArray();
		}
		bool _PeriodCodeValues.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}
		void _PeriodCodeValues.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}
		void _PeriodCodeValues.Reverse()
		{
			base.Reverse();
		}
		void _PeriodCodeValues.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}
		void _PeriodCodeValues.Remove(PeriodCodeValue item)
		{
			base.Remove(item);
		}
		#endregion

		#region "Inheritance Implementations"

		protected override int Compare(PeriodCodeValue x, PeriodCodeValue y)
		{
			// Ordinal, case-insensitive comparison of PeriodCode; a null code sorts before any
			// string.
			return System.String.Compare(x.PeriodCode, y.PeriodCode, StringComparison.OrdinalIgnoreCase);
		}
		public PeriodCodeValue Find(string code)
		{
			// FindByMethod.Code is passed, yet the override below matches on PeriodCode whatever
			// findBy is.
			return Find(code, FindByMethod.Code);
		}
		public override PeriodCodeValue Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Returns the first item in list order whose PeriodCode equals the expression text, or
			// null. Example: with codes "Q1" and "q1", Find("Q1") returns the first when
			// ignoreCase is true. A null expression becomes an empty string and so matches only
			// code "".
			return this.FirstOrDefault(p => System.String.Compare(p.PeriodCode, Convert.ToString(expression), ignoreCase) == 0);
		}
		#endregion

		#region "Extended Properties"

		public PeriodCodeValue this[string code]
		{
			// Returns null for an unknown code.
			get { return this.Find(code); }
		}
		public void Remove(string code)
		{
			// An unknown code passes null to Remove(PeriodCodeValue).
			Remove(this.Find(code));
		}
		public bool Contains(string code)
		{
			// True when some item has this PeriodCode, compared case-insensitively through Find's
			// default.
			return this.Find(code) != null;
		}
		#endregion

		#region "Configurations"

		/// <summary>
		/// Starts with a capacity of 10.
		/// </summary>
		public PeriodCodeValues() : base(10)
		{
		}
		public PeriodCodeValues (int capacity) : base(capacity)
		{
		}
		public PeriodCodeValues (IEnumerable<PeriodCodeValue> items) : base(items)
		{
		}
		#endregion
	}
}
