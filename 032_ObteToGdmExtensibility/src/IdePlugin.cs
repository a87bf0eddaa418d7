/*
 * Provides an abstract base for plugins hosted by an MDI IDE shell. It connects a plugin to the
 * host objects passed to Initialize, exposes them through forwarding properties, and republishes
 * host activity as plugin-level events. Host activity arrives two ways: through bridge handlers
 * that Initialize subscribes on the menus, panes, task panel, folders and owner form, or as IdeMsg
 * messages routed into ProcessMessage, which maps each message to its event. Menu and task
 * commands are filtered by a set of registered command ids, and a command that the specific
 * handlers leave unhandled is retried as a generic command event. Outgoing messages travel through
 * the owner form, and Uninitialize stops message delivery and detaches the handlers Initialize
 * attached.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Dialogs;
    using ObteTo.Gdm.Settings;

    /// <summary>
    /// Implements the plugin, handler and dispatcher contracts in one object; the explicit
    /// interface members forward to protected members of the same name, so the host and a subclass
    /// act on the same state. Subclasses must supply OnStartup and OnShutdown. OnInitialize,
    /// OnUninitialize, Dispose, CanConnect, the key-ownership checks and the build info all have
    /// defaults that can be overridden.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class IdePlugin : IPlugin, IHandler, ICom, IApp, IMenus, IPanes, ITaskPanel, IFolders, ISynchronizeInvoke, IDisposable, IMsgHandler, IMsgDispatcher, IMsgProcessor
    {
        /// <summary>
        /// Command ids this plugin answers. Menu and task update and execute traffic is dropped
        /// unless HasAction accepts the id. Because this is a HashSet, adding an id twice keeps one
        /// entry, and a single RemoveAction call drops it.
        /// </summary>
        private readonly HashSet<int> _CmdIds = new HashSet<int>();

        /// <summary>
        /// Host component set by Initialize. It stays null until then, and the forwarding
        /// properties below dereference it without a check, so they throw NullReferenceException
        /// before Initialize or after an Initialize with a null ideCom. HasIdeCom is the guard.
        /// </summary>
        private IdeCom _IdeCom;
        /// <summary>
        /// Application object from Initialize. Only Dialogs reads it, and HasIdeApp tells whether
        /// one was supplied.
        /// </summary>
        private IdeApp _IdeApp;
        /// <summary>
        /// Identity of this plugin. It is assigned only after the two-argument Initialize has
        /// finished, so OnInitialize and IdeInitialized handlers still see it unset on a first
        /// initialization.
        /// </summary>
        private IPluginInfo _Info;
        /// <summary>
        /// True from the end of the host wiring in Initialize until the last step of Uninitialize.
        /// </summary>
        private Boolean _Initialized = false;
        /// <summary>
        /// Set at the start of Uninitialize. While it is true, ProcessMessage ignores every
        /// message, and no member of this class sets it back to false.
        /// </summary>
        private Boolean _IsUnloading = false;

        /// <summary>
        /// Requires both a case-insensitive ordinal Id match against the host's plugin list and
        /// IsRunning. A null, empty or whitespace id short-circuits to false without querying the
        /// host. Example: if a running plugin has Id "Notes", passing "NOTES" returns true.
        /// </summary>
        protected internal Boolean IsPluginRunning(String id)
        {
            return !String.IsNullOrWhiteSpace(id) &&
                   GetAllPlugins().Any(px => px.IsRunning && String.Compare(px.Id, id, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Same check, keyed by plugin.Id. A null plugin returns false. Only the Id is compared, so
        /// a different IPluginInfo instance with the same Id still matches.
        /// </summary>
        protected internal Boolean IsPluginRunning(IPluginInfo plugin)
        {
            return plugin != null &&
                   GetAllPlugins().Any(px => px.IsRunning && String.Compare(px.Id, plugin.Id, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Returns the first plugin whose Id matches case-insensitively, or null when none matches
        /// or the host list is empty. String.Compare treats two nulls as equal, so a null id
        /// matches a plugin whose Id is null.
        /// </summary>
        protected internal IPluginInfo GetPlugin(String id)
        {
            return GetAllPlugins().FirstOrDefault(px => String.Compare(px.Id, id, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Asks the host for its plugin list by sending an EnumPlugins message to the owner form.
        /// The answer is read from WParam of the returned args, but only when the host marked them
        /// handled.
        /// </summary>
        protected internal IPluginInfo[] GetAllPlugins()
        {
            try
            {
                // MdiOwner reads through _IdeCom, so before Initialize this line throws, and the
                // catch below turns that into an empty result.
                if (MdiOwner != null)
                {
                    IdeMsgEventArgs e = MdiOwner.SendIdeMessage(this, MdiOwner, new IdeMsgEventArgs(IdeMsg.EnumPlugins));

                    if (e.Handled)
                    {
                        // WParam must hold an IPluginInfo array here. Any other type makes the
                        // cast throw, and that exception is also caught and logged.
                        return (IPluginInfo[])e.WParam;
                    }
                }
            }
            catch (Exception x)
            {
                // Failures are logged rather than propagated, so IsPluginRunning and GetPlugin see
                // an empty list instead of an exception.
                Logger.Add(x, "IdePlugin_GetAllPlugins");
            }

            // Every fallback path returns a new empty array rather than null, so the LINQ callers
            // above need no null check.
            return new IPluginInfo[0];
        }

        /// <summary>
        /// Reached from the explicit IPlugin.OnStartup member at the end of this class.
        /// </summary>
        protected abstract void OnStartup();
        /// <summary>
        /// Receives the reason value passed to IPlugin.OnShutdown, unchanged.
        /// </summary>
        protected abstract void OnShutdown(Int32 reason);

        #region Properties

        /// <summary>
        /// Virtual, so a subclass can supply another source. The forwarding properties below still
        /// read the _IdeCom field directly, so they do not see such an override.
        /// </summary>
        [CLSCompliant(false)]
        [Browsable(false)]
        protected internal virtual IdeCom IdeCom
        {
            get { return _IdeCom; }
        }

        /// <summary>
        /// Check this before using any forwarding property when the plugin may not be initialized
        /// yet.
        /// </summary>
        [Browsable(false)]
        protected internal Boolean HasIdeCom
        {
            get { return _IdeCom != null; }
        }

        /// <summary>
        /// The messaging, invoke, active-child and plugin-enumeration members all route through
        /// this owner form. It reads _IdeCom without a null check.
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

        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeMenus Menus
        {
            get { return _IdeCom.Menus; }
        }

        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdePanes Panes
        {
            get { return _IdeCom.Panes; }
        }

        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeTaskPanel TaskPanel
        {
            get { return _IdeCom.TaskPanel; }
        }

        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeSearchBar SearchBar
        {
            get { return _IdeCom.SearchBar; }
        }

        [Browsable(false)]
        public virtual IdeErrorList ErrorList
        {
            get { return _IdeCom.ErrorList; }
        }

        [Browsable(false)]
        public virtual IdeDocView DocView
        {
            get { return _IdeCom.DocView; }
        }

        [Browsable(false)]
        public virtual IdeCalView CalView
        {
            get { return _IdeCom.CalView; }
        }

        /// <summary>
        /// Unlike its neighbours, this property is not virtual. The parameterless IsKeyOwned reads
        /// the selected node from it.
        /// </summary>
        [Browsable(false)]
        public IdeFolders Folders
        {
            get { return _IdeCom.Folders; }
        }

        [CLSCompliant(false)]
        [Browsable(false)]
        public virtual IdeExplorer Explorer
        {
            get { return _IdeCom.Explorer; }
        }

        [Browsable(false)]
        public virtual IWindows Windows
        {
            get { return _IdeCom.Windows; }
        }

        #endregion

        /// <summary>
        /// The three IsActiveTab overloads pass their argument unchanged to the host component. The
        /// Type overload takes params, so IsActiveTab(typeof(A), typeof(B)) passes a two-element
        /// array.
        /// </summary>
        public Boolean IsActiveTab(Form form)
        {
            return _IdeCom.IsActiveTab(form);
        }

        public Boolean IsActiveTab(IntPtr handle)
        {
            return _IdeCom.IsActiveTab(handle);
        }

        public Boolean IsActiveTab(params Type[] types)
        {
            return _IdeCom.IsActiveTab(types);
        }

        /// <summary>
        /// Each status-bar helper forwards to Menus and does nothing when Menus returns null. Menus
        /// itself still reads _IdeCom, so the plugin must be initialized for these to work.
        /// </summary>
        public void SetStatusText(String text)
        {
            Menus?.SetStatusText(text);
        }

        public void SetStatusText(String text, StatusStyle style)
        {
            Menus?.SetStatusText(text, style);
        }

        public void SetStatusText(String text, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            Menus?.SetStatusText(text, backColor, foreColor);
        }

        public void ResetStatusStyle()
        {
            Menus?.ResetStatusStyle();
        }

        public void ClearStatusText()
        {
            Menus?.ClearStatusText();
        }

        public void SetInfoStatusText(String text)
        {
            Menus?.SetInfoStatusText(text);
        }

        public void ClearInfoStatusText()
        {
            Menus?.ClearInfoStatusText();
        }

        public void SetLineStatusInfo(System.Drawing.Point location)
        {
            Menus?.SetLineStatusInfo(location);
        }

        public void ClearLineStatusInfo()
        {
            Menus?.ClearLineStatusInfo();
        }

        #region Properties

        /// <summary>
        /// Application object from Initialize. Like IdeCom it is virtual, but Dialogs reads the
        /// field rather than this property.
        /// </summary>
        [Browsable(false)]
        protected internal virtual IdeApp IdeApp
        {
            get { return _IdeApp; }
        }

        [Browsable(false)]
        protected internal Boolean HasIdeApp
        {
            get { return _IdeApp != null; }
        }

        /// <summary>
        /// Dereferences _IdeApp directly, so check HasIdeApp first when the plugin may be hosted
        /// without an application object.
        /// </summary>
        [Browsable(false)]
        public virtual CommonDialogs Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        #endregion

        /// <summary>
        /// Every event below uses the same pattern: a private handler list created on first
        /// subscription, custom add and remove accessors, and a Raise method that calls the stored
        /// handlers in subscription order. The list stays null until someone subscribes, so an
        /// unused event allocates nothing.
        /// </summary>
        private List<IdeEventHandler> e_IdeBrowserShown;

        public event IdeEventHandler IdeBrowserShown
        {
            // Adding the same delegate twice stores it twice, and it then runs twice per raise. A
            // null delegate is stored as well, but the null-conditional Invoke skips it.
            add
            {
                (e_IdeBrowserShown ?? (e_IdeBrowserShown = new List<IdeEventHandler>())).Add(value);
            }
            // Removes only the first matching entry, so a handler that was added twice needs two
            // removals. Removing before any subscription is a no-op because of the
            // null-conditional call.
            remove
            {
                e_IdeBrowserShown?.Remove(value);
            }
        }

        /// <summary>
        /// Every handler receives the same args instance, so any change an earlier handler makes to
        /// it is visible to later handlers. ProcessMessage raises this for IdeMsg.BrowserShown.
        /// </summary>
        protected internal void RaiseIdeBrowserShown(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserShown?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeBrowserAbort;

        public event IdeEventHandler IdeBrowserAbort
        {
            add
            {
                (e_IdeBrowserAbort ?? (e_IdeBrowserAbort = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserAbort?.Remove(value);
            }
        }

        /// <summary>
        /// Raised only from ProcessMessage, for BrowserAbort.
        /// </summary>
        protected internal void RaiseIdeBrowserAbort(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserAbort?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeBrowserClosing;

        public event IdeEventHandler IdeBrowserClosing
        {
            add
            {
                (e_IdeBrowserClosing ?? (e_IdeBrowserClosing = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserClosing?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserClosing(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserClosing?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeBrowserClosed;

        public event IdeEventHandler IdeBrowserClosed
        {
            add
            {
                (e_IdeBrowserClosed ?? (e_IdeBrowserClosed = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserClosed?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserClosed(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserClosed?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// All browser events are raised only from ProcessMessage; Initialize subscribes none of
        /// them. They therefore fire only when the host routes the matching IdeMsg to this plugin.
        /// </summary>
        private List<IdeBrowserDragEventHandler> e_IdeBrowserBeginDrag;

        public event IdeBrowserDragEventHandler IdeBrowserBeginDrag
        {
            add
            {
                (e_IdeBrowserBeginDrag ?? (e_IdeBrowserBeginDrag = new List<IdeBrowserDragEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserBeginDrag?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserBeginDrag(Object sender, IdeBrowserDragEventArgs e)
        {
            e_IdeBrowserBeginDrag?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// The message's WParam must carry IdeBrowserSortOrderEventArgs. This is the only browser
        /// event that uses that args type.
        /// </summary>
        private List<IdeBrowserSortOrderEventHandler> e_IdeBrowserSortOrderChanged;

        public event IdeBrowserSortOrderEventHandler IdeBrowserSortOrderChanged
        {
            add
            {
                (e_IdeBrowserSortOrderChanged ?? (e_IdeBrowserSortOrderChanged = new List<IdeBrowserSortOrderEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserSortOrderChanged?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserSortOrderChanged(Object sender, IdeBrowserSortOrderEventArgs e)
        {
            e_IdeBrowserSortOrderChanged?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeBrowserFiltersChanged;

        public event IdeEventHandler IdeBrowserFiltersChanged
        {
            add
            {
                (e_IdeBrowserFiltersChanged ?? (e_IdeBrowserFiltersChanged = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserFiltersChanged?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserFiltersChanged(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserFiltersChanged?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// DrawPreviewItem and DrawItem share the same delegate and args types, but they keep
        /// separate lists and are raised for different messages.
        /// </summary>
        private List<IdeBrowserDrawItemEventHandler> e_IdeBrowserDrawPreviewItem;

        public event IdeBrowserDrawItemEventHandler IdeBrowserDrawPreviewItem
        {
            add
            {
                (e_IdeBrowserDrawPreviewItem ?? (e_IdeBrowserDrawPreviewItem = new List<IdeBrowserDrawItemEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserDrawPreviewItem?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserDrawPreviewItem(Object sender, IdeBrowserDrawItemEventArgs e)
        {
            e_IdeBrowserDrawPreviewItem?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserDrawItemEventHandler> e_IdeBrowserDrawItem;

        public event IdeBrowserDrawItemEventHandler IdeBrowserDrawItem
        {
            add
            {
                (e_IdeBrowserDrawItem ?? (e_IdeBrowserDrawItem = new List<IdeBrowserDrawItemEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserDrawItem?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserDrawItem(Object sender, IdeBrowserDrawItemEventArgs e)
        {
            e_IdeBrowserDrawItem?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserToolTipEventHandler> e_IdeBrowserRequestToolTip;

        public event IdeBrowserToolTipEventHandler IdeBrowserRequestToolTip
        {
            add
            {
                (e_IdeBrowserRequestToolTip ?? (e_IdeBrowserRequestToolTip = new List<IdeBrowserToolTipEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserRequestToolTip?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserRequestToolTip(Object sender, IdeBrowserToolTipEventArgs e)
        {
            e_IdeBrowserRequestToolTip?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// DoubleClick, RightClick, RequestEdit, ValueChanged and RowExpanded all use
        /// IdeBrowserEventArgs, so only the IdeMsg value tells them apart.
        /// </summary>
        private List<IdeBrowserEventHandler> e_IdeBrowserDoubleClick;

        public event IdeBrowserEventHandler IdeBrowserDoubleClick
        {
            add
            {
                (e_IdeBrowserDoubleClick ?? (e_IdeBrowserDoubleClick = new List<IdeBrowserEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserDoubleClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserDoubleClick(Object sender, IdeBrowserEventArgs e)
        {
            e_IdeBrowserDoubleClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserEventHandler> e_IdeBrowserRightClick;

        public event IdeBrowserEventHandler IdeBrowserRightClick
        {
            add
            {
                (e_IdeBrowserRightClick ?? (e_IdeBrowserRightClick = new List<IdeBrowserEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserRightClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserRightClick(Object sender, IdeBrowserEventArgs e)
        {
            e_IdeBrowserRightClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeBrowserSelectionChanged;

        public event IdeEventHandler IdeBrowserSelectionChanged
        {
            add
            {
                (e_IdeBrowserSelectionChanged ?? (e_IdeBrowserSelectionChanged = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserSelectionChanged?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserSelectionChanged(Object sender, HandleableEventArgs e)
        {
            e_IdeBrowserSelectionChanged?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }
        
        private List<IdeBrowserButtonClickEventHandler> e_IdeBrowserButtonClick;

        public event IdeBrowserButtonClickEventHandler IdeBrowserButtonClick
        {
            add
            {
                (e_IdeBrowserButtonClick ?? (e_IdeBrowserButtonClick = new List<IdeBrowserButtonClickEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserButtonClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserButtonClick(Object sender, IdeBrowserButtonClickEventArgs e)
        {
            e_IdeBrowserButtonClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserEventHandler> e_IdeBrowserRequestEdit;

        public event IdeBrowserEventHandler IdeBrowserRequestEdit
        {
            add
            {
                (e_IdeBrowserRequestEdit ?? (e_IdeBrowserRequestEdit = new List<IdeBrowserEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserRequestEdit?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserRequestEdit(Object sender, IdeBrowserEventArgs e)
        {
            e_IdeBrowserRequestEdit?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// ValueChanging carries IdeBrowserChangeEventArgs, while ValueChanged uses plain
        /// IdeBrowserEventArgs, so the two messages need different WParam types.
        /// </summary>
        private List<IdeBrowserChangeEventHandler> e_IdeBrowserValueChanging;

        public event IdeBrowserChangeEventHandler IdeBrowserValueChanging
        {
            add
            {
                (e_IdeBrowserValueChanging ?? (e_IdeBrowserValueChanging = new List<IdeBrowserChangeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserValueChanging?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserValueChanging(Object sender, IdeBrowserChangeEventArgs e)
        {
            e_IdeBrowserValueChanging?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserEventHandler> e_IdeBrowserValueChanged;

        public event IdeBrowserEventHandler IdeBrowserValueChanged
        {
            add
            {
                (e_IdeBrowserValueChanged ?? (e_IdeBrowserValueChanged = new List<IdeBrowserEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserValueChanged?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserValueChanged(Object sender, IdeBrowserEventArgs e)
        {
            e_IdeBrowserValueChanged?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeBrowserEventHandler> e_IdeBrowserRowExpanded;

        public event IdeBrowserEventHandler IdeBrowserRowExpanded
        {
            add
            {
                (e_IdeBrowserRowExpanded ?? (e_IdeBrowserRowExpanded = new List<IdeBrowserEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserRowExpanded?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserRowExpanded(Object sender, IdeBrowserEventArgs e)
        {
            e_IdeBrowserRowExpanded?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }
        
        /// <summary>
        /// The key and mouse events reuse the Windows Forms delegate types, so ordinary
        /// KeyEventHandler and MouseEventHandler methods can subscribe.
        /// </summary>
        private List<KeyEventHandler> e_IdeBrowserKeyDown;

        public event KeyEventHandler IdeBrowserKeyDown
        {
            add
            {
                (e_IdeBrowserKeyDown ?? (e_IdeBrowserKeyDown = new List<KeyEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserKeyDown?.Remove(value);
            }
        }

        /// <summary>
        /// The one-argument ForEach binds to List&lt;T&gt;.ForEach itself. Unlike most browser
        /// raisers, it does not pass the args object to ForEach separately.
        /// </summary>
        protected internal void RaiseIdeBrowserKeyDown(Object sender, KeyEventArgs e)
        {
            e_IdeBrowserKeyDown?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<KeyEventHandler> e_IdeBrowserKeyUp;

        public event KeyEventHandler IdeBrowserKeyUp
        {
            add
            {
                (e_IdeBrowserKeyUp ?? (e_IdeBrowserKeyUp = new List<KeyEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserKeyUp?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserKeyUp(Object sender, KeyEventArgs e)
        {
            e_IdeBrowserKeyUp?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<MouseEventHandler> e_IdeBrowserMouseDown;

        public event MouseEventHandler IdeBrowserMouseDown
        {
            add
            {
                (e_IdeBrowserMouseDown ?? (e_IdeBrowserMouseDown = new List<MouseEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserMouseDown?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserMouseDown(Object sender, MouseEventArgs e)
        {
            e_IdeBrowserMouseDown?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<MouseEventHandler> e_IdeBrowserMouseUp;

        public event MouseEventHandler IdeBrowserMouseUp
        {
            add
            {
                (e_IdeBrowserMouseUp ?? (e_IdeBrowserMouseUp = new List<MouseEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeBrowserMouseUp?.Remove(value);
            }
        }

        protected internal void RaiseIdeBrowserMouseUp(Object sender, MouseEventArgs e)
        {
            e_IdeBrowserMouseUp?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Folder events are fed from two sides: the IdeFolders_* bridge handlers subscribed in
        /// Initialize, and the matching Folder* cases in ProcessMessage.
        /// </summary>
        private List<IdeEventHandler> e_IdeFolderFocused;

        public event IdeEventHandler IdeFolderFocused
        {
            add
            {
                (e_IdeFolderFocused ?? (e_IdeFolderFocused = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderFocused?.Remove(value);
            }
        }

        /// <summary>
        /// Uses List&lt;T&gt;.ForEach directly. The folder raisers differ only in which ForEach
        /// overload they call, and each one invokes its handlers with the same args instance.
        /// </summary>
        protected internal void RaiseIdeFolderFocused(Object sender, HandleableEventArgs e)
        {
            e_IdeFolderFocused?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragDrop;

        public event IdeFolderDragNodeEventHandler IdeFolderDragDrop
        {
            add
            {
                (e_IdeFolderDragDrop ?? (e_IdeFolderDragDrop = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderDragDrop?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderDragDrop(Object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderDragDrop?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderDragNodeEventHandler> e_IdeFolderDragOver;

        public event IdeFolderDragNodeEventHandler IdeFolderDragOver
        {
            add
            {
                (e_IdeFolderDragOver ?? (e_IdeFolderDragOver = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderDragOver?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderDragOver(Object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderDragOver?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderDragNodeEventHandler> e_IdeFolderItemDrag;

        public event IdeFolderDragNodeEventHandler IdeFolderItemDrag
        {
            add
            {
                (e_IdeFolderItemDrag ?? (e_IdeFolderItemDrag = new List<IdeFolderDragNodeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderItemDrag?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderItemDrag(Object sender, IdeFolderDragNodeEventArgs e)
        {
            e_IdeFolderItemDrag?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderRightClickEventHandler> e_IdeFolderRightClick;

        public event IdeFolderRightClickEventHandler IdeFolderRightClick
        {
            add
            {
                (e_IdeFolderRightClick ?? (e_IdeFolderRightClick = new List<IdeFolderRightClickEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderRightClick?.Remove(value);
            }
        }

        /// <summary>
        /// Here the args object comes after the lambda, which selects the ForEach overload with
        /// that parameter order.
        /// </summary>
        protected internal void RaiseIdeFolderRightClick(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderRightClick?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        private List<IdeFolderBeforeExpandEventHandler> e_IdeFolderBeforeExpand;

        public event IdeFolderBeforeExpandEventHandler IdeFolderBeforeExpand
        {
            add
            {
                (e_IdeFolderBeforeExpand ?? (e_IdeFolderBeforeExpand = new List<IdeFolderBeforeExpandEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderBeforeExpand?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderBeforeExpand(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderBeforeExpand?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        private List<IdeFolderNodeClickEventHandler> e_IdeFolderDoubleClick;

        public event IdeFolderNodeClickEventHandler IdeFolderDoubleClick
        {
            add
            {
                (e_IdeFolderDoubleClick ?? (e_IdeFolderDoubleClick = new List<IdeFolderNodeClickEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderDoubleClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderDoubleClick(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderDoubleClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderNodeToolTipEventHandler> e_IdeFolderToolTip;

        public event IdeFolderNodeToolTipEventHandler IdeFolderToolTip
        {
            add
            {
                (e_IdeFolderToolTip ?? (e_IdeFolderToolTip = new List<IdeFolderNodeToolTipEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderToolTip?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderToolTip(Object sender, IdeFolderNodeToolTipEventArgs e)
        {
            e_IdeFolderToolTip?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderNodeClickEventHandler> e_IdeFolderClick;

        public event IdeFolderNodeClickEventHandler IdeFolderClick
        {
            add
            {
                (e_IdeFolderClick ?? (e_IdeFolderClick = new List<IdeFolderNodeClickEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderClick(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeFolderAfterSelectEventHandler> e_IdeFolderAfterSelect;

        public event IdeFolderAfterSelectEventHandler IdeFolderAfterSelect
        {
            add
            {
                (e_IdeFolderAfterSelect ?? (e_IdeFolderAfterSelect = new List<IdeFolderAfterSelectEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderAfterSelect?.Remove(value);
            }
        }

        /// <summary>
        /// Calls from the host subscription reach this only while the host is neither disconnecting
        /// nor shutting down. The FolderAfterSelect message path raises it without that check.
        /// </summary>
        protected internal void RaiseIdeFolderAfterSelect(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderAfterSelect?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        private List<IdeFolderBeforeSelectEventHandler> e_IdeFolderBeforeSelect;

        public event IdeFolderBeforeSelectEventHandler IdeFolderBeforeSelect
        {
            add
            {
                (e_IdeFolderBeforeSelect ?? (e_IdeFolderBeforeSelect = new List<IdeFolderBeforeSelectEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeFolderBeforeSelect?.Remove(value);
            }
        }

        protected internal void RaiseIdeFolderBeforeSelect(Object sender, IdeFolderNodeEventArgs e)
        {
            e_IdeFolderBeforeSelect?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Task events come from the task panel subscription and from ProcessTaskUpdate and
        /// ProcessTaskExecute. Both paths raise them only for command ids that pass HasAction.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeTaskCmdEventHandler> e_IdeTaskUpdate;

        [CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskUpdate
        {
            add
            {
             (e_IdeTaskUpdate ?? (e_IdeTaskUpdate = new List<IdeTaskCmdEventHandler>())).Add(value);
            }
            remove
            {
             e_IdeTaskUpdate?.Remove(value);
            }
        }

        protected internal void RaiseIdeTaskUpdate(Object sender, IdeTaskCmdEventArgs e)
        {
         e_IdeTaskUpdate?.ForEach(h =>
         {
          h?.Invoke(sender, e);
         }, e);
        }

        [CLSCompliant(false)]
        private List<IdeTaskCmdEventHandler> e_IdeTaskExecute;

        [CLSCompliant(false)]
        public event IdeTaskCmdEventHandler IdeTaskExecute
        {
            add
            {
                (e_IdeTaskExecute ?? (e_IdeTaskExecute = new List<IdeTaskCmdEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeTaskExecute?.Remove(value);
            }
        }

        protected internal void RaiseIdeTaskExecute(Object sender, IdeTaskCmdEventArgs e)
        {
            e_IdeTaskExecute?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        /// <summary>
        /// Fed both by the host Panes subscription and by the PanePopupMenu message.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdePaneEventHandler> e_IdePanePopupMenu;

        [CLSCompliant(false)]
        public event IdePaneEventHandler IdePanePopupMenu
        {
            add
            {
                (e_IdePanePopupMenu ?? (e_IdePanePopupMenu = new List<IdePaneEventHandler>())).Add(value);
            }
            remove
            {
                e_IdePanePopupMenu?.Remove(value);
            }
        }

        protected internal void RaiseIdePanePopupMenu(Object sender, IdePaneEventArgs e)
        {
            e_IdePanePopupMenu?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        /// <summary>
        /// Raised only from ProcessMessage, for PaneAction; Initialize does not subscribe to a pane
        /// action on the host.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdePaneActionEventHandler> e_IdePaneAction;

        [CLSCompliant(false)]
        public event IdePaneActionEventHandler IdePaneAction
        {
            add
            {
                (e_IdePaneAction ?? (e_IdePaneAction = new List<IdePaneActionEventHandler>())).Add(value);
            }
            remove
            {
                e_IdePaneAction?.Remove(value);
            }
        }

        protected internal void RaiseIdePaneAction(Object sender, IdePaneActionEventArgs e)
        {
            e_IdePaneAction?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        [CLSCompliant(false)]
        private List<IdePaneEventHandler> e_IdePaneAttach;

        [CLSCompliant(false)]
        public event IdePaneEventHandler IdePaneAttach
        {
            add
            {
                (e_IdePaneAttach ?? (e_IdePaneAttach = new List<IdePaneEventHandler>())).Add(value);
            }
            remove
            {
                e_IdePaneAttach?.Remove(value);
            }
        }

        protected internal void RaiseIdePaneAttach(Object sender, IdePaneEventArgs e)
        {
            e_IdePaneAttach?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        /// <summary>
        /// Status pane clicks and double clicks arrive only as messages; there is no host
        /// subscription for them.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneDoubleClick;

        [CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneDoubleClick
        {
            add
            {
                (e_IdeStatusPaneDoubleClick ?? (e_IdeStatusPaneDoubleClick = new List<IdeStatusPaneEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeStatusPaneDoubleClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeStatusPaneDoubleClick(Object sender, IdeStatusPaneEventArgs e)
        {
            e_IdeStatusPaneDoubleClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        [CLSCompliant(false)]
        private List<IdeStatusPaneEventHandler> e_IdeStatusPaneClick;

        [CLSCompliant(false)]
        public event IdeStatusPaneEventHandler IdeStatusPaneClick
        {
            add
            {
                (e_IdeStatusPaneClick ?? (e_IdeStatusPaneClick = new List<IdeStatusPaneEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeStatusPaneClick?.Remove(value);
            }
        }

        protected internal void RaiseIdeStatusPaneClick(Object sender, IdeStatusPaneEventArgs e)
        {
            e_IdeStatusPaneClick?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Fed by the host's Menus.IdeTab subscription, which is skipped while the host is
        /// disconnecting or shutting down, and by the MenuTab message, which has no such check.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeMenuTabEventHandler> e_IdeTab;

        [CLSCompliant(false)]
        public event IdeMenuTabEventHandler IdeTab
        {
            add
            {
                (e_IdeTab ?? (e_IdeTab = new List<IdeMenuTabEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeTab?.Remove(value);
            }
        }

        protected internal void RaiseIdeTab(Object sender, IdeMenuTabEventArgs e)
        {
            e_IdeTab?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }
        
        /// <summary>
        /// Raised only from ProcessMessage, for MenuPopup.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeMenuPopupEventHandler> e_IdeMenuPopup;

        [CLSCompliant(false)]
        public event IdeMenuPopupEventHandler IdeMenuPopup
        {
            add
            {
                (e_IdeMenuPopup ?? (e_IdeMenuPopup = new List<IdeMenuPopupEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeMenuPopup?.Remove(value);
            }
        }

        [CLSCompliant(false)]
        protected internal void RaiseIdeMenuPopup(Object sender, IdeMenuPopupEventArgs e)
        {
            e_IdeMenuPopup?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        [CLSCompliant(false)]
        private List<IdeMenuNotifyEventHandler> e_IdeMenuNotify;

        [CLSCompliant(false)]
        public event IdeMenuNotifyEventHandler IdeMenuNotify
        {
            add
            {
                (e_IdeMenuNotify ?? (e_IdeMenuNotify = new List<IdeMenuNotifyEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeMenuNotify?.Remove(value);
            }
        }

        protected internal void RaiseIdeMenuNotify(Object sender, IdeMenuNotifyEventArgs e)
        {
            e_IdeMenuNotify?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        /// <summary>
        /// IdeMenuUpdate and IdeMenuExecute are the specific command events. When none of their
        /// handlers sets Handled, the same command is retried as the generic IdeCmdUpdate or
        /// IdeCmdExecute event below.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeMenuActionEventHandler> e_IdeMenuUpdate;

        [CLSCompliant(false)]
        public event IdeMenuActionEventHandler IdeMenuUpdate
        {
            add
            {
                (e_IdeMenuUpdate ?? (e_IdeMenuUpdate = new List<IdeMenuActionEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeMenuUpdate?.Remove(value);
            }
        }

        protected internal void RaiseIdeMenuUpdate(Object sender, IdeMenuActionEventArgs e)
        {
            e_IdeMenuUpdate?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        [CLSCompliant(false)]
        private List<IdeMenuCmdEventHandler> e_IdeMenuExecute;

        [CLSCompliant(false)]
        public event IdeMenuCmdEventHandler IdeMenuExecute
        {
            add
            {
                (e_IdeMenuExecute ?? (e_IdeMenuExecute = new List<IdeMenuCmdEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeMenuExecute?.Remove(value);
            }
        }

        protected internal void RaiseIdeMenuExecute(Object sender, IdeMenuCmdEventArgs e)
        {
            e_IdeMenuExecute?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }
        
        /// <summary>
        /// The generic command events fire as the fallback for both menu and task commands, and
        /// also directly for the CmdUpdate and CmdExecute messages, so one handler can serve every
        /// source. The direct messages are not filtered by HasAction.
        /// </summary>
        [CLSCompliant(false)]
        private List<IdeCmdUpdateEventHandler> e_IdeCmdUpdate;

        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler IdeCmdUpdate
        {
            add
            {
                (e_IdeCmdUpdate ?? (e_IdeCmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeCmdUpdate?.Remove(value);
            }
        }

        protected internal void RaiseIdeCmdUpdate(Object sender, IdeCmdUpdateEventArgs e)
        {
            e_IdeCmdUpdate?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }

        [CLSCompliant(false)]
        private List<IdeCmdExecuteEventHandler> e_IdeCmdExecute;

        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler IdeCmdExecute
        {
            add
            {
                (e_IdeCmdExecute ?? (e_IdeCmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeCmdExecute?.Remove(value);
            }
        }

        protected internal void RaiseIdeCmdExecute(Object sender, IdeCmdExecuteEventArgs e)
        {
            e_IdeCmdExecute?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, e);
        }
        
        private List<ExecutionEventHandler> e_IdeImported;

        public event ExecutionEventHandler IdeImported
        {
            add
            {
                (e_IdeImported ?? (e_IdeImported = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeImported?.Remove(value);
            }
        }

        /// <summary>
        /// The cast hands the args to ForEach typed as CancelableEventArgs, which selects the
        /// overload that takes that type.
        /// </summary>
        protected internal void RaiseIdeImported(Object sender, ExecutionEventArgs e)
        {
            e_IdeImported?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, (CancelableEventArgs)e);
        }

        private List<ExecutionEventHandler> e_IdeItemExecution;

        public event ExecutionEventHandler IdeItemExecution
        {
            add
            {
                (e_IdeItemExecution ?? (e_IdeItemExecution = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeItemExecution?.Remove(value);
            }
        }

        protected internal void RaiseIdeItemExecution(Object sender, ExecutionEventArgs e)
        {
            e_IdeItemExecution?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, (CancelableEventArgs)e);
        }

        private List<OnSettingPageEventHandler> e_IdeSettingsChanged;

        public event OnSettingPageEventHandler IdeSettingsChanged
        {
            add
            {
                (e_IdeSettingsChanged ?? (e_IdeSettingsChanged = new List<OnSettingPageEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeSettingsChanged?.Remove(value);
            }
        }

        /// <summary>
        /// Same pattern with SettingEventArgs. The event's delegate type is
        /// OnSettingPageEventHandler, and ProcessMessage raises it for SettingsChanged.
        /// </summary>
        protected internal void RaiseIdeSettingsChanged(Object sender, SettingEventArgs e)
        {
            e_IdeSettingsChanged?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            }, (CancelableEventArgs)e);
        }

        private List<EventHandler> e_IdePoliciesChanged;

        public event EventHandler IdePoliciesChanged
        {
            add
            {
                (e_IdePoliciesChanged ?? (e_IdePoliciesChanged = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_IdePoliciesChanged?.Remove(value);
            }
        }

        /// <summary>
        /// ProcessMessage always passes EventArgs.Empty here and ignores the message's WParam.
        /// </summary>
        protected internal void RaiseIdePoliciesChanged(Object sender, EventArgs e)
        {
            e_IdePoliciesChanged?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<EventHandler> e_IdeChildActivate;

        public event EventHandler IdeChildActivate
        {
            add
            {
                (e_IdeChildActivate ?? (e_IdeChildActivate = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_IdeChildActivate?.Remove(value);
            }
        }

        protected internal void RaiseIdeChildActivate(Object sender, EventArgs e)
        {
            e_IdeChildActivate?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<EventHandler> e_IdeInitiate;

        public event EventHandler IdeInitiate
        {
            add
            {
                (e_IdeInitiate ?? (e_IdeInitiate = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_IdeInitiate?.Remove(value);
            }
        }

        /// <summary>
        /// Raised for the Initiate message. It is separate from IdeInitialized below; Initialize
        /// never raises this one.
        /// </summary>
        protected internal void RaiseIdeInitiate(Object sender, EventArgs e)
        {
            e_IdeInitiate?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<EventHandler> e_IdeInitialized;

        public event EventHandler IdeInitialized
        {
            add
            {
                (e_IdeInitialized ?? (e_IdeInitialized = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_IdeInitialized?.Remove(value);
            }
        }

        /// <summary>
        /// Iterates a ToList copy, so a handler that unsubscribes itself or adds another handler
        /// does not disturb this loop; additions take effect only on the next raise. Initialize
        /// raises this as its last step, after OnInitialize.
        /// </summary>
        protected internal void RaiseIdeInitialized(Object sender, EventArgs e)
        {
            e_IdeInitialized?.ToList().ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeEventHandler> e_IdeDisconnecting;

        public event IdeEventHandler IdeDisconnecting
        {
            add
            {
                (e_IdeDisconnecting ?? (e_IdeDisconnecting = new List<IdeEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeDisconnecting?.Remove(value);
            }
        }

        /// <summary>
        /// Raised for the Disconnecting message, which ProcessMessage still delivers. Only the
        /// unloading flag set by Uninitialize stops message delivery.
        /// </summary>
        protected internal void RaiseIdeDisconnecting(Object sender, HandleableEventArgs e)
        {
            e_IdeDisconnecting?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private List<IdeMsgEventHandler> e_IdeMessage;

        public event IdeMsgEventHandler IdeMessage
        {
            add
            {
                (e_IdeMessage ?? (e_IdeMessage = new List<IdeMsgEventHandler>())).Add(value);
            }
            remove
            {
                e_IdeMessage?.Remove(value);
            }
        }

        /// <summary>
        /// Raised for PluginMessage traffic and for SendIdeMessage calls aimed at this plugin
        /// itself. In both paths the sender is this plugin's Info rather than the original sender.
        /// </summary>
        protected internal void RaiseIdeMessage(Object sender, IdeMsgEventArgs e)
        {
            e_IdeMessage?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// The explicit IMsgHandler members forward to the protected versions, so the host and a
        /// subclass work on the same id set.
        /// </summary>
        void IMsgHandler.AddAction(Int32 id)
        {
            AddAction(id);
        }

        /// <summary>
        /// Registers a command id; adding an id already in the set leaves it unchanged.
        /// </summary>
        protected internal void AddAction(Int32 id)
        {
            _CmdIds.Add(id);
        }

        void IMsgHandler.AddActions(IEnumerable<Int32> ids)
        {
            AddActions(ids);
        }

        /// <summary>
        /// UnionWith adds every id not already present, and a null sequence throws
        /// ArgumentNullException. Example: with {10, 20} registered, AddActions(new[] {20, 30})
        /// leaves {10, 20, 30}.
        /// </summary>
        protected internal void AddActions(IEnumerable<Int32> ids)
        {
            _CmdIds.UnionWith(ids);
        }

        void IMsgHandler.RemoveAction(Int32 id)
        {
            RemoveAction(id);
        }

        /// <summary>
        /// Removing an id that is not registered does nothing.
        /// </summary>
        protected internal void RemoveAction(Int32 id)
        {
            _CmdIds.Remove(id);
        }

        void IMsgHandler.ClearActions()
        {
            ClearActions();
        }

        /// <summary>
        /// Afterwards the default HasAction is false for every id, so menu and task command events
        /// stop until ids are added again.
        /// </summary>
        protected internal void ClearActions()
        {
            _CmdIds.Clear();
        }

        Boolean IMsgHandler.HasAction(Int32 id)
        {
            return HasAction(id);
        }

        /// <summary>
        /// Virtual, so a subclass can accept ids by a rule instead of listing them. Every command
        /// filter in this class calls this method rather than reading the set.
        /// </summary>
        protected internal virtual Boolean HasAction(Int32 id)
        {
            return _CmdIds.Contains(id);
        }

        Boolean IMsgHandler.IsKeyOwned(KeyInfo key)
        {
            return IsKeyOwned(key);
        }

        /// <summary>
        /// By default this plugin owns no key. Subclasses override this to claim nodes.
        /// </summary>
        protected internal virtual Boolean IsKeyOwned(KeyInfo key)
        {
            return false;
        }

        Boolean IMsgHandler.IsKeyOwned()
        {
            return IsKeyOwned();
        }

        /// <summary>
        /// Checks the folder tree's selected node, falling back to KeyInfo.Empty when Folders or
        /// its SelNodeInfo is null. Overrides of IsKeyOwned(KeyInfo) must therefore handle
        /// KeyInfo.Empty.
        /// </summary>
        protected internal virtual Boolean IsKeyOwned()
        {
            return IsKeyOwned(Folders?.SelNodeInfo ?? KeyInfo.Empty);
        }

        Boolean IPlugin.IsKeyExplorer(KeyInfo key)
        {
            return IsKeyExplorer(key);
        }

        /// <summary>
        /// By default a key counts as explorer-owned exactly when IsKeyOwned accepts it; override
        /// to treat the two separately.
        /// </summary>
        protected internal virtual Boolean IsKeyExplorer(KeyInfo key)
        {
            return IsKeyOwned(key);
        }

        Boolean IPlugin.IsKeyExplorer()
        {
            return IsKeyExplorer();
        }

        /// <summary>
        /// Likewise defaults to the parameterless IsKeyOwned, which checks the selected node.
        /// </summary>
        protected internal virtual Boolean IsKeyExplorer()
        {
            return IsKeyOwned();
        }

        /// <summary>
        /// The IdeFolders_* methods are the targets of the host folder subscriptions made in
        /// Initialize. Except for the two selection handlers, each one forwards straight to its
        /// Raise method.
        /// </summary>
        private void IdeFolders_Focused(Object sender, HandleableEventArgs e)
        {
            RaiseIdeFolderFocused(sender, e);
        }

        private void IdeFolders_ToolTip(Object sender, IdeFolderNodeToolTipEventArgs e)
        {
            RaiseIdeFolderToolTip(sender, e);
        }

        private void IdeFolders_DragDrop(Object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderDragDrop(sender, e);
        }

        private void IdeFolders_DragOver(Object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderDragOver(sender, e);
        }

        private void IdeFolders_ItemDrag(Object sender, IdeFolderDragNodeEventArgs e)
        {
            RaiseIdeFolderItemDrag(sender, e);
        }

        private void IdeFolders_RightClick(Object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderRightClick(sender, e);
        }

        /// <summary>
        /// Selection changes are dropped while the host is disconnecting or shutting down, so
        /// subscribers are not called during teardown.
        /// </summary>
        private void IdeFolders_AfterSelect(Object sender, IdeFolderNodeEventArgs e)
        {
            if (_IdeCom.IsDisconnecting || _IdeCom.IsShuttingDown) return;
            RaiseIdeFolderAfterSelect(sender, e);
        }

        private void IdeFolders_BeforeSelect(Object sender, IdeFolderNodeEventArgs e)
        {
            if (_IdeCom.IsDisconnecting || _IdeCom.IsShuttingDown) return;
            RaiseIdeFolderBeforeSelect(sender, e);
        }

        private void IdeFolders_NodeDoubleClick(Object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderDoubleClick(sender, e);
        }

        private void IdeFolders_NodeClick(Object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderClick(sender, e);
        }

        private void IdeFolders_BeforeExpand(Object sender, IdeFolderNodeEventArgs e)
        {
            RaiseIdeFolderBeforeExpand(sender, e);
        }

        /// <summary>
        /// Forwards only command ids that pass HasAction. Unlike the menu path, there is no
        /// fallback to the generic IdeCmdUpdate event here.
        /// </summary>
        private void IdeTskMngr_Update(Object sender, IdeTaskCmdEventArgs e)
        {
            if (HasAction(e.CmdId))
            {
                RaiseIdeTaskUpdate(sender, e);
            }
        }

        /// <summary>
        /// Same id filter for execution, also with no generic fallback on this path.
        /// </summary>
        private void IdeTskMngr_Execute(Object sender, IdeTaskCmdEventArgs e)
        {
            if (HasAction(e.CmdId))
            {
                RaiseIdeTaskExecute(sender, e);
            }
        }

        private void IdePanes_PopupMenu(Object sender, IdePaneEventArgs e)
        {
            RaiseIdePanePopupMenu(sender, e);
        }

        private void IdePanes_Attach(Object sender, IdePaneEventArgs e)
        {
            RaiseIdePaneAttach(sender, e);
        }

        /// <summary>
        /// Tab changes are suppressed during disconnect or shutdown, like folder selection.
        /// </summary>
        private void IdeMenus_Tab(Object sender, IdeMenuTabEventArgs e)
        {
            if (_IdeCom.IsDisconnecting || _IdeCom.IsShuttingDown) return;
            RaiseIdeTab(sender, e);
        }

        private void IdeMenus_Notify(Object sender, IdeMenuNotifyEventArgs e)
        {
            RaiseIdeMenuNotify(sender, e);
        }

        /// <summary>
        /// Filters by command id, raises the specific menu update, and only when no handler set
        /// Handled wraps the menu args in IdeCmdUpdateEventArgs and raises the generic event.
        /// Example: with CmdId 42 registered and no IdeMenuUpdate handler handling it, IdeCmdUpdate
        /// handlers run; an unregistered 43 raises nothing.
        /// </summary>
        private void IdeMenus_Update(Object sender, IdeMenuActionEventArgs e)
        {
            if (!HasAction(e.CmdId)) return;
            RaiseIdeMenuUpdate(sender, e);
            if (!e.Handled) RaiseIdeCmdUpdate(sender, new IdeCmdUpdateEventArgs(e));
        }

        /// <summary>
        /// Same two-step dispatch for execution: IdeMenuExecute runs first, then IdeCmdExecute on a
        /// wrapper if the command is still unhandled. This path does not read the wrapper's Handled
        /// afterwards; ProcessMenuExecute is the path that copies it back to the menu args.
        /// </summary>
        private void IdeMenus_Execute(Object sender, IdeMenuCmdEventArgs e)
        {
            if (!HasAction(e.CmdId)) return;
            RaiseIdeMenuExecute(sender, e);
            if (!e.Handled) RaiseIdeCmdExecute(sender, new IdeCmdExecuteEventArgs(e));
        }

        /// <summary>
        /// Owner-form child activation is dropped during disconnect or shutdown; the ChildActivate
        /// message path has no such check.
        /// </summary>
        private void IdeOwner_ChildActivate(Object sender, EventArgs e)
        {
            if (_IdeCom.IsDisconnecting || _IdeCom.IsShuttingDown) return;
            RaiseIdeChildActivate(sender, e);
        }

        void IMsgProcessor.ProcessMessage(Object sender, IdeMsgEventArgs e)
        {
            ProcessMessage(sender, e);
        }

        /// <summary>
        /// Central message switch. Most cases cast WParam to the args type their event expects, so
        /// the sender must put exactly that type in WParam or the cast throws InvalidCastException.
        /// Messages not listed have no effect, and nothing runs once Uninitialize has set the
        /// unloading flag. Overrides can handle further messages and call the base for the rest.
        /// </summary>
        protected internal virtual void ProcessMessage(Object sender, IdeMsgEventArgs e)
        {
            if (_IsUnloading) return;

            switch (e.Msg)
            {
                case IdeMsg.Disconnecting:
                    RaiseIdeDisconnecting(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserAbort:
                    RaiseIdeBrowserAbort(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserShown:
                    RaiseIdeBrowserShown(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserClosing:
                    RaiseIdeBrowserClosing(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserClosed:
                    RaiseIdeBrowserClosed(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.ChildActivate:
                    // ChildActivate and Initiate accept any EventArgs in WParam.
                    RaiseIdeChildActivate(sender, (EventArgs)e.WParam);
                    break;

                case IdeMsg.SettingsChanged:
                    RaiseIdeSettingsChanged(sender, (SettingEventArgs)e.WParam);
                    break;

                case IdeMsg.ItemExecution:
                    RaiseIdeItemExecution(sender, (ExecutionEventArgs)e.WParam);
                    break;

                case IdeMsg.Initiate:
                    RaiseIdeInitiate(sender, (EventArgs)e.WParam);
                    break;

                case IdeMsg.Imported:
                    RaiseIdeImported(sender, (ExecutionEventArgs)e.WParam);
                    break;

                case IdeMsg.PoliciesChanged:
                    // WParam is ignored for this message.
                    RaiseIdePoliciesChanged(sender, EventArgs.Empty);
                    break;

                case IdeMsg.StatusPaneClick:
                    RaiseIdeStatusPaneClick(sender, (IdeStatusPaneEventArgs)e.WParam);
                    break;

                case IdeMsg.StatusPaneDoubleClick:
                    RaiseIdeStatusPaneDoubleClick(sender, (IdeStatusPaneEventArgs)e.WParam);
                    break;

                // These direct command messages reach the generic events without the HasAction
                // filter that the menu and task paths apply.
                case IdeMsg.CmdExecute:
                    RaiseIdeCmdExecute(sender, (IdeCmdExecuteEventArgs)e.WParam);
                    break;

                case IdeMsg.CmdUpdate:
                    RaiseIdeCmdUpdate(sender, (IdeCmdUpdateEventArgs)e.WParam);
                    break;

                // The four menu and task messages go through the Process* helpers, which filter by
                // id and fall back to the generic command events. Their Boolean result is
                // discarded here, and the outcome is left in the Handled flag of the args carried
                // in WParam.
                case IdeMsg.MenuExecute:
                    ProcessMenuExecute(sender, e);
                    break;

                case IdeMsg.MenuUpdate:
                    ProcessMenuUpdate(sender, e);
                    break;

                case IdeMsg.TaskExecute:
                    ProcessTaskExecute(sender, e);
                    break;

                case IdeMsg.TaskUpdate:
                    ProcessTaskUpdate(sender, e);
                    break;

                case IdeMsg.MenuPopup:
                    RaiseIdeMenuPopup(sender, (IdeMenuPopupEventArgs)e.WParam);
                    break;

                case IdeMsg.MenuNotify:
                    RaiseIdeMenuNotify(sender, (IdeMenuNotifyEventArgs)e.WParam);
                    break;

                case IdeMsg.MenuTab:
                    RaiseIdeTab(sender, (IdeMenuTabEventArgs)e.WParam);
                    break;

                case IdeMsg.PaneAttach:
                    RaiseIdePaneAttach(sender, (IdePaneEventArgs)e.WParam);
                    break;

                case IdeMsg.PaneAction:
                    RaiseIdePaneAction(sender, (IdePaneActionEventArgs)e.WParam);
                    break;

                case IdeMsg.PanePopupMenu:
                    RaiseIdePanePopupMenu(sender, (IdePaneEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderBeforeExpand:
                    RaiseIdeFolderBeforeExpand(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderBeforeSelect:
                    RaiseIdeFolderBeforeSelect(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderAfterSelect:
                    RaiseIdeFolderAfterSelect(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderClick:
                    RaiseIdeFolderClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderDoubleClick:
                    RaiseIdeFolderDoubleClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderRightClick:
                    RaiseIdeFolderRightClick(sender, (IdeFolderNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderItemDrag:
                    RaiseIdeFolderItemDrag(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderDragOver:
                    RaiseIdeFolderDragOver(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderDragDrop:
                    RaiseIdeFolderDragDrop(sender, (IdeFolderDragNodeEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderToolTip:
                    RaiseIdeFolderToolTip(sender, (IdeFolderNodeToolTipEventArgs)e.WParam);
                    break;

                case IdeMsg.FolderFocused:
                    RaiseIdeFolderFocused(sender, (HandleableEventArgs)e.WParam);
                    break;

                // Plugin-to-plugin messages carry the inner args in LParam, not WParam. The event
                // is raised with this plugin's Info as sender, matching how SendIdeMessage wraps
                // outgoing plugin messages.
                case IdeMsg.PluginMessage:
                    RaiseIdeMessage(Info, (IdeMsgEventArgs)e.LParam);
                    break;

                case IdeMsg.BrowserDoubleClick:
                    RaiseIdeBrowserDoubleClick(sender, (IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRightClick:
                    RaiseIdeBrowserRightClick(sender, (IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRequestToolTip:
                    RaiseIdeBrowserRequestToolTip(sender, (IdeBrowserToolTipEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserDrawItem:
                    RaiseIdeBrowserDrawItem(sender, (IdeBrowserDrawItemEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserDrawPreviewItem:
                    RaiseIdeBrowserDrawPreviewItem(sender, (IdeBrowserDrawItemEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserSelectionChanged:
                    RaiseIdeBrowserSelectionChanged(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserSortOrderChanged:
                    RaiseIdeBrowserSortOrderChanged(sender, (IdeBrowserSortOrderEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserFiltersChanged:
                    RaiseIdeBrowserFiltersChanged(sender, (HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserBeginDrag:
                    RaiseIdeBrowserBeginDrag(sender, (IdeBrowserDragEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserButtonClick:
                    RaiseIdeBrowserButtonClick(sender, (IdeBrowserButtonClickEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRequestEdit:
                    RaiseIdeBrowserRequestEdit(sender, (IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRowExpanded:
                    RaiseIdeBrowserRowExpanded(sender, (IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserValueChanging:
                    RaiseIdeBrowserValueChanging(sender, (IdeBrowserChangeEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserValueChanged:
                    RaiseIdeBrowserValueChanged(sender, (IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserKeyDown:
                    RaiseIdeBrowserKeyDown(sender, (KeyEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserKeyUp:
                    RaiseIdeBrowserKeyUp(sender, (KeyEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserMouseDown:
                    RaiseIdeBrowserMouseDown(sender, (MouseEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserMouseUp:
                    RaiseIdeBrowserMouseUp(sender, (MouseEventArgs)e.WParam);
                    break;
            }
        }

        /// <summary>
        /// Returns the existing flag early when the menu args are already handled or the id is not
        /// registered. Otherwise it raises IdeMenuExecute and, if the command is still unhandled,
        /// raises IdeCmdExecute on a wrapper and copies the wrapper's Handled back, so the sender
        /// sees the result in its own args. Example: CmdId 42 is registered, menu handlers leave
        /// it, a generic handler sets Handled, and the method returns true.
        /// </summary>
        protected Boolean ProcessMenuExecute(Object sender, IdeMsgEventArgs e)
        {
            IdeMenuCmdEventArgs m = (IdeMenuCmdEventArgs)e.WParam;
            if (m.Handled || !HasAction(m.CmdId)) return m.Handled;

            RaiseIdeMenuExecute(sender, m);
            if (m.Handled) return m.Handled;

            IdeCmdExecuteEventArgs c = new IdeCmdExecuteEventArgs(m);
            RaiseIdeCmdExecute(sender, c);
            m.Handled = c.Handled;

            return m.Handled;
        }

        /// <summary>
        /// Update counterpart of ProcessMenuExecute, with the same early exits and copy-back. An
        /// unregistered id returns the incoming Handled value without raising anything.
        /// </summary>
        protected Boolean ProcessMenuUpdate(Object sender, IdeMsgEventArgs e)
        {
            IdeMenuActionEventArgs m = (IdeMenuActionEventArgs)e.WParam;
            if (m.Handled || !HasAction(m.CmdId)) return m.Handled;

            RaiseIdeMenuUpdate(sender, m);
            if (m.Handled) return m.Handled;
            
            IdeCmdUpdateEventArgs c = new IdeCmdUpdateEventArgs(m);
            RaiseIdeCmdUpdate(sender, c);
            m.Handled = c.Handled;

            return m.Handled;
        }

        /// <summary>
        /// Task execution follows the same chain as menu execution, and its fallback is also
        /// IdeCmdExecute, with Handled copied back to the task args.
        /// </summary>
        protected Boolean ProcessTaskExecute(Object sender, IdeMsgEventArgs e)
        {
            IdeTaskCmdEventArgs m = (IdeTaskCmdEventArgs)e.WParam;
            if (m.Handled || !HasAction(m.CmdId)) return m.Handled;

            RaiseIdeTaskExecute(sender, m);
            if (m.Handled) return m.Handled;

            IdeCmdExecuteEventArgs c = new IdeCmdExecuteEventArgs(m);
            RaiseIdeCmdExecute(sender, c);
            m.Handled = c.Handled;

            return m.Handled;
        }

        /// <summary>
        /// Mirrors ProcessMenuUpdate for tasks, ending at IdeCmdUpdate when the task handlers leave
        /// the command unhandled.
        /// </summary>
        protected Boolean ProcessTaskUpdate(Object sender, IdeMsgEventArgs e)
        {
            IdeTaskCmdEventArgs m = (IdeTaskCmdEventArgs)e.WParam;
            if (m.Handled || !HasAction(m.CmdId)) return m.Handled;

            RaiseIdeTaskUpdate(sender, m);
            if (m.Handled) return m.Handled;

            IdeCmdUpdateEventArgs c = new IdeCmdUpdateEventArgs(m);
            RaiseIdeCmdUpdate(sender, c);
            m.Handled = c.Handled;

            return m.Handled;
        }
        
        IdeMsgEventArgs IPlugin.SendMessage(Object sender, String id, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, id, e);
        }

        /// <summary>
        /// Looks up the target by id in the host's plugin list. An unknown id returns e untouched
        /// and delivers nothing, unlike the IPluginInfo overload, which treats a null target as a
        /// local send.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, String id, IdeMsgEventArgs e)
        {
            IPluginInfo plugin = GetPlugin(id);
            if (plugin == null) return e;
            return SendIdeMessage(sender, plugin, e);
        }
        
        IdeMsgEventArgs IPlugin.SendMessage(Object sender, IPluginInfo plugin, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, plugin, e);
        }

        /// <summary>
        /// A different plugin receives a PluginMessage envelope, sent through the owner form, that
        /// carries the target and the original args. A null target, or this plugin's own Info,
        /// raises IdeMessage locally instead. The same e is returned in every case, so replies are
        /// read from whatever a receiver changed in it, and failures are only logged.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, IPluginInfo plugin, IdeMsgEventArgs e)
        {
            try
            {
                // Equals between the target and Info decides between remote and local delivery.
                if (plugin != null && !plugin.Equals(Info))
                {
                    MdiOwner?.SendIdeMessage(Info, MdiOwner, new IdeMsgEventArgs(IdeMsg.PluginMessage, plugin, e));
                }
                else
                {
                    RaiseIdeMessage(Info, e);
                }
            }
            catch (Exception x)
            {
                Logger.Add(x, "IdePlugin_SendIdeMessage");
            }

            return e;
        }
        
        IdeMsgEventArgs IMsgHandler.SendMessage(Object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        /// <summary>
        /// Passes the message through to the owner form; without one, e comes back unchanged.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            if (MdiOwner == null) return e;
            return MdiOwner.SendIdeMessage(sender, recipient, e);
        }
        
        IdeMsgEventArgs IMsgHandler.SendMessage(Object sender, IdeMsgEventArgs e, IdeCmdActionState state, IdeCmdActionState flags)
        {
            return SendIdeMessage(sender, e, state, flags);
        }

        /// <summary>
        /// Passes the command state and flags through to the owner form unchanged; their meaning is
        /// decided there.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, IdeMsgEventArgs e, IdeCmdActionState state, IdeCmdActionState flags)
        {
            if (MdiOwner == null) return e;
            return MdiOwner.SendIdeMessage(sender, e, state, flags);
        }
        
        IdeMsgEventArgs IMsgDispatcher.SendMessage(Object sender, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, e);
        }

        /// <summary>
        /// Local delivery comes first: ProcessMessage runs on this plugin, and only when no handler
        /// marked e handled is the message forwarded to the owner form. While unloading,
        /// ProcessMessage returns at once, so the message goes straight on to the owner.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, IdeMsgEventArgs e)
        {
            ProcessMessage(sender, e);
            if (e.Handled) return e;
            
            if (MdiOwner == null) return e;
            return MdiOwner.SendIdeMessage(sender, e);
        }
        
        IdeMsgEventArgs IMsgDispatcher.SendMessage(Object sender, Type recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        /// <summary>
        /// The Type and Form recipient overloads likewise forward unchanged, and only when an owner
        /// form exists.
        /// </summary>
        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, Type recipient, IdeMsgEventArgs e)
        {
            if (MdiOwner == null) return e;
            return MdiOwner.SendIdeMessage(sender, recipient, e);
        }
        
        IdeMsgEventArgs IMsgDispatcher.SendMessage(Object sender, Form recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        protected internal IdeMsgEventArgs SendIdeMessage(Object sender, Form recipient, IdeMsgEventArgs e)
        {
            if (MdiOwner == null) return e;
            return MdiOwner.SendIdeMessage(sender, recipient, e);
        }

        Form[] IMsgHandler.ExternalForms
        {
            get { return ExternalForms; }
        }

        /// <summary>
        /// Copies Application.OpenForms into a new array. The array covers every open form of the
        /// application, not only forms this plugin created, and later opens or closes do not change
        /// it.
        /// </summary>
        protected internal Form[] ExternalForms
        {
            get { return Application.OpenForms.Cast<Form>().ToArray(); }
        }

        Boolean IMsgHandler.IsOfType(Type type)
        {
            return IsOfType(type);
        }

        /// <summary>
        /// True when this object is of the given type or derives from or implements it; for
        /// example, IsOfType(typeof(IPlugin)) is true for every subclass. A null type throws
        /// NullReferenceException.
        /// </summary>
        protected internal Boolean IsOfType(Type type)
        {
            return type.IsInstanceOfType(this);
        }

        Form IPlugin.ActiveMdiChild
        {
            get { return ActiveMdiChild; }
        }

        /// <summary>
        /// Null when there is no owner form or the owner has no active child.
        /// </summary>
        protected internal Form ActiveMdiChild
        {
            get { return MdiOwner?.ActiveMdiChild; }
        }
        
        public IAsyncResult BeginInvoke(Delegate method)
        {
            // Passes null args to the two-argument overload.
            return BeginInvoke(method, null);
        }

        /// <summary>
        /// The ISynchronizeInvoke members run through the owner form and require one to be present;
        /// unlike the messaging members, they do not check MdiOwner for null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, Object[] args)
        {
            return MdiOwner.BeginInvoke(method, args);
        }
        
        public Object EndInvoke(IAsyncResult result)
        {
            return MdiOwner.EndInvoke(result);
        }
        
        public Object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }

        public Object Invoke(Delegate method, Object[] args)
        {
            return MdiOwner.Invoke(method, args);
        }

        /// <summary>
        /// Reports false when there is no owner form; otherwise it defers to the owner form.
        /// </summary>
        public Boolean InvokeRequired
        {
            get { return MdiOwner != null && MdiOwner.InvokeRequired; }
        }

        public virtual Boolean Initialized
        {
            get { return _Initialized; }
        }
        
        public Boolean IsUnloading
        {
            get { return _IsUnloading; }
        }

        IPluginInfo IPlugin.Info
        {
            get { return Info; }
        }

        /// <summary>
        /// Virtual, so a subclass can report its own identity. SendIdeMessage and the PluginMessage
        /// case read this property rather than the field.
        /// </summary>
        protected internal virtual IPluginInfo Info
        {
            get { return _Info; }
        }

        String IPlugin.BuildVersion
        {
            get { return BuildVersion; }
        }

        protected internal virtual String BuildVersion
        {
            // The default build version is null and the default build date is DateTime.MinValue;
            // subclasses override both to report their own values.
            get { return null; }
        }

        DateTime IPlugin.BuildDate
        {
            get { return BuildDate; }
        }

        protected internal virtual DateTime BuildDate
        {
            get { return new DateTime(); }
        }

        void IPlugin.Initialize(IdeCom ideCom, IdeApp ideApp, IPluginInfo info)
        {
            Initialize(ideCom, ideApp, info);
        }

        /// <summary>
        /// Wires the host first and only then records Info, so Info is still unset while
        /// OnInitialize and the IdeInitialized handlers run.
        /// </summary>
        private void Initialize(IdeCom ideCom, IdeApp ideApp, IPluginInfo info)
        {
            Initialize(ideCom, ideApp);
            _Info = info;
        }

        void IHandler.Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            Initialize(ideCom, ideApp);
        }

        /// <summary>
        /// Stores the host references, subscribes the bridge handlers when a host component is
        /// given, marks the plugin initialized, calls OnInitialize and finally raises
        /// IdeInitialized. With a null ideCom only the fields, the flag and the callbacks are set,
        /// leaving HasIdeCom false.
        /// </summary>
        private void Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            _IdeCom = ideCom;
            _IdeApp = ideApp;

            if (_IdeCom != null)
            {
                // Each subscription here has a matching removal in Uninitialize. Adding one
                // without the other leaves that handler attached to the host after unloading.
                _IdeCom.MdiOwner.IdeChildActivate += IdeOwner_ChildActivate;
                _IdeCom.Menus.IdeMenuExecute += IdeMenus_Execute;
                _IdeCom.Menus.IdeMenuUpdate += IdeMenus_Update;
                _IdeCom.Menus.IdeMenuNotify += IdeMenus_Notify;
                _IdeCom.Menus.IdeTab += IdeMenus_Tab;
                _IdeCom.Panes.IdePaneAttach += IdePanes_Attach;
                _IdeCom.Panes.IdePanePopupMenu += IdePanes_PopupMenu;
                _IdeCom.TaskPanel.IdeTaskExecute += IdeTskMngr_Execute;
                _IdeCom.TaskPanel.IdeTaskUpdate += IdeTskMngr_Update;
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

            // Set before OnInitialize, so overrides already see Initialized as true.
            _Initialized = true;
            OnInitialize();
            RaiseIdeInitialized(this, EventArgs.Empty);
        }

        protected virtual void OnInitialize()
        {
        }

        void IHandler.Uninitialize()
        {
            Uninitialize();
        }

        /// <summary>
        /// Sets the unloading flag first so ProcessMessage stops delivering messages. It then calls
        /// OnUninitialize while the host subscriptions are still attached, removes those
        /// subscriptions, and finally clears Initialized.
        /// </summary>
        private void Uninitialize()
        {
            _IsUnloading = true;
            // Overrides run with the host references still set, and the fields are not cleared
            // afterwards either.
            OnUninitialize();

            if (_IdeCom != null)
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
                _IdeCom.TaskPanel.IdeTaskExecute -= IdeTskMngr_Execute;
                _IdeCom.TaskPanel.IdeTaskUpdate -= IdeTskMngr_Update;
                _IdeCom.Panes.IdePaneAttach -= IdePanes_Attach;
                _IdeCom.Panes.IdePanePopupMenu -= IdePanes_PopupMenu;
                _IdeCom.Menus.IdeMenuExecute -= IdeMenus_Execute;
                _IdeCom.Menus.IdeMenuUpdate -= IdeMenus_Update;
                _IdeCom.Menus.IdeMenuNotify -= IdeMenus_Notify;
                _IdeCom.Menus.IdeTab -= IdeMenus_Tab;
                _IdeCom.MdiOwner.IdeChildActivate -= IdeOwner_ChildActivate;
            }

            // Cleared last, so Initialized is still true during OnUninitialize.
            _Initialized = false;
        }

        protected virtual void OnUninitialize()
        {
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Reached through IDisposable.Dispose and empty by default. Uninitialize does not call it.
        /// </summary>
        protected virtual void Dispose()
        {
        }

        Boolean IPlugin.CanConnect(IdeApp ideApp)
        {
            return CanConnect(ideApp);
        }

        /// <summary>
        /// Answers IPlugin.CanConnect. The default accepts any application object, including null.
        /// </summary>
        protected virtual Boolean CanConnect(IdeApp ideApp)
        {
            return true;
        }
        
        /// <summary>
        /// These explicit interface members route host lifecycle calls to the abstract hooks that
        /// subclasses implement.
        /// </summary>
        void IPlugin.OnStartup()
        {
            OnStartup();
        }

        void IPlugin.OnShutdown(Int32 reason)
        {
            OnShutdown(reason);
        }
    }
}
