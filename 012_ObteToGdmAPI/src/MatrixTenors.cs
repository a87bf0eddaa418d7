/*
 * Keeps matrix tenors in an Entities list, with lookups, sorting and removal like those of
 * MatrixTenorVersions. It adds searches and relinking that reach into each tenor's versions. The
 * COM interface members forward to the inherited Entities methods. FindVersion asks each tenor in
 * turn, and the EnforceRelations overloads, both instance and static, call the matching
 * MatrixTenor.EnforceRelations on every tenor.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A collection of MatrixTenor objects.
    /// </summary>
    [Serializable]
    [Guid("FE7F8E44-7B1D-565C-BE2E-F96D1827CD21")]
    [ComDefaultInterface(typeof(_MatrixTenors))]
    [ClassInterface(ClassInterfaceType.None)]
    public class MatrixTenors : Base.Entities<API.MatrixTenors, API.MatrixTenor>, _MatrixTenors
    {
        #region [ Interop Interface ]

        /// <summary>
        /// Explicit forwarding members for COM clients. GetRange results are wrapped in a new
        /// MatrixTenors.
        /// </summary>
        IEnumerator _MatrixTenors.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _MatrixTenors.FromArray(ref MatrixTenor[] items)
        {
            FromArray(items);
        }

        void _MatrixTenors.AddRange(MatrixTenors items)
        {
            AddRange(items);
        }

        void _MatrixTenors.InsertRange(int index, MatrixTenors items)
        {
            InsertRange(index, items);
        }

        MatrixTenors _MatrixTenors.GetRange(int index, int count)
        {
            return new MatrixTenors(GetRange(index, count));
        }

        Base.Int32Collection _MatrixTenors.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _MatrixTenors.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        MatrixTenor[] _MatrixTenors.ToArray()
        {
            return ToArray();
        }

        bool _MatrixTenors.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _MatrixTenors.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _MatrixTenors.Reverse()
        {
            Reverse();
        }

        void _MatrixTenors.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _MatrixTenors.Remove(MatrixTenor item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Only id and Uri are sort keys here. Every other SortBy value, including LastModified and
        /// User, sorts by name, compared ordinally and ignoring case.
        /// </summary>
        protected override int Compare(MatrixTenor x, MatrixTenor y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public MatrixTenor Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public MatrixTenor Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null. excludeId applies only to Name and Uri
        /// searches, so a name can be checked against every tenor except the one with that Id.
        /// </summary>
        public override MatrixTenor Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // Other FindByMethod values recurse as an Id search when Information.IsNumeric
                // accepts the expression, and as a Name search otherwise.
                default:
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Clears ids on each tenor, which in turn clears the ids of its versions and identities.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Returns null when no tenor has that name.
        /// </summary>
        public MatrixTenor this[string name]
        {
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            base.Remove(Find(id));
        }

        /// <summary>
        /// Removes the first tenor whose name matches, ignoring case. Find's result, which may be
        /// null, goes to the base Remove.
        /// </summary>
        public void Remove(string name)
        {
            base.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion

        #region [ Versions and Relations ]

        public MatrixTenorVersion FindVersion(int id) => FindVersion(id, Base.FindByMethod.Id);

        public MatrixTenorVersion FindVersion(string name) => FindVersion(name, Base.FindByMethod.Name);

        /// <summary>
        /// Each tenor runs its own FindVersion with the same arguments, so excludeId filters by
        /// version Id, not tenor Id. If tenors A and B both hold a version named "Base",
        /// FindVersion("Base") returns A's.
        /// </summary>
        public MatrixTenorVersion FindVersion(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Tenors are searched in collection order, and the first version found wins.
            return this.Select(t => t.FindVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// Each tenor stamps its own Id and Uri onto its versions.
        /// </summary>
        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Unlike the parameterless overload, this gives every version of every tenor the same
        /// TenorId and Uri.
        /// </summary>
        public void EnforceRelations(int tenorId, string tenorUri)
        {
            this.ForEach(p => p.EnforceRelations(tenorId, tenorUri));
        }

        /// <summary>
        /// Static forms for any sequence of tenors, such as an array or query result, with the same
        /// effect as the instance overloads.
        /// </summary>
        public static void EnforceRelations(IEnumerable<MatrixTenor> tenors)
        {
            foreach (var p in tenors)
                p.EnforceRelations();
        }

        public static void EnforceRelations(IEnumerable<MatrixTenor> tenors, int tenorId, string tenorUri)
        {
            foreach (var p in tenors)
                p.EnforceRelations(tenorId, tenorUri);
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Starts with room for 30 tenors.
        /// </summary>
        public MatrixTenors() : base(30) { }

        public MatrixTenors(int capacity) : base(capacity) { }

        public MatrixTenors(IEnumerable<MatrixTenor> items) : base(items) { }

        #endregion
    }
}
