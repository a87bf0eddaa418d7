/*
 * A Windows Forms window that shows structured data models in a StructureDataChart placed under an
 * ActiveX command bar. When the form loads it builds either a ribbon or a classic toolbar of chart
 * commands. The command bar's Execute and Update events go straight to the chart, so the chart
 * handles every command and the form handles none. The constructor stores either model URIs or a
 * single StructuredSeries, along with chart options. Load passes the options to the chart and
 * initializes it, and Shown then adds the models. Load also subscribes to settings changes, and
 * closing unsubscribes and saves the window state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeCommandBars;
using XtremeCommandBars;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
    internal class frmStructureView : Form
    {
        /// <summary>
        /// Handed to the chart in Load. The constructor always ORs in CanDeleteModels.
        /// </summary>
        private readonly DataChartOption _Options;
        /// <summary>
        /// Null only when the URI constructor gets null. The series constructor passes an empty
        /// collection, so in that case Shown still calls AddModels, with no URIs.
        /// </summary>
        private readonly StringCollection _Uris;
        /// <summary>
        /// Its IdeApp is what the chart is initialized against in Load.
        /// </summary>
        private readonly ToolsManager _MngRef;
        /// <summary>
        /// Set only by the series constructor and null otherwise.
        /// </summary>
        private readonly StructuredSeries _StructuredSeries;
        private IContainer components;
        internal AxCommandBars CmdBar1;
        internal StructureDataChart StructureDataChart1;

        /// <summary>
        /// Wraps the clicked control and hands it to the chart, which carries out the command.
        /// </summary>
        private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            StructureDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
        }

        /// <summary>
        /// Raised by the command bar when it refreshes a control's state. The chart decides that
        /// state from the wrapped control.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            StructureDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
        }

        /// <summary>
        /// Shown fires after Load, so the chart already has its options and has been initialized
        /// before any model is added. DoEvents processes pending window messages after the layout
        /// recalculation and before models are added.
        /// </summary>
        private void frmStructureView_Shown(object sender, EventArgs e)
        {
            StructureDataChart1.RecalcLayout();
            Application.DoEvents();
            // With the series constructor both calls run: AddModels gets the empty collection,
            // then AddModel gets the series.
            if (_Uris != null) StructureDataChart1.AddModels(_Uris);
            if (_StructuredSeries != null) StructureDataChart1.AddModel(_StructuredSeries);
        }

        /// <summary>
        /// Every AddAction call must come before the AddEx calls below, because those controls
        /// refer to the actions only by id. Icons are set first so the actions can use them.
        /// </summary>
        private void frmStructureView_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            Icon = Resources.GlobalResources.LoadGlbResIcon(2018);
            // Restores the window state that FormClosing stores through SaveState.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);
            CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
            CmdBar1.EnableActions();
            CmdBar1.AddAction(1404, "Range", "Range picker", ResModule.LoadResMenuString(1404));
            CmdBar1.AddAction(1417, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString(1417));
            CmdBar1.AddAction(766, "Copy &Table", string.Empty, ResModule.LoadResMenuString(766));
            CmdBar1.AddAction(558, "&Export to Excel", string.Empty, ResModule.LoadResMenuString(558));
            CmdBar1.AddAction(804, "&Refresh", string.Empty, ResModule.LoadResMenuString(804));
            CmdBar1.AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410));
            CmdBar1.AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411));
            CmdBar1.AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479));
            CmdBar1.AddAction(1215, "Actions", "Show/hide actions", ResModule.LoadResMenuString(1215));
            CmdBar1.AddAction(1452, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString(1452));
            CmdBar1.AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413));
            CmdBar1.AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438));
            CmdBar1.AddAction(1418, "3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418));
            CmdBar1.AddAction(1412, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412));
            CmdBar1.AddAction(1414, "Zoom In", string.Empty, ResModule.LoadResMenuString(1414));
            CmdBar1.AddAction(1415, "Zoom Out", string.Empty, ResModule.LoadResMenuString(1415));
            CmdBar1.AddAction(1439, "Zoom 100%", string.Empty, ResModule.LoadResMenuString(1439));
            CmdBar1.AddAction(505, "Print Preview", string.Empty, ResModule.LoadResMenuString(505));
            CmdBar1.AddAction(506, "Print", string.Empty, ResModule.LoadResMenuString(506));
            CmdBar1.AddAction(1007, "Dock &Left", string.Empty, ResModule.LoadResMenuString(1007));
            CmdBar1.AddAction(1009, "Dock &Right", string.Empty, ResModule.LoadResMenuString(1009));
            CmdBar1.AddAction(1008, "Dock &Top", string.Empty, ResModule.LoadResMenuString(1008));
            CmdBar1.AddAction(1010, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString(1010));
            // Both branches place the same command ids in the same order. The ribbon splits them
            // into Data, View, Chart Tools and Print groups, and the toolbar marks the same breaks
            // with BeginGroup.
            if (GlobalSettings.RibbonUI)
            {
                var ribbonBar1 = CmdBar1.AddRibbonBar("Ribbon");
                // The theme is applied to the command bar again only in the ribbon branch, after
                // the ribbon bar exists.
                SettingsManager.ApplyTheme(CmdBar1);
                var tab1 = ribbonBar1.AddTab(309, "&Home");
                var ribbonGroup1 = tab1.AddGroup("Data", 1404);
                ribbonGroup1.AddEx(XTPControlType.xtpControlButton, 1404);
                ribbonGroup1.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup);
                ribbonGroup1.AddEx(XTPControlType.xtpControlButton, 558);
                ribbonGroup1.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
                var ribbonGroup2 = tab1.AddGroup("View", 1410);
                var commandBarControls3 = ribbonGroup2.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup);
                // Fills the chart split button's popup with chart-type entries bound to this
                // chart.
                DataCharts.AddChartTypes(commandBarControls3, StructureDataChart1);
                // The grid split button gets its popup of grid placements the same way.
                DataCharts.AddGridPlacements(ribbonGroup2.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411),
                    StructureDataChart1);
                ribbonGroup2.AddSpacer(3);
                ribbonGroup2.AddEx(XTPControlType.xtpControlButton, 1479);
                var ribbonGroup3 = tab1.AddGroup("Chart Tools", 1215);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1215);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1452);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1438);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1412);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1415);
                ribbonGroup3.AddEx(XTPControlType.xtpControlButton, 1439);
                var ribbonGroup4 = tab1.AddGroup("Print", 505);
                ribbonGroup4.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
                ribbonGroup4.AddEx(XTPControlType.xtpControlButton, 506);
            }
            else
            {
                var commandBar1 = CmdBar1.Add("Chart");
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1404);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 558);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
                var commandBarControls12 = commandBar1.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup);
                // Same chart-type and grid-placement popups as in the ribbon branch, attached to
                // toolbar split buttons.
                DataCharts.AddChartTypes(commandBarControls12, StructureDataChart1);
                var commandBarControls14 = commandBar1.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411);
                DataCharts.AddGridPlacements(commandBarControls14, StructureDataChart1);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1452);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1438);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1412);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1415);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 1439);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
                commandBar1.AddEx(XTPControlType.xtpControlButton, 506);
            }

            // F5 triggers the same Refresh action, id 804, as the toolbar button.
            CmdBar1.AddShortcut(Keys.F5, 804);
            // Pane 0 is added through GdmExtensions, while panes 1 and 2 are added directly with
            // widths 150 and 90.
            GdmExtensions.AddPane(CmdBar1.StatusBar, 0);
            CmdBar1.StatusBar.AddPane(1, 150);
            CmdBar1.StatusBar.AddPane(2, 90);
            CmdBar1.StatusBar.Visible = true;
            // Replaces the designer's plain CanDeleteModels value with the constructor's combined
            // options, and does so before Initialize.
            StructureDataChart1.Options = _Options;
            StructureDataChart1.Initialize(_MngRef.IdeApp);
            // Subscribes to an event on SettingsManager. FormClosing removes the handler, so a
            // closed form no longer receives settings changes.
            SettingsManager.OnChange += SettingsManager_OnChange;
            ResumeLayout();
        }

        /// <summary>
        /// Only the "Settings.VisualThemes" key does anything; any other key just suspends and
        /// resumes layout.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            var key = e.Key;
            if (key == "Settings.VisualThemes")
            {
                SettingsManager.ApplyTheme(this);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Despite its name, this handler is wired to this form's FormClosing in
        /// InitializeComponent. It hides the window, detaches the settings handler, then saves the
        /// state that Load restores.
        /// </summary>
        private void frmSeriesView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }

        /// <summary>
        /// Sets the chart's bounds from the client rectangle the command bar reports, overriding
        /// the designer location and size each time the command bar raises ResizeEvent.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var clientRect = CmdBar1.GetClientRect();
            StructureDataChart1.SetBounds(clientRect.Left, clientRect.Top, clientRect.Width - clientRect.Left,
                clientRect.Height - clientRect.Top);
        }

        /// <summary>
        /// Returns focus to the owning window, if there is one, once this form has closed.
        /// </summary>
        private void frmStructureView_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }


        /// <summary>
        /// Chains to the URI constructor first, so InitializeComponent, the manager and the options
        /// are all set before the series is stored.
        /// </summary>
        public frmStructureView(ToolsManager manager, StructuredSeries structuredSeries, DataChartOption options) : this(manager, new StringCollection(), options)
        {
            _StructuredSeries = structuredSeries;
        }

        /// <summary>
        /// A null uris argument leaves _Uris null, so Shown skips AddModels.
        /// </summary>
        public frmStructureView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            _Uris = uris != null ? new StringCollection(uris) : null;
            // Deletion is always allowed. For example, passing options X stores X |
            // CanDeleteModels, and passing no flags stores CanDeleteModels alone.
            _Options = options | DataChartOption.CanDeleteModels;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose. The base Dispose runs in
        /// finally, so it happens even if the container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the designer layout and wires the form's Load, Shown, FormClosing and FormClosed
        /// events and the command bar's Execute, Update and Resize events. BeginInit and EndInit
        /// bracket the ActiveX command bar while its saved OcxState is loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStructureView));
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            StructureDataChart1 = new ObteTo.Gdm.Extensibility.StructureDataChart();
            ((System.ComponentModel.ISupportInitialize)(CmdBar1)).BeginInit();
            SuspendLayout();
            // 
            // CmdBar1
            // 
            CmdBar1.Enabled = true;
            CmdBar1.Location = new System.Drawing.Point(12, 12);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            CmdBar1.Size = new System.Drawing.Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(CmdBar1_Execute);
            CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(CmdBar1_UpdateEvent);
            CmdBar1.ResizeEvent += new EventHandler(CmdBar1_ResizeEvent);
            // 
            // StructureDataChart1
            // 
            StructureDataChart1.AllowDragPoint = false;
            StructureDataChart1.Location = new System.Drawing.Point(12, 42);
            StructureDataChart1.Name = "StructureDataChart1";
            StructureDataChart1.Options = ObteTo.Gdm.Extensibility.DataChartOption.CanDeleteModels;
            StructureDataChart1.Size = new System.Drawing.Size(710, 436);
            StructureDataChart1.TabIndex = 1;
            // 
            // frmStructureView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(734, 512);
            Controls.Add(StructureDataChart1);
            Controls.Add(CmdBar1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStructureView";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Structure Viewer";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmSeriesView_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmStructureView_FormClosed);
            Load += new System.EventHandler(frmStructureView_Load);
            Shown += new System.EventHandler(frmStructureView_Shown);
            ((System.ComponentModel.ISupportInitialize)(CmdBar1)).EndInit();
            ResumeLayout(false);

        }
    }
}
