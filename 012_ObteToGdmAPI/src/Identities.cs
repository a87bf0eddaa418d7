/*
 * Keeps a list of Identity entities and looks them up by id, code or type id. It also supplies the
 * comparison that the Entities base uses when sorting. The same list operations are exposed to COM
 * clients through the _Identities interface. Each lookup, indexer, Remove and Contains helper
 * funnels into the one Find override, so matching rules live in a single place.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	[Guid("517B51C9-B85C-470a-B1F5-40AAF0FCC7EB")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Identities))]
	[Serializable]
	public class Identities : Entities<Identities, Identity>, _Identities
	{
		#region Public Methods

		public Identity Find(int id) 
		{
			return Find(id, FindByMethod.Id);
		}

		public Identity Find(string code) 
		{
			return Find(code, FindByMethod.Code);
		}

		/// <summary>
		/// Id matching ignores excludeId, while Code and Type matching skip the entity whose id
		/// equals excludeId. Any other findBy re-enters with Id when the expression is numeric and
		/// with Code otherwise, so "42" searches ids and "ABC" searches codes. Code comparison
		/// honours ignoreCase.
		/// </summary>
		public override Identity Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Code:
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase: ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Type:
					return this.FirstOrDefault(p => p.TypeId == Convert.ToInt32(expression) && p.Id != excludeId);
				default:
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
		}

		public virtual void ResetIds()
		{
			this.ForEach(p => p.ResetIds());
		}

		#endregion
		#region Indexers

		public Identity this[string code] => Find(code);

		#endregion
		#region Methods
		
		/// <summary>
		/// Find returns null when no entity has this id, and that null is what gets passed on to
		/// Remove.
		/// </summary>
		public void Remove(int id) 
		{
			Remove(Find(id));
		}

		public void Remove(string code) 
		{
			Remove(Find(code));
		}

		public bool Contains(int id) 
		{
			return Find(id) != null;
		}

		public bool Contains(string code) 
		{
			return Find(code) != null;
		}

		#endregion

		#region SortBy

		/// <summary>
		/// The base Sort uses this comparison according to SortBy. Any SortBy other than Type or Id
		/// orders by Code, ordinal and case-insensitive.
		/// </summary>
		protected override int Compare(Identity x, Identity y)
		{
			switch (SortBy)
			{
				case SortByMethod.Type:
					return x.TypeId.CompareTo(y.TypeId);
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				default:
					return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
			}
		}

		#endregion

		#region COM

		/// <summary>
		/// Each COM member forwards to the matching base member. GetRange, GetIds and GetUris wrap
		/// their results in new collection objects for the caller.
		/// </summary>
		System.Collections.IEnumerator _Identities.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _Identities.FromArray(ref Identity[] identities)
		{
			FromArray(identities);
		}

		void _Identities.AddRange(Identities identities)
		{
			AddRange(identities);
		}

		void _Identities.InsertRange(int index, Identities identities)
		{
			InsertRange(index, identities);
		}

		Identity[] _Identities.ToArray()
		{
			return ToArray();
		}

		bool _Identities.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _Identities.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _Identities.Reverse()
		{
			Reverse();
		}

		void _Identities.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _Identities.Remove(Identity identity)
		{
			Remove(identity);
		}

		Identities _Identities.GetRange(int index, int count)
		{
			return new Identities(GetRange(index, count));
		}

		Int32Collection _Identities.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _Identities.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		#endregion

		#region Constructors

		/// <summary>
		/// With no argument, the list starts with a capacity of 10.
		/// </summary>
		public Identities() : base(10) 
		{
		}

		public Identities(int capacity) : base(capacity) 
		{
		}

		public Identities(IEnumerable<Identity> identities) : base(identities) {}

		#endregion
	}
}
