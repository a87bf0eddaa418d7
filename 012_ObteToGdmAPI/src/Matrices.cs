/*
 * Holds an ordered list of matrices and looks them up by id, name, data type or URI. It also
 * searches every matrix's dates, tenors and versions in list order and returns the first hit.
 * Sorting, storage and range handling come from the generic Entities base; the explicit _Matrices
 * members expose those operations to COM callers. Cloning copies each matrix with its children.
 * EnforceRelations pushes ids and URIs down into each matrix's child dates and tenors.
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
    /// <summary>
    /// ClassInterfaceType.None together with ComDefaultInterface means COM clients see only
    /// _Matrices. That is why the COM-facing members below are explicit interface implementations
    /// that forward to the base list.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("23B5FD98-8961-4E93-A514-057F50EC3EBB")]
    [ComDefaultInterface(typeof(_Matrices))]
    public class Matrices : Entities<Matrices, Matrix>, _Matrices
    {
        #region Functions

        IEnumerator _Matrices.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The array is taken by ref only to fit the COM signature; it is never reassigned here,
        /// just handed to the base FromArray.
        /// </summary>
        void _Matrices.FromArray(ref Matrix[] matrices) { FromArray(matrices); }
        void _Matrices.AddRange(Matrices matrices) { AddRange(matrices); }
        void _Matrices.InsertRange(int index, Matrices matrices) { InsertRange(index, matrices); }
        /// <summary>
        /// The base GetRange result is wrapped in a new Matrices so COM callers get the collection
        /// type with its own find and sort members.
        /// </summary>
        Matrices _Matrices.GetRange(int index, int count) { return new Matrices(this.GetRange(index, count)); }

        /// <summary>
        /// Ids and URIs are copied into Int32Collection and StringCollection wrappers so they can
        /// cross the COM boundary.
        /// </summary>
        Int32Collection _Matrices.GetIds() { return new Int32Collection(this.GetIds()); }
        StringCollection _Matrices.GetUris() { return new StringCollection(this.GetUris()); }

        /// <summary>
        /// Sort key comes from the inherited SortBy. Id and TypeId compare numerically, Uri
        /// compares ordinally ignoring case, and every other setting falls back to Name, ordinal
        /// and case-insensitive.
        /// </summary>
        protected override int Compare(Matrix x, Matrix y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.TypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);
                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                default:
                    return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public Matrix Find(int id) 
        { 
            return Find(id, FindByMethod.Id); 
        }
        public Matrix Find(string name) 
        {
            return Find(name, FindByMethod.Name); 
        }
        /// <summary>
        /// Returns the first match in list order, or null when none matches. excludeId skips one
        /// entity, so a name or URI can be checked for duplicates while ignoring the item being
        /// edited.
        /// </summary>
        public override Matrix Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The Id branch does not apply excludeId. Convert.ToInt32 runs inside the
                    // predicate, so a non-numeric string throws only when the list has at least
                    // one matrix.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    {
                        // This String.Compare overload is culture-sensitive, unlike the ordinal
                        // comparison used for sorting.
                        return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }
                case FindByMethod.Type:
                    {
                        return this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                    }
                case FindByMethod.Uri:
                    {
                        return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }
                default:
                    {
                        // Any other findBy value is re-dispatched: numeric input such as 42 or
                        // "42" is treated as an Id, anything else as a Name.
                        return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name), excludeId, ignoreCase);
                    }
            }
        }
        public MatrixDate FindMatrixDate(int id) 
        { 
            return this.FindMatrixDate(id, FindByMethod.Id); 
        }
        public MatrixDate FindMatrixDate(DateTime onDate) 
        { 
            return this.FindMatrixDate(onDate, FindByMethod.Name); 
        }
        public MatrixDate FindMatrixDate(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        { 
            // Select is lazy, so FirstOrDefault stops at the first matrix whose own FindMatrixDate
            // returns non-null; later matrices are not searched.
            return this.Select(matrix => matrix.FindMatrixDate(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cd => cd != null);
        }
        public MatrixTenor FindTenor(int id) 
        {
            return FindTenor(id, FindByMethod.Id); 
        }
        public MatrixTenor FindTenor(string name) 
        {
            return FindTenor(name, FindByMethod.Name); 
        }
        public MatrixTenor FindTenor(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            return this.Select(matrix => matrix.FindTenor(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tn => tn != null);
        }
        public MatrixVersion FindMatrixVersion(int id) 
        {
            return FindMatrixVersion(id, FindByMethod.Id); 
        }
        public MatrixVersion FindMatrixVersion(string name) 
        {
            return FindMatrixVersion(name, FindByMethod.Name); 
        }
        public MatrixVersion FindMatrixVersion(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            return this.Select(matrix => matrix.FindMatrixVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cv => cv != null);
        }
        public MatrixTenorVersion FindTenorVersion(int id) 
        {
            return FindTenorVersion(id, FindByMethod.Id); 
        }
        public MatrixTenorVersion FindTenorVersion(string name) 
        {
            return FindTenorVersion(name, FindByMethod.Name); 
        }
        public MatrixTenorVersion FindTenorVersion(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            return this.Select(matrix => matrix.FindTenorVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tv => tv != null);
        }

        public override Matrices Clone()
        {
            // Passing true copies each matrix's dates, tenors, identities and events as well, so
            // the clone shares no child collections with this list.
            return new Matrices(this.Select(p => p.Clone(true)));
        }

        public MatrixInfos ToMatrixInfos()
        {
            // The cast makes the call use MatrixInfo's Clone rather than Matrix.Clone(bool).
            // Matrix.Clone is not declared override, so the resulting items are MatrixInfo copies.
            return new MatrixInfos(this.Select(p => ((MatrixInfo)p).Clone()));
        }

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }
        public void EnforceRelations(int modelId, string modelUri)
        {
            // Every matrix receives the same modelId and modelUri. For matrices with Id 3 and Id
            // 5, EnforceRelations(7, "u") stamps MatrixId 7 on the dates and tenors of both.
            this.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        /// <summary>
        /// Static forms let callers apply the same stamping to any sequence of matrices without
        /// building a Matrices first.
        /// </summary>
        public static void EnforceRelations(IEnumerable<Matrix> matrices)
        {
            matrices.ForEach(p => p.EnforceRelations());
        }
        public static void EnforceRelations(IEnumerable<Matrix> matrices, int modelId, string modelUri)
        {
            matrices.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Lookup goes through Find(string), so it is case-insensitive by name and yields null
        /// rather than throwing when no matrix matches.
        /// </summary>
        public Matrix this[string name]
        {
            get { return Find(name); }
        }

        #endregion

        #region Methods

        public void Remove(int id) { Remove(Find(id)); }
        public void Remove(string name) { Remove(Find(name)); }

        /// <summary>
        /// Both overloads reuse Find, so Contains(string) matches names case-insensitively.
        /// </summary>
        public bool Contains(int id) { return Find(id) != null; }
        public bool Contains(string name) { return Find(name) != null; }

        Matrix[] _Matrices.ToArray() { return base.ToArray(); }
        bool _Matrices.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }
        void _Matrices.RemoveRange(int index, int count) { base.RemoveRange(index, count); }
        void _Matrices.Reverse() { base.Reverse(); }
        void _Matrices.ReverseRange(int index, int count) { base.ReverseRange(index, count); }
        void _Matrices.Remove(Matrix matrix) { base.Remove(matrix); }

        #endregion

        #region Constructors

        /// <summary>
        /// A default initial capacity of 10 is passed to the base list; it grows as needed.
        /// </summary>
        public Matrices() : base(10) { }
        public Matrices(int capacity) : base(capacity) { }
        public Matrices(IEnumerable<Matrix> matrices) : base(matrices) { }
        public Matrices(IEnumerable<MatrixInfo> matrices) : base(matrices.Select(matrix => new Matrix(matrix))) { }

        #endregion
    }
}
