using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base;

/// <summary>
/// A list of read-only property items.
/// </summary>
[ComVisible(false)]
public class ReadOnlyPropertyItems : ReadOnlyEntities<ReadOnlyPropertyItems, ReadOnlyPropertyItem>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItems"/> class.
    /// </summary>
    public ReadOnlyPropertyItems() : base(50)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItems"/> class.
    /// </summary>
    /// <param name="capacity">
    /// The <b>capacity</b>.
    /// </param>
    public ReadOnlyPropertyItems(int capacity) : base(capacity)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItems"/> class.
    /// </summary>
    /// <param name="items">
    /// A sequence of items to initialize <see cref="ReadOnlyPropertyItems"/> from.
    /// </param>
    public ReadOnlyPropertyItems(IEnumerable<ReadOnlyPropertyItem> items) : base(items)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItems"/> class.
    /// </summary>
    /// <param name="items">
    /// A sequence of items to initialize <see cref="ReadOnlyPropertyItems"/> from.
    /// </param>
    public ReadOnlyPropertyItems(IEnumerable<IReadOnlyPropertyItem> items) : base(items
        .Select(p => new ReadOnlyPropertyItem(p)))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItems"/> class.
    /// </summary>
    /// <param name="items">
    /// A sequence of items to initialize <see cref="ReadOnlyPropertyItems"/> from.
    /// </param>
    /// <param name="flattenHierarchy">
    /// If <b>true</b> flatten hierarchy of node children; otherwise <b>false</b>.
    /// </param>
    public ReadOnlyPropertyItems(IEnumerable<NodeItem> items, bool flattenHierarchy = false) : base(PropertyItems
        .Transform(items, flattenHierarchy).Select(p => new ReadOnlyPropertyItem((IReadOnlyPropertyItem) p)))
    {
    }

    #region Element Members

    /// <summary>
    /// Finds an element.
    /// </summary>
    /// <param name="expression">
    /// The expression to find an element using the specified find by method.
    /// </param>
    /// <param name="findBy">
    /// The find by property or field.
    /// </param>
    /// <param name="excludeId">
    /// An element id to exclude in the search.
    /// </param>
    /// <param name="ignoreCase">
    /// When <b>true</b>, search is case insensitive.
    /// </param>
    /// <returns>
    /// An <see cref="ReadOnlyPropertyItem"/>.
    /// </returns>
    public override ReadOnlyPropertyItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue,
        bool ignoreCase = true)
    {
        // Matching, case handling and the excluded id are all left to the shared Find helper; the
        // default int.MinValue is passed on unchanged.
        return BaseExtensions.Find<ReadOnlyPropertyItem>(this, expression, findBy, excludeId, ignoreCase);
    }

    #endregion

    #region Indexers

    /// <summary>
    /// Gets the <see cref="ReadOnlyPropertyItem"/> with the specified name.
    /// </summary>
    /// <param name="name">
    /// The element name.
    /// </param>
    public ReadOnlyPropertyItem this[string name] => BaseExtensions.Find<ReadOnlyPropertyItem>(this, name);

    #endregion

    /// <summary>
    /// Determines if a read-only property item is contained in this list.
    /// </summary>
    /// <param name="id">
    /// The unique identifier of the read-only property object to locate in the <see cref="ReadOnlyPropertyItems"/>.
    /// </param>
    /// <returns>
    /// True if the item is found in the <see cref="ReadOnlyPropertyItems"/>.
    /// </returns>
    public bool Contains(int id) => BaseExtensions.Find<ReadOnlyPropertyItem>(this, id) is not null;

    /// <summary>
    /// Determines if a read-only property item is contained in this list.
    /// </summary>
    /// <param name="name">The element name expression.</param>
    /// <returns>
    /// True if the item is found in the <see cref="ReadOnlyPropertyItems"/>.
    /// </returns>
    public bool Contains(string name) => BaseExtensions.Find<ReadOnlyPropertyItem>(this, name) is not null;
}
