/*
 * A typed list of Curve entries built on Entities and published to COM through _Curves, with
 * explicit members forwarding to the base list. Curves are sorted by URI, code, name or OnDate and
 * looked up by URI, code or name. The URI is the default key, used by Find(string), Remove(string)
 * and Contains. Lookups scan in list order and return the first match.
 */
using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    #region Curves

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Curves))]
    [Guid("EB69A3F6-F9E5-434D-800A-E91BE6714347")]
    [Serializable]
    public class Curves : Entities<Curves, Curve>, _Curves
    {
        IEnumerator _Curves.GetEnumerator() => base.GetEnumerator();

        void _Curves.FromArray(ref Curve[] curves) => base.FromArray(curves);
        void _Curves.AddRange(Curves curves) => base.AddRange(curves);
        void _Curves.InsertRange(int index, Curves curves) => base.InsertRange(index, curves);
        /// <summary>
        /// Range results and URI lists are rewrapped in COM-visible types, a new Curves and a
        /// StringCollection.
        /// </summary>
        Curves _Curves.GetRange(int index, int count) => new Curves(base.GetRange(index, count));
        StringCollection _Curves.GetUris() => new StringCollection(this.GetUris());

        /// <summary>
        /// Code and CodeName both order by Code, DateModified orders by OnDate, and Name or any
        /// other value orders by Name; all text keys compare ordinally, ignoring case.
        /// </summary>
        protected override int Compare(Curve x, Curve y)
        {
            switch (SortBy)
            {
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.CodeName:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.DateModified:
                    return x.OnDate.CompareTo(y.OnDate);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public Curve Find(string uri) => this.Find(uri, FindByMethod.Uri);

        public override Curve Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Code:
                    // The ignoreCase flag maps to string.Compare's case option, which compares
                    // culture-sensitively, unlike the ordinal comparison used for sorting.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0);
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
                default:
                    // Uri, and any method not handled above, compares against Uri.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
            }
        }

        /// <summary>
        /// Finds the first curve with the URI and removes that instance; when no curve matches,
        /// Find returns null and that null is what is passed to base.Remove.
        /// </summary>
        public void Remove(string uri) => base.Remove(this.Find(uri));

        /// <summary>
        /// True when at least one curve has a matching URI, ignoring case.
        /// </summary>
        public bool Contains(string uri) => this.Find(uri) != null;

        #region Constructors

        /// <summary>
        /// Default starting capacity of 10 entries.
        /// </summary>
        public Curves() : base(10) { }

        public Curves(int capacity) : base(capacity) { }

        public Curves(IEnumerable<Curve> curves) : base(curves) { }

        #endregion

        #region Hides from COM

        Curve[] _Curves.ToArray() => base.ToArray();
        bool _Curves.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
        void _Curves.RemoveRange(int index, int count) => base.RemoveRange(index, count);
        void _Curves.Reverse() => base.Reverse();
        void _Curves.ReverseRange(int index, int count) => base.ReverseRange(index, count);        
        void _Curves.Remove(Curve curve) => base.Remove(curve);

        #endregion
    }

    #endregion
}
