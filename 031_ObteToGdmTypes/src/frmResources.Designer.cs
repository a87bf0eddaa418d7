using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using XtremeCommandBars;
using AxXtremeCommandBars;
using XtremeReportControl;
using AxXtremeReportControl;
using XtremeDockingPane;
using AxXtremeDockingPane;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Types
{
    partial class frmResources
    {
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

        private System.ComponentModel.IContainer components;
        internal AxCommandBars CmdBar1;
        internal TreeView tvResources;
        internal AxDockingPane DkPane1;

        internal Panel pnlClient;
        internal AxDockingPane DkPane2;
        internal Panel pnlData;
        internal AxDockingPane DkPane3;

        internal DataGridView dgData;
        internal ListView lvProps;
        internal ColumnHeader lvcProp;
        internal ColumnHeader lvcValue;

        internal AxReportControl rptSources;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResources));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("General", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Range", System.Windows.Forms.HorizontalAlignment.Left);
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.tvResources = new System.Windows.Forms.TreeView();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.rptSources = new AxXtremeReportControl.AxReportControl();
            this.pnlData = new System.Windows.Forms.Panel();
            this.lvProps = new System.Windows.Forms.ListView();
            this.lvcProp = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lvcValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.dgData = new System.Windows.Forms.DataGridView();
            this.DkPane3 = new AxXtremeDockingPane.AxDockingPane();
            this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptSources)).BeginInit();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(3, 3);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(33, 3);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // tvResources
            // 
            this.tvResources.HideSelection = false;
            this.tvResources.Indent = 16;
            this.tvResources.Location = new System.Drawing.Point(3, 33);
            this.tvResources.Name = "tvResources";
            this.tvResources.ShowLines = false;
            this.tvResources.ShowRootLines = false;
            this.tvResources.Size = new System.Drawing.Size(218, 441);
            this.tvResources.TabIndex = 2;
            this.tvResources.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvResources_AfterSelect);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.rptSources);
            this.pnlClient.Controls.Add(this.pnlData);
            this.pnlClient.Controls.Add(this.DkPane2);
            this.pnlClient.Location = new System.Drawing.Point(227, 33);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(503, 441);
            this.pnlClient.TabIndex = 3;
            // 
            // rptSources
            // 
            this.rptSources.Location = new System.Drawing.Point(33, 4);
            this.rptSources.Name = "rptSources";
            this.rptSources.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptSources.OcxState")));
            this.rptSources.Size = new System.Drawing.Size(467, 191);
            this.rptSources.TabIndex = 1;
            this.rptSources.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptSources_RowDblClick);
            this.rptSources.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptSources_KeyDownEvent);
            this.rptSources.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptSources_KeyUpEvent);
            this.rptSources.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptSources_MouseUpEvent);
            this.rptSources.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptSources_DrawItem);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.lvProps);
            this.pnlData.Controls.Add(this.dgData);
            this.pnlData.Controls.Add(this.DkPane3);
            this.pnlData.Location = new System.Drawing.Point(33, 201);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(467, 237);
            this.pnlData.TabIndex = 2;
            // 
            // lvProps
            // 
            this.lvProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvcProp,
            this.lvcValue});
            listViewGroup1.Header = "General";
            listViewGroup1.Name = "lvgGeneral";
            listViewGroup2.Header = "Range";
            listViewGroup2.Name = "lvgRange";
            this.lvProps.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvProps.HideSelection = false;
            this.lvProps.Location = new System.Drawing.Point(33, 126);
            this.lvProps.Name = "lvProps";
            this.lvProps.Size = new System.Drawing.Size(431, 108);
            this.lvProps.TabIndex = 2;
            this.lvProps.UseCompatibleStateImageBehavior = false;
            this.lvProps.View = System.Windows.Forms.View.Details;
            // 
            // lvcProp
            // 
            this.lvcProp.Text = "Property";
            this.lvcProp.Width = 150;
            // 
            // lvcValue
            // 
            this.lvcValue.Text = "Value";
            this.lvcValue.Width = 300;
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgData.Location = new System.Drawing.Point(33, 3);
            this.dgData.Name = "dgData";
            this.dgData.ReadOnly = true;
            this.dgData.RowHeadersWidth = 30;
            this.dgData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgData.Size = new System.Drawing.Size(431, 117);
            this.dgData.TabIndex = 1;
            // 
            // DkPane3
            // 
            this.DkPane3.Enabled = true;
            this.DkPane3.Location = new System.Drawing.Point(3, 3);
            this.DkPane3.Name = "DkPane3";
            this.DkPane3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane3.OcxState")));
            this.DkPane3.Size = new System.Drawing.Size(24, 24);
            this.DkPane3.TabIndex = 0;
            this.DkPane3.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane3_AttachPaneEvent);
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
            // frmResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.tvResources);
            this.Controls.Add(this.DkPane1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmResources";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resource Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmResources_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmResources_FormClosed);
            this.Load += new System.EventHandler(this.frmResources_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptSources)).EndInit();
            this.pnlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
