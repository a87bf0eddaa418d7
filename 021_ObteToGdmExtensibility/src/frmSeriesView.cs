/*
 * Displays data models in a SeriesDataChart that sits beneath a command bar in its own window. The
 * constructors only store the manager, the chart options and one source of models, which is either
 * URI strings or a NormeZas. Load registers the command actions, lays them out as a ribbon or a
 * classic toolbar, adds the status bar and initializes the chart. Shown then loads the models
 * after the window is first displayed. Command bar Execute and Update events go straight to the
 * chart, the command bar's resize sizes the chart, and closing saves the window state and stops
 * listening for setting changes.
 */
using AxXtremeCommandBars;
using XtremeCommandBars;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static ObteTo.Gdm.Extensibility.ResModule;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmSeriesView : Form
    {
        /// <summary>
        /// _MngRef supplies the IdeApp that initializes the chart in Load.
        /// </summary>
        private readonly ToolsManager _MngRef;
        private readonly DataChartOption _Options;
        /// <summary>
        /// _Uris and _NormeZas are alternative model sources: each constructor leaves the other one
        /// null, so Shown loads from at most one of them.
        /// </summary>
        private readonly StringCollection _Uris;
        private readonly NormeZas _NormeZas;

        /// <summary>
        /// Chaining with a null URI list leaves _Uris null; _NormeZas can still be set here because
        /// a readonly field may be assigned in any constructor body.
        /// </summary>
        public frmSeriesView(ToolsManager manager, NormeZas normeZas, DataChartOption options)
            : this(manager, (IEnumerable<string>)null, options)
        {
            _NormeZas = normeZas;
        }
        
        public frmSeriesView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            // A null list stays null rather than becoming empty, which lets Shown skip the URI
            // load.
            _Uris = uris != null ? new StringCollection(uris) : null;
            // Drag-point is always added to whatever the caller passes; Load hands this combined
            // value to the chart, replacing the DragPoint value the designer assigns.
            _Options = options | DataChartOption.DragPoint;
        }

        private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            // Both command handlers only wrap the command bar control in an IDE event argument;
            // the chart decides how each command id executes and updates.
            SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
        }

        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
        }

        private void frmSeriesView_Shown(object sender, EventArgs e)
        {
            // Layout is recalculated and pending window messages are processed before loading, so
            // the chart has its final size when the models arrive.
            SeriesDataChart1.RecalcLayout();
            Application.DoEvents();

            if (_Uris != null)
            {
                SeriesDataChart1.AddModels(_Uris);
            }

            if (_NormeZas != null)
            {
                SeriesDataChart1.AddModels(_NormeZas);
            }
        }

        private void frmSeriesView_Load(object sender, EventArgs e)
        {
            // Layout is suspended while the command bar and chart are populated and resumed at the
            // end, giving a single layout pass.
            SuspendLayout();
            Icon = GlobalResources.LoadGlbResIcon(2018);
            // Pairs with SaveState in FormClosing.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            // Each command id is registered here as an action before any control uses it. Both
            // layout branches below place controls by these same ids, so a new command needs an
            // action here and a control in each branch.
            CmdBar1.AddAction(1404, "Range", "Range picker", LoadResMenuString(1404));
            CmdBar1.AddAction(1417, "Copy as &Picture", "", LoadResMenuString(1417));
            CmdBar1.AddAction(766, "Copy &Table", "", LoadResMenuString(766));
            CmdBar1.AddAction(558, "&Export to Excel", "", LoadResMenuString(558));
            CmdBar1.AddAction(804, "&Refresh", "", LoadResMenuString(804));
            CmdBar1.AddAction(1444, "Correction Report", "", LoadResMenuString(1444));
            CmdBar1.AddAction(1410, "Chart", "Show/hide chart", LoadResMenuString(1410));
            CmdBar1.AddAction(1411, "Grid", "Show/hide grid", LoadResMenuString(1411));
            CmdBar1.AddAction(1479, "Chart Settings", "Displays chart settings", LoadResMenuString(1479));
            CmdBar1.AddAction(1215, "Actions", "Show/hide actions", LoadResMenuString(1215));
            CmdBar1.AddAction(1452, "Statuses", "Show/hide statuses", LoadResMenuString(1452));
            CmdBar1.AddAction(1413, "Legends", "Show/hide legends", LoadResMenuString(1413));
            CmdBar1.AddAction(1438, "Labels", "Show/hide labels", LoadResMenuString(1438));
            CmdBar1.AddAction(1418, "3D View", "Enable/disable 3D View", LoadResMenuString(1418));
            CmdBar1.AddAction(1412, "Free Rotate", "Enable/disable free rotate", LoadResMenuString(1412));
            CmdBar1.AddAction(1414, "Zoom In", "", LoadResMenuString(1414));
            CmdBar1.AddAction(1415, "Zoom Out", "", LoadResMenuString(1415));
            CmdBar1.AddAction(1439, "Zoom 100%", "", LoadResMenuString(1439));
            CmdBar1.AddAction(505, "Print Preview", "", LoadResMenuString(505));
            CmdBar1.AddAction(506, "Print", "", LoadResMenuString(506));
            CmdBar1.AddAction(1007, "Dock &Left", "", LoadResMenuString(1007));
            CmdBar1.AddAction(1009, "Dock &Right", "", LoadResMenuString(1009));
            CmdBar1.AddAction(1008, "Dock &Top", "", LoadResMenuString(1008));
            CmdBar1.AddAction(1010, "Dock &Bottom", "", LoadResMenuString(1010));

            // Both layouts show the same command ids in the same order; the ribbon only splits
            // them into tab groups.
            if (GlobalSettings.RibbonUI)
            {
                RibbonBar   rb = CmdBar1.AddRibbonBar("Ribbon");
                // The theme is applied again once the ribbon exists, so the ribbon just added gets
                // it as well.
                SettingsManager.ApplyTheme(CmdBar1);
                RibbonTab   tabh    = rb.AddTab(309, "&Home");
                RibbonGroup datagrp = tabh.AddGroup("Data", 1404, RibbonGroupOption.CenterControls);

                datagrp.AddEx(XTPControlType.xtpControlButton, 1404);
                datagrp.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup);
                datagrp.AddEx(XTPControlType.xtpControlButton, 558);
                datagrp.AddEx(XTPControlType.xtpControlButton, 1444);
                datagrp.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);

                RibbonGroup viewgrp = tabh.AddGroup("View", 1410, RibbonGroupOption.CenterControls);

                // The chart-type and grid-placement split buttons get their popup entries from
                // DataCharts, which builds them for this chart.
                DataCharts.AddChartTypes(viewgrp.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup),
                    (IDataChart)SeriesDataChart1);
                DataCharts.AddGridPlacements(viewgrp.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411),
                    (IDataChart)SeriesDataChart1);

                viewgrp.AddSpacer(3);

                viewgrp.AddEx(XTPControlType.xtpControlButton, 1479);

                RibbonGroup toolgrp = tabh.AddGroup("Chart Tools", 1215, RibbonGroupOption.EnableGrouping);

                toolgrp.AddEx(XTPControlType.xtpControlButton, 1215);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1452);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1438);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);

                toolgrp.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);

                toolgrp.AddEx(XTPControlType.xtpControlButton, 1412);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1415);
                toolgrp.AddEx(XTPControlType.xtpControlButton, 1439);

                RibbonGroup printgrp = tabh.AddGroup("Print", 505, RibbonGroupOption.CenterControls);

                printgrp.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
                printgrp.AddEx(XTPControlType.xtpControlButton, 506);
            }
            else
            {
                CommandBar cb = CmdBar1.Add("Chart", CommandBarOption.None);

                cb.AddEx(XTPControlType.xtpControlButton, 1404);
                cb.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup);
                cb.AddEx(XTPControlType.xtpControlButton, 558);
                cb.AddEx(XTPControlType.xtpControlButton, 1444);
                cb.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);

                DataCharts.AddChartTypes(cb.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup),
                    (IDataChart)SeriesDataChart1);
                DataCharts.AddGridPlacements(cb.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411),
                    (IDataChart)SeriesDataChart1);

                cb.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.BeginGroup);

                cb.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.BeginGroup);
                cb.AddEx(XTPControlType.xtpControlButton, 1452);
                cb.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
                cb.AddEx(XTPControlType.xtpControlButton, 1438);
                cb.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);

                cb.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);

                cb.AddEx(XTPControlType.xtpControlButton, 1412);
                cb.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
                cb.AddEx(XTPControlType.xtpControlButton, 1415);
                cb.AddEx(XTPControlType.xtpControlButton, 1439);

                cb.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
                cb.AddEx(XTPControlType.xtpControlButton, 506);
            }
            
            // F5 runs the Refresh command, 804, in either layout.
            CmdBar1.AddShortcut(Keys.F5, 804);

            // Pane 0 springs to fill the remaining width, while panes 1 and 2 keep the fixed
            // widths 150 and 90.
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Spring);
            CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.None);
            CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.None);
            CmdBar1.StatusBar.Visible = true;

            // The options and Initialize calls run after the command bar is built. The
            // subscription that follows is removed in FormClosing, so a closed form stops reacting
            // to setting changes.
            SeriesDataChart1.Options = _Options;
            SeriesDataChart1.Initialize(_MngRef.IdeApp);
            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();
        }

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            // Only the visual theme key is handled; any other key just suspends and resumes
            // layout.
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        private void frmSeriesView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is hidden first, then the handler is detached and the state is saved for
            // the next RestoreState in Load.
            Hide();
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }

        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            // The chart fills the command bar's client area: for Left 0, Top 40, Width 734 and
            // Height 490, the chart gets bounds 0, 40, 734, 450.
            Rectangle rct = CmdBar1.GetClientRect();

            SeriesDataChart1.SetBounds(rct.Left, rct.Top, rct.Width - rct.Left, rct.Height - rct.Top);
        }

        private void frmSeriesView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Focus returns to the owning window, if there is one, after this one closes.
            Owner?.Activate();
        }
    }
}
