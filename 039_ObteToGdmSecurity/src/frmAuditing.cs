/*
 * Edits the audit policies held by a SecurityManager and starts an audit history report from them.
 * Selecting a tree node sets _CmdFlags and either lists the child categories (root) or loads that
 * category's policies into rptClient. Selecting exactly one policy row stores it in
 * _SelAuditPolicy, and ListEvents fills rptItems with the matching audit events, using column 1's
 * icon as a check mark. Check clicks set the Save flag; SavePolicy reads the icons back and writes
 * through UpdateAuditPolicy. Leaving a node or closing the form with that flag set prompts through
 * SaveContext. The criteria in pnlReport become PropertyItem filter strings that are handed to the
 * manager's transforms.
 */
#region Using_Directives

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxXtremeReportControl;
using XtremeReportControl;

#endregion

namespace ObteTo.Gdm.Security
{
    internal partial class frmAuditing : Form
    {
        #region Constructor/Destructor

        /// <summary>
        /// Only stores the manager; trees, grids and bars are all built later in frmAuditing_Load.
        /// </summary>
        public frmAuditing(SecurityManager manager)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Every load, save, delete and report call goes through this reference, and it is
            // assigned only here.
            _MngRef = manager;
        }

        /// <summary>
        /// Releases the designer container; the finally block makes base.Dispose run even if
        /// disposing a component throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when there is nothing to save (Save flag clear or no tree node selected),
        /// so callers can go on. Without a prompt it saves directly. With a prompt, Yes returns the
        /// result of SavePolicy, No returns true without saving, and Cancel returns false.
        /// tvAuditing_BeforeSelect and frmAuditing_FormClosing use false to stay where they are.
        /// </summary>
        private bool SaveContext(bool prompt = false)
        {
            if (!_CmdFlags.HasFlag(MenuCmdFlag.Save) || tvAuditing.SelectedNode == null) return true;
            if (!prompt) return SavePolicy();
            // The question text is resource string 150, formatted with the caption of the selected
            // node.
            TaskDialogButton button = TaskDialog.Show(ResModule.LoadResString(150, tvAuditing.SelectedNode.Text), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel, null);
            // No leaves the Save flag set, but tvAuditing_AfterSelect replaces _CmdFlags for the
            // next node, so the pending changes are dropped.
            return button == TaskDialogButton.No ? true : button == TaskDialogButton.Cancel ? false : SavePolicy();
        }

        /// <summary>
        /// Works in two modes, chosen by _SelAuditPolicy. When it is null (zero or several policy
        /// rows selected), only the enabled state of each selected rptClient row is written.
        /// Otherwise the event list of the single selected policy is rebuilt from the rptItems
        /// check icons and then written. Any failed update returns false and leaves the Save flag
        /// set.
        /// </summary>
        private bool SavePolicy()
        {
            if (_SelAuditPolicy == null)
            {
                // Rows are written one at a time, so a failure stops the loop with the earlier
                // rows already stored. With no rows selected nothing is written and the flag is
                // still cleared.
                foreach (ReportRow rw in rptClient.SelectedRows)
                {
                    AuditPolicy policy = (AuditPolicy)rw.Record.Tag;
                    // Only icon 1702 is read as enabled; every other icon counts as disabled.
                    policy.Enabled = rw.Record[1].Icon == 1702;
                    if (!_MngRef.UpdateAuditPolicy(ref policy)) return false;
                    // The policy passed by ref may come back changed, so it is stored back into
                    // the row for later saves and deletes.
                    rw.Record.Tag = policy;
                }
                _CmdFlags &= ~MenuCmdFlag.Save;
                return true;
            }
            // The policy's own event collection is edited in place and then sent with the policy
            // in the single update below.
            AuditEvents events = _SelAuditPolicy.Events;
            foreach (ReportRecord rc in rptItems.Records)
            {
                AuditEvent @event = (AuditEvent)rc.Tag;
                // A checked event is added only if no event of the same name is present yet. An
                // unchecked one is looked up by name but removed by Id.
                if (rc[1].Icon == 1702)
                {
                    if (!events.Contains(@event.Name)) events.Add(@event);
                }
                else if (events.Contains(@event.Name)) events.Remove(@event.Id);
            }
            // The selected row is read at index 0. This relies on _SelAuditPolicy being non-null
            // only while exactly one row is selected (rptClient_SelectionChanged).
            _SelAuditPolicy.Enabled = rptClient.SelectedRows[0].Record[1].Icon == 1702;
            if (!_MngRef.UpdateAuditPolicy(ref _SelAuditPolicy)) return false;
            _CmdFlags &= ~MenuCmdFlag.Save;
            return true;
        }

        /// <summary>
        /// Asks for confirmation first: with one selected row the message names that policy's Uri
        /// (resource 136), otherwise it gives the row count (resource 137). On success the rows are
        /// removed from the grid and the selection handler is re-run so the events pane empties. On
        /// failure ResetAll reloads everything from the manager.
        /// </summary>
        private void DeletePolicy()
        {
            if (rptClient.SelectedRows.Count == 1)
            {
                if (TaskDialog.Show(ResModule.LoadResString(136, ((AuditPolicy)rptClient.SelectedRows[0].Record.Tag).Uri), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null) == TaskDialogButton.No) return;
            }
            else if (TaskDialog.Show(ResModule.LoadResString(137, rptClient.SelectedRows.Count), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null) == TaskDialogButton.No)
            {
                return;
            }
            // The ids of all selected rows go to the manager in one call, so either the whole
            // batch succeeds or the grid is reloaded.
            if (_MngRef.DeleteAuditPolicies(rptClient.SelectedRows.Cast<ReportRow>().Select(rw => ((AuditPolicy)rw.Record.Tag).Id)))
            {
                rptClient.ExecSelCmd(ListSelectMethod.Remove);
                rptClient_SelectionChanged(this, EventArgs.Empty);
            }
            else ResetAll();
        }

