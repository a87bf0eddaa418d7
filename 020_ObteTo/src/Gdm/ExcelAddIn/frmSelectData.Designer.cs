namespace ObteTo.Gdm.ExcelAddIn
{
    partial class frmSelectData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Main", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Others", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectData));
            this.dataSelectionView1 = new ObteTo.Gdm.Extensibility.DataSelectionView();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.chkDatedCopies = new System.Windows.Forms.ListView();
            this.chkDatedCpsMethod = new System.Windows.Forms.ComboBox();
            this.lbldatedCopes = new System.Windows.Forms.Label();
            this.chkVersions = new System.Windows.Forms.ListView();
            this.chkProfiles = new System.Windows.Forms.ListView();
            this.cmbDataKind = new System.Windows.Forms.ComboBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmbVersionMethod = new System.Windows.Forms.ComboBox();
            this.cmbProfileMethod = new System.Windows.Forms.ComboBox();
            this.lblProfile1 = new System.Windows.Forms.Label();
            this.pbData = new System.Windows.Forms.PictureBox();
            this.lblDataInfo = new System.Windows.Forms.Label();
            this.pnlProperties = new System.Windows.Forms.GroupBox();
            this.chkProperties = new System.Windows.Forms.ListView();
            this.btnFilters = new System.Windows.Forms.Button();
            this.lblProps = new System.Windows.Forms.Label();
            this.cmbProfileProp = new System.Windows.Forms.ComboBox();
            this.cmbPropKind = new System.Windows.Forms.ComboBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.pbProperties = new System.Windows.Forms.PictureBox();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblPropertiesInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlData = new System.Windows.Forms.Panel();
            this.pbOptions = new System.Windows.Forms.PictureBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.pgCtl = new AxXtremePropertyGrid.AxPropertyGrid();
            this.btnViewMode = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbData)).BeginInit();
            this.pnlProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProperties)).BeginInit();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions)).BeginInit();
            this.gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgCtl)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSelectionView1
            // 
            this.dataSelectionView1.AllowConversions = true;
            this.dataSelectionView1.AllowFormulas = true;
            this.dataSelectionView1.AllowLabels = true;
            this.dataSelectionView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataSelectionView1.Location = new System.Drawing.Point(2, 1);
            this.dataSelectionView1.Name = "dataSelectionView1";
            this.dataSelectionView1.Size = new System.Drawing.Size(687, 208);
            this.dataSelectionView1.TabIndex = 0;
            this.dataSelectionView1.TemplateChanged += new System.EventHandler(this.dataSelectionView1_TemplateChanged);
            this.dataSelectionView1.SelectionChanged += new System.EventHandler(this.dataSelectionView1_SelectionChanged);
            this.dataSelectionView1.ItemsChanged += new System.EventHandler(this.dataSelectionView1_ItemsChanged);
            this.dataSelectionView1.UriPickerGotFocus += new System.EventHandler(this.dataSelectionView1_UriPickerGotFocus);
            this.dataSelectionView1.UriPickerLostFocus += new System.EventHandler(this.dataSelectionView1_UriPickerLostFocus);
            this.dataSelectionView1.LoadStart += new System.EventHandler(this.dataSelectionView1_LoadStart);
            this.dataSelectionView1.LoadEnd += new System.EventHandler(this.dataSelectionView1_LoadEnd);
            // 
            // grpData
            // 
            this.grpData.Controls.Add(this.chkDatedCopies);
            this.grpData.Controls.Add(this.chkDatedCpsMethod);
            this.grpData.Controls.Add(this.lbldatedCopes);
            this.grpData.Controls.Add(this.chkVersions);
            this.grpData.Controls.Add(this.chkProfiles);
            this.grpData.Controls.Add(this.cmbDataKind);
            this.grpData.Controls.Add(this.lblVersion);
            this.grpData.Controls.Add(this.cmbVersionMethod);
            this.grpData.Controls.Add(this.cmbProfileMethod);
            this.grpData.Controls.Add(this.lblProfile1);
            this.grpData.Controls.Add(this.pbData);
            this.grpData.Controls.Add(this.lblDataInfo);
            this.grpData.Location = new System.Drawing.Point(8, 8);
            this.grpData.Name = "grpData";
            this.grpData.Size = new System.Drawing.Size(320, 350);
            this.grpData.TabIndex = 0;
            this.grpData.TabStop = false;
            this.grpData.Text = "Type                                               ";
            // 
            // chkDatedCopies
            // 
            this.chkDatedCopies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDatedCopies.CheckBoxes = true;
            this.chkDatedCopies.Enabled = false;
            this.chkDatedCopies.Location = new System.Drawing.Point(68, 279);
            this.chkDatedCopies.Name = "chkDatedCopies";
            this.chkDatedCopies.Size = new System.Drawing.Size(241, 64);
            this.chkDatedCopies.TabIndex = 57;
            this.chkDatedCopies.UseCompatibleStateImageBehavior = false;
            this.chkDatedCopies.View = System.Windows.Forms.View.List;
            this.chkDatedCopies.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkDatedCopies_ItemCheck);
            // 
            // chkDatedCpsMethod
            // 
            this.chkDatedCpsMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDatedCpsMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chkDatedCpsMethod.Enabled = false;
            this.chkDatedCpsMethod.FormattingEnabled = true;
            this.chkDatedCpsMethod.Items.AddRange(new object[] {
            "Default",
            "All",
            "Custom"});
            this.chkDatedCpsMethod.Location = new System.Drawing.Point(68, 253);
            this.chkDatedCpsMethod.Margin = new System.Windows.Forms.Padding(2);
            this.chkDatedCpsMethod.Name = "chkDatedCpsMethod";
            this.chkDatedCpsMethod.Size = new System.Drawing.Size(241, 21);
            this.chkDatedCpsMethod.TabIndex = 56;
            this.chkDatedCpsMethod.SelectedIndexChanged += new System.EventHandler(this.ReadMethod_SelectedValueChanged);
            // 
            // lbldatedCopes
            // 
            this.lbldatedCopes.AutoSize = true;
            this.lbldatedCopes.Location = new System.Drawing.Point(6, 256);
            this.lbldatedCopes.Name = "lbldatedCopes";
            this.lbldatedCopes.Size = new System.Drawing.Size(38, 13);
            this.lbldatedCopes.TabIndex = 53;
            this.lbldatedCopes.Text = "Dates:";
            // 
            // chkVersions
            // 
            this.chkVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVersions.CheckBoxes = true;
            this.chkVersions.Enabled = false;
            this.chkVersions.Location = new System.Drawing.Point(68, 184);
            this.chkVersions.Name = "chkVersions";
            this.chkVersions.Size = new System.Drawing.Size(241, 64);
            this.chkVersions.TabIndex = 5;
            this.chkVersions.UseCompatibleStateImageBehavior = false;
            this.chkVersions.View = System.Windows.Forms.View.List;
            // 
            // chkProfiles
            // 
            this.chkProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProfiles.CheckBoxes = true;
            this.chkProfiles.Enabled = false;
            this.chkProfiles.Location = new System.Drawing.Point(68, 89);
            this.chkProfiles.Name = "chkProfiles";
            this.chkProfiles.Size = new System.Drawing.Size(241, 64);
            this.chkProfiles.TabIndex = 2;
            this.chkProfiles.UseCompatibleStateImageBehavior = false;
            this.chkProfiles.View = System.Windows.Forms.View.List;
            this.chkProfiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkProfiles_ItemCheck);
            // 
            // cmbDataKind
            // 
            this.cmbDataKind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataKind.FormattingEnabled = true;
            this.cmbDataKind.Location = new System.Drawing.Point(42, 0);
            this.cmbDataKind.Name = "cmbDataKind";
            this.cmbDataKind.Size = new System.Drawing.Size(162, 21);
            this.cmbDataKind.TabIndex = 1;
            this.cmbDataKind.SelectedIndexChanged += new System.EventHandler(this.cmbDataKind_SelectedIndexChanged);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(6, 161);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(45, 13);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "Version:";
            // 
            // cmbVersionMethod
            // 
            this.cmbVersionMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbVersionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVersionMethod.FormattingEnabled = true;
            this.cmbVersionMethod.Items.AddRange(new object[] {
            "Default",
            "All",
            "Custom"});
            this.cmbVersionMethod.Location = new System.Drawing.Point(68, 158);
            this.cmbVersionMethod.Margin = new System.Windows.Forms.Padding(2);
            this.cmbVersionMethod.Name = "cmbVersionMethod";
            this.cmbVersionMethod.Size = new System.Drawing.Size(241, 21);
            this.cmbVersionMethod.TabIndex = 4;
            this.cmbVersionMethod.SelectedIndexChanged += new System.EventHandler(this.ReadMethod_SelectedValueChanged);
            // 
            // cmbProfileMethod
            // 
            this.cmbProfileMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProfileMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfileMethod.FormattingEnabled = true;
            this.cmbProfileMethod.Items.AddRange(new object[] {
            "Default",
            "All",
            "Custom"});
            this.cmbProfileMethod.Location = new System.Drawing.Point(68, 63);
            this.cmbProfileMethod.Margin = new System.Windows.Forms.Padding(2);
            this.cmbProfileMethod.Name = "cmbProfileMethod";
            this.cmbProfileMethod.Size = new System.Drawing.Size(241, 21);
            this.cmbProfileMethod.TabIndex = 1;
            this.cmbProfileMethod.SelectedIndexChanged += new System.EventHandler(this.ReadMethod_SelectedValueChanged);
            // 
            // lblProfile1
            // 
            this.lblProfile1.AutoSize = true;
            this.lblProfile1.Location = new System.Drawing.Point(6, 66);
            this.lblProfile1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProfile1.Name = "lblProfile1";
            this.lblProfile1.Size = new System.Drawing.Size(39, 13);
            this.lblProfile1.TabIndex = 0;
            this.lblProfile1.Text = "Profile:";
            // 
            // pbData
            // 
            this.pbData.Location = new System.Drawing.Point(9, 27);
            this.pbData.Margin = new System.Windows.Forms.Padding(2);
            this.pbData.Name = "pbData";
            this.pbData.Size = new System.Drawing.Size(32, 32);
            this.pbData.TabIndex = 52;
            this.pbData.TabStop = false;
            // 
            // lblDataInfo
            // 
            this.lblDataInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDataInfo.Location = new System.Drawing.Point(68, 27);
            this.lblDataInfo.Name = "lblDataInfo";
            this.lblDataInfo.Size = new System.Drawing.Size(241, 32);
            this.lblDataInfo.TabIndex = 1;
            this.lblDataInfo.Text = "info...";
            // 
            // pnlProperties
            // 
            this.pnlProperties.Controls.Add(this.chkProperties);
            this.pnlProperties.Controls.Add(this.btnFilters);
            this.pnlProperties.Controls.Add(this.lblProps);
            this.pnlProperties.Controls.Add(this.cmbProfileProp);
            this.pnlProperties.Controls.Add(this.cmbPropKind);
            this.pnlProperties.Controls.Add(this.lblProfile);
            this.pnlProperties.Controls.Add(this.pbProperties);
            this.pnlProperties.Controls.Add(this.lvProperties);
            this.pnlProperties.Controls.Add(this.lblPropertiesInfo);
            this.pnlProperties.Location = new System.Drawing.Point(8, 218);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(320, 350);
            this.pnlProperties.TabIndex = 2;
            this.pnlProperties.TabStop = false;
            this.pnlProperties.Text = "Type";
            this.pnlProperties.Visible = false;
            // 
            // chkProperties
            // 
            this.chkProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProperties.CheckBoxes = true;
            this.chkProperties.Enabled = false;
            this.chkProperties.Location = new System.Drawing.Point(73, 104);
            this.chkProperties.Name = "chkProperties";
            this.chkProperties.Size = new System.Drawing.Size(240, 49);
            this.chkProperties.TabIndex = 77;
            this.chkProperties.UseCompatibleStateImageBehavior = false;
            this.chkProperties.View = System.Windows.Forms.View.List;
            // 
            // btnFilters
            // 
            this.btnFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilters.Location = new System.Drawing.Point(228, 319);
            this.btnFilters.Name = "btnFilters";
            this.btnFilters.Size = new System.Drawing.Size(85, 24);
            this.btnFilters.TabIndex = 79;
            this.btnFilters.Text = "Filter";
            this.btnFilters.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilters.UseVisualStyleBackColor = true;
            this.btnFilters.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFilters_MouseUp);
            // 
            // lblProps
            // 
            this.lblProps.AutoSize = true;
            this.lblProps.Location = new System.Drawing.Point(6, 168);
            this.lblProps.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProps.Name = "lblProps";
            this.lblProps.Size = new System.Drawing.Size(57, 13);
            this.lblProps.TabIndex = 78;
            this.lblProps.Text = "Properties:";
            // 
            // cmbProfileProp
            // 
            this.cmbProfileProp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProfileProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfileProp.FormattingEnabled = true;
            this.cmbProfileProp.Items.AddRange(new object[] {
            "All",
            "Custom"});
            this.cmbProfileProp.Location = new System.Drawing.Point(73, 78);
            this.cmbProfileProp.Margin = new System.Windows.Forms.Padding(2);
            this.cmbProfileProp.Name = "cmbProfileProp";
            this.cmbProfileProp.Size = new System.Drawing.Size(239, 21);
            this.cmbProfileProp.TabIndex = 76;
            this.cmbProfileProp.SelectedValueChanged += new System.EventHandler(this.cmbProfileProp_SelectedValueChanged);
            // 
            // cmbPropKind
            // 
            this.cmbPropKind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPropKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropKind.FormattingEnabled = true;
            this.cmbPropKind.Location = new System.Drawing.Point(42, 0);
            this.cmbPropKind.Name = "cmbPropKind";
            this.cmbPropKind.Size = new System.Drawing.Size(162, 21);
            this.cmbPropKind.TabIndex = 64;
            this.cmbPropKind.SelectedIndexChanged += new System.EventHandler(this.cmbPropKind_SelectedIndexChanged);
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new System.Drawing.Point(6, 81);
            this.lblProfile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(39, 13);
            this.lblProfile.TabIndex = 75;
            this.lblProfile.Text = "Profile:";
            // 
            // pbProperties
            // 
            this.pbProperties.Location = new System.Drawing.Point(9, 32);
            this.pbProperties.Margin = new System.Windows.Forms.Padding(2);
            this.pbProperties.Name = "pbProperties";
            this.pbProperties.Size = new System.Drawing.Size(32, 32);
            this.pbProperties.TabIndex = 70;
            this.pbProperties.TabStop = false;
            // 
            // lvProperties
            // 
            this.lvProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProperties.CheckBoxes = true;
            this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            listViewGroup1.Header = "Main";
            listViewGroup1.Name = "lvgMain";
            listViewGroup2.Header = "Others";
            listViewGroup2.Name = "lvgOthers";
            this.lvProperties.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvProperties.Location = new System.Drawing.Point(73, 168);
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.Size = new System.Drawing.Size(240, 145);
            this.lvProperties.TabIndex = 71;
            this.lvProperties.UseCompatibleStateImageBehavior = false;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            this.lvProperties.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvProperties_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 277;
            // 
            // lblPropertiesInfo
            // 
            this.lblPropertiesInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPropertiesInfo.Location = new System.Drawing.Point(73, 32);
            this.lblPropertiesInfo.Name = "lblPropertiesInfo";
            this.lblPropertiesInfo.Size = new System.Drawing.Size(240, 32);
            this.lblPropertiesInfo.TabIndex = 0;
            this.lblPropertiesInfo.Text = "info..";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Location = new System.Drawing.Point(523, 573);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(607, 573);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.grpData);
            this.pnlData.Location = new System.Drawing.Point(2, 210);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(335, 367);
            this.pnlData.TabIndex = 61;
            // 
            // pbOptions
            // 
            this.pbOptions.Location = new System.Drawing.Point(9, 20);
            this.pbOptions.Margin = new System.Windows.Forms.Padding(2);
            this.pbOptions.Name = "pbOptions";
            this.pbOptions.Size = new System.Drawing.Size(32, 32);
            this.pbOptions.TabIndex = 70;
            this.pbOptions.TabStop = false;
            // 
            // lblOptions
            // 
            this.lblOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOptions.Location = new System.Drawing.Point(46, 20);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(290, 32);
            this.lblOptions.TabIndex = 0;
            this.lblOptions.Text = "info..";
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.pgCtl);
            this.gbOptions.Controls.Add(this.pbOptions);
            this.gbOptions.Controls.Add(this.lblOptions);
            this.gbOptions.Location = new System.Drawing.Point(338, 218);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(345, 350);
            this.gbOptions.TabIndex = 1;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // pgCtl
            // 
            this.pgCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgCtl.Location = new System.Drawing.Point(9, 63);
            this.pgCtl.Name = "pgCtl";
            this.pgCtl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgCtl.OcxState")));
            this.pgCtl.Size = new System.Drawing.Size(327, 280);
            this.pgCtl.TabIndex = 1;
            this.pgCtl.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgCtl_ValueChanged);
            this.pgCtl.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgCtl_InplaceButtonDown);
            // 
            // btnViewMode
            // 
            this.btnViewMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewMode.Location = new System.Drawing.Point(10, 573);
            this.btnViewMode.Name = "btnViewMode";
            this.btnViewMode.Size = new System.Drawing.Size(80, 24);
            this.btnViewMode.TabIndex = 63;
            this.btnViewMode.Text = "<<  &Options";
            this.btnViewMode.UseVisualStyleBackColor = true;
            this.btnViewMode.Click += new System.EventHandler(this.btnViewMode_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 602);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(691, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 64;
            // 
            // lblStatus
            // 
            this.lblStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(676, 17);
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmSelectData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(691, 624);
            this.Controls.Add(this.btnViewMode);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.dataSelectionView1);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectData_FormClosing);
            this.Load += new System.EventHandler(this.frmSelectData_Load);
            this.Shown += new System.EventHandler(this.frmSelectData_Shown);
            this.grpData.ResumeLayout(false);
            this.grpData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbData)).EndInit();
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProperties)).EndInit();
            this.pnlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions)).EndInit();
            this.gbOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgCtl)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ObteTo.Gdm.Extensibility.DataSelectionView dataSelectionView1;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.ComboBox cmbDataKind;
        private System.Windows.Forms.GroupBox pnlProperties;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbProfileMethod;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblProfile1;
        private System.Windows.Forms.ComboBox cmbVersionMethod;
        private System.Windows.Forms.Panel pnlData;
        private System.Windows.Forms.Label lblDataInfo;
        private System.Windows.Forms.PictureBox pbData;
        private System.Windows.Forms.Label lblPropertiesInfo;
        private System.Windows.Forms.PictureBox pbProperties;
        private System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.PictureBox pbOptions;
        private System.Windows.Forms.GroupBox gbOptions;
        private AxXtremePropertyGrid.AxPropertyGrid pgCtl;
        private System.Windows.Forms.ComboBox cmbPropKind;
        private System.Windows.Forms.ComboBox cmbProfileProp;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.Label lblProps;
        private System.Windows.Forms.Button btnFilters;
        private System.Windows.Forms.ListView chkProfiles;
        private System.Windows.Forms.ListView chkVersions;
        private System.Windows.Forms.ListView chkProperties;
        private System.Windows.Forms.Button btnViewMode;
        private System.Windows.Forms.Label lbldatedCopes;
        private System.Windows.Forms.ComboBox chkDatedCpsMethod;
        private System.Windows.Forms.ListView chkDatedCopies;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
