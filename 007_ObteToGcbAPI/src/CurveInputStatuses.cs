using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API {
	/// <summary>Represents a collection of <c>CurveInputStatus</c>.</summary>
	[Serializable]
	[ComVisible(false)]
	public class CurveInputStatuses : Entities<CurveInputStatuses, CurveInputStatus> {
		/// <inheritdoc/>
		protected override int Compare(CurveInputStatus x, CurveInputStatus y) {
			switch (base.SortBy) {
				// Only the tertiary column sorts by timestamp; every other mode sorts by role,
				// ignoring case.
				case (SortByMethod.TertiaryColumn):
					return x.Timestamp.CompareTo(y.Timestamp);
				default:
					return string.Compare(x.Role, y.Role, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>Finds the input status that belongs to the specified logical role.</summary>
		public CurveInputStatus Find(string role) {
			return Find(role, FindByMethod.Key);
		}

		/// <summary>Finds an item by the specified expression from this collection.</summary>
		public override CurveInputStatus Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
			// Matching is by role only; the find method argument has no effect and the first match
			// is returned.
			return this.FirstOrDefault(p => (string.Compare(p.Role, Convert.ToString(expression), ignoreCase) == 0));
		}

		/// <summary>Gets <c>CurveInputStatus</c> instance which belongs to the specified logical role.</summary>
		/// <param name="role">The logical role of referenced item.</param>
		public CurveInputStatus this[string role] {
			get { return Find(role); }
		}

		/// <summary>Initializes a new instance of <c>CurveInputStatuses</c> with a default initial capacity.</summary>
		public CurveInputStatuses() : base(10) {
		}

		/// <summary>Initializes a new instance of <c>CurveInputStatuses</c> with the specified capacity.</summary>
		/// <param name="capacity">The number of elements the collection can initially hold.</param>
		public CurveInputStatuses(int capacity) : base(capacity) {
		}

		/// <summary>Initializes a new instance of <c>CurveInputStatuses</c> with the given set of <c>in</c> inputs.</summary>
		/// <param name="inputs">An enumerable collection of inputs to initialize this collection.</param>
		public CurveInputStatuses(System.Collections.Generic.IEnumerable<CurveInputStatus> inputs) : base(inputs) {
		}
	}
}
