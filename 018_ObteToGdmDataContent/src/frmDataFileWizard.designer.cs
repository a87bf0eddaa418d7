namespace ObteTo.Gdm.DataContent
{
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class frmDataFileWizard
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataFileWizard));
            this.pnlFileProperties = new System.Windows.Forms.Panel();
            this.lblOutFile = new System.Windows.Forms.Label();
            this.rbDataOutputFile = new System.Windows.Forms.RadioButton();
            this.pbOutputFile = new System.Windows.Forms.PictureBox();
            this.lblSubscription = new System.Windows.Forms.Label();
            this.rbSubscription = new System.Windows.Forms.RadioButton();
            this.pbSubscription = new System.Windows.Forms.PictureBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.chkBox = new System.Windows.Forms.CheckBox();
            this.cmbDataFile = new System.Windows.Forms.ComboBox();
            this.pbExistDataFile = new System.Windows.Forms.PictureBox();
            this.rbDataFile = new System.Windows.Forms.RadioButton();
            this.pnlDownload = new System.Windows.Forms.Panel();
            this.rptCollectorProperty = new AxXtremeReportControl.AxReportControl();
            this.cmbValue = new System.Windows.Forms.TextBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.cmbName = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbCollector = new System.Windows.Forms.ComboBox();
            this.pnlInputTransform = new System.Windows.Forms.Panel();
            this.txtPreTransformParam = new System.Windows.Forms.TextBox();
            this.pbPreTransform = new System.Windows.Forms.PictureBox();
            this.pbFileType = new System.Windows.Forms.PictureBox();
            this.lblFileProperties = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.separator1 = new Ixbetia.WinACL.Separator();
            this.pnlBanner = new System.Windows.Forms.Panel();
            this.lblPageText = new System.Windows.Forms.Label();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.pbWizard = new System.Windows.Forms.PictureBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.pnlSaveContent = new System.Windows.Forms.Panel();
            this.txtSplit = new System.Windows.Forms.NumericUpDown();
            this.Split = new System.Windows.Forms.Label();
            this.pbRetry = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtRetry = new System.Windows.Forms.NumericUpDown();
            this.txtRetryDelay = new System.Windows.Forms.NumericUpDown();
            this.lblDelay = new System.Windows.Forms.Label();
            this.pnlGdmxTransforms = new System.Windows.Forms.Panel();
            this.pbXsl = new System.Windows.Forms.PictureBox();
            this.pbProperties = new System.Windows.Forms.PictureBox();
            this.lblXslParams = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblXslName = new System.Windows.Forms.Label();
            this.pgXslParam = new AxXtremePropertyGrid.AxPropertyGrid();
            this.cmbXslName = new System.Windows.Forms.ComboBox();
            this.pbXslName = new System.Windows.Forms.PictureBox();
            this.pbXslParam = new System.Windows.Forms.PictureBox();
            this.pnlDataFile = new System.Windows.Forms.Panel();
            this.btnDate = new System.Windows.Forms.Button();
            this.dtpAsofDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDateIndex = new System.Windows.Forms.TextBox();
            this.cmbContent = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblMinFileUnit = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.txtDetails = new System.Windows.Forms.RichTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCalendar = new System.Windows.Forms.ComboBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.chkMultipleLoads = new System.Windows.Forms.CheckBox();
            this.txtMaxFileSize = new System.Windows.Forms.NumericUpDown();
            this.txtMinFileSize = new System.Windows.Forms.NumericUpDown();
            this.txtMaxProfileCount = new System.Windows.Forms.NumericUpDown();
            this.txtMinProfileCount = new System.Windows.Forms.NumericUpDown();
            this.txtMaxModelCount = new System.Windows.Forms.NumericUpDown();
            this.txtMinModelCount = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.separator2 = new Ixbetia.WinACL.Separator();
            this.btnFinish = new System.Windows.Forms.Button();
            this.pnlFileSubscription = new System.Windows.Forms.Panel();
            this.rptSubscriptions = new AxXtremeReportControl.AxReportControl();
            this.label38 = new System.Windows.Forms.Label();
            this.pnlSubscription = new System.Windows.Forms.Panel();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.txtSubscriptionEmail = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtSubscriptionLocation = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtSubscriptionMessage = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtSubscriptionDesc = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtSubscriptionName = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtSubscriptionCode = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.pgXslParams = new AxXtremePropertyGrid.AxPropertyGrid();
            this.pnlSubscriptionProperty = new System.Windows.Forms.Panel();
            this.pCtl = new ObteTo.Gdm.Dialogs.PropertiesView();
            this.pnlOutputFile = new System.Windows.Forms.Panel();
            this.cmbOutFileType = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnOutFileDate = new System.Windows.Forms.Button();
            this.dtpOutFileAsofDate = new System.Windows.Forms.DateTimePicker();
            this.txtOutFileCode = new System.Windows.Forms.TextBox();
            this.btnOutFileRange = new System.Windows.Forms.Button();
            this.txtOutFileDetails = new System.Windows.Forms.TextBox();
            this.txtOutFileName = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbOutFileDelCal = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.cbOutFileEnabled = new System.Windows.Forms.CheckBox();
            this.cmbOutFileContentUri = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.cmbOutFileTransformUri = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtOutFileRangeUri = new System.Windows.Forms.TextBox();
            this.pnlFileProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSubscription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExistDataFile)).BeginInit();
            this.pnlDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptCollectorProperty)).BeginInit();
            this.pnlInputTransform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreTransform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFileType)).BeginInit();
            this.pnlBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWizard)).BeginInit();
            this.pnlSaveContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetryDelay)).BeginInit();
            this.pnlGdmxTransforms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXsl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgXslParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXslName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXslParam)).BeginInit();
            this.pnlDataFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxProfileCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinProfileCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxModelCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinModelCount)).BeginInit();
            this.pnlFileSubscription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptSubscriptions)).BeginInit();
            this.pnlSubscription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgXslParams)).BeginInit();
            this.pnlSubscriptionProperty.SuspendLayout();
            this.pnlOutputFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFileProperties
            // 
            this.pnlFileProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFileProperties.Controls.Add(this.lblOutFile);
            this.pnlFileProperties.Controls.Add(this.rbDataOutputFile);
            this.pnlFileProperties.Controls.Add(this.pbOutputFile);
            this.pnlFileProperties.Controls.Add(this.lblSubscription);
            this.pnlFileProperties.Controls.Add(this.rbSubscription);
            this.pnlFileProperties.Controls.Add(this.pbSubscription);
            this.pnlFileProperties.Controls.Add(this.lblFile);
            this.pnlFileProperties.Controls.Add(this.chkBox);
            this.pnlFileProperties.Controls.Add(this.cmbDataFile);
            this.pnlFileProperties.Controls.Add(this.pbExistDataFile);
            this.pnlFileProperties.Controls.Add(this.rbDataFile);
            this.pnlFileProperties.Location = new System.Drawing.Point(0, 60);
            this.pnlFileProperties.Name = "pnlFileProperties";
            this.pnlFileProperties.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlFileProperties.Size = new System.Drawing.Size(614, 352);
            this.pnlFileProperties.TabIndex = 21;
            this.pnlFileProperties.Tag = "";
            // 
            // lblOutFile
            // 
            this.lblOutFile.AutoSize = true;
            this.lblOutFile.Location = new System.Drawing.Point(118, 169);
            this.lblOutFile.Name = "lblOutFile";
            this.lblOutFile.Size = new System.Drawing.Size(33, 13);
            this.lblOutFile.TabIndex = 27;
            this.lblOutFile.Text = "info...";
            // 
            // rbDataOutputFile
            // 
            this.rbDataOutputFile.AutoSize = true;
            this.rbDataOutputFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbDataOutputFile.Location = new System.Drawing.Point(103, 146);
            this.rbDataOutputFile.Name = "rbDataOutputFile";
            this.rbDataOutputFile.Size = new System.Drawing.Size(110, 17);
            this.rbDataOutputFile.TabIndex = 2;
            this.rbDataOutputFile.TabStop = true;
            this.rbDataOutputFile.Text = "Data Output File";
            this.rbDataOutputFile.UseVisualStyleBackColor = true;
            this.rbDataOutputFile.CheckedChanged += new System.EventHandler(this.rbDataFile_CheckedChanged);
            // 
            // pbOutputFile
            // 
            this.pbOutputFile.Location = new System.Drawing.Point(62, 146);
            this.pbOutputFile.Name = "pbOutputFile";
            this.pbOutputFile.Size = new System.Drawing.Size(32, 32);
            this.pbOutputFile.TabIndex = 25;
            this.pbOutputFile.TabStop = false;
            // 
            // lblSubscription
            // 
            this.lblSubscription.AutoSize = true;
            this.lblSubscription.Location = new System.Drawing.Point(118, 117);
            this.lblSubscription.Name = "lblSubscription";
            this.lblSubscription.Size = new System.Drawing.Size(33, 13);
            this.lblSubscription.TabIndex = 24;
            this.lblSubscription.Text = "info...";
            // 
            // rbSubscription
            // 
            this.rbSubscription.AutoSize = true;
            this.rbSubscription.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSubscription.Location = new System.Drawing.Point(103, 99);
            this.rbSubscription.Name = "rbSubscription";
            this.rbSubscription.Size = new System.Drawing.Size(117, 17);
            this.rbSubscription.TabIndex = 1;
            this.rbSubscription.Text = "Data Subscription";
            this.rbSubscription.UseVisualStyleBackColor = true;
            this.rbSubscription.CheckedChanged += new System.EventHandler(this.rbDataFile_CheckedChanged);
            // 
            // pbSubscription
            // 
            this.pbSubscription.Location = new System.Drawing.Point(62, 94);
            this.pbSubscription.Name = "pbSubscription";
            this.pbSubscription.Size = new System.Drawing.Size(32, 32);
            this.pbSubscription.TabIndex = 22;
            this.pbSubscription.TabStop = false;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(118, 68);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(33, 13);
            this.lblFile.TabIndex = 21;
            this.lblFile.Text = "info...";
            // 
            // chkBox
            // 
            this.chkBox.AutoSize = true;
            this.chkBox.Location = new System.Drawing.Point(103, 206);
            this.chkBox.Name = "chkBox";
            this.chkBox.Size = new System.Drawing.Size(97, 17);
            this.chkBox.TabIndex = 3;
            this.chkBox.Text = "Edit an existing";
            this.chkBox.UseVisualStyleBackColor = true;
            this.chkBox.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // cmbDataFile
            // 
            this.cmbDataFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataFile.Enabled = false;
            this.cmbDataFile.FormattingEnabled = true;
            this.cmbDataFile.IntegralHeight = false;
            this.cmbDataFile.Location = new System.Drawing.Point(103, 229);
            this.cmbDataFile.MaxLength = 64;
            this.cmbDataFile.Name = "cmbDataFile";
            this.cmbDataFile.Size = new System.Drawing.Size(312, 21);
            this.cmbDataFile.Sorted = true;
            this.cmbDataFile.TabIndex = 4;
            this.cmbDataFile.SelectedIndexChanged += new System.EventHandler(this.cmbDataFile_SelectedIndexChanged);
            this.cmbDataFile.EnabledChanged += new System.EventHandler(this.cmbDataFile_SelectedIndexChanged);
            // 
            // pbExistDataFile
            // 
            this.pbExistDataFile.Location = new System.Drawing.Point(62, 44);
            this.pbExistDataFile.Name = "pbExistDataFile";
            this.pbExistDataFile.Size = new System.Drawing.Size(32, 32);
            this.pbExistDataFile.TabIndex = 10;
            this.pbExistDataFile.TabStop = false;
            // 
            // rbDataFile
            // 
            this.rbDataFile.AutoSize = true;
            this.rbDataFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDataFile.Location = new System.Drawing.Point(103, 48);
            this.rbDataFile.Name = "rbDataFile";
            this.rbDataFile.Size = new System.Drawing.Size(70, 17);
            this.rbDataFile.TabIndex = 0;
            this.rbDataFile.Text = "Data File";
            this.rbDataFile.UseVisualStyleBackColor = true;
            this.rbDataFile.CheckedChanged += new System.EventHandler(this.rbDataFile_CheckedChanged);
            // 
            // pnlDownload
            // 
            this.pnlDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDownload.Controls.Add(this.rptCollectorProperty);
            this.pnlDownload.Controls.Add(this.cmbValue);
            this.pnlDownload.Controls.Add(this.btnRemove);
            this.pnlDownload.Controls.Add(this.btnAdd);
            this.pnlDownload.Controls.Add(this.btnNew);
            this.pnlDownload.Controls.Add(this.cmbName);
            this.pnlDownload.Controls.Add(this.label52);
            this.pnlDownload.Controls.Add(this.label53);
            this.pnlDownload.Controls.Add(this.label54);
            this.pnlDownload.Controls.Add(this.cmbCollector);
            this.pnlDownload.Location = new System.Drawing.Point(0, 60);
            this.pnlDownload.Name = "pnlDownload";
            this.pnlDownload.Size = new System.Drawing.Size(614, 352);
            this.pnlDownload.TabIndex = 22;
            this.pnlDownload.Tag = "";
            this.pnlDownload.Visible = false;
            // 
            // rptCollectorProperty
            // 
            this.rptCollectorProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptCollectorProperty.Location = new System.Drawing.Point(11, 69);
            this.rptCollectorProperty.Name = "rptCollectorProperty";
            this.rptCollectorProperty.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptCollectorProperty.OcxState")));
            this.rptCollectorProperty.Size = new System.Drawing.Size(593, 273);
            this.rptCollectorProperty.TabIndex = 107;
            this.rptCollectorProperty.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptCollectorProperty_RowDblClick);
            this.rptCollectorProperty.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptCollectorProperty_KeyDownEvent);
            // 
            // cmbValue
            // 
            this.cmbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValue.Location = new System.Drawing.Point(434, 13);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(170, 20);
            this.cmbValue.TabIndex = 3;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(524, 40);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(80, 24);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(438, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 24);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(352, 40);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 24);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // cmbName
            // 
            this.cmbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbName.Location = new System.Drawing.Point(256, 12);
            this.cmbName.Name = "cmbName";
            this.cmbName.Size = new System.Drawing.Size(124, 21);
            this.cmbName.TabIndex = 2;
            this.cmbName.SelectedIndexChanged += new System.EventHandler(this.cmbName_SelectedIndexChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(387, 15);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(37, 13);
            this.label52.TabIndex = 100;
            this.label52.Text = "Value:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(209, 16);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(38, 13);
            this.label53.TabIndex = 98;
            this.label53.Text = "Name:";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(12, 16);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(51, 13);
            this.label54.TabIndex = 97;
            this.label54.Text = "Collector:";
            // 
            // cmbCollector
            // 
            this.cmbCollector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCollector.FormattingEnabled = true;
            this.cmbCollector.Location = new System.Drawing.Point(72, 13);
            this.cmbCollector.Name = "cmbCollector";
            this.cmbCollector.Size = new System.Drawing.Size(130, 21);
            this.cmbCollector.TabIndex = 1;
            this.cmbCollector.SelectedIndexChanged += new System.EventHandler(this.cmbCollector_SelectedIndexChanged);
            // 
            // pnlInputTransform
            // 
            this.pnlInputTransform.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInputTransform.Controls.Add(this.txtPreTransformParam);
            this.pnlInputTransform.Controls.Add(this.pbPreTransform);
            this.pnlInputTransform.Controls.Add(this.pbFileType);
            this.pnlInputTransform.Controls.Add(this.lblFileProperties);
            this.pnlInputTransform.Controls.Add(this.label18);
            this.pnlInputTransform.Controls.Add(this.label2);
            this.pnlInputTransform.Controls.Add(this.cmbFileType);
            this.pnlInputTransform.Controls.Add(this.lblFileType);
            this.pnlInputTransform.Location = new System.Drawing.Point(0, 60);
            this.pnlInputTransform.Name = "pnlInputTransform";
            this.pnlInputTransform.Size = new System.Drawing.Size(614, 352);
            this.pnlInputTransform.TabIndex = 20;
            this.pnlInputTransform.Tag = "";
            this.pnlInputTransform.Visible = false;
            // 
            // txtPreTransformParam
            // 
            this.txtPreTransformParam.Location = new System.Drawing.Point(81, 156);
            this.txtPreTransformParam.Name = "txtPreTransformParam";
            this.txtPreTransformParam.Size = new System.Drawing.Size(350, 20);
            this.txtPreTransformParam.TabIndex = 8;
            // 
            // pbPreTransform
            // 
            this.pbPreTransform.Location = new System.Drawing.Point(44, 146);
            this.pbPreTransform.Name = "pbPreTransform";
            this.pbPreTransform.Size = new System.Drawing.Size(32, 36);
            this.pbPreTransform.TabIndex = 7;
            this.pbPreTransform.TabStop = false;
            // 
            // pbFileType
            // 
            this.pbFileType.Location = new System.Drawing.Point(43, 47);
            this.pbFileType.Name = "pbFileType";
            this.pbFileType.Size = new System.Drawing.Size(32, 36);
            this.pbFileType.TabIndex = 6;
            this.pbFileType.TabStop = false;
            // 
            // lblFileProperties
            // 
            this.lblFileProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileProperties.Location = new System.Drawing.Point(82, 181);
            this.lblFileProperties.Name = "lblFileProperties";
            this.lblFileProperties.Size = new System.Drawing.Size(519, 51);
            this.lblFileProperties.TabIndex = 5;
            this.lblFileProperties.Text = "info...";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(82, 141);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(75, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "File properties:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(78, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "File type:";
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.Location = new System.Drawing.Point(81, 52);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(350, 21);
            this.cmbFileType.TabIndex = 0;
            // 
            // lblFileType
            // 
            this.lblFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileType.Location = new System.Drawing.Point(79, 79);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFileType.Size = new System.Drawing.Size(522, 48);
            this.lblFileType.TabIndex = 2;
            this.lblFileType.Text = "info...";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(522, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(350, 420);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "&Next>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(264, 420);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 8;
            this.btnBack.Text = "<&Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // separator1
            // 
            this.separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separator1.Location = new System.Drawing.Point(-1, 413);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(614, 2);
            this.separator1.TabIndex = 23;
            // 
            // pnlBanner
            // 
            this.pnlBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBanner.BackColor = System.Drawing.Color.White;
            this.pnlBanner.Controls.Add(this.lblPageText);
            this.pnlBanner.Controls.Add(this.lblPageTitle);
            this.pnlBanner.Controls.Add(this.pbWizard);
            this.pnlBanner.Location = new System.Drawing.Point(0, 0);
            this.pnlBanner.Name = "pnlBanner";
            this.pnlBanner.Size = new System.Drawing.Size(613, 60);
            this.pnlBanner.TabIndex = 19;
            // 
            // lblPageText
            // 
            this.lblPageText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageText.Location = new System.Drawing.Point(12, 18);
            this.lblPageText.Name = "lblPageText";
            this.lblPageText.Size = new System.Drawing.Size(537, 37);
            this.lblPageText.TabIndex = 1;
            this.lblPageText.Text = "Description";
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.AutoSize = true;
            this.lblPageTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPageTitle.Location = new System.Drawing.Point(12, 5);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(29, 13);
            this.lblPageTitle.TabIndex = 0;
            this.lblPageTitle.Text = "Title";
            // 
            // pbWizard
            // 
            this.pbWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbWizard.ImageLocation = "";
            this.pbWizard.Location = new System.Drawing.Point(561, 6);
            this.pbWizard.Name = "pbWizard";
            this.pbWizard.Padding = new System.Windows.Forms.Padding(8);
            this.pbWizard.Size = new System.Drawing.Size(46, 48);
            this.pbWizard.TabIndex = 2;
            this.pbWizard.TabStop = false;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(75, 124);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(356, 18);
            this.label30.TabIndex = 10;
            this.label30.Text = "Provide the parameters to be passed to the XSL for parsing.";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(75, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 13);
            this.label24.TabIndex = 13;
            this.label24.Text = "Xsl name:";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(75, 63);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(284, 32);
            this.label27.TabIndex = 18;
            this.label27.Text = "Provide the xsl name for transformation.We have to configure the XSL before using" +
                " for transformation.";
            // 
            // pnlSaveContent
            // 
            this.pnlSaveContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSaveContent.Controls.Add(this.txtSplit);
            this.pnlSaveContent.Controls.Add(this.Split);
            this.pnlSaveContent.Controls.Add(this.pbRetry);
            this.pnlSaveContent.Controls.Add(this.label16);
            this.pnlSaveContent.Controls.Add(this.label15);
            this.pnlSaveContent.Controls.Add(this.txtRetry);
            this.pnlSaveContent.Controls.Add(this.txtRetryDelay);
            this.pnlSaveContent.Controls.Add(this.lblDelay);
            this.pnlSaveContent.Location = new System.Drawing.Point(0, 60);
            this.pnlSaveContent.Name = "pnlSaveContent";
            this.pnlSaveContent.Size = new System.Drawing.Size(614, 352);
            this.pnlSaveContent.TabIndex = 73;
            // 
            // txtSplit
            // 
            this.txtSplit.Location = new System.Drawing.Point(413, 125);
            this.txtSplit.Name = "txtSplit";
            this.txtSplit.Size = new System.Drawing.Size(63, 20);
            this.txtSplit.TabIndex = 10;
            // 
            // Split
            // 
            this.Split.AutoSize = true;
            this.Split.Location = new System.Drawing.Point(378, 127);
            this.Split.Name = "Split";
            this.Split.Size = new System.Drawing.Size(27, 13);
            this.Split.TabIndex = 9;
            this.Split.Text = "Split";
            // 
            // pbRetry
            // 
            this.pbRetry.Location = new System.Drawing.Point(57, 53);
            this.pbRetry.Name = "pbRetry";
            this.pbRetry.Size = new System.Drawing.Size(32, 36);
            this.pbRetry.TabIndex = 7;
            this.pbRetry.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(256, 127);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Retries:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(95, 127);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Retry delay time:";
            // 
            // txtRetry
            // 
            this.txtRetry.Location = new System.Drawing.Point(307, 125);
            this.txtRetry.Name = "txtRetry";
            this.txtRetry.Size = new System.Drawing.Size(60, 20);
            this.txtRetry.TabIndex = 3;
            // 
            // txtRetryDelay
            // 
            this.txtRetryDelay.Location = new System.Drawing.Point(189, 125);
            this.txtRetryDelay.Name = "txtRetryDelay";
            this.txtRetryDelay.Size = new System.Drawing.Size(60, 20);
            this.txtRetryDelay.TabIndex = 10;
            // 
            // lblDelay
            // 
            this.lblDelay.Location = new System.Drawing.Point(95, 53);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(463, 41);
            this.lblDelay.TabIndex = 0;
            this.lblDelay.Text = "info...";
            // 
            // pnlGdmxTransforms
            // 
            this.pnlGdmxTransforms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGdmxTransforms.Controls.Add(this.pbXsl);
            this.pnlGdmxTransforms.Controls.Add(this.pbProperties);
            this.pnlGdmxTransforms.Controls.Add(this.lblXslParams);
            this.pnlGdmxTransforms.Controls.Add(this.label25);
            this.pnlGdmxTransforms.Controls.Add(this.lblXslName);
            this.pnlGdmxTransforms.Controls.Add(this.pgXslParam);
            this.pnlGdmxTransforms.Controls.Add(this.cmbXslName);
            this.pnlGdmxTransforms.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pnlGdmxTransforms.Location = new System.Drawing.Point(0, 60);
            this.pnlGdmxTransforms.Name = "pnlGdmxTransforms";
            this.pnlGdmxTransforms.Size = new System.Drawing.Size(614, 352);
            this.pnlGdmxTransforms.TabIndex = 9;
            // 
            // pbXsl
            // 
            this.pbXsl.Location = new System.Drawing.Point(43, 40);
            this.pbXsl.Name = "pbXsl";
            this.pbXsl.Size = new System.Drawing.Size(32, 36);
            this.pbXsl.TabIndex = 27;
            this.pbXsl.TabStop = false;
            // 
            // pbProperties
            // 
            this.pbProperties.Location = new System.Drawing.Point(43, 120);
            this.pbProperties.Name = "pbProperties";
            this.pbProperties.Size = new System.Drawing.Size(32, 36);
            this.pbProperties.TabIndex = 26;
            this.pbProperties.TabStop = false;
            // 
            // lblXslParams
            // 
            this.lblXslParams.AutoSize = true;
            this.lblXslParams.Location = new System.Drawing.Point(78, 122);
            this.lblXslParams.Name = "lblXslParams";
            this.lblXslParams.Size = new System.Drawing.Size(33, 13);
            this.lblXslParams.TabIndex = 23;
            this.lblXslParams.Text = "info...";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(79, 33);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 13);
            this.label25.TabIndex = 24;
            this.label25.Text = "Xsl name:";
            // 
            // lblXslName
            // 
            this.lblXslName.AutoSize = true;
            this.lblXslName.Location = new System.Drawing.Point(78, 73);
            this.lblXslName.Name = "lblXslName";
            this.lblXslName.Size = new System.Drawing.Size(33, 13);
            this.lblXslName.TabIndex = 25;
            this.lblXslName.Text = "info...";
            // 
            // pgXslParam
            // 
            this.pgXslParam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgXslParam.Location = new System.Drawing.Point(81, 143);
            this.pgXslParam.Name = "pgXslParam";
            this.pgXslParam.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgXslParam.OcxState")));
            this.pgXslParam.Size = new System.Drawing.Size(395, 178);
            this.pgXslParam.TabIndex = 1;
            this.pgXslParam.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.pgXslParam_SelectionChanged);
            this.pgXslParam.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgXslParam_InplaceButtonDown);
            // 
            // cmbXslName
            // 
            this.cmbXslName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbXslName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbXslName.IntegralHeight = false;
            this.cmbXslName.Location = new System.Drawing.Point(81, 49);
            this.cmbXslName.MaxLength = 64;
            this.cmbXslName.Name = "cmbXslName";
            this.cmbXslName.Size = new System.Drawing.Size(395, 21);
            this.cmbXslName.TabIndex = 0;
            this.cmbXslName.SelectedIndexChanged += new System.EventHandler(this.cmbXslName_SelectedIndexChanged);
            // 
            // pbXslName
            // 
            this.pbXslName.Location = new System.Drawing.Point(40, 33);
            this.pbXslName.Name = "pbXslName";
            this.pbXslName.Size = new System.Drawing.Size(32, 32);
            this.pbXslName.TabIndex = 22;
            this.pbXslName.TabStop = false;
            // 
            // pbXslParam
            // 
            this.pbXslParam.Location = new System.Drawing.Point(40, 117);
            this.pbXslParam.Name = "pbXslParam";
            this.pbXslParam.Size = new System.Drawing.Size(32, 32);
            this.pbXslParam.TabIndex = 21;
            this.pbXslParam.TabStop = false;
            // 
            // pnlDataFile
            // 
            this.pnlDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDataFile.Controls.Add(this.btnDate);
            this.pnlDataFile.Controls.Add(this.dtpAsofDate);
            this.pnlDataFile.Controls.Add(this.label1);
            this.pnlDataFile.Controls.Add(this.label3);
            this.pnlDataFile.Controls.Add(this.txtDateIndex);
            this.pnlDataFile.Controls.Add(this.cmbContent);
            this.pnlDataFile.Controls.Add(this.label4);
            this.pnlDataFile.Controls.Add(this.label14);
            this.pnlDataFile.Controls.Add(this.lblMinFileUnit);
            this.pnlDataFile.Controls.Add(this.dateTimePicker2);
            this.pnlDataFile.Controls.Add(this.dateTimePicker1);
            this.pnlDataFile.Controls.Add(this.txtDetails);
            this.pnlDataFile.Controls.Add(this.label13);
            this.pnlDataFile.Controls.Add(this.txtCode);
            this.pnlDataFile.Controls.Add(this.label12);
            this.pnlDataFile.Controls.Add(this.txtCalendar);
            this.pnlDataFile.Controls.Add(this.chkEnabled);
            this.pnlDataFile.Controls.Add(this.chkMultipleLoads);
            this.pnlDataFile.Controls.Add(this.txtMaxFileSize);
            this.pnlDataFile.Controls.Add(this.txtMinFileSize);
            this.pnlDataFile.Controls.Add(this.txtMaxProfileCount);
            this.pnlDataFile.Controls.Add(this.txtMinProfileCount);
            this.pnlDataFile.Controls.Add(this.txtMaxModelCount);
            this.pnlDataFile.Controls.Add(this.txtMinModelCount);
            this.pnlDataFile.Controls.Add(this.label11);
            this.pnlDataFile.Controls.Add(this.label10);
            this.pnlDataFile.Controls.Add(this.label9);
            this.pnlDataFile.Controls.Add(this.label8);
            this.pnlDataFile.Controls.Add(this.label7);
            this.pnlDataFile.Controls.Add(this.label6);
            this.pnlDataFile.Controls.Add(this.label5);
            this.pnlDataFile.Controls.Add(this.label20);
            this.pnlDataFile.Controls.Add(this.label28);
            this.pnlDataFile.Controls.Add(this.txtName);
            this.pnlDataFile.Controls.Add(this.label29);
            this.pnlDataFile.Location = new System.Drawing.Point(0, 60);
            this.pnlDataFile.Name = "pnlDataFile";
            this.pnlDataFile.Size = new System.Drawing.Size(614, 352);
            this.pnlDataFile.TabIndex = 74;
            // 
            // btnDate
            // 
            this.btnDate.Location = new System.Drawing.Point(416, 192);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(23, 20);
            this.btnDate.TabIndex = 83;
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Click += new System.EventHandler(this.btnDate_Click);
            // 
            // dtpAsofDate
            // 
            this.dtpAsofDate.CustomFormat = "dd/MM/yyyy";
            this.dtpAsofDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAsofDate.Location = new System.Drawing.Point(150, 192);
            this.dtpAsofDate.Name = "dtpAsofDate";
            this.dtpAsofDate.ShowUpDown = true;
            this.dtpAsofDate.Size = new System.Drawing.Size(262, 20);
            this.dtpAsofDate.TabIndex = 6;
            this.dtpAsofDate.Value = new System.DateTime(2011, 7, 27, 0, 0, 0, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "As of date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 76;
            this.label3.Text = "Date index:";
            // 
            // txtDateIndex
            // 
            this.txtDateIndex.Location = new System.Drawing.Point(150, 166);
            this.txtDateIndex.MaxLength = 50;
            this.txtDateIndex.Name = "txtDateIndex";
            this.txtDateIndex.Size = new System.Drawing.Size(289, 20);
            this.txtDateIndex.TabIndex = 5;
            // 
            // cmbContent
            // 
            this.cmbContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContent.FormattingEnabled = true;
            this.cmbContent.IntegralHeight = false;
            this.cmbContent.Location = new System.Drawing.Point(150, 60);
            this.cmbContent.MaxLength = 64;
            this.cmbContent.Name = "cmbContent";
            this.cmbContent.Size = new System.Drawing.Size(289, 21);
            this.cmbContent.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 81;
            this.label4.Text = "Content:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(442, 246);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(19, 13);
            this.label14.TabIndex = 80;
            this.label14.Text = "kb";
            // 
            // lblMinFileUnit
            // 
            this.lblMinFileUnit.AutoSize = true;
            this.lblMinFileUnit.Location = new System.Drawing.Point(227, 246);
            this.lblMinFileUnit.Name = "lblMinFileUnit";
            this.lblMinFileUnit.Size = new System.Drawing.Size(19, 13);
            this.lblMinFileUnit.TabIndex = 79;
            this.lblMinFileUnit.Text = "kb";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(364, 218);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(75, 20);
            this.dateTimePicker2.TabIndex = 8;
            this.dateTimePicker2.Value = new System.DateTime(2011, 6, 20, 18, 1, 52, 0);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(150, 218);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(75, 20);
            this.dateTimePicker1.TabIndex = 7;
            this.dateTimePicker1.Value = new System.DateTime(2011, 6, 20, 18, 1, 46, 0);
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(150, 87);
            this.txtDetails.MaxLength = 4000;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.Size = new System.Drawing.Size(289, 46);
            this.txtDetails.TabIndex = 3;
            this.txtDetails.Text = "";
            this.txtDetails.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtDetails_LinkClicked);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 13);
            this.label13.TabIndex = 78;
            this.label13.Text = "Details:";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(150, 8);
            this.txtCode.MaxLength = 100;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(289, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.Enter += new System.EventHandler(this.txtCode_Enter);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 13);
            this.label12.TabIndex = 77;
            this.label12.Text = "Code:";
            // 
            // txtCalendar
            // 
            this.txtCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtCalendar.IntegralHeight = false;
            this.txtCalendar.Location = new System.Drawing.Point(150, 139);
            this.txtCalendar.MaxLength = 64;
            this.txtCalendar.Name = "txtCalendar";
            this.txtCalendar.Size = new System.Drawing.Size(289, 21);
            this.txtCalendar.Sorted = true;
            this.txtCalendar.TabIndex = 4;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(263, 323);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 16;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // chkMultipleLoads
            // 
            this.chkMultipleLoads.AutoSize = true;
            this.chkMultipleLoads.Location = new System.Drawing.Point(150, 323);
            this.chkMultipleLoads.Name = "chkMultipleLoads";
            this.chkMultipleLoads.Size = new System.Drawing.Size(90, 17);
            this.chkMultipleLoads.TabIndex = 15;
            this.chkMultipleLoads.Text = "Multiple loads";
            this.chkMultipleLoads.UseVisualStyleBackColor = true;
            // 
            // txtMaxFileSize
            // 
            this.txtMaxFileSize.Location = new System.Drawing.Point(364, 244);
            this.txtMaxFileSize.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMaxFileSize.Name = "txtMaxFileSize";
            this.txtMaxFileSize.Size = new System.Drawing.Size(75, 20);
            this.txtMaxFileSize.TabIndex = 10;
            // 
            // txtMinFileSize
            // 
            this.txtMinFileSize.Location = new System.Drawing.Point(150, 244);
            this.txtMinFileSize.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMinFileSize.Name = "txtMinFileSize";
            this.txtMinFileSize.Size = new System.Drawing.Size(75, 20);
            this.txtMinFileSize.TabIndex = 9;
            // 
            // txtMaxProfileCount
            // 
            this.txtMaxProfileCount.Location = new System.Drawing.Point(364, 296);
            this.txtMaxProfileCount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMaxProfileCount.Name = "txtMaxProfileCount";
            this.txtMaxProfileCount.Size = new System.Drawing.Size(75, 20);
            this.txtMaxProfileCount.TabIndex = 14;
            // 
            // txtMinProfileCount
            // 
            this.txtMinProfileCount.Location = new System.Drawing.Point(150, 296);
            this.txtMinProfileCount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMinProfileCount.Name = "txtMinProfileCount";
            this.txtMinProfileCount.Size = new System.Drawing.Size(75, 20);
            this.txtMinProfileCount.TabIndex = 13;
            // 
            // txtMaxModelCount
            // 
            this.txtMaxModelCount.Location = new System.Drawing.Point(364, 270);
            this.txtMaxModelCount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMaxModelCount.Name = "txtMaxModelCount";
            this.txtMaxModelCount.Size = new System.Drawing.Size(75, 20);
            this.txtMaxModelCount.TabIndex = 12;
            // 
            // txtMinModelCount
            // 
            this.txtMinModelCount.Location = new System.Drawing.Point(150, 270);
            this.txtMinModelCount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMinModelCount.Name = "txtMinModelCount";
            this.txtMinModelCount.Size = new System.Drawing.Size(75, 20);
            this.txtMinModelCount.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(260, 298);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 13);
            this.label11.TabIndex = 71;
            this.label11.Text = "Maximum profiles:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 298);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(87, 13);
            this.label10.TabIndex = 69;
            this.label10.Text = "Minimum profiles:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(260, 272);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 13);
            this.label9.TabIndex = 68;
            this.label9.Text = "Maximum models:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 272);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 66;
            this.label8.Text = "Minimum models:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(260, 246);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 64;
            this.label7.Text = "Max filesize:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 246);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 61;
            this.label6.Text = "Min filesize:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(260, 221);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 13);
            this.label5.TabIndex = 59;
            this.label5.Text = "End time:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(24, 221);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(54, 13);
            this.label20.TabIndex = 58;
            this.label20.Text = "Start time:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(24, 142);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(92, 13);
            this.label28.TabIndex = 55;
            this.label28.Text = "Delivery calendar:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(150, 34);
            this.txtName.MaxLength = 250;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(289, 20);
            this.txtName.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(24, 37);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(38, 13);
            this.label29.TabIndex = 50;
            this.label29.Text = "Name:";
            // 
            // separator2
            // 
            this.separator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separator2.Location = new System.Drawing.Point(0, 58);
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(614, 2);
            this.separator2.TabIndex = 24;
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new System.Drawing.Point(436, 420);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 6;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // pnlFileSubscription
            // 
            this.pnlFileSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFileSubscription.Controls.Add(this.rptSubscriptions);
            this.pnlFileSubscription.Controls.Add(this.label38);
            this.pnlFileSubscription.Location = new System.Drawing.Point(0, 60);
            this.pnlFileSubscription.Name = "pnlFileSubscription";
            this.pnlFileSubscription.Size = new System.Drawing.Size(614, 352);
            this.pnlFileSubscription.TabIndex = 76;
            // 
            // rptSubscriptions
            // 
            this.rptSubscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptSubscriptions.Location = new System.Drawing.Point(12, 39);
            this.rptSubscriptions.Name = "rptSubscriptions";
            this.rptSubscriptions.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptSubscriptions.OcxState")));
            this.rptSubscriptions.Size = new System.Drawing.Size(591, 303);
            this.rptSubscriptions.TabIndex = 0;
            this.rptSubscriptions.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptSubscriptions_KeyDownEvent);
            this.rptSubscriptions.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptSubscriptions_MouseDownEvent);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(9, 21);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(73, 13);
            this.label38.TabIndex = 1;
            this.label38.Text = "Subscriptions:";
            // 
            // pnlSubscription
            // 
            this.pnlSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSubscription.Controls.Add(this.chkActive);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionEmail);
            this.pnlSubscription.Controls.Add(this.label39);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionLocation);
            this.pnlSubscription.Controls.Add(this.label36);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionMessage);
            this.pnlSubscription.Controls.Add(this.label35);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionDesc);
            this.pnlSubscription.Controls.Add(this.label34);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionName);
            this.pnlSubscription.Controls.Add(this.label33);
            this.pnlSubscription.Controls.Add(this.txtSubscriptionCode);
            this.pnlSubscription.Controls.Add(this.label32);
            this.pnlSubscription.Location = new System.Drawing.Point(0, 60);
            this.pnlSubscription.Name = "pnlSubscription";
            this.pnlSubscription.Size = new System.Drawing.Size(614, 352);
            this.pnlSubscription.TabIndex = 77;
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(150, 193);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 7;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // txtSubscriptionEmail
            // 
            this.txtSubscriptionEmail.Location = new System.Drawing.Point(150, 114);
            this.txtSubscriptionEmail.MaxLength = 50;
            this.txtSubscriptionEmail.Name = "txtSubscriptionEmail";
            this.txtSubscriptionEmail.Size = new System.Drawing.Size(277, 20);
            this.txtSubscriptionEmail.TabIndex = 5;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(24, 116);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(35, 13);
            this.label39.TabIndex = 9;
            this.label39.Text = "Email:";
            // 
            // txtSubscriptionLocation
            // 
            this.txtSubscriptionLocation.Location = new System.Drawing.Point(150, 87);
            this.txtSubscriptionLocation.MaxLength = 200;
            this.txtSubscriptionLocation.Name = "txtSubscriptionLocation";
            this.txtSubscriptionLocation.Size = new System.Drawing.Size(277, 20);
            this.txtSubscriptionLocation.TabIndex = 4;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(24, 91);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(51, 13);
            this.label36.TabIndex = 8;
            this.label36.Text = "Location:";
            // 
            // txtSubscriptionMessage
            // 
            this.txtSubscriptionMessage.Location = new System.Drawing.Point(150, 140);
            this.txtSubscriptionMessage.Multiline = true;
            this.txtSubscriptionMessage.Name = "txtSubscriptionMessage";
            this.txtSubscriptionMessage.Size = new System.Drawing.Size(277, 46);
            this.txtSubscriptionMessage.TabIndex = 6;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(24, 141);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "Message:";
            // 
            // txtSubscriptionDesc
            // 
            this.txtSubscriptionDesc.Location = new System.Drawing.Point(150, 61);
            this.txtSubscriptionDesc.MaxLength = 1000;
            this.txtSubscriptionDesc.Name = "txtSubscriptionDesc";
            this.txtSubscriptionDesc.Size = new System.Drawing.Size(277, 20);
            this.txtSubscriptionDesc.TabIndex = 3;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(24, 63);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(63, 13);
            this.label34.TabIndex = 4;
            this.label34.Text = "Description:";
            // 
            // txtSubscriptionName
            // 
            this.txtSubscriptionName.Location = new System.Drawing.Point(150, 35);
            this.txtSubscriptionName.MaxLength = 100;
            this.txtSubscriptionName.Name = "txtSubscriptionName";
            this.txtSubscriptionName.Size = new System.Drawing.Size(277, 20);
            this.txtSubscriptionName.TabIndex = 2;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(24, 37);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(38, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "Name:";
            // 
            // txtSubscriptionCode
            // 
            this.txtSubscriptionCode.Location = new System.Drawing.Point(150, 9);
            this.txtSubscriptionCode.MaxLength = 100;
            this.txtSubscriptionCode.Name = "txtSubscriptionCode";
            this.txtSubscriptionCode.Size = new System.Drawing.Size(277, 20);
            this.txtSubscriptionCode.TabIndex = 1;
            this.txtSubscriptionCode.Enter += new System.EventHandler(this.txtCode_Enter);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(24, 14);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(35, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Code:";
            // 
            // pgXslParams
            // 
            this.pgXslParams.Location = new System.Drawing.Point(78, 145);
            this.pgXslParams.Name = "pgXslParams";
            this.pgXslParams.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgXslParams.OcxState")));
            this.pgXslParams.Size = new System.Drawing.Size(352, 143);
            this.pgXslParams.TabIndex = 30;
            // 
            // pnlSubscriptionProperty
            // 
            this.pnlSubscriptionProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSubscriptionProperty.Controls.Add(this.pCtl);
            this.pnlSubscriptionProperty.Location = new System.Drawing.Point(0, 60);
            this.pnlSubscriptionProperty.Name = "pnlSubscriptionProperty";
            this.pnlSubscriptionProperty.Size = new System.Drawing.Size(614, 352);
            this.pnlSubscriptionProperty.TabIndex = 78;
            // 
            // pCtl
            // 
            this.pCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCtl.Location = new System.Drawing.Point(11, 15);
            this.pCtl.MinimumSize = new System.Drawing.Size(250, 100);
            this.pCtl.Name = "pCtl";
            this.pCtl.Size = new System.Drawing.Size(590, 327);
            this.pCtl.TabIndex = 2;
            // 
            // pnlOutputFile
            // 
            this.pnlOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOutputFile.Controls.Add(this.cmbOutFileType);
            this.pnlOutputFile.Controls.Add(this.label31);
            this.pnlOutputFile.Controls.Add(this.btnOutFileDate);
            this.pnlOutputFile.Controls.Add(this.dtpOutFileAsofDate);
            this.pnlOutputFile.Controls.Add(this.txtOutFileCode);
            this.pnlOutputFile.Controls.Add(this.btnOutFileRange);
            this.pnlOutputFile.Controls.Add(this.txtOutFileDetails);
            this.pnlOutputFile.Controls.Add(this.txtOutFileName);
            this.pnlOutputFile.Controls.Add(this.label37);
            this.pnlOutputFile.Controls.Add(this.cmbOutFileDelCal);
            this.pnlOutputFile.Controls.Add(this.label40);
            this.pnlOutputFile.Controls.Add(this.label41);
            this.pnlOutputFile.Controls.Add(this.label42);
            this.pnlOutputFile.Controls.Add(this.label43);
            this.pnlOutputFile.Controls.Add(this.cbOutFileEnabled);
            this.pnlOutputFile.Controls.Add(this.cmbOutFileContentUri);
            this.pnlOutputFile.Controls.Add(this.label44);
            this.pnlOutputFile.Controls.Add(this.label45);
            this.pnlOutputFile.Controls.Add(this.cmbOutFileTransformUri);
            this.pnlOutputFile.Controls.Add(this.label46);
            this.pnlOutputFile.Controls.Add(this.txtOutFileRangeUri);
            this.pnlOutputFile.Location = new System.Drawing.Point(0, 60);
            this.pnlOutputFile.Name = "pnlOutputFile";
            this.pnlOutputFile.Size = new System.Drawing.Size(614, 352);
            this.pnlOutputFile.TabIndex = 79;
            // 
            // cmbOutFileType
            // 
            this.cmbOutFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutFileType.FormattingEnabled = true;
            this.cmbOutFileType.Location = new System.Drawing.Point(150, 220);
            this.cmbOutFileType.Name = "cmbOutFileType";
            this.cmbOutFileType.Size = new System.Drawing.Size(277, 21);
            this.cmbOutFileType.TabIndex = 108;
            this.cmbOutFileType.SelectedIndexChanged += new System.EventHandler(this.cmbOutFileType_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(24, 222);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(49, 13);
            this.label31.TabIndex = 107;
            this.label31.Text = "File type:";
            // 
            // btnOutFileDate
            // 
            this.btnOutFileDate.Location = new System.Drawing.Point(406, 141);
            this.btnOutFileDate.Name = "btnOutFileDate";
            this.btnOutFileDate.Size = new System.Drawing.Size(21, 20);
            this.btnOutFileDate.TabIndex = 106;
            this.btnOutFileDate.UseVisualStyleBackColor = true;
            this.btnOutFileDate.Click += new System.EventHandler(this.btnOutFileDate_Click);
            // 
            // dtpOutFileAsofDate
            // 
            this.dtpOutFileAsofDate.CustomFormat = "dd/MM/yyyy";
            this.dtpOutFileAsofDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOutFileAsofDate.Location = new System.Drawing.Point(150, 142);
            this.dtpOutFileAsofDate.Name = "dtpOutFileAsofDate";
            this.dtpOutFileAsofDate.ShowUpDown = true;
            this.dtpOutFileAsofDate.Size = new System.Drawing.Size(252, 20);
            this.dtpOutFileAsofDate.TabIndex = 105;
            this.dtpOutFileAsofDate.Value = new System.DateTime(2011, 7, 26, 0, 0, 0, 0);
            // 
            // txtOutFileCode
            // 
            this.txtOutFileCode.Location = new System.Drawing.Point(150, 8);
            this.txtOutFileCode.MaxLength = 100;
            this.txtOutFileCode.Name = "txtOutFileCode";
            this.txtOutFileCode.Size = new System.Drawing.Size(277, 20);
            this.txtOutFileCode.TabIndex = 93;
            this.txtOutFileCode.Enter += new System.EventHandler(this.txtCode_Enter);
            // 
            // btnOutFileRange
            // 
            this.btnOutFileRange.Location = new System.Drawing.Point(406, 193);
            this.btnOutFileRange.Name = "btnOutFileRange";
            this.btnOutFileRange.Size = new System.Drawing.Size(21, 20);
            this.btnOutFileRange.TabIndex = 104;
            this.btnOutFileRange.UseVisualStyleBackColor = true;
            this.btnOutFileRange.Click += new System.EventHandler(this.btnOutFileRange_Click);
            // 
            // txtOutFileDetails
            // 
            this.txtOutFileDetails.Location = new System.Drawing.Point(150, 60);
            this.txtOutFileDetails.MaxLength = 4000;
            this.txtOutFileDetails.Multiline = true;
            this.txtOutFileDetails.Name = "txtOutFileDetails";
            this.txtOutFileDetails.Size = new System.Drawing.Size(277, 49);
            this.txtOutFileDetails.TabIndex = 95;
            // 
            // txtOutFileName
            // 
            this.txtOutFileName.Location = new System.Drawing.Point(150, 34);
            this.txtOutFileName.MaxLength = 250;
            this.txtOutFileName.Name = "txtOutFileName";
            this.txtOutFileName.Size = new System.Drawing.Size(277, 20);
            this.txtOutFileName.TabIndex = 94;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(24, 145);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(58, 13);
            this.label37.TabIndex = 103;
            this.label37.Text = "As of date:";
            // 
            // cmbOutFileDelCal
            // 
            this.cmbOutFileDelCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutFileDelCal.FormattingEnabled = true;
            this.cmbOutFileDelCal.Location = new System.Drawing.Point(150, 115);
            this.cmbOutFileDelCal.Name = "cmbOutFileDelCal";
            this.cmbOutFileDelCal.Size = new System.Drawing.Size(277, 21);
            this.cmbOutFileDelCal.TabIndex = 96;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(24, 118);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(92, 13);
            this.label40.TabIndex = 102;
            this.label40.Text = "Delivery calendar:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(24, 197);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(56, 13);
            this.label41.TabIndex = 92;
            this.label41.Text = "Range uri:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(24, 11);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(35, 13);
            this.label42.TabIndex = 86;
            this.label42.Text = "Code:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(24, 250);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 13);
            this.label43.TabIndex = 91;
            this.label43.Text = "Transformer uri:";
            // 
            // cbOutFileEnabled
            // 
            this.cbOutFileEnabled.AutoSize = true;
            this.cbOutFileEnabled.Location = new System.Drawing.Point(149, 277);
            this.cbOutFileEnabled.Name = "cbOutFileEnabled";
            this.cbOutFileEnabled.Size = new System.Drawing.Size(65, 17);
            this.cbOutFileEnabled.TabIndex = 101;
            this.cbOutFileEnabled.Text = "Enabled";
            this.cbOutFileEnabled.UseVisualStyleBackColor = true;
            // 
            // cmbOutFileContentUri
            // 
            this.cmbOutFileContentUri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutFileContentUri.FormattingEnabled = true;
            this.cmbOutFileContentUri.Location = new System.Drawing.Point(150, 168);
            this.cmbOutFileContentUri.Name = "cmbOutFileContentUri";
            this.cmbOutFileContentUri.Size = new System.Drawing.Size(277, 21);
            this.cmbOutFileContentUri.TabIndex = 98;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(24, 37);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(38, 13);
            this.label44.TabIndex = 87;
            this.label44.Text = "Name:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(24, 171);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(61, 13);
            this.label45.TabIndex = 90;
            this.label45.Text = "Content uri:";
            // 
            // cmbOutFileTransformUri
            // 
            this.cmbOutFileTransformUri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutFileTransformUri.FormattingEnabled = true;
            this.cmbOutFileTransformUri.Location = new System.Drawing.Point(150, 247);
            this.cmbOutFileTransformUri.Name = "cmbOutFileTransformUri";
            this.cmbOutFileTransformUri.Size = new System.Drawing.Size(277, 21);
            this.cmbOutFileTransformUri.TabIndex = 99;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(24, 63);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(42, 13);
            this.label46.TabIndex = 88;
            this.label46.Text = "Details:";
            // 
            // txtOutFileRangeUri
            // 
            this.txtOutFileRangeUri.Location = new System.Drawing.Point(150, 194);
            this.txtOutFileRangeUri.MaxLength = 255;
            this.txtOutFileRangeUri.Name = "txtOutFileRangeUri";
            this.txtOutFileRangeUri.Size = new System.Drawing.Size(252, 20);
            this.txtOutFileRangeUri.TabIndex = 100;
            // 
            // frmDataFileWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 450);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.separator2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.separator1);
            this.Controls.Add(this.pnlBanner);
            this.Controls.Add(this.pnlFileProperties);
            this.Controls.Add(this.pnlDataFile);
            this.Controls.Add(this.pnlDownload);
            this.Controls.Add(this.pnlInputTransform);
            this.Controls.Add(this.pnlGdmxTransforms);
            this.Controls.Add(this.pnlSaveContent);
            this.Controls.Add(this.pnlFileSubscription);
            this.Controls.Add(this.pnlSubscription);
            this.Controls.Add(this.pnlSubscriptionProperty);
            this.Controls.Add(this.pnlOutputFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataFileWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data File Wizard";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataFileWizard_FormClosed);
            this.Load += new System.EventHandler(this.frmDataFileWizard_Load);
            this.pnlFileProperties.ResumeLayout(false);
            this.pnlFileProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOutputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSubscription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExistDataFile)).EndInit();
            this.pnlDownload.ResumeLayout(false);
            this.pnlDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptCollectorProperty)).EndInit();
            this.pnlInputTransform.ResumeLayout(false);
            this.pnlInputTransform.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreTransform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFileType)).EndInit();
            this.pnlBanner.ResumeLayout(false);
            this.pnlBanner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWizard)).EndInit();
            this.pnlSaveContent.ResumeLayout(false);
            this.pnlSaveContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetryDelay)).EndInit();
            this.pnlGdmxTransforms.ResumeLayout(false);
            this.pnlGdmxTransforms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXsl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgXslParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXslName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXslParam)).EndInit();
            this.pnlDataFile.ResumeLayout(false);
            this.pnlDataFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxProfileCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinProfileCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxModelCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinModelCount)).EndInit();
            this.pnlFileSubscription.ResumeLayout(false);
            this.pnlFileSubscription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptSubscriptions)).EndInit();
            this.pnlSubscription.ResumeLayout(false);
            this.pnlSubscription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgXslParams)).EndInit();
            this.pnlSubscriptionProperty.ResumeLayout(false);
            this.pnlOutputFile.ResumeLayout(false);
            this.pnlOutputFile.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlFileProperties;
        private System.Windows.Forms.Label lblOutFile;
        private System.Windows.Forms.RadioButton rbDataOutputFile;
        private System.Windows.Forms.PictureBox pbOutputFile;
        private System.Windows.Forms.Label lblSubscription;
        private System.Windows.Forms.RadioButton rbSubscription;
        private System.Windows.Forms.PictureBox pbSubscription;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.CheckBox chkBox;
        private System.Windows.Forms.ComboBox cmbDataFile;
        private System.Windows.Forms.PictureBox pbExistDataFile;
        private System.Windows.Forms.RadioButton rbDataFile;
        private System.Windows.Forms.Panel pnlDownload;
        private AxXtremeReportControl.AxReportControl rptCollectorProperty;
        private System.Windows.Forms.TextBox cmbValue;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ComboBox cmbName;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbCollector;
        private System.Windows.Forms.Panel pnlInputTransform;
        private System.Windows.Forms.TextBox txtPreTransformParam;
        private System.Windows.Forms.PictureBox pbPreTransform;
        private System.Windows.Forms.PictureBox pbFileType;
        private System.Windows.Forms.Label lblFileProperties;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private Ixbetia.WinACL.Separator separator1;
        private System.Windows.Forms.Panel pnlBanner;
        private System.Windows.Forms.Label lblPageText;
        private System.Windows.Forms.Label lblPageTitle;
        private System.Windows.Forms.PictureBox pbWizard;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel pnlSaveContent;
        private System.Windows.Forms.NumericUpDown txtSplit;
        private System.Windows.Forms.Label Split;
        private System.Windows.Forms.PictureBox pbRetry;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown txtRetry;
        private System.Windows.Forms.NumericUpDown txtRetryDelay;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.Panel pnlGdmxTransforms;
        private System.Windows.Forms.PictureBox pbXsl;
        private System.Windows.Forms.PictureBox pbProperties;
        private System.Windows.Forms.Label lblXslParams;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblXslName;
        private AxXtremePropertyGrid.AxPropertyGrid pgXslParam;
        private System.Windows.Forms.ComboBox cmbXslName;
        private System.Windows.Forms.PictureBox pbXslName;
        private System.Windows.Forms.PictureBox pbXslParam;
        private System.Windows.Forms.Panel pnlDataFile;
        private System.Windows.Forms.Button btnDate;
        private System.Windows.Forms.DateTimePicker dtpAsofDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDateIndex;
        private System.Windows.Forms.ComboBox cmbContent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblMinFileUnit;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.RichTextBox txtDetails;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox txtCalendar;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.CheckBox chkMultipleLoads;
        private System.Windows.Forms.NumericUpDown txtMaxFileSize;
        private System.Windows.Forms.NumericUpDown txtMinFileSize;
        private System.Windows.Forms.NumericUpDown txtMaxProfileCount;
        private System.Windows.Forms.NumericUpDown txtMinProfileCount;
        private System.Windows.Forms.NumericUpDown txtMaxModelCount;
        private System.Windows.Forms.NumericUpDown txtMinModelCount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label29;
        private Ixbetia.WinACL.Separator separator2;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Panel pnlFileSubscription;
        private AxXtremeReportControl.AxReportControl rptSubscriptions;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Panel pnlSubscription;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.TextBox txtSubscriptionEmail;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtSubscriptionLocation;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtSubscriptionMessage;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtSubscriptionDesc;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtSubscriptionName;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtSubscriptionCode;
        private System.Windows.Forms.Label label32;
        private AxXtremePropertyGrid.AxPropertyGrid pgXslParams;
        private System.Windows.Forms.Panel pnlSubscriptionProperty;
        private ObteTo.Gdm.Dialogs.PropertiesView pCtl;
        private System.Windows.Forms.Panel pnlOutputFile;
        private System.Windows.Forms.ComboBox cmbOutFileType;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnOutFileDate;
        private System.Windows.Forms.DateTimePicker dtpOutFileAsofDate;
        private System.Windows.Forms.TextBox txtOutFileCode;
        private System.Windows.Forms.Button btnOutFileRange;
        private System.Windows.Forms.TextBox txtOutFileDetails;
        private System.Windows.Forms.TextBox txtOutFileName;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbOutFileDelCal;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox cbOutFileEnabled;
        private System.Windows.Forms.ComboBox cmbOutFileContentUri;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox cmbOutFileTransformUri;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtOutFileRangeUri;
    }
}
