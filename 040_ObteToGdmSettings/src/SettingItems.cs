/*
 * Collection of setting items with case-insensitive key lookup and recursive operations over
 * nested child items. GetItems flattens the tree in pre-order, with each item before its children.
 * EnforceRelations sets every Parent link so that items can later find their node. Reset, Revert,
 * Commit, HasChanged and CanReset each apply to an item and then to its child collection.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteTo.Gdm.Settings
{
    internal class SettingItems : CollectionBase<SettingItem>
    {
        /// <summary>
        /// Searches this level only; FindChild also searches nested items. Returns the first match
        /// or null.
        /// </summary>
        public SettingItem Find(string key)
        {
            return this.FirstOrDefault(p => string.Compare(p.Key, key, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Returns the first match in pre-order, so a nested child of an earlier item wins over a
        /// later top-level item with the same key.
        /// </summary>
        public SettingItem FindChild(string key)
        {
            foreach (SettingItem item in GetItems())
            {
                if (string.Compare(item.Key, key, StringComparison.OrdinalIgnoreCase) == 0)
                    return item;
            }

            return null;
        }
        
        public IEnumerable<SettingItem> GetItems()
        {
            foreach (SettingItem item in this)
            {
                yield return item;

                if (item.HasItems)
                {
                    foreach (SettingItem child in item.Items.GetItems())
                    yield return child;
                }
            }
        }
        
        /// <summary>
        /// Each item becomes the parent of its own children, so nested items point at items; only
        /// the top level points at a node, through the other overload.
        /// </summary>
        public void EnforceRelations(SettingItem parent)
        {
            this.ForEach(item =>
            {
                item.Parent = parent;

                if (item.HasItems)
                    item.Items.EnforceRelations(item);
            });
        }

        public void EnforceRelations(SettingNode parent)
        {
            this.ForEach(item =>
            {
                item.Parent = parent;

                if (item.HasItems)
                    item.Items.EnforceRelations(item);
            });
        }

        public void Reset()
        {
            // Each item resets before its children, and only if it differs from its default.
            this.ForEach(item =>
            {
                item.Reset();

                if (item.HasItems)
                    item.Items.Reset();
            });
        }

        public void Revert()
        {
            this.ForEach(item =>
            {
                item.Revert();

                if (item.HasItems)
                    item.Items.Revert();
            });
        }

        public void Commit()
        {
            this.ForEach(item =>
            {
                item.Commit();

                if (item.HasItems)
                    item.Items.Commit();
            });
        }

        public bool HasChanged()
        {
            // Stops at the first changed item found at any depth.
            return this.Any(item => item.HasChanged || (item.HasItems && item.Items.HasChanged()));
        }

        public bool CanReset()
        {
            return this.Any(item => item.HasValueChanged || (item.HasItems && item.Items.CanReset()));
        }

        public SettingItem this[string key]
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

        /// <summary>
        /// Starts with capacity 50.
        /// </summary>
        public SettingItems()
            : base(50)
        {
        }

        public SettingItems(int capacity)
            : base(capacity)
        {
        }

        public SettingItems(IEnumerable<SettingItem> items)
            : base(items)
        {
        }
    }
}