        /// <summary>
        /// Reached from the button in rptClient's header row. The trimmed text must pass
        /// IsUriValid, which may rewrite it through ref, and must not match an existing row. If it
        /// already exists, IsUriNew selects that row instead. The new policy starts enabled with Id
        /// 0, and CreateAuditPolicy fills it in by ref before a row is added.
        /// </summary>
        private void AddPolicy()
        {
            string uri = Strings.Trim(txtPolicy.Text);

            // Returns silently both for an invalid Uri and for a duplicate; in the duplicate case
            // the existing row is already selected.
            if (!ResModule.IsUriValid(ref uri) || !IsUriNew(uri, true)) return;
            AuditPolicy policy = new AuditPolicy { Id = 0, Enabled = true, Uri = uri };
            if (!_MngRef.CreateAuditPolicy(ref policy)) return;
            ReportRecord rc = rptClient.Records.Add();
            rc.AddItem(string.Empty).Icon = 1612;
            // 1702 matches the icon pair ListPolicies uses for the categories that show the header
            // row, since PrepareColumns hides it for Security and type lists.
            rc.AddItem(string.Empty).Icon = 1702;
            rc.AddItem(Strings.Trim(policy.Uri));
            rc.Tag = policy;
            rptClient.Populate();
            rptClient.SelectRow(rc);
            txtPolicy.Clear();
            // Adds the new Uri to the text box's suggestions so it can be typed again for another
            // category entry.
            txtPolicy.AutoCompleteCustomSource.Add(uri);
            txtPolicy.Select();
            _CmdFlags |= MenuCmdFlag.Save;
            // Re-runs the selection handler so the new row's events are listed in rptItems.
            rptClient_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Compares with ordinal, case-insensitive rules against the Uri of every row's policy, so
        /// "A/b" and "a/B" count as the same. An empty grid returns true.
        /// </summary>
        private bool IsUriNew(string uri, bool autoSelect = false)
        {
            ReportRecord rc = rptClient.Records.Cast<ReportRecord>().FirstOrDefault(p => string.Compare(((AuditPolicy)p.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
            if (rc == null) return true;
            if (autoSelect) rptClient.SelectRow(rc);
            return false;
        }

        /// <summary>
        /// Builds the search criteria for the history report. The typed Uri wins; otherwise every
        /// non-empty entry of cmbUri (the current category's policy Uris, filled by ListPolicies)
        /// is joined with ';' and split back into an OR list. User and action come from the combo
        /// text, and empty values are skipped.
        /// </summary>
        private void ShowReport()
        {
            AuditSearchCriteria criteria = new AuditSearchCriteria(new PropertyItems());
            if (!string.IsNullOrEmpty(Strings.Trim(cmbUri.Text))) SetCriteriaItem(criteria.CustomCriteria, "Uri", Strings.Trim(cmbUri.Text));
            else if (cmbUri.Items.Count > 0)
            {
                StringBuilder sb = new StringBuilder(512);
                // Skips the empty first entry added by ResetReportOptions. For entries a and b
                // this builds "a;b;", which SetCriteriaItem turns into "AND LIKE a\n OR LIKE b".
                foreach (ItemData item in cmbUri.Items.Cast<ItemData>().Where(vi => !string.IsNullOrEmpty(vi.ToString()))) sb.Append(item + ";");
                SetCriteriaItem(criteria.CustomCriteria, "Uri", sb.ToString());
            }
            SetCriteriaItem(criteria.CustomCriteria, "User", Strings.Trim(cmbUser.Text));
            SetCriteriaItem(criteria.CustomCriteria, "ActionCode", Strings.Trim(cmbAction.Text));

            if (cmbRange.SelectedItem != null)
            {
                // Reads back the int stored with each range item in frmAuditing_Load.
                RangeMethod method = (RangeMethod)cmbRange.GetSelData<int>(0);
                if (method != RangeMethod.OpenEnded)
                {
                    DateTime st = dtpFrom.Value;
                    DateTime ed = dtpTo.Value;
                    PropertyItem item = new PropertyItem("ModifiedFrom", BaseType.DateTime);
                    // For Custom, the from value is cut to midnight and the to value is moved to
                    // 23:59:59 of its day, so both picked days are included in full. Preset ranges
                    // use the picker values set by cmbRange_SelectedIndexChanged unchanged.
                    if (method == RangeMethod.Custom)
                    {
                        st = DateTime.SpecifyKind(new DateTime(st.Year, st.Month, st.Day), DateTimeKind.Local);
                        ed = DateTime.SpecifyKind(new DateTime(ed.Year, ed.Month, ed.Day, 23, 59, 59), DateTimeKind.Local);
                    }
                    // The earlier value always becomes the lower bound. For example, picking a
                    // from day later than the to day gives "AND >= <to day> 23:59:59\nAND <= <from
                    // day> 00:00:00". Both bounds are formatted as dd/MM/yyyy HH:mm:ss in
                    // CoreGlobals.DefaultCulture.
                    item.Value = ed > st ? "AND >= " + st.ToString("dd/MM/yyyy HH:mm:ss", CoreGlobals.DefaultCulture) + "\nAND <= " + ed.ToString("dd/MM/yyyy HH:mm:ss", CoreGlobals.DefaultCulture) : "AND >= " + ed.ToString("dd/MM/yyyy HH:mm:ss", CoreGlobals.DefaultCulture) + "\nAND <= " + st.ToString("dd/MM/yyyy HH:mm:ss", CoreGlobals.DefaultCulture);
                    criteria.CustomCriteria.Add(item);
                }
            }
            // Nothing is filtered here; the manager's transforms run the report from the criteria.
            _MngRef.Transforms.ShowReport(new ReportTask(criteria));
        }

        /// <summary>
        /// Splits the value on ';' or ',', trims each part and drops empty ones; if nothing is
        /// left, no item is added. A name equal to "Uri" (any case) uses LIKE, and every other name
        /// uses '='. For several values the first is "AND op v\n", middle ones are " OR op v\n" and
        /// the last is " OR op v". For example, User "x, y" gives "AND = x\n OR = y".
        /// </summary>
        private static void SetCriteriaItem(PropertyItems items, string name, string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            string[] values = value.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Strings.Trim).Where(vl => !string.IsNullOrEmpty(vl)).ToArray();
            if (values.Length == 0) return;
            PropertyItem item = new PropertyItem(name, BaseType.String);

            if (string.Compare(item.Name, "Uri", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (values.Length == 1)
                {
                    item.Value = "AND LIKE " + values[0];
                }
                else
                {
                    StringBuilder sb = new StringBuilder(512);
                    for (int ix = 0; ix < values.Length; ix++)
                    {
                        if (ix == 0) sb.Append("AND LIKE " + values[0] + "\n");
                        else if (ix == values.Length - 1) sb.Append(" OR LIKE " + values[ix]);
                        else sb.Append(" OR LIKE " + values[ix] + "\n");
                    }
                    item.Value = sb.ToString();
                }
            }
            else
            {
                if (values.Length == 1)
                {
                    item.Value = "AND = " + values[0];
                }
                else
                {
                    StringBuilder sb = new StringBuilder(512);
                    for (int ix = 0; ix < values.Length; ix++)
                    {
                        if (ix == 0) sb.Append("AND = " + values[0] + "\n");
                        else if (ix == values.Length - 1) sb.Append(" OR = " + values[ix]);
                        else sb.Append(" OR = " + values[ix] + "\n");
                    }
                    item.Value = sb.ToString();
                }
            }
            items.Add(item);
        }

        /// <summary>
        /// Enables the pickers only for Custom. Open-ended resets both to today, since ShowReport
        /// adds no date item for it. Any other preset fills both pickers from the "from/to" string
        /// returned by RangeUri.GetRange, split on '/', and leaves them unchanged if that string is
        /// blank.
        /// </summary>
        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRange.SelectedItem == null) return;
            RangeMethod method = (RangeMethod)cmbRange.GetSelData<int>(0);
            if (method == RangeMethod.Custom)
            {
                dtpFrom.Enabled = true;
                dtpTo.Enabled = true;
                return;
            }
            dtpFrom.Enabled = false;
            dtpTo.Enabled = false;
            if (method == RangeMethod.OpenEnded)
            {
                dtpFrom.Value = DateTime.Today;
                dtpTo.Value = DateTime.Today;
                return;
            }
            string uri = RangeUri.GetRange(method);
            if (!string.IsNullOrEmpty(Strings.Trim(uri)))
            {
                string[] values = Strings.Split(uri, "/");
                dtpFrom.Value = CoreGlobals.ParseDateTime(values[0]);
                dtpTo.Value = CoreGlobals.ParseDateTime(values[1]);
            }
        }

        /// <summary>
        /// Shared by both pickers: a positive wheel delta sends Up and any other sends Down to the
        /// focused control, stepping the date part under the caret.
        /// </summary>
        private void dtpFro_MouseWheel(object sender, MouseEventArgs e)
        {
            SendKeys.Send(e.Delta > 0 ? "{UP}" : "{DOWN}");
        }

        /// <summary>
        /// With all set, cmbUri is rebuilt to hold only one empty entry, which ListPolicies then
        /// follows with the policy Uris. Without it, the entries are kept and the first is selected
        /// (used by Clear Criteria). Index 0 of cmbRange is "Any Time" because of the order used in
        /// frmAuditing_Load.
        /// </summary>
        private void ResetReportOptions(bool all = true)
        {
            if (all)
            {
                cmbUri.Items.Clear();
                cmbUri.Items.Add(new ItemData(string.Empty, 0));
            }
            else if (cmbUri.Items.Count > 0) cmbUri.SelectedIndex = 0;
            cmbUri.Text = string.Empty;
            cmbUser.SelectedIndex = 0;
            cmbAction.SelectedIndex = 0;
            cmbRange.SelectedIndex = 0;
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
        }

        /// <summary>
        /// Rebuilds rptItems for _SelAuditPolicy; when it is null the list stays empty. The
        /// policy's category picks the events shown: for Security and type policies, events of the
        /// same event category when that is Models or Groups, otherwise events whose name ends with
        /// the Uri prefix. Models and Groups policies filter by event category, and the remaining
        /// categories by name suffix. Any category not in the switch lists nothing.
        /// </summary>
        private void ListEvents()
        {
            using (new WaitCursor())
            {
                // Reset on every rebuild so the add box shows its hint again.
                txtPolicy.SetCueBanner("Click here to add a new Policy");
                rptItems.Records.DeleteAll();
                if (_SelAuditPolicy != null)
                {
                    AuditEvents evts = _SelAuditPolicy.Events;
                    string prefix = UriBase.GetPrefix(_SelAuditPolicy.Uri);
                    switch (AuditPolicy.GetCategory(_SelAuditPolicy))
                    {
                        case PolicyCategory.Security:
                        case PolicyCategory.MetaTypes:
                        case PolicyCategory.ExtendedTypes:
                            AuditEventCategory eCategory = AuditEvent.GetCategory(_SelAuditPolicy);
                            switch (eCategory)
                            {
                                case AuditEventCategory.Models:
                                case AuditEventCategory.Groups:
                                    foreach (AuditEvent evt in _MngRef.AuditEvents.Where(@event => @event.Category == eCategory))
                                    {
                                        ReportRecord rc = rptItems.Records.Add();
                                        rc.AddItem(string.Empty).Icon = 1614;
                                        // Security and type lists use the 1704/1705 icon pair.
                                        // Clicks on column 1 are ignored for those nodes in
                                        // rptItems_MouseDownEvent, so these marks only show the
                                        // stored state.
                                        rc.AddItem(string.Empty).Icon = evts.Contains(evt.Id) ? 1704 : 1705;
                                        rc.AddItem(Strings.Trim(evt.Name));
                                        rc.AddItem(Strings.Trim(evt.EntityName));
                                        rc.Tag = evt;
                                    }
                                    break;
                                default:
                                    foreach (AuditEvent evt in _MngRef.AuditEvents.Where(@event => @event.Name.EndsWith(prefix, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        ReportRecord rc = rptItems.Records.Add();
                                        rc.AddItem(string.Empty).Icon = 1614;
                                        rc.AddItem(string.Empty).Icon = evts.Contains(evt.Id) ? 1704 : 1705;
                                        rc.AddItem(Strings.Trim(evt.Name));
                                        rc.AddItem(Strings.Trim(evt.EntityName));
                                        rc.Tag = evt;
                                    }
                                    break;
                            }
                            break;
                        case PolicyCategory.Models:
                        case PolicyCategory.Groups:
                            AuditEventCategory category = AuditEvent.GetCategory(_SelAuditPolicy);
                            foreach (AuditEvent evt in _MngRef.AuditEvents.Where(@event => @event.Category == category))
                            {
                                ReportRecord rc = rptItems.Records.Add();
                                rc.AddItem(string.Empty).Icon = 1614;
                                // The 1702/1703 pair is the one that mouse clicks toggle and that
                                // SavePolicy reads back.
                                rc.AddItem(string.Empty).Icon = evts.Contains(evt.Id) ? 1702 : 1703;
                                rc.AddItem(Strings.Trim(evt.Name));
                                rc.AddItem(Strings.Trim(evt.EntityName));
                                rc.Tag = evt;
                            }
                            break;
                        case PolicyCategory.CurveBuilder:
                        case PolicyCategory.Workflow:
                        case PolicyCategory.Others:
                        case PolicyCategory.MatrixBuilder:
                            foreach (AuditEvent evt in _MngRef.AuditEvents.Where(@event => @event.Name.EndsWith(prefix, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                ReportRecord rc = rptItems.Records.Add();
                                rc.AddItem(string.Empty).Icon = 1614;
                                rc.AddItem(string.Empty).Icon = evts.Contains(evt.Id) ? 1702 : 1703;
                                rc.AddItem(Strings.Trim(evt.Name));
                                rc.AddItem(Strings.Trim(evt.EntityName));
                                rc.Tag = evt;
                            }
                            break;
                    }
                }
                rptItems.Populate();
                // Needs a selected tree node, because SyncHeaderCheckedState chooses the header
                // icon pair from its name.
                SyncHeaderCheckedState(rptItems);
                // A freshly loaded list matches the stored policy. Any unsaved check changes are
                // therefore dropped here, including when the policy selection changes.
                _CmdFlags &= ~MenuCmdFlag.Save;
            }
        }

        /// <summary>
        /// Shows the report bars and the events pane, and pumps messages so they paint before the
        /// wait cursor. Security and type categories get columns without the add row; the others
        /// get it. Policies whose category shares any bit with the argument are listed, and each
        /// Uri is also added to cmbUri with ids from 1 (the empty entry is 0). Ends by running the
        /// selection handler, which with no selection clears _SelAuditPolicy and the events list.
        /// </summary>
        private void ListPolicies(PolicyCategory category)
        {
            ShowAuditCmdBars(true);
            ShowRptClient(true);
            Application.DoEvents();
            using (new WaitCursor())
            {
                // MetaTypes is tested before Security, so the Types node (MetaTypes |
                // ExtendedTypes) gets autocomplete from MetaTypes policies only.
                if (category.HasFlag(PolicyCategory.MetaTypes))
                {
                    PrepareColumns(SecurityType.AllAuditing);
                    SyncAutoPolicies(PolicyCategory.MetaTypes);
                }
                else if (category.HasFlag(PolicyCategory.Security))
                {
                    PrepareColumns(SecurityType.AllAuditing);
                    SyncAutoPolicies(PolicyCategory.Security);
                }
                else
                {
                    PrepareColumns(SecurityType.AllAuditing, true);
                    SyncAutoPolicies(category);
                }
                ResetReportOptions();
                int id = 1;
                // A bitwise test, so a combined category such as the Types node matches policies
                // of either flag.
                foreach (AuditPolicy policy in _MngRef.AuditPolicies.Where(policy => (AuditPolicy.GetCategory(policy) & category) != 0))
                {
                    ReportRecord rc = rptClient.Records.Add();
                    rc.AddItem(string.Empty).Icon = 1612;
                    // Uses the 1704/1705 pair when the category includes Security or a type flag,
                    // and 1702/1703 otherwise, matching the pairs in ListEvents and
                    // SyncHeaderCheckedState.
                    if ((category & (PolicyCategory.Security | PolicyCategory.MetaTypes | PolicyCategory.ExtendedTypes)) != 0) rc.AddItem(string.Empty).Icon = policy.Enabled ? 1704 : 1705;
                    else rc.AddItem(string.Empty).Icon = policy.Enabled ? 1702 : 1703;
                    rc.AddItem(Strings.Trim(policy.Uri));
                    cmbUri.Items.Add(new ItemData(Strings.Trim(policy.Uri), id));
                    id++;
                    rc.Tag = policy;
                }
                rptClient.Populate();
                rptClient_SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Root view: hides the report bars and the events pane and switches to
        /// Icon/Name/Description columns. It adds one row per child node, with the icon id parsed
        /// from the node's ImageKey. The row Tag holds the node name, which rptClient_RowDblClick
        /// uses to jump to that category.
        /// </summary>
        private void ListFolders()
        {
            ShowAuditCmdBars(false);
            ShowRptClient(false);
            PrepareColumns(SecurityType.None);
            ResetReportOptions(true);
            foreach (TreeNode node in tvAuditing.SelectedNode.Nodes)
            {
                ReportRecord rc = rptClient.Records.Add();
                rc.AddItem(string.Empty).Icon = CoreGlobals.ParseInteger(node.ImageKey);
                rc.AddItem(node.Text);
                rc.AddItem(node.ToolTipText);
                rc.Tag = node.Name;
            }
            rptClient.Populate();
        }

        /// <summary>
        /// Sets the header and every record of column 1 to one icon: true gives 1703 and false
        /// gives 1702. The header click passes "header is 1702", so this toggles the whole list;
        /// for example, a 1702 header turns every row into 1703.
        /// </summary>
        private static void SetHeaderCheckedState(AxReportControl rptCtl, bool state)
        {
            int icon = state ? 1703 : 1702;
            rptCtl.Columns.Find(1).Icon = icon;
            rptCtl.Records.SetCheckIcon(1, icon);
        }

        /// <summary>
        /// The header shows the checked icon only when the list is not empty and no row has 1703 or
        /// 1705. The root, Security and Types nodes use the 1704/1705 pair and all other nodes use
        /// 1702/1703, as in ListEvents.
        /// </summary>
        private void SyncHeaderCheckedState(AxReportControl rptCtl)
        {
            bool state = false;
            // An empty list stays at false, so its header shows the unchecked icon.
            if (rptCtl.Records.Count > 0) state = rptCtl.Records.Cast<ReportRecord>().All(rc => rc[1].Icon != 1703 && rc[1].Icon != 1705);
            switch (tvAuditing.SelectedNode.Name)
            {
                case "1601":
                case "1600":
                case "1100":
                    rptCtl.Columns.Find(1).Icon = state ? 1704 : 1705;
                    break;
                default:
                    rptCtl.Columns.Find(1).Icon = state ? 1702 : 1703;
                    break;
            }
        }

        /// <summary>
        /// Replaces the add box's suggestions with the Uris of the manager's policies whose
        /// category equals the argument exactly. Uris are lower-cased and lose one trailing '*';
        /// for example "Models/X*" becomes "models/x". It then turns the mask style off, as on
        /// losing focus.
        /// </summary>
        private void SyncAutoPolicies(PolicyCategory category)
        {
            txtPolicy.Clear();
            txtPolicy.AutoCompleteCustomSource.Clear();
            txtPolicy.AutoCompleteCustomSource.AddRange(_MngRef.Policies.Where(pl => Policy.GetCategory(pl) == category).Select(pl => Strings.LCase(pl.Uri.EndsWith("*") ? Strings.Mid(pl.Uri, 1, Strings.Len(pl.Uri) - 1) : pl.Uri)).ToArray());
            txtPolicy_LostFocus(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reloads all auditing data from the manager and redraws the current node. The flag keeps
        /// a nested call from starting a second reset while one is running.
        /// </summary>
        private void ResetAll()
        {
            if (_ResetIsBusy) return;
            _ResetIsBusy = true;
            using (new WaitCursor())
            {
                // Clears the manager's cached auditing data before the grids are emptied and
                // refilled.
                _MngRef.Reset(SecurityType.AllAuditing);
                _SelAuditPolicy = null;
                rptClient.Records.DeleteAll();
                rptClient.Populate();
                rptItems.Records.DeleteAll();
                rptItems.Populate();
                txtPolicy.Clear();
                txtPolicy.AutoCompleteCustomSource.Clear();
                txtPolicy_LostFocus(this, EventArgs.Empty);
                // Calls the handler directly, without BeforeSelect, so there is no save prompt.
                // The node's flags are rebuilt and unsaved marks are lost.
                tvAuditing_AfterSelect(this, new TreeViewEventArgs(tvAuditing.SelectedNode));
                _ResetIsBusy = false;
            }
        }

        /// <summary>
        /// Records are always cleared. rptClient.Tag keeps the layout that was last built, so
        /// columns and the header record are rebuilt only when the type changes. For None the
        /// method returns early once that layout is already in place. For AllAuditing the header
        /// row visibility and txtPolicy visibility are still applied on every call.
        /// </summary>
        private void PrepareColumns(SecurityType type, bool headerRows = false)
        {
            rptClient.Records.DeleteAll();
            rptClient.Populate();
            switch (type)
            {
                case SecurityType.None: // No colums selected; usually folders
                    if (Convert.ToInt32(Conversion.Val(rptClient.Tag)) == (int)SecurityType.None) return;
                    rptClient.Tag = SecurityType.None;
                    // Removing the header record here is what makes the next AllAuditing call
                    // rebuild it, since the Tag no longer matches.
                    rptClient.HeaderRecords.DeleteAll();
                    txtPolicy.Visible = false;
                    rptClient.ShowHeaderRows = false;
                    rptClient.Columns.DeleteAll();
                    rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
                    rptClient.Columns.Add(1, "Name", 100, ReportColumnOption.Visible | ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                    rptClient.Columns.Add(2, "Description", 100, ReportColumnOption.Visible | ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.AutoSize);
                    rptClient.Populate();
                    break;
                case SecurityType.AllAuditing:
                    if (Convert.ToInt32(Conversion.Val(rptClient.Tag)) != (int)SecurityType.AllAuditing)
                    {
                        rptClient.Tag = SecurityType.AllAuditing;
                        rptClient.Columns.DeleteAll();
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
                        rptClient.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.Visible | ReportColumnOption.Resizable);
                        rptClient.Columns.Add(2, "Uri", 100, ReportColumnOption.Visible | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        // The header record is the add row: an icon, check icon 1703, and an
                        // editable third cell with button 1716. Clicking that button raises
                        // ItemButtonClick, which leads to AddPolicy.
                        ReportRecord rc = rptClient.HeaderRecords.Add();
                        rc.AddItem(string.Empty).Icon = 614;
                        rc.AddItem(string.Empty).Icon = 1703;
                        ReportRecordItem item = rc.AddItem(string.Empty);
                        item.CreateEditOptions();
                        item.Editable = true;
                        item.EditOptions.AllowEdit = true;
                        item.EditOptions.ConstraintEdit = true;
                        item.AddButton(0, 1716);
                        rptClient.Populate();
                        txtPolicy.Clear();
                        // Null arguments are fine here because the handler only turns the mask
                        // style off.
                        txtPolicy_LostFocus(null, null);
                    }
                    rptClient.ShowHeaderRows = headerRows;
                    txtPolicy.Visible = headerRows;
                    break;
            }
        }

        /// <summary>
        /// Save runs without a prompt. Paste goes to the focused edit box as edit command 755 when
        /// one of the three boxes has focus; otherwise the grid's Uri paste handles it. Id 505 only
        /// updates its enabled state to "exactly one row selected".
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.Save: SaveContext(); break;
                case CmdIds.Delete: DeletePolicy(); break;
                case CmdIds.Copy: rptClient.CopySelUris(); break;
                case CmdIds.Paste:
                    if (txtPolicy.Focused || cmbUri.Focused || cmbUser.Focused) GdmGlobals.ProcessEditCmd(755);
                    else rptClient.SelectUris();
                    break;
                case 505:
                    e.control.Enabled = rptClient.SelectedRows.Count == 1;
                    break;
                case CmdIds.Refresh: ResetAll(); break;
                case CmdIds.AuditReport: ShowReport(); break;
                case CmdIds.ClearCriteria: ResetReportOptions(false); break;
            }
        }

        /// <summary>
        /// Enabled states come from the per-node _CmdFlags set in tvAuditing_AfterSelect, plus the
        /// selection count or the clipboard contents. Ids not listed keep their current state.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            e.control.Enabled = e.control.Id switch
            {
                CmdIds.Save => _CmdFlags.HasFlag(MenuCmdFlag.Save),
                CmdIds.Delete => _CmdFlags.HasFlag(MenuCmdFlag.Delete) && rptClient.SelectedRows.Count > 0,
                CmdIds.Copy => _CmdFlags.HasFlag(MenuCmdFlag.Copy) && rptClient.SelectedRows.Count > 0,
                CmdIds.Paste => _CmdFlags.HasFlag(MenuCmdFlag.Paste) && ClipboardManager.ContainsUris(),
                505 => rptClient.SelectedRows.Count == 1,
                _ => e.control.Enabled,
            };
        }

        /// <summary>
        /// Drives the filter box. Code 768 shows the clear button when text is present and applies
        /// the text as rptClient's filter. Code 4106 empties the text and replays itself as 768, so
        /// clearing goes through the same path.
        /// </summary>
        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.FilterResults:
                    switch (e.code)
                    {
                        case 768:
                            _CmdFilter.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilter.Text) ? 1782 : 0;
                            rptClient.FilterText = _CmdFilter.Text;
                            rptClient.Populate();
                            break;
                        case 4106:
                            _CmdFilter.Text = string.Empty;
                            _CmdFilter.BuddyButtonId = 0;
                            CmdBar1_ControlNotify(sender, new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent(e.control, 768, null, null));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Any item button in rptClient starts AddPolicy, since the header add row is where such a
        /// button is created.
        /// </summary>
        private void rptClient_ItemButtonClick(object sender, AxXtremeReportControl._DReportControlEvents_ItemButtonClickEvent e)
        {
            AddPolicy();
        }

        private void rptClient_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            // Marks the filter text within the drawn items.
            rptClient.HighlightFilter(e);
        }

        private void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Moves the selection according to the pressed key.
            rptItems.SelectRow(e.GetKeyData());
        }

        private void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // Routes the keyboard menu key through the mouse-up handler so the same context
            // actions open.
            rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
        }

        /// <summary>
        /// Only a left click on column 1 counts, and never under the root, Security or Types nodes,
        /// whose lists use the 1704/1705 pair. A cell click flips 1702 and 1703, and any other icon
        /// becomes 1702. With Shift held and rows selected, the new icon goes to all selected rows.
        /// A header click toggles the whole list. Both set the Save flag.
        /// </summary>
        private void rptItems_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            ReportHitTestInfo info = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() != MouseButtons.Left || !info.IsColumn(1) || tvAuditing.SelectedNode.Name.EqualsAny("1601", "1600", "1100")) return;
            if (info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea && info.Item != null)
            {
                int icon = info.Item.Icon == 1702 ? 1703 : 1702;
                if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0) rptItems.SelectedRows.SetCheckIcon(1, icon);
                else info.Item.Icon = icon;
                SyncHeaderCheckedState(rptItems);
                _CmdFlags |= MenuCmdFlag.Save;
            }
            else if (info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                SetHeaderCheckedState(rptItems, rptItems.Columns[1].Icon == 1702);
                _CmdFlags |= MenuCmdFlag.Save;
            }
        }

        /// <summary>
        /// Keeps the selection from changing on a Shift-click in the check column, so the selected
        /// rows that receive the new icon stay the same.
        /// </summary>
        private void rptItems_SelectionChanging(object sender, AxXtremeReportControl._DReportControlEvents_SelectionChangingEvent e)
        {
            if (rptItems.HitTest().IsColumn(1) && GdmGlobals.IsShiftPressed) e.cancel = true;
        }

        private void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            ReportHitTestInfo info = rptItems.HitTest(e.x, e.y);
            // A right click on the header opens the column chooser for this list.
            if (e.GetMouseButtons() == MouseButtons.Right && info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader) ((Dialogs.CommonDialogs)_MngRef.Dialogs).ShowSelectColumns(rptItems);
        }

        private void rptClient_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            rptClient.SimulateMenuEvent(e, rptClient_MouseUpEvent);
        }

