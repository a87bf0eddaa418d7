namespace ObteTo.Gdm.Types
{
	// The designer part of the types manager window (frmTypes.cs declares the controls): the
	// command bars, the two docking-pane managers (pane 1 holds the type tree and the client panel,
	// the client panel's manager holds the type list and the calendar panel, see
	// DkPane1/DkPane2_AttachPaneEvent), the calendar view with its tool strip, whose items all go
	// to tbCopyIndexes_ButtonClick.
	internal partial class frmTypes
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
			this.rptClient = new AxXtremeReportControl.AxReportControl();
			this.tvTypes = new System.Windows.Forms.TreeView();
			this.pnlClient = new System.Windows.Forms.Panel();
			this.pnlCalendar = new System.Windows.Forms.Panel();
			this.pnlCalCmds = new System.Windows.Forms.Panel();
			this.CalendarView1 = new ObteTo.Gdm.Types.CalendarViewExt();
			this.tsCalCmds = new System.Windows.Forms.ToolStrip();
			this.tbCopyIndexes = new System.Windows.Forms.ToolStripSplitButton();
			this.tbCopyQuoting = new System.Windows.Forms.ToolStripMenuItem();
			this.tbCopyRollover = new System.Windows.Forms.ToolStripMenuItem();
			this.tbCopyHoliday = new System.Windows.Forms.ToolStripMenuItem();
			this.tbCopyRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbExportIndexes = new System.Windows.Forms.ToolStripSplitButton();
			this.tbExportQuoting = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportRollover = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportHoliday = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbReport = new System.Windows.Forms.ToolStripSplitButton();
			this.tbReportRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbPreview = new System.Windows.Forms.ToolStripButton();
			this.tpSep4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbPrint = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptClient)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.pnlCalendar.SuspendLayout();
			this.pnlCalCmds.SuspendLayout();
			this.tsCalCmds.SuspendLayout();
			this.SuspendLayout();
			//
			// CmdBar1
			//
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(0, 0);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 0;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
			//
			// DkPane1
			//
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(24, 0);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 1;
			this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
			//
			// tvTypes
			//
			this.tvTypes.HideSelection = false;
			this.tvTypes.Location = new System.Drawing.Point(0, 24);
			this.tvTypes.Name = "tvTypes";
			this.tvTypes.Size = new System.Drawing.Size(200, 400);
			this.tvTypes.TabIndex = 2;
			this.tvTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTypes_AfterSelect);
			//
			// pnlClient
			//
			this.pnlClient.Controls.Add(this.DkPane2);
			this.pnlClient.Controls.Add(this.rptClient);
			this.pnlClient.Controls.Add(this.pnlCalendar);
			this.pnlClient.Location = new System.Drawing.Point(200, 24);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(550, 400);
			this.pnlClient.TabIndex = 3;
			//
			// DkPane2
			//
			this.DkPane2.Enabled = true;
			this.DkPane2.Location = new System.Drawing.Point(0, 0);
			this.DkPane2.Name = "DkPane2";
			this.DkPane2.Size = new System.Drawing.Size(24, 24);
			this.DkPane2.TabIndex = 0;
			this.DkPane2.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
			//
			// rptClient
			//
			this.rptClient.Location = new System.Drawing.Point(0, 0);
			this.rptClient.Name = "rptClient";
			this.rptClient.Size = new System.Drawing.Size(550, 200);
			this.rptClient.TabIndex = 1;
			this.rptClient.SelectionChanged += new System.EventHandler(this.rptClient_SelectionChanged);
			this.rptClient.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptClient_RowDblClick);
			this.rptClient.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptClient_KeyDownEvent);
			this.rptClient.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptClient_KeyUpEvent);
			this.rptClient.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptClient_MouseUpEvent);
			this.rptClient.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptClient_DrawItem);
			//
			// pnlCalendar
			//
			this.pnlCalendar.Controls.Add(this.CalendarView1);
			this.pnlCalendar.Controls.Add(this.pnlCalCmds);
			this.pnlCalendar.Location = new System.Drawing.Point(0, 200);
			this.pnlCalendar.Name = "pnlCalendar";
			this.pnlCalendar.Size = new System.Drawing.Size(550, 200);
			this.pnlCalendar.TabIndex = 2;
			//
			// CalendarView1
			//
			this.CalendarView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CalendarView1.Name = "CalendarView1";
			this.CalendarView1.TabIndex = 1;
			//
			// pnlCalCmds
			//
			this.pnlCalCmds.Controls.Add(this.tsCalCmds);
			this.pnlCalCmds.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCalCmds.Name = "pnlCalCmds";
			this.pnlCalCmds.Size = new System.Drawing.Size(550, 25);
			this.pnlCalCmds.TabIndex = 0;
			//
			// tsCalCmds
			//
			this.tsCalCmds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsCalCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsCalCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tbCopyIndexes,
			this.tbSep1,
			this.tbExportIndexes,
			this.tbSep2,
			this.tbReport,
			this.tbSep3,
			this.tbPreview,
			this.tpSep4,
			this.tbPrint});
			this.tsCalCmds.Name = "tsCalCmds";
			this.tsCalCmds.TabIndex = 0;
			//
			// tbCopyIndexes
			//
			this.tbCopyIndexes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tbCopyQuoting,
			this.tbCopyRollover,
			this.tbCopyHoliday,
			this.tbCopyRolloverExpiries});
			this.tbCopyIndexes.Name = "tbCopyIndexes";
			this.tbCopyIndexes.Text = "Copy";
			this.tbCopyIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbCopyQuoting.Name = "tbCopyQuoting";
			this.tbCopyQuoting.Text = "Copy Quoting Days";
			this.tbCopyQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbCopyRollover.Name = "tbCopyRollover";
			this.tbCopyRollover.Text = "Copy Rollover Days";
			this.tbCopyRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbCopyHoliday.Name = "tbCopyHoliday";
			this.tbCopyHoliday.Text = "Copy Holidays";
			this.tbCopyHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbCopyRolloverExpiries.Name = "tbCopyRolloverExpiries";
			this.tbCopyRolloverExpiries.Text = "Copy Rollover Expiries";
			this.tbCopyRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbExportIndexes
			//
			this.tbExportIndexes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tbExportQuoting,
			this.tbExportRollover,
			this.tbExportHoliday,
			this.tbExportRolloverExpiries});
			this.tbExportIndexes.Name = "tbExportIndexes";
			this.tbExportIndexes.Text = "Export";
			this.tbExportIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbExportQuoting.Name = "tbExportQuoting";
			this.tbExportQuoting.Text = "Export Quoting Days";
			this.tbExportQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbExportRollover.Name = "tbExportRollover";
			this.tbExportRollover.Text = "Export Rollover Days";
			this.tbExportRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbExportHoliday.Name = "tbExportHoliday";
			this.tbExportHoliday.Text = "Export Holidays";
			this.tbExportHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbExportRolloverExpiries.Name = "tbExportRolloverExpiries";
			this.tbExportRolloverExpiries.Text = "Export Rollover Expiries";
			this.tbExportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbReport
			//
			this.tbReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tbReportRolloverExpiries});
			this.tbReport.Name = "tbReport";
			this.tbReport.Text = "Report";
			this.tbReport.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbReportRolloverExpiries.Name = "tbReportRolloverExpiries";
			this.tbReportRolloverExpiries.Text = "Rollover Expiries Report";
			this.tbReportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbPreview, tbPrint
			//
			this.tbPreview.Name = "tbPreview";
			this.tbPreview.Text = "Print Preview";
			this.tbPreview.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Text = "Print";
			this.tbPrint.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			this.tbSep1.Name = "tbSep1";
			this.tbSep2.Name = "tbSep2";
			this.tbSep3.Name = "tbSep3";
			this.tpSep4.Name = "tpSep4";
			//
			// frmTypes
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(750, 424);
			this.Controls.Add(this.pnlClient);
			this.Controls.Add(this.tvTypes);
			this.Controls.Add(this.DkPane1);
			this.Controls.Add(this.CmdBar1);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "frmTypes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Types Manager";
			this.Load += new System.EventHandler(this.frmTypes_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTypes_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTypes_FormClosed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmTypes_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptClient)).EndInit();
			this.tsCalCmds.ResumeLayout(false);
			this.tsCalCmds.PerformLayout();
			this.pnlCalCmds.ResumeLayout(false);
			this.pnlCalCmds.PerformLayout();
			this.pnlCalendar.ResumeLayout(false);
			this.pnlCalendar.PerformLayout();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
