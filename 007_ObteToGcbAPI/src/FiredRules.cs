using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API {

	/// <summary>
	/// COM clients reach this list through _FiredRules; the explicit members below route those
	/// calls to the inherited list methods.
	/// </summary>
	[Serializable, Guid("92097FE4-9601-45D0-A358-5F7D816E028D")]
	[ComDefaultInterface(typeof(_FiredRules)), ClassInterface(ClassInterfaceType.None)]
	public class FiredRules : Entities<FiredRules, FiredRule>, _FiredRules {

		/// <summary>
		/// Returns the enumeration iterator for this collection.
		/// </summary>
		/// <returns>An enumerator of type <see cref="IEnumerator"/></returns>
		IEnumerator _FiredRules.GetEnumerator() => GetEnumerator();

		/// <summary>
		/// Fills this list with the contents of the given array.
		/// </summary>
		/// <param name="rules">An array of firing rules</param>
		void _FiredRules.FromArray(ref FiredRule[] rules) => FromArray(rules);

		/// <summary>
		/// Adds the elements of the specified collection to the end of this list.
		/// </summary>
		/// <param name="rules">FiredRules instance</param>
		void _FiredRules.AddRange(FiredRules rules) => AddRange(rules);

		/// <summary>
		/// Inserts the elements of a collection into this list at a specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the new elements should be inserted</param>
		/// <param name="rules">FiredRules instance</param>
		void _FiredRules.InsertRange(int index, FiredRules rules) => InsertRange(index, rules);

		/// <summary>
		/// Creates a shallow copy of a range of elements in the source list.
		/// </summary>
		/// <param name="index">The zero-based list index at which the range starts</param>
		/// <param name="count">The number of elements in the range</param>
		/// <returns>FiredRules instance that represents a shallow copy of a range of elements in the source list</returns>
		FiredRules _FiredRules.GetRange(int index, int count) => new FiredRules(GetRange(index, count));

		/// <summary>
		/// Compares two given instances of FiredRule by comparing their names of the underlying rules.
		/// </summary>
		/// <param name="x">The first instance to compare</param>
		/// <param name="y">The second instance to compare</param>
		/// <returns>The result of the comparison</returns>
		protected override int Compare(FiredRule x, FiredRule y) {
			// Sorting by name ignores case and culture. A null RuleName is treated as less than
			// any other name.
			return string.Compare(x.RuleName, y.RuleName, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Tries to find a fired rule by its name. Case is ignored.
		/// </summary>
		/// <param name="ruleName">The rule name to find</param>
		/// <returns>The fired rule or null</returns>
		public FiredRule Find(string ruleName) => Find(ruleName, FindByMethod.Name);

		/// <summary>
		/// Tries to find a fired rule by comparing its rule name with the given expression.
		/// </summary>
		/// <param name="expression">The value to compare against (can be null)</param>
		/// <param name="findBy">Describes which property to use for the comparison</param>
		/// <param name="excludeId">Exclude an object from the search space by its identifier</param>
		/// <param name="ignoreCase">True to ignore the case of the rule names</param>
		/// <returns>The found entity or null</returns>
		public override FiredRule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) 
			=> this.FirstOrDefault(p => string.Compare(p.RuleName, Convert.ToString(expression), ignoreCase) == 0);

		#region Constructor ////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Creates a new instance with the default capacity.
		/// This list will automatically grow if required.
		/// </summary>
		public FiredRules() : base(30) {}

		/// <summary>
		/// Creates a new instance with the given capacity. Use this
		/// initializer if you know how many elements you expect to add.
		/// This improves the adding performance, because no resizing of
		/// the internal buffer is required.
		/// </summary>
		/// <param name="capacity">The size of the receiving list to create</param>
		public FiredRules(int capacity) : base(capacity) { }

		/// <summary>
		/// Creates a new instance filled with the given fired rules.
		/// </summary>
		/// <param name="rules">The fired rules to add</param>
		public FiredRules(IEnumerable<FiredRule> rules) : base(rules) { }
		#endregion /////////////////////////////////////////////////////////////////////////////////////////// Constructor

		/// <summary>
		/// Converts this list into a simple array.
		/// </summary>
		/// <returns>FireRule array from FiredRules instance</returns>
		FiredRule[] _FiredRules.ToArray() => ToArray();
		/// <summary>
		/// These members only forward calls for COM clients; the range and index checks are those
		/// of the inherited list.
		/// </summary>
		bool        _FiredRules.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
		void        _FiredRules.RemoveRange(int index, int count) => RemoveRange(index, count);
		void        _FiredRules.Reverse() => Reverse();
		void        _FiredRules.ReverseRange(int index, int count) => ReverseRange(index, count);
		void        _FiredRules.Remove(FiredRule rule) => Remove(rule);
	}
}
