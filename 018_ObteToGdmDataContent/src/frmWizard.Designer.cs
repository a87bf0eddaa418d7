using System;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Controls;
using System.Drawing;
using System.Collections.Generic;

namespace ObteTo.Gdm.DataContent
{
    public partial class frmWizard : Form
    {
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizard));
            btnCancel = new Button();
            btnNext = new Button();
            pnlSecurity = new Panel();
            rptWorkgroups = new AxXtremeReportControl.AxReportControl();
            label1 = new Label();
            cmbPolicyGroup = new ComboBox();
            btnAdd = new Button();
            label3 = new Label();
            pnlContacts = new Panel();
            lvContacts = new ListView();
            tsContacts = new ToolStrip();
            tbDeleteContact = new ToolStripButton();
            tbEditContact = new ToolStripButton();
            tbNewContact = new ToolStripButton();
            pnlQC = new Panel();
            lvQuality = new ListView();
            tsChecks = new ToolStrip();
            tbDeleteCheck = new ToolStripButton();
            tbEditCheck = new ToolStripButton();
            tbNewCheck = new ToolStripButton();
            separator1 = new Separator();
            separator2 = new Separator();
            btnBack = new Button();
            panel1 = new Panel();
            lblPageDesc = new Label();
            pbDataset = new PictureBox();
            lblTitle = new Label();
            pnlInit = new Panel();
            pbDataPackage = new PictureBox();
            lblCDataPackage = new Label();
            rdDataPackage = new RadioButton();
            chkEdit = new CheckBox();
            cmbContent = new ComboBox();
            lblCDataSet = new Label();
            lblCContent = new Label();
            lblCSupplier = new Label();
            pbCategories = new PictureBox();
            pbResource = new PictureBox();
            pbSupplier = new PictureBox();
            rdDataset = new RadioButton();
            rbDataContent = new RadioButton();
            rdDataSupplier = new RadioButton();
            pnlDataContent = new Panel();
            txtDataContentDetails = new TextBox();
            cmbSupplier = new ComboBox();
            label6 = new Label();
            txtDataContentName = new TextBox();
            label8 = new Label();
            txtRespQuality = new ComboBox();
            txtRespOwner = new ComboBox();
            txtRespLicense = new ComboBox();
            txtStarRating = new StarRating();
            label7 = new Label();
            txtDataContentCode = new TextBox();
            label9 = new Label();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            pnlSupplier = new Panel();
            txtDataSupplierDetails = new TextBox();
            label16 = new Label();
            label18 = new Label();
            txtDataSupplierName = new TextBox();
            txtDataSupplierCode = new TextBox();
            label23 = new Label();
            pnlDataset = new Panel();
            cmbDataset = new ComboBox();
            label21 = new Label();
            txtDatasetDetails = new TextBox();
            label17 = new Label();
            label19 = new Label();
            txtDatasetName = new TextBox();
            txtDatasetCode = new TextBox();
            label20 = new Label();
            pnlDataPackage = new Panel();
            txtMarket = new ComboBox();
            txtCommodity = new ComboBox();
            label27 = new Label();
            label26 = new Label();
            label25 = new Label();
            cmbType = new ComboBox();
            txtDtPkgDetails = new TextBox();
            txtDataPackageName = new TextBox();
            txtDataPackageCode = new TextBox();
            label22 = new Label();
            label11 = new Label();
            label10 = new Label();
            btnFinish = new Button();
            lvLicenses = new ListView();
            lvUsers = new ListView();
            pbUsers = new PictureBox();
            label2 = new Label();
            tsUsers = new ToolStrip();
            tbRemoveUser = new ToolStripButton();
            tbAddUser = new ToolStripButton();
            tsLicense = new ToolStrip();
            tbDeleteLicense = new ToolStripButton();
            tbEditLicense = new ToolStripButton();
            tbAddLicense = new ToolStripButton();
            pnlLicense = new Panel();
            pnlSetPackage = new Panel();
            tsDataset = new ToolStrip();
            tbNewDataset = new ToolStripButton();
            tbEditDataset = new ToolStripButton();
            tbDeleteDataset = new ToolStripButton();
            lvDataset = new ListView();
            pnlAssociateSetPkg = new Panel();
            rptDatasets = new AxXtremeReportControl.AxReportControl();
            label4 = new Label();
            cmbDataPackage = new ComboBox();
            btnAddDataset = new Button();
            label28 = new Label();
            pnlSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rptWorkgroups).BeginInit();
            pnlContacts.SuspendLayout();
            tsContacts.SuspendLayout();
            pnlQC.SuspendLayout();
            tsChecks.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbDataset).BeginInit();
            pnlInit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbDataPackage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbCategories).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbResource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbSupplier).BeginInit();
            pnlDataContent.SuspendLayout();
            pnlSupplier.SuspendLayout();
            pnlDataset.SuspendLayout();
            pnlDataPackage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbUsers).BeginInit();
            tsUsers.SuspendLayout();
            tsLicense.SuspendLayout();
            pnlLicense.SuspendLayout();
            pnlSetPackage.SuspendLayout();
            tsDataset.SuspendLayout();
            pnlAssociateSetPkg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rptDatasets).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(494, 368);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            btnNext.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnNext.Location = new Point(332, 369);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(75, 23);
            btnNext.TabIndex = 6;
            btnNext.Text = "Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new System.EventHandler(btnNext_Click);
            // 
            // pnlSecurity
            // 
            pnlSecurity.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlSecurity.Controls.Add(rptWorkgroups);
            pnlSecurity.Controls.Add(label1);
            pnlSecurity.Controls.Add(cmbPolicyGroup);
            pnlSecurity.Controls.Add(btnAdd);
            pnlSecurity.Controls.Add(label3);
            pnlSecurity.Location = new Point(0, 60);
            pnlSecurity.Name = "pnlSecurity";
            pnlSecurity.Size = new Size(573, 300);
            pnlSecurity.TabIndex = 42;
            // 
            // rptWorkgroups
            // 
            rptWorkgroups.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            rptWorkgroups.Location = new Point(14, 61);
            rptWorkgroups.Name = "rptWorkgroups";
            rptWorkgroups.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptWorkgroups.OcxState")));
            rptWorkgroups.Size = new Size(484, 225);
            rptWorkgroups.TabIndex = 12;
            rptWorkgroups.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptWorkgroups_KeyDownEvent);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(11, 45);
            label1.Name = "label1";
            label1.Size = new Size(68, 13);
            label1.TabIndex = 14;
            label1.Text = "Workgroups:";
            // 
            // cmbPolicyGroup
            // 
            cmbPolicyGroup.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            cmbPolicyGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPolicyGroup.FormattingEnabled = true;
            cmbPolicyGroup.Location = new Point(140, 10);
            cmbPolicyGroup.Name = "cmbPolicyGroup";
            cmbPolicyGroup.Size = new Size(358, 21);
            cmbPolicyGroup.TabIndex = 0;
            cmbPolicyGroup.SelectedIndexChanged += new System.EventHandler(cmbPolicyGroup_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            btnAdd.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnAdd.Location = new Point(504, 61);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(60, 24);
            btnAdd.TabIndex = 13;
            btnAdd.Text = "Add...";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(11, 12);
            label3.Name = "label3";
            label3.Size = new Size(68, 13);
            label3.TabIndex = 7;
            label3.Text = "Policy group:";
            // 
            // pnlContacts
            // 
            pnlContacts.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlContacts.Controls.Add(lvContacts);
            pnlContacts.Controls.Add(tsContacts);
            pnlContacts.Location = new Point(0, 60);
            pnlContacts.Name = "pnlContacts";
            pnlContacts.Size = new Size(573, 300);
            pnlContacts.TabIndex = 14;
            pnlContacts.Visible = false;
            // 
            // lvContacts
            // 
            lvContacts.AllowColumnReorder = true;
            lvContacts.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            lvContacts.FullRowSelect = true;
            lvContacts.HideSelection = false;
            lvContacts.Location = new Point(12, 37);
            lvContacts.MultiSelect = false;
            lvContacts.Name = "lvContacts";
            lvContacts.Size = new Size(548, 249);
            lvContacts.Sorting = SortOrder.Ascending;
            lvContacts.TabIndex = 0;
            lvContacts.UseCompatibleStateImageBehavior = false;
            lvContacts.View = View.Details;
            lvContacts.SelectedIndexChanged += new System.EventHandler(lvContacts_SelectedIndexChanged);
            lvContacts.DoubleClick += new System.EventHandler(lvContacts_DoubleClick);
            // 
            // tsContacts
            // 
            tsContacts.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            tsContacts.AutoSize = false;
            tsContacts.BackColor = SystemColors.Control;
            tsContacts.Dock = DockStyle.None;
            tsContacts.GripStyle = ToolStripGripStyle.Hidden;
            tsContacts.Items.AddRange(new ToolStripItem[] { tbDeleteContact, tbEditContact, tbNewContact });
            tsContacts.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsContacts.Location = new Point(406, 8);
            tsContacts.Name = "tsContacts";
            tsContacts.RightToLeft = RightToLeft.Yes;
            tsContacts.Size = new Size(154, 25);
            tsContacts.TabIndex = 1;
            tsContacts.Text = "toolStrip2";
            tsContacts.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // 
            // tbDeleteContact
            // 
            tbDeleteContact.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbDeleteContact.Enabled = false;
            tbDeleteContact.Image = ((Image)(resources.GetObject("tbDeleteContact.Image")));
            tbDeleteContact.ImageTransparentColor = Color.Magenta;
            tbDeleteContact.Name = "tbDeleteContact";
            tbDeleteContact.Size = new Size(23, 22);
            tbDeleteContact.Text = "&Delete";
            tbDeleteContact.ToolTipText = "Delete";
            // 
            // tbEditContact
            // 
            tbEditContact.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbEditContact.Enabled = false;
            tbEditContact.Image = ((Image)(resources.GetObject("tbEditContact.Image")));
            tbEditContact.ImageTransparentColor = Color.Magenta;
            tbEditContact.Name = "tbEditContact";
            tbEditContact.Size = new Size(23, 22);
            tbEditContact.Text = "&Edit";
            tbEditContact.ToolTipText = "Edit";
            // 
            // tbNewContact
            // 
            tbNewContact.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbNewContact.Image = ((Image)(resources.GetObject("tbNewContact.Image")));
            tbNewContact.ImageTransparentColor = Color.Magenta;
            tbNewContact.Name = "tbNewContact";
            tbNewContact.Size = new Size(23, 22);
            tbNewContact.Text = "&New";
            tbNewContact.TextDirection = ToolStripTextDirection.Horizontal;
            tbNewContact.ToolTipText = "New";
            // 
            // pnlQC
            // 
            pnlQC.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlQC.Controls.Add(lvQuality);
            pnlQC.Controls.Add(tsChecks);
            pnlQC.Location = new Point(0, 60);
            pnlQC.Name = "pnlQC";
            pnlQC.Size = new Size(573, 300);
            pnlQC.TabIndex = 13;
            pnlQC.Visible = false;
            // 
            // lvQuality
            // 
            lvQuality.AllowColumnReorder = true;
            lvQuality.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            lvQuality.FullRowSelect = true;
            lvQuality.HideSelection = false;
            lvQuality.Location = new Point(12, 37);
            lvQuality.MultiSelect = false;
            lvQuality.Name = "lvQuality";
            lvQuality.Size = new Size(548, 249);
            lvQuality.Sorting = SortOrder.Ascending;
            lvQuality.TabIndex = 0;
            lvQuality.UseCompatibleStateImageBehavior = false;
            lvQuality.View = View.Details;
            lvQuality.SelectedIndexChanged += new System.EventHandler(lvQuality_SelectedIndexChanged);
            lvQuality.DoubleClick += new System.EventHandler(lvQuality_DoubleClick);
            // 
            // tsChecks
            // 
            tsChecks.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            tsChecks.AutoSize = false;
            tsChecks.BackColor = SystemColors.Control;
            tsChecks.Dock = DockStyle.None;
            tsChecks.GripStyle = ToolStripGripStyle.Hidden;
            tsChecks.Items.AddRange(new ToolStripItem[] { tbDeleteCheck, tbEditCheck, tbNewCheck });
            tsChecks.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsChecks.Location = new Point(402, 8);
            tsChecks.Name = "tsChecks";
            tsChecks.RightToLeft = RightToLeft.Yes;
            tsChecks.Size = new Size(158, 25);
            tsChecks.TabIndex = 1;
            tsChecks.Text = "toolStrip1";
            tsChecks.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // 
            // tbDeleteCheck
            // 
            tbDeleteCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbDeleteCheck.Enabled = false;
            tbDeleteCheck.Image = ((Image)(resources.GetObject("tbDeleteCheck.Image")));
            tbDeleteCheck.ImageTransparentColor = Color.Magenta;
            tbDeleteCheck.Name = "tbDeleteCheck";
            tbDeleteCheck.Size = new Size(23, 22);
            tbDeleteCheck.Text = "&Delete";
            tbDeleteCheck.ToolTipText = "Delete";
            // 
            // tbEditCheck
            // 
            tbEditCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbEditCheck.Enabled = false;
            tbEditCheck.Image = ((Image)(resources.GetObject("tbEditCheck.Image")));
            tbEditCheck.ImageTransparentColor = Color.Magenta;
            tbEditCheck.Name = "tbEditCheck";
            tbEditCheck.Size = new Size(23, 22);
            tbEditCheck.Text = "&Edit";
            tbEditCheck.ToolTipText = "Edit";
            // 
            // tbNewCheck
            // 
            tbNewCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbNewCheck.Image = ((Image)(resources.GetObject("tbNewCheck.Image")));
            tbNewCheck.ImageTransparentColor = Color.Magenta;
            tbNewCheck.Name = "tbNewCheck";
            tbNewCheck.Size = new Size(23, 22);
            tbNewCheck.Text = "&New";
            tbNewCheck.TextDirection = ToolStripTextDirection.Horizontal;
            tbNewCheck.ToolTipText = "New";
            // 
            // separator1
            // 
            separator1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            separator1.Location = new Point(0, 58);
            separator1.Name = "separator1";
            separator1.Size = new Size(576, 2);
            separator1.TabIndex = 9;
            // 
            // separator2
            // 
            separator2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            separator2.Location = new Point(-3, 361);
            separator2.Name = "separator2";
            separator2.Size = new Size(576, 2);
            separator2.TabIndex = 10;
            // 
            // btnBack
            // 
            btnBack.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnBack.Enabled = false;
            btnBack.Location = new Point(251, 369);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(75, 23);
            btnBack.TabIndex = 9;
            btnBack.Text = "< Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += new System.EventHandler(btnBack_Click);
            // 
            // panel1
            // 
            panel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            panel1.BackColor = SystemColors.Window;
            panel1.Controls.Add(lblPageDesc);
            panel1.Controls.Add(pbDataset);
            panel1.Controls.Add(lblTitle);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(573, 60);
            panel1.TabIndex = 0;
            // 
            // lblPageDesc
            // 
            lblPageDesc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            lblPageDesc.Location = new Point(6, 25);
            lblPageDesc.Name = "lblPageDesc";
            lblPageDesc.Size = new Size(498, 30);
            lblPageDesc.TabIndex = 1;
            lblPageDesc.Text = "description";
            // 
            // pbDataset
            // 
            pbDataset.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            pbDataset.BackColor = Color.White;
            pbDataset.Location = new Point(519, 6);
            pbDataset.Name = "pbDataset";
            pbDataset.Padding = new Padding(8);
            pbDataset.Size = new Size(48, 48);
            pbDataset.TabIndex = 22;
            pbDataset.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(6, 10);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(29, 13);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Title";
            // 
            // pnlInit
            // 
            pnlInit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlInit.Controls.Add(pbDataPackage);
            pnlInit.Controls.Add(lblCDataPackage);
            pnlInit.Controls.Add(rdDataPackage);
            pnlInit.Controls.Add(chkEdit);
            pnlInit.Controls.Add(cmbContent);
            pnlInit.Controls.Add(lblCDataSet);
            pnlInit.Controls.Add(lblCContent);
            pnlInit.Controls.Add(lblCSupplier);
            pnlInit.Controls.Add(pbCategories);
            pnlInit.Controls.Add(pbResource);
            pnlInit.Controls.Add(pbSupplier);
            pnlInit.Controls.Add(rdDataset);
            pnlInit.Controls.Add(rbDataContent);
            pnlInit.Controls.Add(rdDataSupplier);
            pnlInit.Location = new Point(0, 60);
            pnlInit.Name = "pnlInit";
            pnlInit.Size = new Size(573, 300);
            pnlInit.TabIndex = 23;
            // 
            // pbDataPackage
            // 
            pbDataPackage.Location = new Point(23, 150);
            pbDataPackage.Name = "pbDataPackage";
            pbDataPackage.Size = new Size(32, 32);
            pbDataPackage.TabIndex = 21;
            pbDataPackage.TabStop = false;
            // 
            // lblCDataPackage
            // 
            lblCDataPackage.AutoSize = true;
            lblCDataPackage.Location = new Point(82, 169);
            lblCDataPackage.Name = "lblCDataPackage";
            lblCDataPackage.Size = new Size(33, 13);
            lblCDataPackage.TabIndex = 20;
            lblCDataPackage.Text = "info...";
            // 
            // rdDataPackage
            // 
            rdDataPackage.AutoSize = true;
            rdDataPackage.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            rdDataPackage.Location = new Point(65, 149);
            rdDataPackage.Name = "rdDataPackage";
            rdDataPackage.Size = new Size(95, 17);
            rdDataPackage.TabIndex = 3;
            rdDataPackage.TabStop = true;
            rdDataPackage.Text = "Data Package";
            rdDataPackage.UseVisualStyleBackColor = true;
            rdDataPackage.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // chkEdit
            // 
            chkEdit.AutoSize = true;
            chkEdit.Location = new Point(62, 202);
            chkEdit.Name = "chkEdit";
            chkEdit.Size = new Size(97, 17);
            chkEdit.TabIndex = 4;
            chkEdit.Text = "Edit an existing";
            chkEdit.UseVisualStyleBackColor = true;
            chkEdit.CheckedChanged += new System.EventHandler(CheckBox_CheckedChanged);
            // 
            // cmbContent
            // 
            cmbContent.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbContent.Enabled = false;
            cmbContent.FormattingEnabled = true;
            cmbContent.IntegralHeight = false;
            cmbContent.Location = new Point(62, 223);
            cmbContent.MaxLength = 64;
            cmbContent.Name = "cmbContent";
            cmbContent.Size = new Size(270, 21);
            cmbContent.TabIndex = 5;
            cmbContent.SelectedIndexChanged += new System.EventHandler(cmbContent_SelectedIndexChanged);
            cmbContent.EnabledChanged += new EventHandler(cmbContent_SelectedIndexChanged);
            // 
            // lblCDataSet
            // 
            lblCDataSet.AutoSize = true;
            lblCDataSet.Location = new Point(82, 125);
            lblCDataSet.Name = "lblCDataSet";
            lblCDataSet.Size = new Size(33, 13);
            lblCDataSet.TabIndex = 8;
            lblCDataSet.Text = "info...";
            // 
            // lblCContent
            // 
            lblCContent.AutoSize = true;
            lblCContent.Location = new Point(82, 84);
            lblCContent.Name = "lblCContent";
            lblCContent.Size = new Size(33, 13);
            lblCContent.TabIndex = 7;
            lblCContent.Text = "info...";
            // 
            // lblCSupplier
            // 
            lblCSupplier.AutoSize = true;
            lblCSupplier.Location = new Point(82, 42);
            lblCSupplier.Name = "lblCSupplier";
            lblCSupplier.Size = new Size(33, 13);
            lblCSupplier.TabIndex = 6;
            lblCSupplier.Text = "info...";
            // 
            // pbCategories
            // 
            pbCategories.Location = new Point(23, 108);
            pbCategories.Name = "pbCategories";
            pbCategories.Size = new Size(32, 32);
            pbCategories.TabIndex = 5;
            pbCategories.TabStop = false;
            // 
            // pbResource
            // 
            pbResource.Location = new Point(23, 68);
            pbResource.Name = "pbResource";
            pbResource.Size = new Size(32, 32);
            pbResource.TabIndex = 4;
            pbResource.TabStop = false;
            // 
            // pbSupplier
            // 
            pbSupplier.Location = new Point(23, 25);
            pbSupplier.Name = "pbSupplier";
            pbSupplier.Size = new Size(32, 32);
            pbSupplier.TabIndex = 3;
            pbSupplier.TabStop = false;
            // 
            // rdDataset
            // 
            rdDataset.AutoSize = true;
            rdDataset.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdDataset.Location = new Point(65, 108);
            rdDataset.Name = "rdDataset";
            rdDataset.Size = new Size(64, 17);
            rdDataset.TabIndex = 2;
            rdDataset.Tag = "Dataset";
            rdDataset.Text = "Dataset";
            rdDataset.UseVisualStyleBackColor = true;
            rdDataset.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // rbDataContent
            // 
            rbDataContent.AutoSize = true;
            rbDataContent.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rbDataContent.Location = new Point(65, 68);
            rbDataContent.Name = "rbDataContent";
            rbDataContent.Size = new Size(67, 17);
            rbDataContent.TabIndex = 1;
            rbDataContent.Tag = "Datacontent";
            rbDataContent.Text = "Content";
            rbDataContent.UseVisualStyleBackColor = true;
            rbDataContent.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // rdDataSupplier
            // 
            rdDataSupplier.AutoSize = true;
            rdDataSupplier.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rdDataSupplier.Location = new Point(65, 25);
            rdDataSupplier.Name = "rdDataSupplier";
            rdDataSupplier.Size = new Size(68, 17);
            rdDataSupplier.TabIndex = 0;
            rdDataSupplier.Tag = "Supplier";
            rdDataSupplier.Text = "Supplier";
            rdDataSupplier.UseVisualStyleBackColor = true;
            rdDataSupplier.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // pnlDataContent
            // 
            pnlDataContent.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlDataContent.Controls.Add(txtDataContentDetails);
            pnlDataContent.Controls.Add(cmbSupplier);
            pnlDataContent.Controls.Add(label6);
            pnlDataContent.Controls.Add(txtDataContentName);
            pnlDataContent.Controls.Add(label8);
            pnlDataContent.Controls.Add(txtRespQuality);
            pnlDataContent.Controls.Add(txtRespOwner);
            pnlDataContent.Controls.Add(txtRespLicense);
            pnlDataContent.Controls.Add(txtStarRating);
            pnlDataContent.Controls.Add(label7);
            pnlDataContent.Controls.Add(txtDataContentCode);
            pnlDataContent.Controls.Add(label9);
            pnlDataContent.Controls.Add(label12);
            pnlDataContent.Controls.Add(label13);
            pnlDataContent.Controls.Add(label14);
            pnlDataContent.Controls.Add(label15);
            pnlDataContent.Location = new Point(0, 60);
            pnlDataContent.Name = "pnlDataContent";
            pnlDataContent.Size = new Size(573, 300);
            pnlDataContent.TabIndex = 47;
            // 
            // txtDataContentDetails
            // 
            txtDataContentDetails.Location = new Point(140, 109);
            txtDataContentDetails.MaxLength = 4000;
            txtDataContentDetails.Multiline = true;
            txtDataContentDetails.Name = "txtDataContentDetails";
            txtDataContentDetails.Size = new Size(270, 45);
            txtDataContentDetails.TabIndex = 5;
            // 
            // cmbSupplier
            // 
            cmbSupplier.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSupplier.FormattingEnabled = true;
            cmbSupplier.IntegralHeight = false;
            cmbSupplier.Location = new Point(140, 61);
            cmbSupplier.MaxLength = 64;
            cmbSupplier.Name = "cmbSupplier";
            cmbSupplier.Size = new Size(270, 21);
            cmbSupplier.TabIndex = 3;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(11, 64);
            label6.Name = "label6";
            label6.Size = new Size(48, 13);
            label6.TabIndex = 37;
            label6.Text = "Supplier:";
            // 
            // txtDataContentName
            // 
            txtDataContentName.Location = new Point(140, 35);
            txtDataContentName.MaxLength = 250;
            txtDataContentName.Name = "txtDataContentName";
            txtDataContentName.Size = new Size(270, 20);
            txtDataContentName.TabIndex = 2;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(11, 35);
            label8.Name = "label8";
            label8.Size = new Size(38, 13);
            label8.TabIndex = 36;
            label8.Text = "Name:";
            // 
            // txtRespQuality
            // 
            txtRespQuality.FormattingEnabled = true;
            txtRespQuality.IntegralHeight = false;
            txtRespQuality.Location = new Point(140, 214);
            txtRespQuality.MaxLength = 250;
            txtRespQuality.Name = "txtRespQuality";
            txtRespQuality.Size = new Size(270, 21);
            txtRespQuality.Sorted = true;
            txtRespQuality.TabIndex = 8;
            // 
            // txtRespOwner
            // 
            txtRespOwner.FormattingEnabled = true;
            txtRespOwner.IntegralHeight = false;
            txtRespOwner.Location = new Point(140, 187);
            txtRespOwner.MaxLength = 250;
            txtRespOwner.Name = "txtRespOwner";
            txtRespOwner.Size = new Size(270, 21);
            txtRespOwner.Sorted = true;
            txtRespOwner.TabIndex = 7;
            // 
            // txtRespLicense
            // 
            txtRespLicense.FormattingEnabled = true;
            txtRespLicense.IntegralHeight = false;
            txtRespLicense.Location = new Point(140, 160);
            txtRespLicense.MaxLength = 250;
            txtRespLicense.Name = "txtRespLicense";
            txtRespLicense.Size = new Size(270, 21);
            txtRespLicense.Sorted = true;
            txtRespLicense.TabIndex = 6;
            // 
            // txtStarRating
            // 
            txtStarRating.Location = new Point(140, 88);
            txtStarRating.MaximumSize = new Size(130, 15);
            txtStarRating.MaxStars = 10;
            txtStarRating.MinimumSize = new Size(130, 15);
            txtStarRating.Name = "txtStarRating";
            txtStarRating.Size = new Size(130, 15);
            txtStarRating.TabIndex = 4;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(11, 112);
            label7.Name = "label7";
            label7.Size = new Size(42, 13);
            label7.TabIndex = 35;
            label7.Text = "Details:";
            // 
            // txtDataContentCode
            // 
            txtDataContentCode.Location = new Point(140, 9);
            txtDataContentCode.MaxLength = 50;
            txtDataContentCode.Name = "txtDataContentCode";
            txtDataContentCode.Size = new Size(270, 20);
            txtDataContentCode.TabIndex = 1;
            txtDataContentCode.TextChanged += new System.EventHandler(txtCode_TextChanged);
            txtDataContentCode.Enter += new System.EventHandler(txtCode_Enter);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(11, 217);
            label9.Name = "label9";
            label9.Size = new Size(101, 13);
            label9.TabIndex = 31;
            label9.Text = "Responsible quality:";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(11, 190);
            label12.Name = "label12";
            label12.Size = new Size(100, 13);
            label12.TabIndex = 29;
            label12.Text = "Responsible owner:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(11, 163);
            label13.Name = "label13";
            label13.Size = new Size(104, 13);
            label13.TabIndex = 27;
            label13.Text = "Responsible license:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(11, 88);
            label14.Name = "label14";
            label14.Size = new Size(63, 13);
            label14.TabIndex = 26;
            label14.Text = "Importance:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(11, 11);
            label15.Name = "label15";
            label15.Size = new Size(35, 13);
            label15.TabIndex = 23;
            label15.Text = "Code:";
            // 
            // pnlSupplier
            // 
            pnlSupplier.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlSupplier.Controls.Add(txtDataSupplierDetails);
            pnlSupplier.Controls.Add(label16);
            pnlSupplier.Controls.Add(label18);
            pnlSupplier.Controls.Add(txtDataSupplierName);
            pnlSupplier.Controls.Add(txtDataSupplierCode);
            pnlSupplier.Controls.Add(label23);
            pnlSupplier.Location = new Point(0, 60);
            pnlSupplier.Name = "pnlSupplier";
            pnlSupplier.Size = new Size(573, 300);
            pnlSupplier.TabIndex = 50;
            // 
            // txtDataSupplierDetails
            // 
            txtDataSupplierDetails.Location = new Point(140, 61);
            txtDataSupplierDetails.MaxLength = 1000;
            txtDataSupplierDetails.Multiline = true;
            txtDataSupplierDetails.Name = "txtDataSupplierDetails";
            txtDataSupplierDetails.Size = new Size(270, 45);
            txtDataSupplierDetails.TabIndex = 3;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(11, 64);
            label16.Name = "label16";
            label16.Size = new Size(42, 13);
            label16.TabIndex = 39;
            label16.Text = "Details:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(11, 35);
            label18.Name = "label18";
            label18.Size = new Size(38, 13);
            label18.TabIndex = 25;
            label18.Text = "Name:";
            // 
            // txtDataSupplierName
            // 
            txtDataSupplierName.Location = new Point(140, 35);
            txtDataSupplierName.MaxLength = 255;
            txtDataSupplierName.Name = "txtDataSupplierName";
            txtDataSupplierName.Size = new Size(270, 20);
            txtDataSupplierName.TabIndex = 2;
            // 
            // txtDataSupplierCode
            // 
            txtDataSupplierCode.Location = new Point(140, 9);
            txtDataSupplierCode.MaxLength = 20;
            txtDataSupplierCode.Name = "txtDataSupplierCode";
            txtDataSupplierCode.Size = new Size(270, 20);
            txtDataSupplierCode.TabIndex = 1;
            txtDataSupplierCode.TextChanged += new System.EventHandler(txtCode_TextChanged);
            txtDataSupplierCode.Enter += new System.EventHandler(txtCode_Enter);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(11, 11);
            label23.Name = "label23";
            label23.Size = new Size(35, 13);
            label23.TabIndex = 23;
            label23.Text = "Code:";
            // 
            // pnlDataset
            // 
            pnlDataset.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlDataset.Controls.Add(cmbDataset);
            pnlDataset.Controls.Add(label21);
            pnlDataset.Controls.Add(txtDatasetDetails);
            pnlDataset.Controls.Add(label17);
            pnlDataset.Controls.Add(label19);
            pnlDataset.Controls.Add(txtDatasetName);
            pnlDataset.Controls.Add(txtDatasetCode);
            pnlDataset.Controls.Add(label20);
            pnlDataset.Location = new Point(0, 60);
            pnlDataset.Name = "pnlDataset";
            pnlDataset.Size = new Size(573, 300);
            pnlDataset.TabIndex = 51;
            // 
            // cmbDataset
            // 
            cmbDataset.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDataset.FormattingEnabled = true;
            cmbDataset.IntegralHeight = false;
            cmbDataset.Location = new Point(141, 61);
            cmbDataset.MaxLength = 64;
            cmbDataset.Name = "cmbDataset";
            cmbDataset.Size = new Size(270, 21);
            cmbDataset.TabIndex = 3;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(11, 64);
            label21.Name = "label21";
            label21.Size = new Size(47, 13);
            label21.TabIndex = 50;
            label21.Text = "Content:";
            // 
            // txtDatasetDetails
            // 
            txtDatasetDetails.Location = new Point(140, 88);
            txtDatasetDetails.MaxLength = 4000;
            txtDatasetDetails.Multiline = true;
            txtDatasetDetails.Name = "txtDatasetDetails";
            txtDatasetDetails.Size = new Size(270, 45);
            txtDatasetDetails.TabIndex = 4;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(11, 91);
            label17.Name = "label17";
            label17.Size = new Size(42, 13);
            label17.TabIndex = 39;
            label17.Text = "Details:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(11, 35);
            label19.Name = "label19";
            label19.Size = new Size(38, 13);
            label19.TabIndex = 25;
            label19.Text = "Name:";
            // 
            // txtDatasetName
            // 
            txtDatasetName.Location = new Point(141, 35);
            txtDatasetName.MaxLength = 250;
            txtDatasetName.Name = "txtDatasetName";
            txtDatasetName.Size = new Size(270, 20);
            txtDatasetName.TabIndex = 2;
            // 
            // txtDatasetCode
            // 
            txtDatasetCode.Location = new Point(141, 9);
            txtDatasetCode.MaxLength = 50;
            txtDatasetCode.Name = "txtDatasetCode";
            txtDatasetCode.Size = new Size(270, 20);
            txtDatasetCode.TabIndex = 1;
            txtDatasetCode.TextChanged += new System.EventHandler(txtCode_TextChanged);
            txtDatasetCode.Enter += new System.EventHandler(txtCode_Enter);
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(11, 11);
            label20.Name = "label20";
            label20.Size = new Size(35, 13);
            label20.TabIndex = 23;
            label20.Text = "Code:";
            // 
            // pnlDataPackage
            // 
            pnlDataPackage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlDataPackage.Controls.Add(txtMarket);
            pnlDataPackage.Controls.Add(txtCommodity);
            pnlDataPackage.Controls.Add(label27);
            pnlDataPackage.Controls.Add(label26);
            pnlDataPackage.Controls.Add(label25);
            pnlDataPackage.Controls.Add(cmbType);
            pnlDataPackage.Controls.Add(txtDtPkgDetails);
            pnlDataPackage.Controls.Add(txtDataPackageName);
            pnlDataPackage.Controls.Add(txtDataPackageCode);
            pnlDataPackage.Controls.Add(label22);
            pnlDataPackage.Controls.Add(label11);
            pnlDataPackage.Controls.Add(label10);
            pnlDataPackage.Location = new Point(0, 60);
            pnlDataPackage.Name = "pnlDataPackage";
            pnlDataPackage.Size = new Size(573, 300);
            pnlDataPackage.TabIndex = 51;
            // 
            // txtMarket
            // 
            txtMarket.FormattingEnabled = true;
            txtMarket.IntegralHeight = false;
            txtMarket.Location = new Point(140, 85);
            txtMarket.MaxLength = 100;
            txtMarket.Name = "txtMarket";
            txtMarket.Size = new Size(269, 21);
            txtMarket.TabIndex = 4;
            // 
            // txtCommodity
            // 
            txtCommodity.FormattingEnabled = true;
            txtCommodity.IntegralHeight = false;
            txtCommodity.Location = new Point(140, 58);
            txtCommodity.MaxLength = 100;
            txtCommodity.Name = "txtCommodity";
            txtCommodity.Size = new Size(269, 21);
            txtCommodity.TabIndex = 3;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new Point(11, 91);
            label27.Name = "label27";
            label27.Size = new Size(43, 13);
            label27.TabIndex = 11;
            label27.Text = "Market:";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(11, 64);
            label26.Name = "label26";
            label26.Size = new Size(61, 13);
            label26.TabIndex = 10;
            label26.Text = "Commodity:";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(11, 118);
            label25.Name = "label25";
            label25.Size = new Size(34, 13);
            label25.TabIndex = 9;
            label25.Text = "Type:";
            // 
            // cmbType
            // 
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Location = new Point(140, 112);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(269, 21);
            cmbType.TabIndex = 5;
            // 
            // txtDtPkgDetails
            // 
            txtDtPkgDetails.Location = new Point(140, 139);
            txtDtPkgDetails.MaxLength = 1000;
            txtDtPkgDetails.Multiline = true;
            txtDtPkgDetails.Name = "txtDtPkgDetails";
            txtDtPkgDetails.Size = new Size(269, 47);
            txtDtPkgDetails.TabIndex = 6;
            // 
            // txtDataPackageName
            // 
            txtDataPackageName.Location = new Point(140, 32);
            txtDataPackageName.MaxLength = 255;
            txtDataPackageName.Name = "txtDataPackageName";
            txtDataPackageName.Size = new Size(269, 20);
            txtDataPackageName.TabIndex = 2;
            // 
            // txtDataPackageCode
            // 
            txtDataPackageCode.Location = new Point(140, 9);
            txtDataPackageCode.MaxLength = 50;
            txtDataPackageCode.Name = "txtDataPackageCode";
            txtDataPackageCode.Size = new Size(269, 20);
            txtDataPackageCode.TabIndex = 1;
            txtDataPackageCode.TextChanged += new System.EventHandler(txtCode_TextChanged);
            txtDataPackageCode.Enter += new System.EventHandler(txtCode_Enter);
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(13, 145);
            label22.Name = "label22";
            label22.Size = new Size(42, 13);
            label22.TabIndex = 2;
            label22.Text = "Details:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(11, 38);
            label11.Name = "label11";
            label11.Size = new Size(38, 13);
            label11.TabIndex = 1;
            label11.Text = "Name:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(13, 12);
            label10.Name = "label10";
            label10.Size = new Size(35, 13);
            label10.TabIndex = 0;
            label10.Text = "Code:";
            // 
            // btnFinish
            // 
            btnFinish.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnFinish.Enabled = false;
            btnFinish.Location = new Point(413, 369);
            btnFinish.Name = "btnFinish";
            btnFinish.Size = new Size(75, 23);
            btnFinish.TabIndex = 7;
            btnFinish.Text = "Finish";
            btnFinish.UseVisualStyleBackColor = true;
            btnFinish.Click += new System.EventHandler(btnFinish_Click);
            // 
            // lvLicenses
            // 
            lvLicenses.AllowColumnReorder = true;
            lvLicenses.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            lvLicenses.FullRowSelect = true;
            lvLicenses.HideSelection = false;
            lvLicenses.Location = new Point(12, 37);
            lvLicenses.MultiSelect = false;
            lvLicenses.Name = "lvLicenses";
            lvLicenses.Size = new Size(548, 106);
            lvLicenses.Sorting = SortOrder.Ascending;
            lvLicenses.TabIndex = 0;
            lvLicenses.UseCompatibleStateImageBehavior = false;
            lvLicenses.View = View.Details;
            lvLicenses.SelectedIndexChanged += new System.EventHandler(lvLicenses_SelectedIndexChanged);
            lvLicenses.DoubleClick += new System.EventHandler(lvLicenses_DoubleClick);
            // 
            // lvUsers
            // 
            lvUsers.AllowColumnReorder = true;
            lvUsers.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            lvUsers.FullRowSelect = true;
            lvUsers.HideSelection = false;
            lvUsers.Location = new Point(12, 187);
            lvUsers.MultiSelect = false;
            lvUsers.Name = "lvUsers";
            lvUsers.Size = new Size(548, 99);
            lvUsers.Sorting = SortOrder.Ascending;
            lvUsers.TabIndex = 2;
            lvUsers.UseCompatibleStateImageBehavior = false;
            lvUsers.View = View.Details;
            lvUsers.SelectedIndexChanged += new System.EventHandler(lvUsers_SelectedIndexChanged);
            // 
            // pbUsers
            // 
            pbUsers.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            pbUsers.Location = new Point(12, 149);
            pbUsers.Name = "pbUsers";
            pbUsers.Size = new Size(32, 32);
            pbUsers.TabIndex = 24;
            pbUsers.TabStop = false;
            // 
            // label2
            // 
            label2.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            label2.AutoSize = true;
            label2.Location = new Point(57, 157);
            label2.Name = "label2";
            label2.Size = new Size(138, 13);
            label2.TabIndex = 25;
            label2.Text = "Named users for the license";
            // 
            // tsUsers
            // 
            tsUsers.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            tsUsers.AutoSize = false;
            tsUsers.BackColor = Color.Transparent;
            tsUsers.Dock = DockStyle.None;
            tsUsers.GripStyle = ToolStripGripStyle.Hidden;
            tsUsers.Items.AddRange(new ToolStripItem[] { tbRemoveUser, tbAddUser });
            tsUsers.Location = new Point(402, 157);
            tsUsers.Name = "tsUsers";
            tsUsers.RightToLeft = RightToLeft.Yes;
            tsUsers.Size = new Size(158, 27);
            tsUsers.TabIndex = 26;
            tsUsers.Text = "toolStrip7";
            tsUsers.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // 
            // tbRemoveUser
            // 
            tbRemoveUser.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbRemoveUser.Enabled = false;
            tbRemoveUser.ImageTransparentColor = Color.Magenta;
            tbRemoveUser.Name = "tbRemoveUser";
            tbRemoveUser.Size = new Size(23, 24);
            tbRemoveUser.Text = "&Remove";
            // 
            // tbAddUser
            // 
            tbAddUser.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbAddUser.Enabled = false;
            tbAddUser.ImageTransparentColor = Color.Magenta;
            tbAddUser.Name = "tbAddUser";
            tbAddUser.Size = new Size(23, 24);
            tbAddUser.Text = "&Add";
            // 
            // tsLicense
            // 
            tsLicense.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            tsLicense.AutoSize = false;
            tsLicense.BackColor = Color.Transparent;
            tsLicense.Dock = DockStyle.None;
            tsLicense.GripStyle = ToolStripGripStyle.Hidden;
            tsLicense.Items.AddRange(new ToolStripItem[] { tbDeleteLicense, tbEditLicense, tbAddLicense });
            tsLicense.Location = new Point(376, 8);
            tsLicense.Name = "tsLicense";
            tsLicense.RightToLeft = RightToLeft.Yes;
            tsLicense.Size = new Size(186, 23);
            tsLicense.TabIndex = 27;
            tsLicense.Text = "toolStrip7";
            tsLicense.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // 
            // tbDeleteLicense
            // 
            tbDeleteLicense.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbDeleteLicense.Enabled = false;
            tbDeleteLicense.ImageTransparentColor = Color.Magenta;
            tbDeleteLicense.Name = "tbDeleteLicense";
            tbDeleteLicense.Size = new Size(23, 20);
            tbDeleteLicense.Text = "Remove";
            // 
            // tbEditLicense
            // 
            tbEditLicense.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbEditLicense.Enabled = false;
            tbEditLicense.ImageTransparentColor = Color.Magenta;
            tbEditLicense.Name = "tbEditLicense";
            tbEditLicense.Size = new Size(23, 20);
            tbEditLicense.Text = "Edit";
            // 
            // tbAddLicense
            // 
            tbAddLicense.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbAddLicense.ImageTransparentColor = Color.Magenta;
            tbAddLicense.Name = "tbAddLicense";
            tbAddLicense.Size = new Size(23, 20);
            tbAddLicense.Text = "Add";
            tbAddLicense.TextImageRelation = TextImageRelation.Overlay;
            // 
            // pnlLicense
            // 
            pnlLicense.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlLicense.Controls.Add(tsLicense);
            pnlLicense.Controls.Add(tsUsers);
            pnlLicense.Controls.Add(label2);
            pnlLicense.Controls.Add(pbUsers);
            pnlLicense.Controls.Add(lvUsers);
            pnlLicense.Controls.Add(lvLicenses);
            pnlLicense.Location = new Point(0, 60);
            pnlLicense.Name = "pnlLicense";
            pnlLicense.Size = new Size(573, 300);
            pnlLicense.TabIndex = 43;
            pnlLicense.Visible = false;
            // 
            // pnlSetPackage
            // 
            pnlSetPackage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlSetPackage.Controls.Add(tsDataset);
            pnlSetPackage.Controls.Add(lvDataset);
            pnlSetPackage.Location = new Point(0, 60);
            pnlSetPackage.Name = "pnlSetPackage";
            pnlSetPackage.Size = new Size(573, 300);
            pnlSetPackage.TabIndex = 2;
            // 
            // tsDataset
            // 
            tsDataset.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            tsDataset.AutoSize = false;
            tsDataset.BackColor = Color.Transparent;
            tsDataset.Dock = DockStyle.None;
            tsDataset.GripStyle = ToolStripGripStyle.Hidden;
            tsDataset.Items.AddRange(new ToolStripItem[] { tbNewDataset, tbEditDataset, tbDeleteDataset });
            tsDataset.Location = new Point(457, 8);
            tsDataset.Name = "tsDataset";
            tsDataset.Size = new Size(103, 26);
            tsDataset.TabIndex = 1;
            tsDataset.Text = "toolStrip1";
            tsDataset.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // 
            // tbNewDataset
            // 
            tbNewDataset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbNewDataset.ImageTransparentColor = Color.Magenta;
            tbNewDataset.Name = "tbNewDataset";
            tbNewDataset.Size = new Size(23, 23);
            tbNewDataset.Text = "&New";
            // 
            // tbEditDataset
            // 
            tbEditDataset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbEditDataset.Enabled = false;
            tbEditDataset.ImageTransparentColor = Color.Magenta;
            tbEditDataset.Name = "tbEditDataset";
            tbEditDataset.Size = new Size(23, 23);
            tbEditDataset.Text = "&Edit";
            // 
            // tbDeleteDataset
            // 
            tbDeleteDataset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbDeleteDataset.Enabled = false;
            tbDeleteDataset.ImageTransparentColor = Color.Magenta;
            tbDeleteDataset.Name = "tbDeleteDataset";
            tbDeleteDataset.Size = new Size(23, 23);
            tbDeleteDataset.Text = "&Delete";
            // 
            // lvDataset
            // 
            lvDataset.AllowColumnReorder = true;
            lvDataset.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            lvDataset.FullRowSelect = true;
            lvDataset.Location = new Point(12, 37);
            lvDataset.Name = "lvDataset";
            lvDataset.Size = new Size(548, 249);
            lvDataset.TabIndex = 0;
            lvDataset.UseCompatibleStateImageBehavior = false;
            lvDataset.View = View.Details;
            lvDataset.SelectedIndexChanged += new System.EventHandler(lvDataset_SelectedIndexChanged);
            lvDataset.DoubleClick += new System.EventHandler(lvDataset_DoubleClick);
            // 
            // pnlAssociateSetPkg
            // 
            pnlAssociateSetPkg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pnlAssociateSetPkg.Controls.Add(rptDatasets);
            pnlAssociateSetPkg.Controls.Add(label4);
            pnlAssociateSetPkg.Controls.Add(cmbDataPackage);
            pnlAssociateSetPkg.Controls.Add(btnAddDataset);
            pnlAssociateSetPkg.Controls.Add(label28);
            pnlAssociateSetPkg.Location = new Point(0, 60);
            pnlAssociateSetPkg.Name = "pnlAssociateSetPkg";
            pnlAssociateSetPkg.Size = new Size(573, 300);
            pnlAssociateSetPkg.TabIndex = 52;
            // 
            // rptDatasets
            // 
            rptDatasets.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            rptDatasets.Location = new Point(14, 61);
            rptDatasets.Name = "rptDatasets";
            rptDatasets.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptDatasets.OcxState")));
            rptDatasets.Size = new Size(484, 225);
            rptDatasets.TabIndex = 0;
            rptDatasets.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptDatasets_KeyDownEvent);
            rptDatasets.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(rptDatasets_MouseDownEvent);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(11, 45);
            label4.Name = "label4";
            label4.Size = new Size(95, 13);
            label4.TabIndex = 5;
            label4.Text = "Dataset Packages";
            // 
            // cmbDataPackage
            // 
            cmbDataPackage.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            cmbDataPackage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDataPackage.FormattingEnabled = true;
            cmbDataPackage.IntegralHeight = false;
            cmbDataPackage.Location = new Point(140, 8);
            cmbDataPackage.MaxLength = 64;
            cmbDataPackage.Name = "cmbDataPackage";
            cmbDataPackage.Size = new Size(358, 21);
            cmbDataPackage.TabIndex = 4;
            cmbDataPackage.SelectedIndexChanged += new System.EventHandler(cmbDataPackage_SelectedIndexChanged);
            // 
            // btnAddDataset
            // 
            btnAddDataset.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnAddDataset.Enabled = false;
            btnAddDataset.Location = new Point(504, 61);
            btnAddDataset.Name = "btnAddDataset";
            btnAddDataset.Size = new Size(60, 24);
            btnAddDataset.TabIndex = 2;
            btnAddDataset.Text = "&Add";
            btnAddDataset.UseVisualStyleBackColor = true;
            btnAddDataset.Click += new System.EventHandler(btnAddDataset_Click);
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(14, 10);
            label28.Name = "label28";
            label28.Size = new Size(78, 13);
            label28.TabIndex = 1;
            label28.Text = "Data package:";
            // 
            // frmWizard
            // 
            AcceptButton = btnNext;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(574, 402);
            Controls.Add(separator1);
            Controls.Add(btnFinish);
            Controls.Add(panel1);
            Controls.Add(btnBack);
            Controls.Add(separator2);
            Controls.Add(btnNext);
            Controls.Add(btnCancel);
            Controls.Add(pnlInit);
            Controls.Add(pnlDataPackage);
            Controls.Add(pnlDataset);
            Controls.Add(pnlLicense);
            Controls.Add(pnlAssociateSetPkg);
            Controls.Add(pnlSetPackage);
            Controls.Add(pnlContacts);
            Controls.Add(pnlQC);
            Controls.Add(pnlDataContent);
            Controls.Add(pnlSupplier);
            Controls.Add(pnlSecurity);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWizard";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = " Content Wizard";
            FormClosed += new FormClosedEventHandler(frmWizard_FormClosed);
            Load += new System.EventHandler(Form1_Load);
            pnlSecurity.ResumeLayout(false);
            pnlSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rptWorkgroups).EndInit();
            pnlContacts.ResumeLayout(false);
            tsContacts.ResumeLayout(false);
            tsContacts.PerformLayout();
            pnlQC.ResumeLayout(false);
            tsChecks.ResumeLayout(false);
            tsChecks.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbDataset).EndInit();
            pnlInit.ResumeLayout(false);
            pnlInit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbDataPackage).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbCategories).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbResource).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbSupplier).EndInit();
            pnlDataContent.ResumeLayout(false);
            pnlDataContent.PerformLayout();
            pnlSupplier.ResumeLayout(false);
            pnlSupplier.PerformLayout();
            pnlDataset.ResumeLayout(false);
            pnlDataset.PerformLayout();
            pnlDataPackage.ResumeLayout(false);
            pnlDataPackage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbUsers).EndInit();
            tsUsers.ResumeLayout(false);
            tsUsers.PerformLayout();
            tsLicense.ResumeLayout(false);
            tsLicense.PerformLayout();
            pnlLicense.ResumeLayout(false);
            pnlLicense.PerformLayout();
            pnlSetPackage.ResumeLayout(false);
            tsDataset.ResumeLayout(false);
            tsDataset.PerformLayout();
            pnlAssociateSetPkg.ResumeLayout(false);
            pnlAssociateSetPkg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rptDatasets).EndInit();
            ResumeLayout(false);
        }

        private Button btnCancel;
        private Button btnNext;
        private Panel pnlSecurity;
        private AxXtremeReportControl.AxReportControl rptWorkgroups;
        private Label label1;
        private ComboBox cmbPolicyGroup;
        private Button btnAdd;
        private Label label3;
        private Panel pnlContacts;
        private ListView lvContacts;
        private ToolStrip tsContacts;
        private ToolStripButton tbDeleteContact;
        private ToolStripButton tbEditContact;
        private ToolStripButton tbNewContact;
        private Panel pnlQC;
        private ListView lvQuality;
        private ToolStrip tsChecks;
        private ToolStripButton tbDeleteCheck;
        private ToolStripButton tbEditCheck;
        private ToolStripButton tbNewCheck;
        private Separator separator1;
        private Separator separator2;
        private Button btnBack;
        private Panel panel1;
        private Label lblPageDesc;
        private PictureBox pbDataset;
        private Label lblTitle;
        private Panel pnlInit;
        private PictureBox pbDataPackage;
        private Label lblCDataPackage;
        private RadioButton rdDataPackage;
        private CheckBox chkEdit;
        private ComboBox cmbContent;
        private Label lblCDataSet;
        private Label lblCContent;
        private Label lblCSupplier;
        private PictureBox pbCategories;
        private PictureBox pbResource;
        private PictureBox pbSupplier;
        private RadioButton rdDataset;
        private RadioButton rbDataContent;
        private RadioButton rdDataSupplier;
        private Panel pnlDataContent;
        private TextBox txtDataContentDetails;
        private ComboBox cmbSupplier;
        private Label label6;
        private TextBox txtDataContentName;
        private Label label8;
        private ComboBox txtRespQuality;
        private ComboBox txtRespOwner;
        private ComboBox txtRespLicense;
        private StarRating txtStarRating;
        private Label label7;
        private TextBox txtDataContentCode;
        private Label label9;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Panel pnlSupplier;
        private TextBox txtDataSupplierDetails;
        private Label label16;
        private Label label18;
        private TextBox txtDataSupplierName;
        private TextBox txtDataSupplierCode;
        private Label label23;
        private Panel pnlDataset;
        private ComboBox cmbDataset;
        private Label label21;
        private TextBox txtDatasetDetails;
        private Label label17;
        private Label label19;
        private TextBox txtDatasetName;
        private TextBox txtDatasetCode;
        private Label label20;
        private Panel pnlDataPackage;
        private ComboBox txtMarket;
        private ComboBox txtCommodity;
        private Label label27;
        private Label label26;
        private Label label25;
        private ComboBox cmbType;
        private TextBox txtDtPkgDetails;
        private TextBox txtDataPackageName;
        private TextBox txtDataPackageCode;
        private Label label22;
        private Label label11;
        private Label label10;
        private Button btnFinish;
        private ListView lvLicenses;
        private ListView lvUsers;
        private PictureBox pbUsers;
        private Label label2;
        private ToolStrip tsUsers;
        private ToolStripButton tbRemoveUser;
        private ToolStripButton tbAddUser;
        private ToolStrip tsLicense;
        private ToolStripButton tbDeleteLicense;
        private ToolStripButton tbEditLicense;
        private ToolStripButton tbAddLicense;
        private Panel pnlLicense;
        private Panel pnlSetPackage;
        private ToolStrip tsDataset;
        private ToolStripButton tbNewDataset;
        private ToolStripButton tbEditDataset;
        private ToolStripButton tbDeleteDataset;
        private ListView lvDataset;
        private Panel pnlAssociateSetPkg;
        private AxXtremeReportControl.AxReportControl rptDatasets;
        private Label label4;
        private ComboBox cmbDataPackage;
        private Button btnAddDataset;
        private Label label28;
    }
}
