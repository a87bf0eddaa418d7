/*
 * Keeps a list of Identity type/code pairs on top of the shared Entities base collection, adding
 * lookup by code or type and the sort comparison the base uses. The string indexer, Remove and
 * Contains all go through Find, which returns the first match or null. Because only the first
 * match is returned, a later identity with a duplicate code is unreachable by code. The explicit
 * _Identities members forward each call to the base for COM clients.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ObteTo;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections.Generic;

namespace ObteTo.Gcb.API
{
	[Serializable]
	[GuidAttribute("2729C412-8397-4B5D-8F3E-CE0AF3D486E5")]
[ComDefaultInterface(typeof(_Identities))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	Identities : ObteTo.Gdm.Base.Entities<Identities, Identity>, _Identities
	{
		#region COM Interface
		System.Collections.IEnumerator _Identities.GetEnumerator() { return base.GetEnumerator(); }
		void _Identities.FromArray(ref Identity[] identities) { base.FromArray(identities); }
		void _Identities.AddRange(Identities identities) { base.AddRange(identities); }
		void _Identities.InsertRange(int index, Identities identities) { base.InsertRange(index, identities); }
		/// <summary>
		/// Wraps the base result in a new Identities so COM callers receive the collection type
		/// rather than a plain list.
		/// </summary>
		Identities _Identities.GetRange(int index, int count) => new Identities(base.GetRange(index, count));
		#endregion

		#region IComparer Interface
		/// <summary>
		/// Compares by Type when the base is sorted by type, and by Code for every other sort
		/// method. The comparison ignores case, so codes "abc" and "ABC" compare equal and their
		/// relative order is not fixed by this method.
		/// </summary>
		protected	override	int Compare(Identity x, Identity y)
		{
			int r;

			if (base.SortBy == SortByMethod.Type)
				r = String.Compare(x.Type, y.Type, StringComparison.OrdinalIgnoreCase);
			else
				r = String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

			return (r);
		}
		#endregion

		public	Identity Find(String code)
		{
			return (Find(code, FindByMethod.Code, Int32.MinValue));
		}

		/// <summary>
		/// excludeId is accepted but not used here. ignoreCase defaults to true, so Find("abc")
		/// matches a code "ABC". Any findBy other than Type searches Code.
		/// </summary>
		public	override	Identity Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			Identity info;

			if (findBy == FindByMethod.Type)
				info = this.FirstOrDefault(p => String.Compare(p.Type, Convert.ToString(expression), ignoreCase) == 0);
			else
				info = this.FirstOrDefault(p => String.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0);
			return (info);
		}

		public	Identity this[string code]
		{
			get { return (Find(code)); }
		}

		public	void Remove(string code)
		{
			// If no identity has the code, Find returns null and that null is passed straight to
			// the base Remove.
			Remove(Find(code));
		}

		public	bool Contains(string code)
		{
			return (Find(code) != null);
		}

		/// <summary>
		/// 10 is only the initial capacity handed to the base; the list can grow past it.
		/// </summary>
		public 	Identities()
			: base(10)
		{
		}
		public 	Identities(int capacity)
			: base(capacity)
		{
		}

		public 	Identities(IEnumerable<Identity> identities)
			: base(identities)
		{
		}
		#region COM Interface
		Identity[] _Identities.ToArray() => base.ToArray();
		bool _Identities.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
		void _Identities.RemoveRange(int index, int count) => base.RemoveRange(index, count);
		void _Identities.Reverse() => base.Reverse();
		void _Identities.ReverseRange(int index, int count) => base.ReverseRange(index, count);
		void _Identities.Remove(Identity identity) => base.Remove(identity);
		#endregion
	}
}
