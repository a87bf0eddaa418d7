/*
 * A branch in the settings tree that holds its own items and child nodes, both collections created
 * lazily. GetItems yields this node's items, including nested ones, before descending into the
 * child nodes. HasChanged, CanReset, Reset, Revert and Commit delegate to both collections. Key
 * paths come from the dotted key with dots turned into backslashes.
 */
using System.Collections.Generic;

namespace ObteTo.Gdm.Settings
{
    internal class SettingNode : SettingBase
    {
        private int _HelpId;
        private SettingNodeOption _Options;
        private SettingNodes _ChildNodes;
        private SettingItems _Items;

        public SettingItem FindItem(string key)
        {
            // Checks this node's items before descendants' items and returns the first
            // case-insensitive match, or null.
            foreach (SettingItem item in GetItems())
            {
                if (string.Compare(item.Key, key, System.StringComparison.OrdinalIgnoreCase) == 0)
                    return item;
            }

            return null;
        }

        public IEnumerable<SettingItem> GetItems()
        {
            // Testing HasItems and HasNodes reads the fields directly and avoids the lazy
            // allocation in the Items and Nodes getters.
            if (HasItems)
            {
                foreach (SettingItem item in _Items.GetItems())
                {
                    yield return item;
                }
            }

            if (HasNodes)
            {
                foreach (SettingNode node in _ChildNodes)
                {
                    foreach (SettingItem item in node.GetItems())
                    {
                        yield return item;
                    }
                }
            }
        }
        
        public string GetKeyPath()
        {
            // E.g. key "General.Errors" gives "General\Errors"; a null key gives "Settings".
            return (Key?.Replace('.', '\\') ?? "Settings");
        }

        public string GetOldKeyPath()
        {
            // Without an OldKey the old path equals the current path.
            return (OldKey?.Replace('.', '\\') ?? GetKeyPath());
        }

        public int HelpId
        {
            get
            {
                return _HelpId;
            }
            set
            {
                _HelpId = value;
            }
        }

        public SettingNodeOption Options
        {
            get
            {
                return _Options;
            }
            set
            {
                _Options = value;
            }
        }

        public SettingNodes Nodes
        {
            get
            {
                // Lazy: reading Nodes on a leaf allocates an empty collection, so HasNodes is the
                // allocation-free test.
                return _ChildNodes ?? (_ChildNodes = new SettingNodes());
            }
            set
            {
                _ChildNodes = value;
            }
        }

        public bool HasNodes
        {
            get
            {
                return (_ChildNodes != null) && (_ChildNodes.Count > 0);
            }
        }

        public SettingItems Items
        {
            get
            {
                return _Items ?? (_Items = new SettingItems());
            }
            set
            {
                _Items = value;
            }
        }

        public bool HasItems
        {
            get
            {
                return (_Items != null) && (_Items.Count > 0);
            }
        }

        public bool HasChanged()
        {
            // The node's own Changed flag counts, as does any changed item or descendant; testing
            // the fields avoids allocating empty collections.
            if (_Options.HasFlag(SettingNodeOption.Changed) ||
                    (_Items != null && _Items.HasChanged()) ||
                        (_ChildNodes != null && _ChildNodes.HasChanged()))
                return true;

            return false;
        }

        public bool CanReset()
        {
            // True when any item at any depth differs from its default.
            return ((_Items != null && _Items.CanReset()) ||
                        (_ChildNodes != null && _ChildNodes.CanReset()));
        }

        public void Reset()
        {
            _Items?.Reset();
            _ChildNodes?.Reset();
        }

        public void Revert()
        {
            _Items?.Revert();
            _ChildNodes?.Revert();
        }

        public void Commit()
        {
            _Items?.Commit();
            _ChildNodes?.Commit();
            // Only Commit clears the node's own Changed flag; Reset and Revert leave it set.
            _Options &= ~SettingNodeOption.Changed;
        }
        
        public SettingNode(string key, string oldKey)
            : base(key, oldKey)
        {
        }
    }
}
