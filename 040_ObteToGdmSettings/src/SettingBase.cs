/*
 * Abstract base for entries in the settings tree. It holds a Key and an optional OldKey, both
 * fixed at construction, plus a mutable display Text, a Parent link and an arbitrary Tag. Parent
 * is not set here: EnforceRelations in SettingItems and SettingNodes assigns it, and SettingItem
 * walks it to find its owning node.
 */
namespace ObteTo.Gdm.Settings
{
    internal abstract class SettingBase
    {
        private readonly string _Key;
        private readonly string _OldKey;
        private string _Text;
        private SettingBase _Parent;
        private object _Tag;

        public virtual string Key
        {
            get
            {
                return _Key;
            }
        }

        public virtual string OldKey
        {
            get
            {
                return _OldKey;
            }
        }

        public virtual string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }

        public virtual SettingBase Parent
        {
            get
            {
                return _Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public override string ToString()
        {
            return "Key: " + Key + ", Text: " + Text;
        }

        /// <summary>
        /// OldKey stays null, so the old key path falls back to the current one.
        /// </summary>
        protected SettingBase(string key)
            : this(key, (string)null)
        {
        }

        protected SettingBase(string key, string oldKey)
        {
            _Key = key;
            _OldKey = oldKey;
        }
    }
}
