/*
 * Event handlers for the security form link a tree of categories to three report grids and a
 * shared command bar. Selecting a tree node resets the filter and rebuilds _CmdFlags for that kind
 * of node, then fills rptClient. Selecting rows in rptClient stores the chosen object in one of
 * the _Sel fields and refills rptItems and rptPolicies. The command bar's update handler then
 * reads _CmdFlags, _TreeFocus, _SelKey and the grid selections to enable each command.
 * Right-clicks and menu keys build a temporary popup in _CmdPopup, show it and clear it, and
 * _TreeFocus decides whether Delete works on rptItems or rptClient.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using AxXtremeReportControl;
using XtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAGL;
using AxXtremeCommandBars;
using XtremeCommandBars;

namespace ObteTo.Gdm.Security
{
    internal partial class frmSecurity : System.Windows.Forms.Form, IListNavigator<ServerSetting>
    {
        /// <summary>
        /// The command bar raises this for each control when it refreshes state. Each case sets
        /// Enabled only from the flags set by tvSecurity_AfterSelect, rptClient_SelectionChanged
        /// and rptItems_MouseDownEvent, plus the current grid selections. Commands not listed keep
        /// whatever state they already had.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.Save:
                    // RefreshList is added only when a check icon in rptItems is toggled, and it
                    // is dropped whenever a new tree node resets _CmdFlags. Save is therefore
                    // available only while there are toggled mappings.
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.RefreshList);
                    break;
                case CmdIds.OpenEdit:
                    // Editing needs exactly one client row, and input must not be in rptItems,
                    // where OpenEdit would be ambiguous.
                    e.control.Enabled = !_TreeFocus
                        && _CmdFlags.HasFlag(MenuCmdFlag.IsReportView)
                        && rptClient.SelectedRows.Count == 1;
                    break;
                case CmdIds.Relationships:
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.HasRelationships)
                        && rptClient.SelectedRows.Count == 1;
                    break;
                case CmdIds.Delete:
                    if (_TreeFocus == false)
                    {
                        // Companies can be deleted only one at a time. Every other client list
                        // allows a multi-row delete, as long as the item is not marked ReadOnly.
                        if (_SelKey.RefType == KeyRefType.PolicyGroupCategory)
                        {
                            e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.VariableRecords)
                                && !_CmdFlags.HasFlag(MenuCmdFlag.ReadOnly)
                                && rptClient.SelectedRows.Count == 1;
                        }
                        else
                        {
                            e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.VariableRecords)
                                && !_CmdFlags.HasFlag(MenuCmdFlag.ReadOnly)
                                && rptClient.SelectedRows.Count > 0;
                        }
                    }
                    else
                    {
                        // When rptItems has the input, Delete removes mappings rather than
                        // records. That applies only under a master policy group, or under a
                        // workgroup in composite view, and needs at least one selected mapping
                        // row.
                        if (_SelKey.RefType == KeyRefType.MasterPolicyGroup || (_SelKey.RefType == KeyRefType.UserProductGroup && _CompositeView))
                        {
                            e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.VariableRecords)
                                && !_CmdFlags.HasFlag(MenuCmdFlag.ReadOnly)
                                && rptItems.SelectedRows.Count > 0;
                        }
                        else
                        {
                            e.control.Enabled = false;
                        }
                    }
                    break;
                case CmdIds.Copy:
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.VariableColumns)
                        && rptClient.SelectedRows.Count > 0;
                    break;
                case CmdIds.Paste:
                    // The clipboard is checked on every update, so Paste follows the clipboard's
                    // contents without any extra event.
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.ExportAccessList)
                        && ClipboardManager.ContainsUris();
                    break;
                case CmdIds.Report:
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.HasAuditHistory);
                    break;
                case CmdIds.AuditReport:
                    // The audit report needs the history flag for the node, the audit feature
                    // switched on in FeatureControl, and the report not turned off by group
                    // policy.
                    e.control.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.HasHistory)
                        && _MngRef.FeatureControl.AuditHistory
                        && !GroupPolicies.DisableHistoryReport;
                    break;
            }
        }


        #region Context Menu

        /// <summary>
        /// Runs after a node is chosen; BeforeSelect has already approved the change. The node's
        /// Name is parsed into _SelKey, and its RefType selects both the command flags and which
        /// Show method refills rptClient. Node kinds without a case leave _CmdFlags at None, which
        /// disables every flag-based command.
        /// </summary>
        private void tvSecurity_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

            _TreeFocus = false;
            // Flags and the filter are cleared first, so ReadOnly and RefreshList from the
            // previous node cannot carry over to the new list.
            _CmdFlags = MenuCmdFlag.None;
            _CmdFilter.Text = string.Empty;
            _CmdFilter.BuddyButtonId = 0;
            rptClient.FilterText = string.Empty;
            _SelKey = new KeyInfo(e.Node.Name);

            switch (_SelKey.RefType)
            {
                case KeyRefType.UserProdGrpFolder:
                case KeyRefType.MstrPolicyGrpFolder:
                    _CmdFlags = MenuCmdFlag.VariableFolder;
                    ShowFolders();
                    break;

                case KeyRefType.PolicyGroupCategory:
                    _CmdFlags = MenuCmdFlag.VariableFolder | MenuCmdFlag.IsReportView
                        | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory | MenuCmdFlag.HasRelationships;
                    // Companies get VariableRecords only in the extended version. Without it, the
                    // Delete case above stays disabled for companies.
                    if (CommandLineArgs.Current.IsExtendedVersion) _CmdFlags |= MenuCmdFlag.VariableRecords;
                    ShowCompanies();
                    break;

                case KeyRefType.MasterPolicyGroup:
                    _CmdFlags = MenuCmdFlag.VariableFolder | MenuCmdFlag.IsReportView
                        | MenuCmdFlag.VariableRecords | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory | MenuCmdFlag.HasRelationships;
                    ShowPolicyGroups();
                    break;

                case KeyRefType.UserProductGroup:
                    _CmdFlags = MenuCmdFlag.VariableFolder | MenuCmdFlag.IsReportView
                        | MenuCmdFlag.VariableRecords | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory | MenuCmdFlag.HasRelationships;
                    ShowWorkgroups();
                    break;

                case KeyRefType.UserAccountCategory:
                    _CmdFlags = MenuCmdFlag.IsReportView | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory | MenuCmdFlag.HasRelationships;
                    // In market view, users get no VariableFolder or VariableRecords, so Delete
                    // stays disabled and the New User entries are left out of the menus below.
                    if (!ServerGlobals.IsMarketView) _CmdFlags |= MenuCmdFlag.VariableFolder | MenuCmdFlag.VariableRecords;
                    ShowUsers();
                    break;

                case KeyRefType.CriteriaFolder:
                    _CmdFlags = MenuCmdFlag.VariableFolder | MenuCmdFlag.HasHistory;
                    ShowFolders();
                    break;

                case KeyRefType.SecurityCriteria:
                    _CmdFlags = MenuCmdFlag.VariableFolder | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory;
                    ShowPolicies();
                    break;

                case KeyRefType.ServerSettingCategory:
                    _CmdFlags = MenuCmdFlag.IsReportView | MenuCmdFlag.VariableColumns | MenuCmdFlag.ExportAccessList
                        | MenuCmdFlag.HasAuditHistory | MenuCmdFlag.HasHistory;
                    ShowServerSettings();
                    break;
            }
        } // tvSecurity_AfterSelect -------------------------------

        /// <summary>
        /// A tree change is cancelled while a refresh is running. It is also cancelled when unsaved
        /// mapping changes exist (RefreshList) and SaveContext(true) returns false. Because
        /// &amp;&amp; binds tighter than ||, SaveContext is called only when RefreshList is set and
        /// no refresh is busy.
        /// </summary>
        private void tvSecurity_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            e.Cancel = _RefreshIsBusy
                || _CmdFlags.HasFlag(MenuCmdFlag.RefreshList) && !SaveContext(true);
        } // tvSecurity_BeforeSelect ---------------------------------

        private void tvSecurity_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            // A click on empty space gives a null node name. Keys that resolve to None, server
            // settings or criteria folders get no popup.
            KeyInfo key = new KeyInfo(tvSecurity.HitTest(e.Location).Node?.Name);
            if (key.RefType.EqualsAny
                (
                KeyRefType.None, KeyRefType.ServerSettingCategory, KeyRefType.CriteriaFolder
                )) return;

            // The popup is cleared before it is filled and again after ShowPopup returns. It holds
            // these items only while it is on screen.
            _CmdPopup.Clear();
            if (ServerGlobals.IsMultiTenant) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewCompany);
            // In composite view there is no New Policy Group entry, so the group separator moves
            // to New Workgroup instead.
            if (!_CompositeView) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewPolicyGroup, CommandBarControlOption.BeginGroup);
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewWorkgroup, _CompositeView ? CommandBarControlOption.BeginGroup : CommandBarControlOption.None);
            if (!ServerGlobals.IsMarketView) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewUser);
            _CmdPopup.ShowPopup();
            _CmdPopup.Clear();
        } // tvSecurity_MouseUp --------------------------------

        private void tvSecurity_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keyboard input is routed into the mouse-up handler, so a menu key opens the same
            // popup as a right-click.
            tvSecurity.SimulateMenuEvent(e, tvSecurity_MouseUp);
        } // tvSecurity_KeyUp -------------------------------

        /// <summary>
        /// Keeps the detail grids and the _Sel fields in line with rptClient's selection. Group
        /// rows are deselected before SelectedRows is counted, and rptPolicies is emptied on every
        /// change. A single row dispatches on its Tag type and returns early. Otherwise every _Sel
        /// field is cleared, and a small multi-selection is compared.
        /// </summary>
        private void rptClient_SelectionChanged(object sender, System.EventArgs e)
        {
            rptClient.DeselectGroupRows();

            rptPolicies.Records.DeleteAll();
            rptPolicies.Populate();

            if (rptClient.SelectedRows.Count  == 1)
            {
                var item = rptClient.SelectedRows[0].Record;
                if (item.Tag is PolicyGroup)
                {
                    _SelPolicyGroup = (PolicyGroup)item.Tag;
                    // ReadOnly follows the selected item. For example, selecting a system policy
                    // group sets it, and the Delete case in CmdBar1_UpdateEvent then turns off.
                    // Selecting a normal group clears it again.
                    _CmdFlags = _SelPolicyGroup.IsSystem ? _CmdFlags | MenuCmdFlag.ReadOnly : _CmdFlags & ~MenuCmdFlag.ReadOnly;
                    ShowPolicyMappings();
                    return;
                }
                else if (item.Tag is Workgroup)
                {
                    _SelWorkgroup = (Workgroup)item.Tag;
                    _CmdFlags = _SelWorkgroup.IsSystem ? _CmdFlags | MenuCmdFlag.ReadOnly : _CmdFlags & ~MenuCmdFlag.ReadOnly;
                    // In composite view, a non-system workgroup is shown through its default
                    // policy group's mappings. System workgroups, and every workgroup outside
                    // composite view, show workgroup mappings and effective policies instead.
                    if (_CompositeView && !_SelWorkgroup.IsSystem)
                    {
                        _SelPolicyGroup = _MngRef.GetDefaultPolicyGroup(_SelWorkgroup);
                        ShowPolicyMappings();
                        this.ToggleClientView(true, false);
                    }
                    else
                    {
                        _SelPolicyGroup = null;
                        ShowWorkgroupMappings();
                        ShowEffectivePolicies();
                        if (_CompositeView) this.ToggleClientView(true, true);
                    }
                    return;
                }
                else if (item.Tag is User)
                {
                    _SelUser = (User)item.Tag;
                    _CmdFlags = _SelUser.IsSystem ? _CmdFlags | MenuCmdFlag.ReadOnly : _CmdFlags & ~MenuCmdFlag.ReadOnly;
                    ShowUserMappings();
                    ShowEffectivePolicies();
                    return;
                }
                else if (item.Tag is CompanyInfo)
                {
                    _SelCompany = (CompanyInfo)item.Tag;
                    // The company whose code matches _AdminCompany is read-only, just like system
                    // companies. The comparison ignores case, so "ADMIN" and "admin" match.
                    if (_SelCompany.IsSystem || string.Compare(_SelCompany.Code, _AdminCompany, true) == 0)
                        _CmdFlags = _CmdFlags | MenuCmdFlag.ReadOnly;
                    else
                        _CmdFlags = _CmdFlags & ~MenuCmdFlag.ReadOnly;
                    ShowEffectivePolicies();
                    return;
                }
                else if (item.Tag is ServerSetting)
                {
                    // Server settings are only remembered for editing. They fill no detail grid.
                    _SelServerSetting = (ServerSetting)item.Tag;
                    return;
                }
                return;
            }
            // Reached with zero rows or several rows selected. Clearing every _Sel field keeps
            // later handlers from acting on a row that is no longer selected.
            _SelPolicyGroup = null;
            _SelWorkgroup = null;
            _SelUser = null;
            _SelCompany = null;
            _SelServerSetting = null;

            this.ShowPolicyColumns();
            switch (_SelKey.RefType)
            {
                case KeyRefType.MasterPolicyGroup:
                    this.ShowPolicyMappings();
                    break;
                case KeyRefType.UserProductGroup:
                    this.ShowWorkgroupMappings();
                    // Effective policies are built and compared only when the selection count
                    // passes IsBetween(2, 3). Larger multi-selections get the mapping view without
                    // a comparison.
                    if (rptClient.SelectedRows.Count.IsBetween(2, 3))
                        this.CompareEffectivePolicies
                            (_MngRef.BuildEffectivePolicies(rptClient.GetSelItems<Workgroup>(TriState.True)));
                    break;
                case KeyRefType.UserAccountCategory:
                    ShowUserMappings();
                    if (rptClient.SelectedRows.Count.IsBetween(2, 3))
                        this.CompareEffectivePolicies
                            (_MngRef.BuildEffectivePolicies(rptClient.GetSelItems<User>(TriState.True)));
                    break;
                case KeyRefType.PolicyGroupCategory:
                    if (rptClient.SelectedRows.Count.IsBetween(2, 3))
                        this.CompareEffectivePolicies
                            (_MngRef.BuildEffectivePolicies(rptClient.GetSelItems<CompanyInfo>(TriState.True)));
                    break;
            }
        } // rptClient_SelectionChanged --------------------------------------

        /// <summary>
        /// Builds the right-click menu for rptClient. The menu level depends on the node kind: True
        /// gives New, Open/Edit, Delete and the user-specific entries; Default (security criteria)
        /// gives only Copy, Paste and Report; False gives no menu. Master policy group folders are
        /// excluded before the switch runs.
        /// </summary>
        private void rptClient_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            _TreeFocus = false;
            if (e.GetMouseButtons() != MouseButtons.Right) return;

            ReportHitTestInfo hittest = rptClient.HitTest(e.x, e.y);
            if (hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea
                && _SelKey.RefType != KeyRefType.MstrPolicyGrpFolder)
            {
                TriState type;
                // Right-clicking empty space clears the selection, so the popup's commands act on
                // no row.
                if (hittest.Row == null) rptClient.SelectedRows.DeleteAll();

                type = TriState.False;
                switch (_SelKey.RefType)
                {
                    case KeyRefType.PolicyGroupCategory:
                    case KeyRefType.MasterPolicyGroup:
                    case KeyRefType.UserProductGroup:
                    case KeyRefType.UserAccountCategory:
                        type = TriState.True;
                        break;
                    case KeyRefType.SecurityCriteria:
                        type = TriState.Default;
                        break;
                    case KeyRefType.ServerSettingCategory:
                        type = TriState.True;
                        break;
                }
                if (type == TriState.False) return;

                _CmdPopup.Clear();
                if (type == TriState.True)
                {
                    switch (_SelKey.RefType)
                    {
                        case KeyRefType.PolicyGroupCategory:
                            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewCompany);
                            break;
                        case KeyRefType.MasterPolicyGroup:
                            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewPolicyGroup);
                            break;
                        case KeyRefType.UserProductGroup:
                            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewWorkgroup);
                            break;
                        case KeyRefType.UserAccountCategory:
                            if (!ServerGlobals.IsMarketView) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewUser);
                            break;
                    }
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.BeginGroup);
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
                    // Extra account actions appear only for a selected user whose
                    // AuthenticationMethod is Veldelia, and never in market view. Users get
                    // Password for their own account, and Revert for another user's account only
                    // if they may update Users.
                    if (!ServerGlobals.IsMarketView && _SelKey.RefType == KeyRefType.UserAccountCategory && _SelUser != null && _SelUser.AuthenticationMethod == AuthenticationMethod.Veldelia)
                    {
                        if (_MngRef.PolicyControl.UserId == _SelUser.Id)
                        {
                            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Password, CommandBarControlOption.BeginGroup);
                        }
                        else if (_MngRef.PolicyControl.CanUpdate(SecurityType.Users))
                        {
                            _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, CommandBarControlOption.BeginGroup);
                        }
                    }
                    if (_CmdFlags.HasFlag(MenuCmdFlag.HasRelationships))
                        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Relationships, "View &Relationships", CommandBarControlOption.BeginGroup);
                }
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.BeginGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Paste);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Report, CommandBarControlOption.BeginGroup);
                _CmdPopup.ShowPopup();
                _CmdPopup.Clear();
            }
            else if (hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                // A right-click on the header opens the column chooser for this grid, not a
                // command menu.
                _MngRef.Dialogs.ShowSelectColumns(rptClient,
                    ColumnMenuOption.ResetColumn | ColumnMenuOption.ToggleGroups | ColumnMenuOption.ToggleGroups |
                    ColumnMenuOption.GroupOrder | ColumnMenuOption.GroupOrder | ColumnMenuOption.ToggleGroups);
            }
        } // rptClient_MouseUpEvent -------------------------------

        /// <summary>
        /// A string Tag is a tree key. Setting SelectedNode to the matching node runs BeforeSelect
        /// and AfterSelect, just like a click in the tree. Other Tag types are stored in the
        /// matching _Sel field before their editor opens, because the Edit methods take no
        /// arguments. Group rows are ignored.
        /// </summary>
        private void rptClient_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            _TreeFocus = false;
            if (e.IsGroupRow()) return;

            if (e.row.Record.Tag is string)
            {
                tvSecurity.SelectedNode = tvSecurity.FindNode((string)e.row.Record.Tag, true);
            }
            else if (e.row.Record.Tag is PolicyGroup)
            {
                _SelPolicyGroup = (PolicyGroup)e.row.Record.Tag;
                this.EditPolicyGroup();
            }
            else if (e.row.Record.Tag is Workgroup)
            {
                _SelWorkgroup = (Workgroup)e.row.Record.Tag;
                this.EditWorkgroup();
            }
            else if (e.row.Record.Tag is CompanyInfo)
            {
                _SelCompany = (CompanyInfo)e.row.Record.Tag;
                this.EditCompany();
            }
            else if (e.row.Record.Tag is User)
            {
                _SelUser = (User)e.row.Record.Tag;
                this.EditUser();
            }
            else if (e.row.Record.Tag is ServerSetting)
            {
                _SelServerSetting = (ServerSetting)e.row.Record.Tag;
                this.EditServerSetting();
            }
        } // rptClient_RowDblClick -----------------------

        private void rptClient_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Key presses are passed to SelectRow, which moves the row selection.
            rptClient.SelectRow(e.GetKeyData());
        } // rptClient_KeyDown -------------------------------

        private void rptClient_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            rptClient.SimulateMenuEvent(e, rptClient_MouseUpEvent);
        } // rptClient_KeyUp ---------------------------------

        /// <summary>
        /// Marks input as being in rptItems so that Delete targets mappings. Button 0 opens the
        /// add-mapping menu, and button 1 adds a policy directly.
        /// </summary>
        private void rptItems_ItemButtonClick(object sender, AxXtremeReportControl._DReportControlEvents_ItemButtonClickEvent e)
        {
            _TreeFocus = true;
            switch (e.button.Index)
            {
                case 0:
                    _CmdPopup.Clear();
                    if (!_CompositeView) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.PolicyGroup);
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Workgroup);
                    // PasteUri's enabled state is fixed from the clipboard when the popup is
                    // built, not refreshed while it is open.
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri)
                        .Enabled = ClipboardManager.ContainsUris();
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Policies, CommandBarControlOption.BeginGroup);
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
                    _CmdPopup.ShowPopup();
                    _CmdPopup.Clear();
                    break;
                case 1:
                    AddPolicy();
                    break;
            }
        } // rptItems_ItemButtonClick -------------------------------

        private void rptClient_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            // Each drawn item is passed to HighlightFilter together with the current filter text.
            rptClient.HighlightFilter(e);
        }

        /// <summary>
        /// A left click on a check icon in column 1 flips it. Cells whose icon is neither Checked
        /// nor Unchecked are skipped. After a flip, RefreshList is set, which enables Save and
        /// makes BeforeSelect ask to save, and effective policies are recomputed when a user or
        /// workgroup is selected.
        /// </summary>
        private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            ReportHitTestInfo hittest = rptItems.HitTest(e.x, e.y);
            _TreeFocus = true;
            if (e.GetMouseButtons() == MouseButtons.Left && hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea
                && hittest.IsColumn(1) && hittest.HasItem() && !hittest.Item.Icon.EqualsNone(CmdIds.Checked, CmdIds.Unchecked))
            {
                // The new state is the opposite of the clicked cell only. With Shift, every
                // selected row gets that same state. For example, clicking a checked cell while
                // three mixed rows are selected unchecks all three.
                int icon = hittest.Item.Icon == CmdIds.Checked ? CmdIds.Unchecked : CmdIds.Checked;
                switch (_SelKey.RefType)
                {
                    case KeyRefType.UserAccountCategory:
                        if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0)
                            rptItems.SelectedRows.SetCheckIcon(1, icon);
                        else
                            hittest.Item.Icon = icon;
                        if (_SelUser != null)
                        {
                            _CmdFlags = _CmdFlags | MenuCmdFlag.RefreshList;
                            this.ShowEffectivePolicies();
                        }
                        break;
                    case KeyRefType.UserProductGroup:
                        if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0)
                            rptItems.SelectedRows.SetCheckIcon(1, icon);
                        else
                            hittest.Item.Icon = icon;
                        if (_SelWorkgroup != null)
                        {
                            _CmdFlags = _CmdFlags | MenuCmdFlag.RefreshList;
                            this.ShowEffectivePolicies();
                        }
                        break;
                }
            }
        }

        private void rptItems_SelectionChanging(object sender, AxXtremeReportControl._DReportControlEvents_SelectionChangingEvent e)
        {
            var hitTest = rptItems.HitTest();
            // Shift-clicks on the check column cancel the selection change. The rows already
            // selected therefore stay selected, and the Shift branch of the mouse-down handler
            // applies its icon to them.
            if (hitTest.IsColumn(1) && GdmGlobals.IsShiftPressed) e.cancel = true;
        }

        private void rptItems_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            ReportHitTestInfo hittest = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() != MouseButtons.Right) return;

            // The mapping menu is offered only while header rows are shown. Empty-space clicks
            // clear the selection first, as in rptClient.
            if (hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && rptItems.ShowHeaderRows)
            {
                if (hittest.Row == null) rptItems.SelectedRows.DeleteAll();
                _CmdPopup.Clear();
                if(!_CompositeView) _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.PolicyGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Workgroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri)
                    .Enabled = ClipboardManager.ContainsUris();
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Policies, CommandBarControlOption.BeginGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.BeginGroup);
                _CmdPopup.ShowPopup();
                _CmdPopup.Clear();
            }
            else if (hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.Dialogs.ShowSelectColumns(rptItems,
                    ColumnMenuOption.ResetColumn | ColumnMenuOption.ToggleGroups | ColumnMenuOption.ToggleGroups |
                    ColumnMenuOption.GroupOrder | ColumnMenuOption.GroupOrder | ColumnMenuOption.ToggleGroups);

            }
        } // rptItems_MouseUpEvent -------------------------------------

        /// <summary>
        /// Entering rptItems routes Delete to the mapping rows, and leaving it routes Delete back
        /// to rptClient.
        /// </summary>
        private void rptItems_Enter(object sender, System.EventArgs e)
        {
            _TreeFocus = true;
        }

        private void rptItems_Leave(object sender, System.EventArgs e)
        {
            _TreeFocus = false;
        }

        private void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
        }

        private void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        } // rptItems_KeyDownEvent ---------------------------------

        /// <summary>
        /// The menu key gives the same result as a right-click, which in this grid only opens the
        /// column chooser on the header.
        /// </summary>
        private void rptPolicies_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            rptPolicies.SimulateMenuEvent(e, rptPolicies_MouseUpEvent);
        }

        private void rptPolicies_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            _TreeFocus = false;
            if (e.GetMouseButtons() != MouseButtons.Right) return;

            ReportHitTestInfo hittest = rptPolicies.HitTest(e.x, e.y);
            if (hittest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.Dialogs.ShowSelectColumns(rptPolicies,
                    ColumnMenuOption.ResetColumn | ColumnMenuOption.ToggleGroups | ColumnMenuOption.ToggleGroups |
                    ColumnMenuOption.GroupOrder | ColumnMenuOption.GroupOrder | ColumnMenuOption.ToggleGroups);
            }
        }

        #endregion

        #region ItemControl Events
        /// <summary>
        /// Return in the policy box adds the typed policy, like item button 1.
        /// </summary>
        private void txtPolicy_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddPolicy();
            }
        }

        private void txtPolicy_LostFocus(object sender, System.EventArgs e)
        {
            // The extended style is switched on when the box gets focus and off when it loses
            // focus, so shortcuts are disabled only while the box is being typed in.
            txtPolicy.SetExtendedStyle(TextBoxStyle.DisableAllShortcuts, false);
        }

        private void txtPolicy_GotFocus(object sender, System.EventArgs e)
        {
            txtPolicy.SetExtendedStyle(TextBoxStyle.DisableAllShortcuts, true);
        }
        #endregion
    }
}
