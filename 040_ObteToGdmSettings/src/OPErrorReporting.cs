/*
 * Option page for the error-reporting preferences. A master checkbox enables or disables two
 * dependent checkboxes and a send button, and each user toggle writes all three flags through
 * SettingsManager and marks the page changed. Initialize runs from OnShown and loads the stored
 * flags while _ByCode is set. The CheckedChanged events raised by that load still update which
 * controls are enabled, but they don't write the values back. Load applies the theme, and the
 * constructor fills the two labels from resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Settings
{
    internal class OPErrorReporting : OptionPage
    {
        public OPErrorReporting()
            : base()
        {
            InitializeComponent();

            lblInfo.Text = ResModule.LoadResString(200);
            lblSendInfo.Text = ResModule.LoadResString(201);

            _ByCode = false;
        }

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

        /// <summary>
        /// True only while Initialize is filling the checkboxes from storage; the shared
        /// CheckedChanged handler reads it to skip persisting.
        /// </summary>
        private bool _ByCode;

        private IContainer components;

        internal Label lblInfo;
        internal Label lblSendInfo;
        internal CheckBox chkAccept;
        internal CheckBox chkLogErr;
        internal CheckBox chkSendErr;
        internal Button btnSend;

        /// <summary>
        /// All three checkboxes are wired to this handler in InitializeComponent, so toggling any
        /// of them saves all three values together; the enabled state follows chkAccept alone.
        /// </summary>
        private void chkAccept_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAccept.Checked)
            {
                chkLogErr.Enabled = true;
                chkSendErr.Enabled = true;
                btnSend.Enabled = true;
            }
            else
            {
                chkLogErr.Enabled = false;
                chkSendErr.Enabled = false;
                btnSend.Enabled = false;
            }

            // Programmatic loads stop here, so reading the settings doesn't write them straight
            // back or call SetChanged.
            if (_ByCode)
                return;

            SettingsManager.SetValue("UseErrorReport", chkAccept.Checked);
            SettingsManager.SetValue("LogErrors", chkLogErr.Checked);
            SettingsManager.SetValue("SendErrors", chkSendErr.Checked);
            SetChanged();
        }

        protected internal override void OnShown()
        {
            Initialize();
        }
        
        private void OPErrorReporting_Load(object sender, System.EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
        }

        protected internal override void Initialize()
        {
            // Set before assigning Checked, because each assignment that changes a value raises
            // CheckedChanged synchronously.
            _ByCode = true;
         
            chkAccept.Checked = SettingsManager.GetValueAsBoolean("UseErrorReport", false);
            chkLogErr.Checked = SettingsManager.GetValueAsBoolean("LogErrors", false);
            chkSendErr.Checked = SettingsManager.GetValueAsBoolean("SendErrors", false);

            _ByCode = false;
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            chkAccept = new CheckBox();
            chkLogErr = new CheckBox();
            chkSendErr = new CheckBox();
            btnSend = new Button();
            lblSendInfo = new Label();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblInfo.Location = new System.Drawing.Point(-3, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(516, 108);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "info...";
            // 
            // chkAccept
            // 
            chkAccept.AutoSize = true;
            chkAccept.Location = new System.Drawing.Point(8, 126);
            chkAccept.Name = "chkAccept";
            chkAccept.Size = new System.Drawing.Size(382, 17);
            chkAccept.TabIndex = 0;
            chkAccept.Text = "Yes, I want to help make Ixdevia products even better. (Recommended)";
            chkAccept.UseVisualStyleBackColor = true;
            chkAccept.CheckedChanged += new EventHandler(chkAccept_CheckedChanged);
            // 
            // chkLogErr
            // 
            chkLogErr.AutoSize = true;
            chkLogErr.Enabled = false;
            chkLogErr.Location = new System.Drawing.Point(27, 159);
            chkLogErr.Name = "chkLogErr";
            chkLogErr.Size = new System.Drawing.Size(150, 17);
            chkLogErr.TabIndex = 1;
            chkLogErr.Text = "Log and save error reports";
            chkLogErr.UseVisualStyleBackColor = true;
            chkLogErr.CheckedChanged += new EventHandler(chkAccept_CheckedChanged);
            // 
            // chkSendErr
            // 
            chkSendErr.AutoSize = true;
            chkSendErr.Enabled = false;
            chkSendErr.Location = new System.Drawing.Point(27, 182);
            chkSendErr.Name = "chkSendErr";
            chkSendErr.Size = new System.Drawing.Size(418, 17);
            chkSendErr.TabIndex = 2;
            chkSendErr.Text = "Send error reports automatically to a reporting server (Requires Internet Connection)";
            chkSendErr.UseVisualStyleBackColor = true;
            chkSendErr.CheckedChanged += new EventHandler(chkAccept_CheckedChanged);
            // 
            // btnSend
            // 
            btnSend.Enabled = false;
            btnSend.Location = new System.Drawing.Point(27, 221);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(80, 24);
            btnSend.TabIndex = 3;
            btnSend.Text = "&Send";
            btnSend.UseVisualStyleBackColor = true;
            // 
            // lblSendInfo
            // 
            lblSendInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblSendInfo.Location = new System.Drawing.Point(123, 221);
            lblSendInfo.Name = "lblSendInfo";
            lblSendInfo.Size = new System.Drawing.Size(322, 42);
            lblSendInfo.TabIndex = 5;
            lblSendInfo.Text = "info...";
            // 
            // OPErrorReporting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblSendInfo);
            Controls.Add(btnSend);
            Controls.Add(chkSendErr);
            Controls.Add(chkLogErr);
            Controls.Add(chkAccept);
            Controls.Add(lblInfo);
            Name = "OPErrorReporting";
            Load += new EventHandler(OPErrorReporting_Load);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
