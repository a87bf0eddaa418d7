namespace ObteTo.Gdm.Ide
{
    partial class frmNewSearch
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.PictureBox imgSearch;
        internal System.Windows.Forms.Label lblDetails;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.ComboBox cmbSearchFor;
        internal System.Windows.Forms.ComboBox cmbSearchBy;
        internal System.Windows.Forms.ComboBox cmbSearchMode;
        internal System.Windows.Forms.ComboBox cmbScreen;
        internal System.Windows.Forms.CheckBox chkExternal;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.CheckBox chkOwned;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbScreen = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.chkOwned = new System.Windows.Forms.CheckBox();
            this.cmbSearchMode = new System.Windows.Forms.ComboBox();
            this.cmbSearchBy = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.imgSearch = new System.Windows.Forms.PictureBox();
            this.chkExternal = new System.Windows.Forms.CheckBox();
            this.cmbSearchFor = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(336, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(250, 239);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GroupBox1.Controls.Add(this.cmbScreen);
            this.GroupBox1.Controls.Add(this.Label5);
            this.GroupBox1.Controls.Add(this.chkOwned);
            this.GroupBox1.Controls.Add(this.cmbSearchMode);
            this.GroupBox1.Controls.Add(this.cmbSearchBy);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.lblDetails);
            this.GroupBox1.Controls.Add(this.imgSearch);
            this.GroupBox1.Controls.Add(this.chkExternal);
            this.GroupBox1.Controls.Add(this.cmbSearchFor);
            this.GroupBox1.Controls.Add(this.txtName);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Location = new System.Drawing.Point(8, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(408, 225);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Details";
            // 
            // cmbScreen
            // 
            this.cmbScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScreen.FormattingEnabled = true;
            this.cmbScreen.IntegralHeight = false;
            this.cmbScreen.Location = new System.Drawing.Point(97, 173);
            this.cmbScreen.Name = "cmbScreen";
            this.cmbScreen.Size = new System.Drawing.Size(294, 21);
            this.cmbScreen.TabIndex = 10;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(12, 176);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(44, 13);
            this.Label5.TabIndex = 9;
            this.Label5.Text = "&Screen:";
            // 
            // chkOwned
            // 
            this.chkOwned.AutoSize = true;
            this.chkOwned.Enabled = false;
            this.chkOwned.Location = new System.Drawing.Point(218, 200);
            this.chkOwned.Name = "chkOwned";
            this.chkOwned.Size = new System.Drawing.Size(99, 17);
            this.chkOwned.TabIndex = 12;
            this.chkOwned.Text = "Owned window";
            this.chkOwned.UseVisualStyleBackColor = true;
            // 
            // cmbSearchMode
            // 
            this.cmbSearchMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbSearchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchMode.FormattingEnabled = true;
            this.cmbSearchMode.IntegralHeight = false;
            this.cmbSearchMode.Location = new System.Drawing.Point(97, 138);
            this.cmbSearchMode.Name = "cmbSearchMode";
            this.cmbSearchMode.Size = new System.Drawing.Size(294, 21);
            this.cmbSearchMode.TabIndex = 8;
            // 
            // cmbSearchBy
            // 
            this.cmbSearchBy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbSearchBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchBy.FormattingEnabled = true;
            this.cmbSearchBy.IntegralHeight = false;
            this.cmbSearchBy.Location = new System.Drawing.Point(97, 111);
            this.cmbSearchBy.Name = "cmbSearchBy";
            this.cmbSearchBy.Size = new System.Drawing.Size(294, 21);
            this.cmbSearchBy.TabIndex = 6;
            this.cmbSearchBy.SelectedIndexChanged += new System.EventHandler(this.cmbSearchFor_SelectedIndexChanged);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(12, 141);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(73, 13);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Search &mode:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(12, 114);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(58, 13);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Search &by:";
            // 
            // lblDetails
            // 
            this.lblDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblDetails.Location = new System.Drawing.Point(94, 16);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(297, 32);
            this.lblDetails.TabIndex = 0;
            this.lblDetails.Text = "info...";
            // 
            // imgSearch
            // 
            this.imgSearch.Location = new System.Drawing.Point(10, 18);
            this.imgSearch.Name = "imgSearch";
            this.imgSearch.Size = new System.Drawing.Size(32, 32);
            this.imgSearch.TabIndex = 13;
            this.imgSearch.TabStop = false;
            // 
            // chkExternal
            // 
            this.chkExternal.AutoSize = true;
            this.chkExternal.Location = new System.Drawing.Point(97, 200);
            this.chkExternal.Name = "chkExternal";
            this.chkExternal.Size = new System.Drawing.Size(103, 17);
            this.chkExternal.TabIndex = 11;
            this.chkExternal.Text = "External window";
            this.chkExternal.UseVisualStyleBackColor = true;
            this.chkExternal.Click += new System.EventHandler(this.chkExternal_Click);
            // 
            // cmbSearchFor
            // 
            this.cmbSearchFor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbSearchFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchFor.FormattingEnabled = true;
            this.cmbSearchFor.IntegralHeight = false;
            this.cmbSearchFor.Location = new System.Drawing.Point(97, 84);
            this.cmbSearchFor.Name = "cmbSearchFor";
            this.cmbSearchFor.Size = new System.Drawing.Size(294, 21);
            this.cmbSearchFor.TabIndex = 4;
            this.cmbSearchFor.SelectedIndexChanged += new System.EventHandler(this.cmbSearchFor_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtName.Location = new System.Drawing.Point(97, 58);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(294, 20);
            this.txtName.TabIndex = 2;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 61);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(38, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "&Name:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 87);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(59, 13);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Search &for:";
            // 
            // frmNewSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 272);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Search";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNewSearch_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNewSearch_FormClosed);
            this.Load += new System.EventHandler(this.frmNewSearch_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmNewSearch_HelpRequested);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearch)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
