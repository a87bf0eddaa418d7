/*
 * Base control for one settings page. It stores the key it is hosted under, keeps an
 * unsaved-changes flag, and hands list filling and page actions to SettingsManager, tagging each
 * action with the page key. Derived pages override the empty virtual hooks, and Reset, Apply and
 * Commit set or clear the flag.
 */
using System;

using System.Windows.Forms;

namespace ObteTo.Gdm.Settings
{
    public partial class OptionPage : UserControl
    {
        #region protected method
        protected void PopulateTo(System.Windows.Forms.ComboBox comboBox, string key)
        {
            SettingsManager.PopulateTo(comboBox, key);
        }
        protected void PopulateTo(System.Windows.Forms.ListBox listBox, string key)
        {
            SettingsManager.PopulateTo(listBox, key);
        }
        [CLSCompliant(false)]
        protected void PopulateTo(XtremePropertyGrid.PropertyGridItem propertyGridItem, string key)
        {
            SettingsManager.PopulateTo(propertyGridItem, key);
        }
        #endregion

        #region Property
        /// <summary>
        /// Null until SetHostInfo runs, so any action raised before then carries a null key.
        /// </summary>
        private string _Key;
        public string Key
        {
            get { return this._Key; }
        }

        private bool _Changed = false;
        protected internal virtual bool Changed
        {
            get { return _Changed; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Sets the dirty flag and raises an Enable dialog action through SettingsManager, with
        /// this page as the sender.
        /// </summary>
        protected internal void SetChanged()
        {
            _Changed = true;
            SettingsManager.RaiseAction(this, new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Enable));
        }
        protected void ExecAction(Ixbetia.WinACL.DialogAction action)
        {
            this.ExecAction(new OptionPageEventArgs(this.Key, action));
        }
        protected void ExecAction(Ixbetia.WinACL.DialogAction action, object wParam)
        {
            this.ExecAction(new OptionPageEventArgs(this.Key, action, wParam, null));
        }
        protected void ExecAction(OptionPageEventArgs e)
        {
            SettingsManager.RaiseOnPageAction(this, e);
        }
        protected void ExecAction(Ixbetia.WinACL.DialogAction action, object wParam, ref object lParam)
        {
            // After the action is raised, LParam is copied back so a handler can return a value to
            // the caller, while wParam only goes in.
            OptionPageEventArgs e = new OptionPageEventArgs(this.Key, action, wParam, lParam);
            this.ExecAction(e);
            lParam = e.LParam;
        }
        #endregion

        #region Protected Behavior Method
        protected internal virtual void OnShown()
        {
        }
        protected internal virtual void OnDialogAction(Ixbetia.WinACL.DialogActionEventArgs e)
        {
        }
        /// <summary>
        /// Reset marks the page as changed, while Apply and Commit clear the flag. An override that
        /// skips the base call leaves Changed as it was.
        /// </summary>
        protected internal virtual void Reset()
        {
            _Changed = true;
        }
        protected internal virtual void Commit()
        {
            _Changed = false;
        }
        protected internal virtual void Apply()
        {
            _Changed = false;
        }
        protected internal virtual void Uninitialize() { }
        protected internal virtual void Initialize() { }
        #endregion

        #region Internal Method
        internal void SetHostInfo(string key)
        {
            this._Key = key;
        }
        #endregion

        #region Constructor
        public OptionPage()
        {
            InitializeComponent();
        }
        #endregion
    }
}
