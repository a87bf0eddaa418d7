/*
 * The agreement is loaded as RTF when it starts with an RTF header after leading whitespace, else
 * as plain text. Read-only mode hides Accept and turns Decline into Close. The theme is applied at
 * load.
 */
namespace ObteTo.Gdm.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using ObteTo.Gdm.Settings;

    /// <summary>
    /// Shows the server's licence agreement (rich or plain text). Read only it has a Close button;
    /// otherwise the user accepts it (OK) or declines it (Cancel).
    /// </summary>
    internal class frmAgreement : Form
    {
        internal RichTextBox txtAgreement;
        internal Button btnOK;
        internal Button btnCancel;

        private void frmAgreement_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            ResumeLayout();
        }

        private void InitializeComponent()
        {
            txtAgreement = new RichTextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            txtAgreement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtAgreement.BackColor = SystemColors.Window;
            txtAgreement.Location = new Point(8, 8);
            txtAgreement.Name = "txtAgreement";
            txtAgreement.ReadOnly = true;
            txtAgreement.Size = new Size(544, 360);
            txtAgreement.TabIndex = 0;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(396, 376);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "I &Accept";
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(477, 376);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Decline";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(560, 407);
            Controls.Add(txtAgreement);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 300);
            Name = "frmAgreement";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "License Agreement";
            Load += frmAgreement_Load;
            ResumeLayout(false);
        }

        public frmAgreement(string agreement, bool readOnly)
        {
            InitializeComponent();
            // A null agreement fails the RTF test and is set as Text.
            if (agreement != null && agreement.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
                txtAgreement.Rtf = agreement;
            else
                txtAgreement.Text = agreement;
            if (readOnly)
            {
                // Only shown: one Close button that gives OK.
                btnOK.Visible = false;
                btnCancel.Text = "&Close";
                // Close returns OK, so read-only viewing never reads as a decline.
                btnCancel.DialogResult = DialogResult.OK;
                AcceptButton = btnCancel;
            }
        }
    }
}
