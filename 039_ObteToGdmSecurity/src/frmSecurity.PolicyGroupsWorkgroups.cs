/*
 * Handles the policy group and workgroup commands of the security form: listing workgroups,
 * editing and deleting policy groups and workgroups, adding workgroups, and showing and saving
 * which policy groups a workgroup is mapped to. Rows in rptClient share one column layout (0 type
 * icon, 1 permission shield, 2 mapping link, 3 Id, 4 name, 5 company, 6 permission text, 7
 * description) and keep their domain object in Tag. Each successful change updates the affected
 * row in place, calls rptClient_SelectionChanged so dependent panes follow the new state, and sets
 * _Changed. In the mapping pane rptItems, the column 1 icon holds each row's mapped state until
 * SaveWorkgroupMappings compares it with the workgroup and sends only the differences.
 */
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Security {
    internal partial class frmSecurity : System.Windows.Forms.Form, IListNavigator<ServerSetting> {
        #region Policy Group Event Handlers
        /// <summary>
        /// Only an OK result from the edit dialog changes anything; columns 4 to 7 of the first
        /// selected row are then rewritten from the edited object, so the list shows the change
        /// without a reload.
        /// </summary>
        private void EditPolicyGroup() {
            if (_MngRef.ShowEditPolicyGroup(_SelPolicyGroup) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            var r = rptClient.SelectedRows[0].Record;
            r[4].Value = Strings.Trim(_SelPolicyGroup.Name);
            // Every company column in this file is filled by this same expression, so a change to
            // how company names are shown must be made at each of them.
            r[5].Value = Strings.Trim(_MngRef.Companies.GetName(_SelPolicyGroup.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, _SelPolicyGroup.CompanyCode)));
            r[6].Value = _SelPolicyGroup.Permission.GetPermissionText();
            r[7].Value = Strings.Trim(_SelPolicyGroup.Description);
            rptClient.Populate();
            rptClient.Select();
            // The edited group's policies are passed to SyncPolicies before the selection event is
            // raised, so that handler sees them.
            SyncPolicies(_SelPolicyGroup.Policies);
            rptClient_SelectionChanged(this, System.EventArgs.Empty);
            _Changed = true;
        }

        /// <summary>
        /// The type-level delete right is checked first, then the user confirms, and only then is
        /// each selected group checked, so a user can confirm and still get a denial.
        /// </summary>
        private void DeletePolicyGroup() {
            if (_MngRef.PolicyControl.CanDelete(SecurityType.PolicyGroups)) {
                var policyGroups = rptClient.GetSelItems<PolicyGroup>().ToArray();
                // One selected row gets confirmation text 132 with the group name; several rows
                // get text 133 with the row count.
                if (rptClient.SelectedRows.Count == 1) {
                    var policyGroup = policyGroups.First();
                    if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(132, policyGroup.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.YesNo) == Ixbetia.WinACL.TaskDialogButton.No) {
                        return;
                    }
                    if (policyGroup.IsSystem || !_MngRef.PolicyControl.CanDelete(policyGroup.Uri)) {
                        ErrorDialog.Show(GenericError.DeleteDenied, _SelPolicyGroup.Uri);
                        return;
                    }
                } else {
                    if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(133, rptClient.SelectedRows.Count), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.YesNo) == Ixbetia.WinACL.TaskDialogButton.No) {
                        return;
                    }
                    // A single system group or one without delete rights stops the whole range,
                    // and nothing is deleted.
                    if (policyGroups.Any(pg => pg.IsSystem || !_MngRef.PolicyControl.CanDelete(pg.Uri))) {
                        ErrorDialog.Show(GenericError.DeleteRangeDenied);
                        return;
                    }
                }
                // On success the selection moves to the previous row; on failure RefreshAll
                // reloads the view so the list matches what is stored.
                if (_MngRef.DeletePolicyGroups(policyGroups.GetIds())) {
                    rptClient.ExecSelCmd(ListSelectMethod.SelectPrevious);
                    rptClient.ToggleColumn(1);
                    rptClient_SelectionChanged(this, System.EventArgs.Empty);
                    _Changed = true;
                } else {
                    RefreshAll();
                }
            } else {
                ErrorDialog.Show(GenericError.DeleteDenied);
            }
        }
        #endregion
        #region Workgroup Event Handlers
        private void ShowWorkgroups() {
            ToggleClientView(true, !_CompositeView);
            ShowMainColumns(SecurityType.Workgroups);
            // DoEvents lets the form repaint the new columns before the loop runs under the wait
            // cursor.
            System.Windows.Forms.Application.DoEvents();
            using (new WaitCursor()) {
                var showShield = false;
                // In multi-tenant mode only workgroups whose CompanyCode equals _SelKey.Code,
                // ignoring case, are listed, so "a1" matches "A1"; otherwise every workgroup is
                // listed.
                foreach (var w in _MngRef.Workgroups.Where(wg => !ServerGlobals.IsMultiTenant || string.Compare(_SelKey.Code, wg.CompanyCode, System.StringComparison.OrdinalIgnoreCase) == 0)) {
                    var r = rptClient.Records.Add();
                    r.AddItem(string.Empty).Icon = 1609;
                    // showShield only ever goes from false to true, so once one row needs a shield
                    // the column stays visible.
                    if (r.AddItem(string.Empty).SetColumnShield(_MngRef.PolicyControl.GetPermission(w.Uri))) {
                        showShield = true;
                    }
                    r.AddItem(string.Empty).SetLinkState(ResModule.IsMapped(w));
                    r.AddItem(w.Id);
                    r.AddItem(Strings.Trim(w.Name));
                    r.AddItem(Strings.Trim(_MngRef.Companies.GetName(w.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, w.CompanyCode))));
                    // The permission text is the bitwise OR of the permissions of all mapped
                    // policy groups; an Id that Find cannot resolve adds Permission.None, so
                    // mapped groups with Read and Write give Read|Write.
                    r.AddItem(w.PolicyGroups.Aggregate(Permission.None, (pm, pg) => pm | (_MngRef.PolicyGroups.Find(pg.Id)?.Permission ?? Permission.None)).GetPermissionText());
                    r.AddItem(Strings.Trim(w.Description));
                    if (w.IsSystem) {
                        r.SetGrayed(true);
                        r.SetBold(true);
                    }
                    // Visibility is set on every pass, and the last pass reflects all rows; with
                    // no matching workgroups the column's visibility is left as it was.
                    rptClient.Columns.Find(1).Visible = showShield;
                    r.Tag = w;
                }
                rptClient.Populate();
                rptClient_SelectionChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion
        #region Workgroup Mapping Event Handlers
        private void ShowWorkgroupMappings() {
            // With no workgroup selected, no rows are added and the pane is populated as it
            // stands.
            ShowClientColumns(SecurityType.PolicyGroups);
            if (_SelWorkgroup != null) {
                foreach (var pg in _MngRef.GetPolicyGroups(_SelWorkgroup)) {
                    var r = rptItems.Records.Add();
                    r.AddItem(string.Empty).Icon = 1607;
                    // Icon 1702 marks a mapped group and 1703 an unmapped one; until the mappings
                    // are saved, these icons are the only record of the user's edits.
                    r.AddItem(string.Empty).Icon = _SelWorkgroup.PolicyGroups.Contains(pg.Id) ? 1702 : 1703;
                    r.AddItem(pg.Id);
                    r.AddItem(Strings.Trim(pg.Name));
                    // GroupPriority is 0 for groups of the workgroup's own company, compared
                    // ignoring case, and a positive number for any other company, because Math.Abs
                    // drops the sign of string.Compare.
                    r.AddItem(Strings.Trim(_MngRef.Companies.GetName(pg.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, pg.CompanyCode)))).GroupPriority = System.Math.Abs(string.Compare(_SelWorkgroup.CompanyCode, pg.CompanyCode, System.StringComparison.OrdinalIgnoreCase));
                    r.AddItem(pg.Permission.GetPermissionText());
                    r.AddItem(Strings.Trim(pg.Description));
                    if (pg.IsSystem) {
                        // System policy groups shown for a system workgroup get the locked icons.
                        // 1702 becomes 1704 and 1703 becomes 1705. SaveWorkgroupMappings treats
                        // 1704 as mapped, like 1702.
                        if (_SelWorkgroup.IsSystem) {
                            r[1].Icon = (r[1].Icon == 1702) ? 1704 : 1705;
                        }
                        r.SetGrayed(true);
                        r.SetBold(true);
                    }
                    r.Tag = pg;
                }
            }
            rptItems.Populate();
            // The pane now matches the stored mapping, so SaveAll is cleared and there is nothing
            // to save.
            _CmdFlags &= ~MenuCmdFlag.SaveAll;
        }

        /// <summary>
        /// Returns true when the mapping was saved, when nothing changed, or when the save is
        /// refused because the user belongs to the workgroup; returns false when rights are denied
        /// or MapPolicyGroups fails.
        /// </summary>
        private bool SaveWorkgroupMappings() {
            if (_MngRef.PolicyControl.CanUpdate(SecurityType.Workgroups)) {
                // The mapping of a workgroup that the current user belongs to is not saved; the
                // else branch shows message 128 and clears SaveAll.
                if (_SelWorkgroup.FindUser(_MngRef.PolicyControl.UserId) == null) {
                    var mapIds = new Int32Collection();
                    var unmapIds = new Int32Collection();
                    var lst = new System.Collections.Generic.HashSet<PolicyGroup>();
                    foreach (var r in rptItems.Records.Cast<XtremeReportControl.ReportRecord>()) {
                        var pg = (PolicyGroup)r.Tag;
                        // Only rows whose icon is 1702 or the locked 1704 count as mapped. Each row is
                        // compared with the workgroup's current list, so only real changes go into
                        // mapIds or unmapIds.
                        if (r[1].Icon == 1702 || r[1].Icon == 1704) {
                            if (!_SelWorkgroup.PolicyGroups.Contains(pg.Id)) {
                                mapIds.Add(pg.Id);
                            }
                        } else if (_SelWorkgroup.PolicyGroups.Contains(pg.Id)) {
                            unmapIds.Add(pg.Id);
                        }
                        // lst collects every policy group shown in the pane, for the unmapping
                        // step below.
                        lst.Add(pg);
                    }
                    // Groups mapped to the workgroup but not shown in the pane are unmapped as
                    // well: with current mapping {3,5,9}, rows 3 (1702), 5 (1703) and 7 (1702),
                    // and group 9 not listed, mapIds is {7} and unmapIds becomes {5,9}.
                    unmapIds.AddRange(_MngRef.PolicyGroups.Where(pg => !lst.Contains(pg) && _SelWorkgroup.PolicyGroups.Contains(pg.Id)).Select(pg => pg.Id));
                    if (mapIds.Count > 0 || unmapIds.Count > 0) {
                        if (_MngRef.PolicyControl.CanUpdate(_SelWorkgroup.Uri)) {
                            // After a successful save, the workgroup row in rptClient gets a fresh
                            // link state and permission text computed from its new mapping.
                            if (_MngRef.MapPolicyGroups(mapIds, unmapIds, _SelWorkgroup)) {
                                var r = rptClient.GetSelRecord();
                                var wg = r.GetItem<Workgroup>();
                                r[2].SetLinkState(ResModule.IsMapped(wg));
                                r[6].Value = wg.PolicyGroups.Aggregate(Permission.None, (pm, pg) => pm | (_MngRef.PolicyGroups.Find(pg.Id)?.Permission ?? Permission.None)).GetPermissionText();
                                rptClient.Redraw();
                                rptClient_SelectionChanged(this, System.EventArgs.Empty);
                                _CmdFlags &= ~MenuCmdFlag.SaveAll;
                                _Changed = true;
                                return true;
                            } else {
                                // SaveAll stays set, so the save can be tried again.
                                return false;
                            }
                        } else {
                            // After this denial, control falls through to return false with
                            // SaveAll still set.
                            ErrorDialog.Show(GenericError.UpdateDenied, _SelWorkgroup.Uri);
                            rptClient_SelectionChanged(this, System.EventArgs.Empty);
                        }
                    } else {
                        _CmdFlags &= ~MenuCmdFlag.SaveAll;
                        return true;
                    }
                } else {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(128), Ixbetia.WinACL.TaskDialogIcon.Error, Ixbetia.WinACL.TaskDialogButton.OK);
                    rptClient_SelectionChanged(this, System.EventArgs.Empty);
                    _CmdFlags &= ~MenuCmdFlag.SaveAll;
                    return true;
                }
            } else {
                ErrorDialog.Show(GenericError.UpdateDenied);
            }
            return false;
        }
        #endregion
        #region Workgroup Event Handlers
        /// <summary>
        /// The add dialog is opened for the company code of the selected tree key, and the new
        /// workgroup is read back from _MngRef.SelWorkgroup.
        /// </summary>
        private void AddWorkgroup() {
            if (_MngRef.ShowAddWorkgroup(_SelKey.Code) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            var workgroup = _MngRef.SelWorkgroup;
            // The row is appended directly only when the tree shows a workgroup node of the
            // matching company, or when the mode is not multi-tenant; the shield column stays
            // empty because no permission is computed here.
            if (_SelKey.RefType == KeyRefType.Workgroup && (!ServerGlobals.IsMultiTenant || string.Compare(_SelKey.Code, workgroup.CompanyCode, System.StringComparison.OrdinalIgnoreCase) == 0)) {
                var r = rptClient.Records.Add();
                r.AddItem(string.Empty).Icon = 1609;
                r.AddItem(string.Empty);
                r.AddItem(string.Empty).SetLinkState(ResModule.IsMapped(workgroup));
                r.AddItem(workgroup.Id);
                r.AddItem(Strings.Trim(workgroup.Name));
                r.AddItem(Strings.Trim(_MngRef.Companies.GetName(workgroup.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, workgroup.CompanyCode))));
                r.AddItem(workgroup.PolicyGroups.Aggregate(Permission.None, (pm, pg) => pm | (_MngRef.PolicyGroups.Find(pg.Id)?.Permission ?? Permission.None)).GetPermissionText());
                r.AddItem(Strings.Trim(workgroup.Description));
                r.Tag = workgroup;
                rptClient.Populate();
                rptClient.SelectRow(r);
            } else {
                // Otherwise the tree moves to the workgroup node of _SelKey.Code, and the new
                // workgroup's row is found by Id and selected; if none matches, the selection is
                // left alone.
                tvSecurity.SelectedNode = tvSecurity.FindNode(KeyInfo.GetKey(KeyRefType.Workgroup, _SelKey.Code));
                var r = rptClient.Records.Cast<XtremeReportControl.ReportRecord>().FirstOrDefault(p => ((Workgroup)p.Tag).Id == workgroup.Id);
                if (r != null) {
                    rptClient.SelectRow(r);
                }
            }
            rptClient.Select();
            rptClient_SelectionChanged(this, System.EventArgs.Empty);
            _Changed = true;
        }

        /// <summary>
        /// Works like EditPolicyGroup, but also refreshes the link state in column 2 and recomputes
        /// the permission column from the mapped policy groups.
        /// </summary>
        private void EditWorkgroup() {
            if (_MngRef.ShowEditWorkgroup(_SelWorkgroup) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            var r = rptClient.SelectedRows[0].Record;
            r[2].SetLinkState(ResModule.IsMapped(_SelWorkgroup));
            r[4].Value = Strings.Trim(_SelWorkgroup.Name);
            r[5].Value = Strings.Trim(_MngRef.Companies.GetName(_SelWorkgroup.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, _SelWorkgroup.CompanyCode)));
            r[6].Value = _SelWorkgroup.PolicyGroups.Aggregate(Permission.None, (pm, pg) => pm | (_MngRef.PolicyGroups.Find(pg.Id)?.Permission ?? Permission.None)).GetPermissionText();
            r[7].Value = Strings.Trim(_SelWorkgroup.Description);
            rptClient.Populate();
            rptClient.Select();
            rptClient_SelectionChanged(this, System.EventArgs.Empty);
            _Changed = true;
        }

        private void DeleteWorkgroup() {
            if (_MngRef.PolicyControl.CanDelete(SecurityType.Workgroups)) {
                var workgroups = rptClient.GetSelItems<Workgroup>().ToArray();
                // Cascade is decided before any dialog: it holds in the composite view, or in the
                // extended version with Ctrl pressed when the current user belongs to none of the
                // selected workgroups.
                var cascade = (_CompositeView || (CommandLineArgs.Current.IsExtendedVersion && GdmGlobals.IsCtrlPressed && workgroups.All(wg => wg.FindUser(_MngRef.PolicyControl.UserId) == null)));
                if (workgroups.Length == 1) {
                    var workgroup = workgroups.First();
                    if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(130, workgroup.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.YesNo) == Ixbetia.WinACL.TaskDialogButton.No) {
                        return;
                    }
                    if (workgroup.IsSystem || !_MngRef.PolicyControl.CanDelete(workgroup.Uri)) {
                        ErrorDialog.Show(GenericError.DeleteDenied, workgroup.Uri);
                        return;
                    }
                } else {
                    if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(131, workgroups.Length), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.YesNo) == Ixbetia.WinACL.TaskDialogButton.No) {
                        return;
                    }
                    // One system workgroup or one without delete rights blocks the whole
                    // selection, and nothing is deleted.
                    if (workgroups.Any(wg => wg.IsSystem || !_MngRef.PolicyControl.CanDelete(wg.Uri))) {
                        ErrorDialog.Show(GenericError.DeleteRangeDenied);
                        return;
                    }
                }
                if (_MngRef.DeleteWorkgroups(workgroups.GetIds())) {
                    if (cascade) {
                        // Only policy groups not mapped to any workgroup in _MngRef.Workgroups
                        // that contains the current user are removed: if a deleted workgroup had
                        // groups {2,4} and such a workgroup still maps 4, only 2 is deleted.
                        var pgIds = workgroups.SelectMany(w => w.PolicyGroups).Where(pg => !_MngRef.Workgroups.Any(w => w.PolicyGroups.Contains(pg.Id) && w.Users.Contains(_MngRef.PolicyControl.UserId))).Select(pg => pg.Id).Distinct().ToArray();
                        if (pgIds.Length > 0) {
                            // The result of this call is not checked; the list update below runs
                            // either way.
                            _MngRef.DeletePolicyGroups(pgIds);
                        }
                    }
                    rptClient.ExecSelCmd(ListSelectMethod.SelectPrevious);
                    rptClient.ToggleColumn(1);
                    rptClient_SelectionChanged(this, System.EventArgs.Empty);
                    _Changed = true;
                } else {
                    RefreshAll();
                }
            } else {
                ErrorDialog.Show(GenericError.DeleteDenied);
            }
        }
        #endregion
    }
}
