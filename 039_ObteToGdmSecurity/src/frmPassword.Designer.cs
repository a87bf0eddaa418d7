using System.Windows.Forms;

namespace ObteTo.Gdm.Security
{
    partial class frmPassword
    {

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        internal Button btnCancel;
        internal Button btnOK;
        internal Panel pnlOld;
        internal Label lblOldPwd;
        internal TextBox txtOldPwd;
        internal Panel pnlNew;
        internal Label lblNewPwd;
        internal Label lblRetypePwd;
        internal TextBox txtNewPwd;
        internal TextBox txtRetypePwd;
        internal Label lblPwdInfo;
        internal ObteTo.Gdm.Controls.PasswordStrengthBar psbStrength;
        internal Label lblPwdStrength;
        internal CheckBox chkChangePwd;
        internal LinkLabel lnkPwdStrength;
        internal PictureBox pbPwd;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            pnlOld = new Panel();
            txtOldPwd = new TextBox();
            lblOldPwd = new Label();
            pnlNew = new Panel();
            chkChangePwd = new CheckBox();
            lnkPwdStrength = new LinkLabel();
            psbStrength = new ObteTo.Gdm.Controls.PasswordStrengthBar();
            lblPwdStrength = new Label();
            txtRetypePwd = new TextBox();
            txtNewPwd = new TextBox();
            lblRetypePwd = new Label();
            lblNewPwd = new Label();
            lblPwdInfo = new Label();
            pbPwd = new PictureBox();
            pnlOld.SuspendLayout();
            pnlNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbPwd).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(314, 130);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(228, 130);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 8;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // pnlOld
            // 
            pnlOld.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            pnlOld.Controls.Add(txtOldPwd);
            pnlOld.Controls.Add(lblOldPwd);
            pnlOld.Location = new System.Drawing.Point(4, 40);
            pnlOld.Name = "pnlOld";
            pnlOld.Size = new System.Drawing.Size(406, 30);
            pnlOld.TabIndex = 1;
            // 
            // txtOldPwd
            // 
            txtOldPwd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtOldPwd.Location = new System.Drawing.Point(114, 5);
            txtOldPwd.MaxLength = 50;
            txtOldPwd.Name = "txtOldPwd";
            txtOldPwd.Size = new System.Drawing.Size(280, 20);
            txtOldPwd.TabIndex = 1;
            txtOldPwd.UseSystemPasswordChar = true;
            txtOldPwd.TextChanged += new System.EventHandler(txtOldPwd_TextChanged);
            txtOldPwd.GotFocus += new System.EventHandler(txtNewPwd_GotFocus);
            // 
            // lblOldPwd
            // 
            lblOldPwd.AutoSize = true;
            lblOldPwd.Location = new System.Drawing.Point(1, 8);
            lblOldPwd.Name = "lblOldPwd";
            lblOldPwd.Size = new System.Drawing.Size(74, 13);
            lblOldPwd.TabIndex = 0;
            lblOldPwd.Text = "&Old password:";
            // 
            // pnlNew
            // 
            pnlNew.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            pnlNew.Controls.Add(chkChangePwd);
            pnlNew.Controls.Add(lnkPwdStrength);
            pnlNew.Controls.Add(psbStrength);
            pnlNew.Controls.Add(lblPwdStrength);
            pnlNew.Controls.Add(btnCancel);
            pnlNew.Controls.Add(btnOK);
            pnlNew.Controls.Add(txtRetypePwd);
            pnlNew.Controls.Add(txtNewPwd);
            pnlNew.Controls.Add(lblRetypePwd);
            pnlNew.Controls.Add(lblNewPwd);
            pnlNew.Location = new System.Drawing.Point(4, 72);
            pnlNew.Name = "pnlNew";
            pnlNew.Size = new System.Drawing.Size(406, 158);
            pnlNew.TabIndex = 2;
            // 
            // chkChangePwd
            // 
            chkChangePwd.AutoSize = true;
            chkChangePwd.Checked = true;
            chkChangePwd.CheckState = CheckState.Checked;
            chkChangePwd.Location = new System.Drawing.Point(114, 102);
            chkChangePwd.Name = "chkChangePwd";
            chkChangePwd.Size = new System.Drawing.Size(224, 17);
            chkChangePwd.TabIndex = 7;
            chkChangePwd.Text = "User must change password at next logon";
            chkChangePwd.UseVisualStyleBackColor = true;
            // 
            // lnkPwdStrength
            // 
            lnkPwdStrength.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lnkPwdStrength.AutoSize = true;
            lnkPwdStrength.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lnkPwdStrength.Location = new System.Drawing.Point(111, 52);
            lnkPwdStrength.Name = "lnkPwdStrength";
            lnkPwdStrength.Size = new System.Drawing.Size(176, 13);
            lnkPwdStrength.TabIndex = 4;
            lnkPwdStrength.TabStop = true;
            lnkPwdStrength.Text = "How does password strength work?";
            lnkPwdStrength.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lnkPwdStrength.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkPwdStrength_LinkClicked);
            // 
            // psbStrength
            // 
            psbStrength.ActiveTextColor = System.Drawing.SystemColors.WindowText;
            psbStrength.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            psbStrength.BackColor = System.Drawing.SystemColors.Control;
            psbStrength.CausesValidation = false;
            psbStrength.ForeColor = System.Drawing.SystemColors.GrayText;
            psbStrength.InactiveTextColor = System.Drawing.SystemColors.GrayText;
            psbStrength.Location = new System.Drawing.Point(114, 29);
            psbStrength.MediumBackColor = System.Drawing.Color.Gold;
            psbStrength.MinimumSize = new System.Drawing.Size(140, 20);
            psbStrength.Name = "psbStrength";
            psbStrength.Size = new System.Drawing.Size(280, 20);
            psbStrength.StrongBackColor = System.Drawing.Color.GreenYellow;
            psbStrength.TabIndex = 3;
            psbStrength.WeakBackColor = System.Drawing.Color.LightSalmon;
            // 
            // lblPwdStrength
            // 
            lblPwdStrength.AutoSize = true;
            lblPwdStrength.Location = new System.Drawing.Point(1, 32);
            lblPwdStrength.Name = "lblPwdStrength";
            lblPwdStrength.Size = new System.Drawing.Size(97, 13);
            lblPwdStrength.TabIndex = 2;
            lblPwdStrength.Text = "Password strength:";
            // 
            // txtRetypePwd
            // 
            txtRetypePwd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtRetypePwd.Location = new System.Drawing.Point(114, 76);
            txtRetypePwd.MaxLength = 50;
            txtRetypePwd.Name = "txtRetypePwd";
            txtRetypePwd.Size = new System.Drawing.Size(280, 20);
            txtRetypePwd.TabIndex = 6;
            txtRetypePwd.UseSystemPasswordChar = true;
            txtRetypePwd.TextChanged += new System.EventHandler(txtOldPwd_TextChanged);
            txtRetypePwd.GotFocus += new System.EventHandler(txtNewPwd_GotFocus);
            // 
            // txtNewPwd
            // 
            txtNewPwd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtNewPwd.Location = new System.Drawing.Point(114, 5);
            txtNewPwd.MaxLength = 50;
            txtNewPwd.Name = "txtNewPwd";
            txtNewPwd.Size = new System.Drawing.Size(280, 20);
            txtNewPwd.TabIndex = 1;
            txtNewPwd.UseSystemPasswordChar = true;
            txtNewPwd.TextChanged += new System.EventHandler(txtOldPwd_TextChanged);
            txtNewPwd.GotFocus += new System.EventHandler(txtNewPwd_GotFocus);
            // 
            // lblRetypePwd
            // 
            lblRetypePwd.AutoSize = true;
            lblRetypePwd.Location = new System.Drawing.Point(1, 79);
            lblRetypePwd.Name = "lblRetypePwd";
            lblRetypePwd.Size = new System.Drawing.Size(92, 13);
            lblRetypePwd.TabIndex = 5;
            lblRetypePwd.Text = "&Retype password:";
            // 
            // lblNewPwd
            // 
            lblNewPwd.AutoSize = true;
            lblNewPwd.Location = new System.Drawing.Point(1, 8);
            lblNewPwd.Name = "lblNewPwd";
            lblNewPwd.Size = new System.Drawing.Size(80, 13);
            lblNewPwd.TabIndex = 0;
            lblNewPwd.Text = "&New password:";
            // 
            // lblPwdInfo
            // 
            lblPwdInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblPwdInfo.Location = new System.Drawing.Point(118, 8);
            lblPwdInfo.Name = "lblPwdInfo";
            lblPwdInfo.Size = new System.Drawing.Size(292, 32);
            lblPwdInfo.TabIndex = 0;
            lblPwdInfo.Text = "info...";
            // 
            // pbPwd
            // 
            pbPwd.Location = new System.Drawing.Point(8, 8);
            pbPwd.Name = "pbPwd";
            pbPwd.Size = new System.Drawing.Size(32, 32);
            pbPwd.TabIndex = 22;
            pbPwd.TabStop = false;
            // 
            // frmPassword
            // 
            AcceptButton = btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(414, 232);
            this.Controls.Add(lblPwdInfo);
            this.Controls.Add(pbPwd);
            this.Controls.Add(pnlNew);
            this.Controls.Add(pnlOld);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "frmPassword";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Password";
            FormClosed += frmPassword_FormClosed;
            Load += frmPassword_Load;
            this.HelpRequested += new HelpEventHandler(frmPassword_HelpRequested);
            pnlOld.ResumeLayout(false);
            pnlOld.PerformLayout();
            pnlNew.ResumeLayout(false);
            pnlNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbPwd).EndInit();
            this.ResumeLayout(false);
        }
    }
}
