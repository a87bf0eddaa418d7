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
    /// Define a collection of data packages.
    /// </summary>
    [Serializable]
    [Guid("31F8002A-4BD4-463E-878B-E3ED94760A17")]

    [ComDefaultInterface(typeof(_DataPackages))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataPackages : Entities<DataPackages, DataPackage>, _DataPackages
    {
        /************************************
         * Members (COM)
         ************************************/

        #region Members (COM)
        
        /// <summary>
        /// Get an enumerator to iterate the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate the collection.
        /// </returns>
        IEnumerator _DataPackages.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Build a collection as a list of entities from an array.
        /// </summary>
        /// <param name="packages">
        /// An array with the list of entities.
        /// </param>
        void _DataPackages.FromArray(ref DataPackage[] packages) => FromArray(packages);

        /// <summary>
        /// Add a list of entities to the collection.
        /// </summary>
        /// <param name="packages">
        /// A collection that supplies the elements to be added to the list.
        /// The collection itself cannot be <c>null</c>, but it can contain elements that are <c>null</c>.
        /// </param>
        void _DataPackages.AddRange(DataPackages packages) => AddRange(packages);

        /// <summary>
        /// Insert a list of elements into the collection at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which the new elements should be inserted.
        /// </param>
        /// <param name="packages">
        /// A collection that supplies the elements to insert into the list.
        /// The collection can be <c>null</c>, in this case no operation is done.
        /// </param>
        void _DataPackages.InsertRange(int index, DataPackages packages) => InsertRange(index, packages);

        /// <summary>
        /// Retrieve a specified range of elements from the collection.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which range starts.
        /// </param>
        /// <param name="count">
        /// The number of elements in the range.
        /// </param>
        /// <returns>
        /// An entity <paramref name="index"/> describing the specified range of elements.
        /// </returns>
        DataPackages _DataPackages.GetRange(int index, int count) => new DataPackages(GetRange(index, count));

        /// <summary>
        /// Retrive a collection containing all identifiers in the collection.
        /// </summary>
        /// <returns>
        /// A new <see cref="Int32Collection"/> containing a copy of all unique identifiers of the collection.
        /// </returns>
        Int32Collection _DataPackages.GetIds() => new Int32Collection(this.GetIds());

        /// <summary>
        /// Retrive a collection containing all uris in the collection.
        /// </summary>
        /// <returns>
        /// A new <see cref="StringCollection"/> containing a copy of all uris of the collection.
        /// </returns>
        StringCollection _DataPackages.GetUris() => new StringCollection(this.GetUris());

        /// <summary>
        /// Copy the elements of the collection to a new array.
        /// </summary>
        /// <returns>
        /// An array containing copies of the elements of the collection.
        /// </returns>
        DataPackage[] _DataPackages.ToArray() => ToArray();

        /// <summary>
        /// Swap two elements of the collection.
        /// </summary>
        /// <param name="fromIndex">
        /// The zero-based index of the first element.
        /// </param>
        /// <param name="toIndex">
        /// The zero-based index of the second element.
        /// </param>
        /// <returns>
        /// <c>true</c> if the elements were swapped. Otherwise, <c>false</c>.
        /// </returns>
        bool _DataPackages.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        /// <summary>
        /// Remove a range of elements from the collection.
        /// </summary>
        /// <param name="index">
        /// The zero-based starting index of the range of elements to remove.
        /// </param>
        /// <param name="count">
        /// The number of elements to remove.
        /// </param>
        void _DataPackages.RemoveRange(int index, int count) => RemoveRange(index, count);

        /// <summary>
        /// Reverse the order of the elements in the entire collection.
        /// </summary>
        void _DataPackages.Reverse() => Reverse();

        /// <summary>
        /// Reverse the order of the elements in the specified range.
        /// </summary>
        /// <param name="index">
        /// The zero-based starting index of the range to reverse.
        /// </param>
        /// <param name="count">
        /// The number of elements in the range to reverse.
        /// </param>
        void _DataPackages.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Remove a specified entity from the collection.
        /// </summary>
        /// <param name="package">
        /// The element to remove.
        /// </param>
        void _DataPackages.Remove(DataPackage package) => Remove(package);

        #endregion

        /************************************
         * Methods
         ************************************/

        #region Methods

        /// <inheritdoc />
        public override void Sort(SortByMethod sortBy) => Sort(sortBy, true);
        
        /// <summary>
        /// Sort the children entities of this collection (and optionally, also) this collection.
        /// </summary>
        /// <param name="sortBy">
        /// The sort criteria for this collection and its children.
        /// </param>
        /// <param name="children">
        /// If <c>false</c>, the sort is done only for this first level collection. If <c>true</c> (default value)
        /// the sort is also done for children (if any).
        /// </param>
        public void Sort(SortByMethod sortBy, bool children)
        {
            // Sort this level entities.
            base.Sort(sortBy);

            // Sort dependent entities (if requested).
            if (!children) return;

            // Packages whose collection is null or empty are skipped. Whatever sortBy is,
            // DatasetPackages.Compare orders by name, so children always end up in name order.
            foreach (var _pkg in this)
                // Sort children only.
                if (_pkg.HasDatasetPackages) _pkg.DatasetPackages.Sort(sortBy);
        }

        
        /// <inheritdoc />
        protected override int Compare(DataPackage x, DataPackage y)
        {
            int _result;

            // SortBy holds the criterion of the current sort. Criteria without their own case fall
            // through to name.
            switch (SortBy)
            {
                case SortByMethod.ById:
                    {
                        // Numeric id order, so 2 comes before 10, unlike a text comparison.
                        _result = x.Id.CompareTo(y.Id);
                        break;
                    }
                case SortByMethod.ByType:
                    {
                        _result = x.Type.CompareTo(y.Type);
                        break;
                    }
                case SortByMethod.ByCode:
                    {
                        // OrdinalIgnoreCase ignores case but not culture, so "apple" sorts before
                        // "Banana". A null Code sorts before any non-null one.
                        _result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                        break;
                    }

                // Next includes ByName, ByDisplayName, ByTypeAndName, ...
                default:
                    {
                        // Name is the fallback for every other criterion, including ByDisplayName
                        // and combined ones, so those sort exactly as ByName here.
                        _result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                        break;
                    }
            }

            return _result;
        }
        
        /// <summary>
        /// Convert this package collection to its (possibly multilevel) commodities collection.
        /// </summary>
        /// <returns>
        /// A <see cref="NodeItems"/> describing the commodities collection (two-levels as a group of commodities and each commodity with its
        /// list of markets - three-levels beginning by roots) if this entity has <see cref="DataPackage.DatasetPackages"/>. Otherwise,
        /// an empty collection.
        /// </returns>
        public NodeItems ToCommodities()
        {
            // The result is never null. It is empty when no package qualifies.
            var _commodities = new NodeItems();
            
            // Only packages that have at least one dataset package and a non-empty commodity and
            // market take part. All others are skipped without notice, so an empty collection, or
            // one with no such package, yields an empty NodeItems.
            var _roots = this.Where(p => p.HasDatasetPackages &&
                                       !string.IsNullOrEmpty(p.Commodity) &&
                                       !string.IsNullOrEmpty(p.Market));
            
            foreach (var _pkg in _roots)
            {
                // Create/Use commodity root.
                var _root = _commodities.Find(_pkg.Commodity, FindByMethod.Name);

                // Commodity nodes are shared. The first package with a given commodity text
                // creates the node and gives it its own Id and Code, and later packages with the
                // same commodity reuse it. For example, packages Id 4 ("Gas", "NBP") and Id 9
                // ("Gas", "TTF") give one "Gas" node carrying Id 4, with two market nodes under
                // it. Which package supplies the Id depends on the current order of this
                // collection.
                if (_root == null)
                {
                    _root = new NodeItem(_pkg.Id, _pkg.Code, BaseType.Folder, _pkg.Commodity);
                    _commodities.Add(_root);
                }
                
                // Create/Use commodity market.
                var _market = _root.ChildItems.Find(_pkg.Market, FindByMethod.Name);

                // Markets are matched only among the children of their own commodity node. The
                // same market text under two commodities therefore gives two separate nodes. A
                // market node takes the Id and Code of the first package that reaches it.
                if (_market == null)
                {
                    _market = new NodeItem(_pkg.Id, _pkg.Code, BaseType.Folder, _pkg.Market);
                    _root.ChildItems.Add(_market);
                }
                
                // Create tree branches.
                foreach (var _datasetPkg in _pkg.DatasetPackages)
                {
                    // Each dataset package becomes one leaf, and leaves are never merged. Two
                    // packages with the same commodity and market put all their dataset packages
                    // under one market node, duplicates included.
                    var _branch = new NodeItem(_datasetPkg.Id, _datasetPkg.Code, _datasetPkg.Name);
                    
                    _market.ChildItems.Add(_branch);
                }
            }
            
            // Sorting happens after the tree is built, so the top-level order no longer follows
            // the order of this collection.
            _commodities.Sort(SortByMethod.ByName);
            
            return _commodities;
        }
        
        /// <summary>
        /// Reinitialize all identifiers (including children).
        /// </summary>
        public virtual void ResetIds() => this.ForEach(p => p.ResetIds());
        
        /// <summary>
        /// Find and return the entity that matches a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> containing <paramref name="id"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DataPackage Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Find and return the entity that matches a specified code.
        /// </summary>
        /// <param name="code">
        /// The code (expression) value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> containing <paramref name="code"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DataPackage Find(string code) => Find(code, FindByMethod.Code);
        
        /// <inheritdoc />
        public override DataPackage Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The id search ignores excludeId and ignoreCase. The text searches honour both.
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs inside the predicate, once per element. A non-numeric
                    // string therefore throws only when the collection is not empty. A null
                    // expression converts to 0 and matches an element whose Id is 0.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    // string.Compare with a bool argument is culture-sensitive, unlike the ordinal
                    // comparison used for sorting. excludeId lets a caller look for another
                    // element with the same code while skipping one id. The default int.MinValue
                    // skips nothing unless an element has that id.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                
                case FindByMethod.Uri:
                    // Uri search exists only at this level. DatasetPackages.Find has no ByUri
                    // case.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                {
                    // DisplayName can be:
                    //
                    // 1) Name (Code)
                    // 2) Code
                    
                    var _name = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    
                    // When the trimmed text holds a part between parentheses, only that part is
                    // searched, as a code. For example, "Brent (BRN)" looks up code "BRN".
                    // Otherwise the whole expression, untrimmed, must equal DisplayName.
                    return string.IsNullOrEmpty(_name) ?
                        this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) :
                        Find(_name, FindByMethod.Code, excludeId, ignoreCase);
                }
                // Automatic.
                default:
                    // An expression that Information.IsNumeric accepts, such as 42 or "42", is
                    // searched by id; anything else is searched by code. The recursion stops after
                    // one step because ById and ByCode have their own cases above.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }
        
        /// <summary>
        /// Find and return the dataset package that matches a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="id"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(int id) => FindDatasetPackage(id, FindByMethod.Id);

        /// <summary>
        /// Find and return the dataset package that matches a specified code.
        /// </summary>
        /// <param name="code">
        /// The code (expression) value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="code"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(string code) => FindDatasetPackage(code, FindByMethod.Code);

        /// <summary>
        /// Find and return the dataset package that matches a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to compare.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="excludeId">
        /// For search by <see cref="FindByMethod.Code"/> only, it is
        /// the unique identifier to exclude from returned value.
        /// </param>
        /// <param name="ignoreCase">
        /// For search by <see cref="FindByMethod.Code"/> only, indicates whether
        /// case is to be ignored when searching an expression.
        /// The default value is <c>true</c>.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="expression"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue,
                                                 bool ignoreCase = true) =>
            this.Select(pkg => pkg.FindDatasetPackage(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(sp => sp != null);

        /// <summary>
        /// Find and return the root entity for a specified datasource package origin that matches a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier value to compare.
        /// </param>
        /// <param name="kind">
        /// The specific origin kind (for subpackages).
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> containing <paramref name="id"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DataPackage FindRoot(int id, OriginKind kind) => FindRoot(id, FindByMethod.Id, kind);
        
        /// <summary>
        /// Find and return the root entity for a specified datasource package origin that matches a specified code.
        /// </summary>
        /// <param name="code">
        /// The code (expression) value to compare.
        /// </param>
        /// <param name="kind">
        /// The specific origin kind (for subpackages).
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> containing <paramref name="code"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DataPackage FindRoot(string code, OriginKind kind) => FindRoot(code, FindByMethod.Code, kind);

        /// <summary>
        /// Find and return the root entity whose dataset packages match a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to compare.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="kind">
        /// The specific origin kind (for subpackages).
        /// </param>
        /// <param name="excludeId">
        /// For search by <see cref="FindByMethod.Code"/> only, it is
        /// the unique identifier to exclude from returned value.
        /// </param>
        /// <param name="ignoreCase">
        /// For search by <see cref="FindByMethod.Code"/> only, indicates whether
        /// case is to be ignored when searching an expression.
        /// The default value is <c>true</c>.
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> containing <paramref name="expression"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DataPackage FindRoot(object expression, FindByMethod findBy, OriginKind kind, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Do not use external search since kind matter.
            if (kind == OriginKind.DataPackage)
            { 
                // Only the Database origin is searched. Any other kind returns null without
                // looking at the packages.
                foreach (var _package in this)
                {
                    // Returns the first package, in collection order, that holds a matching
                    // dataset package. It does not return the dataset package itself.
                    if (_package.FindDatasetPackage(expression, findBy, excludeId, ignoreCase) != null) return _package;
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Check if this package has any dataset package.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this package has any dataset package. <c>false</c> if it has not any dataset package.
        /// </returns>
        public bool HasDatasetPackages() => this.Contains(p => p.HasDatasetPackages);

        /// <summary>
        /// Check if this package has any commodity related to some dataset package.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this package has any commodity related to some dataset package. <c>false</c> if it has not any commodity related to some dataset package.
        /// </returns>
        public bool HasCommodities() => ToCommodities().Contains(p => p.HasChildren);
        
        /// <summary>
        /// Retrieve the code from a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier to retrieve the code for.
        /// </param>
        /// <returns>
        /// The code for the entity with this <paramref name="id"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageCode(int id) => GetDatasetPackageCode(id, FindByMethod.Id);
        
        /// <summary>
        /// Retrieve the code from a specified name.
        /// </summary>
        /// <param name="name">
        /// The name to retrieve the code for.
        /// </param>
        /// <returns>
        /// The code for the entity with this <paramref name="name"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageCode(string name) => GetDatasetPackageCode(name, FindByMethod.Name);

        /// <summary>
        /// Retrieve the code from a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to retrieve the code for its identifier.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="default">
        /// The default value if there is not coincidences. The default is an empty string.
        /// </param>
        /// <returns>
        /// The code for the entity with this <paramref name="expression"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageCode(object expression, FindByMethod findBy, string @default = "") =>
            FindDatasetPackage(expression, findBy)?.Code ?? @default;
        
        /// <summary>
        /// Retrieve the name from a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier to retrieve the name for.
        /// </param>
        /// <returns>
        /// The name for the entity with this <paramref name="id"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageName(int id) => GetDatasetPackageName(id, FindByMethod.Id);
        
        /// <summary>
        /// Retrieve the name from a specified code.
        /// </summary>
        /// <param name="code">
        /// The code to retrieve the name for.
        /// </param>
        /// <returns>
        /// The name for the entity with this <paramref name="code"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageName(string code) => GetDatasetPackageName(code, FindByMethod.Code);

        /// <summary>
        /// Retrieve the name from a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to retrieve the name for its identifier.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="default">
        /// The default value if there is not coincidences. The default is an empty string.
        /// </param>
        /// <returns>
        /// The name for the entity with this <paramref name="expression"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageName(object expression, FindByMethod findBy, string @default = "") =>
            FindDatasetPackage(expression, findBy)?.Name ?? @default;
        
        /// <summary>
        /// Retrieve the display name from a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier to retrieve the display name for.
        /// </param>
        /// <returns>
        /// The display name for the entity with this <paramref name="id"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageDisplayName(int id) => GetDatasetPackageDisplayName(id, FindByMethod.Id);
        
        /// <summary>
        /// Retrieve the display name from a specified code.
        /// </summary>
        /// <param name="code">
        /// The code to retrieve the display name for.
        /// </param>
        /// <returns>
        /// The display name for the entity with this <paramref name="code"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageDisplayName(string code) => GetDatasetPackageDisplayName(code, FindByMethod.Code);

        /// <summary>
        /// Retrieve the display name from a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to retrieve the display name for its identifier.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="default">
        /// The default value if there is not coincidences. The default is an empty string.
        /// </param>
        /// <returns>
        /// The display name for the entity with this <paramref name="expression"/>. If not found, returns an empty string.
        /// </returns>
        public string GetDatasetPackageDisplayName(object expression, FindByMethod findBy, string @default = "") =>
            FindDatasetPackage(expression, findBy)?.DisplayName ?? @default;

        /// <summary>
        /// Retrieve the identifier from a specified name.
        /// </summary>
        /// <param name="name">
        /// The name to retrieve the identifier for.
        /// </param>
        /// <returns>
        /// The unique identifier for the entity with this <paramref name="name"/>.
        /// If not found, returns zero.
        /// </returns>
        public int GetDatasetPackageId(string name) => GetDatasetPackageId(name, FindByMethod.Name);

        /// <summary>
        /// Retrieve the identifier from a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to retrieve the identifier for.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="default">
        /// The default value if there is not coincidences. The default is zero.
        /// </param>
        /// <returns>
        /// The unique identifier for the entity with this <paramref name="expression"/>.
        /// If not found, returns zero.
        /// </returns>
        public int GetDatasetPackageId(object expression, FindByMethod findBy, int @default = 0) =>
            FindDatasetPackage(expression, findBy)?.Id ?? @default;
        
        /// <summary>
        /// Retrieve a collection of all first level dataset packages.
        /// </summary>
        /// <returns>
        /// An enumerable of <see cref="DatasetPackage"/> with all found entities. If no entities are found returns an empty enumerable.
        /// </returns>
        public IEnumerable<DatasetPackage> GetDatasetPackages() => this.Where(pkg => pkg.HasDatasetPackages).SelectMany(pkg => pkg.DatasetPackages);

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        public void EnforceRelations() => this.ForEach(p => p.EnforceRelations());

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        /// <param name="packageId">
        /// The package identifier to overwrite with.
        /// </param>
        public void EnforceRelations(int packageId) => this.ForEach(p => p.EnforceRelations(packageId));

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        /// <param name="packages">
        /// An enumerable with packages to enforce its child relations.
        /// </param>
        public static void EnforceRelations(IEnumerable<DataPackage> packages) => packages.ForEach(p => p.EnforceRelations());

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        /// <param name="packages">
        /// An enumerable with packages to enforce its child relations.
        /// </param>
        /// <param name="packageId">
        /// The package identifier to overwrite with.
        /// </param>
        public static void EnforceRelations(IEnumerable<DataPackage> packages, int packageId) => packages.ForEach(p => p.EnforceRelations(packageId));
        
        /// <summary>
        /// Return the <see cref="DataPackage"/> by code.
        /// </summary>
        /// <param name="code">
        /// The code to search for.
        /// </param>
        /// <returns>
        /// The <see cref="DataPackage"/> for a code.
        /// </returns>
        public DataPackage this[string code] => Find(code);

        /// <summary>
        /// Remove a specified entity from the list.
        /// </summary>
        /// <param name="id">
        /// The identifier of the element to remove.
        /// </param>
        public void Remove(int id) => base.Remove(Find(id));

        /// <summary>
        /// Remove a specified entity from the list.
        /// </summary>
        /// <param name="code">
        /// The code of the element to remove.
        /// </param>
        public void Remove(string code) => base.Remove(Find(code));

        /// <summary>
        /// Determine if a specified entity is in the collection.
        /// </summary>
        /// <param name="id">
        /// The identifier of the element to locate.
        /// </param>
        /// <returns>
        /// <c>true</c> if item is found. <c>false</c> if item is not found.
        /// </returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Determine if a specified entity is in the collection.
        /// </summary>
        /// <param name="code">
        /// The code of the element to locate.
        /// </param>
        /// <returns>
        /// <c>true</c> if item is found. <c>false</c> if item is not found.
        /// </returns>
        public bool Contains(string code) => Find(code) != null;
        
        #endregion

        /************************************
         * Constructors
         ************************************/

        #region Constructors

        /// <inheritdoc />
        public DataPackages() : base(30) { }

        /// <summary>
        /// Initialize a new instance of this class with empty and a specified number of entities.
        /// </summary>
        /// <param name="capacity">
        /// The number of elements that the new collection can initially store.
        /// </param>
        public DataPackages(int capacity) : base(capacity) { }

        /// <summary>
        /// Initialize a new instance of this class which entities are copied from a specified collection.
        /// </summary>
        /// <param name="packages">
        /// An enumerable from where entities are copied.
        /// </param>
        public DataPackages(IEnumerable<DataPackage> packages) : base(packages) { }
        
        /// <summary>
        /// Initialize a new instance of this class which entities are copied from a specified collection.
        /// </summary>
        /// <param name="packages">
        /// An enumerable from where entities are copied.
        /// </param>
        public DataPackages(IEnumerable<DataPackageInfo> packages) : base(packages.Select(package => new DataPackage(package))) { }

        #endregion
    }

    /// <summary>
    /// Define a Gdm.DataPackage.
    /// </summary>
    /// <seealso cref="DataPackageInfo" />
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    
    [Guid("108E59BE-A455-4F76-91C6-893CBA4E0058")]

    [ComDefaultInterface(typeof(_DataPackage))]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataPackage : DataPackageInfo, IEntity<DataPackage>, IReadOnlyEntity<DataPackage>, ICloneable<DataPackage>, ICopyable<DataPackage>,
                               IReplicable, _DataPackage
    {
        /************************************
         * Variables
         ************************************/

        #region Variables

        private DatasetPackages _DatasetPackages = new DatasetPackages();

        #endregion

        /************************************
        * Methods (IBase)
        ************************************/

        #region Methods (IBase)

        /// <summary>
        /// To a serializable XML.
        /// </summary>
        public override string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// From a serializable XML. Permission (not in the XML or JSON) and IsSystem (not in the
        /// XML) are kept.
        /// </summary>
        public override void FromXml(string xml)
        {
            var isSystem = IsSystem;
            CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<DataPackage>(xml));
            IsSystem = isSystem;
        }

        /// <summary>
        /// To a serializable JSON.
        /// </summary>
        public override string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// From a serializable JSON.
        /// </summary>
        public override void FromJson(string json) => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<DataPackage>(json));

        private void CopyFromKeepingPermission(DataPackage package)
        {
            var permission = Permission;
            CopyFrom(package);
            Permission = permission;
        }

        #endregion

        /************************************
        * Methods
        ************************************/

        #region Methods

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>
        /// A copy of this instance.
        /// </returns>
        public DataPackage Clone()
        {
            var _clone = new DataPackage();

            // CopyTo calls CopyFrom on the new instance, so Clone and CopyFrom share one copy
            // path. Changing what CopyFrom copies changes Clone as well.
            CopyTo(_clone);

            return _clone;
        }

        /// <summary>
        /// Copies the data of a specified package to this instance.
        /// </summary>
        /// <param name="package">
        /// The <see cref="DataPackage"/> object that contains the values to copy.
        /// </param>
        public virtual void CopyFrom(DataPackage package)
        {
            base.CopyFrom(package);

            // base.CopyFrom covers the inherited fields; this line handles the collection. A
            // source with a null or empty collection leaves this instance with a new empty one, so
            // a null is never carried over. Otherwise the collection comes from the source
            // collection's Clone.
            DatasetPackages = package.HasDatasetPackages ? package.DatasetPackages.Clone() : new DatasetPackages();
        }

        /// <summary>
        /// Copy this instance to a specified <paramref name="package"/>.
        /// </summary>
        /// <param name="package">
        /// The <see cref="DataPackage"/> object that contains the values to copy.
        /// </param>
        public virtual void CopyTo(DataPackage package) => package.CopyFrom(this);

        /// <inheritdoc />
        public override void ResetIds()
        {
            // The null check is needed because the setter and XML deserialization (IsNullable)
            // accept null. Children are reset before the package's own ids.
            _DatasetPackages?.ResetIds();
            base.ResetIds();
        }
        
        /// <summary>
        /// Find and return the dataset package that matches a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="id"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(int id) => FindDatasetPackage(id, FindByMethod.Id);

        /// <summary>
        /// Find and return the dataset package that matches a specified code.
        /// </summary>
        /// <param name="code">
        /// The code (expression) value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="code"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(string code) => FindDatasetPackage(code, FindByMethod.Code);

        /// <summary>
        /// Find and return the dataset package that matches a specified expression value.
        /// </summary>
        /// <param name="expression">
        /// The expression value to compare.
        /// </param>
        /// <param name="findBy">
        /// A search by method, indicating how to match <paramref name="expression"/>.
        /// </param>
        /// <param name="excludeId">
        /// For search by <see cref="FindByMethod.Code"/> only, it is
        /// the unique identifier to exclude from returned value.
        /// </param>
        /// <param name="ignoreCase">
        /// For search by <see cref="FindByMethod.Code"/> only, indicates whether
        /// case is to be ignored when searching an expression.
        /// The default value is <c>true</c>.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="expression"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage FindDatasetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue,
                                                 bool ignoreCase = true) =>
            _DatasetPackages?.Find(expression, findBy, excludeId, ignoreCase);

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        public void EnforceRelations() => EnforceRelations(Id);

        /// <summary>
        /// Enforce parent-children relations. This function must be always invoked (by seeding or load) before trying to use a parameters collection.
        /// </summary>
        /// <param name="packageId">
        /// The package identifier to overwrite with.
        /// </param>
        public void EnforceRelations(int packageId)
        {
            // The collection can be null through the setter or XML deserialization. In that case
            // there is nothing to relate, and no collection is created.
            if (_DatasetPackages == null) return;

            foreach (var _datasetPackage in _DatasetPackages)
            {
                // Every dataset package gets the given id as PackageId, overwriting any earlier
                // value. EnforceRelations() passes this package's own Id, so package 7 gives all
                // its dataset packages PackageId 7.
                _datasetPackage.PackageId = packageId;
            }
        }
        #endregion
        
        /************************************
         * Properties
         ************************************/

        #region Properties

        /// <summary>
        /// Gets or sets a collection of dataset packages included in this datasource package.
        /// </summary>
        /// <value>
        /// #1 A <see cref="DatasetPackages"/> describing the collection of dataset packages included in this datasource package.
        /// #2 <c>null</c> if this datasource package has not any dataset package.
        /// </value>
        [GdmElement(GdmElementFlags.Setting)]
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public DatasetPackages DatasetPackages
        {
            get => _DatasetPackages;
            // The setter accepts null. HasDatasetPackages, ResetIds, FindDatasetPackage and
            // EnforceRelations all guard against that.
            set => _DatasetPackages = value;
        }

        /// <summary>
        /// Determine whether this package has any dataset package.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasDatasetPackages => _DatasetPackages != null && _DatasetPackages.Count > 0;
        
        #endregion

        /************************************
         * Constructors
         ************************************/

        #region Constructors

        /// <summary>
        /// Initialize a new empty instance of this class.
        /// </summary>
        public DataPackage() { }

        /// <summary>
        /// Initialize a new instance of this class from a specified package information.
        /// </summary>
        /// <param name="package">
        /// The package information to copy from.
        /// </param>
        public DataPackage(DataPackageInfo package)
        {
            // The argument is typed as DataPackageInfo, so the CopyFrom(DataPackage) overload
            // below does not apply and the inherited overload is chosen. Its dataset package copy
            // does not run here, even when the argument is a DataPackage at run time. The new
            // instance keeps the empty collection from the field initializer.
            CopyFrom(package);
        }

        /// <summary>
        /// Initialize a new instance of this class with a specified code and name.
        /// </summary>
        /// <param name="code">
        /// The package code.
        /// </param>
        /// <param name="name">
        /// The package name.
        /// </param>
        public DataPackage(string code, string name) : this(code, name, null) { }

        /// <summary>
        /// Initialize a new instance of this class with a specified code, name and details.
        /// </summary>
        /// <param name="code">
        /// The package code.
        /// </param>
        /// <param name="name">
        /// The package name.
        /// </param>
        /// <param name="details">
        /// The package details.
        /// </param>
        public DataPackage(string code, string name, string details) : this()
        {
            // The two-argument constructor passes null for details, so Details is null there.
            Code = code;
            Name = name;
            Details = details;
        }

        #endregion
    }

    /// <summary>
    /// Define a collection of dataset packages.
    /// </summary>
    [Serializable]
    [Guid("F8659530-B8C8-4FBD-B2D3-7C8BADA00BA0")]

    [ComDefaultInterface(typeof(_DatasetPackages))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatasetPackages : Entities<DatasetPackages, DatasetPackage>, _DatasetPackages
    {
        /************************************
         * Members (COM)
         ************************************/

        #region Members (COM)
        
        /// <summary>
        /// Get an enumerator to iterate the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate the collection.
        /// </returns>
        IEnumerator _DatasetPackages.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Build a collection as a list of entities from an array.
        /// </summary>
        /// <param name="datasetPackages">
        /// An array with the list of entities.
        /// </param>
        void _DatasetPackages.FromArray(ref DatasetPackage[] datasetPackages) => FromArray(datasetPackages);

        /// <summary>
        /// Add a list of entities to the collection.
        /// </summary>
        /// <param name="datasetPackages">
        /// A collection that supplies the elements to be added to the list.
        /// The collection itself cannot be <c>null</c>, but it can contain elements that are <c>null</c>.
        /// </param>
        void _DatasetPackages.AddRange(DatasetPackages datasetPackages) => AddRange(datasetPackages);

        /// <summary>
        /// Insert a list of elements into the collection at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which the new elements should be inserted.
        /// </param>
        /// <param name="datasetPackages">
        /// A collection that supplies the elements to insert into the list.
        /// The collection can be <c>null</c>, in this case no operation is done.
        /// </param>
        void _DatasetPackages.InsertRange(int index, DatasetPackages datasetPackages) => InsertRange(index, datasetPackages);

        /// <summary>
        /// Retrieve a specified range of elements from the collection.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which range starts.
        /// </param>
        /// <param name="count">
        /// The number of elements in the range.
        /// </param>
        /// <returns>
        /// An entity <paramref name="index"/> describing the specified range of elements.
        /// </returns>
        DatasetPackages _DatasetPackages.GetRange(int index, int count) => new DatasetPackages(GetRange(index, count));

        /// <summary>
        /// Retrive a collection containing all identifiers in the collection.
        /// </summary>
        /// <returns>
        /// A new <see cref="Int32Collection"/> containing a copy of all unique identifiers of the collection.
        /// </returns>
        Int32Collection _DatasetPackages.GetIds() => new Int32Collection(this.GetIds());

        /// <summary>
        /// Retrive a collection containing all uris in the collection.
        /// </summary>
        /// <returns>
        /// A new <see cref="StringCollection"/> containing a copy of all uris of the collection.
        /// </returns>
        StringCollection _DatasetPackages.GetUris() => new StringCollection(this.GetUris());

        /// <summary>
        /// Copy the elements of the collection to a new array.
        /// </summary>
        /// <returns>
        /// An array containing copies of the elements of the collection.
        /// </returns>
        DatasetPackage[] _DatasetPackages.ToArray() => ToArray();

        /// <summary>
        /// Swap two elements of the collection.
        /// </summary>
        /// <param name="fromIndex">
        /// The zero-based index of the first element.
        /// </param>
        /// <param name="toIndex">
        /// The zero-based index of the second element.
        /// </param>
        /// <returns>
        /// <c>true</c> if the elements were swapped. Otherwise, <c>false</c>.
        /// </returns>
        bool _DatasetPackages.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        /// <summary>
        /// Remove a range of elements from the collection.
        /// </summary>
        /// <param name="index">
        /// The zero-based starting index of the range of elements to remove.
        /// </param>
        /// <param name="count">
        /// The number of elements to remove.
        /// </param>
        void _DatasetPackages.RemoveRange(int index, int count) => RemoveRange(index, count);

        /// <summary>
        /// Reverse the order of the elements in the entire collection.
        /// </summary>
        void _DatasetPackages.Reverse() => Reverse();

        /// <summary>
        /// Reverse the order of the elements in the specified range.
        /// </summary>
        /// <param name="index">
        /// The zero-based starting index of the range to reverse.
        /// </param>
        /// <param name="count">
        /// The number of elements in the range to reverse.
        /// </param>
        void _DatasetPackages.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Remove a specified entity from the collection.
        /// </summary>
        /// <param name="datasetPackage">
        /// The element to remove.
        /// </param>
        void _DatasetPackages.Remove(DatasetPackage datasetPackage) => Remove(datasetPackage);

        #endregion

        /************************************
         * Methods
         ************************************/

        #region Methods

        /// <inheritdoc />
        protected override int Compare(DatasetPackage x, DatasetPackage y)
        {
            // All criteria sort by name.
            switch (SortBy)
            {
                default:
                    // Every criterion orders dataset packages by name, ignoring case ordinally. A
                    // null Name sorts first.
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Find and return the entity that matches a specified identifier.
        /// </summary>
        /// <param name="id">
        /// The identifier value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="id"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Find and return the entity that matches a specified code.
        /// </summary>
        /// <param name="code">
        /// The code (expression) value to compare.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> containing <paramref name="code"/>.
        /// If not found it returns <c>null</c>.
        /// </returns>
        public DatasetPackage Find(string code) => Find(code, FindByMethod.Code);
        
        /// <inheritdoc />
        public override DatasetPackage Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Same id rule as DataPackages.Find. excludeId and ignoreCase are not applied,
                    // and the conversion runs per element, so an empty collection never throws.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    // The comparison is culture-sensitive, with case optional. The default
                    // excludeId of int.MinValue skips nothing unless an element has that id.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                {
                    // DisplayName can be:
                    //
                    // 1) Name (Code)
                    // 2) Code
                    
                    var _name = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    
                    // Same display-name rule as in DataPackages.Find. A parenthesised part is
                    // looked up as a code; otherwise the whole expression must equal DisplayName.
                    return string.IsNullOrEmpty(_name) ?
                        this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) :
                        Find(_name, FindByMethod.Code, excludeId, ignoreCase);
                }
                
                // Automatic.
                default:
                    // Same automatic choice as in DataPackages.Find. ByUri has no case here, so a
                    // uri passed with ByUri lands in this branch and is searched as a code, or as
                    // an id if it is numeric.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Return the <see cref="DatasetPackage"/> by code.
        /// </summary>
        /// <param name="code">
        /// The code to search for.
        /// </param>
        /// <returns>
        /// The <see cref="DatasetPackage"/> for a code.
        /// </returns>
        public DatasetPackage this[string code] => Find(code);

        /// <summary>
        /// Remove a specified entity from the list.
        /// </summary>
        /// <param name="id">
        /// The identifier of the element to remove.
        /// </param>
        public void Remove(int id) => base.Remove(Find(id));

        /// <summary>
        /// Remove a specified entity from the list.
        /// </summary>
        /// <param name="code">
        /// The code of the element to remove.
        /// </param>
        public void Remove(string code) => base.Remove(Find(code));

        /// <summary>
        /// Determine if a specified entity is in the collection.
        /// </summary>
        /// <param name="id">
        /// The identifier of the element to locate.
        /// </param>
        /// <returns>
        /// <c>true</c> if item is found. <c>false</c> if item is not found.
        /// </returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Determine if a specified entity is in the collection.
        /// </summary>
        /// <param name="code">
        /// The code of the element to locate.
        /// </param>
        /// <returns>
        /// <c>true</c> if item is found. <c>false</c> if item is not found.
        /// </returns>
        public bool Contains(string code) => Find(code) != null;

        #endregion

        /************************************
         * Constructors
         ************************************/

        #region Constructors

        /// <inheritdoc />
        public DatasetPackages() : base(30) { }

        /// <summary>
        /// Initialize a new instance of this class with empty and a specified number of entities.
        /// </summary>
        /// <param name="capacity">
        /// The number of elements that the new collection can initially store.
        /// </param>
        public DatasetPackages(int capacity) : base(capacity) { }

        /// <summary>
        /// Initialize a new instance of this class which entities are copied from a specified collection.
        /// </summary>
        /// <param name="datasetPackages">
        /// An enumerable from where entities are copied.
        /// </param>
        public DatasetPackages(IEnumerable<DatasetPackage> datasetPackages) : base(datasetPackages) { }
        
        #endregion
    }
}
