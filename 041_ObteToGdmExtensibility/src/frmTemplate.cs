using System;
using System.Windows.Forms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Asks for the name to save chart settings under. OK hands the name to the callback as a
    /// Selected action (WParam = the name); a callback that sets Cancel keeps the dialog open, so
    /// another name can be given.
    /// </summary>
    internal class frmTemplate : Form
    {
        private readonly DialogActionEventHandler _Callback;
        private readonly TextBox _Name;
        private readonly Button _OK;

        public frmTemplate(DialogActionEventHandler callback)
        {
            _Callback = callback;

            var label = new Label { Text = "Template name:", Left = 12, Top = 14, AutoSize = true };
            _Name = new TextBox { Left = 12, Top = 34, Width = 300 };
            _OK = new Button { Text = "OK", Left = 156, Top = 68, Width = 75, Enabled = false };
            var cancel = new Button { Text = "Cancel", Left = 237, Top = 68, Width = 75, DialogResult = DialogResult.Cancel };

            SuspendLayout();
            Text = "Save Template";
            ClientSize = new System.Drawing.Size(324, 104);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { label, _Name, _OK, cancel });
            AcceptButton = _OK;
            CancelButton = cancel;
            ResumeLayout(false);

            _Name.TextChanged += (s, e) => _OK.Enabled = _Name.Text.Trim().Length > 0;
            _OK.Click += OK_Click;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            string name = _Name.Text.Trim();
            if (name.Length == 0) return;

            var args = new DialogActionEventArgs(DialogAction.Selected, name);
            _Callback?.Invoke(this, args);
            if (args.Cancel) return;

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
