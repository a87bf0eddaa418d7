using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Base of the managers that open dialogs (editors, the Run tool, the Gcb manager): the
    /// caption information a dialog shows, the result of the last dialog, and an optional
    /// callback a modeless dialog reports its actions to.
    /// </summary>
    public class DialogsBase : IDialogs
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }

        public Image Image { get; set; }

        public Image Banner { get; set; }

        public DialogResult DialogResult { get; set; }

        public DialogActionEventHandler Callback { get; set; }

        public bool HasCallback => Callback != null;

        /// <summary>Hands the callback to the dialog being opened and clears it here, so it serves one dialog.</summary>
        public DialogActionEventHandler AcquireCallback()
        {
            DialogActionEventHandler callback = Callback;
            Callback = null;
            return callback;
        }

        public bool Canceled => DialogResult == DialogResult.Cancel;

        public void Abort()
        {
            Aborted = true;
        }

        public bool Aborted { get; private set; }

        /// <summary>Clears the caption information only.</summary>
        public void ResetInfo()
        {
            Title = null;
            Description = null;
            Icon = null;
            Image = null;
            Banner = null;
        }

        /// <summary>Clears the caption information, the result, the callback and the abort flag.</summary>
        public void Reset()
        {
            ResetInfo();
            DialogResult = DialogResult.None;
            Callback = null;
            Aborted = false;
        }
    }
}
