using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
    {
    internal partial class frmCalendarView
        {
        private IContainer components;
        internal ToolStripSplitButton tbCopyIndexes;
        internal ToolStripMenuItem tbCopyQuoting;
        internal ToolStripMenuItem tbCopyRollover;
        internal ToolStripSplitButton tbExportIndexes;
        internal ToolStripMenuItem tbExportQuoting;
        internal ToolStripMenuItem tbExportRollover;
        internal ToolStripMenuItem tbCopyHoliday;
        internal ToolStripMenuItem tbExportHoliday;
        internal ToolStripButton tbPreview;
        internal ToolStripButton tbPrint;
        internal ComboBox cmbQuoting;
        internal ComboBox cmbRollover;
        internal Types.CalendarViewExt CalendarView1;
        internal ToolStripSeparator tbSep3;
        internal ToolStripMenuItem tbCopyRolloverExpiries;
        internal ToolStripSeparator tbSep4;
        internal ToolStripMenuItem tbExportRolloverExpiries;
        internal ToolStripSplitButton tbReport;
        internal ToolStripMenuItem tbReportRolloverExpiries;
        internal ToolStrip tsCalCmds;
        internal ToolStripSeparator tbSep1;
        internal ToolStripSeparator tbSep2;
        internal Label Label1;
        internal Panel pnlCalCmds;
        internal Label Label2;
        internal Panel pnlBase;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
            {
            try
                {
                if (disposing && (this.components != null))
                    {
                    this.components.Dispose();
                    }
                }
            finally
                {
                base.Dispose(disposing);
                }
            }
        
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
            {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCalendarView));
            this.tsCalCmds = new ToolStrip();
            this.tbCopyIndexes = new ToolStripSplitButton();
            this.tbCopyQuoting = new ToolStripMenuItem();
            this.tbCopyHoliday = new ToolStripMenuItem();
            this.tbCopyRollover = new ToolStripMenuItem();
            this.tbSep3 = new ToolStripSeparator();
            this.tbCopyRolloverExpiries = new ToolStripMenuItem();
            this.tbExportIndexes = new ToolStripSplitButton();
            this.tbExportQuoting = new ToolStripMenuItem();
            this.tbExportHoliday = new ToolStripMenuItem();
            this.tbExportRollover = new ToolStripMenuItem();
            this.tbSep4 = new ToolStripSeparator();
            this.tbExportRolloverExpiries = new ToolStripMenuItem();
            this.tbSep1 = new ToolStripSeparator();
            this.tbReport = new ToolStripSplitButton();
            this.tbReportRolloverExpiries = new ToolStripMenuItem();
            this.tbSep2 = new ToolStripSeparator();
            this.tbPreview = new ToolStripButton();
            this.tbPrint = new ToolStripButton();
            this.cmbQuoting = new ComboBox();
            this.cmbRollover = new ComboBox();
            this.Label1 = new Label();
            this.pnlCalCmds = new Panel();
            this.Label2 = new Label();
            this.CalendarView1 = new Types.CalendarViewExt();
            this.pnlBase = new Panel();
            this.tsCalCmds.SuspendLayout();
            this.pnlCalCmds.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCalCmds
            // 
            this.tsCalCmds.BackColor = Color.Transparent;
            this.tsCalCmds.Dock = DockStyle.None;
            this.tsCalCmds.GripMargin = new Padding(0);
            this.tsCalCmds.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCalCmds.Items.AddRange(new ToolStripItem[] { 
                this.tbCopyIndexes, 
                this.tbExportIndexes, 
                this.tbSep1, 
                this.tbReport, 
                this.tbSep2, 
                this.tbPreview, 
                this.tbPrint 
                });
            this.tsCalCmds.Location = new Point(2, 2);
            this.tsCalCmds.Name = "tsCalCmds";
            this.tsCalCmds.Padding = new Padding(1, 0, 0, 0);
            this.tsCalCmds.Size = new System.Drawing.Size(157, 25);
            this.tsCalCmds.TabIndex = 1;
            // 
            // tbCopyIndexes
            // 
            this.tbCopyIndexes.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbCopyIndexes.DropDownItems.AddRange(new ToolStripItem[] { 
                this.tbCopyQuoting, 
                this.tbCopyHoliday, 
                this.tbCopyRollover, 
                this.tbSep3, 
                this.tbCopyRolloverExpiries 
                });
            this.tbCopyIndexes.Image = (Image)resources.GetObject("tbCopyIndexes.Image");
            this.tbCopyIndexes.ImageTransparentColor = Color.Magenta;
            this.tbCopyIndexes.Name = "tbCopyIndexes";
            this.tbCopyIndexes.Size = new System.Drawing.Size(32, 22);
            this.tbCopyIndexes.Text = "Copy Indexes";
            this.tbCopyIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbCopyQuoting
            // 
            this.tbCopyQuoting.Name = "tbCopyQuoting";
            this.tbCopyQuoting.Size = new System.Drawing.Size(232, 22);
            this.tbCopyQuoting.Text = "Copy Quoting Indexes";
            this.tbCopyQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbCopyHoliday
            // 
            this.tbCopyHoliday.Name = "tbCopyHoliday";
            this.tbCopyHoliday.Size = new System.Drawing.Size(232, 22);
            this.tbCopyHoliday.Text = "Copy Holiday Indexes";
            this.tbCopyHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbCopyRollover
            // 
            this.tbCopyRollover.Name = "tbCopyRollover";
            this.tbCopyRollover.Size = new System.Drawing.Size(232, 22);
            this.tbCopyRollover.Text = "Copy Rollover Indexes";
            this.tbCopyRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbSep3
            // 
            this.tbSep3.Name = "tbSep3";
            this.tbSep3.Size = new System.Drawing.Size(229, 6);
            // 
            // tbCopyRolloverExpiries
            // 
            this.tbCopyRolloverExpiries.Name = "tbCopyRolloverExpiries";
            this.tbCopyRolloverExpiries.Size = new System.Drawing.Size(232, 22);
            this.tbCopyRolloverExpiries.Text = "Copy Contract Month Expiries";
            this.tbCopyRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbExportIndexes
            // 
            this.tbExportIndexes.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbExportIndexes.DropDownItems.AddRange(new ToolStripItem[] {
                this.tbExportQuoting,
                this.tbExportHoliday,
                this.tbExportRollover,
                this.tbSep4,
                this.tbExportRolloverExpiries
                });
            this.tbExportIndexes.Image = (Image)resources.GetObject("tbExportIndexes.Image");
            this.tbExportIndexes.ImageTransparentColor = Color.Magenta;
            this.tbExportIndexes.Name = "tbExportIndexes";
            this.tbExportIndexes.Size = new System.Drawing.Size(32, 22);
            this.tbExportIndexes.Text = "Export Indexes";
            this.tbExportIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbExportQuoting
            // 
            this.tbExportQuoting.Name = "tbExportQuoting";
            this.tbExportQuoting.Size = new System.Drawing.Size(237, 22);
            this.tbExportQuoting.Text = "Export Quoting Indexes";
            this.tbExportQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbExportHoliday
            // 
            this.tbExportHoliday.Name = "tbExportHoliday";
            this.tbExportHoliday.Size = new System.Drawing.Size(237, 22);
            this.tbExportHoliday.Text = "Export Holiday Indexes";
            this.tbExportHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbExportRollover
            // 
            this.tbExportRollover.Name = "tbExportRollover";
            this.tbExportRollover.Size = new System.Drawing.Size(237, 22);
            this.tbExportRollover.Text = "Export Rollover Indexes";
            this.tbExportRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbSep4
            // 
            this.tbSep4.Name = "tbSep4";
            this.tbSep4.Size = new System.Drawing.Size(234, 6);
            // 
            // tbExportRolloverExpiries
            // 
            this.tbExportRolloverExpiries.Name = "tbExportRolloverExpiries";
            this.tbExportRolloverExpiries.Size = new System.Drawing.Size(237, 22);
            this.tbExportRolloverExpiries.Text = "Export Contract Month Expiries";
            this.tbExportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbSep1
            // 
            this.tbSep1.Name = "tbSep1";
            this.tbSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbReport
            // 
            this.tbReport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbReport.DropDownItems.AddRange(new ToolStripItem[] {
                this.tbReportRolloverExpiries
                });
            this.tbReport.Enabled = false;
            this.tbReport.Image = (Image)resources.GetObject("tbReport.Image");
            this.tbReport.ImageTransparentColor = Color.Magenta;
            this.tbReport.Name = "tbReport";
            this.tbReport.Size = new System.Drawing.Size(32, 22);
            this.tbReport.Text = "Show Report";
            this.tbReport.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbReportRolloverExpiries
            // 
            this.tbReportRolloverExpiries.Name = "tbReportRolloverExpiries";
            this.tbReportRolloverExpiries.Size = new System.Drawing.Size(201, 22);
            this.tbReportRolloverExpiries.Text = "Contract Month Expiries";
            this.tbReportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbSep2
            // 
            this.tbSep2.Name = "tbSep2";
            this.tbSep2.Size = new System.Drawing.Size(6, 25);

            // 
            // tbPreview
            // 
            this.tbPreview.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbPreview.Image = (Image)resources.GetObject("tbPreview.Image");
            this.tbPreview.ImageTransparentColor = Color.Magenta;
            this.tbPreview.Name = "tbPreview";
            this.tbPreview.Size = new System.Drawing.Size(23, 22);
            this.tbPreview.Text = "Print Preview";
            this.tbPreview.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // tbPrint
            // 
            this.tbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = (Image)resources.GetObject("tbPrint.Image");
            this.tbPrint.ImageTransparentColor = Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(23, 22);
            this.tbPrint.Text = "Print";
            this.tbPrint.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
            // 
            // cmbQuoting
            // 
            this.cmbQuoting.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbQuoting.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbQuoting.FormattingEnabled = true;
            this.cmbQuoting.Location = new System.Drawing.Point(5, 43);
            this.cmbQuoting.Name = "cmbQuoting";
            this.cmbQuoting.Size = new System.Drawing.Size(216, 21);
            this.cmbQuoting.TabIndex = 3;
            this.cmbQuoting.SelectedIndexChanged += new System.EventHandler(this.cmbQuoting_SelectedIndexChanged);
            // 
            // cmbRollover
            // 
            this.cmbRollover.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbRollover.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRollover.FormattingEnabled = true;
            this.cmbRollover.Location = new System.Drawing.Point(5, 84);
            this.cmbRollover.Name = "cmbRollover";
            this.cmbRollover.Size = new System.Drawing.Size(216, 21);
            this.cmbRollover.TabIndex = 5;
            this.cmbRollover.SelectedIndexChanged += new System.EventHandler(this.cmbQuoting_SelectedIndexChanged);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(2, 27);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(47, 13);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Quoting:";
            // 
            // pnlCalCmds
            // 
            this.pnlCalCmds.Controls.Add(this.tsCalCmds);
            this.pnlCalCmds.Location = new Point(0, 0);
            this.pnlCalCmds.Name = "pnlCalCmds";
            this.pnlCalCmds.Size = new System.Drawing.Size(158, 26);
            this.pnlCalCmds.TabIndex = 0;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(2, 68);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(49, 13);
            this.Label2.TabIndex = 4;
            this.Label2.Text = "Rollover:";
            // 
            // CalendarView1
            // 
            this.CalendarView1.AllowDrop = true;
            this.CalendarView1.AllowNavigation = true;
            this.CalendarView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CalendarView1.BackColor = SystemColors.Control;
            this.CalendarView1.Location = new System.Drawing.Point(5, 114);
            this.CalendarView1.Name = "CalendarView1";
            this.CalendarView1.Size = new System.Drawing.Size(216, 212);
            this.CalendarView1.TabIndex = 6;
            this.CalendarView1.OnAction += new Base.ExecutionEventHandler(this.CalendarViewExt1_OnAction);
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.CalendarView1);
            this.pnlBase.Controls.Add(this.pnlCalCmds);
            this.pnlBase.Controls.Add(this.Label2);
            this.pnlBase.Controls.Add(this.Label1);
            this.pnlBase.Controls.Add(this.cmbRollover);
            this.pnlBase.Controls.Add(this.cmbQuoting);
            this.pnlBase.Dock = DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(1, 1);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(226, 331);
            this.pnlBase.TabIndex = 7;
            // 
            // frmCalendarView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(228, 333);
            this.Controls.Add(this.pnlBase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmCalendarView";
            this.Padding = new Padding(1);
            this.Text = "Calendars";
            this.DragDrop += new DragEventHandler(this.frmCalendarView_DragDrop);
            this.DragOver += new DragEventHandler(this.frmCalendarView_DragOver);
            this.Paint += new PaintEventHandler(this.frmCalendarView_Paint);
            this.SystemColorsChanged += new System.EventHandler(this.frmCalendarView_SystemColorsChanged);
            this.tsCalCmds.ResumeLayout(false);
            this.tsCalCmds.PerformLayout();
            this.pnlCalCmds.ResumeLayout(false);
            this.pnlCalCmds.PerformLayout();
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.ResumeLayout(false);
            }
        }
}
