/*
 * Shows the failed tenors of a validation result in a grid that the user can filter. On Shown,
 * LoadFilters gathers the distinct filter choices from the result's failed tenors. BuildData then
 * flattens every failed tenor into the private _Data table. FilterData copies the rows that pass
 * the current filter selection into a new table and binds it to the grid, and it runs again on
 * every filter selection change. Load sets up the command bar actions, the status bar, the grid
 * options and the panel layout, and it subscribes to settings changes, which FormClosing removes
 * before saving the window state.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeCommandBars;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using XtremeCommandBars;
#endregion

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmValidationRpt : Form
    {
        #region Variables
        /// <summary>
        /// Supplies the curve definitions used to look up display names, the dialogs used by the
        /// copy and save commands and by the filters view, and the Excel export.
        /// </summary>
        private readonly GcbManager _Manager;
        /// <summary>
        /// Its Results and their FailedTenors feed both the filter choices (LoadFilters) and the
        /// grid rows (BuildData).
        /// </summary>
        private readonly ValidationResult _Result;
#pragma warning disable IDE0044 // Add readonly modifier
        /// <summary>
        /// Holds one row per failed tenor, with every column a string. BuildData fills it and
        /// FilterData only reads it, so BuildData must run before any FilterData call.
        /// </summary>
        private DataTable _Data;
#pragma warning restore IDE0044 // Add readonly modifier
        #endregion

        /// <summary>
        /// Created in InitializeComponent. FilterData replaces its DataSource, and the copy and
        /// save commands act on it.
        /// </summary>
        internal DataGridView DataGrid;

        #region Members
        /// <summary>
        /// The grid table leaves out Category, Code, Name, Profile, Date, PriceType and Status, and
        /// shows a combined curve URI instead. A filter key that is missing from the selection
        /// dictionary puts no limit on that column.
        /// </summary>
        private void FilterData()
        {
            using (new WaitCursor())
            {
                // The keys tested below are the column names that LoadFilters passed to
                // ShowFilters. Each value is the set of selected entries for that column.
                Dictionary<string, HashSet<string>> filters = FiltersView1.GetSelFilters();
                DataTable data = new DataTable();
                data.Columns.Add(new DataColumn("Curve", typeof(string)));
                data.Columns.Add(new DataColumn("Tenor", typeof(string)));
                data.Columns.Add(new DataColumn("Relative", typeof(string)));
                data.Columns.Add(new DataColumn("Absolute", typeof(string)));
                data.Columns.Add(new DataColumn("Expiry", typeof(string)));
                data.Columns.Add(new DataColumn("Start", typeof(string)));
                data.Columns.Add(new DataColumn("End", typeof(string)));
                data.Columns.Add(new DataColumn("Value", typeof(string)));
                data.Columns.Add(new DataColumn("Change", typeof(string)));
                data.Columns.Add(new DataColumn("StatusInformation", typeof(string)));
                foreach (DataRow dr in _Data.Rows)
                {
                    // A row passes when each present column filter contains its value and at least
                    // one StatusInformation line passes both the Check and the Status filters on
                    // its fragments 0 and 1. For example, take lines giving (A, Fail) and (B,
                    // Warn) with only Status {Warn} selected: the second line matches, so the row
                    // is shown with its full StatusInformation. A null or empty StatusInformation
                    // yields no lines, so that row is never shown.
                    if ((filters.ContainsKey("Category") ? filters["Category"].Contains((string)dr["Category"]) : true) &&
                        (filters.ContainsKey("Name") ? filters["Name"].Contains((string)dr["Name"]) : true) &&
                        (filters.ContainsKey("Profile") ? filters["Profile"].Contains((string)dr["Profile"]) : true) &&
                        (filters.ContainsKey("Date") ? filters["Date"].Contains((string)dr["Date"]) : true) &&
                        (dr["StatusInformation"] as string ?? string.Empty).Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).Select(sv => new { sv, check = UriBase.GetFragment(sv, 0) }).Select(c => new { c, status = UriBase.GetFragment(c.sv, 1) }).Where(c => (filters.ContainsKey("Check") ? filters["Check"].Contains(c.c.check) : true) && (filters.ContainsKey("Status") ? filters["Status"].Contains(c.status) : true)).Select(c => c.c.check).Any())
                    {
                        DataRow row = data.NewRow();
                        // Category, Code, Profile and Date are folded into one curve URI string.
                        // Name is used only for filtering and is not copied.
                        row["Curve"] = new CurveUri((string)dr["Category"], (string)dr["Code"], (string)dr["Profile"], (string)dr["Date"]).GetUri();
                        row["Tenor"] = (string)dr["Tenor"];
                        row["Relative"] = (string)dr["Relative"];
                        row["Absolute"] = (string)dr["Absolute"];
                        row["Expiry"] = (string)dr["Expiry"];
                        row["Start"] = (string)dr["Start"];
                        row["End"] = (string)dr["End"];
                        row["Value"] = (string)dr["Value"];
                        row["Change"] = (string)dr["Change"];
                        row["StatusInformation"] = (string)dr["StatusInformation"];
                        data.Rows.Add(row);
                    }
                }
                // A fresh table is bound on each call, so the grid columns follow this table's
                // layout.
                DataGrid.DataSource = data;
            }
        }

        /// <summary>
        /// Results that have no failed tenors add no rows. Code, Name, PriceType and Status are
        /// kept here, but only some of them reach the grid.
        /// </summary>
        private void BuildData()
        {
            _Data = new DataTable();
            _Data.Columns.Add(new DataColumn("Category", typeof(string)));
            _Data.Columns.Add(new DataColumn("Code", typeof(string)));
            _Data.Columns.Add(new DataColumn("Name", typeof(string)));
            _Data.Columns.Add(new DataColumn("Profile", typeof(string)));
            _Data.Columns.Add(new DataColumn("Date", typeof(string)));
            _Data.Columns.Add(new DataColumn("Tenor", typeof(string)));
            _Data.Columns.Add(new DataColumn("Relative", typeof(string)));
            _Data.Columns.Add(new DataColumn("Absolute", typeof(string)));
            _Data.Columns.Add(new DataColumn("Expiry", typeof(string)));
            _Data.Columns.Add(new DataColumn("Start", typeof(string)));
            _Data.Columns.Add(new DataColumn("End", typeof(string)));
            _Data.Columns.Add(new DataColumn("Value", typeof(string)));
            _Data.Columns.Add(new DataColumn("Change", typeof(string)));
            _Data.Columns.Add(new DataColumn("PriceType", typeof(string)));
            _Data.Columns.Add(new DataColumn("Status", typeof(string)));
            _Data.Columns.Add(new DataColumn("StatusInformation", typeof(string)));
            foreach (ValidationTestResult result in _Result.Results)
            {
                // The profile and date from the result replace those in the parsed URI, so Curve
                // and CurveDate describe this result.
                CurveUri curveUri = new CurveUri(result.Uri)
                {
                    Curve = result.Profile,
                    CurveDate = result.OnDate
                };
                // The lookup runs once per result. When no definition is found or its name is
                // blank, the curve code is used as the name.
                string name = _Manager.CurveDefinitions.Find(result.Uri, FindByMethod.Uri, int.MinValue, true)?.Name ?? string.Empty;
                if (string.IsNullOrWhiteSpace(name))
                {
                    name = curveUri.Code;
                }
                foreach (CurveTenor tenor in result.FailedTenors)
                {
                    DataRow dr = _Data.NewRow();
                    dr["Category"] = curveUri.Category;
                    dr["Code"] = curveUri.Code;
                    dr["Name"] = name;
                    dr["Profile"] = curveUri.Curve;
                    dr["Date"] = curveUri.CurveDate;
                    dr["Tenor"] = tenor.Tenor;
                    dr["Relative"] = tenor.Relative;
                    dr["Absolute"] = tenor.Absolute;
                    dr["Expiry"] = tenor.Expiry;
                    dr["Start"] = tenor.StartAsString;
                    dr["End"] = tenor.EndAsString;
                    dr["Value"] = tenor.Value;
                    dr["Change"] = tenor.Change;
                    dr["PriceType"] = tenor.PriceType;
                    dr["Status"] = tenor.Status;
                    dr["StatusInformation"] = tenor.StatusInformation;
                    _Data.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Builds one row per distinct combination of curve, check and status over every status
        /// line of every failed tenor. FiltersView1 turns each column of that table into a filter
        /// group.
        /// </summary>
        private void LoadFilters()
        {
            DataTable data = new DataTable();
            data.Columns.Add(new DataColumn("Category", typeof(string)));
            data.Columns.Add(new DataColumn("Name", typeof(string)));
            data.Columns.Add(new DataColumn("Profile", typeof(string)));
            data.Columns.Add(new DataColumn("Date", typeof(string)));
            data.Columns.Add(new DataColumn("Check", typeof(string)));
            data.Columns.Add(new DataColumn("Status", typeof(string)));
            HashSet<string> hashes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (ValidationTestResult result in _Result.Results)
            {
                CurveUri curveUri = new CurveUri(result.Uri)
                {
                    Curve = result.Profile,
                    CurveDate = result.OnDate
                };
                foreach (CurveTenor tenor in result.FailedTenors)
                {
                    // Same name rule as in BuildData, but here the lookup repeats for each tenor
                    // of the result.
                    string name = _Manager.CurveDefinitions.Find(result.Uri, FindByMethod.Uri, int.MinValue, true)?.Name ?? string.Empty;
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        name = curveUri.Code;
                    }
                    // Lines are split on CRLF, CR or LF, and blank lines are dropped. A tenor with
                    // empty status information adds no filter row.
                    foreach (string iInfo in string.IsNullOrEmpty(tenor.StatusInformation) ? Array.Empty<string>() : tenor.StatusInformation.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string check = UriBase.GetFragment(iInfo, 0);
                        string status = UriBase.GetFragment(iInfo, 1);
                        // Lines without both a check fragment and a status fragment are skipped.
                        // Duplicates are found by hashing the lowercased curve URI, check and
                        // status joined together, in a set that also ignores case. So two tenors
                        // of the same curve that report the same check and status add only one
                        // row.
                        if (!string.IsNullOrEmpty(check) && !string.IsNullOrEmpty(status) && hashes.Add(CoreGlobals.ComputeHashToStr((curveUri.GetUri() + check + status).ToLower())))
                        {
                            DataRow dr = data.NewRow();
                            dr["Category"] = curveUri.Category;
                            dr["Name"] = name;
                            dr["Profile"] = curveUri.Curve;
                            dr["Date"] = curveUri.CurveDate;
                            dr["Check"] = check;
                            dr["Status"] = status;
                            data.Rows.Add(dr);
                        }
                    }
                }
            }
            // RecalcLayout runs after ShowFilters so the view is laid out with the new filter
            // groups.
            FiltersView1.ShowFilters(data); FiltersView1.RecalcLayout();
        }
        #endregion
        #region Events
        /// <summary>
        /// The ids are those registered with AddAction in Load, and other ids do nothing. Export
        /// (558) passes the whole _Result, so it ignores the grid filters. Copy (766) and Save
        /// (539) work on the grid as it is currently filtered.
        /// </summary>
        private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 558:
                    _Manager.ExportToExcel(_Result);
                    break;
                case 766:
                    _Manager.Dialogs.ShowCopyToClipboard(DataGrid, null);
                    break;
                case 539:
                    _Manager.Dialogs.ShowExportToFile(DataGrid);
                    break;
            }
        }

        /// <summary>
        /// Each selection change rebuilds the grid table from _Data.
        /// </summary>
        private void FiltersView1_SelectionChanged(object sender, EventArgs e)
        {
            FilterData();
        }

        /// <summary>
        /// DoEvents processes pending window messages so the newly shown form can paint before the
        /// loading below. FilterData reads _Data, so BuildData has to come before it.
        /// </summary>
        private void frmValidationRpt_Shown(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            LoadFilters();
            BuildData();
            FilterData();
        }
        #endregion

        private void frmValidationRpt_Load(object sender, EventArgs e)
        {
            // Layout is suspended during the bulk setup and resumed at the end of Load.
            SuspendLayout();
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);
            Icon = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResIcon(512);
            CmdBar1.Icons = ObteTo.Gdm.Resources.ResourceManager.MenuIcons;
            CmdBar1.EnableActions();
            // These ids are what CmdBar1_Execute switches on, and they also pick the resource menu
            // strings.
            CmdBar1.AddAction(558, "Export", string.Empty, ResModule.LoadResMenuString(558), true, false, true);
            CmdBar1.AddAction(766, "Copy Table", string.Empty, ResModule.LoadResMenuString(766), true, false, true);
            CmdBar1.AddAction(539, "Save Table", string.Empty, ResModule.LoadResMenuString(539), true, false, true);
            // The ribbon layout and the classic toolbar layout each place the same three action
            // ids.
            if (GlobalSettings.RibbonUI)
            {
                RibbonBar rBar;
                rBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.AllowMinimize | RibbonBarOption.Minimized | RibbonBarOption.ShowGroupsBelow | RibbonBarOption.ShowExpandButton);
                SettingsManager.ApplyTheme(CmdBar1);
                RibbonGroup group = rBar.AddTab(309, "&Home", RibbonTabOption.None).AddGroup("Report", 558, RibbonGroupOption.Compactable);
                group.AddEx(XTPControlType.xtpControlButton, 558);
                group.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 539);
            }
            else
            {
                CommandBar bar = CmdBar1.Add("Standard", CommandBarOption.AllowMinimize);
                bar.AddEx(XTPControlType.xtpControlButton, 558, CommandBarControlOption.Compress | CommandBarControlOption.Hidden);
                bar.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.Compress | CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup);
                bar.AddEx(XTPControlType.xtpControlButton, 539, CommandBarControlOption.Compress | CommandBarControlOption.Hidden);
            }
            // Adds three status bar panes: a system pane, an auto-sized pane with width 300, and
            // an indicator pane with width 100.
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Visible | StatusPaneOption.IsSystemPane);
            CmdBar1.StatusBar.AddPane(1, 300, StatusPaneOption.AutoSize | StatusPaneOption.Visible);
            CmdBar1.StatusBar.AddPane(2, 100, StatusPaneOption.Visible | StatusPaneOption.IsIndicator);
            CmdBar1.StatusBar.Visible = true;
            DataGrid.SetOptimizedDoubleBuffer(true);
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left;
            DataGrid.AllowDrop = false;
            DataGrid.AllowUserToAddRows = false;
            DataGrid.AllowUserToDeleteRows = false;
            DataGrid.AllowUserToOrderColumns = true;
            DataGrid.AllowUserToResizeColumns = true;
            DataGrid.AllowUserToResizeRows = false;
            DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            DataGrid.BorderStyle = BorderStyle.Fixed3D;
            DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGrid.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
            DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            DataGrid.EditingPanel.BorderStyle = BorderStyle.FixedSingle;
            DataGrid.ReadOnly = true;
            DataGrid.ShowCellToolTips = true;
            DataGrid.ShowCellErrors = true;
            DataGrid.ShowRowErrors = true;
            DataGrid.StandardTab = true;
            // layout
            FiltersView1.Location = new Point(0, 0);
            // The filters view sits at the top of pnlBase with a fixed height of 87 and stretches
            // sideways. The grid starts 2 pixels above its bottom edge. For a panel 306 high, the
            // grid sits at y 85 and is 306 - (87 + 2) = 217 high.
            FiltersView1.Size = new Size(pnlBase.Width, 87);
            FiltersView1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DataGrid.Location = new Point(0, FiltersView1.Height - 2);
            DataGrid.Size = new Size(pnlBase.Width, pnlBase.Height - (FiltersView1.Height + 2));
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left;
            // More init
            FiltersView1.Initialize(_Manager.Dialogs);
            // The event is static, so this handler stays attached until FormClosing removes it.
            SettingsManager.OnChange += SettingsManager_OnChange;
            ResumeLayout();
        }

        /// <summary>
        /// Only the visual theme key is acted on, and it reapplies the theme to the whole form.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Fits pnlBase to the client rectangle reported by the command bar, so the panel is
        /// resized whenever the bars change size.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            Rectangle r = CmdBar1.GetClientRect();
            pnlBase.SetBounds(r.X, r.Y, r.Width - r.X, r.Height - r.Y);
        }

        /// <summary>
        /// The form is hidden before the handler is removed and its state is saved.
        /// </summary>
        private void frmValidationRpt_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }

        private void frmValidationRpt_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if there is one.
            Owner?.Activate();
        }

        /// <summary>
        /// Only stores its arguments. No data is loaded until Shown.
        /// </summary>
        public frmValidationRpt(GcbManager manager, ValidationResult result)
        {
            InitializeComponent();
            _Manager = manager;
            _Result = result;
        }
    }
}