        /// <summary>
        /// Toggles the enabled mark of policy rows in the same way as rptItems, but only in the
        /// report area and on an existing item. There is no header toggle here.
        /// </summary>
        private void rptClient_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            ReportHitTestInfo info = rptClient.HitTest(e.x, e.y);
            if (e.GetMouseButtons() != MouseButtons.Left || info.GetLocation() != XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea || !info.IsColumn(1) || !info.HasItem() || tvAuditing.SelectedNode.Name.EqualsAny("1601", "1600", "1100")) return;
            int icon = info.Item.Icon == 1702 ? 1703 : 1702;
            if (GdmGlobals.IsShiftPressed && rptClient.SelectedRows.Count > 0) rptClient.SelectedRows.SetCheckIcon(1, icon);
            else info.Item.Icon = icon;
            _CmdFlags |= MenuCmdFlag.Save;
        }

        private void rptClient_SelectionChanging(object sender, AxXtremeReportControl._DReportControlEvents_SelectionChangingEvent e)
        {
            if (rptClient.HitTest().IsColumn(1) && GdmGlobals.IsShiftPressed) e.cancel = true;
        }

        /// <summary>
        /// A right click in the report area on empty space clears the selection first. The root
        /// node gets no menu. Delete is offered only for the category nodes that allow it in
        /// tvAuditing_AfterSelect, while Copy and Paste are always added. The popup is emptied
        /// before each use.
        /// </summary>
        private void rptClient_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            ReportHitTestInfo info = rptClient.HitTest(e.x, e.y);
            if (e.GetMouseButtons() != MouseButtons.Right) return;
            if (info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                if (info.Row == null) rptClient.SelectedRows.DeleteAll();
                if (tvAuditing.SelectedNode.Name == "1601") return;
                _CmdPopup.Clear();
                switch (tvAuditing.SelectedNode.Name)
                {
                    case "1203":
                    case "708":
                    case "1608":
                    case "1234":
                    case "1250":
                    case "0":
                        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete);
                        break;
                }
                _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.None);
                _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Paste);
                _CmdPopup.ShowPopup();
            }
            else if (info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader) ((Dialogs.CommonDialogs)_MngRef.Dialogs).ShowSelectColumns(rptClient);
        }

        /// <summary>
        /// _SelAuditPolicy is set only when exactly one row is selected, and that decides which
        /// mode SavePolicy uses. Both branches rebuild rptItems, which also clears the Save flag.
        /// </summary>
        private void rptClient_SelectionChanged(object sender, EventArgs e)
        {
            if (rptClient.SelectedRows.Count == 1)
            {
                _SelAuditPolicy = (AuditPolicy)rptClient.SelectedRows[0].Record.Tag;
                ListEvents();
            }
            else
            {
                _SelAuditPolicy = null;
                ListEvents();
            }
        }

        private void rptClient_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            if (e.IsGroupRow()) return;
            // Only in the root list, whose row Tags hold child node names; selecting the node
            // moves into that category, and BeforeSelect runs as usual.
            if (tvAuditing.SelectedNode.Name == "1601") tvAuditing.SelectedNode = _RootNode.Nodes[Convert.ToString(e.row.Record.Tag)];
        }

        /// <summary>
        /// Clears the filter and assigns _CmdFlags from scratch for the node, which also drops any
        /// pending Save bit. It then lists either the category folders or the policies of that
        /// category.
        /// </summary>
        private void tvAuditing_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _CmdFilter.Text = string.Empty;
            _CmdFilter.BuddyButtonId = 0;
            rptClient.FilterText = string.Empty;
            switch (e.Node.Name)
            {
                case "1601":
                    _CmdFlags = MenuCmdFlag.None;
                    ListFolders();
                    break;
                case "1600":
                    _CmdFlags = MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.Security);
                    break;
                case "1100":
                    _CmdFlags = MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.MetaTypes | PolicyCategory.ExtendedTypes);
                    break;
                case "1203":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.Models);
                    break;
                case "708":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.Groups);
                    break;
                case "1608":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.Workflow);
                    break;
                case "1234":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.CurveBuilder);
                    break;
                case "1250":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.MatrixBuilder);
                    break;
                case "0":
                    _CmdFlags = MenuCmdFlag.Delete | MenuCmdFlag.Copy | MenuCmdFlag.Paste;
                    ListPolicies(PolicyCategory.Others);
                    break;
            }
        }

        private void tvAuditing_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels the move when changes are pending and the user picks Cancel or the save
            // fails.
            e.Cancel = _CmdFlags.HasFlag(MenuCmdFlag.Save) && !SaveContext(true);
        }

        private void txtPolicy_LostFocus(object sender, EventArgs e)
        {
            // Turns the mask style off when the box loses focus; frmAuditing_Load and other
            // methods also call this to reset the box.
            txtPolicy.SetExtendedStyle(TextBoxStyle.Mask, false);
        }

        private void txtPolicy_GotFocus(object sender, EventArgs e)
        {
            txtPolicy.SetExtendedStyle(TextBoxStyle.Mask, true);
        }

        private void rptClient_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptClient.SelectRow(e.GetKeyData());
        }

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            // Layout is suspended while the theme is re-applied. The subscription is made in
            // frmAuditing_Load and removed in frmAuditing_FormClosing.
            this.SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            this.ResumeLayout();
        }

        private void ShowAuditCmdBars(bool value)
        {
            // The report bars appear only for policy lists, and only when group policy does not
            // turn off the history report and the manager's feature control allows audit history.
            if (value && !GroupPolicies.DisableHistoryReport && _MngRef.FeatureControl.AuditHistory)
            {
                _RptCmdBar1.Visible = true;
                _RptCmdBar2.Visible = true;
            }
            else
            {
                _RptCmdBar1.Visible = false;
                _RptCmdBar2.Visible = false;
            }
        }

        private void ShowRptClient(bool value)
        {
            // Pane 2 (the events list) shows only for policy lists. Pane 1 is selected either way
            // so the main list keeps focus.
            if (value) DkPane2.ShowPane(2);
            else DkPane2.ClosePane(2);
            DkPane2.SelectPane(1);
        }

        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            // Maps pane 1 to the tree and pane 2 to the client panel; other ids keep their handle.
            e.item.Handle = e.item.Id switch
            {
                1 => tvAuditing.Handle.ToInt32(),
                2 => pnlClient.Handle.ToInt32(),

                _ => e.item.Handle,
            };
        }

        private void DkPane2_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            // Maps pane 1 to the policy grid and pane 2 to the events panel; other ids keep their
            // handle.
            e.item.Handle = e.item.Id switch
            {
                1 => rptClient.Handle.ToInt32(),
                2 => pnlItems.Handle.ToInt32(),

                _ => e.item.Handle,
            };
        }

        /// <summary>
        /// Builds the bars, the panes, the category tree and the report criteria lists, then
        /// selects the root node so its categories are listed. Closing saves what is restored here.
        /// </summary>
        private void frmAuditing_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            Icon = GlobalResources.LoadGlbResIcon(1601);
            // Restores the saved form state before the theme and bars are set up;
            // frmAuditing_FormClosing saves it again.
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();
            CmdBar1.AddAction(CmdIds.Save, "&Save", string.Empty, ResModule.LoadResMenuString(CmdIds.Save));
            CmdBar1.AddAction(CmdIds.Delete, "&Delete", string.Empty, ResModule.LoadResMenuString(CmdIds.Delete));
            CmdBar1.AddAction(CmdIds.Copy, "&Copy", string.Empty, ResModule.LoadResMenuString(CmdIds.Copy));
            CmdBar1.AddAction(CmdIds.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(CmdIds.Paste));
            CmdBar1.AddAction(CmdIds.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh));
            CmdBar1.AddAction(CmdIds.AuditReport, "&History Report", string.Empty, ResModule.LoadResMenuString(CmdIds.AuditReport));
            CmdBar1.AddAction(CmdIds.ClearCriteria, "C&lear Criteria", string.Empty, ResModule.LoadResMenuString(CmdIds.ClearCriteria));
            CmdBar1.AddAction(CmdIds.FilterResults, "Filter", string.Empty, ResModule.LoadResMenuString(CmdIds.FilterResults));

            var cbSTD = CmdBar1.Add("Standard", XtremeCommandBars.XTPBarPosition.xtpBarTop);
            cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Save);
            cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete);
            cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.BeginGroup);
            cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Paste);
            cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);
            // The filter edit box is kept in a field so the ControlNotify and AfterSelect handlers
            // can read and clear its text.
            _CmdFilter = (XtremeCommandBars.CommandBarEdit)cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FilterResults, CommandBarControlOption.BeginGroup);
            _CmdFilter.EditIconId = 1780;
            _CmdFilter.EditHint = "Type expression to filter results";
            _CmdFilter.Width = 200;

            // The two report bars are shown only where audit history may be reported
            // (ShowAuditCmdBars); the criteria panel below the lists goes with them.
            _RptCmdBar1 = CmdBar1.Add("Report", XtremeCommandBars.XTPBarPosition.xtpBarTop);
            _RptCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.AuditReport, "&History Report", XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);
            _RptCmdBar2 = CmdBar1.Add("Criteria", XtremeCommandBars.XTPBarPosition.xtpBarTop);
            _RptCmdBar2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ClearCriteria, "C&lear Criteria", XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);

            // Shared popup that rptClient_MouseUpEvent clears and refills on each right click.
            _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup);

            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoHideable;
            DkPane1.Options.HideClient = true;
            var pane1 = (XtremeDockingPane.Pane)DkPane1.CreatePane(1, 200, 100, XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
            pane1.MinTrackSize.Width = 200;
            var pane2 = (XtremeDockingPane.Pane)DkPane1.CreatePane(2, 600, 100, XtremeDockingPane.DockingDirection.xtpPaneDockRight, DkPane1.Panes[1]);
            pane2.MinTrackSize.Width = 400;

            DkPane2.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable |
                                                XtremeDockingPane.PaneOptions.xtpPaneNoFloatable |
                                                XtremeDockingPane.PaneOptions.xtpPaneNoHideable;
            DkPane2.Options.HideClient = true;
            var pane3 = (XtremeDockingPane.Pane)DkPane2.CreatePane(1, 200, 200, XtremeDockingPane.DockingDirection.xtpPaneDockTop, null);
            pane3.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCaption;
            var pane4 = (XtremeDockingPane.Pane)DkPane2.CreatePane(2, 200, 180, XtremeDockingPane.DockingDirection.xtpPaneDockBottom, DkPane2.Panes[1]);
            pane4.Title = "Events";
            // Pane layouts are restored only after both managers have created their panes, so the
            // saved state has panes to apply to.
            SettingsManager.RestoreState(DkPane1);
            SettingsManager.RestoreState(DkPane2);

            rptClient.Icons = ResourceManager.ReportIcons;
            // Starts the layout cache that PrepareColumns compares against the requested
            // SecurityType.
            rptClient.Tag = -1;
            rptItems.Icons = ResourceManager.ReportIcons;
            rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
            rptItems.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.Visible | ReportColumnOption.Resizable);
            rptItems.Columns.Add(2, "Event", 150, ReportColumnOption.Visible | ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Filtrable);
            rptItems.Columns.Add(3, "Entity", 150, ReportColumnOption.Visible | ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Filtrable | ReportColumnOption.AutoSize);
            // The criteria panel is hidden on the form at design time and moved here to the bottom
            // of the client panel, where it stays visible.
            pnlReport.Dock = DockStyle.Bottom;
            pnlClient.Controls.Add(pnlReport);
            pnlReport.Visible = true;

            // Report criteria: any user, any action, and the date ranges RangeUri knows.
            _MngRef.PopulateSecurityList(cmbUser, SecurityType.Users, PopulateOption.IncludeUnspecified);
            _MngRef.PopulateSecurityList(cmbAction, SecurityType.AuditActionKinds, PopulateOption.IncludeUnspecified);
            // Open-ended is added first, so index 0 used by ResetReportOptions is "Any Time";
            // other labels are the enum names split into words.
            foreach (RangeMethod method in new[] { RangeMethod.OpenEnded, RangeMethod.Custom, RangeMethod.Today, RangeMethod.Yesterday,
                         RangeMethod.Last24Hours, RangeMethod.Last48Hours, RangeMethod.Last72Hours, RangeMethod.ThisWeek, RangeMethod.LastWeek,
                         RangeMethod.ThisMonth, RangeMethod.LastMonth, RangeMethod.ThisQuarter, RangeMethod.LastQuarter, RangeMethod.ThisYear, RangeMethod.LastYear })
                cmbRange.Items.Add(new ItemData(method == RangeMethod.OpenEnded ? "Any Time" : method.ToString().AsBrokenWords(), (int)method));
            ResetReportOptions();

            // Node names are the icon ids; tvAuditing_AfterSelect lists the policies of the
            // category each one stands for.
            tvAuditing.ImageList = ResourceManager.SmallImageList;
            _RootNode = tvAuditing.Nodes.Add("1601", "Auditing", "1601", "1601");
            _RootNode.Nodes.Add("1600", "Security", "1600", "1600");
            _RootNode.Nodes.Add("1100", "Types", "1100", "1100");
            _RootNode.Nodes.Add("1203", "Models", "1203", "1203");
            _RootNode.Nodes.Add("708", "Groups", "708", "708");
            _RootNode.Nodes.Add("1608", "Workflow", "1608", "1608");
            _RootNode.Nodes.Add("1234", "Curves", "1234", "1234");
            _RootNode.Nodes.Add("1250", "Matrices", "1250", "1250");
            _RootNode.Nodes.Add("0", "Others", "702", "702");
            _RootNode.Expand();

            SettingsManager.OnChange += SettingsManager_OnChange;
            ResumeLayout();
            // Selecting the root raises BeforeSelect and AfterSelect. _CmdFlags is still empty, so
            // there is no prompt, and ListFolders fills the grid.
            tvAuditing.SelectedNode = _RootNode;
        }

        /// <summary>
        /// Stops closing when changes are pending and the user cancels or the save fails. Otherwise
        /// it hides the form and saves the pane and form state. It also removes the settings
        /// subscription.
        /// </summary>
        private void frmAuditing_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_CmdFlags.HasFlag(MenuCmdFlag.Save) && !SaveContext(true))
            {
                e.Cancel = true;
                return;
            }
            Hide();
            SettingsManager.SaveState(DkPane1);
            SettingsManager.SaveState(DkPane2);
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }

        private void frmAuditing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if there is one.
            Owner?.Activate();
        }

        private void frmAuditing_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Groups and Models nodes have their own help topics; every other node, or no
            // selection, opens the general auditing topic.
            if (tvAuditing.SelectedNode != null)
            {
                switch (tvAuditing.SelectedNode.Name)
                {
                    case "708":
                        HelpManager.ShowHelp("idh_auditinggroups");
                        break;
                    case "1203":
                        HelpManager.ShowHelp("idh_auditingmodels");
                        break;
                    default:
                        HelpManager.ShowHelp("idh_auditingmanager");
                        break;
                }
            }
            else HelpManager.ShowHelp("idh_auditingmanager");
        }
        #endregion

        #region Designer

        private IContainer components;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal AxXtremeDockingPane.AxDockingPane DkPane2;
        internal Panel pnlClient;
        internal Panel pnlItems;
        internal Panel pnlReport;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal TreeView tvAuditing;
        internal AxReportControl rptClient;
        internal AxReportControl rptItems;
        internal TextBox txtPolicy;
        internal ComboBox cmbUser;
        internal ComboBox cmbAction;
        internal ComboBox cmbUri;
        internal ComboBox cmbRange;
        internal DateTimePicker dtpTo;
        internal DateTimePicker dtpFrom;

        /// <summary>
        /// Creates and places the controls and attaches every event handler the form uses. The
        /// ActiveX controls load their state from the form resources between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAuditing));
            rptClient = new AxReportControl();
            rptItems = new AxReportControl();
            pnlItems = new Panel();
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            pnlClient = new Panel();
            txtPolicy = new TextBox();
            tvAuditing = new TreeView();
            pnlReport = new Panel();
            cmbUser = new ComboBox();
            cmbAction = new ComboBox();
            cmbUri = new ComboBox();
            cmbRange = new ComboBox();
            dtpTo = new DateTimePicker();
            dtpFrom = new DateTimePicker();
            ((ISupportInitialize)rptClient).BeginInit();
            ((ISupportInitialize)rptItems).BeginInit();
            pnlItems.SuspendLayout();
            ((ISupportInitialize)CmdBar1).BeginInit();
            ((ISupportInitialize)DkPane2).BeginInit();
            ((ISupportInitialize)DkPane1).BeginInit();
            pnlClient.SuspendLayout();
            pnlReport.SuspendLayout();
            this.SuspendLayout();
            //
            // rptClient
            //
            rptClient.Location = new Point(33, 22);
            rptClient.Name = "rptClient";
            rptClient.OcxState = (AxHost.State)resources.GetObject("rptClient.OcxState");
            rptClient.Size = new Size(466, 183);
            rptClient.TabIndex = 1;
            rptClient.RowDblClick += rptClient_RowDblClick;
            rptClient.SelectionChanging += rptClient_SelectionChanging;
            rptClient.SelectionChanged += rptClient_SelectionChanged;
            rptClient.KeyDownEvent += rptClient_KeyDownEvent;
            rptClient.KeyUpEvent += rptClient_KeyUpEvent;
            rptClient.MouseDownEvent += rptClient_MouseDownEvent;
            rptClient.MouseUpEvent += rptClient_MouseUpEvent;
            rptClient.DrawItem += rptClient_DrawItem;
            rptClient.ItemButtonClick += rptClient_ItemButtonClick;
            //
            // rptItems
            //
            rptItems.Dock = DockStyle.Fill;
            rptItems.Location = new Point(0, 0);
            rptItems.Name = "rptItems";
            rptItems.OcxState = (AxHost.State)resources.GetObject("rptItems.OcxState");
            rptItems.Size = new Size(466, 182);
            rptItems.TabIndex = 0;
            rptItems.SelectionChanging += rptItems_SelectionChanging;
            rptItems.KeyDownEvent += rptItems_KeyDownEvent;
            rptItems.KeyUpEvent += rptItems_KeyUpEvent;
            rptItems.MouseDownEvent += rptItems_MouseDownEvent;
            rptItems.MouseUpEvent += rptItems_MouseUpEvent;
            //
            // pnlItems
            //
            pnlItems.Controls.Add(rptItems);
            pnlItems.Location = new Point(33, 208);
            pnlItems.Name = "pnlItems";
            pnlItems.Size = new Size(466, 182);
            pnlItems.TabIndex = 2;
            //
            // CmdBar1
            //
            CmdBar1.Enabled = true;
            CmdBar1.Location = new Point(3, 2);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = (AxHost.State)resources.GetObject("CmdBar1.OcxState");
            CmdBar1.Size = new Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += CmdBar1_Execute;
            CmdBar1.UpdateEvent += CmdBar1_UpdateEvent;
            CmdBar1.ControlNotify += CmdBar1_ControlNotify;
            //
            // DkPane2
            //
            DkPane2.Enabled = true;
            DkPane2.Location = new Point(3, 3);
            DkPane2.Name = "DkPane2";
            DkPane2.OcxState = (AxHost.State)resources.GetObject("DkPane2.OcxState");
            DkPane2.Size = new Size(24, 24);
            DkPane2.TabIndex = 0;
            DkPane2.AttachPaneEvent += DkPane2_AttachPaneEvent;
            //
            // DkPane1
            //
            DkPane1.Enabled = true;
            DkPane1.Location = new Point(33, 2);
            DkPane1.Name = "DkPane1";
            DkPane1.OcxState = (AxHost.State)resources.GetObject("DkPane1.OcxState");
            DkPane1.Size = new Size(24, 24);
            DkPane1.TabIndex = 1;
            DkPane1.AttachPaneEvent += DkPane1_AttachPaneEvent;
            //
            // pnlClient
            //
            pnlClient.Controls.Add(rptClient);
            pnlClient.Controls.Add(DkPane2);
            pnlClient.Controls.Add(txtPolicy);
            pnlClient.Controls.Add(pnlItems);
            pnlClient.Location = new Point(227, 32);
            pnlClient.Name = "pnlClient";
            pnlClient.Size = new Size(502, 401);
            pnlClient.TabIndex = 3;
            //
            // txtPolicy
            //
            txtPolicy.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtPolicy.BorderStyle = BorderStyle.None;
            txtPolicy.Location = new Point(33, 3);
            txtPolicy.MaxLength = 255;
            txtPolicy.Name = "txtPolicy";
            txtPolicy.Size = new Size(270, 13);
            txtPolicy.TabIndex = 3;
            txtPolicy.TabStop = false;
            txtPolicy.Visible = false;
            txtPolicy.GotFocus += txtPolicy_GotFocus;
            txtPolicy.LostFocus += txtPolicy_LostFocus;
            //
            // tvAuditing
            //
            tvAuditing.HideSelection = false;
            tvAuditing.Indent = 16;
            tvAuditing.Location = new Point(3, 32);
            tvAuditing.Name = "tvAuditing";
            tvAuditing.ShowLines = false;
            tvAuditing.ShowRootLines = false;
            tvAuditing.Size = new Size(218, 401);
            tvAuditing.TabIndex = 2;
            tvAuditing.BeforeSelect += tvAuditing_BeforeSelect;
            tvAuditing.AfterSelect += tvAuditing_AfterSelect;
            //
            // pnlReport
            //
            pnlReport.BackColor = SystemColors.Control;
            pnlReport.Controls.Add(cmbUser);
            pnlReport.Controls.Add(cmbAction);
            pnlReport.Controls.Add(cmbUri);
            pnlReport.Controls.Add(cmbRange);
            pnlReport.Controls.Add(dtpTo);
            pnlReport.Controls.Add(dtpFrom);
            pnlReport.Location = new Point(3, 439);
            pnlReport.Name = "pnlReport";
            pnlReport.Size = new Size(727, 57);
            pnlReport.TabIndex = 4;
            pnlReport.Visible = false;
            //
            // cmbUser
            //
            cmbUser.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbUser.FormattingEnabled = true;
            cmbUser.Location = new Point(3, 31);
            cmbUser.Name = "cmbUser";
            cmbUser.Size = new Size(250, 21);
            cmbUser.TabIndex = 2;
            //
            // cmbAction
            //
            cmbAction.BackColor = SystemColors.Window;
            cmbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAction.FormattingEnabled = true;
            cmbAction.Location = new Point(257, 3);
            cmbAction.Name = "cmbAction";
            cmbAction.Size = new Size(120, 21);
            cmbAction.Sorted = true;
            cmbAction.TabIndex = 1;
            //
            // cmbUri
            //
            cmbUri.FormattingEnabled = true;
            cmbUri.Location = new Point(3, 4);
            cmbUri.Name = "cmbUri";
            cmbUri.Size = new Size(250, 21);
            cmbUri.Sorted = true;
            cmbUri.TabIndex = 0;
            //
            // cmbRange
            //
            cmbRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRange.FormattingEnabled = true;
            cmbRange.Location = new Point(257, 30);
            cmbRange.Name = "cmbRange";
            cmbRange.Size = new Size(120, 21);
            cmbRange.TabIndex = 3;
            cmbRange.SelectedIndexChanged += cmbRange_SelectedIndexChanged;
            //
            // dtpTo
            //
            dtpTo.CustomFormat = "dd/MMM/yyyy";
            dtpTo.Enabled = false;
            dtpTo.Format = DateTimePickerFormat.Custom;
            dtpTo.Location = new Point(496, 31);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(107, 20);
            dtpTo.TabIndex = 5;
            dtpTo.MouseWheel += dtpFro_MouseWheel;
            //
            // dtpFrom
            //
            dtpFrom.CustomFormat = "dd/MMM/yyyy";
            dtpFrom.Enabled = false;
            dtpFrom.Format = DateTimePickerFormat.Custom;
            dtpFrom.Location = new Point(383, 31);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(107, 20);
            dtpFrom.TabIndex = 4;
            dtpFrom.MouseWheel += dtpFro_MouseWheel;
            //
            // frmAuditing
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 562);
            Controls.Add(CmdBar1);
            Controls.Add(pnlReport);
            Controls.Add(DkPane1);
            Controls.Add(pnlClient);
            Controls.Add(tvAuditing);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAuditing";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Auditing";
            FormClosing += frmAuditing_FormClosing;
            FormClosed += frmAuditing_FormClosed;
            Load += frmAuditing_Load;
            HelpRequested += frmAuditing_HelpRequested;
            ((ISupportInitialize)rptClient).EndInit();
            ((ISupportInitialize)rptItems).EndInit();
            pnlItems.ResumeLayout(false);
            ((ISupportInitialize)CmdBar1).EndInit();
            ((ISupportInitialize)DkPane2).EndInit();
            ((ISupportInitialize)DkPane1).EndInit();
            pnlClient.ResumeLayout(false);
            pnlClient.PerformLayout();
            pnlReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Manager that reads and writes all policies, events and report data.
        /// </summary>
        private readonly SecurityManager _MngRef;
        /// <summary>
        /// Report and criteria bars, shown or hidden together by ShowAuditCmdBars.
        /// </summary>
        private XtremeCommandBars.CommandBar _RptCmdBar1, _RptCmdBar2;
        private XtremeCommandBars.CommandBarEdit _CmdFilter;
        private XtremeCommandBars.CommandBar _CmdPopup;
        private TreeNode _RootNode;
        /// <summary>
        /// The one selected policy, or null for zero or several selected rows; set only in
        /// rptClient_SelectionChanged and cleared by ResetAll.
        /// </summary>
        private AuditPolicy _SelAuditPolicy;
        /// <summary>
        /// Per-node command rights set in tvAuditing_AfterSelect. The Save bit is set by check
        /// clicks and cleared by a successful save or a list rebuild.
        /// </summary>
        private MenuCmdFlag _CmdFlags;
        /// <summary>
        /// True only while ResetAll runs, so a nested call returns at once.
        /// </summary>
        private bool _ResetIsBusy;

        #endregion
    }
}
