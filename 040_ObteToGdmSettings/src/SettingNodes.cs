/*
 * Collection of settings nodes with case-insensitive lookup and a pre-order traversal of nested
 * nodes. EnforceRelations wires Parent links across the whole subtree of nodes and items. Reset,
 * Revert, Commit, HasChanged and CanReset delegate to each node, which already recurses into its
 * own children.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteTo.Gdm.Settings
{
    internal class SettingNodes : CollectionBase<SettingNode>
    {
        public SettingNode Find(string key)
        {
            // Searches the top level only; FindChild walks all descendants.
            return this.FirstOrDefault(p => string.Compare(p.Key, key, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public SettingNode FindChild(string key)
        {
            foreach (SettingNode node in GetNodes())
            {
                if (string.Compare(node.Key, key, StringComparison.OrdinalIgnoreCase) == 0)
                    return node;
            }

            return null;
        }

        public SettingItem FindItem(string key)
        {
            // Returns the first match across all nodes' items in traversal order, or null.
            foreach (SettingItem item in GetItems())
            {
                if (string.Compare(item.Key, key, StringComparison.OrdinalIgnoreCase) == 0)
                    return item;
            }

            return null;
        }

        public IEnumerable<SettingNode> GetNodes()
        {
            foreach (SettingNode node in this)
            {
                yield return node;

                if (node.HasNodes)
                {
                    foreach (SettingNode child in node.Nodes.GetNodes())
                        yield return child;
                }
            }
        }

        public IEnumerable<SettingItem> GetItems()
        {
            // Each node's GetItems already covers its descendants, so this yields every item under
            // the collection.
            return this.SelectMany(node => node.GetItems());
        }

        /// <summary>
        /// Needed before items can resolve their node or key path, because GetSettingNode walks the
        /// Parent links set here.
        /// </summary>
        public void EnforceRelations(SettingNode parent)
        {
            this.ForEach(node =>
            {
                node.Parent = parent;

                if (node.HasNodes)
                    node.Nodes.EnforceRelations(node);

                if (node.HasItems)
                    node.Items.EnforceRelations(node);
            });
        }

        public void Reset()
        {
            // No recursion here because SettingNode.Reset already descends into its child nodes.
            this.ForEach(node => node.Reset());
        }

        public void Revert()
        {
            this.ForEach(node => node.Revert());
        }

        public void Commit()
        {
            this.ForEach(node => node.Commit());
        }

        public bool HasChanged()
        {
            return this.Any(node => node.HasChanged());
        }

        public bool CanReset()
        {
            return this.Any(node => node.CanReset());
        }

        public SettingNode this[string key]
        {
            get
            {
                return Find(key);
            }
        }

        public void Remove(string key)
        {
            Remove(Find(key));
        }

        public bool Contains(string key)
        {
            return (Find(key) != null);
        }

        public SettingNodes()
            : base(50)
        {
        }

        public SettingNodes(int capacity)
            : base(capacity)
        {
        }

        public SettingNodes(IEnumerable<SettingNode> items)
            : base(items)
        {
        }
    }
}
