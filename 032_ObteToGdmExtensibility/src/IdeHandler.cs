/*
 * Serves as the base for handlers that plug into the IDE host. It keeps the IdeCom and IdeApp
 * handed to it, exposes their parts through pass-through properties, and re-publishes component
 * events as its own events. Initialize stores both references, attaches private forwarders to the
 * component events selected by the constructor's message mask, marks the handler initialized, runs
 * the OnInitialize hook and then raises IdeInitialized. Each forwarder calls a Raise method that
 * walks a lazily created handler list, so subscribers attach to this handler rather than to the
 * components. Uninitialize runs OnUninitialize and then detaches the same forwarders under the
 * same mask tests, while cross-thread calls are marshalled through the owner form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Subclasses pick which component events they hear through the constructor mask and add their
    /// own setup and cleanup in OnInitialize and OnUninitialize. The host drives the lifecycle
    /// through the explicit IHandler members, so a subclass never calls Initialize or Uninitialize
    /// itself.
    /// </summary>
    [Serializable]
    public abstract class IdeHandler : IHandler, ICom, IApp, IMenus, IPanes, ITaskPanel, IFolders, ISynchronizeInvoke, IDisposable
    {
        /// <summary>
        /// Set only by Initialize and null until then. Every pass-through property below
        /// dereferences this field without a check, so reading them before initialization, or after
        /// an Initialize that received null, throws a NullReferenceException.
        /// </summary>
        private IdeCom _IdeCom;
        /// <summary>
        /// Host application object stored by Initialize; Dialogs reads it directly, so it must be
        /// non-null before Dialogs is used.
        /// </summary>
        private IdeApp _IdeApp;
        /// <summary>
        /// True from just before OnInitialize runs in Initialize until the last step of
        /// Uninitialize, and false on a fresh instance.
        /// </summary>
        private bool _Initialized;

        /// <summary>
        /// Mask fixed by the constructor. Initialize and Uninitialize test it in identical ways, so
        /// the detach pass removes exactly the forwarders the attach pass added, provided the
        /// component properties still return the same objects.
        /// </summary>
        private readonly IdeComMsg _ComMsg;

        /// <summary>
        /// One list per re-published event. Each stays null until its first add, so an event nobody
        /// listens to costs no allocation, and every Raise method checks for null before looping.
        /// </summary>
        private List<IdeEventHandler> e_IdeFolderFocused;
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragDrop;
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragOver;
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderItemDrag;
        private List<IdeFolderRightClickEventHandler> e_IdeFolderRightClick;
        private List<IdeFolderBeforeExpandEventHandler> e_IdeFolderBeforeExpand;
        private List<IdeFolderNodeClickEventHandler> e_IdeFolderDoubleClick;
        private List<IdeFolderNodeToolTipEventHandler> e_IdeFolderToolTip;
        private List<IdeFolderNodeClickEventHandler> e_IdeFolderClick;
        private List<IdeFolderAfterSelectEventHandler> e_IdeFolderAfterSelect;
        private List<IdeFolderBeforeSelectEventHandler> e_IdeFolderBeforeSelect;
        /// <summary>
        /// The task, pane, status-pane, menu and command lists below follow the same lazy pattern
        /// as the folder lists above.
        /// </summary>
        private List<IdeTaskCmdEventHandler> e_IdeTaskUpdate;
        private List<IdeTaskCmdEventHandler> e_IdeTaskExecute;
        private List<IdePaneEventHandler> e_IdePanePopupMenu;
        private List<IdePaneActionEventHandler> e_IdePaneAction;
        private List<IdePaneEventHandler> e_IdePaneAttach;
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneDoubleClick;
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneClick;
        private List<IdeMenuTabEventHandler> e_IdeTab;
        private List<IdeMenuPopupEventHandler> e_IdeMenuPopup;
        private List<IdeMenuNotifyEventHandler> e_IdeMenuNotify;
        private List<IdeMenuActionEventHandler> e_IdeMenuUpdate;
        private List<IdeMenuCmdEventHandler> e_IdeMenuExecute;
        private List<IdeCmdUpdateEventHandler> e_IdeCmdUpdate;
        private List<IdeCmdExecuteEventHandler> e_IdeCmdExecute;
        /// <summary>
        /// Of the lists from here on, only IdeInitialized is raised by this class, from Initialize.
        /// The others have no forwarder tied to a component event and fire only when their Raise
        /// method is called.
        /// </summary>
        private List<ExecutionEventHandler> e_IdeImported;
        private List<ExecutionEventHandler> e_IdeItemExecution;
        private List<OnSettingPageEventHandler> e_IdeSettingsChanged;
        private List<EventHandler> e_IdePoliciesChanged;
        private List<EventHandler> e_IdeInitialized;
 
        /// <summary>
        /// Virtual, so a subclass can report a different component. HasIdeCom and every
        /// pass-through below read the private field, not this property, so an override does not
        /// change what they return.
        /// </summary>
        [System.CLSCompliant(false), Browsable(false)]
        protected internal virtual IdeCom IdeCom
        {
            get { return _IdeCom; }
        }

        /// <summary>
        /// Lets callers check for a component before touching the pass-throughs, which throw when
        /// the field is null.
        /// </summary>
        [Browsable(false)]
        protected internal bool HasIdeCom
        {
            get { return _IdeCom != null; }
        }

        /// <summary>
        /// Owner form taken from the component on every read; the ISynchronizeInvoke members below
        /// marshal onto it.
        /// </summary>
        [Browsable(false)]
        public virtual IdeForm MdiOwner
        {
            get { return _IdeCom.MdiOwner; }
        }

        [Browsable(false)]
        public virtual MdiClient MdiClient
        {
            get { return _IdeCom.MdiClient; }
        }

        /// <summary>
        /// Also backs all of the status-bar helpers further down, which go through this property. A
        /// subclass override of Menus therefore changes where they write.
        /// </summary>
        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeMenus Menus
        {
            get { return _IdeCom.Menus; }
        }

        /// <summary>
        /// Like the other pass-throughs, each read goes to the component at that moment and nothing
        /// is cached here, so a part the component replaces is seen immediately.
        /// </summary>
        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdePanes Panes
        {
            get { return _IdeCom.Panes; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeTaskPanel TaskPanel
        {
            get { return _IdeCom.TaskPanel; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeSearchBar SearchBar
        {
            get { return _IdeCom.SearchBar; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeErrorList ErrorList
        {
            get { return _IdeCom.ErrorList; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeDocView DocView
        {
            get { return _IdeCom.DocView; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeCalView CalView
        {
            get { return _IdeCom.CalView; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeFolders Folders
        {
            get { return _IdeCom.Folders; }
        }

        [System.CLSCompliant(false), Browsable(false)]
        public virtual IdeExplorer Explorer
        {
            get { return _IdeCom.Explorer; }
        }

        [Browsable(false)]
        public virtual IWindows Windows
        {
            get { return _IdeCom.Windows; }
        }

        /// <summary>
        /// The three overloads hand a form, a window handle or a set of types unchanged to IdeCom
        /// and return its answer.
        /// </summary>
        public bool IsActiveTab(Form form)
        {
            return _IdeCom.IsActiveTab(form);
        }

        public bool IsActiveTab(IntPtr handle)
        {
            return _IdeCom.IsActiveTab(handle);
        }

        /// <summary>
        /// Because of params, this accepts IsActiveTab(typeof(A), typeof(B)) as well as an explicit
        /// array. The array is passed on as is.
        /// </summary>
        public bool IsActiveTab(params Type[] types)
        {
            return _IdeCom.IsActiveTab(types);
        }

        /// <summary>
        /// Each status helper does nothing when Menus is null. Menus still reads the IdeCom field,
        /// though, so these helpers need Initialize to have run with a non-null component.
        /// </summary>
        public void SetStatusText(string text)
        {
            if (Menus != null) Menus.SetStatusText(text);
        }

        public void SetStatusText(string text, StatusStyle style)
        {
            if (Menus != null) Menus.SetStatusText(text, style);
        }

        /// <summary>
        /// Unlike the StatusStyle overload, this one passes explicit back and fore colours straight
        /// through to Menus.
        /// </summary>
        public void SetStatusText(string text, Color backColor, Color foreColor)
        {
            if (Menus != null) Menus.SetStatusText(text, backColor, foreColor);
        }

        public void ResetStatusStyle()
        {
            if (Menus != null) Menus.ResetStatusStyle();
        }

        public void ClearStatusText()
        {
            if (Menus != null) Menus.ClearStatusText();
        }

        /// <summary>
        /// The info text and line-status helpers use the same null guard and forward their
        /// arguments unchanged.
        /// </summary>
        public void SetInfoStatusText(string text)
        {
            if (Menus != null) Menus.SetInfoStatusText(text);
        }

        public void ClearInfoStatusText()
        {
            if (Menus != null) Menus.ClearInfoStatusText();
        }

        public void SetLineStatusInfo(Point location)
        {
            if (Menus != null) Menus.SetLineStatusInfo(location);
        }

        public void ClearLineStatusInfo()
        {
            if (Menus != null) Menus.ClearLineStatusInfo();
        }

        /// <summary>
        /// Virtual like IdeCom. HasIdeApp and Dialogs read the field, so an override affects only
        /// code that reads this property.
        /// </summary>
        [Browsable(false)]
        protected internal virtual IdeApp IdeApp
        {
            get { return _IdeApp; }
        }

        [Browsable(false)]
        protected internal bool HasIdeApp
        {
            get { return _IdeApp != null; }
        }

        /// <summary>
        /// Dereferences the IdeApp field without a check, so this throws if Initialize received a
        /// null IdeApp.
        /// </summary>
        [Browsable(false)]
        public virtual CommonDialogs Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        /// <summary>
        /// Custom add/remove accessors store handlers in a list instead of a multicast delegate.
        /// Add accepts a null value and keeps it, which is why every raise loop skips null entries.
        /// </summary>
        public event IdeEventHandler IdeFolderFocused
        {
            // Creates the list on the first add. Adding the same handler twice keeps two entries,
            // so it is called twice per raise.
            add { (e_IdeFolderFocused ?? (e_IdeFolderFocused = new List<IdeEventHandler>())).Add(value); }
            // List.Remove drops only the first equal entry. After adding A twice and removing it
            // once, A still runs once per raise. Removing before any add is a no-op.
            remove { if (e_IdeFolderFocused != null) e_IdeFolderFocused.Remove(value); }
        }
        /// <summary>
        /// Fed by IdeFolders_Focused once the Folders flag has attached it. Handlers run in
        /// subscription order and all receive the same args object, so later handlers see any
        /// changes earlier ones made to it.
        /// </summary>
        protected internal void RaiseIdeFolderFocused(object sender, HandleableEventArgs e)
        {
            if (e_IdeFolderFocused != null)
                e_IdeFolderFocused.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        /// <summary>
        /// The drop, drag-over and item-drag events share one handler type and one args type but
        /// keep separate lists.
        /// </summary>
        public event IdeFolderDragNodeEventHandler IdeFolderDragDrop
        {
            add { (e_IdeFolderDragDrop ?? (e_IdeFolderDragDrop = new List<IdeFolderDragNodeEventHandler>())).Add(value); }
            remove { if (e_IdeFolderDragDrop != null) e_IdeFolderDragDrop.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderDragDrop. Unlike the Focused raise, the args are also
        /// passed to this ForEach call alongside the callback.
        /// </summary>
        protected internal void RaiseIdeFolderDragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            if (e_IdeFolderDragDrop != null)
                e_IdeFolderDragDrop.ForEach(e, h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderDragNodeEventHandler IdeFolderDragOver
        {
            add { (e_IdeFolderDragOver ?? (e_IdeFolderDragOver = new List<IdeFolderDragNodeEventHandler>())).Add(value); }
            remove { if (e_IdeFolderDragOver != null) e_IdeFolderDragOver.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderDragOver when the Folders flag is set.
        /// </summary>
        protected internal void RaiseIdeFolderDragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            if (e_IdeFolderDragOver != null)
                e_IdeFolderDragOver.ForEach(e, h =>
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderDragNodeEventHandler IdeFolderItemDrag
        {
            add { (e_IdeFolderItemDrag ?? (e_IdeFolderItemDrag = new List<IdeFolderDragNodeEventHandler>())).Add(value); }
            remove { if (e_IdeFolderItemDrag != null) e_IdeFolderItemDrag.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderItemDrag when the Folders flag is set.
        /// </summary>
        protected internal void RaiseIdeFolderItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            if (e_IdeFolderItemDrag != null)
                e_IdeFolderItemDrag.ForEach(e, h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderRightClickEventHandler IdeFolderRightClick
        {
            add { (e_IdeFolderRightClick ?? (e_IdeFolderRightClick = new List<IdeFolderRightClickEventHandler>())).Add(value); }
            remove { if (e_IdeFolderRightClick != null) e_IdeFolderRightClick.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderRightClick. Here the callback comes first and the args
        /// second in the ForEach call.
        /// </summary>
        protected internal void RaiseIdeFolderRightClick(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderRightClick != null)
                e_IdeFolderRightClick.ForEach(h =>
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event IdeFolderBeforeExpandEventHandler IdeFolderBeforeExpand
        {
            add { (e_IdeFolderBeforeExpand ?? (e_IdeFolderBeforeExpand = new List<IdeFolderBeforeExpandEventHandler>())).Add(value); }
            remove { if (e_IdeFolderBeforeExpand != null) e_IdeFolderBeforeExpand.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderBeforeExpand through IdeFolders_BeforeExpand.
        /// </summary>
        protected internal void RaiseIdeFolderBeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderBeforeExpand != null)
                e_IdeFolderBeforeExpand.ForEach(h =>
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        /// <summary>
        /// Shares IdeFolderNodeClickEventHandler with IdeFolderClick but keeps its own list, so a
        /// handler must be added to each event it wants.
        /// </summary>
        public event IdeFolderNodeClickEventHandler IdeFolderDoubleClick
        {
            add { (e_IdeFolderDoubleClick ?? (e_IdeFolderDoubleClick = new List<IdeFolderNodeClickEventHandler>())).Add(value); }
            remove { if (e_IdeFolderDoubleClick != null) e_IdeFolderDoubleClick.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderDoubleClick through IdeFolders_NodeDoubleClick.
        /// </summary>
        protected internal void RaiseIdeFolderDoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderDoubleClick != null)
                e_IdeFolderDoubleClick.ForEach(e, h =>
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderNodeToolTipEventHandler IdeFolderToolTip
        {
            add { (e_IdeFolderToolTip ?? (e_IdeFolderToolTip = new List<IdeFolderNodeToolTipEventHandler>())).Add(value); }
            remove { if (e_IdeFolderToolTip != null) e_IdeFolderToolTip.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderToolTip. The args object returned to the component is
        /// the one handlers received, so any values they set on it travel back.
        /// </summary>
        protected internal void RaiseIdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            if (e_IdeFolderToolTip != null)
                e_IdeFolderToolTip.ForEach(e, h =>
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderNodeClickEventHandler IdeFolderClick
        {
            add { (e_IdeFolderClick ?? (e_IdeFolderClick = new List<IdeFolderNodeClickEventHandler>())).Add(value); }
            remove { if (e_IdeFolderClick != null) e_IdeFolderClick.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderClick through IdeFolders_NodeClick.
        /// </summary>
        protected internal void RaiseIdeFolderClick(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderClick != null)
                e_IdeFolderClick.ForEach(e, h =>
                {
                    if (h != null) h(sender, e);
                });
        }

        public event IdeFolderAfterSelectEventHandler IdeFolderAfterSelect
        {
            add { (e_IdeFolderAfterSelect ?? (e_IdeFolderAfterSelect = new List<IdeFolderAfterSelectEventHandler>())).Add(value); }
            remove { if (e_IdeFolderAfterSelect != null) e_IdeFolderAfterSelect.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderAfterSelect when the Folders flag is set.
        /// </summary>
        protected internal void RaiseIdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderAfterSelect != null)
                e_IdeFolderAfterSelect.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event IdeFolderBeforeSelectEventHandler IdeFolderBeforeSelect
        {
            add { (e_IdeFolderBeforeSelect ?? (e_IdeFolderBeforeSelect = new List<IdeFolderBeforeSelectEventHandler>())).Add(value); }
            remove { if (e_IdeFolderBeforeSelect != null) e_IdeFolderBeforeSelect.Remove(value); }
        }
        /// <summary>
        /// Forwarded from Folders.IdeFolderBeforeSelect. The same args instance reaches every
        /// handler and then the component.
        /// </summary>
        protected internal void RaiseIdeFolderBeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (e_IdeFolderBeforeSelect != null)
                e_IdeFolderBeforeSelect.ForEach(e, h =>
                {
                    if (h != null) h(sender, e);
                });
        }

        [System.CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskUpdate
        {
            add { (e_IdeTaskUpdate ?? (e_IdeTaskUpdate = new List<IdeTaskCmdEventHandler>())).Add(value); }
            remove { if (e_IdeTaskUpdate != null) e_IdeTaskUpdate.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from TaskPanel.IdeTaskUpdate when the TaskManager flag is set and the panel
        /// exists at Initialize time.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeTaskUpdate(object sender, IdeTaskCmdEventArgs e)
        {
            if (e_IdeTaskUpdate != null)
                e_IdeTaskUpdate.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskExecute
        {
            add { (e_IdeTaskExecute ?? (e_IdeTaskExecute = new List<IdeTaskCmdEventHandler>())).Add(value); }
            remove { if (e_IdeTaskExecute != null) e_IdeTaskExecute.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from TaskPanel.IdeTaskExecute under the same TaskManager test as the update
        /// event.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeTaskExecute(object sender, IdeTaskCmdEventArgs e)
        {
            if (e_IdeTaskExecute != null)
                e_IdeTaskExecute.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdePaneEventHandler IdePanePopupMenu
        {
            add { (e_IdePanePopupMenu ?? (e_IdePanePopupMenu = new List<IdePaneEventHandler>())).Add(value); }
            remove { if (e_IdePanePopupMenu != null) e_IdePanePopupMenu.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Panes.IdePanePopupMenu when the Panes flag is set.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdePanePopupMenu(object sender, IdePaneEventArgs e)
        {
            if (e_IdePanePopupMenu != null)
                e_IdePanePopupMenu.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdePaneActionEventHandler IdePaneAction
        {
            add { (e_IdePaneAction ?? (e_IdePaneAction = new List<IdePaneActionEventHandler>())).Add(value); }
            remove { if (e_IdePaneAction != null) e_IdePaneAction.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Panes.IdePaneAction through IdePanes_Action.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdePaneAction(object sender, IdePaneActionEventArgs e)
        {
            if (e_IdePaneAction != null)
                e_IdePaneAction.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdePaneEventHandler IdePaneAttach
        {
            add { (e_IdePaneAttach ?? (e_IdePaneAttach = new List<IdePaneEventHandler>())).Add(value); }
            remove { if (e_IdePaneAttach != null) e_IdePaneAttach.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Panes.IdePaneAttach, the first pane event attached in Initialize.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdePaneAttach(object sender, IdePaneEventArgs e)
        {
            if (e_IdePaneAttach != null)
                e_IdePaneAttach.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneDoubleClick
        {
            add { (e_IdeStatusPaneDoubleClick ?? (e_IdeStatusPaneDoubleClick = new List<IdeStatusPaneEventHandler>())).Add(value); }
            remove { if (e_IdeStatusPaneDoubleClick != null) e_IdeStatusPaneDoubleClick.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeStatusPaneDoubleClick when the Menus flag is set.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            if (e_IdeStatusPaneDoubleClick != null)
                e_IdeStatusPaneDoubleClick.ForEach(e, h => 
                {
                    if (h != null) h(sender, e);
                });
        }
        
        [System.CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneClick
        {
            add { (e_IdeStatusPaneClick ?? (e_IdeStatusPaneClick = new List<IdeStatusPaneEventHandler>())).Add(value); }
            remove { if (e_IdeStatusPaneClick != null) e_IdeStatusPaneClick.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeStatusPaneClick when the Menus flag is set.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeStatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            if (e_IdeStatusPaneClick != null)
                e_IdeStatusPaneClick.ForEach(e, h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        [System.CLSCompliant(false)]
        public event IdeMenuTabEventHandler IdeTab
        {
            add { (e_IdeTab ?? (e_IdeTab = new List<IdeMenuTabEventHandler>())).Add(value); }
            remove { if (e_IdeTab != null) e_IdeTab.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeTab through IdeMenus_Tab.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeTab(object sender, IdeMenuTabEventArgs e)
        {
            if (e_IdeTab != null)
                e_IdeTab.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeMenuPopupEventHandler IdeMenuPopup
        {
            add { (e_IdeMenuPopup ?? (e_IdeMenuPopup = new List<IdeMenuPopupEventHandler>())).Add(value); }
            remove { if (e_IdeMenuPopup != null) e_IdeMenuPopup.Remove(value); }
        }
        
        /// <summary>
        /// No forwarder in this class is attached to a component popup event, so IdeMenuPopup fires
        /// only when this method is called directly.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeMenuPopup(object sender, IdeMenuPopupEventArgs e)
        {
            if (e_IdeMenuPopup != null)
                e_IdeMenuPopup.ForEach(e, h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        [System.CLSCompliant(false)]
        public event IdeMenuNotifyEventHandler IdeMenuNotify
        {
            add { (e_IdeMenuNotify ?? (e_IdeMenuNotify = new List<IdeMenuNotifyEventHandler>())).Add(value); }
            remove { if (e_IdeMenuNotify != null) e_IdeMenuNotify.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeMenuNotify through IdeMenus_Notify.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeMenuNotify(object sender, IdeMenuNotifyEventArgs e)
        {
            if (e_IdeMenuNotify != null)
                e_IdeMenuNotify.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeMenuActionEventHandler IdeMenuUpdate
        {
            add { (e_IdeMenuUpdate ?? (e_IdeMenuUpdate = new List<IdeMenuActionEventHandler>())).Add(value); }
            remove { if (e_IdeMenuUpdate != null) e_IdeMenuUpdate.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeMenuUpdate. Its handler type differs from IdeMenuExecute's, even
        /// though both come from Menus.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeMenuUpdate(object sender, IdeMenuActionEventArgs e)
        {
            if (e_IdeMenuUpdate != null)
                e_IdeMenuUpdate.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeMenuCmdEventHandler IdeMenuExecute
        {
            add { (e_IdeMenuExecute ?? (e_IdeMenuExecute = new List<IdeMenuCmdEventHandler>())).Add(value); }
            remove { if (e_IdeMenuExecute != null) e_IdeMenuExecute.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from Menus.IdeMenuExecute, the first Menus event attached in Initialize.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeMenuExecute(object sender, IdeMenuCmdEventArgs e)
        {
            if (e_IdeMenuExecute != null)
                e_IdeMenuExecute.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler IdeCmdUpdate
        {
            add { (e_IdeCmdUpdate ?? (e_IdeCmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
            remove { if (e_IdeCmdUpdate != null) e_IdeCmdUpdate.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from MdiOwner.IdeCmdUpdate, which is attached only when the mask shares a bit
        /// with 5 (see Initialize) and the owner form exists.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            if (e_IdeCmdUpdate != null)
                e_IdeCmdUpdate.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        [System.CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler IdeCmdExecute
        {
            add { (e_IdeCmdExecute ?? (e_IdeCmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
            remove { if (e_IdeCmdExecute != null) e_IdeCmdExecute.Remove(value); }
        }
        
        /// <summary>
        /// Forwarded from MdiOwner.IdeCmdExecute under the same bit test as the update event.
        /// </summary>
        [System.CLSCompliant(false)]
        protected internal void RaiseIdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            if (e_IdeCmdExecute != null)
                e_IdeCmdExecute.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event ExecutionEventHandler IdeImported
        {
            add { (e_IdeImported ?? (e_IdeImported = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_IdeImported != null) e_IdeImported.Remove(value); }
        }
        /// <summary>
        /// No component event feeds this, so it fires only through this method.
        /// </summary>
        protected internal void RaiseIdeImported(object sender, ExecutionEventArgs e)
        {
            if (e_IdeImported != null)
                e_IdeImported.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event ExecutionEventHandler IdeItemExecution
        {
            add { (e_IdeItemExecution ?? (e_IdeItemExecution = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_IdeItemExecution != null) e_IdeItemExecution.Remove(value); }
        }
        /// <summary>
        /// Like IdeImported, this has no forwarder and fires only through this method.
        /// </summary>
        protected internal void RaiseIdeItemExecution(object sender, ExecutionEventArgs e)
        {
            if (e_IdeItemExecution != null)
                e_IdeItemExecution.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event OnSettingPageEventHandler IdeSettingsChanged
        {
            add { (e_IdeSettingsChanged ?? (e_IdeSettingsChanged = new List<OnSettingPageEventHandler>())).Add(value); }
            remove { if (e_IdeSettingsChanged != null) e_IdeSettingsChanged.Remove(value); }
        }
        /// <summary>
        /// Subscribers use OnSettingPageEventHandler while this method takes SettingEventArgs.
        /// Handlers receive the sender and args unchanged.
        /// </summary>
        protected internal void RaiseIdeSettingsChanged(object sender, SettingEventArgs e)
        {
            if (e_IdeSettingsChanged != null)
                e_IdeSettingsChanged.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                }, e);
        }

        public event EventHandler IdePoliciesChanged
        {
            add { (e_IdePoliciesChanged ?? (e_IdePoliciesChanged = new List<EventHandler>())).Add(value); }
            remove { if (e_IdePoliciesChanged != null) e_IdePoliciesChanged.Remove(value); }
        }
        /// <summary>
        /// Raised only by direct calls and passes the plain EventArgs through, with no args given
        /// to ForEach.
        /// </summary>
        protected internal void RaiseIdePoliciesChanged(object sender, EventArgs e)
        {
            if (e_IdePoliciesChanged != null)
                e_IdePoliciesChanged.ForEach(h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        public event EventHandler IdeInitialized
        {
            add { (e_IdeInitialized ?? (e_IdeInitialized = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeInitialized != null) e_IdeInitialized.Remove(value); }
        }
        /// <summary>
        /// Unlike the other raise methods, this iterates over a copy. A handler that adds or
        /// removes IdeInitialized handlers during the call changes the list only for later raises,
        /// not for this pass.
        /// </summary>
        protected internal void RaiseIdeInitialized(object sender, EventArgs e)
        {
            if (e_IdeInitialized != null)
                new List<EventHandler>(e_IdeInitialized).ForEach(h => 
                {
                    if (h != null) h(sender, e);
                });
        }

        /// <summary>
        /// Each forwarder below is the exact delegate Initialize adds and Uninitialize removes, so
        /// renaming or wrapping one breaks the detach. They pass the original sender through, so
        /// subscribers see the component, not this handler, as sender.
        /// </summary>
        private void IdeFolders_Focused(object sender, HandleableEventArgs e)
        {
            RaiseIdeFolderFocused(sender, e);
        }

        private void IdeFolders_ToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            RaiseIdeFolderToolTip(sender, e);
        }

        private void IdeFolders_DragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderDragDrop(sender, e);
        }

        private void IdeFolders_DragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderDragOver(sender, e);
        }

        private void IdeFolders_ItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderItemDrag(sender, e);
        }

        private void IdeFolders_RightClick(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderRightClick(sender, e);
        }

        private void IdeFolders_AfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderAfterSelect(sender, e);
        }

        private void IdeFolders_BeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderBeforeSelect(sender, e);
        }

        private void IdeFolders_NodeDoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderDoubleClick(sender, e);
        }

        private void IdeFolders_NodeClick(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderClick(sender, e);
        }

        private void IdeFolders_BeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderBeforeExpand(sender, e);
        }

        /// <summary>
        /// The task forwarders are attached to TaskPanel events under the TaskManager flag.
        /// </summary>
        private void IdeTskMngr_Update(object sender, IdeTaskCmdEventArgs e)
        {
            RaiseIdeTaskUpdate(sender, e);
        }

        private void IdeTskMngr_Execute(object sender, IdeTaskCmdEventArgs e)
        {
            RaiseIdeTaskExecute(sender, e);
        }

        /// <summary>
        /// The pane forwarders are attached to Panes events under the Panes flag.
        /// </summary>
        private void IdePanes_PopupMenu(object sender, IdePaneEventArgs e)
        {
            RaiseIdePanePopupMenu(sender, e);
        }

        private void IdePanes_Action(object sender, IdePaneActionEventArgs e)
        {
            RaiseIdePaneAction(sender, e);
        }

        private void IdePanes_Attach(object sender, IdePaneEventArgs e)
        {
            RaiseIdePaneAttach(sender, e);
        }

        /// <summary>
        /// The menu forwarders are attached to Menus events under the Menus flag.
        /// </summary>
        private void IdeMenus_StatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            RaiseIdeStatusPaneDoubleClick(sender, e);
        }

        private void IdeMenus_StatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            RaiseIdeStatusPaneClick(sender, e);
        }

        private void IdeMenus_Tab(object sender, IdeMenuTabEventArgs e)
        {
            RaiseIdeTab(sender, e);
        }

        private void IdeMenus_Notify(object sender, IdeMenuNotifyEventArgs e)
        {
            RaiseIdeMenuNotify(sender, e);
        }

        private void IdeMenus_Update(object sender, IdeMenuActionEventArgs e)
        {
            RaiseIdeMenuUpdate(sender, e);
        }

        private void IdeMenus_Execute(object sender, IdeMenuCmdEventArgs e)
        {
            RaiseIdeMenuExecute(sender, e);
        }

        /// <summary>
        /// The owner forwarders hook the MdiOwner form's command events under the bit test with 5.
        /// </summary>
        private void IdeOwner_CmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            RaiseIdeCmdUpdate(sender, e);
        }

        private void IdeOwner_CmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            RaiseIdeCmdExecute(sender, e);
        }

        /// <summary>
        /// The ISynchronizeInvoke members go to the owner form, so delegates run on the thread that
        /// created it. The overloads without args pass null for the argument array.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return MdiOwner.BeginInvoke(method, args);
        }

        /// <summary>
        /// Waits for a call started on the owner form and returns the delegate's result.
        /// </summary>
        public object EndInvoke(IAsyncResult result)
        {
            return MdiOwner.EndInvoke(result);
        }
        
        public object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }
        /// <summary>
        /// Blocks until the delegate has run on the owner form's thread, then returns its result.
        /// </summary>
        public object Invoke(Delegate method, object[] args)
        {
            return MdiOwner.Invoke(method, args);
        }

        public bool InvokeRequired
        {
            // False when there is no owner form, so callers run inline instead of invoking. This
            // still reads the IdeCom field, so it needs Initialize to have run first.
            get { return MdiOwner != null && MdiOwner.InvokeRequired; }
        }

        /// <summary>
        /// Virtual, so a subclass can report its own readiness. The lifecycle methods still set and
        /// clear the private field.
        /// </summary>
        public virtual bool Initialized
        {
            get { return _Initialized; }
        }

        /// <summary>
        /// Explicit interface entry used by the host. Subclasses extend teardown through
        /// OnUninitialize, not by calling this.
        /// </summary>
        void IHandler.Uninitialize()
        {
            this.Uninitialize();
        }
        /// <summary>
        /// Runs OnUninitialize first, while Initialized is still true and the forwarders are still
        /// attached. It then detaches them group by group in the reverse order of Initialize, using
        /// the same mask tests, and clears Initialized only at the end.
        /// </summary>
        private void Uninitialize()
        {
            this.OnUninitialize();

            // With no component nothing was attached. Each block re-reads the component property,
            // so detaching reaches the object that was subscribed only if the property still
            // returns it.
            if (_IdeCom != null)
            {
                // Enum.HasFlag is true only when every bit of IdeComMsg.Folders is also set in the
                // mask.
                if (_ComMsg.HasFlag(IdeComMsg.Folders) && _IdeCom.Folders != null)
                {
                    _IdeCom.Folders.IdeFolderBeforeSelect -= IdeFolders_BeforeSelect;
                    _IdeCom.Folders.IdeFolderAfterSelect -= IdeFolders_AfterSelect;
                    _IdeCom.Folders.IdeFolderDoubleClick -= IdeFolders_NodeDoubleClick;
                    _IdeCom.Folders.IdeFolderClick -= IdeFolders_NodeClick;
                    _IdeCom.Folders.IdeFolderBeforeExpand -= IdeFolders_BeforeExpand;
                    _IdeCom.Folders.IdeFolderRightClick -= IdeFolders_RightClick;
                    _IdeCom.Folders.IdeFolderItemDrag -= IdeFolders_ItemDrag;
                    _IdeCom.Folders.IdeFolderDragOver -= IdeFolders_DragOver;
                    _IdeCom.Folders.IdeFolderDragDrop -= IdeFolders_DragDrop;
                    _IdeCom.Folders.IdeFolderToolTip -= IdeFolders_ToolTip;

                    _IdeCom.Folders.IdeFolderFocused -= IdeFolders_Focused;
                }
                // Needs both the TaskManager flag and a TaskPanel, the same pair of conditions
                // Initialize used to attach.
                if (_ComMsg.HasFlag(IdeComMsg.TaskManager) && _IdeCom.TaskPanel != null)
                {
                    _IdeCom.TaskPanel.IdeTaskExecute -= IdeTskMngr_Execute;
                    _IdeCom.TaskPanel.IdeTaskUpdate -= IdeTskMngr_Update;
                }
                if (_ComMsg.HasFlag(IdeComMsg.Panes) && _IdeCom.Panes != null)
                {
                    _IdeCom.Panes.IdePaneAttach -= IdePanes_Attach;
                    _IdeCom.Panes.IdePaneAction -= IdePanes_Action;
                    _IdeCom.Panes.IdePanePopupMenu -= IdePanes_PopupMenu;
                }
                if (_ComMsg.HasFlag(IdeComMsg.Menus) && _IdeCom.Menus != null)
                {
                    _IdeCom.Menus.IdeMenuExecute -= IdeMenus_Execute;
                    _IdeCom.Menus.IdeMenuUpdate -= IdeMenus_Update;
                    _IdeCom.Menus.IdeMenuNotify -= IdeMenus_Notify;
                    _IdeCom.Menus.IdeTab -= IdeMenus_Tab;
                    _IdeCom.Menus.IdeStatusPaneClick -= IdeMenus_StatusPaneClick;
                    _IdeCom.Menus.IdeStatusPaneDoubleClick -= IdeMenus_StatusPaneDoubleClick;
                }
                // This is the same bit test Initialize uses. For example, a mask value of 4 gives
                // 4 & 5 = 4 > 0, so the events are detached. A mask value of 2 gives 2 & 5 = 0, so
                // this block is skipped.
                if (((int)_ComMsg & 5) > 0 && _IdeCom.MdiOwner != null)
                {
                    _IdeCom.MdiOwner.IdeCmdExecute -= IdeOwner_CmdExecute;
                    _IdeCom.MdiOwner.IdeCmdUpdate -= IdeOwner_CmdUpdate;
                }
            }

            // Cleared even when there was no component, so Initialized reads false after every
            // Uninitialize.
            _Initialized = false;
        }

        protected virtual void OnUninitialize()
        {
        }

        /// <summary>
        /// Host entry point. Calling it again without Uninitialize attaches every forwarder a
        /// second time, so each re-published event would then fire twice for each component event.
        /// </summary>
        void IHandler.Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            this.Initialize(ideCom, ideApp);
        }
        /// <summary>
        /// Stores the references, attaches forwarders for each part that the mask selects and the
        /// component provides, sets Initialized, runs OnInitialize, and raises IdeInitialized last.
        /// </summary>
        private void Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            // Both references are stored even when null. A null IdeCom skips every subscription,
            // but the handler still ends up initialized and IdeInitialized still fires.
            _IdeCom = ideCom;
            _IdeApp = ideApp;

            if (_IdeCom != null)
            {
                // The owner command events use a raw bit test instead of HasFlag, so any shared
                // bit with 5 is enough. For example, a mask value of 1 gives 1 & 5 = 1 > 0, so the
                // events are attached.
                if (((int)_ComMsg & 5) > 0 && _IdeCom.MdiOwner != null)
                {
                    _IdeCom.MdiOwner.IdeCmdExecute += IdeOwner_CmdExecute;
                    _IdeCom.MdiOwner.IdeCmdUpdate += IdeOwner_CmdUpdate;
                }
                // Attaches six Menus forwarders. IdeMenuPopup is not among them.
                if (_ComMsg.HasFlag(IdeComMsg.Menus) && _IdeCom.Menus != null)
                {
                    _IdeCom.Menus.IdeMenuExecute += IdeMenus_Execute;
                    _IdeCom.Menus.IdeMenuUpdate += IdeMenus_Update;
                    _IdeCom.Menus.IdeMenuNotify += IdeMenus_Notify;
                    _IdeCom.Menus.IdeTab += IdeMenus_Tab;
                    _IdeCom.Menus.IdeStatusPaneClick += IdeMenus_StatusPaneClick;
                    _IdeCom.Menus.IdeStatusPaneDoubleClick += IdeMenus_StatusPaneDoubleClick;
                }
                if (_ComMsg.HasFlag(IdeComMsg.Panes) && _IdeCom.Panes != null)
                {
                    _IdeCom.Panes.IdePaneAttach += IdePanes_Attach;
                    _IdeCom.Panes.IdePaneAction += IdePanes_Action;
                    _IdeCom.Panes.IdePanePopupMenu += IdePanes_PopupMenu;
                }
                if (_ComMsg.HasFlag(IdeComMsg.TaskManager) && _IdeCom.TaskPanel != null)
                {
                    _IdeCom.TaskPanel.IdeTaskExecute += IdeTskMngr_Execute;
                    _IdeCom.TaskPanel.IdeTaskUpdate += IdeTskMngr_Update;
                }
                // Attaches eleven Folders forwarders, each matched by a detach in Uninitialize.
                if (_ComMsg.HasFlag(IdeComMsg.Folders) && _IdeCom.Folders != null)
                {
                    _IdeCom.Folders.IdeFolderBeforeSelect += IdeFolders_BeforeSelect;
                    _IdeCom.Folders.IdeFolderAfterSelect += IdeFolders_AfterSelect;
                    _IdeCom.Folders.IdeFolderClick += IdeFolders_NodeClick;
                    _IdeCom.Folders.IdeFolderDoubleClick += IdeFolders_NodeDoubleClick;
                    _IdeCom.Folders.IdeFolderBeforeExpand += IdeFolders_BeforeExpand;
                    _IdeCom.Folders.IdeFolderRightClick += IdeFolders_RightClick;
                    _IdeCom.Folders.IdeFolderItemDrag += IdeFolders_ItemDrag;
                    _IdeCom.Folders.IdeFolderDragOver += IdeFolders_DragOver;
                    _IdeCom.Folders.IdeFolderDragDrop += IdeFolders_DragDrop;
                    _IdeCom.Folders.IdeFolderToolTip += IdeFolders_ToolTip;

                    _IdeCom.Folders.IdeFolderFocused += IdeFolders_Focused;
                }
            }

            // Set before OnInitialize, so the hook and the IdeInitialized subscribers after it all
            // see Initialized as true.
            _Initialized = true;

            this.OnInitialize();

            // Raised last, after the subclass setup, with this handler as sender and
            // EventArgs.Empty as args.
            RaiseIdeInitialized(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs after the forwarders are attached, so a subclass can read the pass-through
        /// properties here when a component was supplied.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>
        /// Disposing does not detach the forwarders; the host must call IHandler.Uninitialize for
        /// that.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Protected virtual no-op that subclasses override for their own cleanup.
        /// </summary>
        protected virtual void Dispose()
        {
        }

        #region Constructors
        /// <summary>
        /// The default constructor passes IdeComMsg.All as the mask.
        /// </summary>
        protected IdeHandler() : 
            this(IdeComMsg.All)
        {
        }

        /// <summary>
        /// The mask cannot change after construction because the field is readonly, so the attach
        /// and detach passes always see the same value.
        /// </summary>
        protected IdeHandler(IdeComMsg msg)
            : base()
        {
            _ComMsg = msg;
        }
        #endregion
    }
}
