/*
 * Holds the wizard form's state, its designer-built controls and two small nested types. Three
 * ViewInfo instances keep the tree and backup choices for each mode, and _SelViewInfo points at
 * the active one. _Steps lists the pages in order, and _Step indexes it. pnlMain, pnlSettings and
 * pnlOptions share one location and size, so only visibility changes between pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Settings
{
    internal partial class frmImpExpWiz : Form
    {
        #region Private variables...

        /// <summary>
        /// Called after a successful export, import or reset, with the action and the keys
        /// involved.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        private readonly List<StepInfo> _Steps = [];
        private readonly ViewInfo _ExportViewInfo = new();
        /// <summary>
        /// Import and reset start with the backup option on; export has no backup.
        /// </summary>
        private readonly ViewInfo _ImportViewInfo = new() { SaveBackup = true };
        private readonly ViewInfo _ResetViewInfo = new() { SaveBackup = true };
        private readonly Dialogs _Dialogs = new();

        /// <summary>
        /// Every visible setting key, filled by InitializeSettings and exported as the backup.
        /// </summary>
        private string[]? _AllKeys;
        private ViewInfo? _SelViewInfo;
        /// <summary>
        /// True while checks are set in code, so tvFolders_AfterCheck does not cascade.
        /// </summary>
        private bool _IsChecking;
        private int _Step;

        private IContainer? components;

        #endregion

        public frmImpExpWiz(DialogActionEventHandler callback)
        {
            InitializeComponent();
            _Callback = callback;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pnlBanner = new Panel();
            lblPageText = new Label();
            lblPageTitle = new Label();
            pbWizard = new PictureBox();
            Separator1 = new Separator();
            Separator2 = new Separator();
            btnCancel = new Button();
            btnBack = new Button();
            btnNext = new Button();
            pnlMain = new Panel();
            lblWhatInfo = new Label();
            pnlInfo = new Panel();
            lblInfo = new Label();
            pbInfo = new PictureBox();
            lblResetInfo = new Label();
            lblImportInfo = new Label();
            pbReset = new PictureBox();
            pbImport = new PictureBox();
            rdReset = new RadioButton();
            rdImport = new RadioButton();
            pbExport = new PictureBox();
            lblExportInfo = new Label();
            rdExport = new RadioButton();
            pnlSettings = new Panel();
            lblSettingInfo = new Label();
            label2 = new Label();
            lblFolders = new Label();
            tvFolders = new TreeView();
            pnlOptions = new Panel();
            pnlExport = new Panel();
            btnExport = new Button();
            txtExport = new TextBox();
            lblExportOp = new Label();
            pnlImport = new Panel();
            lblImportOp = new Label();
            cmbVersions = new ComboBox();
            rdImportVersion = new RadioButton();
            btnImport = new Button();
            txtImport = new TextBox();
            rdImportFile = new RadioButton();
            pnlBackup = new Panel();
            btnBackup = new Button();
            txtBackup = new TextBox();
            rdNoSave = new RadioButton();
            rdYesSave = new RadioButton();
            lblBackupOp = new Label();
            pnlBanner.SuspendLayout();
            ((ISupportInitialize)pbWizard).BeginInit();
            pnlMain.SuspendLayout();
            pnlInfo.SuspendLayout();
            ((ISupportInitialize)pbInfo).BeginInit();
            ((ISupportInitialize)pbReset).BeginInit();
            ((ISupportInitialize)pbImport).BeginInit();
            ((ISupportInitialize)pbExport).BeginInit();
            pnlSettings.SuspendLayout();
            pnlOptions.SuspendLayout();
            pnlExport.SuspendLayout();
            pnlImport.SuspendLayout();
            pnlBackup.SuspendLayout();
            SuspendLayout();
            //
            // pnlBanner
            //
            pnlBanner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlBanner.BackColor = Color.White;
            pnlBanner.Controls.Add(lblPageText);
            pnlBanner.Controls.Add(lblPageTitle);
            pnlBanner.Controls.Add(pbWizard);
            pnlBanner.Controls.Add(Separator1);
            pnlBanner.Location = new Point(0, 0);
            pnlBanner.Name = "pnlBanner";
            pnlBanner.Size = new Size(614, 60);
            pnlBanner.TabIndex = 0;
            //
            // lblPageText
            //
            lblPageText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPageText.Location = new Point(8, 21);
            lblPageText.Name = "lblPageText";
            lblPageText.Size = new Size(530, 32);
            lblPageText.TabIndex = 1;
            lblPageText.Text = "Description";
            //
            // lblPageTitle
            //
            lblPageTitle.AutoSize = true;
            lblPageTitle.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            lblPageTitle.Location = new Point(8, 8);
            lblPageTitle.Name = "lblPageTitle";
            lblPageTitle.Size = new Size(29, 13);
            lblPageTitle.TabIndex = 0;
            lblPageTitle.Text = "Title";
            //
            // pbWizard
            //
            pbWizard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbWizard.BackgroundImageLayout = ImageLayout.None;
            pbWizard.Location = new Point(558, 6);
            pbWizard.Name = "pbWizard";
            pbWizard.Padding = new Padding(8);
            pbWizard.Size = new Size(48, 48);
            pbWizard.TabIndex = 21;
            pbWizard.TabStop = false;
            //
            // Separator1
            //
            Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Separator1.Enabled = false;
            Separator1.Location = new Point(0, 58);
            Separator1.Name = "Separator1";
            Separator1.Size = new Size(615, 2);
            Separator1.TabIndex = 2;
            Separator1.TabStop = false;
            //
            // Separator2
            //
            Separator2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Separator2.Enabled = false;
            Separator2.Location = new Point(0, 420);
            Separator2.Name = "Separator2";
            Separator2.Size = new Size(615, 2);
            Separator2.TabIndex = 25;
            Separator2.TabStop = false;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(526, 428);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            //
            // btnBack
            //
            btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBack.Enabled = false;
            btnBack.Location = new Point(359, 428);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(80, 24);
            btnBack.TabIndex = 0;
            btnBack.Text = "< &Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            //
            // btnNext
            //
            btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNext.Location = new Point(440, 428);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(80, 24);
            btnNext.TabIndex = 1;
            btnNext.Text = "&Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            //
            // pnlMain
            //
            pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlMain.Controls.Add(lblWhatInfo);
            pnlMain.Controls.Add(pnlInfo);
            pnlMain.Controls.Add(lblResetInfo);
            pnlMain.Controls.Add(lblImportInfo);
            pnlMain.Controls.Add(pbReset);
            pnlMain.Controls.Add(pbImport);
            pnlMain.Controls.Add(rdReset);
            pnlMain.Controls.Add(rdImport);
            pnlMain.Controls.Add(pbExport);
            pnlMain.Controls.Add(lblExportInfo);
            pnlMain.Controls.Add(rdExport);
            pnlMain.Location = new Point(0, 60);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(614, 359);
            pnlMain.TabIndex = 1;
            //
            // lblWhatInfo
            //
            lblWhatInfo.AutoSize = true;
            lblWhatInfo.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            lblWhatInfo.Location = new Point(24, 24);
            lblWhatInfo.Name = "lblWhatInfo";
            lblWhatInfo.Size = new Size(140, 13);
            lblWhatInfo.TabIndex = 0;
            lblWhatInfo.Text = "What do you want to do?";
            //
            // pnlInfo
            //
            pnlInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlInfo.Controls.Add(lblInfo);
            pnlInfo.Controls.Add(pbInfo);
            pnlInfo.Location = new Point(30, 329);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(550, 17);
            pnlInfo.TabIndex = 7;
            pnlInfo.Visible = false;
            //
            // lblInfo
            //
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(22, 2);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(33, 13);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "info...";
            //
            // pbInfo
            //
            pbInfo.Location = new Point(0, 0);
            pbInfo.Name = "pbInfo";
            pbInfo.Size = new Size(16, 16);
            pbInfo.TabIndex = 0;
            pbInfo.TabStop = false;
            //
            // lblResetInfo
            //
            lblResetInfo.Location = new Point(120, 279);
            lblResetInfo.Name = "lblResetInfo";
            lblResetInfo.Size = new Size(400, 42);
            lblResetInfo.TabIndex = 6;
            lblResetInfo.Text = "info...";
            //
            // lblImportInfo
            //
            lblImportInfo.Location = new Point(120, 189);
            lblImportInfo.Name = "lblImportInfo";
            lblImportInfo.Size = new Size(400, 42);
            lblImportInfo.TabIndex = 4;
            lblImportInfo.Text = "info...";
            //
            // pbReset
            //
            pbReset.Location = new Point(54, 254);
            pbReset.Name = "pbReset";
            pbReset.Size = new Size(32, 32);
            pbReset.TabIndex = 24;
            pbReset.TabStop = false;
            //
            // pbImport
            //
            pbImport.Location = new Point(54, 164);
            pbImport.Name = "pbImport";
            pbImport.Size = new Size(32, 32);
            pbImport.TabIndex = 23;
            pbImport.TabStop = false;
            //
            // rdReset
            //
            rdReset.AutoSize = true;
            rdReset.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdReset.Location = new Point(104, 254);
            rdReset.Name = "rdReset";
            rdReset.Size = new Size(98, 17);
            rdReset.TabIndex = 2;
            rdReset.Text = "Reset Settings";
            rdReset.UseVisualStyleBackColor = true;
            //
            // rdImport
            //
            rdImport.AutoSize = true;
            rdImport.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdImport.Location = new Point(104, 164);
            rdImport.Name = "rdImport";
            rdImport.Size = new Size(105, 17);
            rdImport.TabIndex = 1;
            rdImport.Text = "&Import Settings";
            rdImport.UseVisualStyleBackColor = true;
            //
            // pbExport
            //
            pbExport.Location = new Point(54, 74);
            pbExport.Name = "pbExport";
            pbExport.Size = new Size(32, 32);
            pbExport.TabIndex = 18;
            pbExport.TabStop = false;
            //
            // lblExportInfo
            //
            lblExportInfo.Location = new Point(120, 98);
            lblExportInfo.Name = "lblExportInfo";
            lblExportInfo.Size = new Size(400, 42);
            lblExportInfo.TabIndex = 2;
            lblExportInfo.Text = "info...";
            //
            // rdExport
            //
            rdExport.AutoSize = true;
            rdExport.Checked = true;
            rdExport.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdExport.Location = new Point(104, 74);
            rdExport.Name = "rdExport";
            rdExport.Size = new Size(104, 17);
            rdExport.TabIndex = 0;
            rdExport.TabStop = true;
            rdExport.Text = "&Export Settings";
            rdExport.UseVisualStyleBackColor = true;
            //
            // pnlSettings
            //
            pnlSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlSettings.Controls.Add(lblSettingInfo);
            pnlSettings.Controls.Add(label2);
            pnlSettings.Controls.Add(lblFolders);
            pnlSettings.Controls.Add(tvFolders);
            pnlSettings.Location = new Point(0, 60);
            pnlSettings.Name = "pnlSettings";
            pnlSettings.Size = new Size(614, 359);
            pnlSettings.TabIndex = 26;
            pnlSettings.Visible = false;
            //
            // lblSettingInfo
            //
            lblSettingInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            lblSettingInfo.Location = new Point(347, 60);
            lblSettingInfo.Name = "lblSettingInfo";
            lblSettingInfo.Size = new Size(234, 272);
            lblSettingInfo.TabIndex = 4;
            lblSettingInfo.Text = "setting info...";
            //
            // label2
            //
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(347, 40);
            label2.Name = "label2";
            label2.Size = new Size(63, 13);
            label2.TabIndex = 3;
            label2.Text = "Description:";
            //
            // lblFolders
            //
            lblFolders.AutoSize = true;
            lblFolders.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            lblFolders.Location = new Point(24, 24);
            lblFolders.Name = "lblFolders";
            lblFolders.Size = new Size(93, 13);
            lblFolders.TabIndex = 0;
            lblFolders.Text = "Which settings...";
            //
            // tvFolders
            //
            tvFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvFolders.CheckBoxes = true;
            tvFolders.FullRowSelect = true;
            tvFolders.Indent = 16;
            tvFolders.ItemHeight = 16;
            tvFolders.Location = new Point(27, 42);
            tvFolders.Name = "tvFolders";
            tvFolders.ShowLines = false;
            tvFolders.Size = new Size(300, 290);
            tvFolders.TabIndex = 1;
            tvFolders.AfterCheck += tvFolders_AfterCheck;
            tvFolders.AfterSelect += tvFolders_AfterSelect;
            //
            // pnlOptions
            //
            pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlOptions.Controls.Add(pnlExport);
            pnlOptions.Controls.Add(pnlImport);
            pnlOptions.Controls.Add(pnlBackup);
            pnlOptions.Location = new Point(0, 60);
            pnlOptions.Name = "pnlOptions";
            pnlOptions.Size = new Size(614, 359);
            pnlOptions.TabIndex = 27;
            pnlOptions.Visible = false;
            //
            // pnlExport
            //
            pnlExport.Controls.Add(btnExport);
            pnlExport.Controls.Add(txtExport);
            pnlExport.Controls.Add(lblExportOp);
            pnlExport.Location = new Point(36, 4);
            pnlExport.Name = "pnlExport";
            pnlExport.Size = new Size(546, 60);
            pnlExport.TabIndex = 0;
            pnlExport.Visible = false;
            //
            // btnExport
            //
            btnExport.Location = new Point(505, 29);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(24, 24);
            btnExport.TabIndex = 2;
            btnExport.Text = "...";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            //
            // txtExport
            //
            txtExport.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtExport.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtExport.Location = new Point(29, 30);
            txtExport.Name = "txtExport";
            txtExport.Size = new Size(474, 20);
            txtExport.TabIndex = 1;
            //
            // lblExportOp
            //
            lblExportOp.AutoSize = true;
            lblExportOp.Location = new Point(27, 8);
            lblExportOp.Name = "lblExportOp";
            lblExportOp.Size = new Size(33, 13);
            lblExportOp.TabIndex = 0;
            lblExportOp.Text = "info...";
            //
            // pnlImport
            //
            pnlImport.Controls.Add(lblImportOp);
            pnlImport.Controls.Add(cmbVersions);
            pnlImport.Controls.Add(rdImportVersion);
            pnlImport.Controls.Add(btnImport);
            pnlImport.Controls.Add(txtImport);
            pnlImport.Controls.Add(rdImportFile);
            pnlImport.Location = new Point(36, 67);
            pnlImport.Name = "pnlImport";
            pnlImport.Size = new Size(546, 154);
            pnlImport.TabIndex = 1;
            pnlImport.Visible = false;
            //
            // lblImportOp
            //
            lblImportOp.AutoSize = true;
            lblImportOp.Location = new Point(8, 8);
            lblImportOp.Name = "lblImportOp";
            lblImportOp.Size = new Size(33, 13);
            lblImportOp.TabIndex = 0;
            lblImportOp.Text = "info...";
            //
            // cmbVersions
            //
            cmbVersions.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVersions.Enabled = false;
            cmbVersions.FormattingEnabled = true;
            cmbVersions.Location = new Point(29, 123);
            cmbVersions.Name = "cmbVersions";
            cmbVersions.Size = new Size(200, 21);
            cmbVersions.TabIndex = 4;
            //
            // rdImportVersion
            //
            rdImportVersion.AutoSize = true;
            rdImportVersion.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdImportVersion.Location = new Point(10, 97);
            rdImportVersion.Name = "rdImportVersion";
            rdImportVersion.Size = new Size(182, 17);
            rdImportVersion.TabIndex = 1;
            rdImportVersion.Text = "Import from previous &versions";
            rdImportVersion.UseVisualStyleBackColor = true;
            rdImportVersion.CheckedChanged += rdImportFile_CheckedChanged;
            //
            // btnImport
            //
            btnImport.Location = new Point(505, 60);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(24, 24);
            btnImport.TabIndex = 3;
            btnImport.Text = "...";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            //
            // txtImport
            //
            txtImport.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtImport.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtImport.Location = new Point(29, 61);
            txtImport.Name = "txtImport";
            txtImport.Size = new Size(474, 20);
            txtImport.TabIndex = 2;
            //
            // rdImportFile
            //
            rdImportFile.AutoSize = true;
            rdImportFile.Checked = true;
            rdImportFile.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdImportFile.Location = new Point(10, 35);
            rdImportFile.Name = "rdImportFile";
            rdImportFile.Size = new Size(107, 17);
            rdImportFile.TabIndex = 0;
            rdImportFile.TabStop = true;
            rdImportFile.Text = "Import from &file";
            rdImportFile.UseVisualStyleBackColor = true;
            rdImportFile.CheckedChanged += rdImportFile_CheckedChanged;
            //
            // pnlBackup
            //
            pnlBackup.Controls.Add(btnBackup);
            pnlBackup.Controls.Add(txtBackup);
            pnlBackup.Controls.Add(rdNoSave);
            pnlBackup.Controls.Add(rdYesSave);
            pnlBackup.Controls.Add(lblBackupOp);
            pnlBackup.Location = new Point(36, 224);
            pnlBackup.Name = "pnlBackup";
            pnlBackup.Size = new Size(546, 130);
            pnlBackup.TabIndex = 2;
            pnlBackup.Visible = false;
            //
            // btnBackup
            //
            btnBackup.Location = new Point(505, 60);
            btnBackup.Name = "btnBackup";
            btnBackup.Size = new Size(24, 24);
            btnBackup.TabIndex = 2;
            btnBackup.Text = "...";
            btnBackup.UseVisualStyleBackColor = true;
            btnBackup.Click += btnExport_Click;
            //
            // txtBackup
            //
            txtBackup.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtBackup.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtBackup.Location = new Point(29, 61);
            txtBackup.Name = "txtBackup";
            txtBackup.Size = new Size(474, 20);
            txtBackup.TabIndex = 2;
            //
            // rdNoSave
            //
            rdNoSave.AutoSize = true;
            rdNoSave.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdNoSave.Location = new Point(9, 97);
            rdNoSave.Name = "rdNoSave";
            rdNoSave.Size = new Size(50, 17);
            rdNoSave.TabIndex = 1;
            rdNoSave.Text = "No...";
            rdNoSave.UseVisualStyleBackColor = true;
            rdNoSave.CheckedChanged += rdYesSave_CheckedChanged;
            //
            // rdYesSave
            //
            rdYesSave.AutoSize = true;
            rdYesSave.Checked = true;
            rdYesSave.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdYesSave.Location = new Point(10, 35);
            rdYesSave.Name = "rdYesSave";
            rdYesSave.Size = new Size(51, 17);
            rdYesSave.TabIndex = 0;
            rdYesSave.TabStop = true;
            rdYesSave.Text = "Yes...";
            rdYesSave.UseVisualStyleBackColor = true;
            rdYesSave.CheckedChanged += rdYesSave_CheckedChanged;
            //
            // lblBackupOp
            //
            lblBackupOp.AutoSize = true;
            lblBackupOp.Location = new Point(8, 8);
            lblBackupOp.Name = "lblBackupOp";
            lblBackupOp.Size = new Size(33, 13);
            lblBackupOp.TabIndex = 0;
            lblBackupOp.Text = "info...";
            //
            // frmImpExpWiz
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(614, 461);
            Controls.Add(btnCancel);
            Controls.Add(btnBack);
            Controls.Add(btnNext);
            Controls.Add(Separator2);
            Controls.Add(pnlBanner);
            Controls.Add(pnlMain);
            Controls.Add(pnlSettings);
            Controls.Add(pnlOptions);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmImpExpWiz";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Import and Export Settings Wizard";
            Load += frmImpExpWiz_Load;
            pnlBanner.ResumeLayout(false);
            pnlBanner.PerformLayout();
            ((ISupportInitialize)pbWizard).EndInit();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlInfo.ResumeLayout(false);
            pnlInfo.PerformLayout();
            ((ISupportInitialize)pbInfo).EndInit();
            ((ISupportInitialize)pbReset).EndInit();
            ((ISupportInitialize)pbImport).EndInit();
            ((ISupportInitialize)pbExport).EndInit();
            pnlSettings.ResumeLayout(false);
            pnlSettings.PerformLayout();
            pnlOptions.ResumeLayout(false);
            pnlExport.ResumeLayout(false);
            pnlExport.PerformLayout();
            pnlImport.ResumeLayout(false);
            pnlImport.PerformLayout();
            pnlBackup.ResumeLayout(false);
            pnlBackup.PerformLayout();
            ResumeLayout(false);
        }

        internal Panel pnlBanner;
        internal Label lblPageText;
        internal Label lblPageTitle;
        internal PictureBox pbWizard;
        internal Separator Separator1;
        internal Separator Separator2;
        internal Button btnCancel;
        internal Button btnBack;
        internal Button btnNext;
        internal Panel pnlMain;
        internal Panel pnlInfo;
        internal Label lblInfo;
        internal PictureBox pbInfo;
        internal Label lblResetInfo;
        internal Label lblImportInfo;
        internal PictureBox pbReset;
        internal PictureBox pbImport;
        internal RadioButton rdReset;
        internal RadioButton rdImport;
        internal PictureBox pbExport;
        internal Label lblExportInfo;
        internal RadioButton rdExport;
        private Label lblWhatInfo;
        private Panel pnlSettings;
        private Panel pnlOptions;
        private Label lblSettingInfo;
        private Label label2;
        private Label lblFolders;
        private TreeView tvFolders;
        private Panel pnlBackup;
        private Button btnBackup;
        private TextBox txtBackup;
        internal RadioButton rdNoSave;
        internal RadioButton rdYesSave;
        private Label lblBackupOp;
        private Panel pnlImport;
        private Button btnImport;
        private TextBox txtImport;
        internal RadioButton rdImportFile;
        private ComboBox cmbVersions;
        internal RadioButton rdImportVersion;
        private Panel pnlExport;
        private Label lblExportOp;
        private Button btnExport;
        private TextBox txtExport;
        private Label lblImportOp;

        /// <summary>
        /// Tree and backup state saved for one mode and restored when that mode is entered again.
        /// </summary>
        private class ViewInfo
        {
            public string? SelectedKey;
            public string[]? CheckedKeys;
            public bool SaveBackup;
        }

        /// <summary>
        /// One wizard page. A false result from Next or Previous cancels the move; a null delegate
        /// lets it proceed.
        /// </summary>
        private class StepInfo
        {
            public string? Title;
            public string? Description;
            public Panel? Page;
            public Func<bool>? Next;
            public Func<bool>? Previous;
        }
    }
}
