namespace ObteTo.Gdm.Workflow {
    partial class frmExecutions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExecutions));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pnlDiagramView = new System.Windows.Forms.Panel();
            this.pnlDiagram = new System.Windows.Forms.Panel();
            this.diagramView1 = new MindFusion.Diagramming.WinForms.DiagramView();
            this.diagram1 = new MindFusion.Diagramming.Diagram();
            this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.rptDetails = new AxXtremeReportControl.AxReportControl();
            this.cbClient = new ObteTo.Gdm.Controls.CaptionBar();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.rptExecutions = new AxXtremeReportControl.AxReportControl();
            this.FiltersView1 = new ObteTo.Gdm.Extensibility.FiltersViewExt();
            this.cbMain = new ObteTo.Gdm.Controls.CaptionBar();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.pnlDiagramView.SuspendLayout();
            this.pnlDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptDetails)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptExecutions)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(4, 2);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            this.CmdBar1.ControlSelected += new AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEventHandler(this.CmdBar1_ControlSelected);
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(34, 2);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.pnlDiagramView);
            this.pnlClient.Controls.Add(this.cbClient);
            this.pnlClient.Location = new System.Drawing.Point(12, 233);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(734, 243);
            this.pnlClient.TabIndex = 3;
            // 
            // pnlDiagramView
            // 
            this.pnlDiagramView.Controls.Add(this.pnlDiagram);
            this.pnlDiagramView.Controls.Add(this.DkPane2);
            this.pnlDiagramView.Controls.Add(this.pnlDetails);
            this.pnlDiagramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagramView.Location = new System.Drawing.Point(0, 24);
            this.pnlDiagramView.Name = "pnlDiagramView";
            this.pnlDiagramView.Size = new System.Drawing.Size(734, 219);
            this.pnlDiagramView.TabIndex = 0;
            // 
            // pnlDiagram
            // 
            this.pnlDiagram.Controls.Add(this.diagramView1);
            this.pnlDiagram.Location = new System.Drawing.Point(33, 6);
            this.pnlDiagram.Name = "pnlDiagram";
            this.pnlDiagram.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDiagram.Size = new System.Drawing.Size(477, 203);
            this.pnlDiagram.TabIndex = 7;
            this.pnlDiagram.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDiagram_Paint);
            // 
            // diagramView1
            // 
            this.diagramView1.BackColor = System.Drawing.SystemColors.Window;
            this.diagramView1.Behavior = MindFusion.Diagramming.Behavior.Default;
            this.diagramView1.DelKeyAction = MindFusion.Diagramming.DelKeyAction.NoAction;
            this.diagramView1.Diagram = this.diagram1;
            this.diagramView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramView1.Location = new System.Drawing.Point(1, 1);
            this.diagramView1.Name = "diagramView1";
            this.diagramView1.Size = new System.Drawing.Size(475, 201);
            this.diagramView1.TabIndex = 0;
            this.diagramView1.Text = "diagramView1";
            this.diagramView1.ZoomFactor = 80F;
            // 
            // diagram1
            // 
            this.diagram1.BackBrush = new MindFusion.Drawing.SolidBrush("#FFFFFFFF");
            this.diagram1.Clicked += new MindFusion.Diagramming.DiagramEventHandler(this.diagram1_Clicked);
            this.diagram1.DrawCell += new MindFusion.Diagramming.DrawCellEventHandler(this.diagram1_DrawCell);
            this.diagram1.DrawNode += new MindFusion.Diagramming.DrawNodeEventHandler(this.diagram1_DrawNode);
            this.diagram1.NodeClicked += new MindFusion.Diagramming.NodeEventHandler(this.diagram1_NodeClicked);
            this.diagram1.NodeDoubleClicked += new MindFusion.Diagramming.NodeEventHandler(this.diagram1_NodeDoubleClicked);
            this.diagram1.NodeModifying += new MindFusion.Diagramming.NodeValidationEventHandler(this.diagram1_NodeModifying);
            // 
            // DkPane2
            // 
            this.DkPane2.Enabled = true;
            this.DkPane2.Location = new System.Drawing.Point(3, 3);
            this.DkPane2.Name = "DkPane2";
            this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
            this.DkPane2.Size = new System.Drawing.Size(24, 24);
            this.DkPane2.TabIndex = 0;
            this.DkPane2.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.rptDetails);
            this.pnlDetails.Location = new System.Drawing.Point(515, 6);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(213, 203);
            this.pnlDetails.TabIndex = 6;
            // 
            // rptDetails
            // 
            this.rptDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptDetails.Location = new System.Drawing.Point(0, 0);
            this.rptDetails.Name = "rptDetails";
            this.rptDetails.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptDetails.OcxState")));
            this.rptDetails.Size = new System.Drawing.Size(213, 203);
            this.rptDetails.TabIndex = 0;
            this.rptDetails.TabStop = false;
            this.rptDetails.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptDetails_KeyDownEvent);
            this.rptDetails.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptDetails_KeyUpEvent);
            this.rptDetails.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptDetails_MouseUpEvent);
            // 
            // cbClient
            // 
            this.cbClient.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbClient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbClient.Image = null;
            this.cbClient.InfoText = null;
            this.cbClient.InfoTextVisible = true;
            this.cbClient.Location = new System.Drawing.Point(0, 0);
            this.cbClient.Name = "cbClient";
            this.cbClient.Size = new System.Drawing.Size(734, 24);
            this.cbClient.StartColor = System.Drawing.Color.White;
            this.cbClient.TabIndex = 1;
            this.cbClient.Text = "Diagram";
            this.cbClient.TopBorderColor = System.Drawing.Color.White;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.rptExecutions);
            this.pnlMain.Controls.Add(this.FiltersView1);
            this.pnlMain.Controls.Add(this.cbMain);
            this.pnlMain.Location = new System.Drawing.Point(12, 32);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(734, 195);
            this.pnlMain.TabIndex = 2;
            // 
            // rptExecutions
            // 
            this.rptExecutions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptExecutions.Location = new System.Drawing.Point(0, 64);
            this.rptExecutions.Name = "rptExecutions";
            this.rptExecutions.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptExecutions.OcxState")));
            this.rptExecutions.Size = new System.Drawing.Size(734, 131);
            this.rptExecutions.TabIndex = 0;
            this.rptExecutions.TabStop = false;
            this.rptExecutions.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptExecutions_KeyDownEvent);
            this.rptExecutions.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptExecutions_KeyUpEvent);
            this.rptExecutions.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptExecutions_MouseUpEvent);
            this.rptExecutions.SelectionChanged += new System.EventHandler(this.rptExecutions_SelectionChanged);
            // 
            // FiltersView1
            // 
            this.FiltersView1.AllowViews = true;
            this.FiltersView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.FiltersView1.Location = new System.Drawing.Point(0, 24);
            this.FiltersView1.Name = "FiltersView1";
            this.FiltersView1.Size = new System.Drawing.Size(734, 40);
            this.FiltersView1.TabIndex = 1;
            this.FiltersView1.TabStop = false;
            this.FiltersView1.SelectionChanged += new System.EventHandler(this.FiltersView1_SelectionChanged);
            // 
            // cbMain
            // 
            this.cbMain.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbMain.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbMain.Image = null;
            this.cbMain.InfoText = null;
            this.cbMain.InfoTextVisible = true;
            this.cbMain.Location = new System.Drawing.Point(0, 0);
            this.cbMain.Name = "cbMain";
            this.cbMain.Size = new System.Drawing.Size(734, 24);
            this.cbMain.StartColor = System.Drawing.Color.White;
            this.cbMain.TabIndex = 2;
            this.cbMain.Text = "Executions";
            this.cbMain.TopBorderColor = System.Drawing.Color.White;
            // 
            // frmExecutions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 661);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlClient);
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "frmExecutions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Executions";
            this.SystemColorsChanged += new System.EventHandler(this.frmExecutions_SystemColorsChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExecutions_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmExecutions_FormClosed);
            this.Load += new System.EventHandler(this.frmExecutions_Load);
            this.Shown += new System.EventHandler(this.frmExecutions_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.pnlDiagramView.ResumeLayout(false);
            this.pnlDiagram.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptDetails)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptExecutions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        private System.Windows.Forms.Panel pnlClient;
        private System.Windows.Forms.Panel pnlDetails;
        internal AxXtremeDockingPane.AxDockingPane DkPane2;
        internal AxXtremeReportControl.AxReportControl rptDetails;
        private System.Windows.Forms.Panel pnlMain;
        internal AxXtremeReportControl.AxReportControl rptExecutions;
        internal ObteTo.Gdm.Extensibility.FiltersViewExt FiltersView1;
        private ObteTo.Gdm.Controls.CaptionBar cbClient;
        private MindFusion.Diagramming.WinForms.DiagramView diagramView1;
        private MindFusion.Diagramming.Diagram diagram1;
        private System.Windows.Forms.Panel pnlDiagramView;
        private System.Windows.Forms.Panel pnlDiagram;
        private ObteTo.Gdm.Controls.CaptionBar cbMain;
    }
}
