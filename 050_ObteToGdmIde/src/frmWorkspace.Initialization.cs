/*
 * Builds the workspace form's controls and connects its event plumbing. The constructor runs the
 * designer-style layout, then further control setup, then creates the view-mode state, and finally
 * stores the tab info. The docking-pane attach handlers give the docking control the window handle
 * of the panel or tree it should host, chosen by pane id. InitRelaying subscribes to the menu,
 * task panel and folder events of _ComImpl and re-sends each one through SendIdeMessage as an
 * IdeMsgEventArgs. It routes workspace exceptions and skipped URIs to their own handlers and
 * starts a 300 ms timer. Activation state is tracked in _IsActive.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using XtremeCommandBars;
using XtremeReportControl;
using XtremeDockingPane;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace :
        IdeFormExt,
        IBrowserCtlExt,
        IWorkspaceCtlExt,
        IPersistenceStore,
        IPersistence,
        IDataChartCtlExt
    {
        /// <summary>
        /// For the folder and task-manager ids, the pane gets the handle of the existing TreeView1
        /// or TskMngr1, so the docking control hosts that control. Any other id receives
        /// e.item.Handle, which writes the pane's own handle back unchanged.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            XtremeDockingPane.Pane tPane = e.item;
            int tHandle;

            switch (e.item.Id)
            {
                case CmdIds.FoldersPane:
                    tHandle = TreeView1.Handle.ToInt32();
                    break;
                case CmdIds.TaskManager:
                    tHandle = TskMngr1.Handle.ToInt32();
                    break;
                default:
                    tHandle = e.item.Handle;
                    break;
            }

            tPane.Handle = tHandle;
        }

        /// <summary>
        /// Same scheme for DkPane3: the Browser pane hosts pnlRptBase, which holds rptModels, and
        /// the ViewFilters pane hosts pnlFltBase, which holds FiltersView1.
        /// </summary>
        private void DkPane3_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            XtremeDockingPane.Pane tPane = e.item;
            int tHandle;

            switch (e.item.Id)
            {
                case PaneId.Browser:
                    tHandle = pnlRptBase.Handle.ToInt32();
                    break;
                case PaneId.ViewFilters:
                    tHandle = pnlFltBase.Handle.ToInt32();
                    break;
                default:
                    tHandle = e.item.Handle;
                    break;
            }

            tPane.Handle = tHandle;
        }

        /// <summary>
        /// Keeps pnlClient filling the command bar's client area. Left and Top are subtracted from
        /// Width and Height as though those were the right and bottom edges: Left 0, Top 28, Width
        /// 1053, Height 770 gives bounds 0, 28, 1053, 742.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            Rectangle r = CmdBar1.GetClientRect();
            pnlClient.SetBounds(r.Left, r.Top, r.Width - r.Left, r.Height - r.Top);
        }

        /// <summary>
        /// Current view mode; a new workspace starts in Browser.
        /// </summary>
        private ObteTo.Gdm.Extensibility.IdeViewMode _ViewMode =
            ObteTo.Gdm.Extensibility.IdeViewMode.Browser;
        /// <summary>
        /// Flag set of the views that may be shown; it starts as Browser plus Filters.
        /// </summary>
        private ObteTo.Gdm.Extensibility.IdeViewMode _AllowedViews =
            (ObteTo.Gdm.Extensibility.IdeViewMode.Browser | ObteTo.Gdm.Extensibility.IdeViewMode.Filters);

        /// <summary>
        /// Starts true and is then flipped by the Activated and Deactivate handlers.
        /// </summary>
        private bool _IsActive = true;

        public frmWorkspace(WorkspaceTabInfo tabInfo)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the designer-created controls already exist when
            // it is called.
            InitializeControls();

            _ViewInfo = new ViewModeInfo();
            _ViewInfo.Initialize();

            _TabInfo = tabInfo;
        }

        /// <summary>
        /// Creates every control, sets its position and size, and loads the ActiveX OcxState blobs
        /// from resources. It wires the control and form events between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout. pnlBase, TreeView1 and pnlBrowser start hidden; they are reached
        /// later through their handles when panes attach.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmWorkspace));

            this.pnlBase = new System.Windows.Forms.Panel();
            this.TskMngr1 = new AxXtremeTaskPanel.AxTaskPanel();
            this.TreeView1 = new System.Windows.Forms.TreeView();
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.pnlRptBase = new System.Windows.Forms.Panel();
            this.rptModels = new AxXtremeReportControl.AxReportControl();
            this.pnlFltBase = new System.Windows.Forms.Panel();
            this.FiltersView1 = new ObteTo.Gdm.Extensibility.FiltersViewExt();
            this.pnlModels = new System.Windows.Forms.Panel();
            this.DkPane3 = new AxXtremeDockingPane.AxDockingPane();
            this.cbModels = new ObteTo.Gdm.Controls.CaptionBar();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TskMngr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
            this.pnlBrowser.SuspendLayout();
            this.pnlRptBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptModels)).BeginInit();
            this.pnlFltBase.SuspendLayout();
            this.pnlModels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.TskMngr1);
            this.pnlBase.Controls.Add(this.TreeView1);
            this.pnlBase.Location = new System.Drawing.Point(12, 42);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(208, 673);
            this.pnlBase.TabIndex = 2;
            this.pnlBase.Visible = false;
            // 
            // TskMngr1
            // 
            this.TskMngr1.Location = new System.Drawing.Point(3, 376);
            this.TskMngr1.Name = "TskMngr1";
            this.TskMngr1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("TskMngr1.OcxState")));
            this.TskMngr1.Size = new System.Drawing.Size(200, 294);
            this.TskMngr1.TabIndex = 1;
            // 
            // TreeView1
            // 
            this.TreeView1.AllowDrop = true;
            this.TreeView1.HideSelection = false;
            this.TreeView1.Indent = 16;
            this.TreeView1.Location = new System.Drawing.Point(3, 3);
            this.TreeView1.Name = "TreeView1";
            this.TreeView1.ShowLines = false;
            this.TreeView1.ShowNodeToolTips = true;
            this.TreeView1.Size = new System.Drawing.Size(200, 367);
            this.TreeView1.TabIndex = 0;
            this.TreeView1.Visible = false;
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.ResizeEvent += CmdBar1_ResizeEvent;
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(42, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += DkPane1_AttachPaneEvent;
            this.DkPane1.Action += DkPane1_Action;
            //
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.DkPane2);
            this.pnlClient.Controls.Add(this.pnlBrowser);
            this.pnlClient.Location = new System.Drawing.Point(226, 42);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(817, 673);
            this.pnlClient.TabIndex = 3;
            // 
            // DkPane2
            // 
            this.DkPane2.Enabled = true;
            this.DkPane2.Location = new System.Drawing.Point(3, 3);
            this.DkPane2.Name = "DkPane2";
            this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
            this.DkPane2.Size = new System.Drawing.Size(24, 24);
            this.DkPane2.TabIndex = 0;
            this.DkPane2.AttachPaneEvent += DkPane2_AttachPaneEvent;
            this.DkPane2.Action += DkPane2_Action;
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Controls.Add(this.pnlRptBase);
            this.pnlBrowser.Controls.Add(this.pnlFltBase);
            this.pnlBrowser.Controls.Add(this.pnlModels);
            this.pnlBrowser.Controls.Add(this.cbModels);
            this.pnlBrowser.Location = new System.Drawing.Point(33, 3);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(772, 280);
            this.pnlBrowser.TabIndex = 1;
            this.pnlBrowser.Visible = false;
            // 
            // pnlRptBase
            // 
            this.pnlRptBase.Controls.Add(this.rptModels);
            this.pnlRptBase.Location = new System.Drawing.Point(48, 88);
            this.pnlRptBase.Name = "pnlRptBase";
            this.pnlRptBase.Size = new System.Drawing.Size(717, 182);
            this.pnlRptBase.TabIndex = 3;
            // 
            // rptModels
            // 
            this.rptModels.Location = new System.Drawing.Point(3, 3);
            this.rptModels.Name = "rptModels";
            this.rptModels.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptModels.OcxState")));
            this.rptModels.Size = new System.Drawing.Size(711, 176);
            this.rptModels.TabIndex = 0;
            this.rptModels.TabStop = false;
            this.rptModels.RowDblClick += rptModels_RowDblClick;
            this.rptModels.SelectionChanged += rptModels_SelectionChanged;
            this.rptModels.KeyDownEvent += rptModels_KeyDownEvent;
            this.rptModels.KeyUpEvent += rptModels_KeyUpEvent;
            this.rptModels.SortOrderChanged += rptModels_SortOrderChanged;
            this.rptModels.ValueChanged += rptModels_ValueChanged;
            this.rptModels.InplaceButtonDown += rptModels_InplaceButtonDown;
            this.rptModels.MouseMoveEvent += rptModels_MouseMoveEvent;
            this.rptModels.MouseDownEvent += rptModels_MouseDownEvent;
            this.rptModels.MouseUpEvent += rptModels_MouseUpEvent;
            this.rptModels.DrawItem += rptModels_DrawItem;
            this.rptModels.RowExpanded += rptModels_RowExpanded;
            this.rptModels.RequestEdit += rptModels_RequestEdit;
            this.rptModels.ValueChanging += rptModels_ValueChanging;
            this.rptModels.DrawPreviewItem += rptModels_DrawPreviewItem;
            this.rptModels.GetToolTipInfo += rptModels_GetToolTipInfo;
            // 
            // pnlFltBase
            // 
            this.pnlFltBase.Controls.Add(this.FiltersView1);
            this.pnlFltBase.Location = new System.Drawing.Point(48, 36);
            this.pnlFltBase.Name = "pnlFltBase";
            this.pnlFltBase.Size = new System.Drawing.Size(717, 46);
            this.pnlFltBase.TabIndex = 2;
            // 
            // FiltersView1
            // 
            this.FiltersView1.Location = new System.Drawing.Point(3, 3);
            this.FiltersView1.MenuButtonForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FiltersView1.MenuButtonHoverColor = System.Drawing.SystemColors.ControlText;
            this.FiltersView1.Name = "FiltersView1";
            this.FiltersView1.Size = new System.Drawing.Size(711, 40);
            this.FiltersView1.TabIndex = 0;
            this.FiltersView1.TabStop = false;
            this.FiltersView1.SelectionChanged += FiltersView1_SelectionChanged;
            this.FiltersView1.TogglePane += FiltersView1_TogglePane;
            this.FiltersView1.ViewChanging += FiltersView1_ViewChanging;
            this.FiltersView1.ViewChanged += FiltersView1_ViewChanged;
            // 
            // pnlModels
            // 
            this.pnlModels.AllowDrop = true;
            this.pnlModels.Controls.Add(this.DkPane3);
            this.pnlModels.Location = new System.Drawing.Point(3, 36);
            this.pnlModels.Name = "pnlModels";
            this.pnlModels.Size = new System.Drawing.Size(39, 39);
            this.pnlModels.TabIndex = 1;
            // 
            // DkPane3
            // 
            this.DkPane3.Enabled = true;
            this.DkPane3.Location = new System.Drawing.Point(4, 3);
            this.DkPane3.Name = "DkPane3";
            this.DkPane3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane3.OcxState")));
            this.DkPane3.Size = new System.Drawing.Size(24, 24);
            this.DkPane3.TabIndex = 0;
            this.DkPane3.AttachPaneEvent += DkPane3_AttachPaneEvent;
            // 
            // cbModels
            // 
            this.cbModels.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbModels.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbModels.Image = null;
            this.cbModels.InfoText = null;
            this.cbModels.InfoTextVisible = true;
            this.cbModels.Location = new System.Drawing.Point(3, 4);
            this.cbModels.Name = "cbModels";
            this.cbModels.Size = new System.Drawing.Size(766, 26);
            this.cbModels.StartColor = System.Drawing.Color.White;
            this.cbModels.TabIndex = 0;
            this.cbModels.TopBorderColor = System.Drawing.Color.White;
            // 
            // frmWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1053, 770);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlBase);
            this.DoubleBuffered = true;
            this.Name = "frmWorkspace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Workspace";
            this.IdeFolderAfterSelect += frmWorkspace_IdeFolderAfterSelect;
            this.IdeMenuNotify += frmWorkspace_IdeMenuNotify;
            this.IdeCmdUpdate += frmWorkspace_IdeCmdUpdate;
            this.IdeCmdExecute += frmWorkspace_IdeCmdExecute;
            this.IdeItemExecution += frmWorkspace_IdeItemExecution;
            this.IdeSettingsChanged += frmWorkspace_IdeSettingsChanged;
            this.IdeMessage += frmWorkspace_IdeMessage;
            this.Activated += frmWorkspace_Activated;
            this.Deactivate += frmWorkspace_Deactivate;
            this.FormClosing += frmWorkspace_FormClosing;
            this.Load += frmWorkspace_Load;
            this.Shown += frmExplorer_Shown;
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TskMngr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
            this.pnlBrowser.ResumeLayout(false);
            this.pnlRptBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptModels)).EndInit();
            this.pnlFltBase.ResumeLayout(false);
            this.pnlModels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane3)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Owned components are released only on an explicit dispose, not when called from
                // finalization.
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                // Sits in finally so the base form is disposed even if disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each folder, task and menu relay below wraps its event args with the matching IdeMsg
        /// code. It passes this as both source and target, so everything funnels through one
        /// SendIdeMessage path.
        /// </summary>
        private void IdeFolders_DragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderDragDrop, e));
        }

        private void IdeFolders_DragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderDragOver, e));
        }

        private void IdeFolders_ItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderItemDrag, e));
        }

        private void IdeFolders_RightClick(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderRightClick, e));
        }

        private void IdeFolders_DoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderDoubleClick, e));
        }

        private void IdeFolders_Click(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderClick, e));
        }

        private void IdeFolders_AfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderAfterSelect, e));
        }

        private void IdeFolders_BeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderBeforeSelect, e));
        }

        private void IdeFolders_BeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderBeforeExpand, e));
        }

        private void IdeFolders_Focused(object sender, HandleableEventArgs e)
        {
            // The focus flag is set before the message is sent, so receivers of FolderFocused
            // already see HasFocus as true.
            _ComImpl.Folders.HasFocus = true;
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.FolderFocused, e));
        }

        private void IdeTskMngr_Execute(object sender, IdeTaskCmdEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.TaskExecute, e));
        }

        private void IdeTskMngr_Update(object sender, IdeTaskCmdEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.TaskUpdate, e));
        }

        private void IdeMenus_Execute(object sender, IdeMenuCmdEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.MenuExecute, e));
        }

        private void IdeMenus_Update(object sender, IdeMenuActionEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.MenuUpdate, e));
        }

        private void IdeMenus_Notify(object sender, IdeMenuNotifyEventArgs e)
        {
            SendIdeMessage(this, this, new IdeMsgEventArgs(ObteTo.Gdm.Extensibility.IdeMsg.MenuNotify, e));
        }

        private void frmWorkspace_Activated(object sender, EventArgs e)
        {
            // Set on activation so code that checks _IsActive can tell whether this workspace
            // window is the active one.
            _IsActive = true;
        }

        private void frmWorkspace_Deactivate(object sender, EventArgs e)
        {
            _IsActive = false;
        }

        /// <summary>
        /// Needs _ComImpl and its Menus, TaskPanel, Folders and Workspace members to exist. Each
        /// call adds another subscription, so a second call would make every relay fire twice.
        /// </summary>
        private void InitRelaying()
        {
            this._ComImpl.Menus.IdeMenuExecute += IdeMenus_Execute;
            this._ComImpl.Menus.IdeMenuUpdate += IdeMenus_Update;
            this._ComImpl.Menus.IdeMenuNotify += IdeMenus_Notify;

            this._ComImpl.TaskPanel.IdeTaskExecute += IdeTskMngr_Execute;
            this._ComImpl.TaskPanel.IdeTaskUpdate += IdeTskMngr_Update;

            this._ComImpl.Folders.IdeFolderFocused += IdeFolders_Focused;
            this._ComImpl.Folders.IdeFolderBeforeSelect += IdeFolders_BeforeSelect;
            this._ComImpl.Folders.IdeFolderAfterSelect += IdeFolders_AfterSelect;
            this._ComImpl.Folders.IdeFolderClick += IdeFolders_Click;
            this._ComImpl.Folders.IdeFolderDoubleClick += IdeFolders_DoubleClick;
            this._ComImpl.Folders.IdeFolderBeforeExpand += IdeFolders_BeforeExpand;
            this._ComImpl.Folders.IdeFolderRightClick += IdeFolders_RightClick;
            this._ComImpl.Folders.IdeFolderItemDrag += IdeFolders_ItemDrag;
            this._ComImpl.Folders.IdeFolderDragOver += IdeFolders_DragOver;
            this._ComImpl.Folders.IdeFolderDragDrop += IdeFolders_DragDrop;

            this._ComImpl.Workspace.OnException += Workspace_OnException;
            this._ComImpl.Workspace.OnSkippedUris += Workspace_OnSkippedUris;

            // The WinForms Timer instance comes from ThreadSafeObjectProvider rather than direct
            // construction.
            this._IdeTimer = new ThreadSafeObjectProvider<Timer>().GetInstance();
            this._IdeTimer.Tick += IdeTimer_Tick;
            this._IdeTimer.Interval = 300;
            // Enabled only after the Tick handler and the 300 ms interval are set, so the first
            // tick already uses both.
            this._IdeTimer.Enabled = true;
        }
    }
}
