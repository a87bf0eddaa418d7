namespace ObteTo.Gdm.Extensibility
{
	partial class frmXmlEditor
	{
		private System.ComponentModel.IContainer components;

		internal AxXtremeCommandBars.AxCommandBars CmdBar1;
		internal QuickFindReplace QuickFindReplace1;
		internal ObteTo.Gdm.Controls.ErrorListView ErrorListView1;
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		internal XmlEditor XmlEditor1;

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXmlEditor));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.QuickFindReplace1 = new QuickFindReplace();
			this.ErrorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.XmlEditor1 = new XmlEditor();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.SuspendLayout();
			// 
			// CmdBar1
			// 
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(12, 12);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 0;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
			this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
			// 
			// QuickFindReplace1
			// 
			this.QuickFindReplace1.Location = new System.Drawing.Point(498, 12);
			this.QuickFindReplace1.Name = "QuickFindReplace1";
			this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
			this.QuickFindReplace1.Size = new System.Drawing.Size(274, 311);
			this.QuickFindReplace1.TabIndex = 3;
			this.QuickFindReplace1.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler(this.QuickFindReplace1_StatusChanged);
			// 
			// ErrorListView1
			// 
			this.ErrorListView1.Location = new System.Drawing.Point(72, 451);
			this.ErrorListView1.Name = "ErrorListView1";
			this.ErrorListView1.ShowClearAll = true;
			this.ErrorListView1.ShowCopy = true;
			this.ErrorListView1.ShowLineInfo = true;
			this.ErrorListView1.EnableFilters = true;
			this.ErrorListView1.Size = new System.Drawing.Size(700, 99);
			this.ErrorListView1.TabIndex = 4;
			this.ErrorListView1.ItemDoubleClick += new ObteTo.Gdm.Controls.ErrorListEventHandler(this.ErrorListView1_ItemDoubleClick);
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(42, 12);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 1;
			// 
			// XmlEditor1
			// 
			this.XmlEditor1.Changed = false;
			this.XmlEditor1.Location = new System.Drawing.Point(72, 12);
			this.XmlEditor1.Name = "XmlEditor1";
			this.XmlEditor1.OverwriteMode = false;
			this.XmlEditor1.Schema = ObteTo.Gdm.SchemaResolverKind.Xml;
			this.XmlEditor1.Size = new System.Drawing.Size(420, 433);
			this.XmlEditor1.TabIndex = 2;
			this.XmlEditor1.OverwriteModeChanged += new System.EventHandler(this.XmlEditor1_OverwriteModeChanged);
			this.XmlEditor1.SelectionChanged += new System.EventHandler(this.XmlEditor1_SelectionChanged);
			this.XmlEditor1.TextChanged += new System.EventHandler(this.XmlEditor1_CodeChanged);
			this.XmlEditor1.TextUpdate += new System.EventHandler(this.XmlEditor1_TextUpdate);
			// 
			// frmXmlEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.XmlEditor1);
			this.Controls.Add(this.QuickFindReplace1);
			this.Controls.Add(this.ErrorListView1);
			this.Controls.Add(this.DkPane1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmXmlEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Xml Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmXmlEditor_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmXmlEditor_FormClosed);
			this.Load += new System.EventHandler(this.frmXmlEditor_Load);
			this.Shown += new System.EventHandler(this.frmXmlEditor_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
