/*
 * Event data for option page dialog actions, carrying a page key with the action and two untyped
 * parameters; every constructor chains to the four-argument one, which hands the action and
 * parameters to the base class.
 */
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Settings
{
    public class OptionPageEventArgs : DialogActionEventArgs
    {
        public string Key { get { return _Key; } }

        private readonly string _Key;

        /// <summary>
        /// With only a key given, the action defaults to SelChanging and both parameters to null.
        /// </summary>
        public OptionPageEventArgs(string key)
            : this(key, DialogAction.SelChanging, null, null)
        {
        }

        public OptionPageEventArgs(string key, DialogAction action)
            : this(key, action, null, null)
        {
        }
        /// <summary>
        /// Overloads without a key store an empty string as the key rather than null.
        /// </summary>
        public OptionPageEventArgs(DialogAction action)
            : this(string.Empty, action, null, null)
        {
        }
        public OptionPageEventArgs(string key, DialogAction action, object wParam)
            : this(key, action, wParam, null)
        {
        }
        public OptionPageEventArgs(DialogAction action, object wParam, object lParam)
            : this(string.Empty, action, wParam, lParam)
        {
        }
        public OptionPageEventArgs(string key, DialogAction action, object wParam, object lParam)
            : base(action, wParam, lParam)
        {
            _Key = key;
        }
    }
}
