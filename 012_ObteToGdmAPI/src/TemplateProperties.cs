using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of <see cref="TemplateProperty"/> objects.
    /// </summary>
    [Serializable]
    [Guid("F5783D84-194C-4256-B8B1-0CD439D76C79")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TemplateProperties))]
    public class TemplateProperties : Entities<TemplateProperties, TemplateProperty>, _TemplateProperties
    {
        #region Classes Interface Methods

        IEnumerator _TemplateProperties.GetEnumerator()
        {
            // Explicit interface members are reachable only through the interface. This
            // unqualified call therefore binds to the inherited public GetEnumerator and does not
            // recurse.
            return GetEnumerator();
        }

        /// <summary>
        /// The ref parameter is only read. The caller's array reference is never replaced.
        /// </summary>
        void _TemplateProperties.FromArray(ref TemplateProperty[] properties)
        {
            FromArray(properties);
        }

        void _TemplateProperties.AddRange(TemplateProperties properties)
        {
            AddRange(properties);
        }

        void _TemplateProperties.InsertRange(int index, TemplateProperties properties)
        {
            InsertRange(index, properties);
        }

        TemplateProperties _TemplateProperties.GetRange(int index, int count)
        {
            return new TemplateProperties(GetRange(index, count));
        }

        Int32Collection _TemplateProperties.GetIds()
        {
            // this.GetIds() binds to the inherited member, not to this explicit implementation, so
            // there is no recursion. The result is wrapped for the COM interface.
            return new Int32Collection(this.GetIds());
        }

        #endregion

        /// <summary>
        /// Sorts the elements based on the specified sortIndex in an ascending order, for all child entities as well.
        /// </summary>
        /// <param name="sortBy">One of the SortByMethod values that specifies the criteria for sorting entities.</param>
        public override void Sort(SortByMethod sortBy)
        {
            // Child collections are sorted through this same override, so the default sort reaches
            // every depth of the tree, not just one level.
            this.Sort(sortBy, true);
        }

        /// <summary>
        /// Sorts the elements based on the specified sortIndex in an ascending order.
        /// </summary>
        /// <param name="sortBy">One of the SortByMethod values that specifies the criteria for sorting entities.</param>
        /// <param name="children">True to sort children as well.</param>
        public void Sort(SortByMethod sortBy, bool children)
        {
            // The top level is sorted first. Children are then sorted with the same criterion,
            // each collection on its own; items never move between parents.
            base.Sort(sortBy);

            if (children)
            {
                foreach (TemplateProperty prop in this)
                {
                    // ChildProperties may be null, and such items are skipped.
                    if (prop.ChildProperties != null)
                        prop.ChildProperties.Sort(sortBy);
                }
            }
        }

        /// <summary>
        /// Compares two items.
        /// </summary>
        /// <param name="x">First item.</param>
        /// <param name="y">Second item.</param>
        /// <returns>An int value indicating comparison result.</returns>
        protected override int Compare(TemplateProperty x, TemplateProperty y)
        {
            // Any SortByMethod not listed below orders by Position.
            switch (base.SortBy)
            {
                // Id
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                // Name
                case SortByMethod.Name:
                    // Ordinal and case-insensitive, so "a" and "A" compare equal and their
                    // relative order is left to the base sort.
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

                // DataTypeDisplayName
                case SortByMethod.DataTypeDisplayName:
                    // Orders by the property's own DisplayName.
                    return string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);

                // DataTypeId
                case SortByMethod.DataTypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);

                // Position
                default:
                    return x.Position.CompareTo(y.Position);
            }
        }

        /// <summary>
        /// Searches the entire collection for an item matching the condition using
        /// <see cref="TemplatePropertyId"/> and returns the first occurrence within the entire collection.
        /// </summary>
        /// <param name="id">Numeric expression used to locate an item.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public TemplateProperty Find(int id)
        {
            // Top-level items only. FindChild(int) also searches nested properties.
            return Find(id, FindByMethod.Id, int.MinValue, true);
        }

        /// <summary>
        /// Searches the entire collection for an item matching the condition using
        /// <see cref="TemplatePropertyName"/> and returns the first occurrence within the entire collection.
        /// </summary>
        /// <param name="name">String expression used to locate an item.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public TemplateProperty Find(string name)
        {
            return Find(name, FindByMethod.Name, int.MinValue, true);
        }

        /// <summary>
        /// Searches the entire collection for an item matching the condition and returns the first occurrence
        /// within the entire collection.
        /// </summary>
        /// <param name="expression">An Object expression used to locate an item.</param>
        /// <param name="findBy">Method used to find an item.</param>
        /// <param name="excludeId">Excludes an Id when searching for an item. Use this parameter to exclude an Id when Find is used for duplication check.</param>
        /// <param name="ignoreCase">True to ignore case, false otherwise.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public override TemplateProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // Id
                case FindByMethod.Id:
                    // Only top-level items are searched here; use FindChild for nested ones. The
                    // expression is converted once per item, so a non-numeric string throws on the
                    // first comparison, while a null expression converts to 0 and matches an item
                    // whose Id is 0.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                // DataTypeId
                case FindByMethod.Type:
                    return this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId);

                // Name
                case FindByMethod.Name:
                    // This overload of string.Compare uses a current-culture comparison, whereas
                    // Compare and IsDefined use OrdinalIgnoreCase, so the two can disagree on
                    // names that differ only by culture-specific casing. A null expression becomes
                    // an empty string, not null.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // DataTypeDisplayName
                case FindByMethod.DisplayName:
                    // This matches on the property's own DisplayName, not a data type's name.
                    return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // Other
                default:
                    // Any other findBy is turned into Id or Name, so the recursive call always
                    // lands in a handled case and recurses only one level. A property whose name
                    // looks numeric cannot be found this way and needs FindByMethod.Name.
                    findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
                    return Find(expression, findBy, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Searches the entire collection, including child collections, and returns the first occurrence within the entire collection
        /// for an item matching the condition using <see cref="TemplatePropertyId"/>.
        /// </summary>
        /// <param name="id">Numeric expression used to locate an item.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public TemplateProperty FindChild(int id)
        {
            // Unlike Find(int), this also searches nested child collections.
            return FindChild(id, FindByMethod.Id, int.MinValue, true);
        }

        /// <summary>
        /// Searches the entire collection, including child collections, and returns the first occurrence within the entire collection
        /// for an item matching the condition using <see cref="TemplatePropertyName"/>.
        /// </summary>
        /// <param name="name">String expression used to locate an item.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public TemplateProperty FindChild(string name)
        {
            return FindChild(name, FindByMethod.Name, int.MinValue, true);
        }

        /// <summary>
        /// Searches the entire collection, including child collections, and returns the first occurrence within the entire collection
        /// for an item matching the condition.
        /// </summary>
        /// <param name="expression">An Object expression used to locate an item.</param>
        /// <param name="findBy">Method used to find an item.</param>
        /// <param name="excludeId">Excludes an Id when searching for an item. Use this parameter to exclude an Id when Find is used for duplication check.</param>
        /// <param name="ignoreCase">True to ignore case, false otherwise.</param>
        /// <returns>Item which matches the criteria or null if no item could be found.</returns>
        public TemplateProperty FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The search starts at this collection's top level.
            return FindChild(this, expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Searches depth first in pre-order: each item is tested before its own descendants, and
        /// all of them come before the next sibling. The first match in that order wins.
        /// </summary>
        private TemplateProperty FindChild(TemplateProperties parent, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            if (findBy == FindByMethod.Id)
            {
                foreach (TemplateProperty p in parent)
                {
                    // The expression is converted for every visited item, so a non-numeric
                    // expression throws here rather than returning null.
                    if (Convert.ToInt32(expression) == p.Id)
                        return p;

                    // Descends only when HasChildren is set, so ChildProperties is never read for
                    // leaf items.
                    if (p.HasChildren)
                    {
                        TemplateProperty child = FindChild(p.ChildProperties, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                }
            }
            else if (findBy == FindByMethod.Type)
            {
                foreach (TemplateProperty p in parent)
                {
                    if (Convert.ToInt32(expression) == p.DataTypeId && p.Id != excludeId)
                        return p;

                    if (p.HasChildren)
                    {
                        TemplateProperty child = FindChild(p.ChildProperties, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                }
            }
            else if (findBy == FindByMethod.Name)
            {
                foreach (TemplateProperty p in parent)
                {
                    if (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId)
                        return p;

                    if (p.HasChildren)
                    {
                        TemplateProperty child = FindChild(p.ChildProperties, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                }
            }
            else
            {
                // DataTypeDisplayName is not searched in the tree. It falls through to here and,
                // like any other value, is rewritten to an Id or Name search before recursing once
                // with the same parent.
                findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
                return FindChild(parent, expression, findBy, excludeId, ignoreCase);
            }

            // Reached only after this level and every subtree under it found no match.
            return null;
        }

        /// <summary>
        /// Finds the parent of the specified item.
        /// </summary>
        /// <param name="id">TemplateProperty Id.</param>
        /// <returns>Parent item or null if not found.</returns>
        public TemplateProperty FindParent(int id)
        {
            // FindChild is used so the id can sit at any depth, not only at the top level.
            TemplateProperty prop = FindChild(id);
            return FindParent(prop);
        }

        /// <summary>
        /// Finds the parent of the specified item.
        /// </summary>
        /// <param name="name">TemplateProperty name.</param>
        /// <returns>Parent item or null if not found.</returns>
        public TemplateProperty FindParent(string name)
        {
            TemplateProperty prop = FindChild(name);
            return FindParent(prop);
        }

        /// <summary>
        /// Finds the parent of the specified item.
        /// </summary>
        /// <param name="property">TemplateProperty item.</param>
        /// <returns>Parent item or null if not found.</returns>
        public TemplateProperty FindParent(TemplateProperty property)
        {
            // ParentId 0 marks a top-level item. Such an item is returned as its own parent, so
            // null comes back only for a null input or a ParentId that no item in the tree
            // carries.
            if (property != null && property.ParentId != 0)
                return FindChild(property.ParentId);

            // Either null or a top-level item.
            return property;
        }

        /// <summary>
        /// Finds the root of the specified item.
        /// </summary>
        /// <param name="id">TemplateProperty Id.</param>
        /// <returns>Root item or null if not found.</returns>
        public TemplateProperty FindRoot(int id)
        {
            TemplateProperty prop = FindChild(id);
            return FindRoot(prop);
        }

        /// <summary>
        /// Finds the root of the specified item.
        /// </summary>
        /// <param name="name">TemplateProperty name.</param>
        /// <returns>Root item or null if not found.</returns>
        public TemplateProperty FindRoot(string name)
        {
            TemplateProperty prop = FindChild(name);
            return FindRoot(prop);
        }

        /// <summary>
        /// Finds the root of the specified item.
        /// </summary>
        /// <param name="property">TemplateProperty item.</param>
        /// <returns>Root item or null if not found.</returns>
        public TemplateProperty FindRoot(TemplateProperty property)
        {
            // A top-level item is its own root.
            if (property == null || property.ParentId == 0)
                return property;

            // Each step runs a full-tree FindChild, so the cost is roughly depth × tree size. The
            // walk assumes every ParentId chain ends at an item with ParentId 0, and it stops only
            // there or at a parent id that cannot be found.
            while (property != null)
            {
                property = FindChild(property.ParentId);
                // When a parent id is missing, property is null here, and null is what gets
                // returned, not the last item reached.
                if (property == null || property.ParentId == 0) break;
            }

            return property;
        }

        #region GetProps

        /// <summary>
        /// Returns all properties including children matching the specified property Ids.
        /// </summary>
        /// <param name="ids">A collection of property Ids.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(IEnumerable<int> ids)
        {
            // The set is built when the method is called, so ids is enumerated once, duplicates
            // collapse, and a null ids throws at once. The tree itself is read only when the
            // result is enumerated.
            HashSet<int> hs = new HashSet<int>(ids);
            return GetProperties().Where(p => hs.Contains(p.Id));
        }

        /// <summary>
        /// Returns all properties including children matching the specified property names.
        /// </summary>
        /// <param name="names">A collection of property names.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(IEnumerable<string> names)
        {
            // Names match ordinal and case-insensitively, so "Title" and "TITLE" select the same
            // property.
            HashSet<string> hs = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            return GetProperties().Where(p => hs.Contains(p.Name));
        }

        /// <summary>
        /// Returns all properties including children matching the specified base type.
        /// </summary>
        /// <param name="baseType">A <see cref="BaseType"/> value.</param>
        /// <returns>A colleciton of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType)
        {
            return GetProperties(baseType, true);
        }

        /// <summary>
        /// Returns all properties including children matching the specified base type.
        /// </summary>
        /// <param name="baseType">A <see cref="BaseType"/> value.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A colleciton of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeChildren)
        {
            // The filter is lazy. Items added to the tree before enumeration are included.
            return GetProperties(includeChildren).Where(p => p.BaseType == baseType);
        }

        /// <summary>
        /// Returns all properties including children matching the specified base type attributes.
        /// </summary>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <returns>A colleciton of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes)
        {
            return GetProperties(attributes, true);
        }

        /// <summary>
        /// Returns all properties including children matching the specified base type attributes.
        /// </summary>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A colleciton of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeChildren)
        {
            return GetProperties(includeChildren).Where(p => p.BaseType.HasAttributes(attributes));
        }

        /// <summary>
        /// Returns all properties including children with <see cref="DropProperty"/> set to true.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetDroppedProperties()
        {
            return GetDroppedProperties(true);
        }

        /// <summary>
        /// Returns all properties matching <see cref="DropProperty"/> set to true.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetDroppedProperties(bool includeChildren)
        {
            return GetProperties(includeChildren).Where(p => p.DropProperty);
        }

        /// <summary>
        /// Returns all properties including children with <see cref="TemplateProperty.ShowInList"/> is set to true.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetBrowsableProperties()
        {
            return GetBrowsableProperties(true);
        }

        /// <summary>
        /// Returns all properties including children with <see cref="TemplateProperty.ShowInList"/> is set to true.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetBrowsableProperties(bool includeChildren)
        {
            // Only leaves are returned. A property that has children is left out even when
            // ShowInList is set.
            return GetProperties(includeChildren).Where(p => p.ShowInList && p.HasChildren == false);
        }

        /// <summary>
        /// Returns all properties including children with <see cref="TemplateProperty.IncludeInFilter"/> is set to true.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetFilterableProperties()
        {
            return GetFilterableProperties(true);
        }

        /// <summary>
        /// Returns all properties including children with <see cref="TemplateProperty.IncludeInFilter"/> is set to true.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetFilterableProperties(bool includeChildren)
        {
            // As with browsable properties, only items without children qualify.
            return GetProperties(includeChildren).Where(p => p.IncludeInFilter && p.HasChildren == false);
        }

        /// <summary>
        /// Returns all properties including children which are static.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetStaticProperties()
        {
            return GetStaticProperties(true);
        }

        /// <summary>
        /// Returns all properties which are static.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetStaticProperties(bool includeChildren)
        {
            return GetProperties(includeChildren).Where(p => p.BaseType.IsStatic());
        }

        /// <summary>
        /// Returns all properties including children with <see cref="TemplateProperty.EnableVersioning"/> is set to true.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetVersioningProperties()
        {
            return GetVersioningProperties(true);
        }

        /// <summary>
        /// Returns all properties with <see cref="TemplateProperty.EnableVersioning"/> is set to true.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetVersioningProperties(bool includeChildren)
        {
            return GetProperties(includeChildren).Where(p => p.EnableVersioning);
        }

        /// <summary>
        /// Returns definitions including children.
        /// </summary>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties()
        {
            return GetProperties(true);
        }

        /// <summary>
        /// Returns definitions.
        /// </summary>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(bool includeChildren)
        {
            // Lazy pre-order walk: each item is yielded before its descendants. Callers using
            // FirstOrDefault therefore get a parent before any same-named child.
            foreach (TemplateProperty tp in this)
            {
                yield return tp;

                if (includeChildren && tp.HasChildren)
                {
                    // GetProperties(tp) already yields every descendant at all depths, so no
                    // further recursion is needed here. With includeChildren false, only the top
                    // level is produced.
                    foreach (TemplateProperty p in GetProperties(tp))
                        yield return p;
                }
            }
        }

        /// <summary>
        /// Returns the children of the specified property in a collection.
        /// </summary>
        /// <param name="property">TemplateProperty object whose children to return.</param>
        /// <returns>A collection of <see cref="TemplateProperty"/> objects.</returns>
        public IEnumerable<TemplateProperty> GetProperties(TemplateProperty property)
        {
            // A null property yields an empty sequence instead of throwing.
            if (property != null)
            {
                // Guards the loop below, so ChildProperties is only enumerated when HasChildren
                // reports children.
                if (property.HasChildren == false)
                    yield break;

                foreach (TemplateProperty tp in property.ChildProperties)
                {
                    yield return tp;

                    // Each nesting level adds one iterator layer, so an item at depth d passes
                    // through d enumerators on its way out.
                    if (tp.HasChildren)
                    {
                        foreach (TemplateProperty prop in GetProperties(tp))
                            yield return prop;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns true if an item by the specified name is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name)
        {
            return IsDefined(name, true);
        }

        /// <summary>
        /// Returns true if an item by the specified name is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, bool includeChildren)
        {
            // The default overload searches children too, unlike Contains(string), which checks
            // only the top level.
            return GetProperties(includeChildren).Contains(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Returns true if an item by the specified name and data type ID is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="dataTypeId">DataTypeID.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, int dataTypeId)
        {
            return IsDefined(name, dataTypeId, true);
        }

        /// <summary>
        /// Returns true if an item by the specified name and data type ID is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="dataTypeId">DataTypeID.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, int dataTypeId, bool includeChildren)
        {
            return GetProperties(includeChildren).Contains(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.DataTypeId == dataTypeId);
        }

        /// <summary>
        /// Returns true if an item by the specified name and base type is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="baseType">A <see cref="BaseType"/> value.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, BaseType baseType)
        {
            return IsDefined(name, baseType, true);
        }

        /// <summary>
        /// Returns true if an item by the specified name and base type is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="baseType">A <see cref="BaseType"/> value.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, BaseType baseType, bool includeChildren)
        {
            return GetProperties(includeChildren).Contains(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.BaseType == baseType);
        }

        /// <summary>
        /// Returns true if an item by the specified name and base type attributes is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, BaseTypeAttribute attributes)
        {
            return IsDefined(name, attributes, true);
        }

        /// <summary>
        /// Returns true if an item by the specified name and base type attributes is defined in the collection.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>True if definition exists, otherwise false.</returns>
        public bool IsDefined(string name, BaseTypeAttribute attributes, bool includeChildren)
        {
            return GetProperties(includeChildren).Contains(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.BaseType.HasAttributes(attributes));
        }

        /// <summary>
        /// Converts to <see cref="ModelPropertyValues"/>.
        /// </summary>
        /// <returns>A <see cref="ModelPropertyValues"/> object.</returns>
        public ModelPropertyValues ToModelProperties()
        {
            // Only top-level items are converted, and children are not included. Each value starts
            // as null, and only Name, BaseType, Description and Size are carried over.
            return new ModelPropertyValues(this
                .Select(p => new ModelPropertyValue(p.Name, p.BaseType, null)
                {
                    Description = p.Description,
                    Size = p.Size
                }));
        }

        /// <summary>
        /// Resets ID of all objects in the collection to zero.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Makes sure the parent-child relationships between all children are maintained based on the ParentId property.
        /// </summary>
        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Synchronizes the base type property for items that reference the data type collection.
        /// </summary>
        /// <param name="types">DataTypeCollection to use for syncing.</param>
        public void SyncBaseTypes(IEnumerable<DataType> types)
        {
            // The types are materialized once, so the sequence is enumerated a single time even
            // though it is searched once per property.
            DataType[] dts = types.AsArray();
            // Without this early return, an empty type list would set every property's BaseType to
            // 0.
            if (dts.Length == 0) return;
            // Every property in the tree, children included, is updated. A DataTypeId with no
            // matching DataType sets BaseType to 0, and the first DataType with a given Id wins.
            // The search is linear, so the cost is properties × types.
            GetProperties().ForEach(p => p.BaseType = dts.FirstOrDefault(x => x.Id == p.DataTypeId)?.BaseType ?? 0);
        }

        #region GetDisplayName

        /// <summary>
        /// Returns the display name of the first property matching the name, including children.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name)
        {
            return GetDisplayName(name, true);
        }

        /// <summary>
        /// Returns the display name of the first property matching the name.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, bool includeChildren)
        {
            TemplateProperty pd = GetProperties(includeChildren).FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
            // Falls back to the name exactly as passed, including null. A match whose DisplayName
            // is null also returns the name.
            return pd?.DisplayName ?? name;
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and data type, including children.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="dataTypeId">TemplatePropertyDataTypeID.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, int dataTypeId)
        {
            return GetDisplayName(name, dataTypeId, true);
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and data type.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="dataTypeId">TemplatePropertyDataTypeID.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, int dataTypeId, bool includeChildren)
        {
            TemplateProperty pd = GetProperties(includeChildren).FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.DataTypeId == dataTypeId);
            return pd?.DisplayName ?? name;
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and base type, including children.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="baseType">Base type to match.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, BaseType baseType)
        {
            return GetDisplayName(name, baseType, true);
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and base type.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="baseType">Base type to match.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, BaseType baseType, bool includeChildren)
        {
            TemplateProperty pd = GetProperties(includeChildren).FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.BaseType == baseType);
            return pd?.DisplayName ?? name;
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and base type attributes, including children.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, BaseTypeAttribute attributes)
        {
            return GetDisplayName(name, attributes, true);
        }

        /// <summary>
        /// Returns the display name of the first property matching the name and base type attributes.
        /// </summary>
        /// <param name="name">TemplatePropertyName.</param>
        /// <param name="attributes">One or more of the <see cref="BaseTypeAttribute"/> values to match.</param>
        /// <param name="includeChildren">Set true to include children.</param>
        /// <returns>Display name if found, else the original name.</returns>
        public string GetDisplayName(string name, BaseTypeAttribute attributes, bool includeChildren)
        {
            TemplateProperty pd = GetProperties(includeChildren).FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0 && p.BaseType.HasAttributes(attributes));
            return pd?.DisplayName ?? name;
        }

        #endregion

        #region Indexers

        /// <summary>
        /// Provides indexed access to the items.
        /// </summary>
        /// <param name="name">TemplateProperty Name.</param>
        public new TemplateProperty this[string name]
        {
            // Hides the base indexer. It looks up only top-level items by Name, ignores case, and
            // returns null when nothing matches.
            get { return Find(name); }
        }

        /// <summary>
        /// Finds and removes the first occurrence of an item.
        /// </summary>
        /// <param name="id">TemplateProperty Id.</param>
        public void Remove(int id)
        {
            // Only top-level items are found, so an id belonging to a nested child does not remove
            // that child.
            Remove(Find(id));
        }

        /// <summary>
        /// Finds and removes the first occurrence of an item.
        /// </summary>
        /// <param name="name">TemplateProperty Name.</param>
        public void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// Checks if the collection contains an entity with the specified Id.
        /// </summary>
        /// <param name="id">TemplateProperty Id.</param>
        /// <returns>True of the collection contains the entitry, otherwise false.</returns>
        public bool Contains(int id)
        {
            // Checks the top level only, whereas IsDefined searches children by default.
            return (Find(id) != null);
        }

        /// <summary>
        /// Checks if the collection contains an entity with the specified name.
        /// </summary>
        /// <param name="name">TemplateProperty Name.</param>
        /// <returns>True of the collection contains the entitry, otherwise false.</returns>
        public bool Contains(string name)
        {
            // Same top-level, case-insensitive Name lookup as the string indexer.
            return (Find(name) != null);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateProperties"/> class.
        /// </summary>
        public TemplateProperties() : base(30) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateProperties" /> class.
        /// </summary>
        /// <param name="capacity">The initial capacity.</param>
        public TemplateProperties(int capacity)
            : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateProperties"/> class.
        /// </summary>
        /// <param name="properties">A collection of properties to initialize the object with.</param>
        public TemplateProperties(IEnumerable<TemplateProperty> properties) : base(properties) { }

        #region Classes Interface Methods

        TemplateProperty[] _TemplateProperties.ToArray()
        {
            // Binds to the inherited ToArray, not to this explicit member.
            return ToArray();
        }

        bool _TemplateProperties.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _TemplateProperties.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _TemplateProperties.Reverse()
        {
            Reverse();
        }

        void _TemplateProperties.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        /// <summary>
        /// Forwards to the public Remove(TemplateProperty) overload. The explicit member is not
        /// called again.
        /// </summary>
        void _TemplateProperties.Remove(TemplateProperty property)
        {
            Remove(property);
        }

        #endregion
    }
}
