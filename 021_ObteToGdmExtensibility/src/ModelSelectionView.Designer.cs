namespace ObteTo.Gdm.Extensibility {
    using ObteTo.Gdm;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Resources;

    partial class ModelSelectionView {
        #region Private Fields (13) 

        private int _Options = ALLOW_SELRULES | ALLOW_EXPAND | ALLOW_REMOVE | ALLOW_PASTE | ALLOW_SEARCH | SHOW_TOOLBAR;

        private const int SHOW_TOOLBAR    =  0x1;
        private const int ALLOW_SEARCH    =  0x2;
        private const int ALLOW_PASTE     =  0x4;
        private const int ALLOW_REMOVE    =  0x8;
        private const int ALLOW_EXPAND    = 0x10;
        private const int ALLOW_SELRULES  = 0x20;

        #endregion Private Fields 

        void InitializeControls() {
            // 
            // Suspend Layout
            //
            this.SuspendLayout();
            // 
            // Initialize tsDataCmds
            // 
            this.tbSearch.Image = GlobalResources.LoadGlbResImage(CmdIds.Search, ImageSize.Small);
            this.tbPaste.Image = GlobalResources.LoadGlbResImage(CmdIds.Paste, ImageSize.Small);
            this.tbRemove.Image = GlobalResources.LoadGlbResImage(CmdIds.RemoveSelected, ImageSize.Small);
            this.tbExpand.Image = GlobalResources.LoadGlbResImage(CmdIds.ExpandAll, ImageSize.Small);
            this.tbCollapse.Image = GlobalResources.LoadGlbResImage(CmdIds.CollapseAll, ImageSize.Small);
            this.tbSelRules.Image = GlobalResources.LoadGlbResImage(CmdIds.SelectionRule, ImageSize.Small);
            this.tbCheck.Image = GlobalResources.LoadGlbResImage(CmdIds.CheckAll, ImageSize.Small);
            this.tbUncheck.Image = GlobalResources.LoadGlbResImage(CmdIds.UncheckAll, ImageSize.Small);
            // 
            // Initialize rptItems
            //
            this.rptItems.AllowColumnRemove = false;
            this.rptItems.AllowColumnReorder = false;
            this.rptItems.SortRecordChildren = true;
            this.rptItems.PaintManager.TreeIndent = 10;
            this.rptItems.Icons = ResourceManager.ReportIcons;
            // 
            // Populate rptItems Columns
            // 
            this.rptItems.Columns.Add(0, "Icon", 0, string.Empty, ReportColumnOption.None);
            this.rptItems.Columns.Add(1, "Check", CmdIds.TickGray, "Check/uncheck", ReportColumnOption.Resizable | ReportColumnOption.Hidden);
            this.rptItems.Columns.Add(2, "Uri", 100, ReportColumnOption.Resizable | ReportColumnOption.Filterable | ReportColumnOption.Sortable | ReportColumnOption.Visible);
            this.rptItems.Columns.Add(3, "Details", 100, ReportColumnOption.Resizable | ReportColumnOption.Visible);
            // 
            // Resume Layout
            //
            this.ResumeLayout();
        }

        #region Windows Form Designer generated code

        void ModelSelectionView_EnabledChanged(object sender, System.EventArgs e) {
            this.tsDataCmds.Enabled = this.Enabled;
            this.rptItems.Enabled = this.Enabled;
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelSelectionView));
            this.tsDataCmds = new System.Windows.Forms.ToolStrip();
            this.tbSearch = new System.Windows.Forms.ToolStripButton();
            this.tbSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbPaste = new System.Windows.Forms.ToolStripButton();
            this.tbRemove = new System.Windows.Forms.ToolStripButton();
            this.tbSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExpand = new System.Windows.Forms.ToolStripButton();
            this.tbCollapse = new System.Windows.Forms.ToolStripButton();
            this.tbSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSelRules = new System.Windows.Forms.ToolStripButton();
            this.tbSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbCheck = new System.Windows.Forms.ToolStripButton();
            this.tbUncheck = new System.Windows.Forms.ToolStripButton();
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            this.tsDataCmds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
            this.SuspendLayout();
            // 
            // tsDataCmds
            // 
            this.tsDataCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsDataCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDataCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbSearch,
            this.tbSep1,
            this.tbPaste,
            this.tbRemove,
            this.tbSep2,
            this.tbExpand,
            this.tbCollapse,
            this.tbSep3,
            this.tbSelRules,
            this.tbSep4,
            this.tbCheck,
            this.tbUncheck});
            this.tsDataCmds.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsDataCmds.Location = new System.Drawing.Point(1, 0);
            this.tsDataCmds.Name = "tsDataCmds";
            this.tsDataCmds.Size = new System.Drawing.Size(556, 25);
            this.tsDataCmds.TabIndex = 13;
            // 
            // tbSearch
            // 
            this.tbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tbSearch.Image")));
            this.tbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(62, 22);
            this.tbSearch.Text = "Search";
            this.tbSearch.ToolTipText = "Search (F3)";
            this.tbSearch.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbSep1
            // 
            this.tbSep1.Name = "tbSep1";
            this.tbSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbPaste
            // 
            this.tbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tbPaste.Image")));
            this.tbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPaste.Name = "tbPaste";
            this.tbPaste.Size = new System.Drawing.Size(23, 22);
            this.tbPaste.Text = "Paste";
            this.tbPaste.ToolTipText = "Paste (Ctrl+V)";
            this.tbPaste.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbRemove
            // 
            this.tbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbRemove.Image")));
            this.tbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRemove.Name = "tbRemove";
            this.tbRemove.Size = new System.Drawing.Size(23, 22);
            this.tbRemove.Text = "Remove";
            this.tbRemove.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbSep2
            // 
            this.tbSep2.Name = "tbSep2";
            this.tbSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbExpand
            // 
            this.tbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbExpand.Image = ((System.Drawing.Image)(resources.GetObject("tbExpand.Image")));
            this.tbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExpand.Name = "tbExpand";
            this.tbExpand.Size = new System.Drawing.Size(23, 22);
            this.tbExpand.Text = "Expand";
            this.tbExpand.ToolTipText = "Expand (Ctrl+)";
            this.tbExpand.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbCollapse
            // 
            this.tbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCollapse.Image = ((System.Drawing.Image)(resources.GetObject("tbCollapse.Image")));
            this.tbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCollapse.Name = "tbCollapse";
            this.tbCollapse.Size = new System.Drawing.Size(23, 22);
            this.tbCollapse.Text = "Collapse";
            this.tbCollapse.ToolTipText = "Collapse (Ctrl-)";
            this.tbCollapse.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbSep3
            // 
            this.tbSep3.Name = "tbSep3";
            this.tbSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSelRules
            // 
            this.tbSelRules.Image = ((System.Drawing.Image)(resources.GetObject("tbSelRules.Image")));
            this.tbSelRules.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSelRules.Name = "tbSelRules";
            this.tbSelRules.Size = new System.Drawing.Size(106, 22);
            this.tbSelRules.Text = "Selection Rules";
            this.tbSelRules.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbSep4
            // 
            this.tbSep4.Name = "tbSep4";
            this.tbSep4.Size = new System.Drawing.Size(6, 25);
            // 
            // tbCheck
            // 
            this.tbCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCheck.Image = ((System.Drawing.Image)(resources.GetObject("tbCheck.Image")));
            this.tbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCheck.Name = "tbCheck";
            this.tbCheck.Size = new System.Drawing.Size(23, 22);
            this.tbCheck.Text = "Check Selected";
            this.tbCheck.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbUncheck
            // 
            this.tbUncheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbUncheck.Image = ((System.Drawing.Image)(resources.GetObject("tbUncheck.Image")));
            this.tbUncheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUncheck.Name = "tbUncheck";
            this.tbUncheck.Size = new System.Drawing.Size(23, 22);
            this.tbUncheck.Text = "Uncheck Selected";
            this.tbUncheck.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // rptItems
            // 
            this.rptItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptItems.Location = new System.Drawing.Point(1, 25);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(556, 281);
            this.rptItems.TabIndex = 17;
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
            this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            // 
            // ModelSelectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rptItems);
            this.Controls.Add(this.tsDataCmds);
            this.Name = "ModelSelectionView";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.Size = new System.Drawing.Size(558, 307);
            this.EnabledChanged += new System.EventHandler(this.ModelSelectionView_EnabledChanged);
            this.tsDataCmds.ResumeLayout(false);
            this.tsDataCmds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Public Properties (5) 

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowSelectionRules {
            get { return _Options.HasFlag(ALLOW_SELRULES); }
            set {
                _Options = value ? _Options | ALLOW_SELRULES : _Options & ~ALLOW_SELRULES;
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowExpand {
            get { return _Options.HasFlag(ALLOW_EXPAND); }
            set {
                _Options = value ? _Options | ALLOW_EXPAND : _Options & ~ALLOW_EXPAND;
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowRemove {
            get { return _Options.HasFlag(ALLOW_REMOVE); }
            set {
                _Options = value ? _Options | ALLOW_REMOVE : _Options & ~ALLOW_REMOVE;
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowPaste {
            get { return _Options.HasFlag(ALLOW_PASTE); }
            set {
                _Options = value ? _Options | ALLOW_PASTE : _Options & ~ALLOW_PASTE;
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowSearch {
            get { return _Options.HasFlag(ALLOW_SEARCH); }
            set {
                _Options = value ? _Options | ALLOW_SEARCH : _Options & ~ALLOW_SEARCH;
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowToolbar {
            get { return _Options.HasFlag(SHOW_TOOLBAR); }
            set {
                _Options = value ? _Options | SHOW_TOOLBAR : _Options & ~SHOW_TOOLBAR;
                ToggleCmds();
            }
        }

        #endregion Public Properties 

        #region Private Methods (2) 

        void ToggleCmds() {
            this.tsDataCmds.Visible = (ShowToolbar && (_Options > SHOW_TOOLBAR));
            this.tbSearch.Visible = AllowSearch;
            this.tbRemove.Visible = AllowRemove;
            this.tbPaste.Visible = AllowPaste;
            this.tbExpand.Visible = AllowExpand;
            this.tbCollapse.Visible = AllowExpand;
            this.tbSelRules.Visible = AllowSelectionRules;
            this.tbSep1.Visible = this.tbSearch.Visible;
            this.tbSep2.Visible = this.tbPaste.Visible || this.tbRemove.Visible;
            this.tbSep3.Visible = this.tbExpand.Visible;
            this.tbSep4.Visible = this.tbSelRules.Visible;
        }

        #endregion Private Methods 

        #region Protected Methods (1) 

        protected override void Dispose(bool disposing) {
            try {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }

        #endregion Protected Methods 

        #region Private Fields (1) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ToolStrip tsDataCmds;
        internal System.Windows.Forms.ToolStripButton tbSearch;
        internal System.Windows.Forms.ToolStripSeparator tbSep1;
        internal System.Windows.Forms.ToolStripButton tbPaste;
        internal System.Windows.Forms.ToolStripButton tbRemove;
        internal System.Windows.Forms.ToolStripSeparator tbSep2;
        internal System.Windows.Forms.ToolStripButton tbExpand;
        internal System.Windows.Forms.ToolStripButton tbCollapse;
        internal System.Windows.Forms.ToolStripSeparator tbSep3;
        internal System.Windows.Forms.ToolStripButton tbSelRules;
        internal System.Windows.Forms.ToolStripSeparator tbSep4;
        internal System.Windows.Forms.ToolStripButton tbCheck;
        internal System.Windows.Forms.ToolStripButton tbUncheck;
        internal AxXtremeReportControl.AxReportControl rptItems;

        #endregion Private Fields 
    }
}
