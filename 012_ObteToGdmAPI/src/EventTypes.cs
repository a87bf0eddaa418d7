/*
 * Keeps a list of EventType records on top of Entities, sorted by SortBy and searchable by id,
 * code, name, uri or display name. The Find override carries all lookups. The id and code
 * overloads, the indexer, Remove and Contains call it and see null on no match. The explicit
 * _EventTypes members forward to the base list for COM callers, wrapping ranges and id or uri
 * lists in new collection objects.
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
	[Serializable, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_EventTypes)), Guid("349602C9-33AA-4c80-91A0-00955CC67C6C")]
	public class EventTypes : Entities<EventTypes, EventType>, _EventTypes
	{
		IEnumerator _EventTypes.GetEnumerator() { return base.GetEnumerator(); }

		void _EventTypes.FromArray(ref EventType[] types) { base.FromArray(types); }
		void _EventTypes.AddRange(EventTypes types) { base.AddRange(types); }
		void _EventTypes.InsertRange(int index, EventTypes types) { base.InsertRange(index, types); }
		EventTypes _EventTypes.GetRange(int index, int count) { return new EventTypes(base.GetRange(index, count)); }
		Int32Collection _EventTypes.GetIds() { return new Int32Collection(this.GetIds()); }
		StringCollection _EventTypes.GetUris() { return new StringCollection(this.GetUris()); }

		/// <summary>
		/// Id compares numerically, Code and Uri ordinally ignoring case, and every other SortBy,
		/// including Name, compares by Name.
		/// </summary>
		protected override int Compare(EventType x, EventType y)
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

		public EventType Find(int id) { return this.Find(id, FindByMethod.Id); }

		public EventType Find(string code) { return this.Find(code, FindByMethod.Code); }

		public override EventType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// excludeId does not apply to Id lookups; the string searches below use
					// culture-sensitive string.Compare with the ignoreCase flag.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Code:
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.DisplayName:
					// A display name from which GetEnclosed takes a non-empty code between '(' and
					// ')' becomes a Code search that keeps excludeId and ignoreCase. Without one,
					// the untrimmed expression is compared with each DisplayName.
					var code = Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					return string.IsNullOrEmpty(code) ?
						this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) :
						this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
				default:
					// Unlisted FindByMethod values choose Id when Information.IsNumeric accepts
					// the expression, such as 7 or "7", and Code otherwise.
					return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
		}

		public EventType this[string code] { get { return this.Find(code); } }

		/// <summary>
		/// Find returns null when no record has this id, and that null is what reaches base.Remove.
		/// </summary>
		public void Remove(int id) { base.Remove(this.Find(id)); }
		public void Remove(string code) { base.Remove(this.Find(code)); }

		public bool Contains(int id) { return !(this.Find(id) is null); }
		public bool Contains(string code) { return !(this.Find(code) is null); }

		public EventTypes() : base(30) { }
		public EventTypes(int capacity) : base(capacity) { }
		public EventTypes(IEnumerable<EventType> types) : base(types) { }

		EventType[] _EventTypes.ToArray() { return base.ToArray(); }

		bool _EventTypes.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }

		void _EventTypes.RemoveRange(int index, int count) { base.RemoveRange(index, count); }

		void _EventTypes.Reverse() { base.Reverse(); }

		void _EventTypes.ReverseRange(int index, int count) { base.ReverseRange(index, count); }

		void _EventTypes.Remove(EventType type) { base.Remove(type); }
	}
}
