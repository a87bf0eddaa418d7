/*
 * Holds the dialog's constructor and designer layout. The constructor stores the security manager,
 * the callback obtained from it, the starting policies and the category. The layout places a
 * label, the report grid, the text box, and OK/Cancel buttons in a fixed, centered dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;
using XtremeReportControl;
using Icons = ObteTo.Gdm.Resources.ResourceManager;

namespace ObteTo.Gdm.Security
{
    internal partial class frmSelectPolicies
    {
        /// <summary>
        /// InitializeComponent runs first so the controls exist before the fields are stored and
        /// before Load reads them.
        /// </summary>
        public frmSelectPolicies(SecurityManager manager, Policies policies, PolicyCategory category)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = _MngRef.AcquireCallback();
            _Policies = policies;
            _Category = category;
        }

        #region Windows Form Designer generated code 

        /// <summary>
        /// The components container is disposed only on explicit disposal; base disposal runs even
        /// if that throws.
        /// </summary>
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

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label Label1;
        internal AxReportControl rptItems;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.TextBox txtPolicy;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectPolicies));
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtPolicy = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
            this.SuspendLayout();
            // 
            // rptItems
            // 
            this.rptItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rptItems.Location = new System.Drawing.Point(8, 25);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(338, 296);
            this.rptItems.TabIndex = 2;
            this.rptItems.ItemButtonClick += new AxXtremeReportControl._DReportControlEvents_ItemButtonClickEventHandler(this.rptItems_ItemButtonClick);
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(5, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(90, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "&Selected policies:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(266, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(180, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtPolicy
            // 
            this.txtPolicy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtPolicy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPolicy.Location = new System.Drawing.Point(101, 9);
            this.txtPolicy.MaxLength = 255;
            this.txtPolicy.Name = "txtPolicy";
            this.txtPolicy.Size = new System.Drawing.Size(203, 13);
            this.txtPolicy.TabIndex = 1;
            this.txtPolicy.TabStop = false;
            this.txtPolicy.GotFocus += new System.EventHandler(this.txtPolicy_GotFocus);
            this.txtPolicy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPolicy_KeyUp);
            this.txtPolicy.LostFocus += new System.EventHandler(this.txtPolicy_LostFocus);
            // 
            // frmSelectPolicies
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 359);
            this.Controls.Add(this.rptItems);
            this.Controls.Add(this.txtPolicy);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectPolicies";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Policies";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectPolicies_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectPolicies_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
