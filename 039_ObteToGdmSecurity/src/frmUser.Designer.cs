using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Security
{
    internal partial class frmUser : Form
    {
        private void InitializeComponent()
        {
            gbLogin = new GroupBox();
            chkDisableAudit = new CheckBox();
            btnPwd = new Button();
            cmbLoginType = new ComboBox();
            txtLoginName = new TextBox();
            lblLoginType = new Label();
            Label2 = new Label();
            Label7 = new Label();
            pbLogin = new PictureBox();
            gbUser = new GroupBox();
            cmbCompany = new ComboBox();
            Label15 = new Label();
            txtMobile = new TextBox();
            txtPhone = new TextBox();
            Label14 = new Label();
            txtManager = new TextBox();
            txtJob = new TextBox();
            Label13 = new Label();
            Label12 = new Label();
            txtEmail = new TextBox();
            txtDepartment = new TextBox();
            txtLastName = new TextBox();
            txtFirstName = new TextBox();
            Label9 = new Label();
            Label8 = new Label();
            lblCompany = new Label();
            Label5 = new Label();
            Label4 = new Label();
            Label1 = new Label();
            pbUser = new PictureBox();
            btnCancel = new Button();
            btnOK = new Button();
            gbLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbLogin).BeginInit();
            gbUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbUser).BeginInit();
            SuspendLayout();
            // 
            // gbLogin
            // 
            gbLogin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbLogin.Controls.Add(chkDisableAudit);
            gbLogin.Controls.Add(btnPwd);
            gbLogin.Controls.Add(cmbLoginType);
            gbLogin.Controls.Add(txtLoginName);
            gbLogin.Controls.Add(lblLoginType);
            gbLogin.Controls.Add(Label2);
            gbLogin.Controls.Add(Label7);
            gbLogin.Controls.Add(pbLogin);
            gbLogin.Location = new Point(8, 8);
            gbLogin.Name = "gbLogin";
            gbLogin.Size = new Size(413, 138);
            gbLogin.TabIndex = 0;
            gbLogin.TabStop = false;
            gbLogin.Text = "Login details";
            // 
            // chkDisableAudit
            // 
            chkDisableAudit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkDisableAudit.AutoSize = true;
            chkDisableAudit.Location = new Point(120, 104);
            chkDisableAudit.Name = "chkDisableAudit";
            chkDisableAudit.Size = new Size(101, 17);
            chkDisableAudit.TabIndex = 5;
            chkDisableAudit.Text = "Disable auditing";
            chkDisableAudit.UseVisualStyleBackColor = true;
            chkDisableAudit.CheckedChanged += txtLoginName_TextChanged;
            // 
            // btnPwd
            // 
            btnPwd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPwd.Enabled = false;
            btnPwd.Location = new Point(266, 104);
            btnPwd.Name = "btnPwd";
            btnPwd.Size = new Size(130, 24);
            btnPwd.TabIndex = 6;
            btnPwd.Text = "Set &Password...";
            btnPwd.UseVisualStyleBackColor = true;
            btnPwd.Click += btnPwd_Click;
            // 
            // cmbLoginType
            // 
            cmbLoginType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbLoginType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLoginType.FormattingEnabled = true;
            cmbLoginType.IntegralHeight = false;
            cmbLoginType.Location = new Point(120, 51);
            cmbLoginType.Name = "cmbLoginType";
            cmbLoginType.Size = new Size(276, 21);
            cmbLoginType.TabIndex = 2;
            cmbLoginType.SelectedIndexChanged += cmbLoginType_SelectedIndexChanged;
            cmbLoginType.TextChanged += txtLoginName_TextChanged;
            // 
            // txtLoginName
            // 
            txtLoginName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLoginName.Location = new Point(120, 77);
            txtLoginName.MaxLength = 50;
            txtLoginName.Name = "txtLoginName";
            txtLoginName.Size = new Size(276, 20);
            txtLoginName.TabIndex = 4;
            txtLoginName.TextChanged += txtLoginName_TextChanged;
            // 
            // lblLoginType
            // 
            lblLoginType.AutoSize = true;
            lblLoginType.Location = new Point(9, 54);
            lblLoginType.Name = "lblLoginType";
            lblLoginType.Size = new Size(59, 13);
            lblLoginType.TabIndex = 1;
            lblLoginType.Text = "Login &type:";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new Point(9, 80);
            Label2.Name = "Label2";
            Label2.Size = new Size(65, 13);
            Label2.TabIndex = 3;
            Label2.Text = "Login &name:";
            // 
            // Label7
            // 
            Label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label7.Location = new Point(117, 16);
            Label7.Name = "Label7";
            Label7.Size = new Size(279, 32);
            Label7.TabIndex = 0;
            Label7.Text = "login info...";
            // 
            // pbLogin
            // 
            pbLogin.Location = new Point(12, 16);
            pbLogin.Name = "pbLogin";
            pbLogin.Size = new Size(32, 32);
            pbLogin.TabIndex = 20;
            pbLogin.TabStop = false;
            // 
            // gbUser
            // 
            gbUser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbUser.Controls.Add(cmbCompany);
            gbUser.Controls.Add(Label15);
            gbUser.Controls.Add(txtMobile);
            gbUser.Controls.Add(txtPhone);
            gbUser.Controls.Add(Label14);
            gbUser.Controls.Add(txtManager);
            gbUser.Controls.Add(txtJob);
            gbUser.Controls.Add(Label13);
            gbUser.Controls.Add(Label12);
            gbUser.Controls.Add(txtEmail);
            gbUser.Controls.Add(txtDepartment);
            gbUser.Controls.Add(txtLastName);
            gbUser.Controls.Add(txtFirstName);
            gbUser.Controls.Add(Label9);
            gbUser.Controls.Add(Label8);
            gbUser.Controls.Add(lblCompany);
            gbUser.Controls.Add(Label5);
            gbUser.Controls.Add(Label4);
            gbUser.Controls.Add(Label1);
            gbUser.Controls.Add(pbUser);
            gbUser.Location = new Point(8, 152);
            gbUser.Name = "gbUser";
            gbUser.Size = new Size(413, 282);
            gbUser.TabIndex = 1;
            gbUser.TabStop = false;
            gbUser.Text = "User details";
            // 
            // cmbCompany
            // 
            cmbCompany.FormattingEnabled = true;
            cmbCompany.Location = new Point(120, 111);
            cmbCompany.Name = "cmbCompany";
            cmbCompany.Size = new Size(276, 21);
            cmbCompany.TabIndex = 6;
            cmbCompany.SelectedIndexChanged += txtLoginName_TextChanged;
            cmbCompany.TextChanged += txtLoginName_TextChanged;
            // 
            // Label15
            // 
            Label15.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label15.AutoSize = true;
            Label15.Location = new Point(236, 226);
            Label15.Name = "Label15";
            Label15.Size = new Size(41, 13);
            Label15.TabIndex = 15;
            Label15.Text = "Mo&bile:";
            // 
            // txtMobile
            // 
            txtMobile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtMobile.Location = new Point(286, 223);
            txtMobile.MaxLength = 50;
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new Size(110, 20);
            txtMobile.TabIndex = 16;
            txtMobile.TextChanged += txtLoginName_TextChanged;
            // 
            // txtPhone
            // 
            txtPhone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtPhone.Location = new Point(120, 223);
            txtPhone.MaxLength = 50;
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new Size(110, 20);
            txtPhone.TabIndex = 14;
            txtPhone.TextChanged += txtLoginName_TextChanged;
            // 
            // Label14
            // 
            Label14.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label14.AutoSize = true;
            Label14.Location = new Point(9, 226);
            Label14.Name = "Label14";
            Label14.Size = new Size(96, 13);
            Label14.TabIndex = 13;
            Label14.Text = "&Telephone (direct):";
            // 
            // txtManager
            // 
            txtManager.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtManager.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtManager.Location = new Point(120, 189);
            txtManager.MaxLength = 100;
            txtManager.Name = "txtManager";
            txtManager.Size = new Size(276, 20);
            txtManager.TabIndex = 12;
            txtManager.TextChanged += txtLoginName_TextChanged;
            // 
            // txtJob
            // 
            txtJob.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtJob.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtJob.Location = new Point(120, 163);
            txtJob.MaxLength = 100;
            txtJob.Name = "txtJob";
            txtJob.Size = new Size(276, 20);
            txtJob.TabIndex = 10;
            txtJob.TextChanged += txtLoginName_TextChanged;
            // 
            // Label13
            // 
            Label13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label13.AutoSize = true;
            Label13.Location = new Point(9, 192);
            Label13.Name = "Label13";
            Label13.Size = new Size(81, 13);
            Label13.TabIndex = 11;
            Label13.Text = "&Manager name:";
            // 
            // Label12
            // 
            Label12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label12.AutoSize = true;
            Label12.Location = new Point(9, 166);
            Label12.Name = "Label12";
            Label12.Size = new Size(68, 13);
            Label12.TabIndex = 9;
            Label12.Text = "&Job function:";
            // 
            // txtEmail
            // 
            txtEmail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtEmail.Location = new Point(120, 249);
            txtEmail.MaxLength = 50;
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(276, 20);
            txtEmail.TabIndex = 18;
            txtEmail.TextChanged += txtLoginName_TextChanged;
            // 
            // txtDepartment
            // 
            txtDepartment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtDepartment.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtDepartment.Location = new Point(120, 137);
            txtDepartment.MaxLength = 50;
            txtDepartment.Name = "txtDepartment";
            txtDepartment.Size = new Size(276, 20);
            txtDepartment.TabIndex = 8;
            txtDepartment.TextChanged += txtLoginName_TextChanged;
            // 
            // txtLastName
            // 
            txtLastName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLastName.Location = new Point(120, 77);
            txtLastName.MaxLength = 30;
            txtLastName.Name = "txtLastName";
            txtLastName.Size = new Size(276, 20);
            txtLastName.TabIndex = 4;
            txtLastName.TextChanged += txtLoginName_TextChanged;
            // 
            // txtFirstName
            // 
            txtFirstName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFirstName.Location = new Point(120, 51);
            txtFirstName.MaxLength = 30;
            txtFirstName.Name = "txtFirstName";
            txtFirstName.Size = new Size(276, 20);
            txtFirstName.TabIndex = 2;
            txtFirstName.TextChanged += txtLoginName_TextChanged;
            // 
            // Label9
            // 
            Label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label9.AutoSize = true;
            Label9.Location = new Point(9, 252);
            Label9.Name = "Label9";
            Label9.Size = new Size(35, 13);
            Label9.TabIndex = 17;
            Label9.Text = "&Email:";
            // 
            // Label8
            // 
            Label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label8.AutoSize = true;
            Label8.Location = new Point(9, 140);
            Label8.Name = "Label8";
            Label8.Size = new Size(65, 13);
            Label8.TabIndex = 7;
            Label8.Text = "&Department:";
            // 
            // lblCompany
            // 
            lblCompany.AutoSize = true;
            lblCompany.Location = new Point(9, 114);
            lblCompany.Name = "lblCompany";
            lblCompany.Size = new Size(54, 13);
            lblCompany.TabIndex = 5;
            lblCompany.Text = "&Company:";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new Point(9, 80);
            Label5.Name = "Label5";
            Label5.Size = new Size(59, 13);
            Label5.TabIndex = 3;
            Label5.Text = "&Last name:";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new Point(9, 54);
            Label4.Name = "Label4";
            Label4.Size = new Size(58, 13);
            Label4.TabIndex = 1;
            Label4.Text = "&First name:";
            // 
            // Label1
            // 
            Label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label1.Location = new Point(117, 16);
            Label1.Name = "Label1";
            Label1.Size = new Size(279, 32);
            Label1.TabIndex = 0;
            Label1.Text = "user info...";
            // 
            // pbUser
            // 
            pbUser.Location = new Point(12, 16);
            pbUser.Name = "pbUser";
            pbUser.Size = new Size(32, 32);
            pbUser.TabIndex = 20;
            pbUser.TabStop = false;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(341, 440);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(255, 440);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // frmUser
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(430, 471);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(gbUser);
            Controls.Add(gbLogin);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmUser";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User";
            FormClosed += frmUser_FormClosed;
            Load += frmUser_Load;
            HelpRequested += frmUser_HelpRequested;
            gbLogin.ResumeLayout(false);
            gbLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbLogin).EndInit();
            gbUser.ResumeLayout(false);
            gbUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbUser).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        internal GroupBox gbLogin;
        internal GroupBox gbUser;
        internal PictureBox pbLogin;
        internal PictureBox pbUser;
        internal Label Label1;
        internal Label Label2;
        internal Label lblLoginType;
        internal Label Label4;
        internal Label Label5;
        internal Label lblCompany;
        internal Label Label7;
        internal Label Label8;
        internal Label Label9;
        internal Label Label14;
        internal Label Label13;
        internal Label Label12;
        internal Label Label15;
        internal TextBox txtLoginName;
        internal ComboBox cmbLoginType;
        internal CheckBox chkDisableAudit;
        internal Button btnPwd;
        internal TextBox txtFirstName;
        internal TextBox txtLastName;
        internal TextBox txtDepartment;
        internal TextBox txtJob;
        internal TextBox txtManager;
        internal TextBox txtPhone;
        internal TextBox txtMobile;
        internal TextBox txtEmail;
        internal Button btnOK;
        internal Button btnCancel;
        private ComboBox cmbCompany;
    }
}
