/*
 * Keeps a list of FuturesContract items addressed by their Uri for lookup, removal and sorting.
 * The explicit _FuturesContracts members hand each call to the Base.Entities base, so the COM
 * interface exposes the same behaviour. GetRange and GetUris return their results in new wrapper
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_FuturesContracts))]
	[Serializable()]
	[Guid("36DB7EF3-0448-48ED-BFAE-D56ECCBC24D0")]
	public class FuturesContracts : Base.Entities<FuturesContracts, FuturesContract>, _FuturesContracts
	{
		System.Collections.IEnumerator _FuturesContracts.GetEnumerator() => base.GetEnumerator();

		void _FuturesContracts.FromArray(ref FuturesContract[] contracts) => base.FromArray(contracts);

		void _FuturesContracts.AddRange(FuturesContracts contracts) => base.AddRange(contracts);

		void _FuturesContracts.InsertRange(int index, FuturesContracts contracts) => base.InsertRange(index, contracts);

		FuturesContracts _FuturesContracts.GetRange(int index, int count) => new FuturesContracts(base.GetRange(index, count));

		Base.StringCollection _FuturesContracts.GetUris() => new Base.StringCollection(Base.BaseExtensions.GetUris(this));

		/// <summary>
		/// SortBy is read, but the order never depends on it. Contracts are ranked by Uri using
		/// ordinal, case-insensitive comparison, so "f1" and "F1" tie.
		/// </summary>
		protected override int Compare(FuturesContract x, FuturesContract y)
		{
			_ = SortBy;

			return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
		}

		public FuturesContract Find(string uri) => Find(uri, Base.FindByMethod.Uri);

		/// <summary>
		/// Only Uri is searched, whatever findBy and excludeId say. ignoreCase defaults to true,
		/// the first match in list order wins, and the result is null when nothing matches.
		/// </summary>
		public override FuturesContract Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);

		/// <summary>
		/// The indexer, Remove and Contains all resolve uri through Find, so they share its
		/// matching rules; a missing uri gives null here.
		/// </summary>
		public FuturesContract this[string uri] => Find(uri);

		public void Remove(string uri) => Remove(Find(uri));

		public bool Contains(string uri) => Find(uri) != null;

		/// <summary>
		/// The parameterless constructor starts with room for 30 items.
		/// </summary>
		public FuturesContracts() : base(30) { }

		public FuturesContracts(int capacity) : base(capacity) { }

		public FuturesContracts(IEnumerable<FuturesContract> contracts) : base(contracts) { }

		FuturesContract[] _FuturesContracts.ToArray() => base.ToArray();

		bool _FuturesContracts.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

		void _FuturesContracts.RemoveRange(int index, int count) => base.RemoveRange(index, count);

		void _FuturesContracts.Reverse() => base.Reverse();

		void _FuturesContracts.ReverseRange(int index, int count) => base.ReverseRange(index, count);

		void _FuturesContracts.Remove(FuturesContract contract) => base.Remove(contract);
	}
}
