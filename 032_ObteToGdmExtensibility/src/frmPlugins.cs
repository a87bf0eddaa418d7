/*
 * Runs the plugin manager dialog over an IPluginInfos collection. On load it builds one report row
 * per accessible plugin, with cells for icon, startup check, name with a reason suffix, version
 * and running status, and keeps the PluginInfo itself in the row's Tag. Run, Restart, Run All,
 * Stop All and double click load or unload plugins directly, rewrite the affected cells, then
 * repopulate the report and refresh the buttons through the selection handler. The startup column
 * acts as a checkbox stored in each cell's icon number, with a header showing all, none or mixed;
 * OK copies the checks into LoadOnStartup and LoadOnRun and calls Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmPlugins
    {
        /// <summary>
        /// The listed collection; also asked for IsConnected and told to Update when OK is pressed.
        /// </summary>
        private readonly IPluginInfos _Plugins;

        public frmPlugins(IPluginInfos plugins)
        {
            InitializeComponent();
            _Plugins = plugins;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (XtremeReportControl.ReportRecord row in rptPlugins.Records)
            {
                var plugin = (PluginInfo)row.Tag;
                // A startup cell icon of 1702 means checked. Checking startup, or a plugin already
                // set to start up, clears LoadOnRun; a plugin started from this dialog that stays
                // unchecked and was not on startup keeps LoadOnRun true.
                var startup = row[1].Icon == 1702;
                if (startup || plugin.LoadOnStartup) plugin.LoadOnRun = false;
                plugin.LoadOnStartup = startup;
            }
            // Update runs once after every row has been written back; the dialog then closes
            // without setting a DialogResult.
            _Plugins.Update();
            Close();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Acts only with exactly one selected row, and toggles: a running plugin is stopped, a
            // stopped one started.
            if (rptPlugins.SelectedRows.Count != 1) return;
            using (new WaitCursor())
            {
                var record = rptPlugins.SelectedRows[0].Record;
                var plugin = (PluginInfo)record.Tag;
                
                if (plugin.IsRunning)
                {
                    // Reason 1 is passed on; the cells and LoadOnRun change only when Unload
                    // succeeds, otherwise the row stays as it was.
                    if (plugin.Unload(1))
                    {
                        record[4].Value = "Stopped";
                        record[4].Icon = 1501;
                        plugin.LoadOnRun = false;
                    }
                }
                else if (plugin.HasLicense && plugin.HasPermission)
                {
                    // On success the name cell loses any earlier suffix; a failed load with
                    // ErrorOnConnect set only gets the server suffix and stays Stopped.
                    if (plugin.Load())
                    {
                        record[2].Value = plugin.Name;
                        record[4].Value = "Running";
                        record[4].Icon = 1512;
                        plugin.LoadOnRun = true;
                    }
                    else if(plugin.ErrorOnConnect)
                    {
                        record[2].Value = plugin.Name + " (Server Required)";
                    }
                }

                // Populate redraws the changed cells, and the selection handler relabels Run as
                // Stop or Run and enables Restart to match the new state.
                rptPlugins.Populate();
                rptPlugins_SelectionChanged(rptPlugins, EventArgs.Empty);
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            // Restart is enabled only for a running plugin, so the first click stops it and, after
            // pending messages run, the second click finds it stopped and loads it again.
            btnRun.PerformClick();
            Application.DoEvents();
            btnRun.PerformClick();
        }

        private void btnRunAll_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                bool result = false;
                foreach (XtremeReportControl.ReportRecord record in rptPlugins.Records)
                {
                    var plugin = (PluginInfo)record.Tag;
                    // Same test as PluginInfos.Load; IsConnected is not checked here because the
                    // button is disabled while disconnected.
                    if (plugin.IsRunning || !plugin.HasLicense || !plugin.HasPermission) continue;
                    if (plugin.Load())
                    {
                        record[2].Value = plugin.Name;
                        record[4].Value = "Running";
                        record[4].Icon = 1512;
                        plugin.LoadOnRun = true;
                        result = true;
                    }
                    else if (plugin.ErrorOnConnect)
                    {
                        record[2].Value = plugin.Name + " (Server Required)";
                    }
                }
                // result is set only by a successful load, so when nothing loads the report is not
                // repopulated, even if a server suffix was written.
                if (!result) return;

                rptPlugins.Populate();
                rptPlugins_SelectionChanged(rptPlugins, EventArgs.Empty);
            }
        }

        private void btnStopAll_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                bool result = false;
                foreach (XtremeReportControl.ReportRecord record in rptPlugins.Records)
                {
                    var plugin = (PluginInfo)record.Tag;
                    if (!plugin.IsRunning) continue;
                    if (plugin.Unload(1))
                    {
                        record[4].Value = "Stopped";
                        record[4].Icon = 1501;
                        plugin.LoadOnRun = false;
                        result = true;
                    }
                }
                // The report is redrawn only if at least one plugin actually stopped.
                if (!result) return;

                rptPlugins.Populate();
                rptPlugins_SelectionChanged(rptPlugins, EventArgs.Empty);
            }
        }

        private void SetCheckState(XtremeReportControl.IReportRow row)
        {
            var record = row.Record;
            // Toggles the check: 1702 becomes 1703, and any other icon becomes 1702.
            record[1].Icon = record[1].Icon == 1702 ? 1703 : 1702;

            UpdateCheckHeader();
            rptPlugins.Populate();
            // OK starts disabled and becomes available once any startup check changes.
            btnOK.Enabled = true;
        }

        private void UpdateCheckHeader()
        {
            // The header icon follows the visible rows: 1702 when all are checked, 1703 when none
            // are, 1747 otherwise.
            switch (GetCheckState())
            {
                case Base.TriState.True: SetCheckHeaderIcon(1702); break; // all true
                case Base.TriState.False: SetCheckHeaderIcon(1703); break; // all false
                default: SetCheckHeaderIcon(1747); break;
            }
        }

        private void SetCheckHeaderIcon(int icon)
        {
            rptPlugins.Columns.Find(1).Icon = icon;
        }

        private Base.TriState GetCheckState()
        {
            // The flags record whether any visible row has each icon. Visible icons 1702 and 1702
            // give True, 1702 and 1703 give Default, and a list whose rows are all hidden gives
            // Default; an empty list returns False early.
            bool allFalse = false, allTrue = false, allIntermediate = false;
            if (rptPlugins.Records.Count == 0) return Base.TriState.False;

            foreach (XtremeReportControl.ReportRecord record in from p in rptPlugins.Records.Cast<XtremeReportControl.ReportRecord>() where p.Visible select p)
            {
                var icon = record[1].Icon;
                if (icon == 1702) allTrue = true;
                if (icon == 1703) allFalse = true;
                if (icon == 1747) allIntermediate = true;
            }

            if (allTrue && !allFalse && !allIntermediate) return Base.TriState.True;
            if (allFalse && !allTrue && !allIntermediate) return Base.TriState.False;

            return Base.TriState.Default;
        }

        private void rptPlugins_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // Double click only starts plugins; it does nothing while disconnected or for a
            // running, unlicensed or unpermitted plugin.
            if (!_Plugins.IsConnected) return;
            var record = e.row.Record;
            var plugin = (PluginInfo)record.Tag;
            if (plugin.IsRunning || !plugin.HasLicense || !plugin.HasPermission) return;

            if (plugin.Load())
            {
                record[2].Value = plugin.Name;
                record[4].Value = "Running";
                record[4].Icon = 1512;
                plugin.LoadOnRun = true;
            }
            else if (plugin.ErrorOnConnect)
            {
                record[2].Value = plugin.Name + " (Server Required)";
            }
            rptPlugins.Populate();
            rptPlugins_SelectionChanged(rptPlugins, EventArgs.Empty);
        }

        private void rptPlugins_SelectionChanged(object sender, EventArgs e)
        {
            // With no single selected row, Run and Restart keep their previous state; Run All and
            // Stop All need only one row to exist.
            if (_Plugins.IsConnected)
            {
                if (rptPlugins.SelectedRows.Count == 1)
                {
                    var plugin = (PluginInfo)rptPlugins.SelectedRows[0].Record.Tag;
                    btnRun.Text = plugin.IsRunning ? "&Stop" : "&Run";
                    btnRestart.Enabled = plugin.IsRunning;
                    // Run stays enabled for a running licensed plugin so it can act as Stop.
                    btnRun.Enabled = plugin.HasLicense && plugin.HasPermission;
                }
                btnRunAll.Enabled = rptPlugins.Records.Count > 0;
                btnStopAll.Enabled = btnRunAll.Enabled;
            }
            else
            {
                btnRun.Enabled = false;
                btnRestart.Enabled = false;
                btnRunAll.Enabled = false;
                btnStopAll.Enabled = false;
            }
        }

        private void rptPlugins_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Left) return;
            XtremeReportControl.ReportHitTestInfo hti = rptPlugins.HitTest(e.x, e.y);
            // Only left clicks in the startup column, item index 1, are handled here.
            if (hti.Column == null || hti.Column.ItemIndex != 1) return;

            if (hti.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                // A header that is not fully checked, including the mixed 1747 state, checks every
                // row, hidden ones included; a fully checked header unchecks them all.
                if (hti.Column.Icon != 1702)
                {
                    foreach (XtremeReportControl.ReportRecord record in rptPlugins.Records) record[1].Icon = 1702;
                    SetCheckHeaderIcon(1702);
                }
                else
                {
                    foreach (XtremeReportControl.ReportRecord record in rptPlugins.Records) record[1].Icon = 1703;
                    SetCheckHeaderIcon(1703);
                }
                rptPlugins.Populate();
                btnOK.Enabled = true;
            }
            else if (hti.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                // A click on a row in the body toggles that row's startup check.
                SetCheckState(hti.Row);
            }
        }

        private void rptPlugins_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // Space toggles the focused row's check when the key is released.
            if (rptPlugins.FocusedRow != null && e.GetKeyCode() == Keys.Space) SetCheckState(rptPlugins.FocusedRow);
        }

        private void rptPlugins_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptPlugins.SelectRow(e.GetKeyData());
        }

        private void frmPlugins_Load(object sender, EventArgs e)
        {
            // Theme, window icon and saved window state are applied before the report is built.
            SuspendLayout();
            Settings.SettingsManager.ApplyTheme(this);
            Icon = Resources.GlobalResources.LoadGlbResIcon(1507);
            Settings.SettingsManager.RestoreState(this);


            // The report's image list is assigned before columns and cells that refer to icon
            // numbers.
            rptPlugins.Icons = Resources.ResourceManager.ReportIcons;

            rptPlugins.PreviewMode = true;
            rptPlugins.MultipleSelection = false;
            rptPlugins.PaintManager.SetPreviewIndent(38, 0, 9, 5);
            rptPlugins.PaintManager.PreviewTextFont.Size = 8;

            // Column item indices 0 to 4 follow the order in which cells are added to each record
            // below, which is how record[1], record[2] and record[4] reach the startup, name and
            // status cells.
            rptPlugins.Columns.Add(0, "Icon", 1700, "", ReportColumnOption.Visible);
            rptPlugins.Columns.Add(1, "Startup", 1703, "", ReportColumnOption.Visible | ReportColumnOption.Sortable);
            rptPlugins.Columns.Add(2, "Name", 150, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
            rptPlugins.Columns.Add(3, "Version", 50, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Groupable | ReportColumnOption.AlignRight | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
            rptPlugins.Columns.Add(4, "Status", 65, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Groupable | ReportColumnOption.AlignRight | ReportColumnOption.Sortable | ReportColumnOption.Resizable);

            // The cast needs the collection to enumerate PluginInfo items, else it throws
            // InvalidCastException; plugins without access get no row.
            foreach (var plugin in ((IEnumerable<PluginInfo>)_Plugins).Where(plugin => plugin.HasAccess))
            {
                var item = rptPlugins.Records.Add();
                if (plugin.Icon != null)
                {
                    // A plugin icon is scaled to 16 by 16 and registered in the image list under
                    // the plugin's hash code, and the cell then uses that hash code as its icon
                    // number.
                    rptPlugins.Icons.AddBitmap(new Icon(plugin.Icon, 16, 16).ToBitmap().GetHbitmap().ToInt32(), plugin.GetHashCode(), XtremeReportControl.XTPImageState.xtpImageNormal, true);
                    item.AddItem("").Icon = plugin.GetHashCode();
                }
                else
                {
                    item.AddItem("").Icon = 1514;
                }
                item.AddItem("").Icon = plugin.LoadOnStartup ? 1702 : 1703;
                // The first matching reason wins: license before permission before server; the
                // plain name appears only when connected, licensed, permitted and without a
                // connect error.
                if (_Plugins.IsConnected && plugin.HasLicense && plugin.HasPermission && !plugin.ErrorOnConnect)
                {
                    item.AddItem(plugin.Name);
                }
                else if (!plugin.HasLicense)
                {
                    item.AddItem(plugin.Name + " (License Required)");
                }
                else if (!plugin.HasPermission)
                {
                    item.AddItem(plugin.Name + " (Permission Required)");
                }
                else if (plugin.ErrorOnConnect)
                {
                    item.AddItem(plugin.Name + " (Server Required)");
                }
                item.AddItem(plugin.Version);
                if (plugin.IsRunning)
                {
                    item.AddItem("Running").Icon = 1512;
                }
                else
                {
                    item.AddItem("Stopped").Icon = 1501;
                }
                item.PreviewText = plugin.Description;
                // Every handler casts this Tag back to the row's PluginInfo.
                item.Tag = plugin;
            }


            // Setting the header after the rows exist replaces the 1703 it was created with.
            UpdateCheckHeader();
            rptPlugins.Populate();
            ResumeLayout();

            // Sets the initial button states, then gives the report focus.
            rptPlugins_SelectionChanged(rptPlugins, EventArgs.Empty);
            rptPlugins.Select();
        }

        private void frmPlugins_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Window state is saved on every close, whether by OK, Cancel or the title bar.
            Settings.SettingsManager.SaveState(this);
        }

        private void frmPlugins_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reactivates the owner, if there is one, after the dialog has closed.
            Owner?.Activate();
        }

    }
}
