using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmDiffEditor
    {
        private IContainer components;

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal QuickFindReplace QuickFindReplace1;
        internal DiffEditor DiffEditor1;
        internal Panel pnlClient;

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmDiffEditor));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlClient = new Panel();
            this.DiffEditor1 = new DiffEditor();
            this.QuickFindReplace1 = new QuickFindReplace();
            ((ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new Point(9, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new Point(39, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new Size(24, 24);
            this.DkPane1.TabIndex = 1;
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.DiffEditor1);
            this.pnlClient.Location = new Point(69, 12);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new Size(420, 410);
            this.pnlClient.TabIndex = 4;
            // 
            // DiffEditor1
            // 
            this.DiffEditor1.ChangeColor = Color.FromArgb(255, 220, 206);
            this.DiffEditor1.Changed = false;
            this.DiffEditor1.Dock = DockStyle.Fill;
            this.DiffEditor1.InsertColor = Color.FromArgb(227, 251, 227);
            this.DiffEditor1.Location = new Point(0, 0);
            this.DiffEditor1.ModifyColor = Color.FromArgb(224, 241, 245);
            this.DiffEditor1.Name = "DiffEditor1";
            this.DiffEditor1.OverwriteMode = false;
            this.DiffEditor1.Size = new Size(420, 410);
            this.DiffEditor1.SourceChanged = false;
            this.DiffEditor1.SourceText = "";
            this.DiffEditor1.SourceTitle = "    Source";
            this.DiffEditor1.SplitType = SyntaxEditorSplitType.None;
            this.DiffEditor1.TabIndex = 0;
            this.DiffEditor1.TargetChanged = false;
            this.DiffEditor1.TargetText = "";
            this.DiffEditor1.TargetTitle = "    Target";
            this.DiffEditor1.OverwriteModeChanged += new System.EventHandler(this.ScriptEditor1_OverwriteModeChanged);
            this.DiffEditor1.SelectionChanged += new System.EventHandler(this.DiffEditor1_SelectionChanged);
            this.DiffEditor1.TextChanged += new System.EventHandler(this.DiffEditor1_TextChanged);
            this.DiffEditor1.SplitterResize += new System.EventHandler(this.DiffEditor1_SplitterResize);
            this.DiffEditor1.ActiveEditorChanged += new System.EventHandler(this.DiffEditor1_ActiveEditorChanged);
            // 
            // QuickFindReplace1
            // 
            this.QuickFindReplace1.Location = new Point(495, 12);
            this.QuickFindReplace1.Name = "QuickFindReplace1";
            this.QuickFindReplace1.Padding = new Padding(2);
            this.QuickFindReplace1.Size = new Size(277, 311);
            this.QuickFindReplace1.TabIndex = 2;
            this.QuickFindReplace1.StatusChanged += new OnStatusEventHandler(this.QuickFindReplace1_StatusChanged);
            // 
            // frmDiffEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.QuickFindReplace1);
            this.Controls.Add(this.DkPane1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDiffEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Differences";
            this.FormClosing += new FormClosingEventHandler(this.frmDiffEditor_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmDiffEditor_FormClosed);
            this.Load += new System.EventHandler(this.frmDiffEditor_Load);
            this.Shown += new System.EventHandler(this.frmDiffEditor_Shown);
            ((ISupportInitialize)(this.CmdBar1)).EndInit();
            ((ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
