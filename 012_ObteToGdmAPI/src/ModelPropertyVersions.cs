namespace ObteTo.Gdm.API
{
    #region Includes
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    #endregion Includes

    #region ModelPropertyVersions public interfaces
    #endregion ModelPropertyVersions public interfaces

    #region ModelPropertyVersions class definition
    /// <summary>
    /// Implements methods and properties of the
    /// <c>ModelPropertyVersions</c> collection used by the GDM API.
    /// </summary>
    /// <remarks>
    /// The <c>ModelPropertyVersions</c> entities collection extends the <c>Entities</c>
    /// generic class.
    /// </remarks>
    [ComDefaultInterface(typeof(_ModelPropertyVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("355E9E1B-37F6-43AC-965C-BADE82CD4A9D")]
    [Serializable]
    public class ModelPropertyVersions
        : Entities<ModelPropertyVersions, ModelPropertyVersion>, _ModelPropertyVersions
    {
        #region ModelPropertyVersions interface members

        /// <summary>
        /// These explicit implementations map the COM interface onto the Entities base methods, so
        /// COM callers and .NET callers share the same list behaviour.
        /// </summary>
        System.Collections.IEnumerator _ModelPropertyVersions.GetEnumerator() => base.GetEnumerator();

        void _ModelPropertyVersions.FromArray(ref ModelPropertyVersion[] versions) => base.FromArray(versions);

        void _ModelPropertyVersions.AddRange(ModelPropertyVersions versions) => base.AddRange(versions);
        void _ModelPropertyVersions.InsertRange(int index, ModelPropertyVersions versions) => base.InsertRange(index, versions);
        /// <summary>
        /// The range returned by the base class is wrapped in a new ModelPropertyVersions, so a COM
        /// caller gets the typed list and not the base return type.
        /// </summary>
        ModelPropertyVersions _ModelPropertyVersions.GetRange(int index, int count) => new ModelPropertyVersions(base.GetRange(index, count));
        /// <summary>
        /// The IDs are wrapped in an Int32Collection so that COM clients get a type they can use.
        /// </summary>
        Int32Collection _ModelPropertyVersions.GetIds() => new Int32Collection(BaseExtensions.GetIds(this));
        ModelPropertyVersion[] _ModelPropertyVersions.ToArray() => base.ToArray();

        bool _ModelPropertyVersions.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _ModelPropertyVersions.RemoveRange(int index, int count) => base.RemoveRange(index, count);
        void _ModelPropertyVersions.Reverse() => base.Reverse();
        void _ModelPropertyVersions.ReverseRange(int index, int count) => base.ReverseRange(index, count);
        void _ModelPropertyVersions.Remove(ModelPropertyVersion version) => base.Remove(version);

        #endregion ModelPropertyVersions interface members



        #region ModelPropertyVersions methods

        /// <summary>
        /// Compares two <c>ModelPropertyVersion</c> entities.
        /// </summary>
        /// <param name="x">
        /// The first <c>ModelPropertyVersion</c> entity.
        /// </param>
        /// <param name="y">
        /// The second <c>ModelPropertyVersion</c> entity.
        /// </param>
        /// <returns>
        /// This method returns <c>-1</c> if the first entity is less than the second entity,
        /// <c>0</c> if the first entity is equal to the second entity,
        /// and <c>1</c> if the first entity is greater than the second entity.
        /// </returns>
        protected override int Compare(ModelPropertyVersion x, ModelPropertyVersion y)
        {
            // SortBy selects the key used when the base class sorts the list. Any value not listed
            // here falls back to ordering by version number, for example versions 1, 2, 3.
            switch (SortBy)
            {
                case SortByMethod.ID:
                    // IDs compare as plain integers, so negative IDs sort before zero.
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Value:
                    // Ordinal comparison that ignores case, so "abc" and "ABC" compare as equal
                    // and the result does not depend on the current culture. A null Value sorts
                    // before any other string.
                    return String.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
                // This case compares ModifiedDate values, which are read through the property
                // getter rather than taken from the stored field.
                case SortByMethod.ModifiedDate:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                // This case compares ModifiedBy strings, using the same ordinal, case-insensitive
                // rule as the Value case.
                case SortByMethod.ModifiedBy:
                    return String.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
                default:
                    return x.Version.CompareTo(y.Version);
            }
        }

        /// <summary>
        /// Finds a <c>ModelPropertyVersion</c> entity in the collection with the specified ID.
        /// </summary>
        /// <param name="id">
        /// The <i>ID</i> of the entity to find.
        /// </param>
        /// <returns>
        /// A <c>ModelPropertyVersion</c> entity if it was found; otherwise <LINK ModelPropertyVersion"<c>null</c>".
        /// </returns>
        public ModelPropertyVersion Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Finds a <c>ModelPropertyVersion</c> entity in the collection
        /// with the specified expression, using the specified find method.
        /// </summary>
        /// <param name="expression">
        /// The expression used to find the entity.
        /// </param>
        /// <param name="findBy">
        /// A value of the <c>FindByMethod</c> enumeration that specifies
        /// how to match the expression against the entities in the collection.
        /// </param>
        /// <param name="excludeId">
        /// The <c>ID</c> of an entity to be excluded from the search;
        /// typically used when searching for duplicate entities.
        /// </param>
        /// <param name="ignoreCase">
        /// <c>true</c> to ignore case when comparing the expression with entity data values;
        /// otherwise, <c>false</c>.
        /// </param>
        /// <returns>
        /// A <c>ModelPropertyVersion</c> entity if it was found; otherwise <LINK ModelPropertyVersion"<c>null</c>".
        /// </returns>
        public override ModelPropertyVersion Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The switch picks the match rule from findBy; the default case chooses ID or Value
            // from the expression itself and calls this method again, so the recursion always ends
            // after one extra call.
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted to Int32 inside the predicate, once for each
                    // entity checked, so an expression that cannot be converted throws rather than
                    // returning null. The first match in list order is returned.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Value:
                    // A null expression converts to null, and String.Compare treats two null
                    // strings as equal, so this can match an entity whose Value is null. The
                    // entity with the excluded ID is skipped, which lets a caller test for a
                    // duplicate value without finding the entity itself.
                    return this.FirstOrDefault(p => String.Compare(p.Value,
                        Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // A numeric expression, for example 42 or "42", is looked up as an ID and
                    // anything else as a value; excludeId and ignoreCase are passed on unchanged.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Value,
                        excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Removes an entity from the collection with the specified ID.
        /// </summary>
        /// <param name="id">
        /// The <i>ID</i> of the entity to remove.
        /// </param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Determines whether the collection contains
        /// an entity with the specified ID.
        /// </summary>
        /// <param name="id">
        /// The <i>ID</i> of the entity to find.
        /// </param>
        /// <returns>
        /// <c>true</c> if an entity with the specified ID is found in the collection;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Determines whether the collection contains
        /// an entity with the specified value.
        /// </summary>
        /// <param name="value">
        /// The value of the entity to find.
        /// </param>
        /// <param name="ignoreCase">
        /// <c>true</c> to ignore case in the comparison;
        /// otherwise, <c>false</c>.
        /// </param>
        /// <returns>
        /// <c>true</c> if an entity with the specified value is found in the collection;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsValue(string value, bool ignoreCase = true) => this.Contains(p => 
            String.Compare(p.Value, value, ignoreCase) == 0);

        #endregion ModelPropertyVersions methods



        #region ModelPropertyVersions constructors

        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersions</c> class.
        /// </summary>
        public ModelPropertyVersions() : base(30)
            { }
        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersions</c> class
        /// with a default capacity.
        /// </summary>
        /// <param name="capacity">
        /// The default collection capacity.
        /// </param>
        public ModelPropertyVersions(int capacity) : base(capacity)
            { }
        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersions</c> class
        /// with a collection of versions.
        /// </summary>
        /// <param name="versions">
        /// The collection of versions.
        /// </param>
        public ModelPropertyVersions(IEnumerable<ModelPropertyVersion> versions) : base(versions)
            { }

        #endregion ModelPropertyVersions constructors
    }
    #endregion ModelPropertyVersions class definition
}
