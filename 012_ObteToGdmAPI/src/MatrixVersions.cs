/*
 * A list of MatrixVersion items built on Base.Entities, with a default capacity of 30. The
 * explicit _MatrixVersions members expose the inherited list operations through that interface,
 * and wrap ranges, ids and URIs in the collection types it declares. Compare supplies the ordering
 * for whichever SortBy mode is set on the base. The Find overload that takes a FindByMethod does
 * every lookup: the id and name overloads, the string indexer, Remove and Contains all call it, so
 * each acts on the first matching item only.
 */
using System.Linq;

namespace ObteTo.Gdm.API
{
   /// <summary>
   /// Represents a <see cref="MatrixVersion"/> collection.
   /// </summary>
   [System.Runtime.InteropServices.Guid("20E96A66-B4C5-44B3-9532-3E27F0EF3FAE")]
   [System.Runtime.InteropServices.ComDefaultInterface(typeof(_MatrixVersions))]
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
   [System.Serializable]
    public class MatrixVersions : Base.Entities<MatrixVersions, MatrixVersion>, _MatrixVersions
    {
        #region "Constructors"

        public MatrixVersions() : base(30) {}
        public MatrixVersions(int capacity) : base(capacity) {}
        public MatrixVersions(System.Collections.Generic.IEnumerable<MatrixVersion> versions) : base(versions) {}

        #endregion
        #region "_MatrixVersions Members"

        /// <summary>
        /// These explicit implementations are reachable only through a _MatrixVersions reference,
        /// and each forwards to the inherited member of the same purpose.
        /// </summary>
        System.Collections.IEnumerator _MatrixVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref parameter belongs to the interface signature; the array is passed on to
        /// FromArray and is never reassigned here.
        /// </summary>
        void _MatrixVersions.FromArray(ref MatrixVersion[] versions)
        {
            FromArray(versions);
        }

        MatrixVersion[] _MatrixVersions.ToArray()
        {
            return ToArray();
        }

        void _MatrixVersions.AddRange(MatrixVersions versions)
        {
            AddRange(versions);
        }

        void _MatrixVersions.InsertRange(int index, MatrixVersions versions)
        {
            InsertRange(index, versions);
        }

        MatrixVersions _MatrixVersions.GetRange(int index, int count)
        {
            // The items from GetRange are wrapped in a new MatrixVersions, so interface callers
            // get this collection type back.
            return new MatrixVersions(GetRange(index, count));
        }

        Base.Int32Collection _MatrixVersions.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _MatrixVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        bool _MatrixVersions.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _MatrixVersions.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _MatrixVersions.Reverse()
        {
            base.Reverse();
        }

        void _MatrixVersions.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _MatrixVersions.Remove(MatrixVersion version)
        {
            base.Remove(version);
        }

        #endregion
        #region "Methods"

        /// <summary>
        /// Name, Uri and ModifiedBy are compared ordinally, ignoring case, so "v1" and "V1" rank as
        /// equal. Id and ModifiedDate use their own CompareTo. Any SortBy value not listed falls
        /// back to name order, the same as ByName.
        /// </summary>
        protected override int Compare(MatrixVersion x, MatrixVersion y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.ByName:
                    return string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
                case Base.SortByMethod.ById:
                    return x.Id.CompareTo(y.Id);
                case Base.SortByMethod.ByUri:
                    return string.Compare(x.Uri, y.Uri, System.StringComparison.OrdinalIgnoreCase);
                case Base.SortByMethod.ByModifiedDate:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                case Base.SortByMethod.ByModifiedBy:
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, System.StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        public MatrixVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public MatrixVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// A lookup by Id ignores excludeId, but lookups by Name and Uri skip the item whose Id
        /// equals excludeId, so an item can be compared against all the others but itself. The
        /// default int.MinValue leaves every item eligible unless one has that id.
        /// </summary>
        public override MatrixVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // Convert.ToInt32 runs once per element examined. A null expression converts
                    // to 0, and a non-numeric string throws FormatException.
                    return this.FirstOrDefault(p => p.Id == System.Convert.ToInt32(expression));
                case Base.FindByMethod.Name:
                    // With the default ignoreCase of true, "Draft" matches an item named "DRAFT".
                    return this.FirstOrDefault(p => string.Compare(p.Name, System.Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, System.Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other FindByMethod is resolved to Id when Core.Information.IsNumeric
                    // accepts the expression, and to Name otherwise. The method then calls itself
                    // once, with the same excludeId and ignoreCase.
                    return Find(expression, Core.Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Each element's own ResetIds is called in list order.
        /// </summary>
        public virtual void ResetIds()
        {
            Core.CoreExtensions.ForEach(this, p => p.ResetIds());
        }

        /// <summary>
        /// The indexer returns null when no name matches; it does not throw.
        /// </summary>
        public MatrixVersion this[string name]
        {
            get { return Find(name); }
        }

        /// <summary>
        /// The item is looked up first and then removed as an object, so with duplicate ids only
        /// the first match is removed.
        /// </summary>
        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// Contains is true exactly when Find returns an item, so it follows the same first-match
        /// lookup.
        /// </summary>
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }
        #endregion
   }
}
