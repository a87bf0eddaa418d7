/*
 * A typed collection of TransformInfo entries that sorts on a chosen key and finds entries by id,
 * code, name, display name or uri. The explicit interface members forward to the Entities base so
 * COM callers get the same list operations. Find by id or by code backs the indexer and the Remove
 * and Contains helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
	/// <summary>
	/// Transform info collection
	/// </summary>
	[Serializable, Guid("21ED6599-717B-4635-B964-6C49B1F5CE80"),
	ComDefaultInterface(typeof(_TransformInfos))]
	[ClassInterface(ClassInterfaceType.None)]
	public class TransformInfos : Entities<TransformInfos, TransformInfo>, _TransformInfos {
		System.Collections.IEnumerator _TransformInfos.GetEnumerator() { return base.GetEnumerator(); }
		void _TransformInfos.FromArray(ref TransformInfo[] infos) { base.FromArray(infos); }
		void _TransformInfos.AddRange(TransformInfos infos) { base.AddRange(infos); }
		void _TransformInfos.InsertRange(int index, TransformInfos infos) { base.InsertRange(index, infos); }
		TransformInfos _TransformInfos.GetRange(int index, int count) { return new TransformInfos(base.GetRange(index, count)); }
		Int32Collection _TransformInfos.GetIds() { return new Int32Collection(this.GetIds()); }
		StringCollection _TransformInfos.GetUris() { return new StringCollection(this.GetUris()); }
		/// <summary>
		/// SortBy picks the key. Any value without its own case falls to Name. String keys are
		/// compared ordinally ignoring case, while Id, FormatId and Version use their own
		/// CompareTo.
		/// </summary>
		protected override int Compare(TransformInfo x, TransformInfo y) {
			switch (SortBy) { // ByName is default
				case SortByMethod.ById: return x.Id.CompareTo(y.Id);
				case SortByMethod.ByFormat: return x.FormatId.CompareTo(y.FormatId);
				case SortByMethod.ByCode: return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ByCategory: return string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ByDescription: return string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ByUri: return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ByVersion: return x.Version.CompareTo(y.Version);
				default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}
		public TransformInfo Find(int id) { return Find(id, FindByMethod.Id); }
		public TransformInfo Find(string code) { return Find(code, FindByMethod.Code); }
		/// <summary>
		/// Every case except Id skips entries whose Id equals excludeId. The default of
		/// int.MinValue excludes nothing in practice. ignoreCase applies to the string cases only.
		/// </summary>
		public override TransformInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
			switch (findBy) {
				// The expression is converted inside the predicate, so a string that is not
				// numeric throws on the first element and is caught by no code here.
				case FindByMethod.Id: return this.FirstOrDefault(p => p.Id.Equals(Convert.ToInt32(expression)));
				case FindByMethod.Code: return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Name: return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				// If GetEnclosed yields a non-empty string, that string is looked up as a Code.
				// Otherwise the untrimmed expression is compared against DisplayName.
				case FindByMethod.DisplayName: string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')'); // incoming code should be trimmed
									  if (string.IsNullOrEmpty(code)) return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
									  else return Find(code, FindByMethod.Code, excludeId, ignoreCase);
				case FindByMethod.Uri: return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				// Any other findBy is resolved here. A numeric expression searches by Id and
				// anything else by Code. Both are handled above, so the recursion stops after one
				// step.
				default: return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code), excludeId, ignoreCase);
			}
		}
		/// <summary>
		/// Returns null when no code matches, because Find relies on FirstOrDefault.
		/// </summary>
		public TransformInfo this[string code] { get { return Find(code); } }
		/// <summary>
		/// Only the first match is removed, even if several entries share the id or code.
		/// </summary>
		public void Remove(int id) { Remove(Find(id)); }
		public void Remove(string code) { Remove(Find(code)); }
		public bool Contains(int id) { return Find(id) != null; }
		public bool Contains(string code) { return Find(code) != null; }
		/// <summary>
		/// Starts with room for 30 entries.
		/// </summary>
		public TransformInfos() : base(30) { }
		public TransformInfos(int capacity) : base(capacity) { }
		public TransformInfos(IEnumerable<TransformInfo> infos) : base(infos) { }
		TransformInfo[] _TransformInfos.ToArray() { return base.ToArray(); }
		bool _TransformInfos.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }
		void _TransformInfos.RemoveRange(int index, int count) { base.RemoveRange(index, count); }
		void _TransformInfos.Reverse() { base.Reverse(); }
		void _TransformInfos.ReverseRange(int index, int count) { base.ReverseRange(index, count); }
		void _TransformInfos.Remove(TransformInfo transform) { base.Remove(transform); }
	}
}
