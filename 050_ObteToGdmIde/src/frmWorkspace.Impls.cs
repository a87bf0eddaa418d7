/*
 * Tears down and drives the workspace form's IDE wiring: a timer that refreshes command state, and
 * nested adapters over a tree view, a task panel and docking panes. KillRelaying removes the timer
 * handler, then, for each component that exists, removes this form's event handlers and calls its
 * Uninitialize before it drops _ComImpl. IdeTimer_Tick builds a set of action-state flags and
 * pushes it to the menus, and to the task panel while that pane is open. The nested classes wrap
 * their controls, and their Initialize methods lay them out. Focused reports the tree view's focus
 * and may move focus there first.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Web.Services3;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Ide
{
	internal partial class frmWorkspace : ObteTo.Gdm.Extensibility.IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
	{
		private void KillRelaying()
		{
			// The handler is removed before the field is cleared, because after that the timer can
			// no longer be reached to unsubscribe it.
			if (_IdeTimer != null) {
				_IdeTimer.Tick -= new System.EventHandler(IdeTimer_Tick);
				_IdeTimer = null;
			}

			// Because _ComImpl is set to null at the end, a second call does nothing past the
			// timer step.
			if (_ComImpl == null)
				return;

			// Each component loses this form's handlers first and is then told to Uninitialize, so
			// teardown can't call back into the form.
			if (_ComImpl.Workspace != null) {
				_ComImpl.Workspace.OnException -= new ObteTo.Gdm.Base.ExceptionEventHandler(Workspace_OnException);
				_ComImpl.Workspace.OnSkippedUris -= new ObteTo.Gdm.Extensibility.OnSkippedUrisEventHandler(Workspace_OnSkippedUris);
				_ComImpl.Workspace.Uninitialize();
			}

			// The folder events are declared on IdeFolders, so the field is cast to reach them.
			// Removal works because a new delegate for the same method on this form equals the one
			// that was added.
			if (_ComImpl.Folders != null) {
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderFocused -= new ObteTo.Gdm.Extensibility.IdeEventHandler(IdeFolders_Focused);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderBeforeSelect -= new ObteTo.Gdm.Extensibility.IdeFolderBeforeSelectEventHandler(IdeFolders_BeforeSelect);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderAfterSelect -= new ObteTo.Gdm.Extensibility.IdeFolderAfterSelectEventHandler(IdeFolders_AfterSelect);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderClick -= new ObteTo.Gdm.Extensibility.IdeFolderNodeClickEventHandler(IdeFolders_Click);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderDoubleClick -= new ObteTo.Gdm.Extensibility.IdeFolderNodeClickEventHandler(IdeFolders_DoubleClick);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderBeforeExpand -= new ObteTo.Gdm.Extensibility.IdeFolderBeforeExpandEventHandler(IdeFolders_BeforeExpand);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderRightClick -= new ObteTo.Gdm.Extensibility.IdeFolderRightClickEventHandler(IdeFolders_RightClick);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderItemDrag -= new ObteTo.Gdm.Extensibility.IdeFolderDragNodeEventHandler(IdeFolders_ItemDrag);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderDragOver -= new ObteTo.Gdm.Extensibility.IdeFolderDragNodeEventHandler(IdeFolders_DragOver);
				((ObteTo.Gdm.Extensibility.IdeFolders)_ComImpl.Folders).IdeFolderDragDrop -= new ObteTo.Gdm.Extensibility.IdeFolderDragNodeEventHandler(IdeFolders_DragDrop);
				_ComImpl.Folders.Uninitialize();
			}

			if (_ComImpl.TaskPanel != null) {
				((ObteTo.Gdm.Extensibility.IdeTaskPanel)_ComImpl.TaskPanel).IdeTaskExecute -= new ObteTo.Gdm.Extensibility.IdeTaskCmdEventHandler(IdeTskMngr_Execute);
				((ObteTo.Gdm.Extensibility.IdeTaskPanel)_ComImpl.TaskPanel).IdeTaskUpdate -= new ObteTo.Gdm.Extensibility.IdeTaskCmdEventHandler(IdeTskMngr_Update);
				_ComImpl.TaskPanel.Uninitialize();
			}

			if (_ComImpl.Menus != null) {
				((ObteTo.Gdm.Extensibility.IdeMenus)_ComImpl.Menus).IdeMenuNotify -= new ObteTo.Gdm.Extensibility.IdeMenuNotifyEventHandler(IdeMenus_Notify);
				((ObteTo.Gdm.Extensibility.IdeMenus)_ComImpl.Menus).IdeMenuUpdate -= new ObteTo.Gdm.Extensibility.IdeMenuActionEventHandler(IdeMenus_Update);
				((ObteTo.Gdm.Extensibility.IdeMenus)_ComImpl.Menus).IdeMenuExecute -= new ObteTo.Gdm.Extensibility.IdeMenuCmdEventHandler(IdeMenus_Execute);
				_ComImpl.Menus.Uninitialize();
			}
			// Later calls return at the null check above. The tick handler reads _ComImpl without
			// a check, but it was detached above.
			_ComImpl = null;
		}

		/// <summary>
		/// Wraps a TreeView whose Initialize builds one root "Models" node and selects it.
		/// </summary>
		private class FoldersImpl : ObteTo.Gdm.Extensibility.IdeFoldersExt
		{
			public void Initialize()
			{
				ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this.TreeView);
				// BeginUpdate and EndUpdate stop repainting while the root is added and expanded.
				this.TreeView.BeginUpdate();
				this.TreeView.ImageList = ObteTo.Gdm.Resources.ResourceManager.SmallImageList;
				this.TreeView.ShowRootLines = true;
				// The same image key is given for the normal and selected states.
				this.ModelsNode = this.TreeView.Nodes.Add(KeyInfo.GetKey(KeyRefType.Models), "Models", "1203", "1203");
				GdmExtensions.ForceExpand(ModelsNode);
				this.TreeView.SelectedNode = this.ModelsNode;
				this.TreeView.ExpandAll();
				this.TreeView.EndUpdate();
			}	
			public bool HasFocus {
				set { base.HasFocus = value;}
			}
		
			/// <summary>
			/// This removes ModelsNode too, but the field keeps pointing at the removed node until
			/// Initialize runs again.
			/// </summary>
			public void Clear()
			{
				this.TreeView.Nodes.Clear();
			}	
			public void Uninitialize()
			{
				base.Uninitialize();
			}
			
			public FoldersImpl(System.Windows.Forms.TreeView treeView)
			: base(treeView)
			{
				
			}
		}

		/// <summary>
		/// Wraps the task panel control. Initialize assigns the icon set once, while UpdateTheme
		/// can run again later.
		/// </summary>
		private class TaskPanelImpl : ObteTo.Gdm.Extensibility.IdeTaskPanelExt
		{              
			public void Initialize()
			{
				this.TaskPanel.Icons = (XtremeTaskPanel.ImageManagerIcons)ObteTo.Gdm.Resources.ResourceManager.MenuIcons;
				UpdateTheme();
			}
			public void UpdateTheme()
			{
				// The theme goes on first. The fixed settings below are assigned after it, so they
				// win over anything the theme sets.
				ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this.TaskPanel, ObteTo.Gdm.Settings.ThemeControlKind.SyntaxEditor);
				
				this.TaskPanel.SelectItemOnFocus = false;
				this.TaskPanel.BorderStyle = XtremeTaskPanel.XTPTaskPanelBorderStyle.xtpTaskBorderFlat;
				this.TaskPanel.ItemLayout = XtremeTaskPanel.XTPTaskPanelItemLayout.xtpTaskItemLayoutImagesWithText;
				this.TaskPanel.Behaviour = XtremeTaskPanel.XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer;
				this.TaskPanel.Animation = XtremeTaskPanel.XTPTaskPanelAnimation.xtpTaskPanelAnimationNo;
				this.TaskPanel.SetGroupInnerMargins(3, 3, 3, 1);
				this.TaskPanel.SetGroupOuterMargins(0, 0, 0, 0);
				this.TaskPanel.SetMargins(5, 5, 5, 5, 5);
			}
			public void Uninitialize()
			{
				base.Uninitialize();
			}
			
			public void UpdateActions(ObteTo.Gdm.Extensibility.IdeCmdActionState flags)
			{
				base.UpdateActions(flags);
			}

			public TaskPanelImpl(AxXtremeTaskPanel.AxTaskPanel taskPanel)
			: base(taskPanel)
			{		
			}
		}

		private class PanesImpl : ObteTo.Gdm.Extensibility.IdePanesExt
		{ 
			public void Initialize(AxXtremeCommandBars.AxCommandBars cmdBars)
			{
				// The command bars are attached before any pane is created.
				this.DockingPane.SetCommandBars(cmdBars.GetDispatch());
				UpdateTheme();
				this.FoldersPane = this.DockingPane.CreatePane(CmdIds.FoldersPane, 225, 200, XtremeDockingPane.DockingDirection.DockLeftOf, null);
				this.FoldersPane.Title = "Folders";
				this.FoldersPane.IconId = 830;
				this.FoldersPane.MinTrackSize.Width = 150;
				this.FoldersPane.MinTrackSize.Height = 150;
				this.FoldersPane.MaxTrackSize.Width = 470;
				this.FoldersPane.Select();
				// The task pane docks below the folders pane, which is passed as its neighbour.
				this.TaskPane = this.DockingPane.CreatePane(CmdIds.TaskManager, 225, 200, XtremeDockingPane.DockingDirection.DockBottomOf, this.FoldersPane);
				this.TaskPane.Title = "Task Manager";
				this.TaskPane.IconId = 831;
				this.TaskPane.MinTrackSize.Width = 150;
				this.TaskPane.MinTrackSize.Height = 150;
				this.TaskPane.MaxTrackSize.Width = 470;
				this.TaskPane.Select();
				// Both fields are set again from FindPane by id, replacing the objects that
				// CreatePane returned.
				this.FoldersPane = this.DockingPane.FindPane(CmdIds.FoldersPane);
				this.TaskPane = this.DockingPane.FindPane(CmdIds.TaskManager);
			}
			public void Uninitialize()
			{
				base.Uninitialize();
			}	
			
			public void UpdateTheme()
			{
				ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this.DockingPane);
			}
			
			public PanesImpl(AxXtremeDockingPane.AxDockingPane dockingPane)
			: base(dockingPane)
			{
				
			}
		}

		private void IdeTimer_Tick(object sender, System.EventArgs e)
		{
			// Skips the tick while an earlier one is still running, or while the form is inactive
			// or minimized.
			if (this._TimerIsBusy || !this._IsActive || this.WindowState == System.Windows.Forms.FormWindowState.Minimized) return;

			this._TimerIsBusy = true;
			try {	
				// Starts from no flags. NoSelect and NoProject are always set, and NoAlwaysEnabled
				// is added only while Focused is true.
				ObteTo.Gdm.Extensibility.IdeCmdActionState flags = (ObteTo.Gdm.Extensibility.IdeCmdActionState) 0;
				flags |= ObteTo.Gdm.Extensibility.IdeCmdActionState.NoSelect | ObteTo.Gdm.Extensibility.IdeCmdActionState.NoProject; 
				if (this.Focused)
					flags |= ObteTo.Gdm.Extensibility.IdeCmdActionState.NoAlwaysEnabled;
				
				this._ComImpl.Menus.UpdateActions(flags);
			
				// The task panel is refreshed only while pane 831 is open, and the menus are
				// refreshed on every tick that gets this far.
				if (!((ObteTo.Gdm.Extensibility.IdePanes)this._ComImpl.Panes).IsPaneClosed(831))
					this._ComImpl.TaskPanel.UpdateActions(flags);

			} catch (System.Exception) {
			}
			// The catch above swallows every exception, so this reset is reached on errors too.
			// Without it, later ticks would be skipped.
			this._TimerIsBusy = false;
		}
        
		public override bool Focused {
		
			get {
				// With no active control, reading this property selects the tree view, so the
				// getter can move focus.
				if (this.ActiveControl == null) {
					this.TreeView1.Select();
				}

				// The result is the tree view's focus state, not the form's.
				return this.TreeView1.Focused;	
			}
		}
	}
}
