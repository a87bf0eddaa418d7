using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using Newtonsoft.Json;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.Extensibility
{
    #if (EXTERNAL_USE || MODEL_USE)
    #error These symbols should not be defined in this file
    #endif

    public partial class CurveDataChart: UserControl, IAppExt, ObteTo.Gdm.Extensibility.IApp, IGcbAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        [DefaultValue(typeof(DataGridPlacement), "Bottom")]
        public DataGridPlacement GridPlacement
        {
            get
            {
                return _GridPlacement;
            }

            set
            {
                if (!Convert.ToInt32(value).IsBetween(0, 3)) value = DataGridPlacement.Bottom;
                if (value == GridPlacement) return;

                _GridPlacement = value;
                ToggleViewMode();
            }
        }

        private string DateTimeFormat => _DateFormat + Strings.Space(1) + _TimeFormat;

        [DefaultValue("dd/MM/yyyy")]
        public string DateFormat
        {
            get
            {
                return _DateFormat;
            }

            set
            {
                if (string.IsNullOrEmpty(Strings.Trim(value))) value = "dd/MM/yyyy";
                _DateFormat = value;
            }
        }

        [DefaultValue("HH:mm:ss")]
        public string TimeFormat
        {
            get
            {
                return _TimeFormat;
            }

            set
            {
                if (string.IsNullOrEmpty(Strings.Trim(value))) value = "HH:mm:ss";
                _TimeFormat = value;
            }
        }

        public DataGridViewCellStyle LockedCellStyle => _LockedCellStyle;

        public DataGridViewCellStyle EditedCellStyle => _EditedCellStyle;

        public DataGridViewCellStyle ValueCellStyle => _ValueCellStyle;

        public DataGridViewCellStyle IndexCellStyle => _IndexCellStyle;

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

        public void ResetStyles()
        {
            _DateFormat = "dd/MM/yyyy";
            _TimeFormat = "HH:mm:ss";

            ResetGridStyles();
        }

        public void Clear()
        {
            _Attributes = DataChartAttribute.None;
            ClearChart();
            ClearGrid();
            ClearRange();
            ResetToolTips(DataChartToolTipType.All);
            _Changed = false;

            _ViewTenors.Clear();
            _Tenors = new string[] { };
            _CurveTenors = null;
            _CurveSeries = null;
            _ContractValues = null;
            _ContractData = null;
            _ContractDataSeries = null;
            _Product = null;
            _ShapeInfo = null;
            _Indexes = new DateTime[] { };
            _Values = new double[] { };
            _ViewIndexes = new List<Int32>();
        }

        public void ClearAll()
        {
            UnsubscribeAll();
            Clear();
            _Curves.Clear();
            _ViewCurves.Clear();
            _OnDates.Clear();
            _CachedUris.Clear();
            _OriginalUris.Clear();
            _RangeInfo?.Reset();
            _Statuses.SetAllStatuses(true);
            _ViewKind = ViewKind.Curves;
        }

        private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.All)
        {
            if (type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip != null)
            {
                _GridToolTip.Hide();
                _GridToolTip.Active = false;
                _GridToolTip.ToolTipTitle = null;
                _GridToolTip.ToolTipText = null;
            }

            if (!type.HasFlag(DataChartToolTipType.Chart) || _ChartToolTip == null) return;

            _ChartToolTip.Hide();
            _ChartToolTip.Active = false;
            _ChartToolTip.ToolTipTitle = null;
            _ChartToolTip.ToolTipText = null;
        }

        public void Print() => DataChart.Printer.Print();

        public void PrintPreview() => DataChart.Printer.Preview();

        public void ShowChartSettings()
        {
            ShowChartSettings(_ChartHitPoint);
            _ChartHitPoint = Point.Empty;
        }

        private void ShowChartSettings(Point location)
        {
            DataCharts.ShowSettings(DataChart, location, (s, e) =>
            {
                if (e.Action != DialogAction.Changed || !(e.WParam is ChartSettingEventArgs chartSetting)) return;

                if (chartSetting.Type == DataChart.Aspect.GetType() && string.Compare(chartSetting.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _Options = DataChart.Aspect.View3D ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
                }
                else if (chartSetting.Type == typeof(Steema.TeeChart.Legend) && string.Compare(chartSetting.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _Options = DataChart.Legend.Visible ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
                }
                else if (typeof(Steema.TeeChart.Title).IsAssignableFrom(chartSetting.Type) && string.Compare(chartSetting.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _Options = DataChart.Header.Visible ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
                    _Options = DataChart.Footer.Visible ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
                }
                else if (typeof(Series).IsAssignableFrom(chartSetting.Type) && string.Compare(chartSetting.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    DataGrid.Invalidate();
                }
            }, ParentForm);
        }

        public void UpdateSettings()
        {
            InitializeSettings(initial: false);

            blProfiles.Redraw();
            DatePkr.Redraw();
            blTenors.Redraw();
            blTimeZones.Redraw();
            blYears.Redraw();
            blMonths.Redraw();
            DataGrid.Refresh();
        }

        private void InitializeSettings(bool initial)
        {
            SettingsManager.ApplyTheme(this);
            InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle") == 1);
            DataChartsExt.ApplySettings(this, initial);

            _DateTimeFormat = GlobalSettings.ShortDateTimeFormat;

            if (initial)
            {
                Behavior = (DataChartBehavior)SettingsManager.GetValueAsInteger("CurveBehavior", 1);
                SurfaceType = (ChartType)SettingsManager.GetValueAsInteger("ChartSurfaceType", (int)ChartType.Tower);

                if (Behavior == DataChartBehavior.Curve) ShowTenors();
            }

            InitializeStatuses();
        }

        private void InitializeStatuses()
        {
            _Statuses.Initialize(this);

            IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
            ValueCellStyle.Padding = new Padding(5, 0, 5, 0);
            LockedCellStyle.Padding = new Padding(5, 0, 5, 0);
            EditedCellStyle.Padding = new Padding(5, 0, 5, 0);
        }

        private void InitializeToolTips(bool balloon)
        {
            _GridToolTip = new ContextToolTip { IsBalloon = balloon, StripAmpersands = false, MaxWidth = 700, Active = false};
            _GridToolTip.Initialize(DataGrid.Handle);

            _ChartToolTip = new ContextToolTip { IsBalloon = balloon, StripAmpersands = false, MaxWidth = 700, Active = false };
            _ChartToolTip.Initialize(DataChart.Handle);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            #region WM_KEYDOWN | WM_SYSKEYDOWN

            if (m.Msg.EqualsNone(0x0100, 0x0104)) return base.ProcessKeyPreview(ref m);

            KeyEventArgs keyData = new KeyEventArgs((Keys)m.WParam.ToInt32() | ModifierKeys);
            if (keyData.Modifiers != Keys.None || keyData.KeyCode != Keys.F9) return base.ProcessKeyPreview(ref m);

            // handled shortcut
            DataChart.ToggleFullScreen();
            return true;

            #endregion
        }

        //--- IMsgProcessor members -------------------------------------------
        void IMsgProcessor.ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            ProcessMessage(sender, e);
        }

        internal void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            if (e.Msg == IdeMsg.API_SUBSCRIBED_VALUES)
            {
                #region e.Msg == IdeMsg.API_SUBSCRIBED_VALUES

                OnNotification((NotificationEventArgs) e.WParam);

                #endregion
            }
        }

        //--- not for .Net FCL compatibility for our consumers ---
        protected internal Permission GetPermission(string uri)
        {
            return PolicyControl.GetPermission(uri);
        }

        //--- IGdmBaseAPI members 
        System.Version IGdmBaseAPI.VersionInfo => VersionInfo;

        //--- not for .Net FCL compatibility for our consumers ---
        protected internal System.Version VersionInfo => _IdeApp.VersionInfo;

        ServerUri IGdmBaseAPI.ServerUri => ServerUri;

        protected internal ServerUri ServerUri => _IdeApp.ServerUri;

        //--- not for .Net FCL compatibility for our consumers ---
        protected internal IdeAppExt IdeApp => _IdeApp;

        bool IAppExt.Connected => Connected;

        //--- not for .Net FCL compatibility for our consumers ---
        protected internal bool Connected => _IdeApp.Connected;

        //--- not for .Net FCL compatibility for our consumers ---
        GdmBaseActions IGdmBaseAPI.API => API;

        protected GdmBaseActions API => _IdeApp.API;

        //--- IGcbAPI members 
        //--- not for .Net FCL compatibility for our consumers ---
        GcbActions IGcbAPI.API => GcbAPI;

        protected GcbActions GcbAPI => _IdeApp.GcbAPI;

        //--- not for .Net FCL compatibility for our consumers ---
        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

        protected ReadOnlyPropertyItems ServerInfo => _IdeApp.ServerInfo;

        //--- not for .Net FCL compatibility for our consumers ---
        LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

        protected LicenseControl LicenseControl => _IdeApp.LicenseControl;

        //--- not for .Net FCL compatibility for our consumers ---
        FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

        protected FeatureControl FeatureControl => _IdeApp.FeatureControl;

        //--- not for .Net FCL compatibility for our consumers ---
        PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

        protected PolicyControl PolicyControl => _IdeApp.PolicyControl;

        //--- Alternative APIs for internal use. Not for .Net FCL compatibility for our consumers ---
        GcbManager IAppExt.Manager => Manager;

        protected GcbManager Manager => _IdeApp.Manager;

        IManagedActions IAppExt.ManagedAPI => ManagedAPI;

        protected IManagedActions ManagedAPI => _IdeApp.ManagedAPI;

        ObteTo.Gdm.Transforms.TransformManager IAppExt.Transforms => Transforms;

        protected ObteTo.Gdm.Transforms.TransformManager Transforms => _IdeApp.Transforms;

        ObteTo.Gdm.Security.SecurityManager IAppExt.Security => Security;

        protected internal ObteTo.Gdm.Security.SecurityManager Security => _IdeApp.Security;

        ObteTo.Gdm.Dialogs.CommonDialogs ObteTo.Gdm.Extensibility.IApp.Dialogs => Dialogs;

        ObteTo.Gdm.Dialogs.DialogsManager IAppExt.Dialogs => Dialogs;

        protected internal ObteTo.Gdm.Dialogs.DialogsManager Dialogs => _IdeApp.Dialogs;

        //--- Service APIs, not for .Net FCL compatibility for our consumers ---
        protected internal DateTime BuildDate => GcbAPI.BuildDate;
        protected internal string BuildVersion => GcbAPI.BuildVersion;

        [Browsable(false)]
        public bool Initialized => _Initialized;

        public void Initialize(ServerUri serverUri)
        {
            if (_Initialized || serverUri == null) return;

            var ideApp = new IdeAppImpl();

            ideApp.Initialize(new GcbActions());

            ideApp.Connect(serverUri);
            Initialize(ideApp);
        }

        public void Initialize(GcbActions gcbActions)
        {
            if (_Initialized || gcbActions == null) return;

            var ideApp = new IdeAppImpl();	

            // initialize our object with the Ide app object
            ideApp.Initialize(gcbActions);

            // initialize
            Initialize(ideApp);
        }

        public void Initialize(IdeAppExt ideApp)
        {
            if (_Initialized || ideApp == null) return;

            // initialize our object with the Ide app object
            _IdeApp = ideApp;

            // flag is marked as initialized
            _Initialized = true;

            // register a close event handler for the parent form control
            if (ParentForm != null) ParentForm.FormClosing += ParentForm_Closing;

            InitializeSettings(initial: true);
        }

        public event OnSkippedUrisEventHandler OnSkippedUris
        {
            add
            {
                if (e_OnSkippedUris != null)
                {
                    e_OnSkippedUris.Add(value);
                }
                else
                {
                    e_OnSkippedUris = new List<OnSkippedUrisEventHandler>() { value };
                }
            }
            remove
            {
                if (e_OnSkippedUris != null) e_OnSkippedUris.Remove(value);
            }
        }

        protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
        {
            e_OnSkippedUris?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event EventHandler RangeChanged
        {
            add
            {
                if (e_RangeChanged != null)
                {
                    e_RangeChanged.Add(value);
                }
                else
                {
                    e_RangeChanged = new List<EventHandler>() { value };
                }
            }
            remove
            {
                if (e_RangeChanged != null) e_RangeChanged.Remove(value);
            }
        }

        protected internal void RaiseRangeChanged(object sender, EventArgs e)
        {
            e_RangeChanged?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        [CLSCompliant(false)] 	// CLS compliance warning fix
        public event IdeCmdExecuteEventHandler CmdExecute
        {
            add
            {
                if (e_CmdExecute != null)
                {
                    e_CmdExecute.Add(value);
                }
                else
                {
                    e_CmdExecute = new List<IdeCmdExecuteEventHandler>() { value };
                }
            }
            remove
            {
                if (e_CmdExecute != null) e_CmdExecute.Remove(value);
            }
        }

        [CLSCompliant(false)] 	// CLS compliance warning fix
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            e_CmdExecute?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        [CLSCompliant(false)] 	// CLS compliance warning fix
        public event IdeCmdUpdateEventHandler CmdUpdate
        {
            add
            {
                if (e_CmdUpdate != null)
                {
                    e_CmdUpdate.Add(value);
                }
                else
                {
                    e_CmdUpdate = new List<IdeCmdUpdateEventHandler>() { value };
                }
            }
            remove
            {
                if (e_CmdUpdate != null) e_CmdUpdate.Remove(value);
            }
        }

        [CLSCompliant(false)] 	// CLS compliance warning fix
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            e_CmdUpdate?.ForEach(e, h =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event ExceptionEventHandler OnException
        {
            add
            {
                if (e_OnException != null)
                {
                    e_OnException.Add(value);
                }
                else
                {
                    e_OnException = new List<ExceptionEventHandler>() { value };
                }
            }
            remove
            {
                if (e_OnException != null) e_OnException.Remove(value);
            }
        }

        protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
        {
            e_OnException?.ForEach(h =>
            {
                h?.Invoke(sender, e);
            });
        }

        private void CurveDataChart_Load(object sender, EventArgs e)
        {
            if (_Closing) return;

            SuspendLayout();

            SetViewMode();

            ResumeLayout();
        }
        
        // initial control settings done in sequence from parent to child controls
        private void InitializeControls()
        {
            SuspendLayout();

            pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlBase.Location = new Point(0, 0);
            pnlBase.Size = ClientSize;

            DatePkr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DatePkr.SelectionMode = SelectionMode.One;

            blProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blProfiles.SelectionMode = SelectionMode.One;
            blProfiles.Visible = false;

            blTenors.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blTenors.SelectionMode = SelectionMode.MultiExtended;
            blTenors.Visible = false;
            blTenors.Clear();
            blTenors.Add(blTenors.Count, ((Int32)TenorCategory.ContinuousContract).ToString(), TenorCategory.ContinuousContract.ToString(), BandList.BandState.Default | BandList.BandState.Locked);

            blTimeZones.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blTimeZones.SelectionMode = SelectionMode.One;
            blTimeZones.Visible = false;
            blTimeZones.Clear();
            blTimeZones.Add(0, "UTC", "UTC", BandList.BandState.Default).ToolTipText = ObteTo.Gdm.Base.TimeZone.GetDisplayName("UTC");

            foreach (ObteTo.Gdm.Base.TimeZone item in ObteTo.Gdm.Base.TimeZone.TimeZones)
            {
                if (string.Compare(item.Code, "UTC", StringComparison.OrdinalIgnoreCase) != 0) blTimeZones.Add(item.Code, item.Code).ToolTipText = item.DisplayName;
            }

            blYears.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blYears.SelectionMode = SelectionMode.MultiExtended;
            blYears.Visible = false;

            blMonths.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blMonths.SelectionMode = SelectionMode.MultiExtended;
            blMonths.Visible = false;

            DataCharts.InitializeChart(DataChart);
            DataCharts.SetChartDefaults(DataChart);
            DataChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            DataCharts.SetGridDefaults(DataGrid);
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // DkPane1 can now be designed
            DkPane1.AttachToWindow(pnlBase.Handle.ToInt32());
            DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient = true;

            // set the splitter color to 3DFACE
            DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));

            // clear the pane
            DkPane1.ClearAll();

            // create the two pane (chart and grid)
            var pane1 = DkPane1.CreatePane(1410, Width / 2, Height / 2, XtremeDockingPane.DockingDirection.DockTopOf, null);
            pane1.Title = "Chart";
            pane1.MinTrackSize.SetSize(120, 120);
            pane1.Handle = pnlChart.Handle.ToInt32();
            pane1.Close();

            var pane2 = DkPane1.CreatePane(1411, Width / 2, Height / 2, XtremeDockingPane.DockingDirection.DockBottomOf, null);
            pane2.Title = "Data";
            pane2.MinTrackSize.SetSize(147, 147);
            pane2.Handle = pnlGrid.Handle.ToInt32();
            pane2.Close();

            SetChartTheme();
            ResetStyles();
            ClearRange();
            ToggleBehavior();
            InitializeToolTips(balloon: true);

            ResumeLayout();
        }

        private void ParentForm_Closing(object sender, FormClosingEventArgs e)
        {
            _Closing = true;
            UnsubscribeAll();

            if (ParentForm != null) ParentForm.FormClosing -= ParentForm_Closing;
        }
    }
}
