/*
 * Keeps a list of GroupType records on top of Entities, sorted by SortBy and looked up by id,
 * code, name, uri or display name. The single Find override does the searching. The id and code
 * overloads, the string indexer, Remove and Contains call it and receive null when no record
 * matches. The explicit _GroupTypes members pass base operations through to COM callers, wrapping
 * ranges and id or uri lists in new collection objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using static ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.API
{
	[Serializable, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_GroupTypes)), Guid("2BCE90DE-9C40-4282-9285-741DAFB0F874")]
	public class GroupTypes : Entities<GroupTypes, GroupType>, _GroupTypes
	{
		IEnumerator _GroupTypes.GetEnumerator() { return base.GetEnumerator(); }

		void _GroupTypes.FromArray(ref GroupType[] types) { base.FromArray(types); }
		void _GroupTypes.AddRange(GroupTypes types) { base.AddRange(types); }
		void _GroupTypes.InsertRange(int index, GroupTypes types) { base.InsertRange(index, types); }
		GroupTypes _GroupTypes.GetRange(int index, int count) { return new GroupTypes(base.GetRange(index, count)); }
		Int32Collection _GroupTypes.GetIds() { return new Int32Collection(this.GetIds()); }
		StringCollection _GroupTypes.GetUris() { return new StringCollection(this.GetUris()); }

		/// <summary>
		/// Numeric order for Id, ordinal case-insensitive order for Code and Uri, and Name for Name
		/// or any other SortBy.
		/// </summary>
		protected override int Compare(GroupType x, GroupType y)
		{
			switch (this.SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.Code:
					return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		public GroupType Find(int id) { return this.Find(id, FindByMethod.Id); }

		public GroupType Find(string code) { return this.Find(code, FindByMethod.Code); }

		public override GroupType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// Only this branch ignores excludeId; the expression is converted to an int
					// once for each record tested.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Code:
					// Matching uses culture-sensitive string.Compare with ignoreCase, so its
					// notion of equal case can differ from the ordinal sort in Compare.
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.DisplayName:
					// When GetEnclosed yields a non-empty code from between '(' and ')', the
					// lookup becomes a Code search with the same excludeId and ignoreCase.
					// Otherwise the untrimmed expression is compared with each DisplayName.
					var code = Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					return string.IsNullOrEmpty(code) ?
						this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) :
						this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
				default:
					// For any other FindByMethod, a numeric expression such as 3 or "3" is treated
					// as an Id and everything else as a Code.
					return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
		}

		public GroupType this[string code] { get { return this.Find(code); } }

		/// <summary>
		/// A missing id or code gives null from Find, and that null is passed on to base.Remove.
		/// </summary>
		public void Remove(int id) { base.Remove(this.Find(id)); }
		public void Remove(string code) { base.Remove(this.Find(code)); }

		public bool Contains(int id) { return !(this.Find(id) is null); }
		public bool Contains(string code) { return !(this.Find(code) is null); }

		public GroupTypes() : base(30) { }
		public GroupTypes(int capacity) : base(capacity) { }
		public GroupTypes(IEnumerable<GroupType> types) : base(types) { }

		GroupType[] _GroupTypes.ToArray() { return base.ToArray(); }

		bool _GroupTypes.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }

		void _GroupTypes.RemoveRange(int index, int count) { base.RemoveRange(index, count); }

		void _GroupTypes.Reverse() { base.Reverse(); }

		void _GroupTypes.ReverseRange(int index, int count) { base.ReverseRange(index, count); }

		void _GroupTypes.Remove(GroupType type) { base.Remove(type); }
	}
}
