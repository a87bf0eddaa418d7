using System;

namespace ObteTo.Gdm.Types
{
	internal partial class frmNotificationEventsPkr : System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		
		//Required by the Windows Form Designer
		private global::System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotificationEventsPkr));
			this.rptEvents = new AxXtremeReportControl.AxReportControl();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlEvents = new System.Windows.Forms.Panel();
			this.Label3 = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.tsCmds = new System.Windows.Forms.ToolStrip();
			this.tbClearFilter = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbRefresh = new System.Windows.Forms.ToolStripButton();
			this.Label1 = new System.Windows.Forms.Label();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.pnlSelEvents = new System.Windows.Forms.Panel();
			this.rptSelEvents = new AxXtremeReportControl.AxReportControl();
			this.tsNavCmds = new System.Windows.Forms.ToolStrip();
			this.tbAdd = new System.Windows.Forms.ToolStripButton();
			this.tbRemove = new System.Windows.Forms.ToolStripButton();
			this.ToolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.Label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.rptEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlEvents.SuspendLayout();
			this.tsCmds.SuspendLayout();
			this.pnlBase.SuspendLayout();
			this.pnlSelEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptSelEvents)).BeginInit();
			this.tsNavCmds.SuspendLayout();
			this.SuspendLayout();
			//
			//rptEvents
			//
			this.rptEvents.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.rptEvents.Location = new System.Drawing.Point(3, 30);
			this.rptEvents.Name = "rptEvents";
			this.rptEvents.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptEvents.OcxState")));
			this.rptEvents.Size = new System.Drawing.Size(512, 199);
			this.rptEvents.TabIndex = 1;
			this.rptEvents.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptEvents_RowDblClick);
			this.rptEvents.SelectionChanged += new System.EventHandler(this.rptEvents_SelectionChanged);
			this.rptEvents.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptEvents_KeyDownEvent);
			this.rptEvents.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptEvents_KeyUpEvent);
			this.rptEvents.MouseMoveEvent += new AxXtremeReportControl._DReportControlEvents_MouseMoveEventHandler(this.rptEvents_MouseMoveEvent);
			this.rptEvents.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptEvents_MouseDownEvent);
			this.rptEvents.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptEvents_MouseUpEvent);
			this.rptEvents.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptEvents_DrawItem);
			//
			//btnCancel
			//
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 419);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//btnOK
			//
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(423, 419);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			//DkPane1
			//
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(3, 3);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 13;
			//
			//pnlEvents
			//
			this.pnlEvents.Controls.Add(this.rptEvents);
			this.pnlEvents.Controls.Add(this.Label3);
			this.pnlEvents.Controls.Add(this.txtFilter);
			this.pnlEvents.Controls.Add(this.tsCmds);
			this.pnlEvents.Controls.Add(this.Label1);
			this.pnlEvents.Location = new System.Drawing.Point(33, 3);
			this.pnlEvents.Name = "pnlEvents";
			this.pnlEvents.Size = new System.Drawing.Size(518, 232);
			this.pnlEvents.TabIndex = 14;
			//
			//Label3
			//
			this.Label3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(212, 6);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(32, 13);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "&Filter:";
			//
			//txtFilter
			//
			this.txtFilter.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.txtFilter.Location = new System.Drawing.Point(250, 3);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(210, 20);
			this.txtFilter.TabIndex = 3;
			this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
			//
			//tsCmds
			//
			this.tsCmds.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.tsCmds.BackColor = System.Drawing.Color.Transparent;
			this.tsCmds.Dock = System.Windows.Forms.DockStyle.None;
			this.tsCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tbClearFilter, this.ToolStripSeparator1, this.tbRefresh});
			this.tsCmds.Location = new System.Drawing.Point(463, 2);
			this.tsCmds.Name = "tsCmds";
			this.tsCmds.Size = new System.Drawing.Size(58, 25);
			this.tsCmds.TabIndex = 4;
			this.tsCmds.Text = "Standard";
			//
			//tbClearFilter
			//
			this.tbClearFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbClearFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbClearFilter.Image")));
			this.tbClearFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbClearFilter.Name = "tbClearFilter";
			this.tbClearFilter.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.tbClearFilter.Size = new System.Drawing.Size(23, 22);
			this.tbClearFilter.Text = "Clear Filter";
			this.tbClearFilter.Click += new System.EventHandler(this.tbRefresh_Click);
			//
			//ToolStripSeparator1
			//
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			//tbRefresh
			//
			this.tbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
			this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbRefresh.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
			this.tbRefresh.Name = "tbRefresh";
			this.tbRefresh.Size = new System.Drawing.Size(23, 22);
			this.tbRefresh.Text = "Refresh";
			this.tbRefresh.ToolTipText = "Refresh (F5)";
			this.tbRefresh.Click += new System.EventHandler(this.tbRefresh_Click);
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(0, 14);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(88, 13);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "&Available events:";
			//
			//pnlBase
			//
			this.pnlBase.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.pnlBase.Controls.Add(this.DkPane1);
			this.pnlBase.Controls.Add(this.pnlEvents);
			this.pnlBase.Controls.Add(this.pnlSelEvents);
			this.pnlBase.Location = new System.Drawing.Point(6, 6);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(583, 407);
			this.pnlBase.TabIndex = 16;
			//
			//pnlSelEvents
			//
			this.pnlSelEvents.Controls.Add(this.rptSelEvents);
			this.pnlSelEvents.Controls.Add(this.tsNavCmds);
			this.pnlSelEvents.Controls.Add(this.Label2);
			this.pnlSelEvents.Location = new System.Drawing.Point(33, 241);
			this.pnlSelEvents.Name = "pnlSelEvents";
			this.pnlSelEvents.Size = new System.Drawing.Size(518, 163);
			this.pnlSelEvents.TabIndex = 15;
			//
			//rptSelEvents
			//
			this.rptSelEvents.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.rptSelEvents.Location = new System.Drawing.Point(3, 25);
			this.rptSelEvents.Name = "rptSelEvents";
			this.rptSelEvents.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptSelEvents.OcxState")));
			this.rptSelEvents.Size = new System.Drawing.Size(512, 135);
			this.rptSelEvents.TabIndex = 2;
			this.rptSelEvents.SelectionChanged += new System.EventHandler(this.rptSelEvents_SelectionChanged);
			this.rptSelEvents.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptSelEvents_KeyDownEvent);
			this.rptSelEvents.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptSelEvents_KeyUpEvent);
			this.rptSelEvents.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptSelEvents_MouseUpEvent);
			this.rptSelEvents.OLEDragOver += new AxXtremeReportControl._DReportControlEvents_OLEDragOverEventHandler(this.rptSelEvents_OLEDragOver);
			this.rptSelEvents.OLEDragDrop += new AxXtremeReportControl._DReportControlEvents_OLEDragDropEventHandler(this.rptSelEvents_OLEDragDrop);
			//
			//tsNavCmds
			//
			this.tsNavCmds.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.tsNavCmds.BackColor = System.Drawing.Color.Transparent;
			this.tsNavCmds.Dock = System.Windows.Forms.DockStyle.None;
			this.tsNavCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsNavCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tbAdd, this.tbRemove, this.ToolStripLabel1});
			this.tsNavCmds.Location = new System.Drawing.Point(469, 0);
			this.tsNavCmds.Name = "tsNavCmds";
			this.tsNavCmds.Size = new System.Drawing.Size(59, 25);
			this.tsNavCmds.TabIndex = 1;
			this.tsNavCmds.Text = "Navigation";
			//
			//tbAdd
			//
			this.tbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbAdd.Enabled = false;
			this.tbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tbAdd.Image")));
			this.tbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbAdd.Name = "tbAdd";
			this.tbAdd.Size = new System.Drawing.Size(23, 22);
			this.tbAdd.Text = "Add Selected Events (Enter)";
			this.tbAdd.Click += new System.EventHandler(this.tbRefresh_Click);
			//
			//tbRemove
			//
			this.tbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbRemove.Enabled = false;
			this.tbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbRemove.Image")));
			this.tbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbRemove.Name = "tbRemove";
			this.tbRemove.Size = new System.Drawing.Size(23, 22);
			this.tbRemove.Text = "Remove Selected Events (Del)";
			this.tbRemove.Click += new System.EventHandler(this.tbRefresh_Click);
			//
			//ToolStripLabel1
			//
			this.ToolStripLabel1.Name = "ToolStripLabel1";
			this.ToolStripLabel1.Size = new System.Drawing.Size(10, 22);
			this.ToolStripLabel1.Text = " ";
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(0, 9);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(87, 13);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "&Selected events:";
			//
			//frmNotificationEventsPkr
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(596, 452);
			this.Controls.Add(this.pnlBase);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNotificationEventsPkr";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Notification Events";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNotificationEventsPkr_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNotificationEventsPkr_FormClosed);
			this.Load += new System.EventHandler(this.frmNotificationEventsPkr_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmNotificationEventsPkr_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.rptEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlEvents.ResumeLayout(false);
			this.pnlEvents.PerformLayout();
			this.tsCmds.ResumeLayout(false);
			this.tsCmds.PerformLayout();
			this.pnlBase.ResumeLayout(false);
			this.pnlSelEvents.ResumeLayout(false);
			this.pnlSelEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptSelEvents)).EndInit();
			this.tsNavCmds.ResumeLayout(false);
			this.tsNavCmds.PerformLayout();
			this.ResumeLayout(false);
		}
		internal System.Windows.Forms.Panel pnlBase;
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		internal System.Windows.Forms.Panel pnlEvents;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.ToolStrip tsCmds;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		internal System.Windows.Forms.ToolStripLabel ToolStripLabel1;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Panel pnlSelEvents;
		internal System.Windows.Forms.ToolStrip tsNavCmds;
		internal AxXtremeReportControl.AxReportControl rptEvents;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ToolStripButton tbRefresh;
		internal System.Windows.Forms.ToolStripButton tbClearFilter;
		internal System.Windows.Forms.TextBox txtFilter;
		internal System.Windows.Forms.ToolStripButton tbAdd;
		internal System.Windows.Forms.ToolStripButton tbRemove;
		internal AxXtremeReportControl.AxReportControl rptSelEvents;
	}
}
