/*
 * Holds ForwardContract items in an Entities-based collection keyed by Role, and exposes it to COM
 * through explicit _ForwardContracts members that forward to the base class. Lookups compare only
 * Role with the text of the search expression, so the findBy and excludeId arguments change
 * nothing. Compare also orders by Role.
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
	/// Encapsulates a read/write collection that represents minimum required forward contracts for curve definition.
	/// </summary>
	[Guid("E1E03AC5-34A7-4582-B843-2AC2B0890A91"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_ForwardContracts))]
	[Serializable]
	public class ForwardContracts : Entities<ForwardContracts, ForwardContract>, _ForwardContracts
	{
		#region "_ForwardContracts Implementations"

		System.Collections.IEnumerator _ForwardContracts.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		void _ForwardContracts.FromArray(ref ForwardContract[] contracts)
		{
			base.FromArray(contracts);
		}
		void _ForwardContracts.AddRange(ForwardContracts contracts)
		{
			base.AddRange(contracts);
		}
		void _ForwardContracts.InsertRange(int index, ForwardContracts contracts)
		{
			base.InsertRange(index, contracts);
		}
		ForwardContracts _ForwardContracts.GetRange(int index, int count)
		{
			// Wraps the base range in a new ForwardContracts so the COM interface returns its own
			// collection type.
			return new ForwardContracts(base.GetRange(index, count));
		}
		ForwardContract[] _ForwardContracts.ToArray()
		{
			return base.ToArray();
		}
		bool _ForwardContracts.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}
		void _ForwardContracts.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}
		void _ForwardContracts.Reverse()
		{
			base.Reverse();
		}
		void _ForwardContracts.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}
		void _ForwardContracts.Remove(ForwardContract contract)
		{
			base.Remove(contract);
		}
		#endregion

		#region "Inheritance Implementations"

		protected override int Compare(ForwardContract x, ForwardContract y)
		{
			// Ordinal, case-insensitive comparison on Role, so "Buyer" and "buyer" compare equal.
			return System.String.Compare(x.Role, y.Role, StringComparison.OrdinalIgnoreCase);
		}
		public ForwardContract Find(string role)
		{
			// Passes FindByMethod.Name, but the override below never reads findBy.
			return Find(role, FindByMethod.Name);
		}
		public override ForwardContract Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Returns the first contract in list order whose Role matches, or null if none does,
			// so with duplicate roles the earlier one wins. Convert.ToString turns a null
			// expression into an empty string, which matches Role "" but not a null Role. Example:
			// with roles "Buyer" and "Seller", Find("SELLER") returns the second when ignoreCase
			// is true.
			return this.FirstOrDefault(p => System.String.Compare(p.Role, Convert.ToString(expression), ignoreCase) == 0);
		}
		#endregion

		#region "Extended Properties"

		public ForwardContract this[string role]
		{
			// Returns null for an unknown role.
			get { return this.Find(role); }
		}
		#endregion

		#region "Configurations"

		/// <summary>
		/// Starts with a capacity of 10.
		/// </summary>
		public ForwardContracts() : base(10)
		{
		}
		public ForwardContracts(int capacity) : base(capacity)
		{
		}
		public ForwardContracts(IEnumerable<ForwardContract> contracts) : base(contracts)
		{
		}
		#endregion
	}
}
