/*
 * Holds the dated entries of one matrix and finds them by id, OnDate or URI. It also searches
 * their versions in list order. Sorting defaults to OnDate ascending. Cloning copies each date
 * with its children. The explicit _MatrixDates members expose the generic base list to COM.
 * EnforceRelations forwards id and URI stamping to every date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1F9273D1-9AB2-400F-A1BB-99071CA90B6C")]
    [ComDefaultInterface(typeof(_MatrixDates))]
    public class MatrixDates : Entities<MatrixDates, MatrixDate>, _MatrixDates
    {
        #region Functions

        IEnumerator _MatrixDates.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _MatrixDates.FromArray(ref MatrixDate[] matrices) { FromArray(matrices); }
        void _MatrixDates.AddRange(MatrixDates matrices) { AddRange(matrices); }
        void _MatrixDates.InsertRange(int index, MatrixDates matrices) { InsertRange(index, matrices); }
        MatrixDates _MatrixDates.GetRange(int index, int count) { return new MatrixDates(this.GetRange(index, count)); }

        Int32Collection _MatrixDates.GetIds() { return new Int32Collection(this.GetIds()); }
        StringCollection _MatrixDates.GetUris() { return new StringCollection(this.GetUris()); }

        /// <summary>
        /// Any SortBy other than Id or Uri sorts by OnDate, earliest first, which is the natural
        /// order for dated entries.
        /// </summary>
        protected override int Compare(MatrixDate x, MatrixDate y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                default:
                    return x.OnDate.CompareTo(y.OnDate);
            }
        }

        public MatrixDate Find(int id) 
        { 
            return Find(id, FindByMethod.Id); 
        }
        public MatrixDate Find(DateTime onDate) 
        { 
            return Find(onDate, FindByMethod.Name); 
        }
        /// <summary>
        /// Returns the first match in list order, or null. Unlike Matrices, the fallback for a
        /// non-numeric expression is a URI match, not a name match.
        /// </summary>
        public override MatrixDate Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        // excludeId is not applied to the Id branch; Convert.ToInt32 is evaluated
                        // per element, so bad input throws only on a non-empty list.
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    }
                case FindByMethod.Name:
                    {
                        // Name means OnDate here. Non-date input falls through to the null at the
                        // end instead of throwing, and the conversion is only reached after IsDate
                        // passes.
                        if (Information.IsDate(expression))
                        {
                            DateTime dt = Convert.ToDateTime(expression);
                            return this.FirstOrDefault(p => p.OnDate == dt && p.Id != excludeId);
                        }
                        break;
                    }
                case FindByMethod.Uri:
                    {
                        // URI matching uses the culture-sensitive String.Compare overload,
                        // case-insensitive unless ignoreCase is false.
                        return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }
                default:
                    {
                        // Other findBy values are re-dispatched, so "15" is looked up as an Id and
                        // "a/b" as a Uri. The recursive call always resolves to one of the
                        // explicit cases.
                        return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri), excludeId, ignoreCase);
                    }
            }
            return null;
        }
        public MatrixVersion FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }
        public MatrixVersion FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }
        public MatrixVersion FindVersion(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Asks each date for a matching version and stops at the first date that returns one,
            // so an id shared across dates resolves to the earliest date in list order.
            return this.Select(md => md.FindVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(vr => vr != null);
        }

        public override MatrixDates Clone()
        {
            // true makes each MatrixDate copy carry cloned children, so the new list shares no
            // child collections with this one.
            return new MatrixDates(this.Select(p => p.Clone(true)));
        }

		public virtual void ResetIds()
		{
			this.ForEach(p => p.ResetIds());
		}

        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }
        /// <summary>
        /// Every date gets the same pair of values through its own two-argument EnforceRelations.
        /// </summary>
        public void EnforceRelations(int matrixDateId, string matrixDateUri)
        {
            this.ForEach(p => p.EnforceRelations(matrixDateId, matrixDateUri));
        }

        public static void EnforceRelations(IEnumerable<MatrixDate> matrixDates)
        {
            matrixDates.ForEach(p => p.EnforceRelations());
        }
        public static void EnforceRelations(IEnumerable<MatrixDate> matrixDates, int matrixDateId, string matrixDateUri)
        {
            matrixDates.ForEach(p => p.EnforceRelations(matrixDateId, matrixDateUri));
        }

        #endregion

        #region Methods

        public void Remove(int id) { Remove(Find(id)); }

        public bool Contains(int id) { return Find(id) != null; }

        MatrixDate[] _MatrixDates.ToArray() { return base.ToArray(); }
        bool _MatrixDates.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }
        void _MatrixDates.RemoveRange(int index, int count) { base.RemoveRange(index, count); }
        void _MatrixDates.Reverse() { base.Reverse(); }
        void _MatrixDates.ReverseRange(int index, int count) { base.ReverseRange(index, count); }
        void _MatrixDates.Remove(MatrixDate matrixDate) { base.Remove(matrixDate); }

        #endregion

        #region Constructors

        /// <summary>
        /// The default initial capacity is 100, larger than Matrices' 10; the list still grows as
        /// needed.
        /// </summary>
        public MatrixDates() : base(100) { }
        public MatrixDates(int capacity) : base(capacity) { }
        public MatrixDates(IEnumerable<MatrixDate> matrixDates) : base(matrixDates) { }

        #endregion
    }
}
