/*
 * Builds a borderless splash form in code, then on Load recolors it to the scheme color, fills its
 * three info labels from formatted resource strings and subscribes to Logger.OnLogging.
 * FormClosing removes that subscription again, and Paint draws the logo near the top right corner
 * on every repaint.
 */
#region using

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

#endregion

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// The IDE's splash screen, shown by MyApp.ShowSplashScreen while the IDE starts (written as
    /// the second IDE's splash; no background image key of its own is known, so it shows none).
    /// Borderless startup form. While it is open, logger messages marked for the splash appear in
    /// the status label.
    /// </summary>
    internal class frmSplash : Form
    {
        private IContainer components;
        internal Label lblInfo;
        internal Label lblLicInfo;
        internal Label lblWarning;
        internal Label lblStatusInfo;

        /// <summary>
        /// Loaded once per form instance, when field initializers run before the constructor calls
        /// InitializeComponent.
        /// </summary>
        private readonly Image _Logo = GlobalResources.LoadGlbResImage(8, ImageSize.Large);

        private void Logger_OnLogging(object sender, LoggerEventArgs e)
        {
            if (e.IsSplashEvent()) lblStatusInfo.Text = e.Message;
        }

        private void frmSplash_Paint(object sender, [SuppressMessage("ReSharper", "RedundantNameQualifier")] PaintEventArgs e)
        {
            // Draw app logo
            e.Graphics.DrawImage(_Logo, Width - 62, 10);
        }

        private void frmSplash_Shown(object sender, EventArgs e)
        {
            // Force control refresh
            Application.DoEvents();
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            BackgroundImageLayout = ImageLayout.None;
            // Replaces the SystemColors.Window background set in InitializeComponent, which is why
            // all labels turn white below.
            BackColor = GlobalSettings.SchemeColor;

            lblStatusInfo.ForeColor = Color.White;
            lblLicInfo.ForeColor = Color.White;
            lblInfo.ForeColor = Color.White;
            lblWarning.ForeColor = Color.WhiteSmoke;

            lblStatusInfo.Text = string.Empty;
            // The comma is added only when a company is set, so an owner without a company shows
            // no trailing ", ".
            lblLicInfo.Text = ResModule.LoadResString(534,
                                                      GdmGlobals.RegOwner,
                                                      !string.IsNullOrWhiteSpace(GdmGlobals.RegCompany)
                                                       ? ", " + GdmGlobals.RegCompany
                                                       : string.Empty);
            lblInfo.Text = ResModule.LoadResString(533,
                                                   Assembly.GetExecutingAssembly().GetName().Version,
                                                   IntPtr.Size == 8 ? 64 : 32,
                                                   DateTime.Today.Year);
            lblWarning.Text = ResModule.LoadResString(436);

            // Logger is static, so this subscription must be undone in FormClosing; otherwise a
            // closed splash would stay referenced and later events would write to its label.
            Logger.OnLogging += Logger_OnLogging;

            ResumeLayout();
        }

        private void frmSplash_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.OnLogging -= Logger_OnLogging;
        }

        public frmSplash()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned, so only base.Dispose does any work here.
            try
            {
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            lblLicInfo = new Label();
            lblWarning = new Label();
            lblStatusInfo = new Label();
            SuspendLayout();
            //
            // lblInfo
            //
            lblInfo.AutoSize = true;
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInfo.ForeColor = SystemColors.WindowText;
            lblInfo.Location = new Point(12, 284);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(28, 13);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "info";
            //
            // lblLicInfo
            //
            lblLicInfo.AutoSize = true;
            lblLicInfo.BackColor = Color.Transparent;
            lblLicInfo.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblLicInfo.ForeColor = SystemColors.WindowText;
            lblLicInfo.Location = new Point(12, 249);
            lblLicInfo.Name = "lblLicInfo";
            lblLicInfo.Size = new Size(145, 13);
            lblLicInfo.TabIndex = 0;
            lblLicInfo.Text = "This product is licensed to:";
            //
            // lblWarning
            //
            lblWarning.BackColor = Color.Transparent;
            lblWarning.Font = new Font("Segoe UI", 7.25f);
            lblWarning.ForeColor = SystemColors.WindowText;
            lblWarning.Location = new Point(13, 302);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new Size(490, 36);
            lblWarning.TabIndex = 2;
            lblWarning.Text = "Warning...";
            //
            // lblStatusInfo
            //
            lblStatusInfo.AutoEllipsis = true;
            lblStatusInfo.BackColor = Color.Transparent;
            lblStatusInfo.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStatusInfo.ForeColor = SystemColors.WindowText;
            lblStatusInfo.Location = new Point(12, 208);
            lblStatusInfo.Name = "lblStatusInfo";
            lblStatusInfo.Size = new Size(491, 13);
            lblStatusInfo.TabIndex = 4;
            lblStatusInfo.Text = "info";
            //
            // frmSplash
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(516, 342);
            Controls.Add(lblStatusInfo);
            Controls.Add(lblInfo);
            Controls.Add(lblLicInfo);
            Controls.Add(lblWarning);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmSplash";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Splash Screen";
            FormClosing += frmSplash_FormClosing;
            Load += frmSplash_Load;
            Shown += frmSplash_Shown;
            Paint += frmSplash_Paint;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
