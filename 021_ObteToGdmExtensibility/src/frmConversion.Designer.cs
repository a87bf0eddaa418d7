namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmConversion : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.GroupBox gbCurrency;
        internal System.Windows.Forms.GroupBox gbUnit;
        internal System.Windows.Forms.GroupBox gbOptions;
        internal System.Windows.Forms.PictureBox imgCurrency;
        internal System.Windows.Forms.PictureBox imgUnit;
        internal System.Windows.Forms.Label lblCurrency;
        internal System.Windows.Forms.Label lblUnit;
        internal System.Windows.Forms.Label lblPrecision;
        internal System.Windows.Forms.PictureBox imgCurrTo;
        internal System.Windows.Forms.PictureBox imgUnitTo;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox txtProvider;
        internal System.Windows.Forms.TextBox txtAlternate;
        internal System.Windows.Forms.TextBox txtCurrency;
        internal System.Windows.Forms.TextBox txtPeriod;
        internal System.Windows.Forms.TextBox txtDimension;
        internal System.Windows.Forms.TextBox txtUnit;
        internal System.Windows.Forms.Panel pnlEditCmds;
        internal System.Windows.Forms.ToolStrip tsEditCmds;
        internal System.Windows.Forms.ComboBox cmbProvider;
        internal System.Windows.Forms.ComboBox cmbAlternate;
        internal System.Windows.Forms.ComboBox cmbCurrency;
        internal System.Windows.Forms.ComboBox cmbPeriod;
        internal System.Windows.Forms.ComboBox cmbDimension;
        internal System.Windows.Forms.ComboBox cmbUnit;
        internal AxXtremeReportControl.AxReportControl rptProps;
        internal System.Windows.Forms.NumericUpDown udPrecision;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.CheckBox chkCurrency;
        internal System.Windows.Forms.CheckBox chkUnits;
        internal System.Windows.Forms.CheckBox chkOptions;
        internal System.Windows.Forms.ToolStripButton tsbCopy;
        internal System.Windows.Forms.ToolStripButton tsbPaste;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.ComboBox cmbRounding;
        internal System.Windows.Forms.Label Label10;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConversion));
            this.gbCurrency = new System.Windows.Forms.GroupBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.txtAlternate = new System.Windows.Forms.TextBox();
            this.cmbAlternate = new System.Windows.Forms.ComboBox();
            this.chkCurrency = new System.Windows.Forms.CheckBox();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.txtPeriod = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.cmbProvider = new System.Windows.Forms.ComboBox();
            this.imgCurrTo = new System.Windows.Forms.PictureBox();
            this.txtCurrency = new System.Windows.Forms.TextBox();
            this.txtProvider = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.imgCurrency = new System.Windows.Forms.PictureBox();
            this.gbUnit = new System.Windows.Forms.GroupBox();
            this.rptProps = new AxXtremeReportControl.AxReportControl();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.chkUnits = new System.Windows.Forms.CheckBox();
            this.cmbDimension = new System.Windows.Forms.ComboBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtDimension = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.imgUnit = new System.Windows.Forms.PictureBox();
            this.imgUnitTo = new System.Windows.Forms.PictureBox();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cmbRounding = new System.Windows.Forms.ComboBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.chkOptions = new System.Windows.Forms.CheckBox();
            this.udPrecision = new System.Windows.Forms.NumericUpDown();
            this.lblPrecision = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlEditCmds = new System.Windows.Forms.Panel();
            this.tsEditCmds = new System.Windows.Forms.ToolStrip();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.gbCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCurrTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCurrency)).BeginInit();
            this.gbUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptProps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUnitTo)).BeginInit();
            this.gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPrecision)).BeginInit();
            this.pnlEditCmds.SuspendLayout();
            this.tsEditCmds.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCurrency
            // 
            this.gbCurrency.Controls.Add(this.Label8);
            this.gbCurrency.Controls.Add(this.txtAlternate);
            this.gbCurrency.Controls.Add(this.cmbAlternate);
            this.gbCurrency.Controls.Add(this.chkCurrency);
            this.gbCurrency.Controls.Add(this.cmbPeriod);
            this.gbCurrency.Controls.Add(this.txtPeriod);
            this.gbCurrency.Controls.Add(this.Label7);
            this.gbCurrency.Controls.Add(this.cmbCurrency);
            this.gbCurrency.Controls.Add(this.cmbProvider);
            this.gbCurrency.Controls.Add(this.imgCurrTo);
            this.gbCurrency.Controls.Add(this.txtCurrency);
            this.gbCurrency.Controls.Add(this.txtProvider);
            this.gbCurrency.Controls.Add(this.Label2);
            this.gbCurrency.Controls.Add(this.Label1);
            this.gbCurrency.Controls.Add(this.lblCurrency);
            this.gbCurrency.Controls.Add(this.imgCurrency);
            this.gbCurrency.Location = new System.Drawing.Point(8, 8);
            this.gbCurrency.Name = "gbCurrency";
            this.gbCurrency.Size = new System.Drawing.Size(477, 155);
            this.gbCurrency.TabIndex = 0;
            this.gbCurrency.TabStop = false;
            this.gbCurrency.Text = "      Currency conversion";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(12, 81);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(52, 13);
            this.Label8.TabIndex = 5;
            this.Label8.Text = "&Alternate:";
            // 
            // txtAlternate
            // 
            this.txtAlternate.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtAlternate.Location = new System.Drawing.Point(86, 78);
            this.txtAlternate.Name = "txtAlternate";
            this.txtAlternate.ReadOnly = true;
            this.txtAlternate.Size = new System.Drawing.Size(170, 20);
            this.txtAlternate.TabIndex = 7;
            this.txtAlternate.TabStop = false;
            // 
            // cmbAlternate
            // 
            this.cmbAlternate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlternate.Enabled = false;
            this.cmbAlternate.FormattingEnabled = true;
            this.cmbAlternate.IntegralHeight = false;
            this.cmbAlternate.Location = new System.Drawing.Point(290, 78);
            this.cmbAlternate.Name = "cmbAlternate";
            this.cmbAlternate.Size = new System.Drawing.Size(170, 21);
            this.cmbAlternate.TabIndex = 6;
            this.cmbAlternate.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // chkCurrency
            // 
            this.chkCurrency.AutoSize = true;
            this.chkCurrency.Checked = true;
            this.chkCurrency.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrency.Location = new System.Drawing.Point(8, 0);
            this.chkCurrency.Name = "chkCurrency";
            this.chkCurrency.Size = new System.Drawing.Size(15, 14);
            this.chkCurrency.TabIndex = 0;
            this.chkCurrency.UseVisualStyleBackColor = true;
            this.chkCurrency.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.Enabled = false;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.IntegralHeight = false;
            this.cmbPeriod.Location = new System.Drawing.Point(290, 124);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(170, 21);
            this.cmbPeriod.TabIndex = 12;
            this.cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // txtPeriod
            // 
            this.txtPeriod.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtPeriod.Location = new System.Drawing.Point(86, 124);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.ReadOnly = true;
            this.txtPeriod.Size = new System.Drawing.Size(170, 20);
            this.txtPeriod.TabIndex = 13;
            this.txtPeriod.TabStop = false;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(12, 127);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(40, 13);
            this.Label7.TabIndex = 11;
            this.Label7.Text = "Pe&riod:";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.IntegralHeight = false;
            this.cmbCurrency.Location = new System.Drawing.Point(290, 101);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(170, 21);
            this.cmbCurrency.TabIndex = 9;
            this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // cmbProvider
            // 
            this.cmbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvider.FormattingEnabled = true;
            this.cmbProvider.IntegralHeight = false;
            this.cmbProvider.Location = new System.Drawing.Point(290, 55);
            this.cmbProvider.Name = "cmbProvider";
            this.cmbProvider.Size = new System.Drawing.Size(170, 21);
            this.cmbProvider.TabIndex = 3;
            this.cmbProvider.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // imgCurrTo
            // 
            this.imgCurrTo.Location = new System.Drawing.Point(257, 84);
            this.imgCurrTo.Name = "imgCurrTo";
            this.imgCurrTo.Size = new System.Drawing.Size(32, 32);
            this.imgCurrTo.TabIndex = 19;
            this.imgCurrTo.TabStop = false;
            // 
            // txtCurrency
            // 
            this.txtCurrency.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtCurrency.Location = new System.Drawing.Point(86, 101);
            this.txtCurrency.Name = "txtCurrency";
            this.txtCurrency.ReadOnly = true;
            this.txtCurrency.Size = new System.Drawing.Size(170, 20);
            this.txtCurrency.TabIndex = 10;
            this.txtCurrency.TabStop = false;
            // 
            // txtProvider
            // 
            this.txtProvider.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtProvider.Location = new System.Drawing.Point(86, 55);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.ReadOnly = true;
            this.txtProvider.Size = new System.Drawing.Size(170, 20);
            this.txtProvider.TabIndex = 4;
            this.txtProvider.TabStop = false;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 104);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(52, 13);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "&Currency:";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 58);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(49, 13);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "&Provider:";
            // 
            // lblCurrency
            // 
            this.lblCurrency.Location = new System.Drawing.Point(44, 19);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(416, 30);
            this.lblCurrency.TabIndex = 1;
            this.lblCurrency.Text = "info...";
            // 
            // imgCurrency
            // 
            this.imgCurrency.Location = new System.Drawing.Point(8, 19);
            this.imgCurrency.Name = "imgCurrency";
            this.imgCurrency.Size = new System.Drawing.Size(32, 32);
            this.imgCurrency.TabIndex = 13;
            this.imgCurrency.TabStop = false;
            // 
            // gbUnit
            // 
            this.gbUnit.Controls.Add(this.rptProps);
            this.gbUnit.Controls.Add(this.cmbUnit);
            this.gbUnit.Controls.Add(this.chkUnits);
            this.gbUnit.Controls.Add(this.cmbDimension);
            this.gbUnit.Controls.Add(this.txtUnit);
            this.gbUnit.Controls.Add(this.txtDimension);
            this.gbUnit.Controls.Add(this.Label5);
            this.gbUnit.Controls.Add(this.Label4);
            this.gbUnit.Controls.Add(this.Label3);
            this.gbUnit.Controls.Add(this.lblUnit);
            this.gbUnit.Controls.Add(this.imgUnit);
            this.gbUnit.Controls.Add(this.imgUnitTo);
            this.gbUnit.Location = new System.Drawing.Point(8, 169);
            this.gbUnit.Name = "gbUnit";
            this.gbUnit.Size = new System.Drawing.Size(477, 237);
            this.gbUnit.TabIndex = 1;
            this.gbUnit.TabStop = false;
            this.gbUnit.Text = "      Unit conversion";
            // 
            // rptProps
            // 
            this.rptProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptProps.Location = new System.Drawing.Point(86, 102);
            this.rptProps.Name = "rptProps";
            this.rptProps.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptProps.OcxState")));
            this.rptProps.Size = new System.Drawing.Size(374, 124);
            this.rptProps.TabIndex = 9;
            this.rptProps.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptProps_KeyDownEvent);
            this.rptProps.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptProps_ValueChanged);
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.IntegralHeight = false;
            this.cmbUnit.Location = new System.Drawing.Point(290, 78);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(170, 21);
            this.cmbUnit.TabIndex = 6;
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // chkUnits
            // 
            this.chkUnits.AutoSize = true;
            this.chkUnits.Checked = true;
            this.chkUnits.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnits.Location = new System.Drawing.Point(8, 0);
            this.chkUnits.Name = "chkUnits";
            this.chkUnits.Size = new System.Drawing.Size(15, 14);
            this.chkUnits.TabIndex = 0;
            this.chkUnits.UseVisualStyleBackColor = true;
            this.chkUnits.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
            // 
            // cmbDimension
            // 
            this.cmbDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDimension.FormattingEnabled = true;
            this.cmbDimension.IntegralHeight = false;
            this.cmbDimension.Location = new System.Drawing.Point(290, 55);
            this.cmbDimension.Name = "cmbDimension";
            this.cmbDimension.Size = new System.Drawing.Size(170, 21);
            this.cmbDimension.TabIndex = 3;
            this.cmbDimension.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // txtUnit
            // 
            this.txtUnit.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtUnit.Location = new System.Drawing.Point(86, 78);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(170, 20);
            this.txtUnit.TabIndex = 7;
            this.txtUnit.TabStop = false;
            // 
            // txtDimension
            // 
            this.txtDimension.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtDimension.Location = new System.Drawing.Point(86, 55);
            this.txtDimension.Name = "txtDimension";
            this.txtDimension.ReadOnly = true;
            this.txtDimension.Size = new System.Drawing.Size(170, 20);
            this.txtDimension.TabIndex = 4;
            this.txtDimension.TabStop = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(12, 105);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(63, 13);
            this.Label5.TabIndex = 8;
            this.Label5.Text = "Para&meters:";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(12, 81);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(29, 13);
            this.Label4.TabIndex = 5;
            this.Label4.Text = "&Unit:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(12, 58);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(59, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "&Dimension:";
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(44, 19);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(416, 30);
            this.lblUnit.TabIndex = 1;
            this.lblUnit.Text = "info...";
            // 
            // imgUnit
            // 
            this.imgUnit.Location = new System.Drawing.Point(8, 19);
            this.imgUnit.Name = "imgUnit";
            this.imgUnit.Size = new System.Drawing.Size(32, 32);
            this.imgUnit.TabIndex = 14;
            this.imgUnit.TabStop = false;
            // 
            // imgUnitTo
            // 
            this.imgUnitTo.Location = new System.Drawing.Point(257, 58);
            this.imgUnitTo.Name = "imgUnitTo";
            this.imgUnitTo.Size = new System.Drawing.Size(32, 32);
            this.imgUnitTo.TabIndex = 22;
            this.imgUnitTo.TabStop = false;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cmbRounding);
            this.gbOptions.Controls.Add(this.Label10);
            this.gbOptions.Controls.Add(this.Label9);
            this.gbOptions.Controls.Add(this.chkOptions);
            this.gbOptions.Controls.Add(this.udPrecision);
            this.gbOptions.Controls.Add(this.lblPrecision);
            this.gbOptions.Location = new System.Drawing.Point(8, 412);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(477, 70);
            this.gbOptions.TabIndex = 3;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "      Options";
            // 
            // cmbRounding
            // 
            this.cmbRounding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRounding.FormattingEnabled = true;
            this.cmbRounding.IntegralHeight = false;
            this.cmbRounding.Location = new System.Drawing.Point(385, 39);
            this.cmbRounding.Name = "cmbRounding";
            this.cmbRounding.Size = new System.Drawing.Size(75, 21);
            this.cmbRounding.Sorted = true;
            this.cmbRounding.TabIndex = 5;
            this.cmbRounding.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(319, 42);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(56, 13);
            this.Label10.TabIndex = 4;
            this.Label10.Text = "R&ounding:";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(319, 18);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(53, 13);
            this.Label9.TabIndex = 3;
            this.Label9.Text = "Pr&ecision:";
            // 
            // chkOptions
            // 
            this.chkOptions.AutoSize = true;
            this.chkOptions.Checked = true;
            this.chkOptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOptions.Location = new System.Drawing.Point(8, 0);
            this.chkOptions.Name = "chkOptions";
            this.chkOptions.Size = new System.Drawing.Size(15, 14);
            this.chkOptions.TabIndex = 0;
            this.chkOptions.UseVisualStyleBackColor = true;
            this.chkOptions.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
            // 
            // udPrecision
            // 
            this.udPrecision.Location = new System.Drawing.Point(385, 16);
            this.udPrecision.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.udPrecision.Name = "udPrecision";
            this.udPrecision.Size = new System.Drawing.Size(75, 20);
            this.udPrecision.TabIndex = 2;
            this.udPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPrecision.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.udPrecision.ValueChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
            // 
            // lblPrecision
            // 
            this.lblPrecision.Location = new System.Drawing.Point(8, 18);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(305, 42);
            this.lblPrecision.TabIndex = 1;
            this.lblPrecision.Text = "info...";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(319, 489);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 489);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlEditCmds
            // 
            this.pnlEditCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlEditCmds.Controls.Add(this.tsEditCmds);
            this.pnlEditCmds.Location = new System.Drawing.Point(8, 489);
            this.pnlEditCmds.Name = "pnlEditCmds";
            this.pnlEditCmds.Size = new System.Drawing.Size(47, 24);
            this.pnlEditCmds.TabIndex = 8;
            // 
            // tsEditCmds
            // 
            this.tsEditCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsEditCmds.Dock = System.Windows.Forms.DockStyle.None;
            this.tsEditCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsEditCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCopy,
            this.tsbPaste});
            this.tsEditCmds.Location = new System.Drawing.Point(0, 0);
            this.tsEditCmds.Name = "tsEditCmds";
            this.tsEditCmds.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsEditCmds.Size = new System.Drawing.Size(49, 25);
            this.tsEditCmds.TabIndex = 0;
            this.tsEditCmds.Text = "ToolStrip1";
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.Text = "Paste";
            this.tsbPaste.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // frmConversion
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(494, 521);
            this.Controls.Add(this.pnlEditCmds);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.gbUnit);
            this.Controls.Add(this.gbCurrency);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConversion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conversions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConversion_FormClosed);
            this.Load += new System.EventHandler(this.frmConversion_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmConversion_HelpRequested);
            this.gbCurrency.ResumeLayout(false);
            this.gbCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCurrTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCurrency)).EndInit();
            this.gbUnit.ResumeLayout(false);
            this.gbUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptProps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUnitTo)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPrecision)).EndInit();
            this.pnlEditCmds.ResumeLayout(false);
            this.pnlEditCmds.PerformLayout();
            this.tsEditCmds.ResumeLayout(false);
            this.tsEditCmds.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
