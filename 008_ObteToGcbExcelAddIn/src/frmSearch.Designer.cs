namespace ObteTo.Gcb.ExcelAddIn
{
    partial class frmSearch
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.lblExpr = new System.Windows.Forms.Label();
            this.tbExpr = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlCurves = new System.Windows.Forms.Panel();
            this.tsPgCmds = new System.Windows.Forms.ToolStrip();
            this.tsBtnFirst = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPrev = new System.Windows.Forms.ToolStripButton();
            this.tsTxtBox = new System.Windows.Forms.ToolStripTextBox();
            this.lblTotalPgs = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnNext = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLast = new System.Windows.Forms.ToolStripButton();
            this.rbSeries = new System.Windows.Forms.RadioButton();
            this.rbLive = new System.Windows.Forms.RadioButton();
            this.rbStatic = new System.Windows.Forms.RadioButton();
            this.rptSearch = new AxXtremeReportControl.AxReportControl();
            this.pnlOndates = new System.Windows.Forms.Panel();
            this.grpPage2 = new System.Windows.Forms.GroupBox();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.rptOndates = new AxXtremeReportControl.AxReportControl();
            this.rbRng = new System.Windows.Forms.RadioButton();
            this.rbOndate = new System.Windows.Forms.RadioButton();
            this.pnlLiveColumns = new System.Windows.Forms.Panel();
            this.chkVTSingle = new System.Windows.Forms.CheckBox();
            this.lblSelCols = new System.Windows.Forms.Label();
            this.lvColumns = new System.Windows.Forms.ListView();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.cmbIndex = new System.Windows.Forms.ComboBox();
            this.lblIndex = new System.Windows.Forms.Label();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.pbOptions = new System.Windows.Forms.PictureBox();
            this.lblScaleMethod = new System.Windows.Forms.Label();
            this.cmbScaleMethod = new System.Windows.Forms.ComboBox();
            this.cmbCal = new System.Windows.Forms.ComboBox();
            this.lblCalendar = new System.Windows.Forms.Label();
            this.chkVTMultiple = new System.Windows.Forms.CheckBox();
            this.gbSorting = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbSort = new System.Windows.Forms.PictureBox();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.pbFilter = new System.Windows.Forms.PictureBox();
            this.rbFilterTenors = new System.Windows.Forms.RadioButton();
            this.rbAllTenors = new System.Windows.Forms.RadioButton();
            this.txtExpr = new System.Windows.Forms.TextBox();
            this.lblExpression = new System.Windows.Forms.Label();
            this.chkYears = new System.Windows.Forms.CheckBox();
            this.chkSeasons = new System.Windows.Forms.CheckBox();
            this.chkQuarters = new System.Windows.Forms.CheckBox();
            this.chkMonths = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBanner = new System.Windows.Forms.Panel();
            this.lblPageText = new System.Windows.Forms.Label();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.pbWizard = new System.Windows.Forms.PictureBox();
            this.Separator1 = new Ixbetia.WinACL.Separator();
            this.panelPanels = new System.Windows.Forms.Panel();
            this.pnlVersions = new System.Windows.Forms.Panel();
            this.gbVersions = new System.Windows.Forms.GroupBox();
            this.rptVersions = new AxXtremeReportControl.AxReportControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.gbCurveOndateSorting = new System.Windows.Forms.GroupBox();
            this.rbDescending = new System.Windows.Forms.RadioButton();
            this.rbAscending = new System.Windows.Forms.RadioButton();
            this.pnlCurves.SuspendLayout();
            this.tsPgCmds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptSearch)).BeginInit();
            this.pnlOndates.SuspendLayout();
            this.grpPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptOndates)).BeginInit();
            this.pnlLiveColumns.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions)).BeginInit();
            this.gbSorting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSort)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWizard)).BeginInit();
            this.panelPanels.SuspendLayout();
            this.pnlVersions.SuspendLayout();
            this.gbVersions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptVersions)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.gbCurveOndateSorting.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExpr
            // 
            this.lblExpr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExpr.AutoSize = true;
            this.lblExpr.Location = new System.Drawing.Point(2, 35);
            this.lblExpr.Name = "lblExpr";
            this.lblExpr.Size = new System.Drawing.Size(149, 13);
            this.lblExpr.TabIndex = 0;
            this.lblExpr.Text = "Type an expression to search:";
            // 
            // tbExpr
            // 
            this.tbExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExpr.Location = new System.Drawing.Point(157, 32);
            this.tbExpr.Name = "tbExpr";
            this.tbExpr.Size = new System.Drawing.Size(343, 20);
            this.tbExpr.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(415, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(501, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(506, 30);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 24);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CurveD.ico");
            this.imageList1.Images.SetKeyName(1, "OnDate.ico");
            this.imageList1.Images.SetKeyName(2, "Columns.ico");
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.Location = new System.Drawing.Point(243, 8);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(80, 24);
            this.btnPrev.TabIndex = 7;
            this.btnPrev.Text = "<< Previous";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(329, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlCurves
            // 
            this.pnlCurves.Controls.Add(this.tsPgCmds);
            this.pnlCurves.Controls.Add(this.rbSeries);
            this.pnlCurves.Controls.Add(this.rbLive);
            this.pnlCurves.Controls.Add(this.rbStatic);
            this.pnlCurves.Controls.Add(this.rptSearch);
            this.pnlCurves.Controls.Add(this.tbExpr);
            this.pnlCurves.Controls.Add(this.lblExpr);
            this.pnlCurves.Controls.Add(this.btnSearch);
            this.pnlCurves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurves.Location = new System.Drawing.Point(0, 0);
            this.pnlCurves.Name = "pnlCurves";
            this.pnlCurves.Size = new System.Drawing.Size(588, 407);
            this.pnlCurves.TabIndex = 9;
            this.pnlCurves.Visible = false;
            // 
            // tsPgCmds
            // 
            this.tsPgCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsPgCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsPgCmds.Dock = System.Windows.Forms.DockStyle.None;
            this.tsPgCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPgCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnFirst,
            this.tsBtnPrev,
            this.tsTxtBox,
            this.lblTotalPgs,
            this.tsBtnNext,
            this.tsBtnLast});
            this.tsPgCmds.Location = new System.Drawing.Point(431, 66);
            this.tsPgCmds.Name = "tsPgCmds";
            this.tsPgCmds.Size = new System.Drawing.Size(154, 25);
            this.tsPgCmds.TabIndex = 12;
            this.tsPgCmds.Text = "toolStrip1";
            // 
            // tsBtnFirst
            // 
            this.tsBtnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnFirst.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnFirst.Image")));
            this.tsBtnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnFirst.Name = "tsBtnFirst";
            this.tsBtnFirst.Size = new System.Drawing.Size(23, 22);
            this.tsBtnFirst.Text = "toolStripButton1";
            this.tsBtnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // tsBtnPrev
            // 
            this.tsBtnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnPrev.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnPrev.Image")));
            this.tsBtnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnPrev.Name = "tsBtnPrev";
            this.tsBtnPrev.Size = new System.Drawing.Size(23, 22);
            this.tsBtnPrev.Text = "toolStripButton2";
            this.tsBtnPrev.Click += new System.EventHandler(this.btnPrevPg_Click);
            // 
            // tsTxtBox
            // 
            this.tsTxtBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsTxtBox.Name = "tsTxtBox";
            this.tsTxtBox.Size = new System.Drawing.Size(30, 25);
            this.tsTxtBox.Text = "0";
            this.tsTxtBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tsTxtBox.TextChanged += new System.EventHandler(this.tbPageNum_TextChanged);
            // 
            // lblTotalPgs
            // 
            this.lblTotalPgs.Name = "lblTotalPgs";
            this.lblTotalPgs.Size = new System.Drawing.Size(27, 22);
            this.lblTotalPgs.Text = "of 0";
            // 
            // tsBtnNext
            // 
            this.tsBtnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnNext.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnNext.Image")));
            this.tsBtnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNext.Name = "tsBtnNext";
            this.tsBtnNext.Size = new System.Drawing.Size(23, 22);
            this.tsBtnNext.Text = "toolStripButton3";
            this.tsBtnNext.Click += new System.EventHandler(this.btnNextPg_Click);
            // 
            // tsBtnLast
            // 
            this.tsBtnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnLast.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnLast.Image")));
            this.tsBtnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnLast.Name = "tsBtnLast";
            this.tsBtnLast.Size = new System.Drawing.Size(23, 22);
            this.tsBtnLast.Text = "toolStripButton4";
            this.tsBtnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // rbSeries
            // 
            this.rbSeries.AutoSize = true;
            this.rbSeries.Location = new System.Drawing.Point(212, 4);
            this.rbSeries.Name = "rbSeries";
            this.rbSeries.Size = new System.Drawing.Size(82, 17);
            this.rbSeries.TabIndex = 11;
            this.rbSeries.Text = "CurveSeries";
            this.rbSeries.UseVisualStyleBackColor = true;
            // 
            // rbLive
            // 
            this.rbLive.AutoSize = true;
            this.rbLive.Location = new System.Drawing.Point(113, 4);
            this.rbLive.Name = "rbLive";
            this.rbLive.Size = new System.Drawing.Size(76, 17);
            this.rbLive.TabIndex = 10;
            this.rbLive.Text = "Live Curve";
            this.rbLive.UseVisualStyleBackColor = true;
            // 
            // rbStatic
            // 
            this.rbStatic.AutoSize = true;
            this.rbStatic.Checked = true;
            this.rbStatic.Location = new System.Drawing.Point(5, 4);
            this.rbStatic.Name = "rbStatic";
            this.rbStatic.Size = new System.Drawing.Size(83, 17);
            this.rbStatic.TabIndex = 9;
            this.rbStatic.TabStop = true;
            this.rbStatic.Text = "Static Curve";
            this.rbStatic.UseVisualStyleBackColor = true;
            // 
            // rptSearch
            // 
            this.rptSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptSearch.Location = new System.Drawing.Point(3, 94);
            this.rptSearch.Name = "rptSearch";
            this.rptSearch.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptSearch.OcxState")));
            this.rptSearch.Size = new System.Drawing.Size(582, 310);
            this.rptSearch.TabIndex = 8;
            this.rptSearch.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rpt_RowDblClick);
            this.rptSearch.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rpt_MouseDownEvent);
            // 
            // pnlOndates
            // 
            this.pnlOndates.Controls.Add(this.grpPage2);
            this.pnlOndates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOndates.Location = new System.Drawing.Point(0, 0);
            this.pnlOndates.Name = "pnlOndates";
            this.pnlOndates.Size = new System.Drawing.Size(588, 407);
            this.pnlOndates.TabIndex = 10;
            this.pnlOndates.Visible = false;
            // 
            // grpPage2
            // 
            this.grpPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPage2.Controls.Add(this.txtRange);
            this.grpPage2.Controls.Add(this.rptOndates);
            this.grpPage2.Controls.Add(this.rbRng);
            this.grpPage2.Controls.Add(this.rbOndate);
            this.grpPage2.Location = new System.Drawing.Point(3, 3);
            this.grpPage2.Name = "grpPage2";
            this.grpPage2.Size = new System.Drawing.Size(582, 401);
            this.grpPage2.TabIndex = 14;
            this.grpPage2.TabStop = false;
            this.grpPage2.Text = "Select ondate range";
            // 
            // txtRange
            // 
            this.txtRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRange.Location = new System.Drawing.Point(110, 19);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(466, 20);
            this.txtRange.TabIndex = 13;
            this.txtRange.Text = "L/L";
            // 
            // rptOndates
            // 
            this.rptOndates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptOndates.Location = new System.Drawing.Point(6, 71);
            this.rptOndates.Name = "rptOndates";
            this.rptOndates.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptOndates.OcxState")));
            this.rptOndates.Size = new System.Drawing.Size(570, 324);
            this.rptOndates.TabIndex = 2;
            this.rptOndates.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rpt_RowDblClick);
            this.rptOndates.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rpt_MouseDownEvent);
            this.rptOndates.ValueChanging += new AxXtremeReportControl._DReportControlEvents_ValueChangingEventHandler(this.rptOndates_ValueChanging);
            // 
            // rbRng
            // 
            this.rbRng.AutoSize = true;
            this.rbRng.Location = new System.Drawing.Point(6, 20);
            this.rbRng.Name = "rbRng";
            this.rbRng.Size = new System.Drawing.Size(99, 17);
            this.rbRng.TabIndex = 13;
            this.rbRng.Text = "Provide Range:";
            this.rbRng.UseVisualStyleBackColor = true;
            this.rbRng.CheckedChanged += new System.EventHandler(this.rbRng_CheckedChanged);
            // 
            // rbOndate
            // 
            this.rbOndate.AutoSize = true;
            this.rbOndate.Location = new System.Drawing.Point(6, 45);
            this.rbOndate.Name = "rbOndate";
            this.rbOndate.Size = new System.Drawing.Size(117, 17);
            this.rbOndate.TabIndex = 11;
            this.rbOndate.Text = "Select the ondates:";
            this.rbOndate.UseVisualStyleBackColor = true;
            // 
            // pnlLiveColumns
            // 
            this.pnlLiveColumns.Controls.Add(this.chkVTSingle);
            this.pnlLiveColumns.Controls.Add(this.lblSelCols);
            this.pnlLiveColumns.Controls.Add(this.lvColumns);
            this.pnlLiveColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLiveColumns.Location = new System.Drawing.Point(0, 0);
            this.pnlLiveColumns.Name = "pnlLiveColumns";
            this.pnlLiveColumns.Size = new System.Drawing.Size(588, 407);
            this.pnlLiveColumns.TabIndex = 11;
            this.pnlLiveColumns.Visible = false;
            // 
            // chkVTSingle
            // 
            this.chkVTSingle.AutoSize = true;
            this.chkVTSingle.Enabled = false;
            this.chkVTSingle.Location = new System.Drawing.Point(3, 446);
            this.chkVTSingle.Name = "chkVTSingle";
            this.chkVTSingle.Size = new System.Drawing.Size(129, 17);
            this.chkVTSingle.TabIndex = 11;
            this.chkVTSingle.Text = "Include Virtual Tenors";
            this.chkVTSingle.UseVisualStyleBackColor = true;
            this.chkVTSingle.Visible = false;
            // 
            // lblSelCols
            // 
            this.lblSelCols.AutoSize = true;
            this.lblSelCols.Location = new System.Drawing.Point(2, 8);
            this.lblSelCols.Name = "lblSelCols";
            this.lblSelCols.Size = new System.Drawing.Size(184, 13);
            this.lblSelCols.TabIndex = 5;
            this.lblSelCols.Text = "Select the columns for the curve data";
            // 
            // lvColumns
            // 
            this.lvColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvColumns.CheckBoxes = true;
            this.lvColumns.HideSelection = false;
            this.lvColumns.Location = new System.Drawing.Point(3, 30);
            this.lvColumns.Name = "lvColumns";
            this.lvColumns.Size = new System.Drawing.Size(582, 322);
            this.lvColumns.SmallImageList = this.imageList1;
            this.lvColumns.TabIndex = 3;
            this.lvColumns.UseCompatibleStateImageBehavior = false;
            this.lvColumns.View = System.Windows.Forms.View.Details;
            this.lvColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvColumns_ItemCheck);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.gbCurveOndateSorting);
            this.pnlOptions.Controls.Add(this.cmbIndex);
            this.pnlOptions.Controls.Add(this.lblIndex);
            this.pnlOptions.Controls.Add(this.gbOptions);
            this.pnlOptions.Controls.Add(this.gbSorting);
            this.pnlOptions.Controls.Add(this.gbFilter);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(588, 407);
            this.pnlOptions.TabIndex = 6;
            this.pnlOptions.Visible = false;
            // 
            // cmbIndex
            // 
            this.cmbIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndex.FormattingEnabled = true;
            this.cmbIndex.Location = new System.Drawing.Point(77, 5);
            this.cmbIndex.Name = "cmbIndex";
            this.cmbIndex.Size = new System.Drawing.Size(498, 21);
            this.cmbIndex.TabIndex = 15;
            this.cmbIndex.SelectedIndexChanged += new System.EventHandler(this.cmbIndex_SelectedIndexChanged);
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Location = new System.Drawing.Point(11, 6);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(36, 13);
            this.lblIndex.TabIndex = 14;
            this.lblIndex.Text = "Index:";
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.Controls.Add(this.pbOptions);
            this.gbOptions.Controls.Add(this.lblScaleMethod);
            this.gbOptions.Controls.Add(this.cmbScaleMethod);
            this.gbOptions.Controls.Add(this.cmbCal);
            this.gbOptions.Controls.Add(this.lblCalendar);
            this.gbOptions.Controls.Add(this.chkVTMultiple);
            this.gbOptions.Location = new System.Drawing.Point(8, 237);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(573, 92);
            this.gbOptions.TabIndex = 13;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // pbOptions
            // 
            this.pbOptions.Location = new System.Drawing.Point(12, 32);
            this.pbOptions.Name = "pbOptions";
            this.pbOptions.Size = new System.Drawing.Size(32, 32);
            this.pbOptions.TabIndex = 13;
            this.pbOptions.TabStop = false;
            // 
            // lblScaleMethod
            // 
            this.lblScaleMethod.AutoSize = true;
            this.lblScaleMethod.Location = new System.Drawing.Point(66, 46);
            this.lblScaleMethod.Name = "lblScaleMethod";
            this.lblScaleMethod.Size = new System.Drawing.Size(73, 13);
            this.lblScaleMethod.TabIndex = 3;
            this.lblScaleMethod.Text = "ScaleMethod:";
            // 
            // cmbScaleMethod
            // 
            this.cmbScaleMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbScaleMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScaleMethod.FormattingEnabled = true;
            this.cmbScaleMethod.Location = new System.Drawing.Point(145, 43);
            this.cmbScaleMethod.Name = "cmbScaleMethod";
            this.cmbScaleMethod.Size = new System.Drawing.Size(422, 21);
            this.cmbScaleMethod.TabIndex = 4;
            // 
            // cmbCal
            // 
            this.cmbCal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCal.Enabled = false;
            this.cmbCal.FormattingEnabled = true;
            this.cmbCal.Location = new System.Drawing.Point(145, 16);
            this.cmbCal.Name = "cmbCal";
            this.cmbCal.Size = new System.Drawing.Size(422, 21);
            this.cmbCal.TabIndex = 2;
            // 
            // lblCalendar
            // 
            this.lblCalendar.AutoSize = true;
            this.lblCalendar.Location = new System.Drawing.Point(66, 19);
            this.lblCalendar.Name = "lblCalendar";
            this.lblCalendar.Size = new System.Drawing.Size(52, 13);
            this.lblCalendar.TabIndex = 0;
            this.lblCalendar.Text = "Calendar:";
            // 
            // chkVTMultiple
            // 
            this.chkVTMultiple.AutoSize = true;
            this.chkVTMultiple.Location = new System.Drawing.Point(69, 70);
            this.chkVTMultiple.Name = "chkVTMultiple";
            this.chkVTMultiple.Size = new System.Drawing.Size(129, 17);
            this.chkVTMultiple.TabIndex = 10;
            this.chkVTMultiple.Text = "Include Virtual Tenors";
            this.chkVTMultiple.UseVisualStyleBackColor = true;
            this.chkVTMultiple.Visible = false;
            // 
            // gbSorting
            // 
            this.gbSorting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSorting.Controls.Add(this.label1);
            this.gbSorting.Controls.Add(this.pbSort);
            this.gbSorting.Controls.Add(this.chkReverse);
            this.gbSorting.Controls.Add(this.cmbSort);
            this.gbSorting.Location = new System.Drawing.Point(8, 163);
            this.gbSorting.Name = "gbSorting";
            this.gbSorting.Size = new System.Drawing.Size(573, 68);
            this.gbSorting.TabIndex = 12;
            this.gbSorting.TabStop = false;
            this.gbSorting.Text = "Tenor sorting";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Sort by:";
            // 
            // pbSort
            // 
            this.pbSort.Location = new System.Drawing.Point(12, 19);
            this.pbSort.Name = "pbSort";
            this.pbSort.Size = new System.Drawing.Size(32, 32);
            this.pbSort.TabIndex = 12;
            this.pbSort.TabStop = false;
            // 
            // chkReverse
            // 
            this.chkReverse.AutoSize = true;
            this.chkReverse.Location = new System.Drawing.Point(69, 48);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(66, 17);
            this.chkReverse.TabIndex = 4;
            this.chkReverse.Text = "Reverse";
            this.chkReverse.UseVisualStyleBackColor = true;
            // 
            // cmbSort
            // 
            this.cmbSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Location = new System.Drawing.Point(145, 19);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Size = new System.Drawing.Size(422, 21);
            this.cmbSort.TabIndex = 3;
            // 
            // gbFilter
            // 
            this.gbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFilter.Controls.Add(this.pbFilter);
            this.gbFilter.Controls.Add(this.rbFilterTenors);
            this.gbFilter.Controls.Add(this.rbAllTenors);
            this.gbFilter.Controls.Add(this.txtExpr);
            this.gbFilter.Controls.Add(this.lblExpression);
            this.gbFilter.Controls.Add(this.chkYears);
            this.gbFilter.Controls.Add(this.chkSeasons);
            this.gbFilter.Controls.Add(this.chkQuarters);
            this.gbFilter.Controls.Add(this.chkMonths);
            this.gbFilter.Location = new System.Drawing.Point(8, 32);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(573, 125);
            this.gbFilter.TabIndex = 11;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Tenor Filter";
            // 
            // pbFilter
            // 
            this.pbFilter.Location = new System.Drawing.Point(12, 35);
            this.pbFilter.Name = "pbFilter";
            this.pbFilter.Size = new System.Drawing.Size(32, 32);
            this.pbFilter.TabIndex = 11;
            this.pbFilter.TabStop = false;
            // 
            // rbFilterTenors
            // 
            this.rbFilterTenors.AutoSize = true;
            this.rbFilterTenors.Location = new System.Drawing.Point(69, 39);
            this.rbFilterTenors.Name = "rbFilterTenors";
            this.rbFilterTenors.Size = new System.Drawing.Size(83, 17);
            this.rbFilterTenors.TabIndex = 10;
            this.rbFilterTenors.Text = "Filter Tenors";
            this.rbFilterTenors.UseVisualStyleBackColor = true;
            this.rbFilterTenors.CheckedChanged += new System.EventHandler(this.rbFilterTenors_CheckedChanged);
            // 
            // rbAllTenors
            // 
            this.rbAllTenors.AutoSize = true;
            this.rbAllTenors.Checked = true;
            this.rbAllTenors.Location = new System.Drawing.Point(69, 19);
            this.rbAllTenors.Name = "rbAllTenors";
            this.rbAllTenors.Size = new System.Drawing.Size(72, 17);
            this.rbAllTenors.TabIndex = 9;
            this.rbAllTenors.TabStop = true;
            this.rbAllTenors.Text = "All Tenors";
            this.rbAllTenors.UseVisualStyleBackColor = true;
            // 
            // txtExpr
            // 
            this.txtExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExpr.Location = new System.Drawing.Point(145, 72);
            this.txtExpr.Multiline = true;
            this.txtExpr.Name = "txtExpr";
            this.txtExpr.Size = new System.Drawing.Size(422, 47);
            this.txtExpr.TabIndex = 8;
            // 
            // lblExpression
            // 
            this.lblExpression.AutoSize = true;
            this.lblExpression.Location = new System.Drawing.Point(66, 84);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.Size = new System.Drawing.Size(61, 13);
            this.lblExpression.TabIndex = 7;
            this.lblExpression.Text = "Expression:";
            // 
            // chkYears
            // 
            this.chkYears.AutoSize = true;
            this.chkYears.Enabled = false;
            this.chkYears.Location = new System.Drawing.Point(386, 39);
            this.chkYears.Name = "chkYears";
            this.chkYears.Size = new System.Drawing.Size(53, 17);
            this.chkYears.TabIndex = 6;
            this.chkYears.Text = "Years";
            this.chkYears.UseVisualStyleBackColor = true;
            this.chkYears.CheckedChanged += new System.EventHandler(this.chkYears_CheckedChanged);
            // 
            // chkSeasons
            // 
            this.chkSeasons.AutoSize = true;
            this.chkSeasons.Enabled = false;
            this.chkSeasons.Location = new System.Drawing.Point(313, 39);
            this.chkSeasons.Name = "chkSeasons";
            this.chkSeasons.Size = new System.Drawing.Size(67, 17);
            this.chkSeasons.TabIndex = 5;
            this.chkSeasons.Text = "Seasons";
            this.chkSeasons.UseVisualStyleBackColor = true;
            this.chkSeasons.CheckedChanged += new System.EventHandler(this.chkSeasons_CheckedChanged);
            // 
            // chkQuarters
            // 
            this.chkQuarters.AutoSize = true;
            this.chkQuarters.Enabled = false;
            this.chkQuarters.Location = new System.Drawing.Point(228, 39);
            this.chkQuarters.Name = "chkQuarters";
            this.chkQuarters.Size = new System.Drawing.Size(66, 17);
            this.chkQuarters.TabIndex = 4;
            this.chkQuarters.Text = "Quarters";
            this.chkQuarters.UseVisualStyleBackColor = true;
            this.chkQuarters.CheckedChanged += new System.EventHandler(this.chkQuarters_CheckedChanged);
            // 
            // chkMonths
            // 
            this.chkMonths.AutoSize = true;
            this.chkMonths.Enabled = false;
            this.chkMonths.Location = new System.Drawing.Point(161, 39);
            this.chkMonths.Name = "chkMonths";
            this.chkMonths.Size = new System.Drawing.Size(61, 17);
            this.chkMonths.TabIndex = 3;
            this.chkMonths.Text = "Months";
            this.chkMonths.UseVisualStyleBackColor = true;
            this.chkMonths.CheckedChanged += new System.EventHandler(this.chkMonths_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlBanner, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelPanels, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelButtons, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(594, 541);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // pnlBanner
            // 
            this.pnlBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBanner.BackColor = System.Drawing.Color.White;
            this.pnlBanner.Controls.Add(this.lblPageText);
            this.pnlBanner.Controls.Add(this.lblPageTitle);
            this.pnlBanner.Controls.Add(this.pbWizard);
            this.pnlBanner.Controls.Add(this.Separator1);
            this.pnlBanner.Location = new System.Drawing.Point(3, 3);
            this.pnlBanner.Name = "pnlBanner";
            this.pnlBanner.Size = new System.Drawing.Size(588, 70);
            this.pnlBanner.TabIndex = 13;
            // 
            // lblPageText
            // 
            this.lblPageText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageText.Location = new System.Drawing.Point(8, 21);
            this.lblPageText.Name = "lblPageText";
            this.lblPageText.Size = new System.Drawing.Size(504, 32);
            this.lblPageText.TabIndex = 1;
            this.lblPageText.Text = "Description";
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.AutoSize = true;
            this.lblPageTitle.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblPageTitle.Location = new System.Drawing.Point(8, 8);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(29, 13);
            this.lblPageTitle.TabIndex = 0;
            this.lblPageTitle.Text = "Title";
            // 
            // pbWizard
            // 
            this.pbWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbWizard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbWizard.Location = new System.Drawing.Point(532, 6);
            this.pbWizard.Name = "pbWizard";
            this.pbWizard.Padding = new System.Windows.Forms.Padding(8);
            this.pbWizard.Size = new System.Drawing.Size(48, 48);
            this.pbWizard.TabIndex = 21;
            this.pbWizard.TabStop = false;
            // 
            // Separator1
            // 
            this.Separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator1.Enabled = false;
            this.Separator1.Location = new System.Drawing.Point(0, 68);
            this.Separator1.Name = "Separator1";
            this.Separator1.Size = new System.Drawing.Size(589, 2);
            // 
            // panelPanels
            // 
            this.panelPanels.Controls.Add(this.pnlVersions);
            this.panelPanels.Controls.Add(this.pnlCurves);
            this.panelPanels.Controls.Add(this.pnlLiveColumns);
            this.panelPanels.Controls.Add(this.pnlOptions);
            this.panelPanels.Controls.Add(this.pnlOndates);
            this.panelPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPanels.Location = new System.Drawing.Point(3, 79);
            this.panelPanels.Name = "panelPanels";
            this.panelPanels.Size = new System.Drawing.Size(588, 407);
            this.panelPanels.TabIndex = 0;
            // 
            // pnlVersions
            // 
            this.pnlVersions.Controls.Add(this.gbVersions);
            this.pnlVersions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVersions.Location = new System.Drawing.Point(0, 0);
            this.pnlVersions.Name = "pnlVersions";
            this.pnlVersions.Size = new System.Drawing.Size(588, 407);
            this.pnlVersions.TabIndex = 12;
            this.pnlVersions.Visible = false;
            // 
            // gbVersions
            // 
            this.gbVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVersions.Controls.Add(this.rptVersions);
            this.gbVersions.Location = new System.Drawing.Point(3, 3);
            this.gbVersions.Name = "gbVersions";
            this.gbVersions.Size = new System.Drawing.Size(582, 401);
            this.gbVersions.TabIndex = 14;
            this.gbVersions.TabStop = false;
            this.gbVersions.Text = "Select versions";
            // 
            // rptVersions
            // 
            this.rptVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptVersions.Location = new System.Drawing.Point(6, 24);
            this.rptVersions.Name = "rptVersions";
            this.rptVersions.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptVersions.OcxState")));
            this.rptVersions.Size = new System.Drawing.Size(570, 371);
            this.rptVersions.TabIndex = 2;
            this.rptVersions.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rpt_RowDblClick);
            this.rptVersions.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rpt_MouseDownEvent);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnNext);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Controls.Add(this.btnPrev);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Location = new System.Drawing.Point(3, 492);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(588, 46);
            this.panelButtons.TabIndex = 1;
            // 
            // gbCurveOndateSorting
            // 
            this.gbCurveOndateSorting.Controls.Add(this.rbAscending);
            this.gbCurveOndateSorting.Controls.Add(this.rbDescending);
            this.gbCurveOndateSorting.Location = new System.Drawing.Point(9, 335);
            this.gbCurveOndateSorting.Name = "gbCurveOndateSorting";
            this.gbCurveOndateSorting.Size = new System.Drawing.Size(572, 63);
            this.gbCurveOndateSorting.TabIndex = 16;
            this.gbCurveOndateSorting.TabStop = false;
            this.gbCurveOndateSorting.Text = "Curve ondate sorting";
            // 
            // rbDescending
            // 
            this.rbDescending.AutoSize = true;
            this.rbDescending.Checked = true;
            this.rbDescending.Location = new System.Drawing.Point(161, 28);
            this.rbDescending.Name = "rbDescending";
            this.rbDescending.Size = new System.Drawing.Size(82, 17);
            this.rbDescending.TabIndex = 0;
            this.rbDescending.TabStop = true;
            this.rbDescending.Text = "Descending";
            this.rbDescending.UseVisualStyleBackColor = true;
            // 
            // rbAscending
            // 
            this.rbAscending.AutoSize = true;
            this.rbAscending.Location = new System.Drawing.Point(337, 28);
            this.rbAscending.Name = "rbAscending";
            this.rbAscending.Size = new System.Drawing.Size(75, 17);
            this.rbAscending.TabIndex = 1;
            this.rbAscending.Text = "Ascending";
            this.rbAscending.UseVisualStyleBackColor = true;
            // 
            // frmSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 541);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 800);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 580);
            this.Name = "frmSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Curves";
            this.Load += new System.EventHandler(this.frmSearch_Load);
            this.pnlCurves.ResumeLayout(false);
            this.pnlCurves.PerformLayout();
            this.tsPgCmds.ResumeLayout(false);
            this.tsPgCmds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptSearch)).EndInit();
            this.pnlOndates.ResumeLayout(false);
            this.grpPage2.ResumeLayout(false);
            this.grpPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptOndates)).EndInit();
            this.pnlLiveColumns.ResumeLayout(false);
            this.pnlLiveColumns.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions)).EndInit();
            this.gbSorting.ResumeLayout(false);
            this.gbSorting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSort)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlBanner.ResumeLayout(false);
            this.pnlBanner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWizard)).EndInit();
            this.panelPanels.ResumeLayout(false);
            this.pnlVersions.ResumeLayout(false);
            this.gbVersions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptVersions)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.gbCurveOndateSorting.ResumeLayout(false);
            this.gbCurveOndateSorting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblExpr;
        private System.Windows.Forms.TextBox tbExpr;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlCurves;
        private System.Windows.Forms.Panel pnlOndates;
        private System.Windows.Forms.Panel pnlLiveColumns;
        private System.Windows.Forms.ListView lvColumns;
        private System.Windows.Forms.Label lblSelCols;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.Label lblScaleMethod;
        private System.Windows.Forms.ComboBox cmbScaleMethod;
        private System.Windows.Forms.ComboBox cmbCal;
        private System.Windows.Forms.Label lblCalendar;
        private System.Windows.Forms.CheckBox chkVTMultiple;
        private System.Windows.Forms.GroupBox gbSorting;
        private System.Windows.Forms.CheckBox chkReverse;
        private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Label lblExpression;
        private System.Windows.Forms.CheckBox chkYears;
        private System.Windows.Forms.CheckBox chkSeasons;
        private System.Windows.Forms.CheckBox chkQuarters;
        private System.Windows.Forms.CheckBox chkMonths;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.ComboBox cmbIndex;
        private System.Windows.Forms.TextBox txtExpr;
        private System.Windows.Forms.RadioButton rbFilterTenors;
        private System.Windows.Forms.RadioButton rbAllTenors;
        private System.Windows.Forms.PictureBox pbFilter;
        private System.Windows.Forms.PictureBox pbOptions;
        private System.Windows.Forms.PictureBox pbSort;
        private System.Windows.Forms.Label label1;
        private AxXtremeReportControl.AxReportControl rptOndates;
        private AxXtremeReportControl.AxReportControl rptSearch;
        private System.Windows.Forms.RadioButton rbOndate;
        private System.Windows.Forms.RadioButton rbRng;
        private System.Windows.Forms.GroupBox grpPage2;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.RadioButton rbLive;
        private System.Windows.Forms.RadioButton rbStatic;
        private System.Windows.Forms.CheckBox chkVTSingle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelPanels;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.RadioButton rbSeries;
        private System.Windows.Forms.ToolStrip tsPgCmds;
        private System.Windows.Forms.ToolStripButton tsBtnFirst;
        private System.Windows.Forms.ToolStripButton tsBtnPrev;
        private System.Windows.Forms.ToolStripTextBox tsTxtBox;
        private System.Windows.Forms.ToolStripLabel lblTotalPgs;
        private System.Windows.Forms.ToolStripButton tsBtnNext;
        private System.Windows.Forms.ToolStripButton tsBtnLast;
        internal System.Windows.Forms.Panel pnlBanner;
        internal System.Windows.Forms.Label lblPageText;
        internal System.Windows.Forms.Label lblPageTitle;
        internal System.Windows.Forms.PictureBox pbWizard;
        internal Ixbetia.WinACL.Separator Separator1;
        private System.Windows.Forms.Panel pnlVersions;
        private System.Windows.Forms.GroupBox gbVersions;
        private AxXtremeReportControl.AxReportControl rptVersions;
        private System.Windows.Forms.GroupBox gbCurveOndateSorting;
        private System.Windows.Forms.RadioButton rbAscending;
        private System.Windows.Forms.RadioButton rbDescending;
    }
}
