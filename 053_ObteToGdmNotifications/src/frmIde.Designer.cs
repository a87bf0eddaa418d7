using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Notifications
{
    partial class frmIde : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal ObteTo.Gdm.Controls.TrayAlert TrayAlert1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIde));
            TrayAlert1 = new ObteTo.Gdm.Controls.TrayAlert();
            SuspendLayout();
            // 
            // TrayAlert1
            // 
            TrayAlert1.Animation = ObteTo.Gdm.Controls.TrayAlertAnimation.Slide;
            TrayAlert1.BackColor = Color.White;
            TrayAlert1.BackgroundImage = (Image)resources.GetObject("TrayAlert1.BackgroundImage");
            TrayAlert1.BackgroundImageLayout = ImageLayout.Center;
            TrayAlert1.BorderColor = SystemColors.ActiveBorder;
            TrayAlert1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TrayAlert1.Font = new Font("Segoe UI", 8.0f, FontStyle.Bold);
            TrayAlert1.FooterBackColor = Color.White;
            TrayAlert1.FooterForeColor = SystemColors.HotTrack;
            TrayAlert1.ForeColor = Color.FromArgb(63, 63, 63);
            TrayAlert1.HeaderBackColor = Color.White;
            TrayAlert1.HeaderForeColor = Color.FromArgb(63, 63, 63);
            TrayAlert1.HeaderIcon = (Icon)resources.GetObject("TrayAlert1.HeaderIcon");
            TrayAlert1.Icon = (Icon)resources.GetObject("TrayAlert1.Icon");
            TrayAlert1.Location = new Point(0, 0);
            TrayAlert1.MaximumSize = new Size(28, 24);
            TrayAlert1.MinimumSize = new Size(28, 24);
            TrayAlert1.Name = "TrayAlert1";
            TrayAlert1.PopupHeight = 100;
            TrayAlert1.PopupWidth = 375;
            TrayAlert1.Size = new Size(28, 24);
            TrayAlert1.TabIndex = 5;
            TrayAlert1.Text = "TrayAlert1";
            TrayAlert1.Timeout = 5000;
            TrayAlert1.Transparency = 255;
            TrayAlert1.Visible = true;
            TrayAlert1.PopupActionClicked += new ObteTo.Gdm.Controls.TrayAlertPopupEventHandler(TrayAlert1_PopupActionClicked);
            TrayAlert1.PopupStateChanged += new System.EventHandler(TrayAlert1_PopupStateChanged);
            // 
            // frmIde
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(28, 24);
            Controls.Add(TrayAlert1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmIde";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Veldelia Notifications";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmIde_FormClosing);
            Load += new System.EventHandler(frmIde_Load);
            Shown += new System.EventHandler(frmIde_Shown);
            ResumeLayout(false);
        }
    }
}
