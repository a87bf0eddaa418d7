using System.Drawing;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// Carries one setting item's key, value, old value, label, image, page and help id through the
    /// settings events.
    /// </summary>
    public class SettingEventArgs : HandleableEventArgs
    {
        private Image _Image;
        private string _Key;
        private string _Text;
        private object _Value;
        private object _OldValue;
        private OptionPage _Page;
        private int _HelpId;

        /// <summary>
        /// Item label text.
        /// </summary>
        public string Text { get { return _Text; } set { _Text = value; } }

        /// <summary>
        /// Item image.
        /// </summary>
        public Image Image { get { return _Image; } set { _Image = value; } }

        /// <summary>
        /// Catogory page to relate this setting item.
        /// </summary>
        public OptionPage Page { get { return _Page; } set { _Page = value; } }

        /// <summary>
        /// Setting item value.
        /// </summary>
        public object Value { get { return _Value; } set { _Value = value; } }

        /// <summary>
        /// Setting item old value.
        /// </summary>
        public object OldValue
        {
            get { return _OldValue; }
            // Only this assembly may set the old value, so event handlers see it read-only.
            internal set { _OldValue = value; }
        }

        /// <summary>
        /// Setting item help id.
        /// </summary>
        public int HelpId { get { return _HelpId; } }

        /// <summary>
        /// Return original value for comparisons
        /// </summary>
        /// <remarks>Keys from nodes/properties</remarks>
        public string Key { get { return _Key; } }
        internal void SetKey(string key) { _Key = key; }
        internal void SetHelpId(int helpId) { _HelpId = helpId; }

        /// <summary>
        /// Used inside the assembly, which then fills Key and HelpId through SetKey and SetHelpId.
        /// </summary>
        protected internal SettingEventArgs() { }
        public SettingEventArgs(string key, object value)
            : base()
        {
            _Key = key;
            _Value = value;
        }
        /// <summary>
        /// Chains to the (string, int) constructor with a help id of 0, so Value stays null.
        /// </summary>
        public SettingEventArgs(string key) : this(key, 0) { }
        /// <summary>
        /// Sets the key and help id only; Value is not set and stays null.
        /// </summary>
        public SettingEventArgs(string key, int helpId)
        {
            _Key = key;
            _HelpId = helpId;
        }

    }
}
