/*
 * Builds and wires a WinForms user control that shows a TeeChart chart and a DataGridView in two
 * docking panes, alongside band lists named blocks, chunks, parts, statuses and actions. The
 * constructor creates the designer controls and configures them, but the control only gains a host
 * when one of the three Initialize overloads stores an IdeAppExt; every forwarding property on the
 * interfaces reads through that host. Settings are applied once during Initialize and again
 * whenever UpdateSettings is called. Public events keep their handlers in lazily created lists
 * that the Raise methods walk in subscription order, and closing the parent form detaches the
 * control's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;
using AxXtremeDockingPane;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;

using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Editors;
using Steema.TeeChart.Printing;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;

using Application = System.Windows.Forms.Application;
using Axis = Steema.TeeChart.Axis;
using Color = System.Drawing.Color;
using DataGridPlacement = ObteTo.Gdm.Extensibility.DataGridPlacement;
using Version = System.Version;
using DataGridView = System.Windows.Forms.DataGridView;

using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DockingPane = XtremeDockingPane.DockingPane;
using PaneOptions = XtremeDockingPane.PaneOptions;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TabControl = System.Windows.Forms.TabControl;

namespace ObteTo.Gdm.Extensibility
{
    #region StructureDataChart

    public partial class StructureDataChart : System.Windows.Forms.UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        #region Constructor

        public StructureDataChart()
        {
            // The designer-generated controls must exist before InitializeControls sets their
            // anchors, panes and band entries.
            InitializeComponent();
            InitializeControls();

            // These fields hold the grid's and chart's own collections rather than copies, so
            // changes through them act on the live controls.
            _ColumnList = DataGrid.Columns;
            _SeriesList = DataChart.Series;
            // The status helper receives this control, so it is built last, once the grid and
            // chart are configured.
            _Statuses = new DataChartsExt.StatusesInfoExt(this);
        }

        #endregion

        #region Fields

        #region Fields.private

        /// <summary>
        /// Starts as an empty array rather than null, so code that reads the length before any data
        /// is loaded sees zero.
        /// </summary>
        private DateTime[] _DateIndexes = new DateTime[0];
        /// <summary>
        /// Also starts empty rather than null, for the same reason as the date indexes.
        /// </summary>
        private int[] _RowIndexes = new int[0];
        private List<int> _ViewIndexes = new List<int>();

        private readonly DataGridViewCellStyle
            _IndexCellStyle = new DataGridViewCellStyle();

        private readonly DataGridViewCellStyle
            _ValueCellStyle = new DataGridViewCellStyle();

        private readonly DataGridViewCellStyle
            _LockedCellStyle = new DataGridViewCellStyle();

        private readonly DataGridViewCellStyle
            _EditedCellStyle = new DataGridViewCellStyle();

        /// <summary>
        /// Nowhere is the grid's "no hit" value, used until the first real hit test replaces it.
        /// </summary>
        private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;

        private SortOrder _SortOrder = SortOrder.Ascending;

        private BaseType _IndexType = BaseType.Numeric;
        private DataChartOption _Options = DataChartOption.None;
        private DataGridPlacement _GridPlacement = DataGridPlacement.Bottom;
        private ChartPalette _ChartPalette = ChartPalette.Default;

        /// <summary>
        /// The capacity of 10 only pre-sizes the list; it does not cap how many actions it can
        /// hold.
        /// </summary>
        private readonly List<ActionInstance> _Actions = new List<ActionInstance>(10 /* New Capacity */);

        private readonly List<ReadOnlySubscription>
            _Subscriptions = new List<ReadOnlySubscription>();

        #endregion

        #region Fields.protected internal

        /// <summary>Occurs when URIs have been skipped by the server.</summary>
        public event OnSkippedUrisEventHandler OnSkippedUris
        {
            // The handler list is created on the first subscription. Subscribing the same handler
            // twice adds it twice, and it is then called twice.
            add { (e_OnSkippedUris ?? (e_OnSkippedUris = new List<OnSkippedUrisEventHandler>())).Add(value); }
            remove
            {
                // Removing before any subscription, or removing a handler that was never added,
                // does nothing.
                if (e_OnSkippedUris != null)
                {
                    e_OnSkippedUris.Remove(value);
                }
            }
        }

        /// <summary>Occurs when a range of this chart has been changed.</summary>
        public event EventHandler RangeChanged
        {
            // This follows the same lazy-list pattern as OnSkippedUris: duplicates are kept and
            // handlers run in the order they were added.
            add { (e_RangeChanged ?? (e_RangeChanged = new List<EventHandler>())).Add(value); }
            remove
            {
                if (e_RangeChanged != null)
                {
                    e_RangeChanged.Remove(value);
                }
            }
        }

        /// <summary>Occurs when a registered command is executed.</summary>
        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler CmdExecute
        {
            // These handlers live in a plain list, not a multicast delegate, so RaiseCmdExecute
            // can pass them to CoreExtensions.ForEach along with the event arguments.
            add { (e_CmdExecute ?? (e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
            remove
            {
                if (e_CmdExecute != null)
                {
                    e_CmdExecute.Remove(value);
                }
            }
        }

        /// <summary>Occurs when the user interface elements that are associated with the command are updated.</summary>
        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler CmdUpdate
        {
            // Like CmdExecute, the list is created on the first add; a remove on a null list is
            // skipped.
            add { (e_CmdUpdate ?? (e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
            remove
            {
                if (e_CmdUpdate != null)
                {
                    e_CmdUpdate.Remove(value);
                }
            }
        }

        /// <summary>Occurs when an exception has occurred.</summary>
        public event ExceptionEventHandler OnException
        {
            // Any handler can be added here, including null; the Raise methods skip null entries
            // when invoking.
            add { (e_OnException ?? (e_OnException = new List<ExceptionEventHandler>())).Add(value); }
            remove
            {
                if (e_OnException != null)
                {
                    e_OnException.Remove(value);
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Methods.public

        /// <summary>
        /// Sends the chart straight to TeeChart's printer object, with no grid content and no
        /// dialog handling in this control.
        /// </summary>
        public void Print()
        {
            DataChart.Printer.Print();
        }

        public void PrintPreview()
        {
            DataChart.Printer.Preview();
        }

        public void ShowChartSettings()
        {
            // Opens the dialog at the last recorded chart hit point, then clears it, so a later
            // call without a new hit point passes Point.Empty.
            ShowChartSettings(_ChartHitPoint);
            _ChartHitPoint = Point.Empty;
        }

        private void ShowChartSettings(Point location)
        {
            DataCharts.ShowSettings(DataChart, location, (sender, e) =>
            {
                // Only Apply results are looked at, and only when WParam carries
                // ChartSettingEventArgs; any other dialog action leaves _Options as it was.
                if (e.Action == DialogAction.Apply)
                {
                    if (e.WParam is ChartSettingEventArgs)
                    {
                        var data = (ChartSettingEventArgs) e.WParam;

                        if (data.Type == typeof (Aspect) &&
                            String.Compare(data.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // This reads the chart's current View3D state after the dialog has
                            // applied it and mirrors it into the option flag. For example, if
                            // _Options is Legends and View3D is now true, the result is Legends |
                            // View3D.
                            _Options = DataChart.Aspect.View3D
                                           ? _Options | DataChartOption.View3D
                                           : _Options & ~DataChartOption.View3D;
                        }
                        else if (data.Type == typeof (Legend) &&
                                 String.Compare(data.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _Options = DataChart.Legend.Visible
                                           ? _Options | DataChartOption.Legends
                                           : _Options & ~DataChartOption.Legends;
                        }
                        else if (typeof (Title).IsAssignableFrom(data.Type) &&
                                 String.Compare(data.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _Options = DataChart.Header.Visible
                                           ? _Options | DataChartOption.Header
                                           : _Options & ~DataChartOption.Header;

                            _Options = DataChart.Footer.Visible
                                           ? _Options | DataChartOption.Footer
                                           : _Options & ~DataChartOption.Footer;
                        }
                        else if (typeof (Series).IsAssignableFrom(data.Type) &&
                                 String.Compare(data.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // A series colour change alters no option; the grid is only
                            // invalidated so its next repaint picks up the new colour.
                            DataGrid.Invalidate();
                        }
                    }
                }
            }, this.ParentForm);
        }

        public void UpdateSettings()
        {
            // Passing false tells DataChartsExt.ApplySettings this is a re-apply and not the first
            // setup done in Initialize.
            InitializeSettings(false);
            // Each band list and the grid is redrawn so that theme and status colours just applied
            // appear without waiting for another paint.
            blBlocks.Redraw();
            blChunks.Redraw();
            blParts.Redraw();
            blStatuses.Redraw();
            blActions.Redraw();
            DataGrid.Refresh();
        }

        private void InitializeSettings(bool initial)
        {
            SettingsManager.ApplyTheme(this);
            // A setting value of 1 selects balloon tooltips; the default of 0, or any other value,
            // selects plain tooltips.
            InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);
            DataChartsExt.ApplySettings(this, initial);
            // The date format is cached in a field at this point, so a change to GlobalSettings
            // only shows after the next InitializeSettings call.
            _DateTimeFormat = GlobalSettings.ShortDateTimeFormat;
            InitializeStatuses();
        }

        private void InitializeToolTips(bool balloon)
        {
            // Each call builds new tooltip objects and overwrites the old references. They start
            // inactive, with a maximum width of 700.
            _GridToolTip = new ContextToolTip {IsBalloon = balloon, StripAmpersands = false, MaxWidth = 700, Active = false};
            // Reading DataGrid.Handle creates the grid's window handle if it does not exist yet,
            // so the tooltip always has a window to attach to.
            _GridToolTip.Initialize(DataGrid.Handle);

            _ChartToolTip = new ContextToolTip {IsBalloon = balloon, StripAmpersands = false, MaxWidth = 700, Active = false};
            _ChartToolTip.Initialize(DataChart.Handle);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-down messages (WM_KEYDOWN, WM_SYSKEYDOWN) are checked, so typing in a grid
            // cell is not taken as F9 and releasing F9 does not toggle again.
            if (m.Msg.EqualsAny(0x0100, 0x0104))
            {
                // WParam is an IntPtr, so it is cast through long and then int to get the key
                // code. ModifierKeys adds the Shift, Ctrl and Alt keys held at that moment.
                var e = new KeyEventArgs((Keys) (int) (long) m.WParam | ModifierKeys);

                // Only a bare F9 toggles full screen. Shift+F9 or Ctrl+F9 carry modifiers and fall
                // through to the base handling.
                if (e.Modifiers == Keys.None && e.KeyCode == Keys.F9)
                {
                    DataChart.ToggleFullScreen();
                    // Returning true marks the key as handled, so the focused child control never
                    // receives it.
                    return true;
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        #endregion

        #region Methods.public/ExplicitInterfaceImplementation

        void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            // The explicit interface member only forwards, so host messages and internal callers
            // share one code path.
            ProcessMessage(sender, e);
        }

        #endregion

        #region Methods.internal

        internal void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            // Only Notification messages are handled; every other IdeMsg value is ignored.
            switch (e.Msg)
            {
                case IdeMsg.Notification:
                    // The message must be a MsgEventArgs whose WParam is a NotificationEventArgs;
                    // anything else throws InvalidCastException at this cast.
                    OnNotification((NotificationEventArgs) ((MsgEventArgs) e).WParam);
                    break;
            }
        }

        #endregion

        #region Methods.protected internal

        protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
        {
            if (e_OnSkippedUris != null)
            {
                // Handlers run synchronously on the caller's thread in subscription order. With no
                // subscribers the list is null and nothing happens.
                e_OnSkippedUris.ForEach(h =>
                                        {
                                            if (h != null)
                                            {
                                                h(sender, e);
                                            }
                                        });
            }
        }

        protected internal void RaiseRangeChanged(object sender, EventArgs e)
        {
            if (e_RangeChanged != null)
            {
                // Same pattern as RaiseOnSkippedUris: null entries are skipped and each remaining
                // handler gets the original sender and arguments.
                e_RangeChanged.ForEach(h =>
                                       {
                                           if (h != null)
                                           {
                                               h(sender, e);
                                           }
                                       });
            }
        }

        [CLSCompliant(false)]
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // The field is copied to a local, and that local is the value both checked and passed
            // on.
            var handlers = e_CmdExecute;

            if (handlers != null)
            {
                // The event arguments are given to CoreExtensions.ForEach together with the
                // handler list, and each handler receives the original sender.
                CoreExtensions.ForEach(handlers, e, h =>
                                                    {
                                                        if (h != null)
                                                        {
                                                            h(sender, e);
                                                        }
                                                    });
            }
        }

        [CLSCompliant(false)]
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // This uses the same local-copy pattern as RaiseCmdExecute.
            var handlers = e_CmdUpdate;

            if (handlers != null)
            {
                CoreExtensions.ForEach(handlers, e, h =>
                                                    {
                                                        if (h != null)
                                                        {
                                                            h(sender, e);
                                                        }
                                                    });
            }
        }

        protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
        {
            if (e_OnException != null)
            {
                // Exception handlers are invoked in subscription order; a null list means no one
                // is subscribed and the call does nothing.
                e_OnException.ForEach(h =>
                                      {
                                          if (h != null)
                                          {
                                              h(sender, e);
                                          }
                                      });
            }
        }

        #endregion

        #region Methods.protected/IAppExt

        /// <summary>
        /// Returns null until one of the Initialize overloads has stored a host.
        /// </summary>
        protected IdeAppExt IdeApp
        {
            get { return _IdeApp; }
        }

        protected Permission GetPermission(string uri)
        {
            return PolicyControl.GetPermission(uri);
        }

        ServerUri IGdmBaseAPI.ServerUri
        {
            get { return ServerUri; }
        }

        protected ServerUri ServerUri
        {
            // This property and the ones below read through _IdeApp, which is assigned only in
            // Initialize(IdeAppExt), so they depend on that call.
            get { return _IdeApp.ServerUri; }
        }

        Version IGdmBaseAPI.VersionInfo
        {
            get { return VersionInfo; }
        }

        protected Version VersionInfo
        {
            get { return _IdeApp.VersionInfo; }
        }

        GdmActions IGdmAPI.API
        {
            get { return API; }
        }

        GdmBaseActions IGdmBaseAPI.API
        {
            get { return API; }
        }

        protected GdmActions API
        {
            get { return _IdeApp.API; }
        }

        ToolsManager IAppExt.Tools
        {
            get { return Tools; }
        }

        protected ToolsManager Tools
        {
            get { return _IdeApp.Tools; }
        }

        TransformManager IAppExt.Transforms
        {
            get { return Transforms; }
        }

        protected TransformManager Transforms
        {
            get { return _IdeApp.Transforms; }
        }

        SecurityManager IAppExt.Security
        {
            get { return Security; }
        }

        protected SecurityManager Security
        {
            get { return _IdeApp.Security; }
        }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
        {
            get { return ServerInfo; }
        }

        protected ReadOnlyPropertyItems ServerInfo
        {
            // ServerInfo, LicenseControl, FeatureControl and PolicyControl go one step further,
            // through the API object the host exposes.
            get { return API.ServerInfo; }
        }

        LicenseControl IGdmBaseAPI.LicenseControl
        {
            get { return LicenseControl; }
        }

        protected LicenseControl LicenseControl
        {
            get { return API.LicenseControl; }
        }

        FeatureControl IGdmBaseAPI.FeatureControl
        {
            get { return FeatureControl; }
        }

        protected FeatureControl FeatureControl
        {
            get { return API.FeatureControl; }
        }

        PolicyControl IGdmBaseAPI.PolicyControl
        {
            get { return PolicyControl; }
        }

        protected PolicyControl PolicyControl
        {
            get { return API.PolicyControl; }
        }

        bool IAppExt.Connected
        {
            get { return Connected; }
        }

        protected bool Connected
        {
            // Connected reports whether Initialize has completed, not the state of any server
            // connection.
            get { return _Initialized; }
        }

        IManagedDataActions IAppExt.ManagedAPI
        {
            get { return ManagedAPI; }
        }

        protected IManagedDataActions ManagedAPI
        {
            get { return _IdeApp.ManagedAPI; }
        }

        DataManager IAppExt.Data
        {
            get { return Data; }
        }

        protected DataManager Data
        {
            get { return _IdeApp.Data; }
        }

        TypesManager IAppExt.Types
        {
            get { return Types; }
        }

        protected TypesManager Types
        {
            get { return _IdeApp.Types; }
        }

        CommonDialogs IApp.Dialogs
        {
            get { return Dialogs; }
        }

        DialogsManager IAppExt.Dialogs
        {
            get { return Dialogs; }
        }

        protected DialogsManager Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        #endregion

        #region Methods.IDataChartExt

        [Browsable(false)]
        public bool Initialized
        {
            get { return _Initialized; }
        }

        public void Initialize(ServerUri serverUri)
        {
            // A second call after a successful initialization, or a null URI, returns silently and
            // changes nothing.
            if (_Initialized || serverUri == null)
            {
                return;
            }

            // This builds a host from scratch: a new GdmActions, then a connection to the given
            // server, before handing the host to the IdeAppExt overload.
            var ideApp = new IdeAppImpl();
            ideApp.Initialize(new GdmActions());
            ideApp.Connect(serverUri);
            Initialize(ideApp);
        }

        public void Initialize(GdmActions gdmActions)
        {
            // The guard is the same as the URI overload, so only the first successful Initialize
            // of any kind has an effect.
            if (_Initialized || gdmActions == null)
            {
                return;
            }

            // Here the caller supplies GdmActions and no Connect call is made.
            var ideApp = new IdeAppImpl();
            ideApp.Initialize(gdmActions);
            Initialize(ideApp);
        }

        public void Initialize(IdeAppExt ideApp)
        {
            if (_Initialized || ideApp == null)
            {
                return;
            }

            // The host is stored and the flag set before anything else runs, so the steps below
            // already see Connected as true and the forwarding properties working.
            _IdeApp = ideApp;
            _Initialized = true;

            ActionScripts.Initialize(_IdeApp);
            SyncActions();

            // If the control is not yet on a form at this point, the closing handler is never
            // attached, and ParentForm_Closing will not run for it.
            if (ParentForm != null)
            {
                ParentForm.FormClosing += ParentForm_Closing;
            }

            ActionScripts.OnActionScript += ActionManager_OnActionScript;

            // Settings are applied last, with initial set to true, so they see the host and the
            // synced actions. These settings replace the balloon tooltips created during
            // construction.
            InitializeSettings(initial: true);
        }

        #endregion

        #region Methods.private

        private void StructureDataChart_Load(object sender, System.EventArgs e)
        {
            // Once the parent form has started closing, the layout is not rebuilt.
            if (_Closing)
                return;

            // Suspending layout makes SetViewMode's changes to the panes and controls lay out
            // once, at ResumeLayout, rather than after each change.
            SuspendLayout();
            SetViewMode();
            ResumeLayout();
        }

        private void InitializeControls()
        {
            SuspendLayout();

            pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlBase.Location = new Point(0, 0);
            // The base panel starts at the control's full client area and, being anchored on all
            // four sides, follows later resizes.
            pnlBase.Size = ClientSize;

            blBlocks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blBlocks.SelectionMode = SelectionMode.MultiExtended;
            blBlocks.Clear();
            // Blocks start with a single blank entry that is disabled and so cannot be chosen.
            blBlocks.Add(String.Empty, String.Empty, BandList.BandState.Default).Enabled = false;

            blChunks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blChunks.SelectionMode = SelectionMode.MultiExtended;
            blChunks.Visible = false;

            blParts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blParts.SelectionMode = SelectionMode.MultiExtended;
            blParts.Visible = false;

            blStatuses.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blStatuses.SelectionMode = SelectionMode.MultiExtended;
            blStatuses.Visible = false;
            blStatuses.Clear();
            // Each status entry except ALL carries a distinct power-of-two tag, so any set of them
            // can be combined with OR without bits colliding; ALL uses -2, which matches none of
            // them.
            blStatuses.Add("ALL", "All", BandList.BandState.Default).Tag = -2;
            blStatuses.Add("Unchecked", "Unchecked", DataCharts.StatusesInfo.UncheckedColor).Tag = 16;
            blStatuses.Add("Plausible", "Plausible", DataCharts.StatusesInfo.PlausibleColor).Tag = 32;
            blStatuses.Add("Valid", "Valid", DataCharts.StatusesInfo.ValidColor).Tag = 2;
            blStatuses.Add("Ignored", "Ignored", DataCharts.StatusesInfo.IgnoredColor).Tag = 8;
            blStatuses.Add("Failed", "Failed", DataCharts.StatusesInfo.FailedColor).Tag = 4;
            // These entries take their look from fixed positions in DefaultStatuses plus a shared
            // default colour, while the entries above use their own status colours.
            blStatuses.Add("Approved", "Approved", DataCharts.StatusesInfo.DefaultStatuses[0], DataCharts.StatusesInfo.DefaultStatusColor).Tag =
                128;
            blStatuses.Add("Corrected", "Corrected", DataCharts.StatusesInfo.DefaultStatuses[5], DataCharts.StatusesInfo.DefaultStatusColor).Tag
                = 1024;
            blStatuses.Add("Rejected", "Rejected", DataCharts.StatusesInfo.DefaultStatuses[1], DataCharts.StatusesInfo.DefaultStatusColor).Tag =
                256;
            blStatuses.Add("Rereleased", "Rereleased", DataCharts.StatusesInfo.DefaultStatuses[9], DataCharts.StatusesInfo.DefaultStatusColor)
                .Tag = 16384;
            blStatuses.Add("Locked", "Locked", DataCharts.StatusesInfo.DefaultStatuses[4], DataCharts.StatusesInfo.DefaultStatusColor).Tag =
                64;
            blStatuses.Add("Unavailable", "Unavailable", DataCharts.StatusesInfo.DefaultStatuses[6], DataCharts.StatusesInfo.DefaultStatusColor).
                Tag = 2048;
            blStatuses.Add("MSValid", "Multi-Source Valid", DataCharts.StatusesInfo.DefaultStatuses[7], DataCharts.StatusesInfo.DefaultStatusColor).
                Tag = 4096;
            blStatuses.Add("MSFailed", "Multi-Source Failed", DataCharts.StatusesInfo.DefaultStatuses[8], DataCharts.StatusesInfo.DefaultStatusColor).
                Tag = 8192;
            // Every status begins selected, so no status is filtered out until the user changes
            // the selection.
            blStatuses.SelectAll();

            blActions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // MultiSimple lets a click toggle an action's selection without holding Ctrl or Shift,
            // unlike the MultiExtended lists above.
            blActions.SelectionMode = SelectionMode.MultiSimple;
            blActions.AutoFill = false;
            blActions.Visible = false;
            blActions.Enabled = false;

            // The chart is initialized before its defaults are set, and both are done before
            // anchoring.
            DataCharts.InitializeChart(DataChart);
            DataCharts.SetChartDefaults(DataChart);

            DataChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            DataCharts.SetGridDefaults(DataGrid);
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The docking manager is attached to the base panel's native handle, converted to a
            // 32-bit value for the ActiveX API.
            DkPane1.AttachToWindow(pnlBase.Handle.ToInt32());
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient = true;
            // The Win32 colour from ColorTranslator is converted to an unsigned value so the
            // splitters match the system control colour.
            DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));

            // Each pane starts at half the control's width and height, hosts an existing panel by
            // its handle, and is closed right after creation, so both begin hidden.
            var panel1 = DkPane1.CreatePane(1410, Width/2, Height/2, XtremeDockingPane.DockingDirection.DockTopOf, null);
            panel1.Title = "Chart";
            panel1.MinTrackSize.SetSize(120, 120);
            panel1.Handle = pnlChart.Handle.ToInt32();
            panel1.Close();

            var panel2 = DkPane1.CreatePane(1411, Width/2, Height/2, XtremeDockingPane.DockingDirection.DockBottomOf, null);
            panel2.Title = "Data";
            // The data pane gets a larger minimum track size than the chart pane, 147 against 120.
            panel2.MinTrackSize.SetSize(147, 147);
            panel2.Handle = pnlGrid.Handle.ToInt32();
            panel2.Close();

            SetChartTheme();
            ResetStyles();
            // Actions are synced here before any host exists, and synced again in Initialize once
            // _IdeApp is set.
            SyncActions();

            // Balloon tooltips are the default until InitializeSettings reads the configured
            // style.
            InitializeToolTips(true);

            ResumeLayout();
        }

        #region AppEvents

        private void ParentForm_Closing(object sender, FormClosingEventArgs e)
        {
            // The flag is set first so that a Load arriving during shutdown skips SetViewMode.
            _Closing = true;

            // Subscriptions are removed before the action-script handler is detached.
            UnsubscribeAll();

            ActionScripts.OnActionScript -= ActionManager_OnActionScript;

            if (ParentForm != null)
            {
                // The handler removes itself, so repeated closing attempts, such as a cancelled
                // close followed by another, do not run this teardown again.
                ParentForm.FormClosing -= ParentForm_Closing;
            }
        }

        #endregion
        
        #endregion

        #endregion
    }

    #endregion
}
