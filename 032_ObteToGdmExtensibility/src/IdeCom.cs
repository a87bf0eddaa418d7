/*
 * Provides an abstract host for an MDI-based IDE, plus the event-argument types that carry
 * command, menu, tab, status-pane and context-menu data to handlers. Each component property on
 * IdeCom can be set only once: its setter ignores null and ignores any value after the first.
 * Setting MdiOwner makes that form the target of the ISynchronizeInvoke calls. The first owner
 * that is an MDI container, counted across all instances, becomes the static MainForm and supplies
 * the MdiClient, whose window is subclassed to hide scrollbars and the sunken edge. The command
 * argument types wrap a command bar control, an action or a task panel item, and forward state
 * reads and writes to whichever one is present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using Ixbetia.WinAPI;
using XtremeCommandBars;
using XtremeTaskPanel;

namespace ObteTo.Gdm.Extensibility;

#pragma warning disable 3016

#region IdeCom class

/// <summary>
/// Holds the IDE's UI components and forwards ISynchronizeInvoke calls to the owner form. MdiOwner
/// should be set first, because Menus copies the owner and client at the moment it is assigned.
/// </summary>
[CLSCompliant(false)]
public abstract class IdeCom : ISynchronizeInvoke
{
    #region Private Properties

    /// <summary>
    /// Static, so it is shared by every IdeCom instance; it is filled by the first MDI-container
    /// owner and is never replaced afterwards.
    /// </summary>
    private static IdeForm? _MainForm;
    private IdeForm? _MdiOwner;
    private MdiClient? _MdiClient;
    private MdiClientCtl? _MdiClientCtl;
    private IdeMenus? _IdeMenus;
    private IdePanes? _IdePanes;
    private IdeTaskPanel? _IdeTaskPanel;
    private IdeFolders? _IdeFolders;
    private IdeSearchBar? _IdeSearchBar;
    private IdeErrorList? _IdeErrorList;
    private IdeDocView? _IdeDocView;
    private IdeCalView? _IdeCalView;
    /// <summary>
    /// Written directly by the MdiOwner setter, which bypasses the set-once guard of
    /// SynchronizingObject; every Invoke and BeginInvoke call goes to this object.
    /// </summary>
    private ISynchronizeInvoke? _SynchronizingObject;
    private IdeWindows? _Windows;
    private IdeExplorer? _IdeExplorer;

    #endregion

    #region Public Properties

    public virtual IdeMenus? Menus
    {
        get => _IdeMenus;
        protected internal set
        {
            // Set-once guard: the first non-null value wins, and later assignments, including
            // null, are silently ignored, so a component cannot be swapped or cleared.
            if ((_IdeMenus is not null) || (value is null)) return;

            _IdeMenus = value;

            // Copies the owner and client as they are right now; if Menus is assigned before
            // MdiOwner, the menus object receives nulls here.
            _IdeMenus.MdiOwner = _MdiOwner;
            _IdeMenus.MdiClient = _MdiClient;
        }
    }

    public virtual IdePanes? Panes
    {
        get => _IdePanes;
        protected internal set
        {
            if ((_IdePanes is not null) || (value is null)) return;

            _IdePanes = value;
        }
    }

    public virtual IdeTaskPanel? TaskPanel
    {
        get => _IdeTaskPanel;
        protected internal set
        {
            if ((_IdeTaskPanel is not null) || (value is null)) return;

            _IdeTaskPanel = value;
        }
    }

    public virtual IdeFolders? Folders
    {
        get => _IdeFolders;
        protected internal set
        {
            if ((_IdeFolders is not null) || (value is null)) return;

            _IdeFolders = value;
        }
    }

    public virtual IdeErrorList? ErrorList
    {
        get => _IdeErrorList;
        protected internal set
        {
            if ((_IdeErrorList is not null) || (value is null)) return;

            _IdeErrorList = value;
        }
    }

    public virtual IdeDocView? DocView
    {
        get => _IdeDocView;
        protected internal set
        {
            if ((_IdeDocView is not null) || (value is null)) return;

            _IdeDocView = value;
        }
    }

    public virtual IdeCalView? CalView
    {
        get => _IdeCalView;
        protected internal set
        {
            if ((_IdeCalView is not null) || (value is null)) return;

            _IdeCalView = value;
        }
    }

    public virtual IdeSearchBar? SearchBar
    {
        get => _IdeSearchBar;
        protected internal set
        {
            if ((_IdeSearchBar is not null) || (value is null)) return;

            _IdeSearchBar = value;
        }
    }

    public virtual IdeExplorer? Explorer
    {
        get => _IdeExplorer;
        protected internal set
        {
            if ((_IdeExplorer is not null) || (value is null)) return;

            _IdeExplorer = value;
        }
    }

    /// <summary>
    /// A null form is never the active tab; otherwise the check is done by comparing window
    /// handles. In WinForms, reading form.Handle creates the handle if the form does not have one
    /// yet.
    /// </summary>
    public virtual bool IsActiveTab(Form? form)
    {
        if (form is null) return false;
        return IsActiveTab(form.Handle);
    }

    public virtual bool IsActiveTab(IntPtr handle)
    {
        // Returns false when no owner is set or no MDI child is active.
        if (_MdiOwner?.ActiveMdiChild is null) return false;
        return _MdiOwner.ActiveMdiChild.Handle.Equals(handle);
    }

    /// <summary>
    /// Returns true if the active child is an instance of any listed type, including derived types
    /// and implemented interfaces; an empty list gives false.
    /// </summary>
    public virtual bool IsActiveTab(params Type[] types)
    {
        Form? frm = _MdiOwner?.ActiveMdiChild;
        if (frm is null) return false;
        return types.Any(type => type.IsInstanceOfType(frm));
    }

    /// <summary>
    /// Always false here; it is virtual so that hosts can report their own disconnect state.
    /// </summary>
    public virtual bool IsDisconnecting => false;

    public virtual bool IsShuttingDown => false;

    /// <summary>
    /// Pads the MDI client area by 30 in width and 60 in height, so an 800x600 client reports
    /// 830x660. It returns Size.Empty when no MdiClient was captured, which is the case for any
    /// instance whose owner did not become MainForm.
    /// </summary>
    public virtual Size ClientSize
    {
        get
        {
            if (_MdiClient is null) return Size.Empty;
            return new Size(_MdiClient.Width + 30, _MdiClient.Height + 60);
        }
    }

    public virtual IdeWindows? Windows => _Windows;

    public virtual MdiClient? MdiClient => _MdiClient;

    public static IdeForm? MainForm => _MainForm;

    #endregion

    #region Public Methods

    /// <summary>
    /// Does nothing unless this instance created the client subclass, which happens only for the
    /// instance whose owner became MainForm.
    /// </summary>
    protected internal virtual void Redraw() => _MdiClientCtl?.Redraw();

    #endregion

    #region Public Properties

    public virtual IdeForm? MdiOwner
    {
        get => _MdiOwner;
        protected internal set
        {
            if ((_MdiOwner is not null) || (value is null)) return;

            // The owner doubles as the synchronizing object and overwrites any value set earlier
            // through SynchronizingObject.
            _SynchronizingObject = _MdiOwner = value;

            // Only the first MDI container becomes MainForm; owners that arrive later keep their
            // own synchronizing object but get no client subclass, no Windows and no MdiClient.
            if ((_MainForm is null) && _MdiOwner.IsMdiContainer)
            {
                _MainForm = _MdiOwner;
                _MdiClient = _MdiOwner.GetMdiClient();
                _MdiClientCtl = new MdiClientCtl(_MdiClient);
                _Windows = new IdeWindows(_MdiOwner);
                // The clipboard is synchronized on MainForm. This replaces any earlier assignment
                // made for a non-container owner by the branch below.
                ClipboardManager.SetSynchronizingObject(_MainForm);
            }
            else if (_MainForm is null)
            {
                // The owner is not an MDI container and no MainForm exists yet, so the clipboard
                // is synchronized on this owner for now. Once MainForm exists, later owners leave
                // the clipboard setting alone.
                ClipboardManager.SetSynchronizingObject(_SynchronizingObject);
            }
        }
    }

    #region MdiClientCtl class

    /// <summary>
    /// Subclasses the MdiClient window through NativeWindow so that child activation and non-client
    /// size messages pass through WndProc first.
    /// </summary>
    private class MdiClientCtl : NativeWindow
    {
        #region Private Properties

        /// <summary>
        /// Standard Win32 message, scrollbar, window-long and extended-style constants used by
        /// WndProc and Redraw.
        /// </summary>
        private const int WM_NCCALCSIZE = 0x0083;
        private const int WM_MDIACTIVATE = 0x0222;
        private const int WM_MDINEXT = 0x0224;
        private const int SB_BOTH = 3;
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_CLIENTEDGE = 0x0200;

        private readonly MdiClient _Client;

        #endregion

        #region Protected Methods

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Finds the child being activated (WParam) and activates it through WM_MDINEXT
                // relative to a neighbour instead of letting the default handler act. For index 2
                // the neighbour is Controls[1] with lParam 0; for index 0 it is Controls[1] with
                // lParam 1.
                case WM_MDIACTIVATE:
                    // The handle that will be active
                    int index = -1;
                    // Linear search over the client's children; it stops at the first child whose
                    // handle matches.
                    for (int x = 0; x < _Client.Controls.Count; x++)
                    {
                        if (_Client.Controls[x].Handle != m.WParam) continue;
                        index = x;
                        break;
                    }
                    // A handle that is not among the children ends processing here, without
                    // calling the default handler.
                    if (index < 0) return;
                    if (_Client.Controls.Count < 2) break;

                    // Index 0 reads Controls[1], so this path needs at least two children; a
                    // single child is left to the default handler.
                    Control newActive = index == 0
                        ? _Client.Controls[1] : _Client.Controls[index - 1];

                    // SendMessage re-enters this WndProc, but WM_MDINEXT is not intercepted, so it
                    // reaches base.WndProc.
                    WinDeclarations.SendMessage(Handle, WM_MDINEXT,
                        newActive.Handle, new IntPtr(index == 0 ? 1 : 0));
                    // Returning here swallows the original WM_MDIACTIVATE, so only the WM_MDINEXT
                    // just sent takes effect.
                    return;
                case WM_NCCALCSIZE:
                    // Hides both scrollbars every time the non-client area is recalculated, then
                    // lets default processing continue.
                    WinDeclarations.ShowScrollBar(m.HWnd, SB_BOTH, 0);
                    break;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called by the constructor and through IdeCom.Redraw; it can be repeated safely, since
        /// clearing a bit that is already clear changes nothing.
        /// </summary>
        public void Redraw()
        {
            // Get the current extended style
            int style = WinDeclarations.GetWindowLong(Handle, GWL_EXSTYLE);
            // Remove the sunken client edge
            WinDeclarations.SetWindowLong(Handle, GWL_EXSTYLE, style & ~WS_EX_CLIENTEDGE);
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Order matters: the handle must be assigned before Redraw, because Redraw uses Handle,
        /// which stays zero until AssignHandle runs.
        /// </summary>
        public MdiClientCtl(MdiClient client)
        {
            _Client = client;
            _Client.SetOptimizedDoubleBuffer(true);
            AssignHandle(_Client.Handle);
            Redraw();
        }

        #endregion
    }

    #endregion

    #region ISynchronizingInvoke interface

    /// <summary>
    /// Called to asynchronously execute the specified method.
    /// Could be called from any thread.
    /// </summary>
    public IAsyncResult BeginInvoke(Delegate method)
    {
        // Passes a null argument list to the two-argument overload.
        return BeginInvoke(method, null);
    }

    /// <summary>
    /// Called to asynchronously execute the specified method with a list of arguments.
    /// Could be called from any thread.
    /// </summary>
    public IAsyncResult BeginInvoke(Delegate method, object[] args)
    {
        // Requires MdiOwner or SynchronizingObject to be set first; with no synchronizing object
        // this dereference throws.
        return _SynchronizingObject!.BeginInvoke(method, args);
    }

    /// <summary>
    /// Retrieves the return value of the asynchronous operation represented by the IAsyncResult interface.
    /// Could be called from any thread.
    /// </summary>
    public object EndInvoke(IAsyncResult result)
    {
        return _SynchronizingObject!.EndInvoke(result);
    }

    /// <summary>
    /// Called to synchronously execute the specified method.
    /// Could be called from any thread.
    /// </summary>
    public object Invoke(Delegate method)
    {
        return Invoke(method, null);
    }

    /// <summary>
    /// Called to synchronously execute the specified method with a list of arguments.
    /// Could be called from any thread.
    /// </summary>
    public object Invoke(Delegate method, object[] args)
    {
        return _SynchronizingObject!.Invoke(method, args);
    }

    /// <summary>
    /// True if the caller must call Invoke/BeginInvoke when making method calls.
    /// Could be called from any thread.
    /// </summary>
    public bool InvokeRequired
    {
        // Reports false when no synchronizing object exists, so callers run delegates directly on
        // their own thread.
        get { return _SynchronizingObject is not null && _SynchronizingObject.InvokeRequired; }
    }

    /// <summary>
    /// Gets the active ISynchronizeInvoke implementation.
    /// </summary>
    public ISynchronizeInvoke? SynchronizingObject
    {
        get { return _SynchronizingObject; }
        protected internal set
        {
            // Set-once: ignored when a value is already present, which includes one written by the
            // MdiOwner setter.
            if ((_SynchronizingObject is not null) || (value is null)) return;
            _SynchronizingObject = value;
        }
    }

    #endregion

    #endregion
}

#endregion

#region IdeCmdExecuteEventArgs class

/// <summary>
/// Carries a command from either a command bar control (menus) or a task panel item (task manager).
/// Property reads prefer the control, then the item, and fall back to 0, an empty string or false.
/// Writes go to the same target and are dropped when neither is present.
/// </summary>
[CLSCompliant(false)]
public class IdeCmdExecuteEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly CommandBarControl? _Control;
    private readonly TaskPanelGroupItem? _Item;
    private readonly IdeCmdOrigin _Origin;
    private readonly int _CmdId;

    #endregion

    #region Public Properties

    public CommandBarControl? Control => _Control;

    public bool HasControl => _Control is not null;

    public TaskPanelGroupItem? Item => _Item;

    public bool HasItem => _Item is not null;

    public int CmdId => _CmdId;

    public IdeCmdOrigin Origin => _Origin;

    public virtual int IconId
    {
        get
        {
            if (_Control is not null) return _Control.IconId;
            // Uses the item's icon index when there is no control, and 0 when there is neither.
            return _Item?.IconIndex ?? 0;
        }
        set
        {
            if (_Control is not null)
            {
                _Control.IconId = value;
                return;
            }
            if (_Item is not null)
                _Item.IconIndex = value;
        }
    }

    public virtual string ToolTipText
    {
        get
        {
            if (_Control is not null) return _Control.TooltipText;
            if (_Item is null) return string.Empty;
            return _Item.Tooltip;
        }
        set
        {
            if (_Control is not null)
            {
                _Control.TooltipText = value;
                return;
            }
            if (_Item is not null)
                _Item.Tooltip = value;
        }
    }

    public virtual string Caption
    {
        get
        {
            if (_Control is not null) return _Control.Caption;
            if (_Item is null) return string.Empty;
            return _Item.Caption;
        }
        set
        {
            if (_Control is not null)
            {
                _Control.Caption = value;
                return;
            }
            if (_Item is not null)
                _Item.Caption = value;
        }
    }

    public virtual bool Visible
    {
        get
        {
            if (_Control is not null) return _Control.Visible;
            return _Item is not null && _Item.Visible;
        }
        set
        {
            if (_Control is not null)
            {
                _Control.Visible = value;
                return;
            }
            if (_Item is not null)
                _Item.Visible = value;
        }
    }

    public virtual bool Enabled
    {
        get
        {
            if (_Control is not null) return _Control.Enabled;
            return _Item is not null && _Item.Enabled;
        }
        set
        {
            if (_Control is not null)
            {
                _Control.Enabled = value;
                return;
            }
            if (_Item is not null)
                _Item.Enabled = value;
        }
    }

    public virtual bool Checked
    {
        // Only command bar controls carry a checked state; with only a task item, Checked reads
        // false and writes are ignored.
        get { return _Control is not null && _Control.Checked; }
        set
        {
            if (_Control is not null)
                _Control.Checked = value;
        }
    }

    #endregion

    #region Public Constructors

    /// <summary>
    /// A null argument still produces TaskManager origin, with CmdId 0 and no item.
    /// </summary>
    public IdeCmdExecuteEventArgs(IdeTaskCmdEventArgs e)
    {
        _Origin = IdeCmdOrigin.TaskManager;
        if (e is null) return;
        _Item = e.Item;
        _CmdId = e.CmdId;
    }

    public IdeCmdExecuteEventArgs(CommandBarControl control)
    {
        _Control = control;
        _Origin = IdeCmdOrigin.Menus;
        // CmdId comes from the control's Id; with a null control it stays 0.
        if (_Control is not null)
            _CmdId = _Control.Id;
    }

    public IdeCmdExecuteEventArgs(TaskPanelGroupItem item)
    {
        _Item = item;
        _Origin = IdeCmdOrigin.TaskManager;
        if (_Item is not null)
            _CmdId = _Item.Id;
    }

    public IdeCmdExecuteEventArgs(IdeMenuCmdEventArgs e)
    {
        _Origin = IdeCmdOrigin.Menus;
        if (e is null) return;
        _Control = e.Control;
        _CmdId = e.CmdId;
    }

    /// <summary>
    /// A bare command id is treated as coming from the menus.
    /// </summary>
    public IdeCmdExecuteEventArgs(int cmdId) : this(cmdId, IdeCmdOrigin.Menus)
    { }

    public IdeCmdExecuteEventArgs(int cmdId, IdeCmdOrigin origin)
    {
        _CmdId = cmdId;
        _Origin = origin;
    }

    #endregion
}

#endregion

#region IdeCmdUpdateEventArgs class

/// <summary>
/// Adds a command bar action that takes priority over the base control and item for every state
/// property. When no action is present, each property falls back to the base logic.
/// </summary>
[CLSCompliant(false)]
public class IdeCmdUpdateEventArgs : IdeCmdExecuteEventArgs
{
    #region Private Properties

    private readonly CommandBarAction? _Action;

    #endregion

    #region Public Properties

    public CommandBarAction? Action => _Action;

    public bool HasAction => _Action is not null;

    public override int IconId
    {
        get
        {
            if (_Action is not null) return _Action.IconId;
            return base.IconId;
        }
        set
        {
            if (_Action is not null)
                _Action.IconId = value;
            else base.IconId = value;
        }
    }

    public override string ToolTipText
    {
        get
        {
            if (_Action is null) return base.ToolTipText;
            return _Action.TooltipText;
        }
        set
        {
            if (_Action is not null)
                _Action.TooltipText = value;
            else base.ToolTipText = value;
        }
    }

    public override string Caption
    {
        get
        {
            if (_Action is null) return base.Caption;
            return _Action.Caption;
        }
        set
        {
            if (_Action is not null)
                _Action.Caption = value;
            else base.Caption = value;
        }
    }

    public override bool Visible
    {
        get
        {
            return _Action is not null ? _Action.Visible : base.Visible;
        }
        set
        {
            if (_Action is not null)
                _Action.Visible = value;
            else base.Visible = value;
        }
    }

    public override bool Enabled
    {
        get
        {
            return _Action is not null ? _Action.Enabled : base.Enabled;
        }
        set
        {
            if (_Action is not null)
                _Action.Enabled = value;
            else base.Enabled = value;
        }
    }

    public override bool Checked
    {
        get
        {
            return _Action is not null ? _Action.Checked : base.Checked;
        }
        set
        {
            if (_Action is not null)
                _Action.Checked = value;
            else base.Checked = value;
        }
    }

    #endregion

    #region Public Constructors

    public IdeCmdUpdateEventArgs(IdeTaskCmdEventArgs e) : base(e)
    { }

    public IdeCmdUpdateEventArgs(TaskPanelGroupItem item) : base(item)
    { }

    public IdeCmdUpdateEventArgs(CommandBarControl control) : base(control)
    { }

    /// <summary>
    /// A null argument or a null action yields CmdId 0 with no action, control or item, so every
    /// property returns its default value.
    /// </summary>
    public IdeCmdUpdateEventArgs(IdeMenuActionEventArgs? e) : this(e?.Action)
    { }

    /// <summary>
    /// The base receives only the id and Menus origin, so an action-built instance has no control
    /// or item to fall back to.
    /// </summary>
    public IdeCmdUpdateEventArgs(CommandBarAction? action) : base(action?.Id ?? 0, IdeCmdOrigin.Menus)
    { _Action = action; }

    #endregion
}

#endregion

#region IdeContextMenuActions class

/// <summary>
/// A list of context menu actions that can also be searched, removed from or tested by action id.
/// </summary>
public class IdeContextMenuActions : CollectionBase<IdeContextMenuAction>
{
    #region Public Methods

    public IdeContextMenuAction? Find(int id)
    {
        // With duplicate ids, the first matching action in list order is returned; with no match,
        // the result is null.
        return this.FirstOrDefault(action => action.Id == id);
    }

    public void Remove(int id)
    {
        // Removes the first action with this id, as found by Find.
        Remove(Find(id)!);
    }

    public bool Contains(int id)
    {
        return Find(id) is not null;
    }

    #endregion

    #region Public Constructors

    public IdeContextMenuActions(IEnumerable<IdeContextMenuAction> actions) : base(actions)
    { }

    public IdeContextMenuActions() : base(5)
    { }

    #endregion
}

#endregion

#region IdeContextMenuAction class

/// <summary>
/// Base class for context menu entries; subclasses implement OnContextMenuAction to run the entry.
/// The identity properties can be set only from derived or same-assembly code, while Tag is open to
/// any caller.
/// </summary>
public abstract class IdeContextMenuAction
{
    #region Private Properties

    private int _Id;
    private KeyRefType _Type;
    private string? _Text;
    private string? _Description;
    private bool _Multiple;

    private object? _Tag;

    #endregion

    #region Public Methods

    public abstract void OnContextMenuAction(IdeContextMenuActionEventArgs e);

    #endregion

    #region Public Fields

    public int Id
    {
        get => _Id;
        protected internal set { _Id = value; }
    }

    public KeyRefType Type
    {
        get => _Type;
        protected internal set { _Type = value; }
    }

    public string? Text
    {
        get => _Text;
        protected internal set { _Text = value; }
    }

    public string? Description
    {
        get => _Description;
        protected internal set { _Description = value; }
    }

    public bool Multiple
    {
        get => _Multiple;
        protected internal set { _Multiple = value; }
    }

    /// <summary>
    /// Valid only with a non-zero id, a non-zero type and text that has non-whitespace characters.
    /// For example, a Text of "  " trims to empty and is invalid, and a null Text is invalid too.
    /// </summary>
    public bool IsValid => (_Id != 0) && (_Type != 0) && !string.IsNullOrEmpty(_Text?.Trim());

    public object? Tag
    {
        get => _Tag;
        set => _Tag = value;
    }

    #endregion

    #region Public Constructors

    /// <summary>
    /// Leaves the action invalid until its Id, Type and Text are assigned.
    /// </summary>
    protected IdeContextMenuAction()
    {
        _Id = 0;
        _Type = 0;
        _Text = null;
        _Multiple = false;
        _Description = null;
    }

    protected IdeContextMenuAction(int id, KeyRefType type, string text)
        : this(id, type, text, false, null)
    { }

    protected IdeContextMenuAction(int id, KeyRefType type, string text, string description)
        : this(id, type, text, false, description)
    { }

    protected IdeContextMenuAction(int id, KeyRefType type, string text, bool multiple)
        : this(id, type, text, multiple, null)
    { }

    protected IdeContextMenuAction(int id, KeyRefType type, string text, bool multiple, string description)
    {
        _Id = id;
        _Type = type;
        _Text = text;
        _Multiple = multiple;
        _Description = description;
    }

    #endregion
}
#endregion

#region IdeCmdStateEventArgs

/// <summary>
/// Base for command argument types that carry an action state and flags; subclasses supply CmdId
/// from their own source.
/// </summary>
public abstract class IdeCmdStateEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly IdeCmdActionState _State;
    private readonly IdeCmdActionState _Flags;

    #endregion

    #region Public Properties

    public abstract int CmdId { get; }

    public IdeCmdActionState Flags => _Flags;

    public IdeCmdActionState State => _State;

    #endregion

    #region Public Constructors

    /// <summary>
    /// Only a boxed int becomes the state; null or any other object gives state 0. For example, a
    /// Tag of 5 gives (IdeCmdActionState)5.
    /// </summary>
    protected IdeCmdStateEventArgs(object? state, IdeCmdActionState flags)
        : this((IdeCmdActionState)(state as int?).GetValueOrDefault(), flags)
    {
    }

    protected IdeCmdStateEventArgs(IdeCmdActionState state, IdeCmdActionState flags)
    {
        _State = state;
        _Flags = flags;
    }

    #endregion
}

#endregion

#region IdeMenuCmdEventArgs class

[CLSCompliant(false)]
public class IdeMenuCmdEventArgs : IdeCmdStateEventArgs
{
    #region Private Properties

    private readonly CommandBarControl? _Control;

    #endregion

    #region Public Properties

    /// <summary>
    /// Returns 0 when there is no control.
    /// </summary>
    public override int CmdId => _Control?.Id ?? 0;

    public CommandBarControl? Control => _Control;

    #endregion

    #region Public Constructors

    public IdeMenuCmdEventArgs(CommandBarControl? control)
        : this(control, IdeCmdActionState.None)
    { }

    /// <summary>
    /// The state is read from the Tag of the control's action; a missing control or action gives
    /// state 0.
    /// </summary>
    public IdeMenuCmdEventArgs(CommandBarControl? control, IdeCmdActionState flags)
        : base(control?.Action?.Tag, flags)
    {
        _Control = control;
    }
    #endregion
}

#endregion

#region IdeMenuActionEventArgs class

[CLSCompliant(false)]
public class IdeMenuActionEventArgs : IdeCmdStateEventArgs
{
    #region Private Properties

    private readonly CommandBarAction? _Action;

    #endregion

    #region Public Properties

    public override int CmdId => _Action?.Id ?? 0;

    public CommandBarAction? Action => _Action;

    #endregion

    #region Public Constructors

    public IdeMenuActionEventArgs(CommandBarAction? action) : this(action, IdeCmdActionState.None)
    { }

    public IdeMenuActionEventArgs(CommandBarAction? action, IdeCmdActionState flags)
        : base(action?.Tag, flags)
    {
        _Action = action;
    }

    #endregion
}

#endregion

#region IdeMenuNotifyEventArgs class

/// <summary>
/// Menu notification arguments: the notify code is translated into an IdeMenuNotifyMsg, and the raw
/// data is kept as it arrived.
/// </summary>
[CLSCompliant(false)]
public class IdeMenuNotifyEventArgs : IdeMenuCmdEventArgs
{
    #region Private Properties

    private readonly IdeMenuNotifyMsg _Msg;
    private readonly object? _Data;

    #endregion

    #region Public Properties

    public IdeMenuNotifyMsg Msg => _Msg;

    public object? Data => _Data;

    /// <summary>
    /// Only edit and combo box controls supply text; every other control, and a missing control,
    /// gives an empty string.
    /// </summary>
    public string Text
    {
        get
        {
            if (Control is null) return string.Empty;

            if (Control.IsType<CommandBarEdit>())
                return Control.AsType<CommandBarEdit>()!.Text;
            if (Control.IsType<CommandBarComboBox>())
                return Control.AsType<CommandBarComboBox>()!.Text;
            return string.Empty;
        }
    }

    #endregion

    #region Public Constructors

    public IdeMenuNotifyEventArgs(CommandBarControl? control,
        XTPControlNotify code, object? data) : base(control, IdeCmdActionState.None)
    {
        _Data = data;

        // Codes not listed here leave Msg at its default value. Selection changes and edit changes
        // both map to Change, and the two focus variants share one message each.
        switch (code)
        {
            case XTPControlNotify.CBN_SPINUP:
                _Msg = IdeMenuNotifyMsg.SpinUp;
                break;
            case XTPControlNotify.CBN_SPINDOWN:
                _Msg = IdeMenuNotifyMsg.SpinDown;
                break;
            case XTPControlNotify.CBN_BUDDYDOWN:
                _Msg = IdeMenuNotifyMsg.BuddyButtonClick;
                break;
            case XTPControlNotify.CBN_SELCHANGE:
            case XTPControlNotify.CBN_EDIT_CHANGE:
                _Msg = IdeMenuNotifyMsg.Change;
                break;
            case XTPControlNotify.CBN_SETFOCUS:
            case XTPControlNotify.CBN_EDIT_SETFOCUS:
                _Msg = IdeMenuNotifyMsg.GotFocus;
                break;
            case XTPControlNotify.CBN_KILLFOCUS:
            case XTPControlNotify.CBN_EDIT_KILLFOCUS:
                _Msg = IdeMenuNotifyMsg.LostFocus;
                break;
        }
    }

    #endregion
}

#endregion

#region IdeMenuTabEventArgs class

/// <summary>
/// Describes a tab action. The five-argument form also records the tab and form that were current
/// before it; constructors that take fewer arguments leave the unused fields null.
/// </summary>
[CLSCompliant(false)]
public class IdeMenuTabEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly IdeMenuTabAction _Action;
    private readonly TabControlItem? _Item;
    private readonly Form? _Form;
    private readonly TabControlItem? _PrevItem;
    private readonly Form? _PrevForm;

    #endregion

    #region Public Properties

    public Form? Form => _Form;

    public Form? PrevForm => _PrevForm;

    public TabControlItem? Item => _Item;

    public TabControlItem? PrevItem => _PrevItem;

    public IdeMenuTabAction Action => _Action;

    #endregion

    #region Public Constructors

    public IdeMenuTabEventArgs(IdeMenuTabAction action)
    {
        _Action = action;
    }

    public IdeMenuTabEventArgs(IdeMenuTabAction action, TabControlItem? item)
    {
        _Action = action;
        _Item = item;
    }

    public IdeMenuTabEventArgs(IdeMenuTabAction action, TabControlItem? item, Form? form)
    {
        _Action = action;
        _Item = item;
        _Form = form;
    }

    public IdeMenuTabEventArgs(IdeMenuTabAction action, TabControlItem? prevItem,
        Form? prevForm, TabControlItem? item, Form? form)
    {
        _Action = action;
        _PrevItem = prevItem;
        _PrevForm = prevForm;
        _Item = item;
        _Form = form;
    }

    #endregion
}

#endregion

#region IdeContextMenuActionEventArgs

/// <summary>
/// Context menu arguments holding an id, a key type, optional URIs and data. The data is either a
/// single object or an object[] of mixed values.
/// </summary>
public class IdeContextMenuActionEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly int _Id;
    private readonly KeyRefType _Type;
    private readonly StringCollection? _Uris;

    private readonly object? _Data;

    #endregion

    #region Public Methods

    public Type? DataType => _Data?.GetType();

    /// <summary>
    /// Single data: returns it if it matches the type, otherwise null. With object[] data and an
    /// array type, it builds an array of the element type from the matching entries; for example,
    /// {"a", 1, "b"} with string[] gives {"a", "b"}. Any other type returns the first matching
    /// entry.
    /// </summary>
    public object? GetData(Type type)
    {
        if (_Data is null) return null;

        // The check is for exactly object[]; a typed array such as string[] is treated as a single
        // object and matched as a whole.
        if (_Data.GetType() != typeof(object[]))
        {
            return type.IsInstanceOfType(_Data) ? _Data : null;
        }

        if (type.IsArray && type.HasElementType)
        {
            type = type.GetElementType()!;
            return new ArrayList(((object[])_Data).Where(value
                => type.IsInstanceOfType(value)).ToArray()).ToArray(type);
        }

        return ((object[])_Data).FirstOrDefault(value => type.IsInstanceOfType(value));
    }

    /// <summary>
    /// Uses the same single-object versus object[] rules as GetData, but only reports whether any
    /// entry matches; an array type is tested by its element type.
    /// </summary>
    public bool ContainsData(Type type)
    {
        if (_Data is null) return false;

        if (_Data.GetType() != typeof(object[]))
        {
            return type.IsInstanceOfType(_Data);
        }

        if (type.IsArray && type.HasElementType)
        {
            type = type.GetElementType()!;
        }

        return ((object[])_Data).Any(value => type.IsInstanceOfType(value));
    }

    #endregion

    #region Public Properties

    public bool HasMultiple
    {
        get
        {
            // True when there is more than one URI, or when the data is an array with more than
            // one element.
            return (HasUris && _Uris!.Count > 1)
                   || (HasData && Information.IsArray(_Data) && ((Array)_Data!).Length > 1);
        }
    }

    public bool HasData => _Data is not null;

    public object? Data => _Data;

    public string? Uri
    {
        get
        {
            // Returns the first URI, or null when the collection is missing or empty.
            if (!HasUris) return null;
            return _Uris![0];
        }
    }

    public bool HasUris => _Uris is not null && _Uris.Count > 0;

    public StringCollection? Uris => _Uris;

    public KeyRefType Type => _Type;

    public int Id => _Id;

    #endregion

    #region Public Constructors

    public IdeContextMenuActionEventArgs(int id, KeyRefType type)
        : this(id, type, null)
    { }

    public IdeContextMenuActionEventArgs(int id, KeyRefType type, object? data)
    {
        _Id = id;
        _Type = type;
        _Data = data;
    }

    public IdeContextMenuActionEventArgs(int id, KeyRefType type, IEnumerable<string>? uris, object? data)
    {
        _Id = id;
        _Type = type;
        _Uris = new StringCollection(uris);
        _Data = data;
    }

    public IdeContextMenuActionEventArgs(IdeContextMenuAction? action, object? data)
        : this(action, (IEnumerable<string>?)null, data)
    { }

    /// <summary>
    /// A single URI is wrapped in a one-element array; a null URI passes null on instead.
    /// </summary>
    public IdeContextMenuActionEventArgs(IdeContextMenuAction? action, string? uri, object? data)
        : this(action, uri is not null ? new[] { uri } : null, data)
    { }

    public IdeContextMenuActionEventArgs(IdeContextMenuAction? action, IEnumerable<string>? uris, object? data)
    {
        // A null action leaves Id at 0 and Type at its default value.
        if (action is not null)
        {
            _Id = action.Id;
            _Type = action.Type;
        }
        _Uris = new StringCollection(uris);
        _Data = data;
    }

    #endregion
}

#endregion

#region IdeStatusPaneEventArgs class

[CLSCompliant(false)]
public class IdeStatusPaneEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly StatusBarPane? _Pane;

    #endregion

    #region Public Properties

    /// <summary>
    /// Uses the pane's id as the command id, or 0 when no pane is present.
    /// </summary>
    public int CmdId => _Pane?.Id ?? 0;
    public StatusBarPane? Pane => _Pane;

    #endregion

    #region Public Constructors

    public IdeStatusPaneEventArgs(StatusBarPane? pane)
    {
        _Pane = pane;
    }

    #endregion
}

#endregion

#region IdeMenuPopupEventArgs

[CLSCompliant(false)]
public class IdeMenuPopupEventArgs : HandleableEventArgs
{
    #region Private Properties

    private readonly CommandBar? _Popup;
    private readonly CommandBarControl? _Control;

    #endregion

    #region Public Properties

    public CommandBarControl? Control => _Control;

    public CommandBar? Popup => _Popup;

    #endregion

    #region Public Constructors

    public IdeMenuPopupEventArgs(CommandBar? popup)
    {
        _Popup = popup;
        // The control is taken as the popup's parent; a null popup leaves both the popup and the
        // control null.
        _Control = _Popup?.Parent;
    }

    #endregion
}

#endregion
