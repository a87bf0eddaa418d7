/*
 * A typed list of CurveTenor entries built on Entities and exposed to COM through _CurveTenors.
 * The explicit interface members forward straight to the base list, and GetRange is rewrapped as a
 * CurveTenors so COM callers get the same collection type back. Sorting and lookup are keyed on
 * either Expiry or the Tenor label, with Source as a third lookup key.
 */
using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    #region Curve Tenors

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveTenors))]
    [Guid("860FA162-39DA-4476-8FCA-8D3DC8413C3A")]
    [Serializable]
    public class CurveTenors : Entities<CurveTenors, CurveTenor>, _CurveTenors
    {
        IEnumerator _CurveTenors.GetEnumerator() => base.GetEnumerator();
        void _CurveTenors.FromArray(ref CurveTenor[] tenors) => base.FromArray(tenors);
        void _CurveTenors.AddRange(CurveTenors tenors) => base.AddRange(tenors);
        void _CurveTenors.InsertRange(int index, CurveTenors tenors) => base.InsertRange(index, tenors);
        CurveTenors _CurveTenors.GetRange(int index, int count) => new CurveTenors(base.GetRange(index, count));

        /// <summary>
        /// DateModified sorts by Expiry date; every other SortBy value sorts by Tenor, ordinal and
        /// case-insensitive.
        /// </summary>
        protected override int Compare(CurveTenor x, CurveTenor y)
        {
            if (SortBy == SortByMethod.DateModified)
            {
                return x.Expiry.CompareTo(y.Expiry);
            }
            else
            {
                return string.Compare(x.Tenor, y.Tenor, StringComparison.OrdinalIgnoreCase);
            }
        }

        public CurveTenor Find(string tenor) => this.Find(tenor, FindByMethod.Name);
        /// <summary>
        /// Expiry lookups reuse FindByMethod.Id, which this override treats as a date key.
        /// </summary>
        public CurveTenor Find(DateTime expiry) => this.Find(expiry, FindByMethod.Id);

        public override CurveTenor Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToDateTime accepts a DateTime or parsable text and throws on
                    // anything it cannot convert; the match is on exact ticks, so a differing time
                    // of day finds nothing.
                    var val = Convert.ToDateTime(expression);
                    return this.FirstOrDefault(p => p.Expiry.Equals(val));
                case FindByMethod.Reference:
                    return this.FirstOrDefault(p => string.Compare(p.Source, Convert.ToString(expression), ignoreCase) == 0);
                // Name and any other method fall through to matching the Tenor label; only the
                // first match is returned, so duplicate labels hide later entries.
                default:
                    return this.FirstOrDefault(p => string.Compare(p.Tenor, Convert.ToString(expression), ignoreCase) == 0);
            }
        }

        /// <summary>
        /// Both indexers return null, not an exception, when nothing matches.
        /// </summary>
        public CurveTenor this[string tenor] => this.Find(tenor);
        public CurveTenor this[DateTime expiry] => this.Find(expiry);

        #region Constructors

        /// <summary>
        /// Default starting capacity of 30 entries.
        /// </summary>
        public CurveTenors() : base(30) { }

        public CurveTenors(int capacity) : base(capacity) { }

        public CurveTenors(IEnumerable<CurveTenor> tenors) : base(tenors) { }

        #endregion

        #region Hides from COM

        CurveTenor[] _CurveTenors.ToArray() => base.ToArray();
        bool _CurveTenors.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
        void _CurveTenors.RemoveRange(int index, int count) => base.RemoveRange(index, count);
        void _CurveTenors.Reverse() => base.Reverse();
        void _CurveTenors.ReverseRange(int index, int count) => base.ReverseRange(index, count);
        void _CurveTenors.Remove(CurveTenor info) => base.Remove(info);

        #endregion
    }

    #endregion
}
