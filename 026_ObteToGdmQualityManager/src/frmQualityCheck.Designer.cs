namespace ObteTo.Gdm.QualityManager
{
  partial class frmQualityCheck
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQualityCheck));
      this.tbPages = new System.Windows.Forms.TabControl();
      this.tpDetails = new System.Windows.Forms.TabPage();
      this.chkStringStatuses = new System.Windows.Forms.CheckBox();
      this.lblSecondary = new System.Windows.Forms.Label();
      this.lblVersions = new System.Windows.Forms.Label();
      this.lblProfiles = new System.Windows.Forms.Label();
      this.lblFilter = new System.Windows.Forms.Label();
      this.lblAllocateTo = new System.Windows.Forms.Label();
      this.lblTransition = new System.Windows.Forms.Label();
      this.cmbTransition = new System.Windows.Forms.ComboBox();
      this.cmbAllocateTo = new System.Windows.Forms.ComboBox();
      this.txtVersionNames = new System.Windows.Forms.TextBox();
      this.txtProfileNames = new System.Windows.Forms.TextBox();
      this.cmbSecondary = new System.Windows.Forms.ComboBox();
      this.cmbPrimary = new System.Windows.Forms.ComboBox();
      this.lblPrimary = new System.Windows.Forms.Label();
      this.txtDescription = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lblCheckInfo = new System.Windows.Forms.Label();
      this.pbCheck = new System.Windows.Forms.PictureBox();
      this.txtCodeFilter = new System.Windows.Forms.TextBox();
      this.tpRules = new System.Windows.Forms.TabPage();
      this.btnAddRule = new System.Windows.Forms.Button();
      this.pgRules = new AxXtremePropertyGrid.AxPropertyGrid();
      this.lblRulesInfo = new System.Windows.Forms.Label();
      this.pbRules = new System.Windows.Forms.PictureBox();
      this.tpApprovals = new System.Windows.Forms.TabPage();
      this.btnAddAppRule = new System.Windows.Forms.Button();
      this.pgApprovalRules = new AxXtremePropertyGrid.AxPropertyGrid();
      this.label10 = new System.Windows.Forms.Label();
      this.cmbApprovalType = new System.Windows.Forms.ComboBox();
      this.lblApprovalsInfo = new System.Windows.Forms.Label();
      this.pbApprovals = new System.Windows.Forms.PictureBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnTest = new System.Windows.Forms.Button();
      this.tbPages.SuspendLayout();
      this.tpDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).BeginInit();
      this.tpRules.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pgRules)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbRules)).BeginInit();
      this.tpApprovals.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pgApprovalRules)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbApprovals)).BeginInit();
      this.SuspendLayout();
      // 
      // tbPages
      // 
      this.tbPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbPages.Controls.Add(this.tpDetails);
      this.tbPages.Controls.Add(this.tpRules);
      this.tbPages.Controls.Add(this.tpApprovals);
      this.tbPages.Location = new System.Drawing.Point(8, 8);
      this.tbPages.Name = "tbPages";
      this.tbPages.SelectedIndex = 0;
      this.tbPages.Size = new System.Drawing.Size(439, 426);
      this.tbPages.TabIndex = 0;
      // 
      // tpDetails
      // 
      this.tpDetails.Controls.Add(this.chkStringStatuses);
      this.tpDetails.Controls.Add(this.lblSecondary);
      this.tpDetails.Controls.Add(this.lblVersions);
      this.tpDetails.Controls.Add(this.lblProfiles);
      this.tpDetails.Controls.Add(this.lblFilter);
      this.tpDetails.Controls.Add(this.lblAllocateTo);
      this.tpDetails.Controls.Add(this.lblTransition);
      this.tpDetails.Controls.Add(this.cmbTransition);
      this.tpDetails.Controls.Add(this.cmbAllocateTo);
      this.tpDetails.Controls.Add(this.txtVersionNames);
      this.tpDetails.Controls.Add(this.txtProfileNames);
      this.tpDetails.Controls.Add(this.cmbSecondary);
      this.tpDetails.Controls.Add(this.cmbPrimary);
      this.tpDetails.Controls.Add(this.lblPrimary);
      this.tpDetails.Controls.Add(this.txtDescription);
      this.tpDetails.Controls.Add(this.label2);
      this.tpDetails.Controls.Add(this.txtName);
      this.tpDetails.Controls.Add(this.label1);
      this.tpDetails.Controls.Add(this.lblCheckInfo);
      this.tpDetails.Controls.Add(this.pbCheck);
      this.tpDetails.Controls.Add(this.txtCodeFilter);
      this.tpDetails.Location = new System.Drawing.Point(4, 22);
      this.tpDetails.Name = "tpDetails";
      this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
      this.tpDetails.Size = new System.Drawing.Size(431, 400);
      this.tpDetails.TabIndex = 0;
      this.tpDetails.Text = "Details";
      this.tpDetails.UseVisualStyleBackColor = true;
      // 
      // chkStringStatuses
      // 
      this.chkStringStatuses.AutoSize = true;
      this.chkStringStatuses.Location = new System.Drawing.Point(120, 334);
      this.chkStringStatuses.Name = "chkStringStatuses";
      this.chkStringStatuses.Size = new System.Drawing.Size(129, 17);
      this.chkStringStatuses.TabIndex = 20;
      this.chkStringStatuses.Text = "Enable string statuses";
      this.chkStringStatuses.UseVisualStyleBackColor = true;
      this.chkStringStatuses.Visible = false;
      this.chkStringStatuses.CheckedChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // lblSecondary
      // 
      this.lblSecondary.AutoSize = true;
      this.lblSecondary.Location = new System.Drawing.Point(6, 170);
      this.lblSecondary.Name = "lblSecondary";
      this.lblSecondary.Size = new System.Drawing.Size(96, 13);
      this.lblSecondary.TabIndex = 7;
      this.lblSecondary.Text = "Secondary source:";
      // 
      // lblVersions
      // 
      this.lblVersions.AutoSize = true;
      this.lblVersions.Location = new System.Drawing.Point(6, 249);
      this.lblVersions.Name = "lblVersions";
      this.lblVersions.Size = new System.Drawing.Size(79, 13);
      this.lblVersions.TabIndex = 14;
      this.lblVersions.Text = "&Version names:";
      // 
      // lblProfiles
      // 
      this.lblProfiles.AutoSize = true;
      this.lblProfiles.Location = new System.Drawing.Point(6, 223);
      this.lblProfiles.Name = "lblProfiles";
      this.lblProfiles.Size = new System.Drawing.Size(73, 13);
      this.lblProfiles.TabIndex = 12;
      this.lblProfiles.Text = "&Profile names:";
      // 
      // lblFilter
      // 
      this.lblFilter.AutoSize = true;
      this.lblFilter.Location = new System.Drawing.Point(6, 197);
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.Size = new System.Drawing.Size(57, 13);
      this.lblFilter.TabIndex = 9;
      this.lblFilter.Text = "Code &filter:";
      // 
      // lblAllocateTo
      // 
      this.lblAllocateTo.AutoSize = true;
      this.lblAllocateTo.Location = new System.Drawing.Point(6, 283);
      this.lblAllocateTo.Name = "lblAllocateTo";
      this.lblAllocateTo.Size = new System.Drawing.Size(60, 13);
      this.lblAllocateTo.TabIndex = 16;
      this.lblAllocateTo.Text = "&Allocate to:";
      this.lblAllocateTo.Visible = false;
      // 
      // lblTransition
      // 
      this.lblTransition.AutoSize = true;
      this.lblTransition.Location = new System.Drawing.Point(5, 310);
      this.lblTransition.Name = "lblTransition";
      this.lblTransition.Size = new System.Drawing.Size(85, 13);
      this.lblTransition.TabIndex = 18;
      this.lblTransition.Text = "&Status transition:";
      this.lblTransition.Visible = false;
      // 
      // cmbTransition
      // 
      this.cmbTransition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbTransition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbTransition.FormattingEnabled = true;
      this.cmbTransition.Location = new System.Drawing.Point(120, 307);
      this.cmbTransition.Name = "cmbTransition";
      this.cmbTransition.Size = new System.Drawing.Size(292, 21);
      this.cmbTransition.TabIndex = 19;
      this.cmbTransition.Visible = false;
      this.cmbTransition.SelectedIndexChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // cmbAllocateTo
      // 
      this.cmbAllocateTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbAllocateTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAllocateTo.FormattingEnabled = true;
      this.cmbAllocateTo.Location = new System.Drawing.Point(120, 280);
      this.cmbAllocateTo.Name = "cmbAllocateTo";
      this.cmbAllocateTo.Size = new System.Drawing.Size(292, 21);
      this.cmbAllocateTo.TabIndex = 17;
      this.cmbAllocateTo.Visible = false;
      this.cmbAllocateTo.SelectedIndexChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // txtVersionNames
      // 
      this.txtVersionNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtVersionNames.Location = new System.Drawing.Point(120, 246);
      this.txtVersionNames.MaxLength = 50;
      this.txtVersionNames.Name = "txtVersionNames";
      this.txtVersionNames.Size = new System.Drawing.Size(292, 20);
      this.txtVersionNames.TabIndex = 15;
      this.txtVersionNames.TextChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // txtProfileNames
      // 
      this.txtProfileNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtProfileNames.Location = new System.Drawing.Point(120, 220);
      this.txtProfileNames.MaxLength = 250;
      this.txtProfileNames.Name = "txtProfileNames";
      this.txtProfileNames.Size = new System.Drawing.Size(292, 20);
      this.txtProfileNames.TabIndex = 13;
      this.txtProfileNames.TextChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // cmbSecondary
      // 
      this.cmbSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbSecondary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSecondary.FormattingEnabled = true;
      this.cmbSecondary.Location = new System.Drawing.Point(120, 167);
      this.cmbSecondary.Name = "cmbSecondary";
      this.cmbSecondary.Size = new System.Drawing.Size(292, 21);
      this.cmbSecondary.TabIndex = 8;
      this.cmbSecondary.SelectedIndexChanged += new System.EventHandler(this.cmbSecondary_SelectedIndexChanged);
      // 
      // cmbPrimary
      // 
      this.cmbPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPrimary.FormattingEnabled = true;
      this.cmbPrimary.Location = new System.Drawing.Point(120, 140);
      this.cmbPrimary.Name = "cmbPrimary";
      this.cmbPrimary.Size = new System.Drawing.Size(292, 21);
      this.cmbPrimary.TabIndex = 6;
      this.cmbPrimary.SelectedIndexChanged += new System.EventHandler(this.cmbPrimary_SelectedIndexChanged);
      // 
      // lblPrimary
      // 
      this.lblPrimary.AutoSize = true;
      this.lblPrimary.Location = new System.Drawing.Point(6, 143);
      this.lblPrimary.Name = "lblPrimary";
      this.lblPrimary.Size = new System.Drawing.Size(79, 13);
      this.lblPrimary.TabIndex = 5;
      this.lblPrimary.Text = "Primary source:";
      // 
      // txtDescription
      // 
      this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtDescription.Location = new System.Drawing.Point(120, 86);
      this.txtDescription.MaxLength = 250;
      this.txtDescription.Multiline = true;
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.Size = new System.Drawing.Size(292, 40);
      this.txtDescription.TabIndex = 4;
      this.txtDescription.TextChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 89);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(63, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "&Description:";
      // 
      // txtName
      // 
      this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtName.Location = new System.Drawing.Point(120, 60);
      this.txtName.MaxLength = 100;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(292, 20);
      this.txtName.TabIndex = 2;
      this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(5, 63);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(38, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "&Name:";
      // 
      // lblCheckInfo
      // 
      this.lblCheckInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblCheckInfo.Location = new System.Drawing.Point(120, 8);
      this.lblCheckInfo.Name = "lblCheckInfo";
      this.lblCheckInfo.Size = new System.Drawing.Size(289, 32);
      this.lblCheckInfo.TabIndex = 0;
      this.lblCheckInfo.Text = "info...";
      // 
      // pbCheck
      // 
      this.pbCheck.Location = new System.Drawing.Point(8, 8);
      this.pbCheck.Name = "pbCheck";
      this.pbCheck.Size = new System.Drawing.Size(32, 32);
      this.pbCheck.TabIndex = 0;
      this.pbCheck.TabStop = false;
      // 
      // txtCodeFilter
      // 
      this.txtCodeFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtCodeFilter.Location = new System.Drawing.Point(120, 194);
      this.txtCodeFilter.MaxLength = 4000;
      this.txtCodeFilter.Name = "txtCodeFilter";
      this.txtCodeFilter.Size = new System.Drawing.Size(292, 20);
      this.txtCodeFilter.TabIndex = 10;
      this.txtCodeFilter.TextChanged += new System.EventHandler(this.txtName_TextChanged);
      // 
      // tpRules
      // 
      this.tpRules.Controls.Add(this.btnAddRule);
      this.tpRules.Controls.Add(this.pgRules);
      this.tpRules.Controls.Add(this.lblRulesInfo);
      this.tpRules.Controls.Add(this.pbRules);
      this.tpRules.Location = new System.Drawing.Point(4, 22);
      this.tpRules.Name = "tpRules";
      this.tpRules.Padding = new System.Windows.Forms.Padding(3);
      this.tpRules.Size = new System.Drawing.Size(431, 400);
      this.tpRules.TabIndex = 1;
      this.tpRules.Text = "Rules";
      this.tpRules.UseVisualStyleBackColor = true;
      // 
      // btnAddRule
      // 
      this.btnAddRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAddRule.Location = new System.Drawing.Point(327, 58);
      this.btnAddRule.Name = "btnAddRule";
      this.btnAddRule.Size = new System.Drawing.Size(96, 24);
      this.btnAddRule.TabIndex = 1;
      this.btnAddRule.Text = "Add Rule";
      this.btnAddRule.UseVisualStyleBackColor = true;
      this.btnAddRule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAddRule_MouseUp);
      // 
      // pgRules
      // 
      this.pgRules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pgRules.Location = new System.Drawing.Point(8, 88);
      this.pgRules.Name = "pgRules";
      this.pgRules.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgRules.OcxState")));
      this.pgRules.Size = new System.Drawing.Size(415, 303);
      this.pgRules.TabIndex = 2;
      this.pgRules.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgRules_ValueChanged);
      this.pgRules.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgRules_InplaceButtonDown);
      // 
      // lblRulesInfo
      // 
      this.lblRulesInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblRulesInfo.Location = new System.Drawing.Point(120, 8);
      this.lblRulesInfo.Name = "lblRulesInfo";
      this.lblRulesInfo.Size = new System.Drawing.Size(303, 32);
      this.lblRulesInfo.TabIndex = 0;
      this.lblRulesInfo.Text = "info...";
      // 
      // pbRules
      // 
      this.pbRules.Location = new System.Drawing.Point(8, 8);
      this.pbRules.Name = "pbRules";
      this.pbRules.Size = new System.Drawing.Size(32, 32);
      this.pbRules.TabIndex = 1;
      this.pbRules.TabStop = false;
      // 
      // tpApprovals
      // 
      this.tpApprovals.Controls.Add(this.btnAddAppRule);
      this.tpApprovals.Controls.Add(this.pgApprovalRules);
      this.tpApprovals.Controls.Add(this.label10);
      this.tpApprovals.Controls.Add(this.cmbApprovalType);
      this.tpApprovals.Controls.Add(this.lblApprovalsInfo);
      this.tpApprovals.Controls.Add(this.pbApprovals);
      this.tpApprovals.Location = new System.Drawing.Point(4, 22);
      this.tpApprovals.Name = "tpApprovals";
      this.tpApprovals.Size = new System.Drawing.Size(431, 400);
      this.tpApprovals.TabIndex = 2;
      this.tpApprovals.Text = "Approvals";
      this.tpApprovals.UseVisualStyleBackColor = true;
      // 
      // btnAddAppRule
      // 
      this.btnAddAppRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAddAppRule.Location = new System.Drawing.Point(327, 58);
      this.btnAddAppRule.Name = "btnAddAppRule";
      this.btnAddAppRule.Size = new System.Drawing.Size(96, 24);
      this.btnAddAppRule.TabIndex = 3;
      this.btnAddAppRule.Text = "Add Rule";
      this.btnAddAppRule.UseVisualStyleBackColor = true;
      this.btnAddAppRule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAddRule_MouseUp);
      // 
      // pgApprovalRules
      // 
      this.pgApprovalRules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pgApprovalRules.Location = new System.Drawing.Point(8, 88);
      this.pgApprovalRules.Name = "pgApprovalRules";
      this.pgApprovalRules.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgApprovalRules.OcxState")));
      this.pgApprovalRules.Size = new System.Drawing.Size(415, 303);
      this.pgApprovalRules.TabIndex = 4;
      this.pgApprovalRules.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgRules_ValueChanged);
      this.pgApprovalRules.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgRules_InplaceButtonDown);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(5, 63);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(75, 13);
      this.label10.TabIndex = 1;
      this.label10.Text = "Approval &type:";
      // 
      // cmbApprovalType
      // 
      this.cmbApprovalType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbApprovalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbApprovalType.FormattingEnabled = true;
      this.cmbApprovalType.Location = new System.Drawing.Point(120, 60);
      this.cmbApprovalType.Name = "cmbApprovalType";
      this.cmbApprovalType.Size = new System.Drawing.Size(201, 21);
      this.cmbApprovalType.TabIndex = 2;
      this.cmbApprovalType.SelectedIndexChanged += new System.EventHandler(this.cmbApprovalType_SelectedIndexChanged);
      // 
      // lblApprovalsInfo
      // 
      this.lblApprovalsInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblApprovalsInfo.Location = new System.Drawing.Point(120, 8);
      this.lblApprovalsInfo.Name = "lblApprovalsInfo";
      this.lblApprovalsInfo.Size = new System.Drawing.Size(303, 32);
      this.lblApprovalsInfo.TabIndex = 0;
      this.lblApprovalsInfo.Text = "info...";
      // 
      // pbApprovals
      // 
      this.pbApprovals.Location = new System.Drawing.Point(8, 8);
      this.pbApprovals.Name = "pbApprovals";
      this.pbApprovals.Size = new System.Drawing.Size(32, 32);
      this.pbApprovals.TabIndex = 2;
      this.pbApprovals.TabStop = false;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Enabled = false;
      this.btnOK.Location = new System.Drawing.Point(281, 440);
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
      this.btnCancel.Location = new System.Drawing.Point(367, 440);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnTest
      // 
      this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnTest.Location = new System.Drawing.Point(8, 440);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(80, 24);
      this.btnTest.TabIndex = 3;
      this.btnTest.Text = "Test";
      this.btnTest.UseVisualStyleBackColor = true;
      this.btnTest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTest_MouseUp);
      // 
      // frmQualityCheck
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(454, 472);
      this.Controls.Add(this.btnTest);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.tbPages);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmQualityCheck";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Quality Check";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQualityCheck_FormClosed);
      this.Load += new System.EventHandler(this.frmQualityCheck_Load);
      this.tbPages.ResumeLayout(false);
      this.tpDetails.ResumeLayout(false);
      this.tpDetails.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).EndInit();
      this.tpRules.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pgRules)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbRules)).EndInit();
      this.tpApprovals.ResumeLayout(false);
      this.tpApprovals.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pgApprovalRules)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbApprovals)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl tbPages;
    private System.Windows.Forms.TabPage tpDetails;
    private System.Windows.Forms.TabPage tpRules;
    private System.Windows.Forms.TabPage tpApprovals;
    private System.Windows.Forms.PictureBox pbCheck;
    private System.Windows.Forms.PictureBox pbRules;
    private System.Windows.Forms.PictureBox pbApprovals;
    private System.Windows.Forms.Label lblCheckInfo;
    private System.Windows.Forms.Label lblRulesInfo;
    private System.Windows.Forms.Label lblApprovalsInfo;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.ComboBox cmbPrimary;
    private System.Windows.Forms.Label lblPrimary;
    private System.Windows.Forms.ComboBox cmbSecondary;
    private System.Windows.Forms.TextBox txtProfileNames;
    private System.Windows.Forms.TextBox txtCodeFilter;
    private System.Windows.Forms.TextBox txtVersionNames;
    private System.Windows.Forms.ComboBox cmbTransition;
    private System.Windows.Forms.ComboBox cmbAllocateTo;
    private System.Windows.Forms.Label lblAllocateTo;
    private System.Windows.Forms.Label lblTransition;
    private System.Windows.Forms.Label lblProfiles;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.Label lblVersions;
    private System.Windows.Forms.Label lblSecondary;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.ComboBox cmbApprovalType;
    private AxXtremePropertyGrid.AxPropertyGrid pgRules;
    private AxXtremePropertyGrid.AxPropertyGrid pgApprovalRules;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnTest;
    private System.Windows.Forms.Button btnAddRule;
    private System.Windows.Forms.Button btnAddAppRule;
    private System.Windows.Forms.CheckBox chkStringStatuses;
  }
}
