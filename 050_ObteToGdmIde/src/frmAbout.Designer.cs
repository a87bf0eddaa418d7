using Ixbetia;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using System;
using System.Diagnostics;
using WinACL = Ixbetia.WinACL;
using WinAGL = Ixbetia.WinAGL;

namespace ObteTo.Gdm.Ide
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class frmAbout : System.Windows.Forms.Form
    {
        private System.Drawing.Color _BorderClr;
        private readonly System.Drawing.Image _Logo = Resources.GlobalResources.LoadGlbResImage(8, ImageSize.Image48);
        private const int IP_PLUGIN = 1;
        private const int IP_EXTENSION = 2;

        public frmAbout()
        {
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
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

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            pbBanner = new System.Windows.Forms.PictureBox();
            lblProduct = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            lblCompany = new System.Windows.Forms.Label();
            lblReserved = new System.Windows.Forms.Label();
            lblFReserved = new System.Windows.Forms.Label();
            lblFCompany = new System.Windows.Forms.Label();
            lblFVersion = new System.Windows.Forms.Label();
            lblFramework = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnSysInfo = new System.Windows.Forms.Button();
            btnCopyInfo = new System.Windows.Forms.Button();
            lblInstalls = new System.Windows.Forms.Label();
            lblWarning = new System.Windows.Forms.Label();
            lstProducts = new System.Windows.Forms.ListBox();
            lblDetails = new System.Windows.Forms.Label();
            txtDetails = new System.Windows.Forms.TextBox();
            lblSReserved = new System.Windows.Forms.Label();
            lblSCompany = new System.Windows.Forms.Label();
            lblSVersion = new System.Windows.Forms.Label();
            lblServer = new System.Windows.Forms.Label();
            pnlDetails = new System.Windows.Forms.Panel();
            pbIcon = new System.Windows.Forms.PictureBox();
            btnLicenseInfo = new System.Windows.Forms.Button();
            btnServerInfo = new System.Windows.Forms.Button();
            btnLegalInfo = new System.Windows.Forms.Button();
            lbBetaVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)pbBanner).BeginInit();
            pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbIcon).BeginInit();
            SuspendLayout();
            // 
            // pbBanner
            // 
            pbBanner.Cursor = System.Windows.Forms.Cursors.Hand;
            pbBanner.Location = new System.Drawing.Point(0, 0);
            pbBanner.Name = "pbBanner";
            pbBanner.Size = new System.Drawing.Size(600, 70);
            pbBanner.TabIndex = 0;
            pbBanner.TabStop = false;
            pbBanner.Click += new System.EventHandler(pbBanner_Click);
            pbBanner.Paint += new System.Windows.Forms.PaintEventHandler(pbBanner_Paint);
            // 
            // lblProduct
            // 
            lblProduct.AutoSize = true;
            lblProduct.BackColor = System.Drawing.Color.Transparent;
            lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblProduct.Location = new System.Drawing.Point(12, 93);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(152, 15);
            lblProduct.TabIndex = 0;
            lblProduct.Text = "Veldelia DataManager Client";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = System.Drawing.Color.Transparent;
            lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblVersion.Location = new System.Drawing.Point(12, 108);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(78, 15);
            lblVersion.TabIndex = 1;
            lblVersion.Text = "Version 6.0.0";
            // 
            // lblCompany
            // 
            lblCompany.AutoSize = true;
            lblCompany.BackColor = System.Drawing.Color.Transparent;
            lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCompany.Location = new System.Drawing.Point(12, 123);
            lblCompany.Name = "lblCompany";
            lblCompany.Size = new System.Drawing.Size(81, 15);
            lblCompany.TabIndex = 2;
            lblCompany.Text = "© {0} Ixdevia";
            // 
            // lblReserved
            // 
            lblReserved.AutoSize = true;
            lblReserved.BackColor = System.Drawing.Color.Transparent;
            lblReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblReserved.Location = new System.Drawing.Point(12, 138);
            lblReserved.Name = "lblReserved";
            lblReserved.Size = new System.Drawing.Size(106, 15);
            lblReserved.TabIndex = 3;
            lblReserved.Text = "All rights reserved.";
            // 
            // lblFReserved
            // 
            lblFReserved.AutoSize = true;
            lblFReserved.BackColor = System.Drawing.Color.Transparent;
            lblFReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblFReserved.Location = new System.Drawing.Point(400, 138);
            lblFReserved.Name = "lblFReserved";
            lblFReserved.Size = new System.Drawing.Size(106, 15);
            lblFReserved.TabIndex = 11;
            lblFReserved.Text = "All rights reserved.";
            // 
            // lblFCompany
            // 
            lblFCompany.AutoSize = true;
            lblFCompany.BackColor = System.Drawing.Color.Transparent;
            lblFCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblFCompany.Location = new System.Drawing.Point(400, 123);
            lblFCompany.Name = "lblFCompany";
            lblFCompany.Size = new System.Drawing.Size(154, 15);
            lblFCompany.TabIndex = 10;
            lblFCompany.Text = "© {0} Microsoft Corporation";
            // 
            // lblFVersion
            // 
            lblFVersion.AutoSize = true;
            lblFVersion.BackColor = System.Drawing.Color.Transparent;
            lblFVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblFVersion.Location = new System.Drawing.Point(400, 108);
            lblFVersion.Name = "lblFVersion";
            lblFVersion.Size = new System.Drawing.Size(68, 15);
            lblFVersion.TabIndex = 9;
            lblFVersion.Text = "Version 4.8";
            // 
            // lblFramework
            // 
            lblFramework.AutoSize = true;
            lblFramework.BackColor = System.Drawing.Color.Transparent;
            lblFramework.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblFramework.Location = new System.Drawing.Point(400, 93);
            lblFramework.Name = "lblFramework";
            lblFramework.Size = new System.Drawing.Size(152, 15);
            lblFramework.TabIndex = 8;
            lblFramework.Text = "Microsoft .NET Framework";
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(498, 353);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(90, 24);
            btnOK.TabIndex = 17;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnSysInfo
            // 
            btnSysInfo.Location = new System.Drawing.Point(498, 383);
            btnSysInfo.Name = "btnSysInfo";
            btnSysInfo.Size = new System.Drawing.Size(90, 24);
            btnSysInfo.TabIndex = 18;
            btnSysInfo.Text = "System Info";
            btnSysInfo.UseVisualStyleBackColor = true;
            btnSysInfo.Click += new System.EventHandler(btnSysInfo_Click);
            // 
            // btnCopyInfo
            // 
            btnCopyInfo.Location = new System.Drawing.Point(498, 193);
            btnCopyInfo.Name = "btnCopyInfo";
            btnCopyInfo.Size = new System.Drawing.Size(90, 24);
            btnCopyInfo.TabIndex = 19;
            btnCopyInfo.Text = "Copy Info";
            btnCopyInfo.UseVisualStyleBackColor = true;
            btnCopyInfo.Click += new System.EventHandler(btnCopyInfo_Click);
            // 
            // lblInstalls
            // 
            lblInstalls.AutoSize = true;
            lblInstalls.BackColor = System.Drawing.Color.Transparent;
            lblInstalls.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblInstalls.Location = new System.Drawing.Point(12, 175);
            lblInstalls.Name = "lblInstalls";
            lblInstalls.Size = new System.Drawing.Size(108, 15);
            lblInstalls.TabIndex = 12;
            lblInstalls.Text = "Installed products:";
            // 
            // lblWarning
            // 
            lblWarning.BackColor = System.Drawing.Color.Transparent;
            lblWarning.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            lblWarning.Location = new System.Drawing.Point(12, 353);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new System.Drawing.Size(467, 60);
            lblWarning.TabIndex = 16;
            lblWarning.Text = "Warning...";
            // 
            // lstProducts
            // 
            lstProducts.FormattingEnabled = true;
            lstProducts.Location = new System.Drawing.Point(15, 193);
            lstProducts.Name = "lstProducts";
            lstProducts.ScrollAlwaysVisible = true;
            lstProducts.Size = new System.Drawing.Size(470, 69);
            lstProducts.TabIndex = 13;
            lstProducts.SelectedIndexChanged += new System.EventHandler(lstProducts_SelectedIndexChanged);
            // 
            // lblDetails
            // 
            lblDetails.AutoSize = true;
            lblDetails.BackColor = System.Drawing.Color.Transparent;
            lblDetails.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDetails.Location = new System.Drawing.Point(12, 273);
            lblDetails.Name = "lblDetails";
            lblDetails.Size = new System.Drawing.Size(92, 15);
            lblDetails.TabIndex = 14;
            lblDetails.Text = "Product details:";
            // 
            // txtDetails
            // 
            txtDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDetails.BackColor = System.Drawing.SystemColors.Window;
            txtDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtDetails.Location = new System.Drawing.Point(57, 2);
            txtDetails.Multiline = true;
            txtDetails.Name = "txtDetails";
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtDetails.Size = new System.Drawing.Size(411, 46);
            txtDetails.TabIndex = 0;
            txtDetails.TabStop = false;
            // 
            // lblSReserved
            // 
            lblSReserved.AutoSize = true;
            lblSReserved.BackColor = System.Drawing.Color.Transparent;
            lblSReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSReserved.Location = new System.Drawing.Point(203, 138);
            lblSReserved.Name = "lblSReserved";
            lblSReserved.Size = new System.Drawing.Size(106, 15);
            lblSReserved.TabIndex = 7;
            lblSReserved.Text = "All rights reserved.";
            // 
            // lblSCompany
            // 
            lblSCompany.AutoSize = true;
            lblSCompany.BackColor = System.Drawing.Color.Transparent;
            lblSCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSCompany.Location = new System.Drawing.Point(203, 123);
            lblSCompany.Name = "lblSCompany";
            lblSCompany.Size = new System.Drawing.Size(81, 15);
            lblSCompany.TabIndex = 6;
            lblSCompany.Text = "© {0} Ixdevia";
            // 
            // lblSVersion
            // 
            lblSVersion.AutoSize = true;
            lblSVersion.BackColor = System.Drawing.Color.Transparent;
            lblSVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSVersion.Location = new System.Drawing.Point(203, 108);
            lblSVersion.Name = "lblSVersion";
            lblSVersion.Size = new System.Drawing.Size(78, 15);
            lblSVersion.TabIndex = 5;
            lblSVersion.Text = "Version 6.0.0";
            // 
            // lblServer
            // 
            lblServer.AutoSize = true;
            lblServer.BackColor = System.Drawing.Color.Transparent;
            lblServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblServer.Location = new System.Drawing.Point(203, 93);
            lblServer.Name = "lblServer";
            lblServer.Size = new System.Drawing.Size(156, 15);
            lblServer.TabIndex = 4;
            lblServer.Text = "Veldelia DataManager Server";
            // 
            // pnlDetails
            // 
            pnlDetails.BackColor = System.Drawing.SystemColors.Window;
            pnlDetails.Controls.Add(pbIcon);
            pnlDetails.Controls.Add(txtDetails);
            pnlDetails.Location = new System.Drawing.Point(15, 291);
            pnlDetails.Name = "pnlDetails";
            pnlDetails.Size = new System.Drawing.Size(470, 50);
            pnlDetails.TabIndex = 15;
            pnlDetails.Paint += new System.Windows.Forms.PaintEventHandler(pnlDetails_Paint);
            // 
            // pbIcon
            // 
            pbIcon.BackColor = System.Drawing.Color.Transparent;
            pbIcon.Location = new System.Drawing.Point(12, 3);
            pbIcon.Name = "pbIcon";
            pbIcon.Size = new System.Drawing.Size(32, 32);
            pbIcon.TabIndex = 12;
            pbIcon.TabStop = false;
            // 
            // btnLicenseInfo
            // 
            btnLicenseInfo.Location = new System.Drawing.Point(498, 223);
            btnLicenseInfo.Name = "btnLicenseInfo";
            btnLicenseInfo.Size = new System.Drawing.Size(90, 24);
            btnLicenseInfo.TabIndex = 20;
            btnLicenseInfo.Text = "License Info";
            btnLicenseInfo.UseVisualStyleBackColor = true;
            btnLicenseInfo.Visible = false;
            btnLicenseInfo.Click += new System.EventHandler(btnLicenseInfo_Click);
            // 
            // btnServerInfo
            // 
            btnServerInfo.Location = new System.Drawing.Point(498, 283);
            btnServerInfo.Name = "btnServerInfo";
            btnServerInfo.Size = new System.Drawing.Size(90, 24);
            btnServerInfo.TabIndex = 22;
            btnServerInfo.Text = "Server Info";
            btnServerInfo.UseVisualStyleBackColor = true;
            btnServerInfo.Visible = false;
            btnServerInfo.Click += new System.EventHandler(btnServerInfo_Click);
            // 
            // btnLegalInfo
            // 
            btnLegalInfo.Location = new System.Drawing.Point(498, 253);
            btnLegalInfo.Name = "btnLegalInfo";
            btnLegalInfo.Size = new System.Drawing.Size(90, 24);
            btnLegalInfo.TabIndex = 21;
            btnLegalInfo.Text = "Legal Info";
            btnLegalInfo.UseVisualStyleBackColor = true;
            btnLegalInfo.Visible = false;
            btnLegalInfo.Click += new System.EventHandler(btnLegalInfo_Click);
            // 
            // lbBetaVersion
            // 
            lbBetaVersion.AutoSize = true;
            lbBetaVersion.BackColor = System.Drawing.Color.Transparent;
            lbBetaVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbBetaVersion.Location = new System.Drawing.Point(12, 154);
            lbBetaVersion.Name = "lbBetaVersion";
            lbBetaVersion.Size = new System.Drawing.Size(139, 15);
            lbBetaVersion.TabIndex = 24;
            lbBetaVersion.Text = "ClickOnce BETA Version";
            lbBetaVersion.Visible = false;
            // 
            // frmAbout
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            CancelButton = btnOK;
            ClientSize = new System.Drawing.Size(600, 422);
            Controls.Add(lbBetaVersion);
            Controls.Add(btnLegalInfo);
            Controls.Add(btnServerInfo);
            Controls.Add(btnLicenseInfo);
            Controls.Add(pnlDetails);
            Controls.Add(lblSReserved);
            Controls.Add(lblSCompany);
            Controls.Add(lblSVersion);
            Controls.Add(lblServer);
            Controls.Add(lblDetails);
            Controls.Add(lstProducts);
            Controls.Add(lblWarning);
            Controls.Add(lblInstalls);
            Controls.Add(btnCopyInfo);
            Controls.Add(btnSysInfo);
            Controls.Add(btnOK);
            Controls.Add(lblFReserved);
            Controls.Add(lblFCompany);
            Controls.Add(lblFVersion);
            Controls.Add(lblFramework);
            Controls.Add(lblReserved);
            Controls.Add(lblCompany);
            Controls.Add(lblVersion);
            Controls.Add(lblProduct);
            Controls.Add(pbBanner);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "About Veldelia DataManager";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmAbout_FormClosed);
            Load += new EventHandler(frmAbout_Load);
            SystemColorsChanged += new EventHandler(frmAbout_SystemColorsChanged);
            ((System.ComponentModel.ISupportInitialize)pbBanner).EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        internal System.Windows.Forms.PictureBox pbBanner;
        internal System.Windows.Forms.Label lblProduct;
        internal System.Windows.Forms.Label lblVersion;
        internal System.Windows.Forms.Label lblCompany;
        internal System.Windows.Forms.Label lblReserved;
        internal System.Windows.Forms.Label lblFReserved;
        internal System.Windows.Forms.Label lblFCompany;
        internal System.Windows.Forms.Label lblFVersion;
        internal System.Windows.Forms.Label lblFramework;

        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnSysInfo;
        internal System.Windows.Forms.Button btnCopyInfo;
        internal System.Windows.Forms.Label lblInstalls;
        internal System.Windows.Forms.Label lblWarning;
        internal System.Windows.Forms.ListBox lstProducts;
        internal System.Windows.Forms.Label lblDetails;
        internal System.Windows.Forms.TextBox txtDetails;
        internal System.Windows.Forms.PictureBox pbIcon;
        internal System.Windows.Forms.Label lblSReserved;
        internal System.Windows.Forms.Label lblSCompany;
        internal System.Windows.Forms.Label lblSVersion;
        internal System.Windows.Forms.Label lblServer;
        internal System.Windows.Forms.Panel pnlDetails;
        internal System.Windows.Forms.Button btnLicenseInfo;
        internal System.Windows.Forms.Button btnServerInfo;
        internal System.Windows.Forms.Button btnLegalInfo;
        internal System.Windows.Forms.Label lbBetaVersion;

        private void btnCopyInfo_Click(object sender, EventArgs e)
        {
            var sb = new System.Text.StringBuilder(1024);
            sb.AppendLine($"{lblProduct.Text} ({Strings.Trim(Strings.Replace(lblVersion.Text, "Version", string.Empty))})");
            sb.AppendLine($"{lblServer.Text} ({Strings.Trim(Strings.Replace(lblSVersion.Text, "Version", string.Empty))})");
            sb.AppendLine($"{lblFramework.Text} ({Strings.Trim(Strings.Replace(lblFVersion.Text, "Version", string.Empty))})");
            sb.AppendLine();
            sb.AppendLine("Installed Products");
            foreach (WinACL.ItemData item in lstProducts.Items)
                sb.AppendLine(item.ToString());
            System.Windows.Forms.Clipboard.SetText(sb.ToString());
        }

        private void btnLicenseInfo_Click(object sender, EventArgs e)
        {
            MyApp.IdeApp.ShowLicenseInfo(null);
        }

        private void btnServerInfo_Click(object sender, EventArgs e)
        {
            MyApp.IdeApp.ShowServerInfo(null);
        }

        private void btnLegalInfo_Click(object sender, EventArgs e)
        {
            MyApp.IdeApp.ShowLegalInfo(null);
        }

        private void btnSysInfo_Click(object sender, EventArgs e)
        {
            WinACL.Dialogs.ShowSystemInfo();
        }

        private void lstProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = (WinACL.ItemData)lstProducts.SelectedItem;
            txtDetails.Clear();
            switch (item.GetData<int>(0))
            {
                case 1:
                    {
                        var plg = item.Tag as Plugin;
                        txtDetails.Text = plg.Description;
                        pbIcon.Image = plg.Icon?.ToBitmap() ?? Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.IDE_Application, ImageSize.Image32);
                        break;
                    }

                case 2:
                    {
                        var ext = item.Tag as Extension;
                        txtDetails.Text = ext.Description;
                        if (string.Compare(ext.Key, "Scripting", StringComparison.OrdinalIgnoreCase) == 0)
                            pbIcon.Image = Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.IDE_Scripting, ImageSize.Image32);
                        else if (string.Compare(ext.Key, ".NET Scripting", StringComparison.OrdinalIgnoreCase) == 0)
                            pbIcon.Image = Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.IDE_DotNetScripting, ImageSize.Image32);
                        else if (string.Compare(ext.Key, "ExcelAddIn", StringComparison.OrdinalIgnoreCase) == 0)
                            pbIcon.Image = Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.MISC_ExcelXls, ImageSize.Image32);
                        else if (string.Compare(ext.Key, "Dashboard", StringComparison.OrdinalIgnoreCase) == 0)
                            pbIcon.Image = Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.CUSTOM_Dashboard, ImageSize.Image32);
                        else if (string.Compare(ext.Key, "Notifications", StringComparison.OrdinalIgnoreCase) == 0)
                            pbIcon.Image = Resources.GlobalResources.LoadGlbResImage((int)GlobalImages.CUSTOM_Notifications, ImageSize.Image32);
                        else
                            pbIcon.Image = null;
                        break;
                    }
            }
        }

        private void pbBanner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImage(_Logo, pbBanner.Width - 62, 11);
        }

        private void pbBanner_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo() { FileName = "http://www.lorvidex.example", WindowStyle = ProcessWindowStyle.Normal });
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            pbBanner.Image = Resources.GlobalResources.LoadGlbResImage("GDM_ABOUT", ImageSize.Image16);
            pbBanner.BackColor = GlobalSettings.SchemeColor;
            lblWarning.Text = ResModule.LoadResString(436);
            lblCompany.Text = string.Format(lblCompany.Text, DateTime.Today.Year);
            lblSCompany.Text = string.Format(lblSCompany.Text, DateTime.Today.Year);
            lblFCompany.Text = string.Format(lblFCompany.Text, DateTime.Today.Year);
            if (MyApp.Connected)
            {
                // hide unsupported options
                btnLicenseInfo.Visible = true;
                btnLegalInfo.Visible = MyApp.API.SupportsAgreements;
                btnServerInfo.Visible = !GroupPolicies.HideServerUrls;
                if (!btnLegalInfo.Visible)
                {
                    btnServerInfo.Location = btnLegalInfo.Location;
                }
            }
            WinAGL.WinGlobals.SetExtendedFlags(txtDetails, WinAGL.TextBoxStyle.ReadOnly | WinAGL.TextBoxStyle.NoFormaWhenRO | WinAGL.TextBoxStyle.NoTmpSelect);
            ResumeLayout();
            foreach (var ext in MyApp.IdeManager.Extensions)
                lstProducts.Items.Add(new WinACL.ItemData($"{ext.Name} ({ext.Version})", data: 2, tag: ext));
            foreach (var ext in MyApp.IdeManager.Plugins)
            {
                if (MyApp.Connected && ext.IsRunning)
                {
                    lstProducts.Items.Add(new WinACL.ItemData($"{ext.Name} ({ext.Version}, {ext.BuildVersion})", data: 1, tag: ext));
                }
                else
                {
                    lstProducts.Items.Add(new WinACL.ItemData($"{ext.Name} ({ext.Version})", data: 1, tag: ext));
                }
            }

            if (lstProducts.Items.Count > 0)
                lstProducts.SelectedIndex = 0;
            lblVersion.Text = $"Version {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version} ({(IntPtr.Size == 8 ? 64 : 32)}-bit)";
            lblSVersion.Text = $"Version {MyApp.IdeApp.Version}";
            if (GdmGlobals.IsClickOnce)
            {
                lbBetaVersion.Visible = IsTestingDeployment();
            }
            frmAbout_SystemColorsChanged(null, null);
        }

        /// <summary>
        /// A ClickOnce install updated from the test downloads. Kept in a method of its own so a
        /// runtime without ClickOnce (Mono) never compiles the deployment type into the form's Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsTestingDeployment()
        {
            bool? testingVersion = System.Deployment.Application.ApplicationDeployment.CurrentDeployment?.UpdateLocation?.AbsoluteUri.ToLower().Contains("downloads.dev");
            return testingVersion.HasValue && testingVersion.Value;
        }

        private void frmAbout_SystemColorsChanged(object sender, EventArgs e)
        {
            _BorderClr = WinAGL.WinGlobals.GetThemedBorderColor(Handle);
        }

        private void pnlDetails_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                var rc = pnlDetails.ClientRectangle;
                rc.Height -= 1;
                rc.Width -= 1;
                g.DrawRectangle(new System.Drawing.Pen(_BorderClr), rc);
            }
            catch
            {
            }
        }

        private void frmAbout_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
    }
}
