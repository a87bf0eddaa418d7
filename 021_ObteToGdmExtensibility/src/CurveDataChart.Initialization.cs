/*
 * A user control that shows curve data as a chart and a grid in two docking panes, with band lists
 * for tenors, statuses and action scripts. The constructor lays out the controls and keeps the
 * grid's column collection and the chart's series collection for later use. All three Initialize
 * overloads end in Initialize(IdeAppExt), which stores the host, marks the control initialized,
 * hooks action-script events and parent-form closing, and loads settings. Most application
 * properties read through that host, so they are usable only after initialization. Each entry in
 * _Actions pairs with the band one position later in blActions, and the paint and click handlers
 * pass grid context to the selected actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

using Steema.TeeChart.Styles;

using AxXtremeDockingPane;
using XtremeDockingPane;
using AxXtremeCommandBars;
using XtremeCommandBars;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using static ObteTo.Gdm.Extensibility.DataChartsExt;

using ACTIPRO = ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary> Curve data chart control. </summary>
    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmBaseAPI
    {
    // Constants

        #region Constants

        private const int _STATUS_ALL             = -2;
        /// <summary>
        /// Passed to ShowPopup when the action context menu opens.
        /// </summary>
        private const int _ACTION_COMMAND         = 256;

        /// <summary>
        /// Command IDs for the action popup; ShowPopup's result is switched on these values, so
        /// they must stay distinct.
        /// </summary>
        private const int _MENU_NEW               = 608;
        private const int _MENU_EDIT              = 1546;
        private const int _MENU_DELETE            = 1547;
        private const int _MENU_CONFIG            = 1548;
        private const int _MENU_REFRESH           = 1549;

        /// <summary>
        /// Pane IDs given to CreatePane for the chart pane and the data pane.
        /// </summary>
        private const int _PANE_CHART             = 1410;
        private const int _PANE_DATA              = 1411;

        /// <summary>
        /// Resource IDs passed to GlobalResources.LoadGlbResImage for action band images.
        /// </summary>
        private const int _IMAGE_DEFAULT          = 1512;
        private const int _IMAGE_UNAVAILABLE      = 1762;

        #endregion

    // Fields

        #region Fields

        private DateTime[] _Indexes   = new DateTime[0];
        /// <summary>
        /// These start as empty arrays rather than null, so they read as zero-length before any
        /// data is loaded.
        /// </summary>
        private string[]   _Tenors    = new string[0];
        private string[]   _Absolutes = new string[0];
        private string[]   _Relatives = new string[0];

        private List<int> _ViewTenors = new List<int>();
        private readonly List<CurveDataContext> _DataContext = new List<CurveDataContext>();

        /// <summary>
        /// Starts as the empty hit-test result until a grid hit is stored.
        /// </summary>
        private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;

        /// <summary>
        /// Default view settings: legends shown, simple behavior, grid at the bottom, a tenor-based
        /// view sorted ascending, and a rainbow surface chart.
        /// </summary>
        private DataChartOption    _Options        = DataChartOption.Legends;
        private DataChartBehavior  _Behavior       = DataChartBehavior.Simple;
        private DataChartAttribute _Attributes     = DataChartAttribute.HasData;
        private DataGridPlacement  _GridPlacement  = DataGridPlacement.Bottom;
        private CurveViewKind      _ViewKind       = CurveViewKind.Tenors;
        private TenorSortOrder     _TenorSortOrder = TenorSortOrder.Ascending;
        private ChartType          _SurfaceType    = ChartType.Surface;
        private ChartPalette       _ChartPalette   = ChartPalette.Rainbow;

        /// <summary>
        /// Each cell style object is created once; the fields are readonly, but the style
        /// properties can still change.
        /// </summary>
        private readonly DataGridViewCellStyle _IndexCellStyle  = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _ValueCellStyle  = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _LockedCellStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _EditedCellStyle = new DataGridViewCellStyle();

        /// <summary>
        /// The action at _Actions[i] belongs to the band at blActions position i + 1, which is why
        /// every lookup subtracts one from IndexOfKey; the 10 is only an initial capacity.
        /// </summary>
        private readonly List<ActionInstance> _Actions = new List<ActionInstance>(10);

        private readonly StringCollection _OriginalUris = new StringCollection();
        private StringCollection _CachedUris = new StringCollection();

        /// <summary>
        /// As a set, it holds each date at most once.
        /// </summary>
        private readonly HashSet<DateTime> _OnDates = new HashSet<DateTime>();

        private readonly NormeZas _NormeZas = new NormeZas();
        private NormeZas _ViewDatas = new NormeZas();
        private CurveDatas _CurveDatas = new CurveDatas();

        private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();

        #endregion

    // Construction

        #region Construction

        public CurveDataChart()
        {
            // InitializeComponent must run first, because InitializeControls configures the
            // controls it creates.
            InitializeComponent();
            InitializeControls();

            // Keeps references to the grid's columns and the chart's series; the paint and click
            // handlers read data columns from _ColumnList starting at index 1.
            _ColumnList = DataGrid.Columns;
            _SeriesList = DataChart.Series;
            // The statuses helper gets this control as its owner.
            _Statuses   = new DataChartsExt.StatusesInfoExt(this);
        }

        #endregion

    // Properties

        #region Application Properties

        TransformManager IAppExt.Transforms
        {
            // Each explicit interface member returns the matching protected property, which reads
            // from _IdeApp, the host stored by Initialize.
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
            // These server, license, feature and policy members read from API rather than from
            // _IdeApp.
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
            // Reports only whether Initialize has completed; it does not query any server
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

        /// <summary>
        /// IApp.Dialogs and IAppExt.Dialogs both return the same DialogsManager object.
        /// </summary>
        ObteTo.Gdm.Dialogs.CommonDialogs IApp.Dialogs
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

        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public bool Initialized
        {
            get { return _Initialized; }
        }

        #endregion

    // Initialization

        #region Application Initialization

        public void Initialize(ServerUri serverUri)
        {
            // The call does nothing if the control is already initialized or the URI is null.
            if (_Initialized || serverUri == null)
                return;

            // Builds a host with a fresh GdmActions, connects it to the server, and then passes it
            // to the main overload.
            IdeAppImpl ideApp = new IdeAppImpl();
            ideApp.Initialize(new GdmActions());
            ideApp.Connect(serverUri);
            Initialize(ideApp);
        }

        public void Initialize(GdmActions gdmActions)
        {
            if (_Initialized || gdmActions == null)
                return;

            // Unlike the server URI overload, this one does not call Connect; it uses the supplied
            // actions as they are.
            IdeAppImpl ideApp = new IdeAppImpl();
            ideApp.Initialize(gdmActions);
            Initialize(ideApp);
        }

        public void Initialize(IdeAppExt ideApp)
        {
            if (_Initialized || ideApp == null)
                return;

            // Once _Initialized is set, every later Initialize overload returns at its guard, so
            // this setup runs at most once.
            _IdeApp      = ideApp;
            _Initialized = true;

            // Action scripts are bound to the host before SyncActions fills the action list.
            ActionScripts.Initialize(_IdeApp);
            SyncActions();

            // Closing cleanup is hooked only if the control already sits on a form; a null
            // ParentForm skips it.
            if (ParentForm != null)
                ParentForm.FormClosing += ParentForm_Closing;

            // ParentForm_Closing removes this handler again.
            ActionScripts.OnActionScript += ActionManager_OnActionScript;

            InitializeSettings(true);
        }

        #endregion

    // Events

        #region System Event Handlers

        private void CurveDataChart_Load(object sender, EventArgs e)
        {
            // Skips layout work once the parent form has started closing.
            if (_Closing)
                return;

            // SetViewMode runs between SuspendLayout and ResumeLayout, so layout is recalculated
            // once at the end.
            SuspendLayout();
            SetViewMode();
            ResumeLayout();
        }

        #region Initialization

        private void InitializeControls()
        {
            SuspendLayout();

            pnlBase.Anchor   = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom
                             | AnchorStyles.Left | AnchorStyles.Right);
            pnlBase.Location = new Point(0, 0);
            // The base panel fills the client area from the origin and is anchored on all four
            // sides, so it resizes with the control.
            pnlBase.Size     = ClientSize;

            DatePkr.Anchor    = (AnchorStyles)(AnchorStyles.Top
                              | AnchorStyles.Left | AnchorStyles.Right);
            DatePkr.SelectionMode = SelectionMode.MultiExtended;

            blTenors.Anchor   = (AnchorStyles)(AnchorStyles.Top
                              | AnchorStyles.Left | AnchorStyles.Right);
            blTenors.SelectionMode = SelectionMode.MultiExtended;
            // The tenor list starts hidden with one band, Standard, selected and marked default;
            // its key is the enum's integer value as text and its label is the enum's name.
            blTenors.Visible  = false;
            blTenors.Clear();
            blTenors.Add(
                blTenors.Count
              , Convert.ToInt32(TenorCategory.Standard).ToString()
              , TenorCategory.Standard.ToString()
              , BandList.BandState.Selected | BandList.BandState.Default
            );

            blStatuses.Anchor = (AnchorStyles)(AnchorStyles.Top
                              | AnchorStyles.Left | AnchorStyles.Right);
            blStatuses.SelectionMode = SelectionMode.MultiExtended;
            blStatuses.Visible = false;
            blStatuses.Clear();
            // The "ALL" band is tagged _STATUS_ALL (-2); every other status band's Tag holds its
            // SHOW_ flag as an int.
            blStatuses.Add("ALL", "All", BandList.BandState.Default).Tag = _STATUS_ALL;
            blStatuses.Add(
                "Unchecked"
              , "Unchecked"
              , DataCharts.StatusesInfo.UncheckedColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_UNCHECKED;
            blStatuses.Add(
                "Plausible"
              , "Plausible"
              , DataCharts.StatusesInfo.PlausibleColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_PLAUSIBLE;
            blStatuses.Add(
                "Valid"
              , "Valid"
              , DataCharts.StatusesInfo.ValidColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_VALID;
            blStatuses.Add(
                "Ignored"
              , "Ignored"
              , DataCharts.StatusesInfo.IgnoredColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_IGNORED;
            blStatuses.Add(
                "Failed"
              , "Failed"
              , DataCharts.StatusesInfo.FailedColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_FAILED;
            // From here on, each band passes an entry picked by index from DefaultStatuses
            // together with the shared default status color, instead of a color of its own.
            blStatuses.Add(
                "Approved"
              , "Approved"
              , DataCharts.StatusesInfo.DefaultStatuses[0]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_APPROVED;
            blStatuses.Add(
                "Corrected"
              , "Corrected"
              , DataCharts.StatusesInfo.DefaultStatuses[5]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_CORRECTED;
            blStatuses.Add(
                "Rejected"
              , "Rejected"
              , DataCharts.StatusesInfo.DefaultStatuses[1]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_REJECTED;
            blStatuses.Add(
                "Rereleased"
              , "Rereleased"
              , DataCharts.StatusesInfo.DefaultStatuses[9]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_RERELEASED;
            blStatuses.Add(
                "Locked"
              , "Locked"
              , DataCharts.StatusesInfo.DefaultStatuses[4]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_LOCKED;
            blStatuses.Add(
                "Unavailable"
              , "Unavailable"
              , DataCharts.StatusesInfo.DefaultStatuses[6]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_UNAVAILABLE;
            blStatuses.Add(
                "MSValid"
              , "Multi-Source Valid"
              , DataCharts.StatusesInfo.DefaultStatuses[7]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_MSVALID;
            blStatuses.Add(
                "MSFailed"
              , "Multi-Source Failed"
              , DataCharts.StatusesInfo.DefaultStatuses[8]
              , DataCharts.StatusesInfo.DefaultStatusColor
            ).Tag = (int)DataCharts.StatusesInfo.SHOW_MSFAILED;
            // Every status band starts selected.
            blStatuses.SelectAll();

            blActions.Anchor  = (AnchorStyles)(AnchorStyles.Top
                              | AnchorStyles.Left | AnchorStyles.Right);
            // The action list uses MultiSimple selection, while the date, tenor and status lists
            // use MultiExtended.
            blActions.SelectionMode = SelectionMode.MultiSimple;
            blActions.AutoFill = false;
            blActions.Visible = false;
            blActions.Enabled = false; // unusable until initialized

            // The chart is initialized first, and then its defaults are applied.
            DataCharts.InitializeChart(DataChart);
            DataCharts.SetChartDefaults(DataChart);
            DataChart.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom
                             | AnchorStyles.Left | AnchorStyles.Right);

            DataCharts.SetGridDefaults(DataGrid);
            DataGrid.Anchor  = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom
                             | AnchorStyles.Left | AnchorStyles.Right);
            // The grid is reset to a single frozen, read-only Index column at position 0, with
            // programmatic sorting; data columns are added after it.
            DataGrid.Columns.Clear();
            DataGrid.Columns.Add(new DataGridViewColumn
            {
                Name         = "Index"
              , HeaderText   = "Index"
              , Frozen       = true
              , ReadOnly     = true
              , CellTemplate = new DataGridViewTextBoxCell()
              , DefaultCellStyle = IndexCellStyle
              , FillWeight   = 1f
              , SortMode     = DataGridViewColumnSortMode.Programmatic
            });

            DkPane1.AttachToWindow(pnlBase.Handle.ToInt32()); // required for DockingPane
            // Panes have no caption by default, and the client area is hidden, so only the panes
            // show.
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient  = true;
            // The splitter color is the system control color, converted to a Win32 color value and
            // then to uint.
            DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(
                ColorTranslator.ToWin32(SystemColors.Control)
            );

            Pane pane;
            // Each pane is created at half the control's size, given its panel's window handle,
            // and then closed.
            pane = DkPane1.
                CreatePane(_PANE_CHART, Width / 2, Height / 2, DockingDirection.DockTopOf);
            pane.Title = "Chart";
            pane.MinTrackSize.SetSize(120, 120);
            pane.Handle = pnlChart.Handle.ToInt32();
            pane.Close();

            pane = DkPane1.
                CreatePane(_PANE_DATA, Width / 2, Height / 2, DockingDirection.DockBottomOf);
            pane.Title = "Data";
            pane.MinTrackSize.SetSize(147, 147);
            pane.Handle = pnlGrid.Handle.ToInt32();
            pane.Close();

            // Theme, styles, range, actions, behavior and tooltips are all reset before layout
            // resumes.
            SetChartTheme();
            ResetStyles();
            ClearRange();
            SyncActions();
            ToggleBehavior();
            InitializeToolTips(true);

            ResumeLayout();
        }

        // Event Handlers

        private void ParentForm_Closing(object sender, FormClosingEventArgs e)
        {
            // _Closing makes the Load handler skip its work once closing has begun.
            _Closing = true;
            UnsubscribeAll();

            // Detach this form from ActionManager's On ActionScript event

            ActionScripts.OnActionScript -= ActionManager_OnActionScript;

            // The handler unhooks itself, so closing the form again does not repeat the cleanup.
            if (ParentForm != null)
                ParentForm.FormClosing -= ParentForm_Closing;
        }

        #endregion

        /// <summary>
        /// A right click always passes blActions[0], the first band, which maps to index -1 and so
        /// to no action.
        /// </summary>
        private void blActions_MouseUp(object sender, MouseEventArgs e)
        {
            // workaround for inconsistent right click powermenu behaviour on actions

            if (e.Button == MouseButtons.Right)
                blActions_BandRightClick(this, new BandList.BandEventArgs(blActions[0], Keys.None));
        }

        /// <summary>
        /// The band position minus one gives the _Actions index; for example, the band at position
        /// 3 maps to _Actions[2], and the first band gives -1, which means no action.
        /// </summary>
        private void blActions_BandRightClick(object sender, BandList.BandEventArgs e)
        {
            if (!Initialized)
                return;

            // With index -1, action is null, so Configure, Edit and Delete are added to the menu
            // disabled.
            int index = blActions.IndexOfKey(e.Band.Key) - 1;
            ActionInstance action = index > -1 ? _Actions[index] : null;

            // The shared popup is cleared and rebuilt on every right click.
            CommandBar powMenu = Dialogs.CmdPopup;
            powMenu.Clear();
            powMenu.AddEx(
                XTPControlType.xtpControlButton
                , _MENU_CONFIG
                , "&Configure Action..."
            ).Enabled = (action != null && action.Configurable);
            powMenu.AddEx(
                XTPControlType.xtpControlButton
                , _MENU_NEW
                , "&New Action..."
                , CommandBarControlOption.Wrapped
            ).Enabled = ActionScripts.HasAccess;
            powMenu.AddEx(
                XTPControlType.xtpControlButton
                , _MENU_EDIT
                , "&Edit Action..."
            ).Enabled = (index > -1);
            powMenu.AddEx(
                XTPControlType.xtpControlButton
                , _MENU_DELETE
                , "&Delete Action"
            ).Enabled = (index > -1);
            powMenu.AddEx(
                XTPControlType.xtpControlButton
                , _MENU_REFRESH
                , "&Refresh Actions"
                , CommandBarControlOption.Wrapped
            ).Enabled = !GroupPolicies.DisableActionScripts;

            // ShowPopup returns the chosen command ID; any value that matches no case does
            // nothing.
            switch (powMenu.ShowPopup(_ACTION_COMMAND))
            {
            case _MENU_NEW:
                ActionScripts.CreateAction(ParentForm);
                break;

            case _MENU_CONFIG:
                // This case is reachable only when Configure was enabled, which needs a non-null
                // action, so index is at least 0 here.
                PerformConfigure(_Actions[index]);
                break;

            case _MENU_EDIT:
                // Edit and Delete identify the action by the band's text.
                ActionScripts.EditAction(e.Band.Text, ParentForm);
                break;

            case _MENU_DELETE:
                ActionScripts.DeleteAction(e.Band.Text);
                break;

            case _MENU_REFRESH:
                ActionScripts.RebuildActions();
                break;
            }
        }

        /// <summary>
        /// Clicks before initialization are ignored.
        /// </summary>
        private void blActions_BandClick(object sender, BandList.BandEventArgs e)
        {
            if (!Initialized)
                return;

            // A command-link band whose key is "608" (_MENU_NEW as text) starts action creation
            // instead of running an action.
            if (e.Band.CommandLink && e.Band.Key.Equals(_MENU_NEW.ToString()))
            {
                ActionScripts.CreateAction(ParentForm);
                return;
            }

            // Any other band maps to _Actions at its position minus one; non-executable actions
            // ignore the click.
            int index = blActions.IndexOfKey(e.Band.Key) - 1;
            ActionInstance action = _Actions[index];
            if (!action.Executable)
                return;

            // A clickable action runs at once; otherwise a toggleable action copies the band's
            // selection state and the chart is redrawn.
            if (action.Clickable)
            {
                PerformClickAction(action);
            }
            else if (action.Toggleable)
            {
                action.Selected = e.Band.Selected;
                DrawDataChart();
            }
        }

        #region Region: Action: Data Cell Paint

        /// <summary>
        /// Builds paint context for one data cell and passes it to each selected action that is not
        /// disabled. It needs at least one data column besides the index column, and at least one
        /// such action.
        /// </summary>
        private void PerformDataCellPaintAction(
            ColumnInfo column, DataGridViewCellPaintingEventArgs e, int rowIndex)
        {
            // The guard requires a data column and at least one selected action that is not
            // disabled.
            if (_ColumnList.Count <= 1 || !HasEnforcedActions())
                return;

            var dataCells = new List<DataCellInfo>();
            DataCellPaintEventArgs ev = null;

            // In the Dates view, rows are keyed by _Indexes[rowIndex]; in the Tenors view, by
            // GetTenor(rowIndex). Any other view kind leaves ev null.
            switch (_ViewKind)
            {
            case CurveViewKind.Dates:
                // exclude the index column (always be 0)
                for (int i = 1; i < _ColumnList.Count; i++)
                {
                    var col = (ColumnInfo)_ColumnList[i];
                    dataCells.Add(new DataCellInfo(
                        this, _Indexes[rowIndex], rowIndex, col
                      , new DataGridViewCellStyle()));
                }

                // Row cells get fresh styles, but the painted cell carries e.CellStyle, so changes
                // an action makes to it affect how the grid paints this cell.
                ev = new DataCellPaintEventArgs(
                    index: _Indexes[rowIndex]
                  , row  : new DataRowInfo(
                        this, _Indexes[rowIndex], rowIndex, dataCells.AsReadOnly())
                  , cell : new DataCellInfo(
                        this, _Indexes[rowIndex], rowIndex, column, e.CellStyle)
                );
                break;

            case CurveViewKind.Tenors:
                // exclude the index column (always be 0)
                for (int i = 1; i < _ColumnList.Count; i++)
                {
                    var col = (ColumnInfo)_ColumnList[i];
                    dataCells.Add(new DataCellInfo(
                        this, GetTenor(rowIndex), rowIndex, col
                      , new DataGridViewCellStyle()));
                }
                ev = new DataCellPaintEventArgs(
                    tenor: GetTenor(rowIndex)
                  , row  : new DataRowInfo(
                        this, GetTenor(rowIndex), rowIndex, dataCells.AsReadOnly())
                  , cell : new DataCellInfo(
                        this, GetTenor(rowIndex), rowIndex, column, e.CellStyle)
                );
                break;
            }

            if (ev == null)
                return;

            // Where is evaluated lazily, so once an action sets Suppress, no later action is
            // invoked; Cancel leaves the method at once.
            foreach (ActionInstance action in _Actions.Where(action => !action.Disabled
                                                                       && action.Selected
                                                                       && !ev.Suppress))
            {
                action.InvokeOnDataCellPaint(ev);
                if (ev.Cancel)
                    return;
            }
        }

        #endregion

        #region Region: Action: Index Column Paint

        /// <summary>
        /// Works like the data-cell version, but the painted cell is described by an IndexCellInfo
        /// that holds the row key and e.CellStyle.
        /// </summary>
        private void PerformIndexCellPaintAction(
            DataGridViewCellPaintingEventArgs e, int rowIndex)
        {
            if (_ColumnList.Count <= 1 || !HasEnforcedActions())
                return;

            var dataCells = new List<DataCellInfo>();
            IndexCellPaintEventArgs ev = null;

            switch (_ViewKind)
            {
            case CurveViewKind.Dates:
                // exclude the index column (always be 0)
                for (int i = 1; i < _ColumnList.Count; i++)
                {
                    var col = (ColumnInfo)_ColumnList[i];
                    dataCells.Add(new DataCellInfo(
                        this, _Indexes[rowIndex], rowIndex, col
                      , new DataGridViewCellStyle()));
                }

                ev = new IndexCellPaintEventArgs(
                    row   : new DataRowInfo(
                        this, _Indexes[rowIndex], rowIndex, dataCells.AsReadOnly())
                  , cell  : new IndexCellInfo(
                        this, _Indexes[rowIndex], e.CellStyle)
                );
                break;

            case CurveViewKind.Tenors:
                // exclude the index column (always be 0)
                for (int i = 1; i < _ColumnList.Count; i++)
                {
                    var col = (ColumnInfo)_ColumnList[i];
                    dataCells.Add(new DataCellInfo(
                        this, GetTenor(rowIndex), rowIndex, col
                      , new DataGridViewCellStyle()));
                }

                // The Tenors branch keys both the row and the index cell by GetTenor(rowIndex).
                ev = new IndexCellPaintEventArgs(
                    row   : new DataRowInfo(
                        this, GetTenor(rowIndex), rowIndex, dataCells.AsReadOnly())
                  , cell  : new IndexCellInfo(this, GetTenor(rowIndex), e.CellStyle)
                );
                break;
            }

            if (ev == null)
                return;

            // Suppress and Cancel stop later actions, just as in the data-cell handler.
            foreach (ActionInstance action in _Actions.Where(action => !action.Disabled
                                                                       && action.Selected
                                                                       && !ev.Suppress))
            {
                action.InvokeOnIndexCellPaint(ev);
                if (ev.Cancel)
                    return;
            }
        }

        #endregion

        #region Region: Action: Click

        /// <summary>
        /// Passes the whole visible table to a clicked action, using every column after the index
        /// column.
        /// </summary>
        private void PerformClickAction(ActionInstance action)
        {
            if (action == null || action.Disabled)
                return;

            var dataColumns = new List<ColumnInfo>(_ColumnList.Count);
            for (int i = 1; i < _ColumnList.Count; i++) // exclude index column
                dataColumns.Add((ColumnInfo)_ColumnList[i]);

            DataTableEventArgs ev;
            // Row keys come from _Indexes in the Dates view and from GetTenors() in the Tenors
            // view; any other view kind sends nothing.
            switch (_ViewKind)
            {
            case CurveViewKind.Dates:
                ev = new DataTableEventArgs(
                    new DataTableInfo(this, _Indexes, dataColumns.ToArray(), _ViewKind));
                break;

            case CurveViewKind.Tenors:
                ev = new DataTableEventArgs(
                    new DataTableInfo(this, GetTenors(), dataColumns.ToArray(), _ViewKind));
                break;

            default:
                ev = null;
                break;
            }

            if (ev == null)
                return;

            action.InvokeOnClick(ev);

            // The grid is repainted only if the action marked the event handled.
            if (ev.Handled)
                DataGrid.Refresh();
        }

        #endregion

        #region Region: Action: Update

        /// <summary>
        /// Begin and end update go to every action that is not disabled, whether or not it is
        /// selected.
        /// </summary>
        private void PerformBeginUpdate()
        {
            _Actions.Where(action => !action.Disabled).ForEach(action => action.InvokeOnBeginUpdate());
        }

        private void PerformEndUpdate()
        {
            _Actions.Where(action => !action.Disabled).ForEach(action => action.InvokeOnEndUpdate());
        }

        #endregion

        #region Region: Action: Configure

        private void PerformConfigure(ActionInstance action)
        {
            // A false result from InvokeOnConfigure ends the method without redrawing.
            if (!action.InvokeOnConfigure())
                return;

            // The chart is redrawn only when the action is a selected toggle, since only those
            // affect drawing.
            if (action.Toggleable && action.Selected)
                DrawDataChart();
        }

        #endregion

        #region Region: Actions

        private bool HasEnforcedActions()
        {
            // True when at least one action is both selected and not disabled.
            return _Actions.Count > 0
                && _Actions.Any(ax => !ax.Disabled && ax.Selected);
        }

        private void ResetActions()
        {
            // Clears the selection both on every action and on every band, so the two stay in
            // step.
            _Actions.ForEach(ax => { ax.Selected = false; });
            blActions.DeselectAll();
        }

        private void ActionManager_OnActionScript(
            object sender, ActionScriptEventArgs<ActionScript> e)
        {
            // Keeps _Actions and the bands in step as scripts are created, changed, deleted or
            // re-cataloged.
            switch (e.Method)
            {
            default:
                break;

            case ExecutionMethod.Created:
                {
                    ActionScript action = e.Action;
                    // A new script adds both an instance and a band at the end, which keeps the
                    // offset-by-one pairing.
                    ActionInstance instance = action.CreateInstance(IdeApp);
                    BandList.BandInfo band  = blActions.Add(action.Name, action.Name);
                    _Actions.Add(instance);
                    SetActionInfo(band, action, instance);
                }
                break;

            case ExecutionMethod.Updated:
                {
                    ActionScript action = e.Action;
                    // e.Data holds the band's current key, so the lookups happen before the band
                    // is renamed below.
                    BandList.BandInfo band  = blActions.FindByKey((string)e.Data);
                    // A new instance is built only when the script's code changed; otherwise the
                    // existing instance is kept.
                    if (action.CodeChanged)
                    {
                        ActionInstance instance = action.CreateInstance(IdeApp);
                        int index = blActions.IndexOfKey((string)e.Data) - 1;
                        _Actions[index] = instance;
                        SetActionInfo(band, action, instance);
                    }

                    band.Key         = action.Name;
                    band.Text        = action.Name;
                    band.ToolTipText = action.Description;
                    DataGrid.Refresh();
                }
                break;

            case ExecutionMethod.Deleted:
                {
                    // The index is worked out from the band before the band is removed, and the
                    // list entry is then removed at the same offset.
                    int index = blActions.IndexOfKey(e.Action.Name) - 1;
                    _Actions.RemoveAt(index);
                    blActions.RemoveByKey(e.Action.Name);
                    DataGrid.Refresh();
                }
                break;

            case ExecutionMethod.Cataloged:
                // A re-catalog rebuilds the whole action list through SyncActions.
                SyncActions();
                DataGrid.Refresh();
                break;
            }
        }

        /// <summary>
        /// Sets a band's tooltip and image from its action. The band is always deselected, and only
        /// double-clickable actions get the default image.
        /// </summary>
        private void SetActionInfo(
            BandList.BandInfo band, ActionScript script, ActionInstance action)
        {
            band.Selected    = false;
            band.ToolTipText = script.Description;

            if (action.Options.HasFlag(ActionOption.DoubleClickable))
            {
                band.State = BandList.BandState.Default;
                band.Image = GlobalResources.LoadGlbResImage(_IMAGE_DEFAULT, new Size(11, 11));
            }
            else
            {
                band.State = BandList.BandState.Default;
                band.Image = null;
            }

            // The method returns here unless the action is disabled and the script holds an
            // exception.
            if (!action.Options.HasFlag(ActionOption.Disabled)
                || !script.HasException)
            {
                return;
            }

            // A failed action's band stops acting as a command link, shows the exception message
            // as its tooltip, and shows the unavailable image.
            band.CommandLink = false;
            band.Special     = false;
            band.DisplayLabel = true;
            band.ToolTipText = script.Exception.Message;
            band.Image       = GlobalResources.LoadGlbResImage(_IMAGE_UNAVAILABLE, new Size(11, 11));
        }

        #endregion
        #endregion
    }
}
