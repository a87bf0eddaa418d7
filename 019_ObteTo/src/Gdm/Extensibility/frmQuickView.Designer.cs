using AxXtremeCommandBars;
using AxXtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmQuickView
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickView));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.TextEditor1 = new TextEditor();
            this.QuickFindReplace1 = new QuickFindReplace();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(4, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            // 
            // TextEditor1
            // 
            this.TextEditor1.Changed = false;
            this.TextEditor1.Location = new System.Drawing.Point(64, 12);
            this.TextEditor1.Name = "TextEditor1";
            this.TextEditor1.OverwriteMode = false;
            this.TextEditor1.Size = new System.Drawing.Size(420, 409);
            this.TextEditor1.TabIndex = 2;
            this.TextEditor1.OverwriteModeChanged += new System.EventHandler(this.TextEditor1_OverwriteModeChanged);
            this.TextEditor1.SelectionChanged += new System.EventHandler(this.TextEditor1_SelectionChanged);
            this.TextEditor1.TextChanged += new System.EventHandler(this.TextEditor1_CodeChanged);
            // 
            // QuickFindReplace1
            // 
            this.QuickFindReplace1.Location = new System.Drawing.Point(490, 12);
            this.QuickFindReplace1.Name = "QuickFindReplace1";
            this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
            this.QuickFindReplace1.Size = new System.Drawing.Size(274, 311);
            this.QuickFindReplace1.TabIndex = 3;
            this.QuickFindReplace1.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler(this.QuickFindReplace1_StatusChanged);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(34, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            // 
            // frmQuickView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.TextEditor1);
            this.Controls.Add(this.QuickFindReplace1);
            this.Controls.Add(this.DkPane1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuickView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQuickView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQuickView_FormClosed);
            this.Load += new System.EventHandler(this.frmQuickView_Load);
            this.Shown += new System.EventHandler(this.frmQuickView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal TextEditor TextEditor1;
        internal QuickFindReplace QuickFindReplace1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        private System.ComponentModel.IContainer components;
    }
}
