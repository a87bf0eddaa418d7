using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Dialogs
{
    partial class frmTaskList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try {
                if (disposing)
                {
                    components?.Dispose();
                }
            }
            finally { base.Dispose(disposing); }
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskList));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.Rpt1 = new AxXtremeReportControl.AxReportControl();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rpt1)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(0, 0);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // Rpt1
            // 
            this.Rpt1.Location = new System.Drawing.Point(0, 30);
            this.Rpt1.Name = "Rpt1";
            this.Rpt1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Rpt1.OcxState")));
            this.Rpt1.Size = new System.Drawing.Size(413, 226);
            this.Rpt1.TabIndex = 1;
            this.Rpt1.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.Rpt1_RowDblClick);
            this.Rpt1.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.Rpt1_KeyDownEvent);
            this.Rpt1.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.Rpt1_KeyUpEvent);
            this.Rpt1.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.Rpt1_MouseDownEvent);
            this.Rpt1.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.Rpt1_MouseUpEvent);
            this.Rpt1.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.Rpt1_DrawItem);
            // 
            // frmTaskList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 411);
            this.Controls.Add(this.Rpt1);
            this.Controls.Add(this.CmdBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scheduled Tasks";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTaskList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTaskList_FormClosed);
            this.Load += new System.EventHandler(this.frmTaskList_Load);
            this.Shown += new System.EventHandler(this.frmTaskList_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rpt1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeReportControl.AxReportControl Rpt1;
    }
}
