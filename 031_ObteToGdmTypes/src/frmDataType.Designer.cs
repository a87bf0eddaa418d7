using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Types
{
    internal partial class frmDataType : Form
    {
        private System.ComponentModel.IContainer components;

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbAccessType = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.cmbBaseType = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.tbPages = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.Label5 = new System.Windows.Forms.Label();
            this.cmbDimension = new System.Windows.Forms.ComboBox();
            this.tpProperties = new System.Windows.Forms.TabPage();
            this.pCtl = new PropertiesView();
            this.tbPages.SuspendLayout();
            this.tpDetails.SuspendLayout();
            this.tpProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(232, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(318, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cmbAccessType
            // 
            this.cmbAccessType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAccessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessType.FormattingEnabled = true;
            this.cmbAccessType.IntegralHeight = false;
            this.cmbAccessType.Location = new System.Drawing.Point(96, 101);
            this.cmbAccessType.Name = "cmbAccessType";
            this.cmbAccessType.Size = new System.Drawing.Size(270, 21);
            this.cmbAccessType.Sorted = true;
            this.cmbAccessType.TabIndex = 7;
            this.cmbAccessType.SelectedIndexChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(2, 104);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(68, 13);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "&Access type:";
            // 
            // cmbBaseType
            // 
            this.cmbBaseType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseType.FormattingEnabled = true;
            this.cmbBaseType.IntegralHeight = false;
            this.cmbBaseType.Location = new System.Drawing.Point(96, 74);
            this.cmbBaseType.Name = "cmbBaseType";
            this.cmbBaseType.Size = new System.Drawing.Size(270, 21);
            this.cmbBaseType.Sorted = true;
            this.cmbBaseType.TabIndex = 5;
            this.cmbBaseType.SelectedIndexChanged += new System.EventHandler(this.cmbBaseType_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(96, 40);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(270, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(2, 77);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(81, 13);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Base data type:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(2, 43);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(38, 13);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Name:";
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCode.Location = new System.Drawing.Point(96, 14);
            this.txtCode.MaxLength = 15;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(270, 20);
            this.txtCode.TabIndex = 1;
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            this.txtCode.GotFocus += new System.EventHandler(this.txtCode_GotFocus);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(2, 17);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(35, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "&Code:";
            // 
            // tbPages
            // 
            this.tbPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPages.Controls.Add(this.tpDetails);
            this.tbPages.Controls.Add(this.tpProperties);
            this.tbPages.Location = new System.Drawing.Point(8, 8);
            this.tbPages.Name = "tbPages";
            this.tbPages.SelectedIndex = 0;
            this.tbPages.Size = new System.Drawing.Size(390, 236);
            this.tbPages.TabIndex = 0;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.Label5);
            this.tpDetails.Controls.Add(this.cmbDimension);
            this.tpDetails.Controls.Add(this.txtCode);
            this.tpDetails.Controls.Add(this.Label1);
            this.tpDetails.Controls.Add(this.cmbAccessType);
            this.tpDetails.Controls.Add(this.txtName);
            this.tpDetails.Controls.Add(this.Label4);
            this.tpDetails.Controls.Add(this.Label2);
            this.tpDetails.Controls.Add(this.cmbBaseType);
            this.tpDetails.Controls.Add(this.Label3);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(382, 210);
            this.tpDetails.TabIndex = 0;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(2, 139);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(59, 13);
            this.Label5.TabIndex = 8;
            this.Label5.Text = "&Dimension:";
            // 
            // cmbDimension
            // 
            this.cmbDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDimension.FormattingEnabled = true;
            this.cmbDimension.IntegralHeight = false;
            this.cmbDimension.Location = new System.Drawing.Point(96, 136);
            this.cmbDimension.Name = "cmbDimension";
            this.cmbDimension.Size = new System.Drawing.Size(270, 21);
            this.cmbDimension.Sorted = true;
            this.cmbDimension.TabIndex = 9;
            this.cmbDimension.SelectedIndexChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // tpProperties
            // 
            this.tpProperties.Controls.Add(this.pCtl);
            this.tpProperties.Location = new System.Drawing.Point(4, 22);
            this.tpProperties.Name = "tpProperties";
            this.tpProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tpProperties.Size = new System.Drawing.Size(382, 210);
            this.tpProperties.TabIndex = 1;
            this.tpProperties.Text = "Properties";
            this.tpProperties.UseVisualStyleBackColor = true;
            // 
            // pCtl
            // 
            this.pCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pCtl.Location = new System.Drawing.Point(6, 14);
            this.pCtl.MinimumSize = new System.Drawing.Size(250, 100);
            this.pCtl.Name = "pCtl";
            this.pCtl.Size = new System.Drawing.Size(366, 189);
            this.pCtl.TabIndex = 1;
            this.pCtl.OnChange += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // frmDataType
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 282);
            this.Controls.Add(this.tbPages);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Type";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataType_FormClosed);
            this.Load += new System.EventHandler(this.frmDataType_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDataType_HelpRequested);
            this.tbPages.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            this.tpProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
