/*
 * Holds the state behind IDE dialogs: the title, description, icon, image and banner for the next
 * dialog, a pending callback, the last DialogResult and an abort flag, plus an Extensions list
 * that is created on first use. Callers set the info properties, show a dialog, then read
 * DialogResult or Canceled. Assigning DialogResult clears the info, so the next dialog starts
 * blank. Reset runs from the constructor and returns each of these fields to its starting value,
 * with the result set to Cancel.
 */
#region using

using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using IdeHandlerExt = ObteTo.Gcb.Extensibility.IdeHandlerExt;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;

#endregion

namespace ObteTo.Gcb.Ide
{
    internal class IdeManager : IdeHandlerExt, IDialogs
    {
        // Cached properties to include a method to clear them...
        private string _Title;
        private string _Description;
        private Icon _Icon;
        private Image _Image;
        private Image _Banner;

        // Supporting IDialogs...
        private DialogActionEventHandler _Callback;
        private DialogResult _DlgResult;
        private bool _Abort;

        private Extensions _Extensions;

        public bool HasExtensions
        {
            // Reading this getter creates the Extensions list if it does not exist yet.
            get { return Extensions.Count > 0; }
        }

        public Extensions Extensions
        {
            get { return _Extensions ?? (_Extensions = new Extensions()); }
        }

        // Supporting dialogs...
        public void Reset()
        {
            _Abort = false;
            _Callback = null;
            _DlgResult = DialogResult.Cancel;
            ResetInfo();
        }

        public void ShowAppAbout(IWin32Window owner = null)
        {
            WaitCursor.Show();
            using (var frmAbout = new frmAbout())
            {
                // Setting DialogResult here also clears Title, Description and the images. When no
                // owner is given, the main IDE form owns the dialog.
                DialogResult = frmAbout.ShowDialog(owner ?? MyApp.IdeMain);
            }
        }

        public void ShowWindows()
        {
            MyApp.IdeWindows.ShowWindows(null);
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Icon Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public Image Banner
        {
            get { return _Banner; }
            set { _Banner = value; }
        }

        DialogResult IDialogs.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        public DialogResult DialogResult
        {
            get { return _DlgResult; }
            // Only this assembly can set the result, and the explicit IDialogs setter also goes
            // through this setter.
            protected internal set
            {
                _DlgResult = value;
                ResetInfo();
            }
        }

        public DialogActionEventHandler Callback
        {
            get { return _Callback; }
            set { _Callback = value; }
        }

        public bool HasCallback
        {
            get { return _Callback != null; }
        }

        /// <summary>
        /// Hands over the callback and clears it, so a second call returns null and the same
        /// callback is not returned twice.
        /// </summary>
        public DialogActionEventHandler AcquireCallback()
        {
            var myCallbacks = _Callback;
            _Callback = null;
            return myCallbacks;
        }

        public bool Canceled
        {
            // Any result other than OK counts as canceled, so the Cancel value set by Reset also
            // reads as canceled.
            get { return !(DialogResult == DialogResult.OK); }
        }

        public void Abort()
        {
            _Abort = true;
            // Processes pending window messages before returning, with the flag already set.
            Application.DoEvents();
        }

        public bool Aborted
        {
            get { return _Abort; }
        }

        void IDialogs.ResetInfo()
        {
            ResetInfo();
        }

        protected internal void ResetInfo()
        {
            _Title = string.Empty;
            _Description = string.Empty;
            _Icon = null;
            _Image = null;
            _Banner = null;
        }

        public IdeManager() : base(IdeComMsg.None)
        {
            // Reset ALL cached entries and flags
            Reset();
        }
    }
}
