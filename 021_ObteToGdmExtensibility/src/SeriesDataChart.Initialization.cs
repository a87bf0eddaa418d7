/*
 * Connects a chart-and-grid user control to a host application and to shared action scripts. Every
 * Initialize overload ends in Initialize(IdeAppExt), which stores _IdeApp and sets _Initialized.
 * The application properties, the action list and the settings all read that stored object, so
 * they depend on initialization having run first. Display switches live as bits in _Options and
 * are changed through property setters that also update the chart. Action instances in _Actions
 * stay aligned with the bands of blActions, offset by one. Closing the parent form removes the
 * hooks that Initialize added.
 */
#pragma warning disable IDE0004

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;

using DataLibrary = ObteTo.DataLibrary;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
  public partial class SeriesDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
  {
    #region Events

    /// <summary>
    /// Handlers are kept in a list that is created on the first add; removing a handler before any
    /// add does nothing. Adding the same handler twice registers it twice.
    /// </summary>
    public event OnSkippedUrisEventHandler OnSkippedUris
    {
      add => (e_OnSkippedUris ??= new List<OnSkippedUrisEventHandler>()).Add(value);
      remove => e_OnSkippedUris?.Remove(value);
    }

    public event EventHandler RangeChanged
    {
      add => (e_RangeChanged ??= new List<EventHandler>()).Add(value);
      remove => e_RangeChanged?.Remove(value);
    }

    [CLSCompliant(false)]
    public event IdeCmdExecuteEventHandler CmdExecute
    {
      add => (e_CmdExecute ??= new List<IdeCmdExecuteEventHandler>()).Add(value);
      remove => e_CmdExecute?.Remove(value);
    }

    [CLSCompliant(false)]
    public event IdeCmdUpdateEventHandler CmdUpdate
    {
      add => (e_CmdUpdate ??= new List<IdeCmdUpdateEventHandler>()).Add(value);
      remove => e_CmdUpdate?.Remove(value);
    }

    public event ExceptionEventHandler OnException
    {
      add => (e_OnException ??= new List<ExceptionEventHandler>()).Add(value);
      remove => e_OnException?.Remove(value);
    }

    #endregion

    #region Event Raising

    protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
    {
      // Handlers run in the order they were added, and null entries are skipped; if nothing was
      // ever added, raising does nothing.
      e_OnSkippedUris?.ForEach(h => h?.Invoke(sender, e));
    }

    protected internal void RaiseRangeChanged(object sender, EventArgs e)
    {
      e_RangeChanged?.ForEach(h => h?.Invoke(sender, e));
    }

    [CLSCompliant(false)]
    protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
    {
      e_CmdExecute?.ForEach(e, h => h?.Invoke(sender, e));
    }

    [CLSCompliant(false)]
    protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
    {
      e_CmdUpdate?.ForEach(e, h => h?.Invoke(sender, e));
    }

    protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
    {
      e_OnException?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion

    #region Application Properties

    /// <summary>
    /// These accessors all read _IdeApp, directly or through API, so they give useful values only
    /// after an Initialize overload has stored it.
    /// </summary>
    protected IdeAppExt IdeApp => _IdeApp;

    protected Permission GetPermission(string uri) => PolicyControl.GetPermission(uri);

    /// <summary>
    /// Each explicit interface member forwards to the protected property of the same name, so
    /// callers through the interface and derived classes see one value.
    /// </summary>
    ServerUri IGdmBaseAPI.ServerUri => ServerUri;

    protected ServerUri ServerUri => _IdeApp.ServerUri;

    Version IGdmBaseAPI.VersionInfo => VersionInfo;

    protected Version VersionInfo => _IdeApp.VersionInfo;

    GdmActions IGdmAPI.API => API;

    GdmBaseActions IGdmBaseAPI.API => API;

    protected GdmActions API => _IdeApp.API;

    ToolsManager IAppExt.Tools => Tools;

    protected ToolsManager Tools => _IdeApp.Tools;

    Transforms.TransformManager IAppExt.Transforms => Transforms;

    protected Transforms.TransformManager Transforms => _IdeApp.Transforms;

    Security.SecurityManager IAppExt.Security => Security;

    protected Security.SecurityManager Security => _IdeApp.Security;

    ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

    protected ReadOnlyPropertyItems ServerInfo => API.ServerInfo;

    LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

    protected LicenseControl LicenseControl => API.LicenseControl;

    FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

    protected FeatureControl FeatureControl => API.FeatureControl;

    PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

    protected PolicyControl PolicyControl => API.PolicyControl;

    bool IAppExt.Connected => Connected;

    /// <summary>
    /// This reports _Initialized, not a live server connection: it is true after
    /// Initialize(GdmActions) too, which never calls Connect.
    /// </summary>
    protected bool Connected => _Initialized;

    Data.IManagedDataActions IAppExt.ManagedAPI => ManagedAPI;

    protected Data.IManagedDataActions ManagedAPI => _IdeApp.ManagedAPI;

    Data.DataManager IAppExt.Data => Data;

    protected Data.DataManager Data => _IdeApp.Data;

    Types.TypesManager IAppExt.Types => Types;

    protected Types.TypesManager Types => _IdeApp.Types;

    Dialogs.CommonDialogs IApp.Dialogs => Dialogs;

    Dialogs.DialogsManager IAppExt.Dialogs => Dialogs;

    protected Dialogs.DialogsManager Dialogs => _IdeApp.Dialogs;

    #endregion

    #region Public Methods

    [Browsable(false)]
    public bool Initialized => _Initialized;

    /// <summary>
    /// Returns silently when already initialized or given no URI; otherwise it builds an
    /// application object, gives it a fresh GdmActions, connects it to the URI and hands it to
    /// Initialize(IdeAppExt).
    /// </summary>
    public void Initialize(ServerUri serverUri)
    {
      if (_Initialized || serverUri is null)
        return;

      var app = new IdeAppImpl();
      app.Initialize(new GdmActions());
      app.Connect(serverUri);

      Initialize(app);
    }

    /// <summary>
    /// Same as the URI overload but reuses the caller's GdmActions and does not connect.
    /// </summary>
    public void Initialize(GdmActions gdmActions)
    {
      if (_Initialized || gdmActions is null)
        return;

      IdeAppImpl app = new IdeAppImpl();
      app.Initialize(gdmActions);

      Initialize(app);
    }

    /// <summary>
    /// Because _Initialized is set here, a second call does nothing, so the script and form
    /// handlers are never subscribed twice.
    /// </summary>
    public void Initialize(IdeAppExt ideApp)
    {
      if (_Initialized || ideApp == null)
        return;

      // _IdeApp and _Initialized must be set before SyncActions, which checks Initialized and
      // creates instances from IdeApp; otherwise only the New Action band would be built.
      _IdeApp = ideApp;
      _Initialized = true;

      // The script manager is initialized before SyncActions enumerates its scripts.
      ActionScripts.Initialize(_IdeApp);
      SyncActions();

      // The closing hook is attached only if the control already sits on a form at this point.
      if (ParentForm != null)
        ParentForm.FormClosing += ParentForm_Closing;

      ActionScripts.OnActionScript += ActionManager_OnActionScript;

      InitializeSettings(true);
    }

    #endregion

    #region Properties

    [DefaultValue(true)]
    public bool UseTextAxis
    {
      // Reads the TextAxis bit of _Options; the setter redraws the chart only when the value
      // actually changes.
      get => _Options.HasFlag(DataChartOption.TextAxis);
      set
      {
        if (value == UseTextAxis)
          return;

        // True ORs the bit in, false clears it with AND NOT; other bits are untouched.
        _Options = value ? _Options | DataChartOption.TextAxis : _Options & ~DataChartOption.TextAxis;
        RedrawChart();
      }
    }

    [DefaultValue(false)]
    public bool ZoomAnimation
    {
      get => _Options.HasFlag(DataChartOption.ZoomAnimation);
      set
      {
        if (value == ZoomAnimation)
          return;

        _Options = value ? _Options | DataChartOption.ZoomAnimation : _Options & ~DataChartOption.ZoomAnimation;
        // Besides the flag, the chart's zoom animation is switched so the two stay in step.
        DataChart.Zoom.Animated = value;
      }
    }

    [DefaultValue(false)]
    public bool ZoomHistory
    {
      get => _Options.HasFlag(DataChartOption.ZoomHistory);
      set
      {
        if (value == ZoomHistory)
          return;

        _Options = value ? _Options | DataChartOption.ZoomHistory : _Options & ~DataChartOption.ZoomHistory;
        DataChart.Zoom.History = value;
      }
    }

    [DefaultValue(false)]
    public bool ReadOnly
    {
      get => _Options.HasFlag(DataChartOption.ReadOnly);
      // Unlike the other switches, this setter has no change check and no side effect; it only
      // flips the bit.
      set => _Options = value ? _Options | DataChartOption.ReadOnly : _Options & ~DataChartOption.ReadOnly;
    }

    [Browsable(false)]
    public DataChartOption Options
    {
      // The new value is not assigned to _Options in one step. Each flag is passed to its own
      // property so that the setters' side effects, such as redrawing and zoom settings, run.
      // Setting a value equal to the current one does nothing.
      get => _Options;
      set
      {
        if (value == _Options)
          return;

        ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
        PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
        ReportMode = value.HasFlag(DataChartOption.ReportMode);
        Restricted = value.HasFlag(DataChartOption.Restricted);

        ExtendedRange = value.HasFlag(DataChartOption.ExtendedRange);
        AllowDragPoint = value.HasFlag(DataChartOption.DragPoint);
        ShowFooter = value.HasFlag(DataChartOption.Footer);
        ShowHeader = value.HasFlag(DataChartOption.Header);
        ShowLabels = value.HasFlag(DataChartOption.Labels);
        ShowLegends = value.HasFlag(DataChartOption.Legends);
        ShowStatuses = value.HasFlag(DataChartOption.Statuses);
        AllowRotate = value.HasFlag(DataChartOption.Rotate);
        View3D = value.HasFlag(DataChartOption.View3D);
        UseTextAxis = value.HasFlag(DataChartOption.TextAxis);
        ShowActions = value.HasFlag(DataChartOption.Actions);

        LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
        ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
        ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
      }
    }

    [DefaultValue(DataChartViewMode.Both)]
    public DataChartViewMode ViewMode
    {
      get => _ViewMode;
      set
      {
        if (value == ViewMode)
          return;

        // The old mode must be read before _ViewMode is overwritten; ToggleViewMode gets true only
        // when Redraw returns Both for this pair of modes.
        var redraw = DataChartExtensions.Redraw(_ViewMode, value);
        _ViewMode = value;
        ToggleViewMode(redraw == DataChartViewMode.Both);
      }
    }

    [DefaultValue(DataGridPlacement.Bottom)]
    public DataGridPlacement GridPlacement
    {
      get => _GridPlacement;
      set
      {
        // A value that fails the 0 to 3 range check, for example a cast integer 7, falls back to
        // Bottom before the change check.
        if (!Convert.ToInt32(value).IsBetween(0, 3))
          value = DataGridPlacement.Bottom;

        if (value == GridPlacement)
          return;

        _GridPlacement = value;
        ToggleViewMode(false);
      }
    }

    /// <summary>
    /// Joins the date and time formats; InitializeSettings uses it as the index format for intraday
    /// ranges.
    /// </summary>
    private string DateTimeFormat => _DateFormat + Strings.Space(1) + _TimeFormat;

    [DefaultValue(typeof(string), "dd/MM/yyyy")]
    public string DateFormat
    {
      get => _DateFormat;
      set
      {
        // A value that trims to empty falls back to the default pattern, so the stored format is
        // never blank.
        if (string.IsNullOrEmpty(Strings.Trim(value)))
          value = "dd/MM/yyyy";
        _DateFormat = value;
      }
    }

    [DefaultValue(typeof(string), "HH:mm:ss")]
    public string TimeFormat
    {
      get => _TimeFormat;
      set
      {
        if (string.IsNullOrEmpty(Strings.Trim(value)))
          value = "HH:mm:ss";
        _TimeFormat = value;
      }
    }

    public DataGridViewCellStyle IndexCellStyle => _IndexCellStyle;

    public DataGridViewCellStyle ValueCellStyle => _ValueCellStyle;

    public DataGridViewCellStyle LockedCellStyle => _LockedCellStyle;

    public DataGridViewCellStyle EditedCellStyle => _EditedCellStyle;

    /// <summary>
    /// The four style objects are updated in place. Index and locked cells share the lightened text
    /// colour, value-type cells are right-aligned, and edited cells use DodgerBlue.
    /// </summary>
    public void ResetGridStyles()
    {
      _IndexCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      _IndexCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);

      _ValueCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      _ValueCellStyle.ForeColor = SystemColors.WindowText;

      _LockedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      _LockedCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);

      _EditedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      _EditedCellStyle.ForeColor = Color.DodgerBlue;
    }

    /// <summary>
    /// Writes the fields directly, bypassing the setters' blank checks; the literals equal the
    /// setters' defaults.
    /// </summary>
    public void ResetStyles()
    {
      _DateFormat = "dd/MM/yyyy";
      _TimeFormat = "HH:mm:ss";
      ResetGridStyles();
    }

    #endregion

    #region Data

    /// <summary>
    /// Drops the loaded URIs and the chart and grid contents but keeps the range, the action
    /// selection, the indexes and the range tool-tip text.
    /// </summary>
    public void ClearData()
    {
      _Uris.Clear();
      ClearChart();
      ClearGrid(false);
      // Only the grid and chart tool-tips are reset here; the range tool-tip text survives.
      ResetToolTips(DataChartToolTipType.Grid | DataChartToolTipType.Chart);
      _ZoomOffset = 0;
      _Changed = false;
    }

    /// <summary>
    /// Keeps _Uris but resets the range, deselects every action and empties the index arrays, so
    /// later lookups by view index find no rows.
    /// </summary>
    public void Clear()
    {
      ClearChart();
      ClearGrid(true);
      ClearRange();

      ResetActions();

      ResetToolTips();

      _ZoomOffset = 0;
      _Changed = false;

      _Indexes = new DateTime[0];
      _ViewIndexes = new List<int>();
    }

    /// <summary>
    /// Clear plus a full return to defaults.
    /// </summary>
    public void ClearAll()
    {
      Clear();

      _Uris.Clear();

      _RangeInfo?.Reset();
      // A clone is used so later changes to _Range cannot alter _DefaultRange.
      _Range = _DefaultRange.Clone();
      _HasTimeZone = _Range.HasTimeZone;

      _Statuses.SetAllStatuses(true);
      blStatuses.SelectAll();

      _IndexType = BaseTypeAttribute.Series;
      _SortOrder = SortOrder.Ascending;
      // Assumes the column list holds at least the index column at position 0.
      _ColumnList[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
    }

    #endregion

    #region Tool-Tips

    /// <summary>
    /// By default all three tool-tip kinds are reset.
    /// </summary>
    private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.Grid | DataChartToolTipType.Chart | DataChartToolTipType.Range)
    {
      // Casting to object makes this a reference comparison; the tool-tips are null until
      // InitializeToolTips has run.
      if (type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip as object != null)
      {
        _GridToolTip.Hide();
        _GridToolTip.Active = false;
        _GridToolTip.ToolTipTitle = null;
        _GridToolTip.ToolTipText = null;
      }

      if (type.HasFlag(DataChartToolTipType.Chart) && _ChartToolTip as object != null)
      {
        _ChartToolTip.Hide();
        _ChartToolTip.Active = false;
        _ChartToolTip.ToolTipTitle = null;
        _ChartToolTip.ToolTipText = null;
      }

      if (type.HasFlag(DataChartToolTipType.Range))
        _RangeToolTipText = null;
    }

    /// <summary>
    /// Builds both tool-tips anew on each call, so a settings refresh also switches between balloon
    /// and standard style. Reading each control's Handle creates the window handle if it does not
    /// exist yet.
    /// </summary>
    private void InitializeToolTips(bool balloon)
    {
      _GridToolTip = new()
      {
        IsBalloon = balloon,
        StripAmpersands = false,
        MaxWidth = 700,
        Active = false,
      };
      _GridToolTip.Initialize(DataGrid.Handle);

      _ChartToolTip = new()
      {
        IsBalloon = balloon,
        StripAmpersands = false,
        MaxWidth = 700,
        Active = false,
      };
      _ChartToolTip.Initialize(DataChart.Handle);
    }

    #endregion

    #region Chart Methods

    public void Print()
    {
      DataChart.Printer.Print();
    }

    public void PrintPreview()
    {
      DataChart.Printer.Preview();
    }

    /// <summary>
    /// Opens at the last recorded chart hit point, then clears it, so a later call without a new
    /// hit opens at Point.Empty.
    /// </summary>
    public void ShowChartSettings()
    {
      ShowChartSettings(_ChartHitPoint);
      _ChartHitPoint = Point.Empty;
    }

    private void ShowChartSettings(Point location)
    {
      DataCharts.ShowSettings(DataChart, location, (_, e) =>
      {
        // Only Update notifications carrying chart-setting arguments are handled. The option bits
        // are rewritten from the chart's current state, and _Options is written directly so the
        // property setters do not apply the change to the chart a second time.
        if (e.Action != DialogAction.Update || e.WParam is not ChartSettingEventArgs args)
          return;

        if (args.Type == typeof(Steema.TeeChart.Aspect) && string.Compare(args.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
        {
          _Options = DataChart.Aspect.View3D ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
        }
        else if (args.Type == typeof(Steema.TeeChart.Legend) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
        {
          _Options = DataChart.Legend.Visible ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
        }
        else if (typeof(Steema.TeeChart.Title).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // Any Title subtype changing visibility refreshes both the Header and Footer bits, since
          // both are read back from the chart.
          _Options = DataChart.Header.Visible ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
          _Options = DataChart.Footer.Visible ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
        }
        else if (typeof(Series).IsAssignableFrom(args.Type) && string.Compare(args.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // A series colour change repaints the grid so its colours match.
          DataGrid.Invalidate();
        }
      }, ParentForm);
    }

    #endregion

    #region Settings

    /// <summary>
    /// Re-reads the settings without the initial pass, then repaints every band list and the grid.
    /// </summary>
    public void UpdateSettings()
    {
      InitializeSettings(false);

      blYears.Redraw();
      blMonths.Redraw();
      blWeekdays.Redraw();
      blDays.Redraw();
      blHours.Redraw();
      blStatuses.Redraw();
      blActions.Redraw();

      DataGrid.Refresh();
    }

    private void InitializeSettings(bool initial)
    {
      SettingsManager.ApplyTheme(this);

      // A setting value of 1 selects balloon tool-tips; any other value, or a missing setting
      // (default 0), gives standard ones.
      InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);
      DataChartsExt.ApplySettings(this, initial);

      _DateTimeFormat = GlobalSettings.ShortDateTimeFormat;
      // The stored integers are cast straight to the enums, and an integer cast to an enum is not
      // range-checked.
      _Rescale = (RescaleMethod)SettingsManager.GetValueAsInteger("SeriesRescaleMethod", 0);
      _Conversion = (DataLibrary.DataConversionMethod)SettingsManager.GetValueAsInteger("SeriesConversionMethod", 1);
      _DefaultRange = new(SettingsManager.GetValueAsString("SeriesRangeUri", ""), RangeKind.Series);

      // The range is replaced only when it is missing, or when it is both the default and
      // open-ended, so a range the user chose survives a settings refresh.
      if (_Range == null || (_Range.IsDefault && _Range.IsOpenEnded))
        _Range = _DefaultRange.Clone();

      if (_Range != null)
      {
        _HasTimeZone = _Range.HasTimeZone;
        // Intraday ranges show date and time in the index; other ranges show the date only.
        _IndexFormat = _Range.IsIntraday || _Range.IsIntradayOffset ? DateTimeFormat : DateFormat;
      }

      InitializeStatuses();
    }

    #endregion

    #region Event Handlers

    private void SeriesDataChart_Load(object sender, EventArgs e)
    {
      // Once the parent form is closing, no layout work is done.
      if (_Closing)
        return;

      SuspendLayout();

      SetViewMode();

      ResumeLayout();
    }

    void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e) => ProcessMessage(sender, e);

    internal void ProcessMessage(object sender, IdeMsgEventArgs e)
    {
      // Only notifications are handled here; WParam is cast to NotificationEventArgs, and that
      // cast throws if WParam holds another type.
      if (e.Msg == IdeMsg.Notification)
        OnNotification((NotificationEventArgs)e.WParam);
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
      // Only key-down messages (WM_KEYDOWN, WM_SYSKEYDOWN) are checked for F9, so releasing the
      // key does not toggle again.
      if (m.Msg.EqualsAny(0x100, 0x104))
      {
        // WParam carries the key code, which is combined with the modifier keys held at that
        // moment.
        var e = new KeyEventArgs((Keys)(int)(long)m.WParam | ModifierKeys);

        // Returning true after F9 with no modifiers marks the key as handled, so it is not
        // processed further.
        if (e.Modifiers == Keys.None && e.KeyCode == Keys.F9)
        {
          DataChartExtensions.ToggleFullScreen(DataChart);
          return true;
        }
      }

      return base.ProcessKeyPreview(ref m);
    }

    #endregion

    #region Actions

    // The action instances follow the bands of blActions, the first band being New Action.
    private readonly List<ActionInstance> _Actions = new List<ActionInstance>(10);

    /// <summary>
    /// Created on first use and static, so every instance of this control shares one script
    /// manager.
    /// </summary>
    internal static ActionScriptManager ActionScripts =>
      _ActionScripts ?? (_ActionScripts = new ActionScriptManager());

    /// <summary>
    /// Does nothing when policy disables scripts or no manager was ever created. Pending messages
    /// are pumped before the rebuild.
    /// </summary>
    internal static void RefreshActionScripts()
    {
      if (GroupPolicies.DisableActionScripts || _ActionScripts == null) return;
      Application.DoEvents();
      _ActionScripts.RebuildActions();
    }

    private bool HasEnforcedActions()
    {
      // True when at least one action is both enabled and selected; only then do the row and paint
      // hooks run.
      return _Actions.Count > 0 && _Actions.Exists(ax => !ax.Disabled && ax.Selected);
    }

    private void ResetActions()
    {
      _Actions.ForEach(ax => ax.Selected = false);
      blActions.DeselectAll();
    }

    /// <summary>
    /// Builds one cell per data column; with four columns in the list this gives three cells, for
    /// columns 1 to 3.
    /// </summary>
    private List<DataCellInfo> GetRowCells(int viewIndex)
    {
      // Column 0 holds the index, so the row holds the data columns only.
      var cells = new List<DataCellInfo>();
      for (var c = 1; c < _ColumnList.Count; c++)
        cells.Add(new DataCellInfo(this, -1, viewIndex, (ColumnInfo)_ColumnList[c], new DataGridViewCellStyle()));
      return cells;
    }

    /// <summary>
    /// Returns true, meaning the row is shown, when there are no data columns or no enforced
    /// actions. Actions run in list order. Once Suppress is set, the remaining actions are skipped,
    /// and Cancel stops the loop at once.
    /// </summary>
    private bool PerformDataRowIndexAction(int viewIndex)
    {
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return true;

      var e = new DataRowEventArgs(new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()));
      foreach (var ax in _Actions)
      {
        if (ax.Disabled || !ax.Selected || e.Suppress) continue;
        ax.InvokeOnDataRowIndex(e);
        if (e.Cancel) break;
      }
      // The row is shown unless an action skipped it.
      return !e.Skip;
    }

    /// <summary>
    /// Runs the selected, enabled actions on a data cell about to be painted, passing the grid's
    /// cell style along; Suppress and Cancel behave as in the row hook.
    /// </summary>
    private void PerformDataCellPaintAction(ColumnInfo column, DataGridViewCellPaintingEventArgs e, int viewIndex)
    {
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return;

      var paintArgs = new DataCellPaintEventArgs(_Indexes[viewIndex],
        new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()),
        new DataCellInfo(this, -1, viewIndex, column, e.CellStyle));
      foreach (var ax in _Actions)
      {
        if (ax.Disabled || !ax.Selected || paintArgs.Suppress) continue;
        ax.InvokeOnDataCellPaint(paintArgs);
        if (paintArgs.Cancel) return;
      }
    }

    /// <summary>
    /// The same pattern for the index cell of a row.
    /// </summary>
    private void PerformIndexCellPaintAction(DataGridViewCellPaintingEventArgs e, int viewIndex)
    {
      if (_ColumnList.Count <= 1 || !HasEnforcedActions()) return;

      var paintArgs = new IndexCellPaintEventArgs(new DataRowInfo(this, _Indexes[viewIndex], GetRowCells(viewIndex).AsReadOnly()),
        new IndexCellInfo(this, _Indexes[viewIndex], e.CellStyle));
      foreach (var ax in _Actions)
      {
        if (ax.Disabled || !ax.Selected || paintArgs.Suppress) continue;
        ax.InvokeOnIndexCellPaint(paintArgs);
        if (paintArgs.Cancel) return;
      }
    }

    /// <summary>
    /// Runs even if the action is not selected. Column 0, the index, is left out of the table, and
    /// the grid is refreshed only if the action sets Handled.
    /// </summary>
    private void PerformClickAction(ActionInstance action)
    {
      if (action == null || action.Disabled) return;

      var columns = new List<ColumnInfo>(_ColumnList.Count);
      for (var c = 1; c < _ColumnList.Count; c++)
        columns.Add((ColumnInfo)_ColumnList[c]);

      var e = new DataTableEventArgs(new DataTableInfo(this, _Indexes, columns.ToArray(), _ViewIndexes), _Range.GetUri(true));
      action.InvokeOnClick(e);
      if (e.Handled) DataGrid.Refresh();
    }

    private void PerformBeginUpdate()
    {
      // Begin and end reach every enabled action, selected or not, so the calls stay paired.
      _Actions.FindAll(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnBeginUpdate());
    }

    private void PerformEndUpdate()
    {
      // Paired with PerformBeginUpdate over the same enabled actions.
      _Actions.FindAll(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnEndUpdate());
    }

    /// <summary>
    /// Redraws only when configuration reports success and the action is a selected toggle, since
    /// only then can it change the drawing.
    /// </summary>
    private void PerformConfigure(ActionInstance action)
    {
      if (!action.InvokeOnConfigure()) return;
      if (action.Toggleable && action.Selected) DrawDataChart();
    }

    /// <summary>
    /// Keeps _Actions and blActions in step as scripts change. An instance's list index is always
    /// its band index minus one, because band 0 is New Action.
    /// </summary>
    private void ActionManager_OnActionScript(object sender, ActionScriptEventArgs<ActionScript> e)
    {
      switch (e.Method)
      {
        case ExecutionMethod.Created:
        {
          var script = e.Action;
          var instance = script.CreateInstance(IdeApp);
          var band = blActions.Add(script.Name, script.Name);
          _Actions.Add(instance);
          SetActionInfo(band, script, instance);
          break;
        }
        case ExecutionMethod.Updated:
        {
          // e.Data holds the name the script had before the edit.
          var script = e.Action;
          var band = blActions.FindByKey((string)e.Data);
          if (script.CodeChanged)
          {
            var instance = script.CreateInstance(IdeApp);
            // The slot is found by the script's old name, so this has to run before the band key
            // is renamed below; after the rename the old key would no longer be found.
            _Actions[blActions.IndexOfKey((string)e.Data) - 1] = instance;
            SetActionInfo(band, script, instance);
          }
          band.Key = script.Name;
          band.Text = script.Name;
          band.ToolTipText = script.Description;
          DataGrid.Refresh();
          break;
        }
        case ExecutionMethod.Deleted:
        {
          // The index comes from the band, so the instance is removed before its band.
          _Actions.RemoveAt(blActions.IndexOfKey(e.Action.Name) - 1);
          blActions.RemoveByKey(e.Action.Name);
          DataGrid.Refresh();
          break;
        }
        case ExecutionMethod.Cataloged:
          // After a catalogue change both lists are rebuilt from scratch.
          SyncActions();
          DataGrid.Refresh();
          break;
      }
    }

    /// <summary>
    /// Clickable actions show as command links with an icon; others show plainly. A disabled script
    /// that has an exception instead shows the exception message and an error icon.
    /// </summary>
    private void SetActionInfo(BandList.BandInfo band, ActionScript script, ActionInstance action)
    {
      band.Selected = false;
      band.ToolTipText = script.Description;
      if (action.Clickable)
      {
        band.State = BandList.BandState.CommandLink;
        band.Image = GlobalResources.LoadGlbResImage(1512, new Size(11, 11));
      }
      else
      {
        band.State = BandList.BandState.Default;
        band.Image = null;
      }

      // A script that failed to build shows its error on the band.
      if (!action.Disabled || !script.HasException) return;
      band.CommandLink = false;
      band.Special = false;
      band.DisplayLabel = true;
      band.ToolTipText = script.Exception?.Message;
      band.Image = GlobalResources.LoadGlbResImage(1762, new Size(11, 11));
    }

    /// <summary>
    /// Rebuilds both lists. The New Action band, with key "608", is always added first, which keeps
    /// the offset of one valid. Script bands are added only once the control is initialized and the
    /// user has script access.
    /// </summary>
    private void SyncActions()
    {
      _Actions.Clear();
      blActions.Clear();

      var band = blActions.Add("608", "New Action", GlobalResources.LoadGlbResImage(500, new Size(11, 11)), BandList.BandState.CommandLink);
      band.ToolTipText = "Click to create new Action";
      band.Tag = 608;

      blActions.Enabled = ActionScripts.HasAccess;
      if (!Initialized || !ActionScripts.HasAccess) return;

      foreach (var script in ActionScripts)
      {
        var instance = script.CreateInstance(IdeApp);
        var nband = blActions.Add(script.Name, script.Name);
        _Actions.Add(instance);
        SetActionInfo(nband, script, instance);
      }
    }

    /// <summary>
    /// A right mouse-up on the list is handled as a right click on band 0, which gives the menu
    /// with only the general commands enabled.
    /// </summary>
    private void blActions_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
        blActions_BandRightClick(this, new BandList.BandEventArgs(blActions[0], Keys.None));
    }

    private void blActions_BandRightClick(object sender, BandList.BandEventArgs e)
    {
      if (!Initialized) return;

      // The first band (New Action) has no action instance.
      int index = blActions.IndexOfKey(e.Band.Key) - 1;
      // Band 0 yields index -1 and no instance, which disables Configure, Edit and Delete below.
      ActionInstance ai = index > -1 ? _Actions[index] : null;

      var m = ((ObteTo.Gdm.Dialogs.CommonDialogs)Dialogs).CmdPopup;
      m.Clear();
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ConfigureAction, "&Configure Action...").Enabled = ai != null && ai.Configurable;
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewAction, "&New Action...", CommandBarControlOption.BeginGroup).Enabled = ActionScripts.HasAccess;
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.EditAction, "&Edit Action...").Enabled = (index > -1);
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.DeleteAction, "&Delete Action").Enabled = (index > -1);
      m.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.RefreshActions, "&Refresh Actions", CommandBarControlOption.BeginGroup).Enabled = !GroupPolicies.DisableActionScripts;
      // ShowPopup returns the chosen command id. Configure can only be chosen when an instance
      // exists, so index is valid there.
      switch (m.ShowPopup((XtremeCommandBars.XTPTrackPopupFlags)256))
      {
        case CmdIds.NewAction:
          ActionScripts.CreateAction(ParentForm);
          break;
        case CmdIds.ConfigureAction:
          PerformConfigure(_Actions[index]);
          break;
        case CmdIds.EditAction:
          // Edit and Delete identify the script by the band text, which is kept equal to the
          // script name when bands are created and renamed.
          ActionScripts.EditAction(e.Band.Text, ParentForm);
          break;
        case CmdIds.DeleteAction:
          ActionScripts.DeleteAction(e.Band.Text);
          break;
        case CmdIds.RefreshActions:
          ActionScripts.RebuildActions();
          break;
      }
    }

    private void blActions_BandClick(object sender, BandList.BandEventArgs e)
    {
      if (!Initialized) return;

      // The New Action band starts script creation instead of mapping to an instance.
      if (e.Band.CommandLink && e.Band.Key.Equals("608"))
      {
        ActionScripts.CreateAction(ParentForm);
        return;
      }

      // Non-executable actions ignore clicks.
      ActionInstance ai = _Actions[blActions.IndexOfKey(e.Band.Key) - 1];
      if (!ai.Executable) return;

      if (ai.Clickable)
        PerformClickAction(ai);
      else if (ai.Toggleable)
      {
        // A toggle takes its selection from the band, and the chart is redrawn so the row and
        // paint hooks apply or stop applying.
        ai.Selected = e.Band.Selected;
        DrawDataChart();
      }
    }

    /// <summary>
    /// Releases the subscriptions and the hook on the shared action scripts when the form closes.
    /// </summary>
    private void ParentForm_Closing(object sender, FormClosingEventArgs e)
    {
      // Set first, so a Load that arrives afterwards skips its layout work.
      _Closing = true;
      UnsubscribeAll();
      ActionScripts.OnActionScript -= ActionManager_OnActionScript;
      if (ParentForm != null)
        ParentForm.FormClosing -= ParentForm_Closing;
    }

    #endregion
  }
}
