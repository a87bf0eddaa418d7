/*
 * Keeps a list of CurveOnDate items that are looked up, removed and sorted by CurveUri. The
 * explicit _CurveOnDates members forward to the Base.Entities base, so COM callers reach the same
 * list operations. GetRange and GetUris return their results in new collection objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_CurveOnDates))]
	[Serializable()]
	[Guid("AD478DB9-473B-48FF-9F2D-D9871171B6C7")]
	public class CurveOnDates : Base.Entities<CurveOnDates, CurveOnDate>, _CurveOnDates
	{
		System.Collections.IEnumerator _CurveOnDates.GetEnumerator() => base.GetEnumerator();

		void _CurveOnDates.FromArray(ref CurveOnDate[] items) => base.FromArray(items);

		void _CurveOnDates.AddRange(CurveOnDates items) => base.AddRange(items);

		void _CurveOnDates.InsertRange(int index, CurveOnDates items) => base.InsertRange(index, items);

		CurveOnDates _CurveOnDates.GetRange(int index, int count) => new CurveOnDates(base.GetRange(index, count));

		Base.StringCollection _CurveOnDates.GetUris() => new Base.StringCollection(Base.BaseExtensions.GetUris(this));

		/// <summary>
		/// Order depends only on CurveUri, compared ordinally and ignoring case, whatever SortBy
		/// holds. For example, "abc" and "ABC" compare equal, and "a" sorts before "B".
		/// </summary>
		protected override int Compare(CurveOnDate x, CurveOnDate y)
		{
			_ = SortBy;

			return string.Compare(x.CurveUri, y.CurveUri, StringComparison.OrdinalIgnoreCase);
		}

		public CurveOnDate Find(string uri) => Find(uri, Base.FindByMethod.Uri);

		/// <summary>
		/// findBy and excludeId do not affect the result. The first item in list order whose
		/// CurveUri matches the text of expression is returned, or null if none does. This
		/// string.Compare overload uses the current culture, unlike the ordinal comparison in
		/// Compare.
		/// </summary>
		public override CurveOnDate Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => this.FirstOrDefault(p => string.Compare(p.CurveUri, Convert.ToString(expression), ignoreCase) == 0);

		/// <summary>
		/// Returns null for a missing uri instead of throwing.
		/// </summary>
		public CurveOnDate this[string uri] => Find(uri);

		public void Remove(string uri) => Remove(Find(uri));

		public bool Contains(string uri) => Find(uri) != null;

		public CurveOnDates() : base(30) { }

		public CurveOnDates(int capacity) : base(capacity) { }

		public CurveOnDates(IEnumerable<CurveOnDate> items) : base(items) { }

		CurveOnDate[] _CurveOnDates.ToArray() => base.ToArray();

		bool _CurveOnDates.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

		void _CurveOnDates.RemoveRange(int index, int count) => base.RemoveRange(index, count);

		void _CurveOnDates.Reverse() => base.Reverse();

		void _CurveOnDates.ReverseRange(int index, int count) => base.ReverseRange(index, count);

		void _CurveOnDates.Remove(CurveOnDate item) => base.Remove(item);
	}
}
