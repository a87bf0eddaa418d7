/*
 * Manages security objects in a form that pairs a tree with report grids, filling rptClient with
 * one record per policy group or server setting, each tagged with its domain object. Policy
 * mappings of the selected group are listed in rptItems, and unsaved additions are written back
 * through SaveContext and SavePolicyMappings. The MenuCmdFlag.Context bit in _CmdFlags marks
 * pending edits: loading mappings or saving them clears it. Reports and audit reports are chosen
 * by _SelKey.RefType and the grid selection. The server setting list also serves an edit dialog
 * through IListNavigator, by moving the grid's focused row.
 */
namespace ObteTo.Gdm.Security
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using ObteTo.Gdm.API;
  using ObteTo.Gdm.Base;
  using ObteTo.Gdm.Core;
  using Ixbetia.WinAGL;
  using XtremeReportControl;
  using WinAcl = Ixbetia.WinACL;

  internal partial class frmSecurity : Form, IListNavigator<ServerSetting>
  {
    #region Private Variables

    /// <summary>
    /// Source of every collection, permission check, dialog and persistence call used by the form.
    /// </summary>
    private readonly SecurityManager _MngRef;
    private readonly string _AdminCompany;
    private readonly bool _CompositeView;

    private XtremeCommandBars.CommandBarEdit _CmdFilter;
    private XtremeCommandBars.CommandBar _CmdPopup;
    private SessionInfos _SessionInfos;
    /// <summary>
    /// Chooses which selected object ShowRelationships passes on; other values do nothing there.
    /// </summary>
    private SecurityType _SelType;
    private PolicyGroup _SelPolicyGroup;
    private Workgroup _SelWorkgroup;
    private User _SelUser;
    private CompanyInfo _SelCompany;
    private ServerSetting _SelServerSetting;
    /// <summary>
    /// Context marks unsaved mapping edits, and SaveContext returns at once without it. Composite
    /// hides the mapping header row and the add-policy box.
    /// </summary>
    private MenuCmdFlag _CmdFlags;
    /// <summary>
    /// RefType picks the branch in SaveContext, ShowAuditReport and ShowReport. Code is the company
    /// code used to filter groups, or the setting group passed to GetConfigurable.
    /// </summary>
    private KeyInfo _SelKey;
    private bool _TreeFocus;
    private bool _RefreshIsBusy;
    /// <summary>
    /// Set after a policy group is stored by SavePolicyMappings.
    /// </summary>
    private bool _Changed;

    #endregion

    private IContainer components;
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    internal AxXtremeDockingPane.AxDockingPane DkPane2;
    internal Panel pnlClient;
    internal Panel pnlItems;
    internal AxXtremeCommandBars.AxCommandBars CmdBar1;
    internal TreeView tvSecurity;
    internal AxXtremeReportControl.AxReportControl rptClient;
    internal AxXtremeReportControl.AxReportControl rptItems;
    internal TextBox txtPolicy;
    internal AxXtremeReportControl.AxReportControl rptPolicies;
    private Panel pnlPolicies;

    #region Private Functions

    /// <summary>
    /// Returns true when the caller may go on: nothing is pending, the user chose No, or the save
    /// succeeded. Returns false on Cancel or a failed save. With prompt set, any dialog result
    /// other than No or Cancel saves. RefTypes without mappings fall through to true.
    /// </summary>
    private bool SaveContext(bool prompt = false)
    {
      if ((_CmdFlags & MenuCmdFlag.Context) == 0 || tvSecurity.SelectedNode == null)
        return true;

      switch (_SelKey.RefType)
      {
        case KeyRefType.PolicyGroup:
          if (prompt)
          {
            switch (WinAcl.TaskDialog.Show(ResModule.LoadResString(147), WinAcl.TaskDialogIcon.Warning, WinAcl.TaskDialogButton.Yes | WinAcl.TaskDialogButton.No | WinAcl.TaskDialogButton.Cancel, null, null))
            {
              case WinAcl.TaskDialogButton.No:
                return true;

              case WinAcl.TaskDialogButton.Cancel:
                return false;

              default:
                return SavePolicyMappings();
            }
          }
          else
          {
            return SavePolicyMappings();
          }

        // With a prompt, composite view alone picks policy mappings and message 147. Without one,
        // a system workgroup is saved as workgroup mappings even in composite view.
        case KeyRefType.Workgroup:
          if (prompt)
          {
            switch (WinAcl.TaskDialog.Show(ResModule.LoadResString(_CompositeView ? 147 : 148), WinAcl.TaskDialogIcon.Warning, WinAcl.TaskDialogButton.Yes | WinAcl.TaskDialogButton.No | WinAcl.TaskDialogButton.Cancel, null, null))
            {
              case WinAcl.TaskDialogButton.No:
                return true;

              case WinAcl.TaskDialogButton.Cancel:
                return false;

              default:
                return _CompositeView ? SavePolicyMappings() : SaveWorkgroupMappings();
            }
          }
          else
          {
            return _CompositeView && !_SelWorkgroup.IsSystem ? SavePolicyMappings() : SaveWorkgroupMappings();
          }

        case KeyRefType.User:
          if (prompt)
          {
            switch (WinAcl.TaskDialog.Show(ResModule.LoadResString(149), WinAcl.TaskDialogIcon.Warning, WinAcl.TaskDialogButton.Yes | WinAcl.TaskDialogButton.No | WinAcl.TaskDialogButton.Cancel, null, null))
            {
              case WinAcl.TaskDialogButton.No:
                return true;

              case WinAcl.TaskDialogButton.Cancel:
                return false;

              default:
                return SaveUserMappings();
            }
          }
          else
          {
            return SaveUserMappings();
          }
      }

      return true;
    }

    private void ShowRelationships()
    {
      switch (_SelType)
      {
        case SecurityType.PolicyGroups:
          _MngRef.ShowRelationships(_SelPolicyGroup, null, true);
          break;

        case SecurityType.Workgroups:
          _MngRef.ShowRelationships(_SelWorkgroup, null, true);
          break;

        case SecurityType.Companies:
          _MngRef.ShowRelationships(_SelCompany, null, true);
          break;

        case SecurityType.Users:
          _MngRef.ShowRelationships(_SelUser, null, true);
          break;
      }
    }

    private void ShowAuditReport()
    {
      switch (_SelKey.RefType)
      {
        case KeyRefType.PolicyGroup:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.ShowAuditReport(_SelPolicyGroup.Uri, null, false);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.PolicyGroups.Count)
            _MngRef.ShowAuditReport(rptClient.GetSelUris(), null, true);
          else
            _MngRef.ShowAuditReport("policygroup://*", null, true);
          break;

        case KeyRefType.Workgroup:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.ShowAuditReport(_SelWorkgroup.Uri, null, false);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.Workgroups.Count)
            _MngRef.ShowAuditReport(rptClient.GetSelUris(), null, true);
          else
            _MngRef.ShowAuditReport("workgroup://*", null, true);
          break;

        case KeyRefType.Company:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.ShowAuditReport(_SelCompany.Uri, null, true);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.Users.Count)
            _MngRef.ShowAuditReport(rptClient.GetSelUris(), null, true);
          else
            _MngRef.ShowAuditReport("company://*", null, false);
          break;

        case KeyRefType.User:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.ShowAuditReport(_SelUser.Uri, null, true);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.Users.Count)
            _MngRef.ShowAuditReport(rptClient.GetSelUris(), null, true);
          else
            _MngRef.ShowAuditReport("user://*", null, false);
          break;

        case KeyRefType.CurrentUser:
          // Audits the current login's own policy URIs under its login id, regardless of grid
          // selection.
          _MngRef.ShowAuditReport(_MngRef.PolicyControl.GetPolicyUris(), _MngRef.PolicyControl.LoginId, null, true);
          break;

        case KeyRefType.ServerSetting:
          _MngRef.ShowAuditReport("setting://*", null, true);
          break;

        case KeyRefType.SupportLog:
          // Builds a setting URI from the key's code with a wildcard last part, so only that
          // setting group is audited.
          _MngRef.ShowAuditReport(UriBase.GetUri("setting", _SelKey.Code, "*"), null, true);
          break;
      }
    }

    private void ShowReport()
    {
      // Re-runs selection handling first, so the selected-object fields match the grid before the
      // branch below reads them.
      rptClient_SelectionChanged(rptClient, EventArgs.Empty);

      switch (_SelKey.RefType)
      {
        case KeyRefType.PolicyGroup:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_SelPolicyGroup), null, true);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.PolicyGroups.Count)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(rptClient.GetSelItems<PolicyGroup>()), null, true);
          else
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.PolicyGroups), null, true);
          break;

        case KeyRefType.Workgroup:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_SelWorkgroup), null, true);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.Workgroups.Count)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(rptClient.GetSelItems<Workgroup>()), null, true);
          else
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.Workgroups), null, true);
          break;

        case KeyRefType.Company:
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_SelCompany), null, true);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.PolicyGroups.Count)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(rptClient.GetSelItems<CompanyInfo>()), null, true);
          else
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.Companies), null, true);
          break;

        case KeyRefType.User:
          // A single user gets the user-policies report instead of a generic report task.
          if (rptClient.SelectedRows.Count == 1)
            _MngRef.ShowUserPoliciesReport(_SelUser);
          else if (rptClient.SelectedRows.Count > 0 && rptClient.SelectedRows.Count < _MngRef.Users.Count)
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(rptClient.GetSelItems<User>()), null, true);
          else
            _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.Users), null, true);
          break;

        case KeyRefType.CurrentUser:
          // Looks up the logged-in user by id and passes that login's own policies along with it.
          _MngRef.ShowUserPoliciesReport(_MngRef.Users.Find(_MngRef.PolicyControl.UserId), new Policies(_MngRef.PolicyControl.GetPolicies()));
          break;

        case KeyRefType.ServerSetting:
          _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.ServerSettings.GetConfigurable()), null, true);
          break;

        case KeyRefType.SupportLog:
          _MngRef.Transforms.ShowReport(new ObteTo.Gdm.Transforms.ReportTask(_MngRef.ServerSettings.GetConfigurable(_SelKey.Code)), null, true);
          break;
      }
    }

    /// <summary>
    /// DoEvents lets the hidden view and new columns repaint before the loop runs under the wait
    /// cursor.
    /// </summary>
    private void ShowServerSettings()
    {
      ToggleClientView(false, false);
      ShowMainColumns(SecurityType.ServerSettings);
      Application.DoEvents();

      using (new WaitCursor())
      {
        foreach (var item in _MngRef.ServerSettings.GetConfigurable(_SelKey.Code))
        {
          // Cell order is icon, Id, DisplayName, Value. EditServerSetting and UpdateSetting write
          // to cells 2 and 3, so the order must stay as is. The Tag carries the setting object.
          var rc = rptClient.Records.Add();
          rc.AddItem(string.Empty).Icon = 1814;
          rc.AddItem(item.Id);
          rc.AddItem(Strings.Trim(item.DisplayName));
          rc.AddItem(Strings.Trim(item.Value));
          rc.Tag = item;
        }

        rptClient.Populate();
        rptClient_SelectionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The dialog is owned by this form unless Ctrl and Shift are both held, in which case no owner
    /// is passed. Only on OK are the name and value read back from _SelServerSetting into the first
    /// selected row.
    /// </summary>
    private void EditServerSetting()
    {
      if (_MngRef.ShowEditServerSetting(_SelServerSetting, !(GdmGlobals.IsCtrlPressed && GdmGlobals.IsShiftPressed) ? this : null) != DialogResult.OK)
        return;

      var rc = rptClient.SelectedRows[0].Record;
      rc[2].Value = Strings.Trim(_SelServerSetting.DisplayName);
      rc[3].Value = Strings.Trim(_SelServerSetting.Value);

      rptClient.Populate();
      rptClient.Select();
      rptClient_SelectionChanged(this, EventArgs.Empty);
    }

    ServerSetting IListNavigator<ServerSetting>.GetCurrent()
    {
      return GetCurrentSetting();
    }

    public ServerSetting GetCurrentSetting()
    {
      return _SelServerSetting;
    }

    ServerSetting IListNavigator<ServerSetting>.GetNext()
    {
      return GetNextSetting();
    }

    /// <summary>
    /// Moves focus one row down and returns the current-setting field. Returns null, without
    /// moving, when no row is focused or the focused row is last.
    /// </summary>
    public ServerSetting GetNextSetting()
    {
      if (!HasNextSetting)
        return null;

      rptClient.Navigator.MoveDown(false);
      return GetCurrentSetting();
    }

    ServerSetting IListNavigator<ServerSetting>.GetPrevious()
    {
      return GetPreviousSetting();
    }

    public ServerSetting GetPreviousSetting()
    {
      if (!HasPreviousSetting)
        return null;

      rptClient.Navigator.MoveUp(false);
      return GetCurrentSetting();
    }

    bool IListNavigator<ServerSetting>.HasNext
    {
      get { return HasNextSetting; }
    }

    public bool HasNextSetting
    {
      // With 5 rows, focused index 3 gives true and index 4 gives false. No focused row gives
      // false.
      get { return rptClient.FocusedRow != null && rptClient.FocusedRow.Index < rptClient.Rows.Count - 1; }
    }

    bool IListNavigator<ServerSetting>.HasPrevious
    {
      get { return HasPreviousSetting; }
    }

    public bool HasPreviousSetting
    {
      // True only for a focused row past index 0.
      get { return rptClient.FocusedRow != null && rptClient.FocusedRow.Index > 0; }
    }

    void IListNavigator<ServerSetting>.Update(ServerSetting item)
    {
      UpdateSetting(item);
    }

    /// <summary>
    /// Only the Value cell of the first selected row is rewritten, so a row must be selected when
    /// this is called.
    /// </summary>
    public void UpdateSetting(ServerSetting item)
    {
      rptClient.SelectedRows[0].Record[3].Value = Strings.Trim(item.Value);
      rptClient.Populate();
    }

    /// <summary>
    /// In multi-tenant mode only groups whose CompanyCode equals the key's code, ignoring case, are
    /// listed. Otherwise every group is listed. Cell order is icon, shield, link, Id, Name,
    /// company, permission, description.
    /// </summary>
    private void ShowPolicyGroups()
    {
      ToggleClientView(true, true);
      ShowMainColumns(SecurityType.PolicyGroups);
      txtPolicy.SetCueBanner("Click here to add a new Policy");
      Application.DoEvents();

      using (new WaitCursor())
      {
        bool showShieldIcon = false;

        foreach (var pg in _MngRef.PolicyGroups.Where(pg => !ServerGlobals.IsMultiTenant || string.Compare(_SelKey.Code, pg.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0))
        {
          var rc = rptClient.Records.Add();
          rc.AddItem(string.Empty).Icon = 1607;

          // The shield column (index 1) is shown only if at least one row's SetColumnShield
          // returned true for its permission.
          if (rc.AddItem(string.Empty)
            .SetColumnShield(_MngRef.PolicyControl.GetPermission(pg.Uri)))
            showShieldIcon = true;

          // The link cell reflects whether any workgroup maps this group.
          rc.AddItem(string.Empty)
            .SetLinkState(_MngRef.Workgroups.IsMapped(pg), null);

          rc.AddItem(pg.Id);
          rc.AddItem(Strings.Trim(pg.Name));
          // The company name is looked up by code, with the user list's name for that code passed
          // as the second argument.
          rc.AddItem(Strings.Trim(_MngRef.Companies.GetName(pg.CompanyCode, _MngRef.Users.GetCompanyName(pg.CompanyCode))));
          rc.AddItem(pg.Permission.GetPermissionText());
          rc.AddItem(Strings.Trim(pg.Description));

          // System groups are drawn grayed and bold.
          if (pg.IsSystem)
          {
            rc.SetGrayed(true);
            rc.SetBold(true);
          }

          rc.Tag = pg;
        }

        rptClient.Columns.Find(1).Visible = showShieldIcon;
        rptClient.Populate();
        rptClient_SelectionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Lists the selected group's policies in URI order, each record tagged with its Policy.
    /// Composite mode hides the header row and the add box. With no selected group both are hidden
    /// and the grid stays empty.
    /// </summary>
    private void ShowPolicyMappings()
    {
      ShowClientColumns(SecurityType.Policies);

      if (_SelPolicyGroup != null)
      {
        foreach (var policy in _SelPolicyGroup.Policies.OrderBy(pl => pl.Uri))
        {
          var rc = rptItems.Records.Add();
          rc.AddItem(string.Empty).Icon = 1605;
          rc.AddItem(Strings.Trim(policy.Uri));
          rc.Tag = policy;
        }

        rptItems.ShowHeaderRows = !_CmdFlags.HasFlag(MenuCmdFlag.Composite);
        txtPolicy.Visible = !_CmdFlags.HasFlag(MenuCmdFlag.Composite);
      }
      else
      {
        txtPolicy.Visible = false;
        rptItems.ShowHeaderRows = false;
      }

      rptItems.Populate();
      // A freshly loaded list has no pending edits, so the Context bit is cleared.
      _CmdFlags &= ~MenuCmdFlag.Context;
    }

    /// <summary>
    /// Policy group update rights are checked first. New policies are taken as grid records whose
    /// Policy has Id 0 and are appended to a clone, so the selected group is untouched until the
    /// update succeeds. Example: the group holds 4 policies and the grid adds 2 unsaved ones; the
    /// clone has 6 &gt; 4, so it is stored. With no new rows the counts match and the method
    /// succeeds without storing.
    /// </summary>
    private bool SavePolicyMappings()
    {
      if (_MngRef.PolicyControl.CanUpdate(SecurityType.PolicyGroups))
      {
        var pg = _SelPolicyGroup.Clone();
        pg.Policies.AddRange(rptItems.Records.Cast<ReportRecord>()
          .Select(rc => rc.Tag as Policy).Where(pl => pl.Id == 0));

        if (pg.Policies.Count > _SelPolicyGroup.Policies.Count)
        {
          if (_MngRef.PolicyControl.CanUpdate(pg.Uri))
          {
            // On failure the Context bit stays set, so the pending rows remain unsaved.
            if (!_MngRef.UpdatePolicyGroup(ref pg))
              return false;

            // Reconciles the grid with the selected group's policy list after the update.
            SyncPolicies(_SelPolicyGroup.Policies);
            rptClient_SelectionChanged(this, EventArgs.Empty);

            _CmdFlags &= ~MenuCmdFlag.Context;
            this._Changed = true;
            return true;
          }
          else
          {
            // Rights on this specific group are missing; the selection is refreshed and false
            // returned with the edits still pending.
            ErrorDialog.Show(GenericError.AccessDenied, _SelPolicyGroup.Uri, WinAcl.TaskDialogIcon.None, WinAcl.TaskDialogButton.OK, null, null);
            rptClient_SelectionChanged(this, EventArgs.Empty);
          }
        }
        else
        {
          _CmdFlags &= ~MenuCmdFlag.Context;
          return true;
        }
      }
      else
      {
        ErrorDialog.Show(GenericError.AccessDenied, WinAcl.TaskDialogIcon.None, WinAcl.TaskDialogButton.OK, null, null);
      }

      return false;
    }

    /// <summary>
    /// Nothing changes unless the add dialog returns OK. The new group is then read from the
    /// manager's selected group.
    /// </summary>
    private void AddPolicyGroup()
    {
      if (_MngRef.ShowAddPolicyGroup(_SelKey.Code) != DialogResult.OK)
        return;

      var policyGroup = _MngRef.SelPolicyGroup;

      // A row is added in place only when the grid already shows policy groups and the new group
      // belongs to the listed company, or the system is not multi-tenant. Its shield and link
      // cells are left empty.
      if (_SelKey.RefType == KeyRefType.PolicyGroup &&
        (!ServerGlobals.IsMultiTenant ||
        string.Compare(_SelKey.Code, policyGroup.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0))
      {
        var rc = rptClient.Records.Add();
        rc.AddItem(string.Empty).Icon = 1607;
        rc.AddItem(string.Empty);
        rc.AddItem(string.Empty);
        rc.AddItem(policyGroup.Id);
        rc.AddItem(Strings.Trim(policyGroup.Name));
        rc.AddItem(Strings.Trim(_MngRef.Companies.GetName(policyGroup.CompanyCode, _MngRef.Users.GetCompanyName(policyGroup.CompanyCode))));
        rc.AddItem(policyGroup.Permission.GetPermissionText());
        rc.AddItem(Strings.Trim(policyGroup.Description));
        rc.Tag = policyGroup;

        rptClient.Populate();
        rptClient.SelectRow(rc);
      }
      else
      {
        // Otherwise the policy group node for the key's company is selected in the tree. A grid
        // row whose group Id matches the new one is then selected, if there is one.
        tvSecurity.SelectedNode = tvSecurity.FindNode(KeyInfo.GetKey(KeyRefType.PolicyGroup, _SelKey.Code), true);
        var rc = rptClient.Records.Cast<ReportRecord>().FirstOrDefault(p => (p.Tag as PolicyGroup).Id == policyGroup.Id);

        if (rc != null)
          rptClient.SelectRow(rc);
      }

      // Focuses the grid and re-runs selection handling for whichever row ended up selected.
      rptClient.Select();
      rptClient_SelectionChanged(this, EventArgs.Empty);
    }

    #endregion
  }
}
