using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmSaveToStore
    {

        private System.ComponentModel.IContainer components;
        internal Label lblInfo;
        internal GroupBox GroupBox1;
        internal TextBox txtName;
        internal PictureBox imgSave;
        internal Label Label1;
        internal Button btnCancel;
        internal Button btnOK;
        internal Label Label7;
        internal TextBox txtDescription;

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

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.GroupBox1 = new GroupBox();
            this.Label7 = new Label();
            this.txtDescription = new TextBox();
            this.txtName = new TextBox();
            this.imgSave = new PictureBox();
            this.Label1 = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.imgSave).BeginInit();
            this.SuspendLayout();
            //
            // lblInfo
            //
            this.lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInfo.Location = new Point(84, 18);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(273, 32);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info...";
            //
            // GroupBox1
            //
            this.GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBox1.Controls.Add(this.Label7);
            this.GroupBox1.Controls.Add(this.txtDescription);
            this.GroupBox1.Controls.Add(this.lblInfo);
            this.GroupBox1.Controls.Add(this.txtName);
            this.GroupBox1.Controls.Add(this.imgSave);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new Point(8, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(376, 146);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Details";
            //
            // Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.Location = new Point(8, 90);
            this.Label7.Name = "Label7";
            this.Label7.Size = new Size(63, 13);
            this.Label7.TabIndex = 3;
            this.Label7.Text = "&Description:";
            //
            // txtDescription
            //
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.Location = new Point(87, 87);
            this.txtDescription.MaxLength = 250;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(270, 45);
            this.txtDescription.TabIndex = 4;
            //
            // txtName
            //
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(87, 61);
            this.txtName.MaxLength = 75;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(270, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            //
            // imgSave
            //
            this.imgSave.BackgroundImageLayout = ImageLayout.None;
            this.imgSave.Location = new Point(10, 18);
            this.imgSave.Name = "imgSave";
            this.imgSave.Size = new Size(34, 34);
            this.imgSave.TabIndex = 12;
            this.imgSave.TabStop = false;
            //
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(8, 64);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(38, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "&Name:";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(304, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(218, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // frmSaveToStore
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(394, 192);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveToStore";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save";
            this.FormClosed += new FormClosedEventHandler(this.frmSaveToStore_FormClosed);
            this.Load += new EventHandler(this.frmSaveToStore_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.imgSave).EndInit();
            this.ResumeLayout(false);
        }

    }
}
