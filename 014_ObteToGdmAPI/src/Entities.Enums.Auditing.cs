/*
 * Holds a list of AuditEvent objects on top of the generic Entities base, and exposes it to COM
 * through the _AuditEvents interface, whose explicit members mostly forward straight to the base.
 * Lookups by id or by name all go through the Find override, which the string indexer, Contains
 * and Remove build on. Compare reads the current SortBy value to choose the key when the base
 * sorts the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {

	/// <summary>
	/// AuditEvents, an Entities collection derivative, handles a supported collection of AuditEvent objects.
	/// </summary>
	[Serializable]
	[Guid("B9C7BD5B-DF0F-4924-9EB7-8FD6D3A18C72")]
	[ComDefaultInterface(typeof(_AuditEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	public class AuditEvents : Entities<AuditEvents, AuditEvent>, _AuditEvents {

		System.Collections.IEnumerator _AuditEvents.GetEnumerator() {
			return base.GetEnumerator();
		}

		void _AuditEvents.FromArray(ref AuditEvent[] events) {
			base.FromArray(events);
		}

		void _AuditEvents.AddRange(AuditEvents events) {
			base.AddRange(events);
		}

		void _AuditEvents.InsertRange(int index, AuditEvents events) {
			base.InsertRange(index, events);
		}

		AuditEvents _AuditEvents.GetRange(int index, int count) {
			// Wraps the base range in a new AuditEvents so COM callers get the collection type
			// instead of a plain sequence.
			return new AuditEvents(base.GetRange(index, count));
		}

		Int32Collection _AuditEvents.GetIds() {
			return new Int32Collection(BaseExtensions.GetIds(this));
		}

		/// <summary>
		/// Id, action id and category id compare numerically; any other SortBy value, including a
		/// name sort, falls back to a case-insensitive ordinal name comparison.
		/// </summary>
		protected override int Compare(AuditEvent x, AuditEvent y) {
			switch (SortBy) {
				case SortByMethod.ById:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.ByActionId:
					return x.ActionId.CompareTo(y.ActionId);
				case SortByMethod.ByCategoryId:
					return x.CategoryId.CompareTo(y.CategoryId);
				default:
					return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		public AuditEvent Find(int id) {
			return Find(id, FindByMethod.Id);
		}

		public AuditEvent Find(string name) {
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Returns the first match, or null when nothing matches. The Id branch ignores excludeId
		/// and ignoreCase. The Name branch skips the item whose Id equals excludeId, so an item can
		/// be checked for a duplicate name without matching itself. Any other findBy value picks
		/// the branch by content: "42" is numeric and searches by Id, "Logon" searches by Name.
		/// </summary>
		public override AuditEvent Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) {
			AuditEvent result;
			switch (findBy) {
				case FindByMethod.Id:
					result = Items.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;
				case FindByMethod.Name:
					result = Items.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
					break;
				default:
					result = Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
					break;
			}
			return result;
		}

		public AuditEvent this[string name] {
			get {
				return Find(name);
			}
		}

		/// <summary>
		/// Passes whatever Find returns, which is null when no item has this id.
		/// </summary>
		public void Remove(int id) {
			Remove(Find(id));
		}
		public void Remove(string name) {
			Remove(Find(name));
		}

		public bool Contains(int id) {
			return Find(id) != null;
		}
		public bool Contains(string name) {
			return Find(name) != null;
		}

		/// <summary>
		/// Starts with room for 30 items.
		/// </summary>
		public AuditEvents()
			: base(30) {
		}

		public AuditEvents(int capacity)
			: base(capacity) {
		}

		public AuditEvents(IEnumerable<AuditEvent> events)
			: base(events) {
		}

		AuditEvent[] _AuditEvents.ToArray() {
			return base.ToArray();
		}

		bool _AuditEvents.Swap(int fromIndex, int toIndex) {
			return base.Swap(fromIndex, toIndex);
		}

		void _AuditEvents.RemoveRange(int index, int count) {
			base.RemoveRange(index, count);
		}

		void _AuditEvents.Reverse() {
			base.Reverse();
		}

		void _AuditEvents.ReverseRange(int index, int count) {
			base.ReverseRange(index, count);
		}

		void _AuditEvents.Remove(AuditEvent @event) {
			base.Remove(@event);
		}
	}
}
