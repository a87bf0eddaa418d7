using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Class ReadOnlyNodeItems.
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyNodeItems : ReadOnlyEntities<ReadOnlyNodeItems, ReadOnlyNodeItem>
    {
        /// <summary>
        /// Finds the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="findBy">The method.</param>
        /// <param name="excludeId">The exclude identifier.</param>
        /// <param name="ignoreCase">The ignore case.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        public override ReadOnlyNodeItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The flat Find searches only this level; FindChild descends into child items.
            return BaseExtensions.Find<ReadOnlyNodeItem>(this, expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Finds the child.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        public ReadOnlyNodeItem FindChild(int id)
        {
            return FindChild(id, FindByMethod.Id, int.MinValue, true);
        }

        /// <summary>
        /// Finds the child.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        public ReadOnlyNodeItem FindChild(string name)
        {
            return FindChild(name, FindByMethod.Name, int.MinValue, true);
        }

        /// <summary>
        /// Finds the child.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="findBy">The method.</param>
        /// <param name="excludeId">The exclude identifier.</param>
        /// <param name="ignoreCase">The ignore case.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        public ReadOnlyNodeItem FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return FindChild(this, expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Finds the child.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="findBy">The method.</param>
        /// <param name="excludeId">The exclude identifier.</param>
        /// <param name="ignoreCase">The ignore case.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        private ReadOnlyNodeItem FindChild(ReadOnlyNodeItems parent, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The loop only repeats for a lookup method other than Id or Name, after guessing it
            // from whether the expression is numeric.
            while (true)
            {
                switch (findBy)
                {
                    case FindByMethod.Id:
                        foreach (ReadOnlyNodeItem item in parent)
                        {
                            // The expression is converted on every item, so a non-numeric value
                            // throws during an Id search.
                            if (Convert.ToInt32(expression) == item.Id)
                            {
                                return item;
                            }
                            // The search is depth-first: an item's subtree is searched before its
                            // later siblings.
                            if ((item.ChildItems != null) && (item.ChildItems.Count != 0))
                            {
                                var node1 = FindChild(item.ChildItems, expression, findBy, excludeId, ignoreCase);
                                if (node1 != null)
                                {
                                    return node1;
                                }
                            }
                        }
                        return null;

                    case FindByMethod.Name:
                        foreach (ReadOnlyNodeItem item in parent)
                        {
                            // excludeId applies only to name searches; Id searches ignore it.
                            if ((string.Compare(item.Name, Convert.ToString(expression), ignoreCase) == 0) 
                                && (item.Id != excludeId))
                            {
                                return item;
                            }
                            if ((item.ChildItems != null) && (item.ChildItems.Count != 0))
                            {
                                var node2 = FindChild(item.ChildItems, expression, findBy, excludeId, ignoreCase);
                                if (node2 != null)
                                {
                                    return node2;
                                }
                            }
                        }
                        return null;
                }
                findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
            }
        }

        /// <summary>
        /// Gets the <see cref="ReadOnlyNodeItem" /> with the specified name.
        /// </summary>
        /// <value>The <see cref="ReadOnlyNodeItem" />.</value>
        /// <param name="name">The name.</param>
        /// <returns>ReadOnlyNodeItem.</returns>
        public ReadOnlyNodeItem this[string name] => this.Find(name);

        /// <summary>
        /// Checks if it contains a specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>System.Boolean.</returns>
        public bool Contains(int id)
        {
            // Contains uses the flat Find, so nested children are not considered.
            return (this.Find(id) != null);
        }

        /// <summary>
        /// Checks if it contains a specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Boolean.</returns>
        public bool Contains(string name)
        {
            return (this.Find(name) != null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyNodeItems"/> class.
        /// </summary>
        public ReadOnlyNodeItems() : base(50)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyNodeItems"/> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public ReadOnlyNodeItems(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyNodeItems"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public ReadOnlyNodeItems(IEnumerable<ReadOnlyNodeItem> items) : base(items)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyNodeItems"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public ReadOnlyNodeItems(IEnumerable<IReadOnlyPropertyItem> items) : base(items.Select(p => new ReadOnlyNodeItem(p)))
        {
        }
    }
}
