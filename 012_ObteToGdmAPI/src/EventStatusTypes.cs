/*
 * Keeps a list of EventStatusType records on top of Entities, sorts it by the current SortBy and
 * looks records up by id, code, name, uri or display name. The Find override performs every
 * lookup. The id and code overloads, the string indexer, Remove and Contains all go through it and
 * get null when nothing matches. Records can also be grouped by EventType, and the explicit
 * _EventStatusTypes members forward base list operations to COM callers.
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
	[Serializable, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_EventStatusTypes)), Guid("4E57B70E-4CB2-4269-86DE-B3A9A70F4CE2")]
	public class EventStatusTypes : Entities<EventStatusTypes, EventStatusType>, _EventStatusTypes
	{
        IEnumerator _EventStatusTypes.GetEnumerator() { return base.GetEnumerator(); }

		void _EventStatusTypes.FromArray(ref EventStatusType[] types) { base.FromArray(types); }
		void _EventStatusTypes.AddRange(EventStatusTypes types) { base.AddRange(types); }
		void _EventStatusTypes.InsertRange(int index, EventStatusTypes types) { base.InsertRange(index, types); }
		EventStatusTypes _EventStatusTypes.GetRange(int index, int count) { return new EventStatusTypes(base.GetRange(index, count)); }
		Int32Collection _EventStatusTypes.GetIds() { return new Int32Collection(this.GetIds()); }
		StringCollection _EventStatusTypes.GetUris() { return new StringCollection(this.GetUris()); }

		/// <summary>
		/// Type orders by the Id of each record's EventType; Code and Uri compare ordinally
		/// ignoring case; any other SortBy value falls back to Name.
		/// </summary>
		protected override int Compare(EventStatusType x, EventStatusType y)
		{
			switch (SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.Type:
					return x.Type.Id.CompareTo(y.Type.Id);
				case SortByMethod.Code:
					return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		public EventStatusType Find(int id) { return this.Find(id, FindByMethod.Id); }

		public EventStatusType Find(string code) { return this.Find(code, FindByMethod.Code); }

		public override EventStatusType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// Id lookup ignores excludeId, and the expression is converted inside the
					// predicate, once for each record checked.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Code:
					// string.Compare with a bool argument is culture-sensitive, unlike the ordinal
					// comparison that Compare uses for sorting.
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.DisplayName:
					// If GetEnclosed returns a non-empty code from between '(' and ')', the search
					// becomes a Code search with the same excludeId and case rule. Otherwise the
					// whole untrimmed expression is matched against DisplayName.
					var code = Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					return string.IsNullOrEmpty(code) ?
						this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) :
						this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
				default:
					// Any other FindByMethod makes a guess: an expression Information.IsNumeric
					// accepts, such as 12 or "12", is looked up as an Id, and anything else as a
					// Code.
					return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
		}


		public IEnumerable<EventType> GetEventTypes()
		{
			// Because this is an iterator, the set is created fresh each time enumeration starts.
			// The first record seen for each Type.Id supplies the returned EventType, and records
			// without a Type are skipped.
			var hs = new HashSet<int>();
			var types = this.Where(type => !(type.Type is null) && hs.Add(type.Type.Id));
			foreach (var t in types) yield return t.Type;
		}


		/// <summary>
		/// type must not be null, since its Id is read before any filtering.
		/// </summary>
		public IEnumerable<EventStatusType> GetEventStatusTypes(EventType type) { return GetEventStatusTypes(type.Id); }

		/// <summary>
		/// Lazy filter: it is re-evaluated against the current list on each enumeration, skipping
		/// records with no Type.
		/// </summary>
		public IEnumerable<EventStatusType> GetEventStatusTypes(int eventTypeId) { return this.Where(p => !(p.Type is null) && p.Type.Id == eventTypeId); }

		public virtual void ResetIds() { this.ForEach(p => p.ResetIds()); }

		public EventStatusType this[string code] { get { return this.Find(code); } }

		public void Remove(int id) { base.Remove(this.Find(id)); }
		public void Remove(string code) { base.Remove(this.Find(code)); }

		public bool Contains(int id) { return this.Find(id) != null; }
		public bool Contains(string code) { return this.Find(code) != null; }

		public EventStatusTypes() : base(50) { }
		public EventStatusTypes(int capacity) : base(capacity) { }
		public EventStatusTypes(IEnumerable<EventStatusType> types) : base(types) { }

		EventStatusType[] _EventStatusTypes.ToArray() { return base.ToArray(); }

		bool _EventStatusTypes.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }

		void _EventStatusTypes.RemoveRange(int index, int count) { base.RemoveRange(index, count); }

		void _EventStatusTypes.Reverse() { base.Reverse(); }

		void _EventStatusTypes.ReverseRange(int index, int count) { base.ReverseRange(index, count); }

		void _EventStatusTypes.Remove(EventStatusType type) { base.Remove(type); }
	}
}
