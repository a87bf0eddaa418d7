using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Base class just like Form, but supports all IDE events and properties, including sending and receiving messages.
    /// </summary>
    public class IdeForm : Form, IHandler, IMsgHandler
    {
        #region private fields
        private IdeCom _IdeCom;
        private IdeApp _IdeApp;
        private bool _Initialized = false;
        private bool _IsLoaded = false;
        private bool _IsClosing = false;
        private bool _Initiated = false;
        private bool _IsShown;
        #endregion

        #region protected constructs
        /// <summary>
        /// Gets an instance of the IDE singleton class for COM API calls.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        protected internal virtual IdeCom IdeCom => _IdeCom;

        /// <summary>
        /// Gets whether an instance of the IDE singleton class for COM API calls exists.
        /// </summary>
        [Browsable(false)]
        protected internal bool HasIdeCom => _IdeCom != null;

        /// <summary>
        /// Returns the IDE main form or null reference if not present.
        /// </summary>
        [Browsable(false)]
        public virtual IdeForm MdiOwner => _IdeCom?.MdiOwner;

        /// <summary>
        /// Returns the IDE MdiClient reference or null if not present.
        /// </summary>
        [Browsable(false)]
        public virtual MdiClient MdiClient => _IdeCom?.MdiClient;

        /// <summary>
        /// Returns the IDE main menu or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeMenus Menus => _IdeCom?.Menus;

        /// <summary>
        /// Returns the IDE panes or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdePanes Panes => _IdeCom.Panes;

        /// <summary>
        /// Returns the IDE task panel or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeTaskPanel TaskPanel => _IdeCom.TaskPanel;

        /// <summary>
        /// Returns the IDE search bar or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeSearchBar SearchBar => _IdeCom.SearchBar;

        /// <summary>
        /// Returns the IDE error list or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeErrorList ErrorList => _IdeCom.ErrorList;

        /// <summary>
        /// Returns the IDE document view window or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeDocView DocView => _IdeCom.DocView;

        /// <summary>
        /// Returns the IDE calculation view window or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeCalView CalView => _IdeCom.CalView;

        /// <summary>
        /// Returns the IDE workspace folders window or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeFolders Folders => _IdeCom?.Folders;

        /// <summary>
        /// Returns the IDE Windows Explorer window or null reference if not present.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeExplorer Explorer => _IdeCom.Explorer;

        /// <summary>
        /// Returns the IDE window manager or null reference if not present.
        /// </summary>
        [Browsable(false)]
        public virtual IWindows Windows => _IdeCom.Windows;
        #endregion

        #region public constructs
        /// <summary>
        /// Returns whether this form is the active tab.
        /// </summary>
        /// <returns></returns>
        public bool IsActiveTab()
        {
            return _IdeCom.IsActiveTab(this);
        }

        /// <summary>
        /// Returns whether the specified form is the active tab.
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public bool IsActiveTab(Form form)
        {
            return _IdeCom.IsActiveTab(form);
        }

        /// <summary>
        /// Returns whether the specified window handle is the active tab.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public bool IsActiveTab(IntPtr handle)
        {
            return _IdeCom.IsActiveTab(handle);
        }

        /// <summary>
        /// Returns whether the active tab's form type is one of those specified.
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public bool IsActiveTab(params Type[] types)
        {
            return _IdeCom.IsActiveTab(types);
        }

        /// <summary>
        /// Activates the tab for this <see cref="IdeForm"/> and brings it to the front so it is visible.
        /// </summary>
        /// <returns></returns>
        public void ActivateTab()
        {
            // The owner is activated first, so that activating this form brings its tab to the
            // front.
            MdiOwner?.Activate();
            Activate();
        }
        #endregion

        #region status bar
        /// <summary>
        /// Sets the text in the current color in the status bar for a brief period of time.
        /// </summary>
        public void SetStatusText(string text)
        {
            Menus?.SetStatusText(text);
        }

        /// <summary>
        /// Sets the text in the status bar using the specified style for a brief period of time.
        /// </summary>
        public void SetStatusText(string text, StatusStyle style)
        {
            Menus?.SetStatusText(text, style);
        }

        /// <summary>
        /// Sets the text in the status bar using the specified colors for a brief period of time.
        /// </summary>
        public void SetStatusText(string text, Color backColor, Color foreColor)
        {
            Menus?.SetStatusText(text, backColor, foreColor);
        }

        /// <summary>
        /// Reverts to the default color scheme for the status bar.
        /// </summary>
        public void ResetStatusStyle()
        {
            Menus?.ResetStatusStyle();
        }

        /// <summary>
        /// Clears the current status text.
        /// </summary>
        public void ClearStatusText()
        {
            Menus?.ClearStatusText();
        }

        /// <summary>
        /// Sets the text in the current color in the status bar after the existing status text.
        /// </summary>
        public void SetInfoStatusText(string text)
        {
            Menus?.SetInfoStatusText(text);
        }

        /// <summary>
        /// Clears the retained current status text.
        /// </summary>
        public void ClearInfoStatusText()
        {
            Menus?.ClearInfoStatusText();
        }

        /// <summary>
        /// Displays the specified location in the status bar.
        /// </summary>
        /// <param name="location"></param>
        public void SetLineStatusInfo(Point location)
        {
            Menus?.SetLineStatusInfo(location);
        }

        /// <summary>
        /// Clears the status line information display from the status bar line info pane.
        /// </summary>
        public void ClearLineStatusInfo()
        {
            Menus?.ClearLineStatusInfo();
        }
        #endregion

        #region protected constructs
        /// <summary>
        /// Gets a direct interface to the IDE in application initialization instances.
        /// </summary>
        [Browsable(false)]
        protected internal virtual IdeApp IdeApp => _IdeApp;

        /// <summary>
        /// Gets whether a direct interface to the IDE in application initialization instances exists.
        /// </summary>
        [Browsable(false)]
        protected internal bool HasIdeApp => _IdeApp != null;
        #endregion

        #region public construts
        /// <summary>
        /// Gets the IDE dialogs instance.
        /// </summary>
        [Browsable(false)]
        public virtual Dialogs.CommonDialogs Dialogs => _IdeApp.Dialogs;
        #endregion

        #region IDE events
        #region Folders & Explorer
        /// <summary>
        /// Occurs after a folder node is selected and focus is given to the tree view.
        /// </summary>
        public event IdeEventHandler IdeFolderFocused
        {
            // Handlers are kept in a list that is created on first subscribe. The same handler can
            // be added more than once, and each remove takes out only one copy.
            add => (e_IdeFolderFocused ?? (e_IdeFolderFocused = new List<IdeEventHandler>())).Add(value);
            remove => e_IdeFolderFocused?.Remove(value);
        }
        private List<IdeEventHandler> e_IdeFolderFocused;
        /// <summary>
        /// Raises the <see cref="IdeEventHandler"/> event when a folder node is selected and focus is given to the tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderFocused(object sender, Core.HandleableEventArgs e)
        {
            // Null entries are skipped when the event is raised.
            e_IdeFolderFocused?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a drag drop event occurs on the workspace folders tree view.
        /// </summary>
        public event IdeFolderDragNodeEventHandler IdeFolderDragDrop
        {
            add => (e_IdeFolderDragDrop ?? (e_IdeFolderDragDrop = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            remove => e_IdeFolderDragDrop?.Remove(value);
        }
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragDrop;
        /// <summary>
        /// Raises the <see cref="IdeFolderDragNodeEventHandler"/> event when a drag drop event occurs on the workspace folders tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderDragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderDragDrop?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a drag over event occurs on the workspace folders tree view.
        /// </summary>
        public event IdeFolderDragNodeEventHandler IdeFolderDragOver
        {
            add => (e_IdeFolderDragOver ?? (e_IdeFolderDragOver = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            remove => e_IdeFolderDragOver?.Remove(value);
        }
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragOver;
        /// <summary>
        /// Raises the <see cref="IdeFolderDragNodeEventHandler"/> event when a drag over event occurs on the workspace folders tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderDragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderDragOver?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a drag begins on the workspace folders tree view.
        /// </summary>
        public event IdeFolderDragNodeEventHandler IdeFolderItemDrag
        {
            add => (e_IdeFolderItemDrag ?? (e_IdeFolderItemDrag = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            remove => e_IdeFolderItemDrag?.Remove(value);
        }
        private List<IdeFolderDragNodeEventHandler> e_IdeFolderItemDrag;
        /// <summary>
        /// Raises the <see cref="IdeFolderDragNodeEventHandler"/> event when a drag begins on the workspace folders tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderItemDrag?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a right click message on a workspace folder is to be displayed so may set the popup menu to be a different one.
        /// </summary>
        public event IdeFolderRightClickEventHandler IdeFolderRightClick
        {
            add => (e_IdeFolderRightClick ?? (e_IdeFolderRightClick = new List<IdeFolderRightClickEventHandler>())).Add(value);
            remove => e_IdeFolderRightClick?.Remove(value);
        }
        private List<IdeFolderRightClickEventHandler> e_IdeFolderRightClick;
        /// <summary>
        /// Raises the <see cref="IdeFolderRightClickEventHandler"/> event when a right click message on a workspace folder is to be displayed so may set the popup menu to be a different one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderRightClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderRightClick?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs before a folder node is expanded in the workspace folder tree.
        /// </summary>
        public event IdeFolderBeforeExpandEventHandler IdeFolderBeforeExpand
        {
            add => (e_IdeFolderBeforeExpand ?? (e_IdeFolderBeforeExpand = new List<IdeFolderBeforeExpandEventHandler>())).Add(value);
            remove => e_IdeFolderBeforeExpand?.Remove(value);
        }
        private List<IdeFolderBeforeExpandEventHandler> e_IdeFolderBeforeExpand;
        /// <summary>
        /// Raises the <see cref="IdeFolderBeforeExpandEventHandler"/> event when a folder node is expanded in the workspace folder tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderBeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderBeforeExpand?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a workspace folder is double clicked in the workspace folder tree.
        /// </summary>
        public event IdeFolderNodeClickEventHandler IdeFolderDoubleClick
        {
            add => (e_IdeFolderDoubleClick ?? (e_IdeFolderDoubleClick = new List<IdeFolderNodeClickEventHandler>())).Add(value);
            remove => e_IdeFolderDoubleClick?.Remove(value);
        }
        private List<IdeFolderNodeClickEventHandler> e_IdeFolderDoubleClick;
        /// <summary>
        /// Raises the <see cref="IdeFolderNodeClickEventHandler"/> event when a workspace folder is double clicked in the workspace folder tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderDoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderDoubleClick?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs before a tool tip message is displayed as the mouse hovers over a folder node so may set the tool tip to be different than the one already determined.
        /// </summary>
        public event IdeFolderNodeToolTipEventHandler IdeFolderToolTip
        {
            add => (e_IdeFolderToolTip ?? (e_IdeFolderToolTip = new List<IdeFolderNodeToolTipEventHandler>())).Add(value);
            remove => e_IdeFolderToolTip?.Remove(value);
        }
        private List<IdeFolderNodeToolTipEventHandler> e_IdeFolderToolTip;
        /// <summary>
        /// Raises the <see cref="IdeFolderNodeToolTipEventHandler"/> event before a tool tip message is displayed as the mouse hovers over a folder node so may set the tool tip to be different than the one already determined.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            e_IdeFolderToolTip?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a workspace folder is single clicked in the workspace folder tree.
        /// </summary>
        public event IdeFolderNodeClickEventHandler IdeFolderClick
        {
            add => (e_IdeFolderClick ?? (e_IdeFolderClick = new List<IdeFolderNodeClickEventHandler>())).Add(value);
            remove => e_IdeFolderClick?.Remove(value);
        }
        private List<IdeFolderNodeClickEventHandler> e_IdeFolderClick;
        /// <summary>
        /// Raises the <see cref="IdeFolderNodeClickEventHandler"/> event when a workspace folder is single clicked in the workspace folder tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderClick?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs after a folder node is selected in the workspace folder tree.
        /// </summary>
        public event IdeFolderAfterSelectEventHandler IdeFolderAfterSelect
        {
            add => (e_IdeFolderAfterSelect ?? (e_IdeFolderAfterSelect = new List<IdeFolderAfterSelectEventHandler>())).Add(value);
            remove => e_IdeFolderAfterSelect?.Remove(value);
        }
        private List<IdeFolderAfterSelectEventHandler> e_IdeFolderAfterSelect;
        /// <summary>
        /// Raises the <see cref="IdeFolderAfterSelectEventHandler"/> event after a folder node is selected in the workspace folder tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderAfterSelect?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs before a folder node is selected in the workspace folder tree.
        /// </summary>
        public event IdeFolderBeforeSelectEventHandler IdeFolderBeforeSelect
        {
            add => (e_IdeFolderBeforeSelect ?? (e_IdeFolderBeforeSelect = new List<IdeFolderBeforeSelectEventHandler>())).Add(value);
            remove => e_IdeFolderBeforeSelect?.Remove(value);
        }
        private List<IdeFolderBeforeSelectEventHandler> e_IdeFolderBeforeSelect;
        /// <summary>
        /// Raises the <see cref="IdeFolderBeforeSelectEventHandler"/> event before a folder node is selected in the workspace folder tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFolderBeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderBeforeSelect?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion

        #region Task panel
        /// <summary>
        /// Occurs when a task panel item is to be updated (menu items & toolbar buttons) in the IDE.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskUpdate
        {
            add => (e_IdeTaskUpdate ?? (e_IdeTaskUpdate = new List<IdeTaskCmdEventHandler>())).Add(value);
            remove => e_IdeTaskUpdate?.Remove(value);
        }
        private List<IdeTaskCmdEventHandler> e_IdeTaskUpdate;
        /// <summary>
        /// Raises the <see cref="IdeTaskCmdEventHandler"/> event when a task panel item is to be updated (menu items & toolbar buttons) in the IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeTaskUpdate(object sender, IdeTaskCmdEventArgs e)
        {
            e_IdeTaskUpdate?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a task panel item command is executed from the IDE.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskExecute
        {
            add => (e_IdeTaskExecute ?? (e_IdeTaskExecute = new List<IdeTaskCmdEventHandler>())).Add(value);
            remove => e_IdeTaskExecute?.Remove(value);
        }
        private List<IdeTaskCmdEventHandler> e_IdeTaskExecute;
        /// <summary>
        /// Raises the <see cref="IdeTaskCmdEventHandler"/> event when a task panel item command is executed from the IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeTaskExecute(object sender, IdeTaskCmdEventArgs e)
        {
            e_IdeTaskExecute?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion

        #region Panes
        /// <summary>
        /// Occurs when a tool pane's attached or displayed.
        /// </summary>
        [CLSCompliant(false)]
        public event IdePaneActionEventHandler IdePaneAction
        {
            add => (e_IdePaneAction ?? (e_IdePaneAction = new List<IdePaneActionEventHandler>())).Add(value);
            remove => e_IdePaneAction?.Remove(value);
        }
        private List<IdePaneActionEventHandler> e_IdePaneAction;
        /// <summary>
        /// Raises the <see cref="IdePaneActionEventHandler"/> event when a tool pane's attached or displayed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdePaneAction(object sender, IdePaneActionEventArgs e)
        {
            e_IdePaneAction?.ForEach(h => h?.Invoke(sender, e), e);
        }

        /// <summary>
        /// Occurs when a tool pane popup menu is displayed.
        /// </summary>
        [CLSCompliant(false)]
        public event IdePaneEventHandler IdePanePopupMenu
        {
            add => (e_IdePanePopupMenu ?? (e_IdePanePopupMenu = new List<IdePaneEventHandler>())).Add(value);
            remove => e_IdePanePopupMenu?.Remove(value);
        }
        private List<IdePaneEventHandler> e_IdePanePopupMenu;
        /// <summary>
        /// Raises the <see cref="IdePaneEventHandler"/> when a tool pane popup menu is displayed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdePanePopupMenu(object sender, IdePaneEventArgs e)
        {
            e_IdePanePopupMenu?.ForEach(e, h => h?.Invoke(sender, e));
        }

        #region IdePaneAttach event
        /// <summary>
        /// Occurs when a tool pane is scheduled to be attached.
        /// </summary>
        [CLSCompliant(false)]
        public event IdePaneEventHandler IdePaneAttach
        {
            add => (e_IdePaneAttach ?? (e_IdePaneAttach = new List<IdePaneEventHandler>())).Add(value);
            remove => e_IdePaneAttach?.Remove(value);
        }
        private List<IdePaneEventHandler> e_IdePaneAttach;
        /// <summary>
        /// Raises the <see cref="IdePaneEventHandler"/> event when a tool pane is attached.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdePaneAttach(object sender, IdePaneEventArgs e)
        {
            e_IdePaneAttach?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion
        #endregion

        #region Status bar
        /// <summary>
        /// Occurs when a status bar pane is double-clicked.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneDoubleClick
        {
            add => (e_IdeStatusPaneDoubleClick ?? (e_IdeStatusPaneDoubleClick = new List<IdeStatusPaneEventHandler>())).Add(value);
            remove => e_IdeStatusPaneDoubleClick?.Remove(value);
        }
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneDoubleClick;
        /// <summary>
        /// Raises the <see cref="IdeStatusPaneEventHandler"/> event when a status bar pane is double-clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            e_IdeStatusPaneDoubleClick?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a status bar pane is single-clicked.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneClick
        {
            add => (e_IdeStatusPaneClick ?? (e_IdeStatusPaneClick = new List<IdeStatusPaneEventHandler>())).Add(value);
            remove => e_IdeStatusPaneClick?.Remove(value);
        }
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneClick;
        /// <summary>
        /// Raises the <see cref="IdeStatusPaneEventHandler"/> event when a status bar pane is single-clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeStatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            e_IdeStatusPaneClick?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion

        #region Menu bar
        /// <summary>
        /// Occurs when a menu tip message is to be displayed before it is displayed so may set the tip to be different than the one already determined.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeMenuTabEventHandler IdeTab
        {
            add => (e_IdeTab ?? (e_IdeTab = new List<IdeMenuTabEventHandler>())).Add(value);
            remove => e_IdeTab?.Remove(value);
        }
        private List<IdeMenuTabEventHandler> e_IdeTab;
        /// <summary>
        /// Raises the <see cref="IdeMenuTabEventHandler"/> event when a menu tip message is to be displayed before it is displayed so may set the tip to be different than the one already determined.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeTab(object sender, IdeMenuTabEventArgs e)
        {
            e_IdeTab?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a popup menu is to be displayed before any menu items belonging to the popup have been updated.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeMenuPopupEventHandler IdeMenuPopup
        {
            add => (e_IdeMenuPopup ?? (e_IdeMenuPopup = new List<IdeMenuPopupEventHandler>())).Add(value);
            remove => e_IdeMenuPopup?.Remove(value);
        }
        private List<IdeMenuPopupEventHandler> e_IdeMenuPopup;
        /// <summary>
        /// Raises the <see cref="IdeMenuPopupEventHandler"/> event when a popup menu is to be displayed before any menu items belonging to the popup have been updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeMenuPopup(object sender, IdeMenuPopupEventArgs e)
        {
            e_IdeMenuPopup?.ForEach(h => h?.Invoke(sender, e), e);
        }

        /// <summary>
        /// Occurs when a popup menu is to be displayed after it's menu items have been updated.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeMenuNotifyEventHandler IdeMenuNotify
        {
            add => (e_IdeMenuNotify ?? (e_IdeMenuNotify = new List<IdeMenuNotifyEventHandler>())).Add(value);
            remove => e_IdeMenuNotify?.Remove(value);
        }
        private List<IdeMenuNotifyEventHandler> e_IdeMenuNotify;
        /// <summary>
        /// Raises the <see cref="IdeMenuNotifyEventHandler"/> event when a popup menu is to be displayed after it's menu items have been updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeMenuNotify(object sender, IdeMenuNotifyEventArgs e)
        {
            e_IdeMenuNotify?.ForEach(h => h?.Invoke(sender, e), e);
        }

        /// <summary>
        /// Occurs when menu or toolbar items are to be updated (each time its associated popup menu is displayed).
        /// </summary>
        [CLSCompliant(false)]
        public event IdeMenuActionEventHandler IdeMenuUpdate
        {
            add => (e_IdeMenuUpdate ?? (e_IdeMenuUpdate = new List<IdeMenuActionEventHandler>())).Add(value);
            remove => e_IdeMenuUpdate?.Remove(value);
        }
        private List<IdeMenuActionEventHandler> e_IdeMenuUpdate;
        /// <summary>
        /// Raises the <see cref="IdeMenuActionEventHandler"/> event when a menu or toolbar item is to be updated (each time its associated popup menu is displayed).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeMenuUpdate(object sender, IdeMenuActionEventArgs e)
        {
            e_IdeMenuUpdate?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a menu item or toolbar button action is about to execute its command.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeMenuCmdEventHandler IdeMenuExecute
        {
            add => (e_IdeMenuExecute ?? (e_IdeMenuExecute = new List<IdeMenuCmdEventHandler>())).Add(value);
            remove => e_IdeMenuExecute?.Remove(value);
        }
        private List<IdeMenuCmdEventHandler> e_IdeMenuExecute;
        /// <summary>
        /// Raises the <see cref="IdeMenuCmdEventHandler"/> event when a menu item or toolbar button action is about to execute its command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeMenuExecute(object sender, IdeMenuCmdEventArgs e)
        {
            e_IdeMenuExecute?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a shortcut accelerator key command is to be updated.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler IdeCmdUpdate
        {
            add => (e_IdeCmdUpdate ?? (e_IdeCmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value);
            remove => e_IdeCmdUpdate?.Remove(value);
        }
        private List<IdeCmdUpdateEventHandler> e_IdeCmdUpdate;
        /// <summary>
        /// Raises the <see cref="IdeCmdUpdateEventHandler"/> event when a shortcut accelerator key command is to be updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            e_IdeCmdUpdate?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a shortcut accelerator key command is about to execute its command.
        /// </summary>
        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler IdeCmdExecute
        {
            add => (e_IdeCmdExecute ?? (e_IdeCmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value);
            remove => e_IdeCmdExecute?.Remove(value);
        }
        private List<IdeCmdExecuteEventHandler> e_IdeCmdExecute;
        /// <summary>
        /// Raises the <see cref="IdeCmdExecuteEventHandler"/> event when a shortcut accelerator key command is about to execute its command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CLSCompliant(false)]
        protected internal void RaiseIdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            e_IdeCmdExecute?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion

        #region Gdm.Ide
        /// <summary>
        /// Occurs when the window becomes the selected window and focus is set to it.
        /// </summary>
        public event IdeEventHandler IdeFocused
        {
            add => (e_IdeFocused ?? (e_IdeFocused = new List<IdeEventHandler>())).Add(value);
            remove => e_IdeFocused?.Remove(value);
        }
        private List<IdeEventHandler> e_IdeFocused;
        /// <summary>
        /// Raises the <see cref="IdeEventHandler"/> event when the window becomes the selected window and focus is set to it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeFocused(object sender, Core.HandleableEventArgs e)
        {
            e_IdeFocused?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when an instance or a module file is importing.
        /// </summary>
        public event Base.ExecutionEventHandler IdeImported
        {
            add => (e_IdeImported ?? (e_IdeImported = new List<Base.ExecutionEventHandler>())).Add(value);
            remove => e_IdeImported?.Remove(value);
        }
        private List<Base.ExecutionEventHandler> e_IdeImported;
        /// <summary>
        /// Raises the <see cref="Base.ExecutionEventHandler"/> event when an instance or a module file is importing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeImported(object sender, Base.ExecutionEventArgs e)
        {
            e_IdeImported?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs for elements that need to preserve items for execution (e.g. pipe, callable, command, report, and crosstab).
        /// </summary>
        public event Base.ExecutionEventHandler IdeItemExecution
        {
            add => (e_IdeItemExecution ?? (e_IdeItemExecution = new List<Base.ExecutionEventHandler>())).Add(value);
            remove => e_IdeItemExecution?.Remove(value);
        }
        private List<Base.ExecutionEventHandler> e_IdeItemExecution;
        /// <summary>
        /// Raises the <see cref="Base.ExecutionEventHandler"/> event for elements that need to preserve items for execution (e.g. pipe, callable, command, report, and crosstab).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeItemExecution(object sender, Base.ExecutionEventArgs e)
        {
            e_IdeItemExecution?.ForEach(h => h?.Invoke(sender, e), e);
        }

        /// <summary>
        /// Occurs when settings in the Environment Settings have changed or page is loaded.
        /// </summary>
        public event Settings.OnSettingPageEventHandler IdeSettingsChanged
        {
            add => (e_IdeSettingsChanged ?? (e_IdeSettingsChanged = new List<Settings.OnSettingPageEventHandler>())).Add(value);
            remove => e_IdeSettingsChanged?.Remove(value);
        }
        private List<Settings.OnSettingPageEventHandler> e_IdeSettingsChanged;
        /// <summary>
        /// Raises the <see cref="Settings.OnSettingPageEventHandler"/> event when settings have changed or a settings page is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeSettingsChanged(object sender, Settings.SettingEventArgs e)
        {
            e_IdeSettingsChanged?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when the window ceases to be the selected window and focus is leaving.
        /// </summary>
        public event IdeEventHandler IdeDisconnecting
        {
            add => (e_IdeDisconnecting ?? (e_IdeDisconnecting = new List<IdeEventHandler>())).Add(value);
            remove => e_IdeDisconnecting?.Remove(value);
        }
        private List<IdeEventHandler> e_IdeDisconnecting;
        /// <summary>
        /// Raises the <see cref="IdeEventHandler"/> event when the window ceases to be the selected window and focus is leaving.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeDisconnecting(object sender, Core.HandleableEventArgs e)
        {
            e_IdeDisconnecting?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when the the window initiates.
        /// </summary>
        public event EventHandler IdeInitiate
        {
            add => (e_IdeInitiate ?? (e_IdeInitiate = new List<EventHandler>())).Add(value);
            remove => e_IdeInitiate?.Remove(value);
        }
        private List<EventHandler> e_IdeInitiate;
        /// <summary>
        /// Raises the <see cref="EventHandler"/> event when the window initiates.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeInitiate(object sender, EventArgs e)
        {
            e_IdeInitiate?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when the the security policies change.
        /// </summary>
        public event EventHandler IdePoliciesChanged
        {
            add => (e_IdePoliciesChanged ?? (e_IdePoliciesChanged = new List<EventHandler>())).Add(value);
            remove => e_IdePoliciesChanged?.Remove(value);
        }
        private List<EventHandler> e_IdePoliciesChanged;
        /// <summary>
        /// Raises the <see cref="EventHandler"/> event when the the security policies change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdePoliciesChanged(object sender, EventArgs e)
        {
            e_IdePoliciesChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when the the window interface to the IDE is initialized.
        /// </summary>
        public event EventHandler IdeInitialized
        {
            add => (e_IdeInitialized ?? (e_IdeInitialized = new List<EventHandler>())).Add(value);
            remove => e_IdeInitialized?.Remove(value);
        }
        private List<EventHandler> e_IdeInitialized;
        /// <summary>
        /// Raises the <see cref="EventHandler"/> event when the the window interface to the IDE is initialized.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeInitialized(object sender, EventArgs e)
        {
            e_IdeInitialized?.ToList().ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a row in the error list is double clicked.
        /// </summary>
        public event Controls.ErrorListEventHandler IdeErrorListDoubleClick
        {
            add => (e_IdeErrorListDoubleClick ?? (e_IdeErrorListDoubleClick = new List<Controls.ErrorListEventHandler>())).Add(value);
            remove => e_IdeErrorListDoubleClick?.Remove(value);
        }
        private List<Controls.ErrorListEventHandler> e_IdeErrorListDoubleClick;
        /// <summary>
        /// Raises the <see cref="Controls.ErrorListEventHandler"/> event when a row in the error list is double clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeErrorListDoubleClick(object sender, Controls.ErrorListEventArgs e)
        {
            e_IdeErrorListDoubleClick?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when the text entry mode is toggled between insert and overwrite modes.
        /// </summary>
        public event EventHandler IdeOverwriteModeChanged
        {
            add => (e_IdeOverwriteModeChanged ?? (e_IdeOverwriteModeChanged = new List<EventHandler>())).Add(value);
            remove => e_IdeOverwriteModeChanged?.Remove(value);
        }
        private List<EventHandler> e_IdeOverwriteModeChanged;
        /// <summary>
        /// Raises the <see cref="EventHandler"/> event when the text entry mode is toggled between insert and overwrite modes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeOverwriteModeChanged(object sender, EventArgs e)
        {
            e_IdeOverwriteModeChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when a child window becomes the active tab within its main window.
        /// </summary>
        public event EventHandler IdeChildActivate
        {
            add => (e_IdeChildActivate ?? (e_IdeChildActivate = new List<EventHandler>())).Add(value);
            remove => e_IdeChildActivate?.Remove(value);
        }
        private List<EventHandler> e_IdeChildActivate;
        /// <summary>
        /// Raises the <see cref="EventHandler"/> event when a child window becomes the active tab within its main window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeChildActivate(object sender, EventArgs e)
        {
            e_IdeChildActivate?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Occurs when sending or handling any messages sent or broadcast within the IDE or from third party extension libraries registered within the IDE.
        /// </summary>
        public event IdeMsgEventHandler IdeMessage
        {
            add => (e_IdeMessage ?? (e_IdeMessage = new List<IdeMsgEventHandler>())).Add(value);
            remove => e_IdeMessage?.Remove(value);
        }
        private List<IdeMsgEventHandler> e_IdeMessage;
        /// <summary>
        /// Raises the <see cref="IdeMsgEventHandler"/> event when sending or handling any messages sent or broadcast within the IDE or from third party extension libraries registered within the IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseIdeMessage(object sender, IdeMsgEventArgs e)
        {
            e_IdeMessage?.ForEach(e, h => h?.Invoke(sender, e));
        }
        #endregion
        #endregion

        #region IMsgHandler implementation
        void IMsgHandler.AddAction(int id)
        {
            AddAction(id);
        }
        /// <summary>
        /// Adds an IDE menu, toolbar, task panel item or shortcut accelerator key <see cref="XtremeCommandBars.CommandBarAction"/>  command update (e.g. <see cref="IdeMsg.MenuUpdate"/>  message) by its unique command id.
        /// </summary>
        /// <param name="id"></param>
        protected internal void AddAction(int id)
        {
            _CmdIds.Add(id);
        }

        void IMsgHandler.AddActions(IEnumerable<int> ids)
        {
            AddActions(ids);
        }
        /// <summary>
        /// Adds a list of IDE menu, toolbar, task panel item or shortcut accelerator key <see cref="XtremeCommandBars.CommandBarAction"/> command updates (e.g. <see cref="IdeMsg.CmdUpdate"/>  messages) by their unique command ids.
        /// </summary>
        /// <param name="ids"></param>
        protected internal void AddActions(IEnumerable<int> ids)
        {
            _CmdIds.UnionWith(ids);
        }

        void IMsgHandler.RemoveAction(int id)
        {
            RemoveAction(id);
        }
        /// <summary>
        /// Removes an individual IDE menu, toolbar, task panel item or shortcut accelerator key <see cref="XtremeCommandBars.CommandBarAction"/>  command updates (e.g. <see cref="IdeMsg.CmdUpdate"/>  message) from the list by its unique command id.
        /// </summary>
        /// <param name="id"></param>
        protected internal void RemoveAction(int id)
        {
            _CmdIds.Remove(id);
        }

        void IMsgHandler.ClearActions()
        {
            ClearActions();
        }
        /// <summary>
        /// Clears the list of IDE menu, toolbar, task panel item or shortcut accelerator key <see cref="XtremeCommandBars.CommandBarAction"/>  command updates (e.g. <see cref="IdeMsg.CmdUpdate"/>  message).
        /// </summary>
        protected internal void ClearActions()
        {
            _CmdIds.Clear();
        }

        bool IMsgHandler.HasAction(int id)
        {
            return HasAction(id);
        }
        /// <summary>
        /// Returns true if any IDE menu, toolbar, task panel item or shortcut accelerator key <see cref="XtremeCommandBars.CommandBarAction"/> command update (e.g. <see cref="IdeMsg.MenuUpdate"/>  message) is in the list.
        /// </summary>
        /// <param name="id"></param>
        protected internal virtual bool HasAction(int id)
        {
            return _CmdIds.Contains(id);
        }

        bool IMsgHandler.IsKeyOwned(KeyInfo key)
        {
            return IsKeyOwned(key);
        }
        /// <summary>
        /// Returns true if an IDE shortcut accelerator key is associated with the message's target or owner object, otherwise returns false.
        /// </summary>
        /// <param name="key"></param>
        protected internal virtual bool IsKeyOwned(KeyInfo key)
        {
            // By default no key is owned. Derived forms override this to claim keys.
            return false;
        }

        bool IMsgHandler.IsKeyOwned()
        {
            return IsKeyOwned();
        }
        /// <summary>
        /// Returns true if an IDE shortcut accelerator key is associated with the message's target or owner object, otherwise returns false.
        /// </summary>
        protected internal virtual bool IsKeyOwned()
        {
            // When there is no folders window or no selected node, KeyInfo.Empty is checked
            // instead.
            return IsKeyOwned(Folders?.SelNodeInfo ?? KeyInfo.Empty);
        }
       
        void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            ProcessMessage(sender, e);
        }
        /// <summary>
        /// Processes the received message event if this form's window handle intercepts the message at runtime.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal virtual void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            // Once a close has gone through and was not cancelled, every message is ignored.
            // Unhandled messages are then not passed to IdeMessage either.
            if (_IsClosing)
                return;

            bool handled = false;
            switch (e.Msg)
            {
                case IdeMsg.PoliciesChanged:
                    RaiseIdePoliciesChanged(sender, EventArgs.Empty);
                    handled = true;
                    break;
                case IdeMsg.Initialize:
                    // A wrong type in WParam or LParam becomes a null reference here, not an
                    // exception.
                    Initialize(e.WParam as IdeCom, e.LParam as IdeApp);
                    _Initialized = true;
                    handled = true;
                    break;
                case IdeMsg.ComOverride:
                    // The override applies only when the message was sent by this form. Other
                    // forms ignore it and leave it unhandled.
                    if (sender.Equals(this))
                    {
                        Initialize(e.WParam as IdeCom);
                        handled = true;
                    }
                    break;
                case IdeMsg.AppOverride:
                    if (sender.Equals(this))
                    {
                        Initialize(e.WParam as IdeApp);
                        handled = true;
                    }
                    break;
                case IdeMsg.Initiate:
                    Initiate();
                    _Initiated = true;
                    handled = true;
                    break;
                case IdeMsg.ChildActivate:
                    // This case and the overwrite and error list cases never set handled. They
                    // always continue to IdeMessage as well.
                    RaiseIdeChildActivate(sender, (EventArgs)e.WParam);
                    break;
                case IdeMsg.OverwriteMode:
                    RaiseIdeOverwriteModeChanged(sender, (EventArgs)e.WParam);
                    break;
                case IdeMsg.Disconnecting:
                    RaiseIdeDisconnecting(sender, (Core.HandleableEventArgs)e.WParam);
                    // The handled result comes from the subscribers' Handled value on the shared
                    // args object.
                    handled = ((Core.HandleableEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.Focused:
                    RaiseIdeFocused(sender, (Core.HandleableEventArgs)e.WParam);
                    handled = ((Core.HandleableEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.SettingsChanged:
                    RaiseIdeSettingsChanged(sender, (Settings.SettingEventArgs)e.WParam);
                    // For settings and executions, Cancel plays the role of handled.
                    handled = ((Settings.SettingEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.ItemExecution:
                    RaiseIdeItemExecution(sender, (Base.ExecutionEventArgs)e.WParam);
                    handled = ((Base.ExecutionEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.Imported:
                    RaiseIdeImported(sender, (Base.ExecutionEventArgs)e.WParam);
                    handled = ((Core.CancelableEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.ErrorListDoubleClick:
                    RaiseIdeErrorListDoubleClick(sender, (Controls.ErrorListEventArgs)e.WParam);
                    break;
                case IdeMsg.StatusPaneClick:
                    RaiseIdeStatusPaneClick(sender, (IdeStatusPaneEventArgs)e.WParam);
                    handled = ((IdeStatusPaneEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.StatusPaneDoubleClick:
                    RaiseIdeStatusPaneDoubleClick(sender, (IdeStatusPaneEventArgs)e.WParam);
                    handled = ((IdeStatusPaneEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.CmdExecute:
                    RaiseIdeCmdExecute(sender, (IdeCmdExecuteEventArgs)e.WParam);
                    handled = ((IdeCmdExecuteEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.CmdUpdate:
                    RaiseIdeCmdUpdate(sender, (IdeCmdUpdateEventArgs)e.WParam);
                    handled = ((IdeCmdUpdateEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.MenuExecute:
                    handled = ProcessMenuExecute(sender, e);
                    break;
                case IdeMsg.MenuUpdate:
                    handled = ProcessMenuUpdate(sender, e);
                    break;
                case IdeMsg.TaskExecute:
                    handled = ProcessTaskExecute(sender, e);
                    break;
                case IdeMsg.TaskUpdate:
                    handled = ProcessTaskUpdate(sender, e);
                    break;
                case IdeMsg.MenuPopup:
                    RaiseIdeMenuPopup(sender, (IdeMenuPopupEventArgs)e.WParam);
                    handled = ((IdeMenuPopupEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.MenuNotify:
                    RaiseIdeMenuNotify(sender, (IdeMenuNotifyEventArgs)e.WParam);
                    handled = ((IdeMenuNotifyEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.MenuTab:
                    RaiseIdeTab(sender, (IdeMenuTabEventArgs)e.WParam);
                    handled = ((IdeMenuTabEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.PaneAttach:
                    RaiseIdePaneAttach(sender, (IdePaneEventArgs)e.WParam);
                    handled = ((IdePaneEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.PaneAction:
                    RaiseIdePaneAction(sender, (IdePaneActionEventArgs)e.WParam);
                    handled = ((IdePaneActionEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.PanePopupMenu:
                    RaiseIdePanePopupMenu(sender, (IdePaneEventArgs)e.WParam);
                    handled = ((IdePaneEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderBeforeExpand:
                    RaiseIdeFolderBeforeExpand(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderBeforeSelect:
                    RaiseIdeFolderBeforeSelect(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderAfterSelect:
                    RaiseIdeFolderAfterSelect(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderClick:
                    RaiseIdeFolderClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderDoubleClick:
                    RaiseIdeFolderDoubleClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderRightClick:
                    RaiseIdeFolderRightClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    handled = ((IdeFolderNodeEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderItemDrag:
                    RaiseIdeFolderItemDrag(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    // For folder drag messages, Cancel counts as handled.
                    handled = ((IdeFolderDragNodeEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.FolderDragOver:
                    RaiseIdeFolderDragOver(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    handled = ((IdeFolderDragNodeEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.FolderDragDrop:
                    RaiseIdeFolderDragDrop(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    handled = ((IdeFolderDragNodeEventArgs)e.WParam).Cancel;
                    break;
                case IdeMsg.FolderToolTip:
                    RaiseIdeFolderToolTip(sender, (IdeFolderNodeToolTipEventArgs)e.WParam);
                    handled = ((IdeFolderNodeToolTipEventArgs)e.WParam).Handled;
                    break;
                case IdeMsg.FolderFocused:
                    RaiseIdeFolderFocused(sender, (Core.HandleableEventArgs)e.WParam);
                    handled = ((Core.HandleableEventArgs)e.WParam).Handled;
                    break;
                // These messages get no dedicated event and always reach the IdeMessage fallback.
                case IdeMsg.Closing:
                case IdeMsg.Close:
                case IdeMsg.Terminate:
                case IdeMsg.EnumPlugins:
                case IdeMsg.PluginMessage:
                case IdeMsg.BrowserSelectionChanged:
                case IdeMsg.BrowserRightClick:
                case IdeMsg.BrowserDoubleClick:
                case IdeMsg.BrowserRequestToolTip:
                case IdeMsg.SyncWorkspace:
                case IdeMsg.BrowserFiltersChanged:
                case IdeMsg.Subscribed:
                case IdeMsg.Unsubscribed:
                case IdeMsg.Notification:
                case IdeMsg.ConfigureMonitor:
                case IdeMsg.MonitorClosing:
                case IdeMsg.OfflineTimer:
                case IdeMsg.DiscardTimer:
                case IdeMsg.BrowserBeginDrag:
                case IdeMsg.Refresh:
                case IdeMsg.Timer:
                case IdeMsg.ServerStatus:
                case IdeMsg.BrowserDrawItem:
                case IdeMsg.BrowserDrawPreviewItem:
                case IdeMsg.BrowserButtonClick:
                case IdeMsg.BrowserRequestEdit:
                case IdeMsg.BrowserValueChanging:
                case IdeMsg.BrowserValueChanged:
                case IdeMsg.BrowserKeyDown:
                case IdeMsg.BrowserKeyUp:
                case IdeMsg.BrowserMouseDown:
                case IdeMsg.BrowserMouseUp:
                case IdeMsg.RelayNotification:
                case IdeMsg.PersistenceData:
                    break;
            }
            // A message no case marked as handled goes to IdeMessage subscribers as a fallback.
            // e.Cancel is then set to true whatever those subscribers did.
            if (!handled)
            {
                RaiseIdeMessage(sender, e);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Processes the menu execute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool ProcessMenuExecute(object sender, IdeMsgEventArgs e)
        {
            IdeMenuCmdEventArgs cmd = (IdeMenuCmdEventArgs)e.WParam;

            if (cmd.Handled)
                return cmd.Handled;

            // Unless the message is Direct, a command whose state has the Active or Parent bit
            // runs here only if its id was registered through AddAction. Returning false lets
            // routing go on to other forms.
            if (!e.Options.HasFlag(IdeMsgOption.Direct) && (cmd.State & (IdeCmdActionState.Active | IdeCmdActionState.Parent)) > 0 && !HasAction(cmd.CmdId))
                return false;

            RaiseIdeMenuExecute(sender, cmd);
            if (cmd.Handled)
                return cmd.Handled;

            // If no IdeMenuExecute subscriber handled the command, it is raised again as a generic
            // IdeCmdExecute. The result is copied back so the original args report it.
            IdeCmdExecuteEventArgs _cmd = new IdeCmdExecuteEventArgs(cmd);
            RaiseIdeCmdExecute(sender, _cmd);
            cmd.Handled = _cmd.Handled;
            return cmd.Handled;
        }

        /// <summary>
        /// Processes the menu update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool ProcessMenuUpdate(object sender, IdeMsgEventArgs e)
        {
            IdeMenuActionEventArgs update = (IdeMenuActionEventArgs)e.WParam;
            if (update.Handled)
                return update.Handled;

            // The same registration rule as execute applies here, but an unregistered command is
            // disabled and marked handled. That stops other forms from re-enabling it further
            // along the route.
            if (!e.Options.HasFlag(IdeMsgOption.Direct) && (update.State & (IdeCmdActionState.Active | IdeCmdActionState.Parent)) > 0 && !HasAction(update.CmdId))
            {
                update.Action.Enabled = false;
                update.Handled = true;
                return update.Handled;
            }

            RaiseIdeMenuUpdate(sender, update);
            if (update.Handled)
                return update.Handled;

            // If no IdeMenuUpdate subscriber handled the update, it falls back to IdeCmdUpdate.
            // Handled is copied back onto the original args.
            IdeCmdUpdateEventArgs _update = new IdeCmdUpdateEventArgs(update);
            RaiseIdeCmdUpdate(sender, _update);
            update.Handled = _update.Handled;
            return update.Handled;
        }
        /// <summary>
        /// Processes the task execute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool ProcessTaskExecute(object sender, IdeMsgEventArgs e)
        {
            IdeTaskCmdEventArgs cmd = (IdeTaskCmdEventArgs)e.WParam;
            if (cmd.Handled)
                return cmd.Handled;

            if (!e.Options.HasFlag(IdeMsgOption.Direct) && (cmd.State & (IdeCmdActionState.Active | IdeCmdActionState.Parent)) > 0 && !HasAction(cmd.CmdId))
                return false;

            RaiseIdeTaskExecute(sender, cmd);
            if (cmd.Handled)
                return cmd.Handled;

            // Task commands left unhandled fall back to the generic IdeCmdExecute event, the same
            // as menu commands.
            IdeCmdExecuteEventArgs _cmd = new IdeCmdExecuteEventArgs(cmd);
            RaiseIdeCmdExecute(sender, _cmd);
            cmd.Handled = _cmd.Handled;
            return cmd.Handled;
        }

        /// <summary>
        /// Processes the task update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool ProcessTaskUpdate(object sender, IdeMsgEventArgs e)
        {
            IdeTaskCmdEventArgs update = (IdeTaskCmdEventArgs)e.WParam;
            if (update.Handled)
                return update.Handled;

            // An unregistered task panel item is disabled and marked handled, the same way as in
            // ProcessMenuUpdate.
            if (!e.Options.HasFlag(IdeMsgOption.Direct) && (update.State & (IdeCmdActionState.Active | IdeCmdActionState.Parent)) > 0 && !HasAction(update.CmdId))
            {
                ((XtremeTaskPanel.ITaskPanelGroupItem)update.Item).Enabled = false;
                update.Handled = true;
                return update.Handled;
            }

            RaiseIdeTaskUpdate(sender, update);
            if (update.Handled)
                return update.Handled;

            // Task updates left unhandled fall back to IdeCmdUpdate, and the result is copied
            // back.
            IdeCmdUpdateEventArgs _update = new IdeCmdUpdateEventArgs(update);
            RaiseIdeCmdUpdate(sender, _update);
            update.Handled = _update.Handled;
            return update.Handled;
        }
        #endregion

        #region IMsgDispatcher  implementation
        IdeMsgEventArgs IMsgDispatcher.SendMessage(object sender, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, e);
        }

        /// <summary>
        /// Sends the given message to this form and all other forms registered with the IDE or a parent form with an optional set of additional criteria.
        /// By default, a message is sent ot the MDI parent if this form is an MDI child or the main form instance of one exists; or to this instance if this form is the main form instance
        /// or an MDI container; or to the main form instance if this form is not an MDI parent or child.
        /// If the <see cref="IdeMsgOption.ExternalForms"/> option is set, subsequently the message will be sent to all the rest of the opened forms within the process space.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            if (e == null)
                return null;

            // The container handles a message itself first, then its MDI children and owned forms,
            // each only when the matching option is set.
            if (IsMdiContainer)
            {
                ProcessMessage(sender, e);

                // ForceSend keeps delivering after a recipient has marked the message handled.
                // Without it, delivery stops at the first form that handles it.
                if (e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled)
                {
                    if (e.Options.HasFlag(IdeMsgOption.MdiChildren))
                    {
                        foreach (Form form in MdiChildren)
                        {
                            if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                                break;

                            (form as IdeForm)?.ProcessMessage(sender, e);
                        }
                    }
                }

                if ((e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled) && e.Options.HasFlag(IdeMsgOption.OwnedForms))
                {
                    foreach (Form form in OwnedForms)
                    {
                        if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                            break;

                        (form as IdeForm)?.ProcessMessage(sender, e);
                    }
                }
            }
            else if (IsMdiChild) //sends the message to the MDI parent first
            {
                // A child never delivers to itself directly. The parent's routing reaches it among
                // the MDI children when the MdiChildren option is set.
                IdeForm parent = MdiParent as IdeForm;
                if (parent != null)
                {
                    parent.SendIdeMessage(sender, e);

                    if ((e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled) && e.Options.HasFlag(IdeMsgOption.OwnedForms))
                    {
                        if (Owner != null)
                        {
                            // The child's owner's owned forms are visited, not forms owned by the
                            // child.
                            foreach (Form form in Owner.OwnedForms)
                            {
                                if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                                    break;

                                (form as IdeForm)?.ProcessMessage(sender, e);
                            }
                        }
                    }
                }
            }
            else if (MainForm != null)
            {
                // A form that is neither MDI container nor child hands the whole message to the
                // main form's routing.
                MainForm.SendIdeMessage(sender, e);
            }

            // Delivery to external forms happens only when ExternalForms is requested and the
            // message is still unhandled, or when ForceSend is set.
            if ((!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled) || !e.Options.HasFlag(IdeMsgOption.ExternalForms))
                return e;

            // Forms that need Invoke are skipped, so only forms on the calling thread receive the
            // message synchronously.
            foreach (Form frm in ExternalForms.Where(frm => frm is IdeForm && !frm.InvokeRequired))
            {
                if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                    break;

                if (!frm.IsMdiContainer && !frm.IsMdiChild && frm.Owner == null)
                    ((IdeForm)frm).ProcessMessage(sender, e);
            }
            return e;
        }

        IdeMsgEventArgs IMsgHandler.SendMessage(object sender, IdeMsgEventArgs e, IdeCmdActionState state, IdeCmdActionState flags)
        {
            return SendIdeMessage(sender, e, state, flags);
        }

        /// <summary>
        /// Sends the given message from this MDI container to itself, its active MDI child or its MDI children and owned forms, depending on the given command state and flags.
        /// If the <see cref="IdeMsgOption.ExternalForms"/> option is set when broadcasting, subsequently the message will be sent to all the rest of the opened forms within the process space.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="state"></param>
        /// <param name="flags"></param>
        protected internal IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e, IdeCmdActionState state, IdeCmdActionState flags)
        {
            // Only an MDI container routes by command state. Any other form returns the message
            // untouched.
            if (e == null || !IsMdiContainer)
                return e;

            // When both state and flags carry Ide, the container processes the message first. The
            // active child gets it next only if both also carry Active.
            if (state.HasFlag(IdeCmdActionState.Ide) && flags.HasFlag(IdeCmdActionState.Ide))
            {
                ProcessMessage(sender, e);
                if ((e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled) && (state.HasFlag(IdeCmdActionState.Active) && flags.HasFlag(IdeCmdActionState.Active)))
                    (ActiveMdiChild as IdeForm)?.ProcessMessage(sender, e);
            }
            else if (state.HasFlag(IdeCmdActionState.Active))
            {
                // With Active state alone, the active IdeForm child receives the message. The
                // container is used only when there is no such child.
                IdeForm form = ActiveMdiChild as IdeForm;
                if (form != null)
                    form.ProcessMessage(sender, e);
                else
                    ProcessMessage(sender, e);
            }
            else
            {
                // Without Ide or Active, this falls back to the full broadcast: container,
                // children, owned forms, then external forms.
                ProcessMessage(sender, e);
                if (e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled)
                {
                    if (e.Options.HasFlag(IdeMsgOption.MdiChildren))
                    {
                        foreach (Form form in MdiChildren)
                        {
                            if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                                break;

                            (form as IdeForm)?.ProcessMessage(sender, e);
                        }
                    }
                }

                if (e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled)
                {
                    if (e.Options.HasFlag(IdeMsgOption.OwnedForms))
                    {
                        foreach (Form form in OwnedForms)
                        {
                            if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                                break;

                            (form as IdeForm)?.ProcessMessage(sender, e);
                        }
                    }
                }

                if ((!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled) || !e.Options.HasFlag(IdeMsgOption.ExternalForms))
                    return e;

                foreach (Form frm in ExternalForms.Where(frm => frm is IdeForm && !frm.InvokeRequired))
                {
                    if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                        break;

                    if (!frm.IsMdiContainer && !frm.IsMdiChild && frm.Owner == null)
                        ((IdeForm)frm).ProcessMessage(sender, e);
                }
            }
            return e;
        }

        IdeMsgEventArgs IMsgHandler.SendMessage(object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        /// <summary>
        /// Sends the given message to a specific form managed by the IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="recipient"></param>
        /// <param name="e"></param>
        protected internal IdeMsgEventArgs SendIdeMessage(object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            if (recipient != null && e != null)
                recipient.ProcessMessage(sender, e);
            return e;
        }

        IdeMsgEventArgs IMsgDispatcher.SendMessage(object sender, Form recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        /// <summary>
        /// Sends the given message to a specific form  managed by the IDE.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="recipient"></param>
        /// <param name="e"></param>
        protected internal IdeMsgEventArgs SendIdeMessage(object sender, Form recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient as IdeForm, e);
        }

        IdeMsgEventArgs IMsgDispatcher.SendMessage(object sender, Type recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        /// <summary>
        /// Sends the given message to any forms registered with the IDE of the given type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="recipient"></param>
        /// <param name="e"></param>
        protected internal IdeMsgEventArgs SendIdeMessage(object sender, Type recipient, IdeMsgEventArgs e)
        {
            if (e == null || recipient == null)
                return e;

            if (IsMdiContainer)
            {
                // Only recipients that are instances of the given type, including subclasses,
                // receive the message.
                if (recipient.IsInstanceOfType(this))
                    ProcessMessage(sender, e);

                if ((e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled) && e.Options.HasFlag(IdeMsgOption.MdiChildren))
                {
                    foreach (Form form in MdiChildren)
                    {
                        if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                            break;

                        if (form is IdeForm && recipient.IsInstanceOfType(form))
                            ((IdeForm)form).ProcessMessage(sender, e);
                    }
                }
            }
            else if (IsMdiChild) //sends the message to the MDI parent first
            {
                Form parent = MdiParent;
                if (parent is IdeForm)
                {
                    // When the parent matches the type, the parent runs the untyped broadcast, so
                    // its children are not filtered by type there.
                    if (recipient.IsInstanceOfType(parent))
                        ((IdeForm)parent).SendIdeMessage(sender, recipient, e);

                    if ((e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled) && e.Options.HasFlag(IdeMsgOption.OwnedForms))
                    {
                        if (Owner != null)
                        {
                            foreach (Form form in Owner.OwnedForms)
                            {
                                if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                                    break;

                                if (form is IdeForm && recipient.IsInstanceOfType(form))
                                    ((IdeForm)form).ProcessMessage(sender, e);
                            }
                        }
                    }
                }
            }
            else if (MainForm != null && recipient.IsInstanceOfType(MainForm))
            {
                MainForm.SendIdeMessage(sender, e);
            }

            // After the branch above, MainForm's MDI children are visited again with the type
            // filter when MdiChildren is set.
            if (e.Options.HasFlag(IdeMsgOption.ForceSend) || !e.Handled)
            {
                if (MainForm != null && e.Options.HasFlag(IdeMsgOption.MdiChildren))
                {
                    foreach (Form form in MainForm.MdiChildren)
                    {
                        if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                            break;

                        if (form is IdeForm && recipient.IsInstanceOfType(form))
                            ((IdeForm)form).ProcessMessage(sender, e);
                    }
                }
            }

            if ((!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled) || !e.Options.HasFlag(IdeMsgOption.ExternalForms))
                return e;

            foreach (Form frm in ExternalForms.Where(frm => frm is IdeForm && recipient.IsInstanceOfType(frm) && !frm.InvokeRequired))
            {
                if (!e.Options.HasFlag(IdeMsgOption.ForceSend) && e.Handled)
                    break;

                if (!frm.IsMdiContainer && !frm.IsMdiChild && frm.Owner == null)
                    ((IdeForm)frm).ProcessMessage(sender, e);
            }
            return e;
        }
        #endregion

        #region IMsgDispatcher Implementation
        Form[] IMsgHandler.ExternalForms => ExternalForms;

        /// <summary>
        /// Gets any other unparented and un-owned forms in the current application domain loaded by the IDE.
        /// Message processors and dispatchers broadcast messages to any instances of these forms, as well as any MDI parent or child forms, per standard.
        /// </summary>
        protected internal Form[] ExternalForms
        {
            get
            {
                // Forms that are MDI containers, MDI children or owned are excluded, since the MDI
                // and owner routes already reach them. The result is an array taken at call time.
                return Application.OpenForms.Cast<Form>().Where(frm => !frm.IsMdiContainer && !frm.IsMdiChild && frm.Owner == null).ToArray();
            }
        }

        bool IMsgHandler.IsOfType(Type type)
        {
            return IsOfType(type);
        }
        /// <summary>
        /// Returns true if this instance is a <see cref="IMsgHandler"/> of the given type, otherwise false.
        /// </summary>
        /// <param name="type"></param>
        protected internal bool IsOfType(Type type)
        {
            return type.IsInstanceOfType(this);
        }
        #endregion

        #region IdeCom IDE interface properties
        [Browsable(false)]
        public virtual bool OverwriteMode => _IdeCom?.MdiOwner != null && _IdeCom.MdiOwner.OverwriteMode;

        [Browsable(false)]
        public virtual bool Changed => false;

        [Browsable(false)]
        public virtual bool CloseOnDisconnect => true;

        /// <summary>
        /// Passes the given closing arguments to the form's closing handling, e.g. when the IDE is about to shut down.
        /// </summary>
        /// <param name="e"></param>
        public void Close(FormClosingEventArgs e)
        {
            // This calls the closing override directly without closing the window. A non-cancelled
            // e still marks the form as closing.
            OnFormClosing(e);
        }
        #endregion

        #region instance members initialization
        /// <summary>
        /// Takes the IDE references from the main form when this instance is not the main form itself.
        /// </summary>
        public IdeForm()
        {
            // The main form, or the first form created before a main form exists, keeps null
            // references. It gets them later through the Initialize message or
            // IHandler.Initialize.
            if (MainForm == null || MainForm.Equals(this))
                return;//guaranteed to be first instance upon initialization

            // Other forms copy the main form's current references at construction. Later changes
            // on the main form are not seen until this form is initialized itself.
            _IdeCom = MainForm.IdeCom;
            _IdeApp = MainForm.IdeApp;
        }

        /// <summary>
        /// Gets the main form instance registered with the IDE, if present.
        /// </summary>
        public static IdeForm MainForm => IdeCom.MainForm;
        #endregion

        #region override framework
        /// <summary>
        /// Resets the initiated state when the form is deactivated.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Clearing this on deactivate lets a later Initiate message raise IdeInitiate and
            // IdeFocused again.
            _Initiated = false;
        }

        /// <summary>
        /// Called when the container is first loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _IsLoaded = true;

            // The owner is told when this form has loaded. The owner never sends LoadComplete to
            // itself.
            if (_IdeCom?.MdiOwner != null && !_IdeCom.MdiOwner.Equals(this))
                _IdeCom.MdiOwner.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.LoadComplete, this));
        }

        /// <summary>
        /// Called when the container is first shown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _IsShown = true;
        }

        /// <summary>
        /// Records whether the form is closing after the closing event has been handled.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The flag follows the final Cancel value. A cancelled close resets it to false, so
            // messages are processed again.
            _IsClosing = !e.Cancel;
        }
            
        [Browsable(false)]
        public bool IsLoaded => _IsLoaded;

        [Browsable(false)]
        public bool IsShown => _IsShown;

        [Browsable(false)]
        public bool IsClosing => _IsClosing;

        [Browsable(false)]
        public bool Initiated => _Initiated;

        [Browsable(false)]
        public bool Initialized => _Initialized;
            
        private void Initiate()
        {
            // IdeInitiate is raised before IdeFocused, with a fresh args object that nothing else
            // sees.
            RaiseIdeInitiate(this, EventArgs.Empty);
            RaiseIdeFocused(this, new Core.HandleableEventArgs());
        }

        /// <summary>
        /// Plugin calls this to set a reference to the IDE interface instance.
        /// </summary>
        /// <param name="ideCom"></param>
        /// <param name="ideApp"></param>
        void IHandler.Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            Initialize(ideCom, ideApp);
        }

        /// <summary>
        /// Initializes the references to the IDE interface instance and raises the <see cref="IdeInitialized"/> event.
        /// </summary>
        /// <param name="ideCom"></param>
        /// <param name="ideApp"></param>
        private void Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            _IdeCom = ideCom;
            _IdeApp = ideApp;

            // OnInitialize runs before IdeInitialized is raised, so subscribers see anything an
            // override set up.
            OnInitialize();
            RaiseIdeInitialized(this, EventArgs.Empty);
        }

        protected virtual void OnInitialize()
        {
        }

        private void Initialize(IdeCom ideCom)
        {
            // A single-reference override calls OnInitialize but does not raise IdeInitialized.
            _IdeCom = ideCom;
            OnInitialize();
        }

        private void Initialize(IdeApp ideApp)
        {
            _IdeApp = ideApp;
            OnInitialize();
        }

        /// <summary>
        /// Plugin calls this to remove a reference to the IDE means because it is inactive.
        /// </summary>
        void IHandler.Uninitialize()
        {
            Uninitialize();
        }

        /// <summary>
        /// Removes the references to the IDE interface instance.
        /// </summary>
        private void Uninitialize()
        {
            // OnUninitialize runs while the references are still set, so overrides can still use
            // them.
            OnUninitialize();
            _IdeCom = null;
            _IdeApp = null;
        }

        protected virtual void OnUninitialize()
        {
        }
        #endregion
        #region Message processing
        /// <summary>
        /// Command ids are kept as a set, so adding an id twice has no effect, and removing it once
        /// unregisters it.
        /// </summary>
        private readonly HashSet<int> _CmdIds = new HashSet<int>();
        #endregion
    }
}
