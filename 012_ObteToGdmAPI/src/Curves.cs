using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A strongly-typed collection of Curve objects.
    /// </summary>
    [Serializable]
    [Guid("76C631D9-DA2B-4844-BEA4-F14F4094934C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Curves))]
    public class Curves : Base.Entities<Curves, Curve>, _Curves
    {
        #region ICOM Specific Methods

        /// <summary>
        /// ICOM suitable method for <see cref="GetEnumerator"/> that returns a <see cref="IEnumerator"/> object. 
        /// </summary>
        IEnumerator _Curves.GetEnumerator()
        {
            // Explicit COM interface members like this one are reachable only through _Curves, so
            // the public overloads of the same name stay free for .NET callers.
            return GetEnumerator();
        }

        /// <summary>
        /// ICOM suitable method for <see cref="FromArray"/> using <see cref="Curve[]"/> Array.
        /// </summary>
        void _Curves.FromArray(ref Curve[] curves)
        {
            // COM hands the array over by reference; it is passed on by value, so the caller's
            // array variable is never reassigned here.
            FromArray(curves);
        }

        /// <summary>
        /// ICOM suitable method for <see cref="AddRange(System.Collections.Generic.IEnumerable{Curve})"/>.
        /// </summary>
        void _Curves.AddRange(Curves curves)
        {
            // Note that this method uses the base AddRange method which is strongly typed with IEnumerable<Curve>
            AddRange(curves);
        }

        /// <summary>
        /// ICOM suitable method for <see cref="InsertRange"/>.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="curves"></param>
        void _Curves.InsertRange(int index, Curves curves)
        {
            // Note that this method uses the base InsertRange method which is strongly typed with IEnumerable<Curve>
            InsertRange(index, curves);
        }

        /// <summary>
        /// ICOM suitable method for <see cref="GetRange"/>. 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        Curves _Curves.GetRange(int index, int count)
        {
            // The base GetRange result is wrapped in a new Curves so COM clients get this class's
            // interface. The curves in it are the same instances as in this collection, not
            // clones.
            return new Curves(GetRange(index, count));
        }

        /// <summary>
        /// ICOM suitable method for <see cref="Int32Collection"/> method.
        /// </summary>
        /// <returns></returns>
        Base.Int32Collection _Curves.GetIds()
        {
            // The ids are copied into a new Int32Collection, so later changes to this collection
            // do not show up in the returned ids.
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        /// <summary>
        /// ICOM suitable method for <see cref="StringCollection"/> method.
        /// </summary>
        /// <returns></returns>
        Base.StringCollection _Curves.GetUris()
        {
            // The uris are copied into a new StringCollection, so later changes to this collection
            // do not show up in the returned uris.
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        /// <summary>
        /// ICOM suitable method for <see cref="ToArray"/>.
        /// </summary>
        Curve[] _Curves.ToArray()
        {
            return ToArray();
        }

        /// <summary>
        /// ICOM suitable method for <see cref="Swap"/>.
        /// </summary>
        bool _Curves.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        /// <summary>
        /// ICOM suitable method for <see cref="RemoveRange"/>.
        /// </summary>
        void _Curves.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        /// <summary>
        /// ICOM suitable method for <see cref="Reverse"/>.
        /// </summary>
        void _Curves.Reverse()
        {
            Reverse();
        }

        /// <summary>
        /// ICOM suitable method for <see cref="ReverseRange"/>.
        /// </summary>
        void _Curves.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        /// <summary>
        /// ICOM suitable method for removing the specified <see cref="Curve"/>.
        /// </summary>
        void _Curves.Remove(Curve curve)
        {
            Remove(curve);
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Compares two curves according to the current sort method; by default by <see cref="Curve.Name"/>.
        /// </summary>
        protected override int Compare(Curve x, Curve y)
        {
            // Name and Uri are compared with ordinal, case-insensitive rules. Find compares with
            // string.Compare using the current culture, so a sort order and a name match can
            // disagree for some characters.
            switch (SortBy)
            {
                case Base.SortByMethod.Id:
                    // Ids are compared as plain integers, so ids reset by ResetIds sort together
                    // with each other.
                    return x.Id.CompareTo(y.Id);
                case Base.SortByMethod.DataTypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);
                case Base.SortByMethod.Uri:
                    // A null Uri sorts before any non-null Uri, because string.Compare puts null
                    // first.
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion

        #region Find Methods

        /// <summary>
        /// Finds a curve by the specified id.
        /// </summary>
        /// <param name="id">The id of the Curve to find.</param>
        /// <returns>A <see cref="Curve"/> if found; otherwise, <see langword="null"/> is returned.</returns>
        public Curve Find(int id)
        {
            // Passing the id boxed with FindByMethod.Id skips the numeric test that the default
            // branch of Find would make.
            return Find(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds a curve by the specified name.
        /// </summary>
        /// <param name="name">A string representing the name of the Curve to find.</param>
        /// <returns>A <see cref="Curve"/> if found; otherwise, <see langword="null"/> is returned.</returns>
        public Curve Find(string name)
        {
            // The search is by Name even when the name looks like a number, because the method is
            // given explicitly.
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Searches for the Curve that matches the specified expression and searching method.
        /// </summary>
        public override Curve Find(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Every branch returns the first match in the current list order, so sorting or
            // reordering the collection changes which of several duplicates is returned.
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // A search by id never applies excludeId, because an id is a key.
                    // Convert.ToInt32 runs once per element, so an expression that cannot be
                    // converted throws only when the collection is not empty.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));    // Key Search
                case Base.FindByMethod.Name:
                    // excludeId lets a caller check that a name is unique without matching the
                    // curve it is checking. The default Int32.MinValue excludes nothing in
                    // practice.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case Base.FindByMethod.Type:
                    // The DataTypeId search returns only the first curve of that type, even when
                    // several curves share it.
                    return this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // The default method is to automatically search by Id if the expression is a numeric value or by Name otherwise
                    return Find(expression, Core.Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Finds the CurveDate with the specified id that exists in this collection.
        /// </summary>
        /// <param name="id">The value of the id of the CurveDate to find.</param>
        /// <returns>The found <see cref="CurveDate"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        /// <remarks>This method is only used for internal purposes and is used forid resolution/re-linkage between API entities.</remarks>
        public CurveDate FindCurveDate(int id)
        {
            // This delegates to the object overload with the id boxed.
            return FindCurveDate(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the CurveDate for the specified date that exists in this collection.
        /// </summary>
        /// <param name="onDate">The value representing a valid <see cref="DateTime"/> struct.</param>
        /// <returns>The found <see cref="CurveDate"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public CurveDate FindCurveDate(System.DateTime onDate)
        {
            // The date is passed as the expression under FindByMethod.Name. How a date is matched
            // is decided by CurveDates.Find, not here.
            return FindCurveDate(onDate, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the <see cref="CurveDate"/> matching the specifieid expression and method within this collection.
        /// </summary>
        /// <param name="expression">The expression to find the CurveDate that exists in this collection.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The CurveDate id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public CurveDate FindCurveDate(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Select is lazy, so curves after the first match are never searched. If two curves
            // hold a matching curve date, the curve that comes first in the list wins. A curve
            // whose CurveDates is null returns null and is skipped.
            return this.Select(curve => curve.FindCurveDate(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cd => cd != null);
        }

        /// <summary>
        /// Finds the Tenor with the specified id that exists in this collection.
        /// </summary>
        /// <param name="id">The value of the id of the Tenor to find.</param>
        /// <returns>The found <see cref="Tenor"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        /// <remarks>This method is only used for internal purposes and is used forid resolution/re-linkage between API entities.</remarks>
        public Tenor FindTenor(int id)
        {
            return FindTenor(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the Tenor matching the specified name that exists in this collection.
        /// </summary>
        /// <param name="name">The value of the name of the Tenor to find.</param>
        /// <returns>The found <see cref="Tenor"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public Tenor FindTenor(string name)
        {
            return FindTenor(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the <see cref="Tenor"/> matching the specifieid expression and method within this collection.
        /// </summary>
        /// <param name="expression">The expression to find the Tenor that exists in this collection.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The Tenor id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public Tenor FindTenor(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // This works the same way as FindCurveDate. The first curve, in list order, that holds
            // a matching tenor wins, and later curves are not searched.
            return this.Select(Curve => Curve.FindTenor(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tn => tn != null);
        }

        /// <summary>
        /// Finds the curve version matching the specified id.
        /// </summary>
        /// <param name="id">The id of the curve version to find.</param>
        /// <returns>The <see cref="CurveVersion"/> matching the specifiedid; otherwise <see langword="null"/>.</returns>
        public CurveVersion FindCurveVersion(int id)
        {
            return FindCurveVersion(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the curve version matching the specified name.
        /// </summary>
        /// <param name="name">The name of the curve version to find.</param>
        /// <returns>The <see cref="CurveVersion"/> matching the specified name; otherwise <see langword="null"/>.</returns>
        public CurveVersion FindCurveVersion(string name)
        {
            return FindCurveVersion(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the <see cref="CurveVersion"/> matching the specifieid expression and method within this collection.
        /// </summary>
        /// <param name="expression">The expression to find the CurveVersion that exists in this collection.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The CurveVersion id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public CurveVersion FindCurveVersion(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Curve versions are looked up through each curve's curve dates. The first curve in
            // list order that holds a match supplies the result.
            return this.Select(curve => curve.FindCurveVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cv => cv != null);
        }

        /// <summary>
        /// Finds the tenor version matching the specified id.
        /// </summary>
        /// <param name="id">The id of the tenor version to find.</param>
        /// <returns>The <see cref="TenorVersion"/> matching the specifiedid; otherwise <see langword="null"/>.</returns>
        public TenorVersion FindTenorVersion(int id)
        {
            return FindTenorVersion(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the tenor version matching the specified name.
        /// </summary>
        /// <param name="name">The name of the tenor version to find.</param>
        /// <returns>The <see cref="TenorVersion"/> matching the specified name; otherwise <see langword="null"/>.</returns>
        public TenorVersion FindTenorVersion(string name)
        {
            return FindTenorVersion(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the <see cref="TenorVersion"/> matching the specifieid expression and method within this collection.
        /// </summary>
        /// <param name="expression">The expression to find the TenorVersion that exists in this collection.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The TenorVersion id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public TenorVersion FindTenorVersion(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Tenor versions are looked up through each curve's tenors. The first curve in list
            // order that holds a match supplies the result.
            return this.Select(curve => curve.FindTenorVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tv => tv != null);
        }

        #endregion

        #region Cloning Methods

        /// <summary>
        /// Clones this <see cref="Curves"/> object and all curves including their child data.
        /// </summary>
        public override Curves Clone()
        {
            // Clone(true) also clones the curve dates, tenors, identities and events. The new
            // collection therefore shares no child objects with this one.
            return new Curves(this.Select(p => p.Clone(true)));
        }

        #endregion

        #region ToCurveInfos Method

        /// <summary>
        /// Converts all <see cref="Curve"/> items to <see cref="CurveInfo"/> items and returns a strongly typed collecion of <see cref="CurveInfo"/> items.
        /// </summary>
        /// <returns>An <see cref="CurveInfo"/> object with clones of each curve object of this collection.</returns>
        public CurveInfos ToCurveInfos()
        {
            // Each curve is cast to its CurveInfo base before Clone is called, so that is the
            // Clone that runs. The result holds separate objects, not the curves themselves.
            return new CurveInfos(this.Select(p => ((CurveInfo)p).Clone()));
        }

        #endregion

        #region Misc Public Methods

        /// <summary>
        /// Resets all ids for each curve. This is called instead of going through each curve to
        /// reset the id.
        /// </summary>
        public virtual void ResetIds()
        {
            // Go through each curve
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Enforces relationship integrity between various aspects of a the curve.
        /// </summary>
        public void EnforceRelations()
        {
            // Each curve pushes its own Id and Uri down to its children.
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Enforces relationship integrity between various aspects of the curve and
        /// ensure that the curve identifier and model uri are set so that it identifies
        /// a single curve.
        /// </summary>
        public void EnforceRelations(int modelId, string modelUri)
        {
            // Every curve is given the same modelId and modelUri, so all children in the
            // collection end up pointing at that one identity.
            this.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        /// <summary>
        /// Enforces relationship integrity between various aspects of curves.
        /// </summary>
        public static void EnforceRelations(IEnumerable<Curve> curves)
        {
            // This is the same as the instance method, but it takes any sequence of curves, for
            // example a filtered subset.
            curves.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Enforces relationship integrity between various aspects of curves and their containing model.
        /// </summary>
        public static void EnforceRelations(IEnumerable<Curve> curves, int modelId, string modelUri)
        {
            // Every curve in the sequence passes the same modelId and modelUri to its children.
            curves.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        #endregion

        /// <summary>
        /// Finds the Curve matching the specified exact name in this collection.
        /// </summary>
        public Curve this[string name]
        {
            // The name match ignores case even though the summary says "exact". It returns null
            // when no curve matches.
            get { return Find(name); }
        }

        /// <summary>
        /// Removes the Curve matching the specified id in this collection.
        /// </summary>
        public void Remove(int id)
        {
            // Find returns null when no curve has the id, and that null is still passed on to
            // Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes the Curve matching the specified exact name in this collection.
        /// </summary>
        public void Remove(string name)
        {
            // The name match ignores case, so a name that differs only in case removes the first
            // curve with that name.
            Remove(Find(name));
        }

        /// <summary>
        /// Checks if Curve with the specified id exists in this collection.
        /// </summary>
        /// <param name="id">Id of the element</param>
        /// <returns></returns>
        public bool Contains(int id)
        {
            // This relies on Find, so it throws when the collection is not empty and the id cannot
            // be converted to an integer.
            return Find(id) != null;
        }

        /// <summary>
        /// Checks if Curve with the specified name exists in this collection.
        /// </summary>
        /// <param name="name">Name of the element</param>
        /// <returns></returns>
        public bool Contains(string name)
        {
            // The lookup ignores case, so "ABC" and "abc" count as the same name.
            return Find(name) != null;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of a Curves object that is empty and has the default initial capacity.
        /// </summary>
        public Curves() : base(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of a Curves object that is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new collection can initially store.</param>
        public Curves(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Curves object that contains elements copied from the specified collection 
        /// and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="curves">The collection whose elements are copied to the new collection.</param>
        public Curves(IEnumerable<Curve> curves) : base(curves)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Curves object that contains elements copied from the specified collection 
        /// and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="curves">The collection whose elements are copied to the new collection.</param>
        public Curves(IEnumerable<CurveInfo> curves) : base(curves.Select(curve => new Curve(curve)))
        {
        }

        #endregion
    }
}
