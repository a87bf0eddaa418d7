using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Provides a COM-Visible collection of <see cref="TemplateView"/>
    /// </summary>
    [Serializable]
    [Guid("93E2C26D-0C02-4a02-8A56-0271AC4770F5")]
    [ComDefaultInterface(typeof(_TemplateViews))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TemplateViews : Entities<TemplateViews, TemplateView>, _TemplateViews
    {
        #region Implements of _TemplateViews

        IEnumerator _TemplateViews.GetEnumerator() => base.GetEnumerator();

        void _TemplateViews.FromArray(ref TemplateView[] views)
            => base.FromArray(views);

        void _TemplateViews.AddRange(TemplateViews views) => base.AddRange(views);

        void _TemplateViews.InsertRange(int index, TemplateViews views)
            => base.InsertRange(index, views);

        /// <summary>
        /// The range is wrapped in a new TemplateViews so that COM callers get the typed collection
        /// back.
        /// </summary>
        TemplateViews _TemplateViews.GetRange(int index, int count)
            => new TemplateViews(base.GetRange(index, count));

        Int32Collection _TemplateViews.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _TemplateViews.GetUris() => new StringCollection(this.GetUris());

        TemplateView[] _TemplateViews.ToArray()
            => base.ToArray();

        bool _TemplateViews.Swap(int fromIndex, int toIndex)
            => base.Swap(fromIndex, toIndex);

        void _TemplateViews.RemoveRange(int index, int count)
            => base.RemoveRange(index, count);

        void _TemplateViews.Reverse() => base.Reverse();

        void _TemplateViews.ReverseRange(int index, int count)
            => base.ReverseRange(index, count);

        void _TemplateViews.Remove(TemplateView view) => base.Remove(view);
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="TemplateView"/>
        /// </summary>
        /// <param name="x">First object.</param>
        /// <param name="y">Second object.</param>
        /// <returns>
        /// Less than zero if x is less than y.<br/>
        /// Zero if x equals y.<br/>
        /// Greater than zero if x is greater than y.<br/>
        /// </returns>
        protected override int Compare(TemplateView x, TemplateView y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                // Views are ordered by ModelTypeId, not by any model type name.
                case SortByMethod.ModelType:
                    return x.ModelTypeId.CompareTo(y.ModelTypeId);
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.CreatedBy:
                    return string.Compare(x.CreatedBy, y.CreatedBy, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.ModifiedDate:
                    // ModifiedDate values are compared directly, with no adjustment for time zone
                    // or culture.
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                case SortByMethod.Name:
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public void SortProperties(SortByMethod sortBy)
        {
            // Only the properties inside each view are sorted. The order of the views themselves
            // is not changed.
            this.ForEach(p => p.SortProperties(sortBy));
        }
        /// <summary>
        /// Search for an item by Id.
        /// </summary>
        /// <param name="id">Value of Id.</param>
        /// <returns>The Object if found, otherwise null.</returns>
        public TemplateView Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Search for an item by Code name.
        /// </summary>
        /// <param name="code">Value of Code.</param>
        /// <returns>The Object if found, otherwise null.</returns>
        public TemplateView Find(string code) => Find(code, FindByMethod.Code);

        /// <summary>
        /// Search for an item.
        /// </summary>
        /// <param name="expression">
        /// Value used to search, it will either be:
        /// - int for Id.
        /// - string for Code, Name or Uri.
        /// </param>
        /// <param name="findBy"><see cref="FindByMethod"/> to search.</param>
        /// <param name="excludeId">Value of Id to be excluded from search i.e. no match.</param>
        /// <param name="ignoreCase">
        /// Indicate whether to use <see langword="case"/> insensitive comparison, default is true.
        /// </param>
        /// <returns>The Object if found, otherwise null.</returns>
        public override TemplateView Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Id lookups ignore excludeId. All the other branches skip the item whose Id
                    // equals excludeId, so a caller can test a value for uniqueness without
                    // matching the item being edited.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Type:
                    // The expression goes through Convert.ToInt32 for every item, so text that is
                    // not numeric throws here instead of returning null.
                    return this.FirstOrDefault(p => p.ModelTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other FindByMethod picks Id for numeric input and Code otherwise, so
                    // plain text looks up a view by Code, not by Name as in AccessTypes.
                    return Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        public TemplateProperty FindProperty(int id) => FindProperty(id, FindByMethod.Id);
        public TemplateProperty FindProperty(string name) => FindProperty(name, FindByMethod.Name);
        public TemplateProperty FindProperty(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
            => this.Select(view => view.FindProperty(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tp => tp!= null);

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> that are non-static or non-core.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetBrowsableProperties(int viewId) => GetBrowsableProperties(Find(viewId));

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> that are non-static or non-core.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetBrowsableProperties(TemplateView view)
        {
            // A missing view or an unknown viewId gives an empty sequence, not null.
            if (view == null || !view.HasProperties)
                return Enumerable.Empty<TemplateProperty>();

            // Only the first property for each name is kept, ignoring case. The filter runs
            // lazily and starts afresh on each enumeration of the returned sequence.
            return view.GetBrowsableProperties().GroupBy(tp => tp.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First());
        }

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> that are text and non-static or non-core.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetFilterableProperties(int viewId) => GetFilterableProperties(Find(viewId));

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> that are text and non-static or non-core.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetFilterableProperties(TemplateView view)
        {
            if (view == null || !view.HasProperties)
                return Enumerable.Empty<TemplateProperty>();

            // Same first-by-name filter as above.
            return view.GetFilterableProperties().GroupBy(tp => tp.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First());
        }

        /// <summary>
        /// Enumerate all static <see cref="TemplateProperty"/>.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetStaticProperties(int viewId) => GetStaticProperties(Find(viewId));

        /// <summary>
        /// Enumerate all static <see cref="TemplateProperty"/>.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetStaticProperties(TemplateView view)
        {
            if (view == null || !view.HasProperties)
                return Enumerable.Empty<TemplateProperty>();

            // Same first-by-name filter as above.
            return view.GetStaticProperties().GroupBy(tp => tp.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First());
        }

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> based on data type of <see cref="BaseType"/>
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="baseType">One of <see cref="BaseType"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetProperties(int viewId, BaseType baseType) =>  GetProperties(Find(viewId), baseType);

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> based on data type of <see cref="BaseType"/>
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="baseType">One of <see cref="BaseType"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetProperties(TemplateView view, BaseType baseType)
        {
            // Unlike the methods above, this returns the view's own sequence with no
            // duplicate-name filter.
            if (view != null && view.HasProperties)
                return view.GetProperties(baseType);
            return Enumerable.Empty<TemplateProperty>();
        }

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> based on <see cref="BaseTypeAttribute"/>
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="attributes"><see cref="BaseTypeAttribute"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetProperties(int viewId, BaseTypeAttribute attributes) => GetProperties(Find(viewId), attributes);

        /// <summary>
        /// Enumerate all <see cref="TemplateProperty"/> based on <see cref="BaseTypeAttribute"/>
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="attributes"><see cref="BaseTypeAttribute"/></param>
        /// <returns>Enumeration of <see cref="TemplateProperty"/></returns>
        public IEnumerable<TemplateProperty> GetProperties(TemplateView view, BaseTypeAttribute attributes)
        {
            if (view != null && view.HasProperties)
                return view.GetProperties(attributes);
            return Enumerable.Empty<TemplateProperty>();
        }

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="name">Name</param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(int viewId, string name) => IsPropertyDefined(Find(viewId), name);

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="name">Name</param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(TemplateView view, string name) => view != null && view.IsPropertyDefined(name);

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="name">Name</param>
        /// <param name="dataTypeId">Value of DataType Id</param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(int viewId, string name, int dataTypeId) => IsPropertyDefined(Find(viewId), name, dataTypeId);

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="name">Name</param>
        /// <param name="dataTypeId">Value of DataType Id</param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(TemplateView view, string name, int dataTypeId) => view != null && view.IsPropertyDefined(name, dataTypeId);

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="name">Name</param>
        /// <param name="baseType">One of <see cref="BaseType"/></param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(int viewId, string name, BaseType baseType)
        {
            return IsPropertyDefined(Find(viewId), name, baseType);
        }

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="name">Name</param>
        /// <param name="baseType">One of <see cref="BaseType"/></param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(TemplateView view, string name, BaseType baseType)
        {
            return view != null && view.IsPropertyDefined(name, baseType);
        }

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <param name="name">Name</param>
        /// <param name="attributes"><see cref="BaseTypeAttribute"/></param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(int viewId, string name, BaseTypeAttribute attributes)
        {
            return IsPropertyDefined(Find(viewId), name, attributes);
        }

        /// <summary>
        /// Check if any <see cref="TemplateProperty"/> has the specified name.
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <param name="name">Name</param>
        /// <param name="attributes"><see cref="BaseTypeAttribute"/></param>
        /// <returns><see langword="true"/> if a property already contains the specified name; Otherwise, <see langword="false"/>.</returns>
        public bool IsPropertyDefined(TemplateView view, string name, BaseTypeAttribute attributes)
        {
            return view != null && view.IsPropertyDefined(name, attributes);
        }

        /// <summary>
        /// Convert to <see cref="TemplateInfos"/>
        /// </summary>
        /// <returns>A clone of <see cref="TemplateInfos"/></returns>
        public TemplateInfos ToTemplateInfos() => new TemplateInfos(this.Select(p => ((TemplateInfo)p).Clone()));

        /// <summary>
        /// Convert properties to <see cref="ModelPropertyValues"/>
        /// </summary>
        /// <param name="viewId">Value of View Id</param>
        /// <returns>A <see cref="ModelPropertyValues"/></returns>
        public ModelPropertyValues ToModelProperties(int viewId)
            => ToModelProperties(Find(viewId));

        /// <summary>
        /// Convert properties to <see cref="ModelPropertyValues"/>
        /// </summary>
        /// <param name="view">A <see cref="TemplateView"/></param>
        /// <returns>A <see cref="ModelPropertyValues"/></returns>
        public ModelPropertyValues ToModelProperties(TemplateView view)
        {
            if (view != null && view.HasProperties)
                return view.Properties.ToModelProperties();
            // A view that is missing or has no properties gives an empty ModelPropertyValues,
            // never null.
            return new ModelPropertyValues();
        }

        /// <summary>
        /// Check and set hierarchy for all <see cref="TemplateView"/>
        /// </summary>
        public void EnforceRelations() => this.ForEach(p => p.EnforceRelations());

        /// <summary>
        /// Check and set hierarchy for all <see cref="TemplateView"/>.
        /// </summary>
        /// <param name="views">Collection of <see cref="TemplateView"/></param>
        public static void EnforceRelations(IEnumerable<TemplateView> views)
            => views.ForEach(p => p.EnforceRelations());

        /// <summary>
        /// Check and fix ranking order of <see cref="TemplateProperty"/>
        /// </summary>
        /// <param name="views">Collection of <see cref="TemplateView"/></param>
        public static void EnforceRankings(IEnumerable<TemplateView> views)
            => views.ForEach(p => p.SortProperties(SortByMethod.Ranking));

        public void SyncBaseTypes(IEnumerable<DataType> types)
        {
            // The sequence is materialised once so every view receives the same array. An empty
            // input leaves all views unchanged.
            var dts = types.AsArray();
            if (dts.Length > 0)
                this.ForEach(p => p.SyncBaseTypes(dts));
        }

        /// <summary>
        /// Virtual so derived collections can extend the reset. Each view resets its own Ids.
        /// </summary>
        public virtual void ResetIds() => this.ForEach(p => p.ResetIds());
        #endregion
        #region Properties & Indexer
        /// <summary>
        /// Gets the <see cref="TemplateView"/> with the specified Code.
        /// </summary>
        /// <param name="code">Value to search.</param>
        /// <returns>The Object if found, otherwise null.</returns>
        public TemplateView this[string code] => Find(code, FindByMethod.Code);

        /// <summary>
        /// Removes an object using its Id.
        /// </summary>
        /// <param name="id">Value to search.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Removes an object using its Code name.
        /// </summary>
        /// <param name="code">Value to search.</param>
        public void Remove(string code) => Remove(Find(code));

        /// <summary>
        /// Check if an item exists using the Id.
        /// </summary>
        /// <param name="id">Value to search.</param>
        /// <returns>True if exists, otherwise false.</returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Check if an item exists using the Code name.
        /// </summary>
        /// <param name="code">Value to search.</param>
        /// <returns>True if exists, otherwise false.</returns>
        public bool Contains(string code) => Find(code) != null;
        #endregion
        #region Constructors
        /// <summary>
        /// Starts with room for 30 views.
        /// </summary>
        public TemplateViews(): base(30) { }
        public TemplateViews(int capacity) : base(capacity) { }
        public TemplateViews(IEnumerable<TemplateView> views) : base(views) { }
        /// <summary>
        /// Each TemplateInfo is wrapped in a new TemplateView as the collection is built.
        /// </summary>
        public TemplateViews(IEnumerable<TemplateInfo> views) : base(views.Select(view => new TemplateView(view))) { }
        #endregion
    }
}
