/*
 * Keeps the ordered inputs of a curve on the shared Entities base, with the COM-facing members
 * forwarding to base list operations. Inputs are identified by Role: Find matches on it whatever
 * method it is asked for, and so does the string indexer. Sorting uses Position or Role, and
 * Reposition renumbers Position from the current order.
 */
namespace ObteTo.Gcb.API
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Serializable]
    [Guid("99964D8D-5E73-4F21-B9C4-023AF117C1DA")]
    [ComDefaultInterface(typeof(_CurveInputs))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveInputs : Entities<CurveInputs, CurveInput>, _CurveInputs
    {
        #region _CurveInputs explicit interface implementations

        IEnumerator _CurveInputs.GetEnumerator() { return base.GetEnumerator(); }

        void _CurveInputs.FromArray(ref CurveInput[] inputs) { base.FromArray(inputs); }

        void _CurveInputs.AddRange(CurveInputs inputs) { base.AddRange(inputs); }

        void _CurveInputs.InsertRange(Int32 index, CurveInputs inputs) { base.InsertRange(index, inputs); }

        CurveInput[] _CurveInputs.ToArray() { return base.ToArray(); }

        bool _CurveInputs.Swap(int fromIndex, Int32 toIndex) { return base.Swap(fromIndex, toIndex); }

        void _CurveInputs.RemoveRange(Int32 index, Int32 count) { base.RemoveRange(index, count); }

        void _CurveInputs.Reverse() { base.Reverse(); }

        void _CurveInputs.ReverseRange(Int32 index, Int32 count) { base.ReverseRange(index, count); }

        void _CurveInputs.Remove(CurveInput input) { base.Remove(input); }

        /// <summary>
        /// Wraps the base range in a new CurveInputs so the interface returns this collection type.
        /// </summary>
        CurveInputs _CurveInputs.GetRange(Int32 index, Int32 count) { return new CurveInputs(base.GetRange(index, count)); }

        #endregion _CurveInputs explicit interface implementations

        #region Methods

        protected override int Compare(CurveInput x, CurveInput y)
        {
            // Position sorts numerically; every other SortBy value sorts by Role, ordinally and
            // case-insensitively.
            return SortBy == SortByMethod.Position ? x.Position.CompareTo(y.Position) : string.Compare(x.Role, y.Role, StringComparison.OrdinalIgnoreCase);
        }

        public CurveInput Find(string role)
        {
            return Find(role, FindByMethod.Name);
        }

        public override CurveInput Find(object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // findBy and excludeId are not consulted: the match is always on Role, using the
            // current culture and ignoring case unless ignoreCase is false, and the first match in
            // list order wins.
            return this.FirstOrDefault(p => string.Compare(p.Role, Convert.ToString(expression), ignoreCase) == 0);
        }

        public void Reposition()
        {
            // Assigns 0, 1, 2 and so on in enumeration order; for example, after sorting by Role,
            // inputs that were at positions 5, 9 and 2 become 0, 1 and 2 in their new order.
            Int32 number = 0;
            foreach (CurveInput input in this)
            {
                input.Position = number;
                number++;
            }
        }

        #endregion Methods

        #region Properties

        public CurveInput this[string role]
        {
            get { return Find(role); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Default capacity is 10.
        /// </summary>
        public CurveInputs() : base(10) { }
        public CurveInputs(int capacity) : base(capacity) { }
        public CurveInputs(IEnumerable<CurveInput> inputs) : base(inputs) { }

        #endregion Constructors
    }
}
