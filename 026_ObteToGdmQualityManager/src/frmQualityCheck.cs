/*
 * Edits a data quality check in a dialog and either saves it through the manager or hands it back.
 * The constructor stores a clone of the given check, or a new Unspecified one, in _Check. On Load,
 * InitializeCheck fills the controls from it and builds the rule grids through InitializeRules,
 * AddRule and AddRuleProperty, which also fill the node lists _SelRules and _SelApprovalRules.
 * Control edits only enable OK. Grid edits write into the NodeItem behind each row and set
 * _RulesChanged. OK and Test call SyncChanges to copy the controls and node lists back onto
 * _Check; OK then calls CanCommit, which validates before the create or update.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;
using XtremePropertyGrid;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using AxXtremePropertyGrid;

namespace ObteTo.Gdm.QualityManager
{
  internal partial class frmQualityCheck : Form
  {
    #region Private

    /// <summary>
    /// Supplies the pickers, type lists, policy checks and server calls. Pickers return their
    /// choice through its Sel* properties, such as SelRule, SelGroup and SelDataQuality.
    /// </summary>
    private readonly QualityManager _Manager;
    /// <summary>
    /// Obtained once in the constructor. CanCommit raises it with DialogAction.Checking, and a
    /// handler can veto the commit by setting Cancel. When it is null, that step is skipped.
    /// </summary>
    private readonly DialogActionEventHandler _Callback;
    /// <summary>
    /// The check being edited: a clone of the check passed in, or a fresh Unspecified check. Every
    /// read and write in this form goes to it.
    /// </summary>
    private readonly AutomaticDataQuality _Check;
    /// <summary>
    /// Taken from the passed check before cloning. It picks the rule package and the rule picker
    /// for the Rules tab, while the Approvals tab always uses Manual.
    /// </summary>
    private readonly QualityCheckType _Type;
    /// <summary>
    /// True only for a check already stored (Id &gt; 0) that the policy does not let the user
    /// update. It blocks the update on OK, hides the remove buttons and picker buttons, and makes
    /// property rows read-only.
    /// </summary>
    private readonly bool _ReadOnly;
    /// <summary>
    /// The caller's mode. ReadOnly has the same effect as _ReadOnly on the grids, and
    /// EditSimulatedCheck locks the source combos in InitializeCheck.
    /// </summary>
    private readonly GqmMsg _Msg;
    /// <summary>
    /// One NodeItem per rule on the Rules grid, named by rule name, with one child per rule
    /// property. SyncChanges rebuilds _Check.Rules and _Check.Properties from this list, not from
    /// the grid.
    /// </summary>
    private readonly NodeItems _SelRules = new NodeItems();
    /// <summary>
    /// Same as _SelRules, but for the Approvals grid. The duplicate check in AddRule looks in both
    /// lists.
    /// </summary>
    private readonly NodeItems _SelApprovalRules = new NodeItems();
    /// <summary>
    /// Set by any rule add, removal, copy or property edit, and reset at the end of
    /// InitializeRules. SyncChanges rewrites Rules and Properties only while it is true, so
    /// untouched rules keep the values they were loaded with.
    /// </summary>
    private bool _RulesChanged;
    /// <summary>
    /// Id of the group last chosen in the secondary combo while the primary source is Group (3). It
    /// starts at 0, the blank entry, and is restored when the group browser is cancelled.
    /// </summary>
    private int _SelGroupId;
    /// <summary>
    /// Guards cmbSecondary_SelectedIndexChanged against re-entry. Selecting the new group entry
    /// inside that handler raises the event again, and without this flag the browser would reopen.
    /// </summary>
    private bool _IsDlgShown;

    #endregion Private

    #region Public

    /// <summary>
    /// For a null check, a new Unspecified check is edited instead. _ReadOnly can only be true for
    /// a stored check (Id &gt; 0) that the policy refuses to let the user update.
    /// </summary>
    public frmQualityCheck(QualityManager manager, AutomaticDataQuality check, GqmMsg msg)
    {
      InitializeComponent();
      _Manager = manager;
      _Callback = _Manager.AcquireCallback();
      if (check != null)
      {
        _Type = check.Type;
        _Check = check.Clone();
      }
      else
      {
        _Type = QualityCheckType.Unspecified;
        _Check = new AutomaticDataQuality(QualityCheckType.Unspecified);
      }
      _Msg      = msg;
      // Evaluated after _Check is set. A brand-new check is therefore never read-only here,
      // whatever the policy says.
      _ReadOnly = _Check != null && _Check.Id > 0 && !_Manager.PolicyControl.CanUpdate(_Check.Uri);
    }

    #endregion Public

    #region Event Handlers

    /// <summary>
    /// SyncChanges runs first so that CanCommit validates what the controls show. The branch then
    /// follows the sign of Id: 0 creates the check on the server, a positive Id updates it after a
    /// reason prompt, and a negative Id is only handed back through SelDataQuality with no server
    /// call. When create or update returns false, the dialog stays open.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      SyncChanges();
      if (!CanCommit())
        return;
      if (_Check.Id == 0)
      {
        if (_Manager.PolicyControl.CanCreate(_Check.Uri))
        {
          // A clone is sent by ref, so the manager may return a changed object. That returned
          // object, not _Check, becomes SelDataQuality.
          AutomaticDataQuality check = _Check.Clone();
          check.VersionState = DeployState.Production;
          if (!_Manager.CreateQualityCheck(ref check))
            return;
          _Manager.SelDataQuality = check;
          DialogResult = DialogResult.OK;
          Close();
        }
        else
        {
          // The dialog stays open with the name selected, so the user can enter a different name
          // and retry.
          ErrorDialog.Show(GenericError.CreateDenied, GqmGlobals.LoadResString(142, _Check.Name));
          txtName.SelectAll();
          txtName.Select();
        }
      }
      else if (_Check.Id > 0)
      {
        if (_ReadOnly)
        {
          ErrorDialog.Show(GenericError.UpdateDenied, _Check.Uri);
        }
        else
        {
          AutomaticDataQuality check = _Check.Clone();
          // The save prompt collects a change reason. When _Manager.V44 is set, it also shows a
          // verify option, whose state picks Production when checked and Development when
          // unchecked.
          ReasonDialogResult result = _Manager.Types.ShowSaveDialog(new ReasonDialogInfo(GqmGlobals.LoadResString(143, check.Name), _Manager.V44 ? GqmGlobals.LoadResString(150) : null, TaskDialogButton.Save | TaskDialogButton.Cancel), ReasonCategory.General, this);
          if (result.Button != TaskDialogButton.Save)
            return;
          check.ModifiedReason = result.Reason;
          if (_Manager.V44)
            check.VersionState = result.VerifyChecked ? DeployState.Production : DeployState.Development;
          if (!_Manager.UpdateQualityCheck(ref check))
            return;
          _Manager.SelDataQuality = check;
          DialogResult = DialogResult.OK;
          Close();
        }
      }
      else if (_Check.Id < 0)
      {
        if (_Manager.PolicyControl.CanCreate(_Check.Uri))
        {
          _Manager.SelDataQuality = _Check;
          DialogResult = DialogResult.OK;
          Close();
        }
        else
        {
          ErrorDialog.Show(GenericError.CreateDenied, GqmGlobals.LoadResString(142, _Check.Name));
          // Close is not called here. When the form runs modally, setting DialogResult alone ends
          // it, returning Abort.
          DialogResult = DialogResult.Abort;
        }
      }
    }

    /// <summary>
    /// Shared by both rule grids through the designer wiring, and called directly by
    /// pgRules_InplaceButtonDown after a picker fills a row. The row's Tag is the NodeItem set in
    /// AddRuleProperty. The value is stored by node type: Numeric as double, DateTime as DateTime,
    /// and anything else as a string.
    /// </summary>
    private void pgRules_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
    {
      NodeItem node = e.item.Tag as NodeItem;
      switch (node.Type)
      {
        case BaseType.Numeric:
          node.ValueAsDouble = Convert.ToDouble(e.item.Value);
          break;
        case BaseType.DateTime:
          node.ValueAsDateTime = Convert.ToDateTime(e.item.Value);
          break;
        default:
          node.Value = e.item.Value.ToString();
          break;
      }
      _RulesChanged = true;
      // OK turns on because the rule lists now differ from what was loaded, even when no other
      // control changed.
      btnOK.Enabled = true;
    }

    private void pgRules_InplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
    {
      DialogResult r;
      // The sender decides which list is touched: the Rules grid maps to Valid, and the Approvals
      // grid to Manual.
      QualityCheckApprovalType approveType    = sender.Equals(pgRules) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual;
      switch (e.button.Id)
      {
        // Model picker. Only the first selected URI is written to the row, even though the picker
        // allows several.
        case 834:
          if (_Manager.Tools.ShowSearchModels(SearchOption.MultiSelect, null, false) != DialogResult.OK)
            return;
          e.button.Item.Value = _Manager.Tools.SelUris[0];
          pgRules_ValueChanged(sender, new _DPropertyGridEvents_ValueChangedEvent(e.button.Item));
          break;
        case 1202:
          if (_Manager.Types.ShowSelectTemplate() != DialogResult.OK)
            return;
          e.button.Item.Value = ((TemplateInfo)_Manager.Types.SelTemplate).Uri;
          pgRules_ValueChanged(sender, new _DPropertyGridEvents_ValueChangedEvent(e.button.Item));
          break;
        case 916:
          if (_Manager.Types.ShowSelectType(MetaType.Transforms) != DialogResult.OK)
            return;
          e.button.Item.Value = _Manager.Types.SelTransform.Uri;
          pgRules_ValueChanged(sender, new _DPropertyGridEvents_ValueChangedEvent(e.button.Item));
          break;
        // The calendar picker is filtered by the row caption's prefix. For example, "Holiday ..."
        // shows only Holiday calendars, and a caption with no known prefix shows all calendar
        // types. The chosen calendar's code becomes the value.
        case 1405:
          if (e.button.Item.Caption.StartsWith("Holiday", StringComparison.Ordinal))
            r = _Manager.Types.ShowSelectType(MetaType.CalendarTypes, CalendarBaseType.Holiday);
          else if (e.button.Item.Caption.StartsWith("Rollover", StringComparison.Ordinal))
            r = _Manager.Types.ShowSelectType(MetaType.CalendarTypes, CalendarBaseType.Rollover);
          else if (e.button.Item.Caption.StartsWith("Standard", StringComparison.Ordinal))
            r = _Manager.Types.ShowSelectType(MetaType.CalendarTypes, CalendarBaseType.Standard);
          else if (e.button.Item.Caption.StartsWith("Quoting", StringComparison.Ordinal))
            r = _Manager.Types.ShowSelectType(MetaType.CalendarTypes, CalendarBaseType.Quoting);
          else
            r = _Manager.Types.ShowSelectType(MetaType.CalendarTypes);
          if (r != DialogResult.OK)
            return;
          e.button.Item.Value = _Manager.Types.SelCalendarType.Code;
          pgRules_ValueChanged(sender, new _DPropertyGridEvents_ValueChangedEvent(e.button.Item));
          break;
        // Calibration: the row's Tag is the Rule, and the node is looked up by rule name in the
        // list for this grid. When the form is editable, SyncChanges runs first so the calibration
        // dialog receives current control values. On OK, the calibration is copied into the node,
        // and each child row is refreshed by caption.
        case 1779:
          Rule rule = e.button.Item.Tag as Rule;
          NodeItem node = sender.Equals(pgRules) ? _SelRules.Find(rule.Name) : _SelApprovalRules.Find(rule.Name);
          if (!_ReadOnly && _Msg != GqmMsg.ReadOnly)
            SyncChanges();
          if (_Manager.ShowEditRuleCalibration(_Check, node, _ReadOnly || _Msg == GqmMsg.ReadOnly) != DialogResult.OK)
            return;
          _RulesChanged = true;
          node.CopyFrom(_Manager.SelRuleCalibration);
          if (node.HasChildren)
            foreach (PropertyGridItem item in e.button.Item.Childs)
              item.Value = node.ChildItems.GetValueAsDouble(item.Caption);
          btnOK.Enabled = true;
          break;
        case 1782:
          RemoveRule(e.button.Item, approveType);
          break;
      }
    }

    /// <summary>
    /// Shared by both add buttons. A left click in the rightmost 18 pixels opens a menu to add a
    /// rule (640) or copy rules from another check (4401); any other left click adds a rule
    /// directly. For example, with a width of 96, X &gt; 78 opens the menu. btnAddRule maps to
    /// Valid, and the other button to Manual.
    /// </summary>
    private void btnAddRule_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      Button btnAdd = (Button)sender;
      if (e.Location.X > (btnAdd.Width - 18))
      {
        // The popup is a shared object, so it is cleared before filling and again after use, so
        // that no stale commands remain for the next caller.
        CommandBar popup = _Manager.Dialogs.CmdPopup;
        popup.Clear();
        popup.AddEx(XTPControlType.xtpControlButton, 640, "Add Rule");
        popup.AddEx(XTPControlType.xtpControlButton, 4401, "Copy Rules From...");
        // The menu drops down under the button's bottom-left corner, converted from parent to
        // screen coordinates.
        Point koCtlPnt = btnAdd.Parent.PointToScreen(new Point(btnAdd.Left, btnAdd.Bottom));
        switch (popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, koCtlPnt.X, koCtlPnt.Y))
        {
          case 640:
            AddRule(btnAdd.Equals(btnAddRule) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
            break;
          case 4401:
            CopyRules(btnAdd.Equals(btnAddRule) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
            break;
        }
        popup.Clear();
      }
      else
      {
        AddRule(btnAdd.Equals(btnAddRule) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
      }
    }

    /// <summary>
    /// Primary data values are: 1 dataset, 2 data package, 4 dataset package, 3 group. Each one
    /// relabels and repopulates the secondary combo. Group mode seeds a blank entry (0) and
    /// "&lt;Browse...&gt;" (-3), and empties and disables the code filter, because a group has no
    /// code filter. Any other value leaves the secondary list empty.
    /// </summary>
    private void cmbPrimary_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbPrimary.SelectedItem != null)
      {
        using (new WaitCursor())
        {
          {
            // Clearing the items raises cmbSecondary_SelectedIndexChanged. That handler only acts
            // in group mode.
            cmbSecondary.Items.Clear();
            cmbSecondary.DropDownWidth = cmbSecondary.Width;
            switch (cmbPrimary.GetSelData<int>())
            {
              case 1:
                lblSecondary.Text = "Dataset:";
                _Manager.Types.PopulateQuickList(cmbSecondary, QuickType.DataContentSets);
                txtCodeFilter.Enabled = true;
                break;
              case 2:
                lblSecondary.Text = "Data package:";
                _Manager.Types.PopulateTypeList(cmbSecondary, MetaType.DataPackages);
                txtCodeFilter.Enabled = true;
                break;
              case 4:
                lblSecondary.Text = "Dataset package:";
                _Manager.Types.PopulateQuickList(cmbSecondary, QuickType.DatasetPackages);
                txtCodeFilter.Enabled = true;
                break;
              case 3:
                lblSecondary.Text = "Group:";
                cmbSecondary.Items.AddRange(new object[] { new ItemData("", 0), new ItemData("<Browse...>", -3) });
                cmbSecondary.SelectedIndex = 0;
                txtCodeFilter.Clear();
                txtCodeFilter.Enabled = false;
                break;
            }
          }
        }
      }
      btnOK.Enabled = true;
    }

    /// <summary>
    /// Acts only while the primary source is Group (3). Choosing "&lt;Browse...&gt;" (-3) opens the
    /// group picker. On OK, the group's full path is inserted just before the Browse entry, unless
    /// its id is already listed, and shortened with a path ellipsis to fit the combo width. On
    /// cancel, the previously chosen group id is selected again.
    /// </summary>
    private void cmbSecondary_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_IsDlgShown)
        return;
      if (cmbSecondary.SelectedItem != null && cmbPrimary.GetSelData<int>() == 3)
      {
        int id = cmbSecondary.GetSelData<int>();
        if (id == -3)
        {
          _IsDlgShown = true;
          if (_Manager.Data.ShowSelectGroup(GroupKind.All, SelectOption.NoQueryList) == DialogResult.OK)
          {
            string text   = _Manager.Data.GetGroupFullPath(_Manager.Data.SelGroupKind, _Manager.Data.SelGroup);
            _SelGroupId   = _Manager.Data.SelGroup.Id;
            // Inserting at Count - 1 keeps "<Browse...>" as the last entry.
            if (cmbSecondary.IndexOfData(_SelGroupId) == -1)
              cmbSecondary.Items.Insert(cmbSecondary.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbSecondary, text, TextFormatFlags.PathEllipsis), _SelGroupId));
            cmbSecondary.SelectByItem(text);
          }
          else
          {
            cmbSecondary.SelectByData(_SelGroupId);
          }
          _IsDlgShown = false;
        }
        else
        {
          // A plain selection records the id. Choosing the blank entry resets it to 0.
          _SelGroupId = id;
        }
      }
      btnOK.Enabled = true;
    }

    /// <summary>
    /// Only the Manual approval type enables the approval add button and grid, with a gray icon
    /// otherwise, and reloads the approval rules from _Check.ApprovalRules. Any other type clears
    /// the approval grid's categories.
    /// </summary>
    private void cmbApprovalType_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbApprovalType.SelectedItem != null)
      {
        btnAddAppRule.Enabled = cmbApprovalType.GetSelData<int>() == (int)QualityCheckApprovalType.Manual;
        btnAddAppRule.BackgroundImage = btnAddAppRule.Enabled ? GlobalResources.LoadGlbResImage(640) : GlobalResources.LoadGlbResImage(640, ImageState.Gray);
        pgApprovalRules.Enabled = btnAddAppRule.Enabled;
        if (btnAddAppRule.Enabled)
          InitializeRules(QualityCheckApprovalType.Manual);
        else
          pgApprovalRules.Categories.Clear();
      }
      btnOK.Enabled = true;
    }

    /// <summary>
    /// The text boxes, the string status checkbox and several combos are all wired to this handler,
    /// so any edit on the Details tab enables OK.
    /// </summary>
    private void txtName_TextChanged(object sender, EventArgs e)
    {
      btnOK.Enabled = true;
    }

    private void frmQualityCheck_Load(object sender, EventArgs e)
    {
      // The controls are filled from the edited clone; nothing is changed yet.
      InitializeCheck();
      // Filling the controls raises their change handlers, each of which enables OK. Resetting it
      // here keeps OK disabled until the user makes a real edit.
      btnOK.Enabled = false;
    }

    private void btnTest_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      // The commands drop down under the button, as for the add buttons: 1512 only checks the
      // rules, 1520 also shows the exceptions found.
      CommandBar popup = _Manager.Dialogs.CmdPopup;
      popup.Clear();
      popup.AddEx(XTPControlType.xtpControlButton, 1512, "Check Rules");
      popup.AddEx(XTPControlType.xtpControlButton, 1520, "Check Rules and Show Exceptions");
      Point pnt = btnTest.Parent.PointToScreen(new Point(btnTest.Left, btnTest.Bottom));
      // ShowPopup returns the chosen command id. When the menu is dismissed, the id matches
      // neither command and nothing runs.
      int cmdId = popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, pnt.X, pnt.Y);
      popup.Clear();
      if (cmdId == 1512 || cmdId == 1520)
        RunRule(cmdId);
    }

    private void frmQualityCheck_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Returns activation to the owner window once the dialog closes.
      if (Owner != null)
        Owner.Activate();
    }

    #endregion Event Handlers

    #region Private Methods

    /// <summary>
    /// Copies _Check into the controls. The data source is chosen in priority order: dataset, then
    /// data package, then group, then primary dataset package. The source fields not chosen are
    /// cleared on _Check, leaving a single source for SyncChanges and CanCommit. Selecting the
    /// primary combo first matters, because its handler fills the secondary combo that is selected
    /// next.
    /// </summary>
    private void InitializeCheck()
    {
      txtName.Text       = _Check.Name;
      txtDescription.Text = _Check.Description;
      txtCodeFilter.Text  = _Check.CodeFilter;
      txtProfileNames.Text = _Check.Property;
      txtVersionNames.Text = _Check.VersionName;
      {
        // The secondary dataset package id is reset on every load. No branch here sets it again.
        _Check.SecondaryDatasetPackageId = 0;
        if (!string.IsNullOrEmpty(_Check.Dataset) && _Check.Dataset.Trim() != string.Empty)
        {
          _Check.GroupId               = 0;
          _Check.DataPackage            = null;
          _Check.PrimaryDatasetPackageId = 0;
          cmbPrimary.SelectByData(1);
          cmbSecondary.SelectByData(_Manager.Types.Categories.GetId(_Check.Dataset));
          // For a simulated check (Id < 0) whose dataset is not in the category list, the code
          // itself is added with data 0 so that something is selected. SyncChanges later falls
          // back to the old code when id 0 finds none.
          if (_Check.Id < 0 && cmbSecondary.SelectedIndex == -1)
          {
            cmbSecondary.Items.Add(new ItemData(_Check.Dataset, 0));
            cmbSecondary.SelectByData(0);
          }
          // Id > -1 means a check that is not simulated. Negative Ids and EditSimulatedCheck mode
          // lock the source combos, and the secondary combo is locked only when an entry past the
          // first is selected.
          cmbPrimary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
          if (cmbSecondary.SelectedIndex > 0)
            cmbSecondary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
        }
        else if (!string.IsNullOrEmpty(_Check.DataPackage) && _Check.DataPackage.Trim() != string.Empty)
        {
          _Check.GroupId               = 0;
          _Check.Dataset                = null;
          _Check.PrimaryDatasetPackageId = 0;
          cmbPrimary.SelectByData(2);
          cmbSecondary.SelectByData(_Manager.Types.DataPackages.GetId((object)_Check.DataPackage, FindByMethod.Code));
          if (_Check.Id < 0 && cmbSecondary.SelectedIndex == -1)
          {
            cmbSecondary.Items.Add(new ItemData(_Check.DataPackage, 0));
            cmbSecondary.SelectByData(0);
          }
          cmbPrimary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
          if (cmbSecondary.SelectedIndex > 0)
            cmbSecondary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
        }
        else if (_Check.GroupId > 0)
        {
          _Check.Dataset     = null;
          _Check.DataPackage = null;
          _Check.PrimaryDatasetPackageId = 0;
          cmbPrimary.SelectByData(3);
          Group group = _Manager.Data.GetGroup(_Check.GroupId);
          if (group != null)
          {
            GroupKind kind = _Manager.Data.GetGroupKind(group);
            string    path = _Manager.Data.GetGroupFullPath(kind, group);
            // The group entry carries its kind as well as its id, and is inserted before
            // "<Browse...>".
            cmbSecondary.Items.Insert(cmbSecondary.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbSecondary, path, TextFormatFlags.PathEllipsis), group.Id, kind));
            cmbSecondary.SelectByItem(path);
          }
          cmbPrimary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
          if (group != null)
            cmbSecondary.Enabled = _Check.Id > -1 && _Msg != GqmMsg.EditSimulatedCheck;
        }
        else if (_Check.PrimaryDatasetPackageId > 0)
        {
          _Check.Dataset     = null;
          _Check.DataPackage = null;
          _Check.GroupId     = 0;
          cmbPrimary.SelectByData(4);
          cmbSecondary.SelectByData(_Check.PrimaryDatasetPackageId);
        }
      }
      // Falling back to the first entry raises cmbApprovalType_SelectedIndexChanged. That handler
      // loads the approval rules when the type is Manual.
      cmbApprovalType.SelectByData((int)_Check.ApprovalType);
      if (cmbApprovalType.SelectedIndex == -1)
        cmbApprovalType.SelectedIndex = 0;
      cmbTransition.SelectByData(_Check.TransitionStatus);
      if (cmbTransition.SelectedIndex == -1)
        cmbTransition.SelectedIndex = 0;
      chkStringStatuses.Checked = _Check.IsStringStatusEnabled;
      // The stored name is tried first as a user, then as a workgroup. The matching combo entry is
      // found by id plus tag (1603 for users, 1609 for workgroups). When no entry matches, the
      // combo is left unchanged.
      if (!string.IsNullOrEmpty(_Check.AllocateTo))
      {
        if (_Manager.Security.Users.Contains(_Check.AllocateTo))
        {
          int userId = _Manager.Security.Users.GetId(_Check.AllocateTo);
          string text = cmbAllocateTo.Items.Cast<ItemData>().FirstOrDefault(p => p.GetData<int>() == userId && p.GetTag<int>() == 1603)?.ToString();
          if (text != null)
            cmbAllocateTo.Text = text;
        }
        else if (_Manager.Security.Workgroups.Contains(_Check.AllocateTo))
        {
          int wgId = _Manager.Security.Workgroups.GetId(_Check.AllocateTo);
          string text = cmbAllocateTo.Items.Cast<ItemData>().FirstOrDefault(p => p.GetData<int>() == wgId && p.GetTag<int>() == 1609)?.ToString();
          if (text != null)
            cmbAllocateTo.Text = text;
        }
      }
      // Only the validation rules are built here. Approval rules are built by the approval type
      // handler.
      InitializeRules(QualityCheckApprovalType.Valid);
    }

    /// <summary>
    /// Clears one grid and its node list, then rebuilds both from the matching name list on _Check.
    /// Each name is looked up in the rule package for the check type (Manual for approvals) and
    /// among the standard checks. A name found in neither is removed from _Check's list, so stale
    /// names are dropped on load. The flag is reset at the end because the silent adds set it.
    /// </summary>
    private void InitializeRules(QualityCheckApprovalType approveType)
    {
      StringCollection rules;
      if (approveType == QualityCheckApprovalType.Valid)
      {
        pgRules.Categories.Clear();
        _SelRules.Clear();
        rules = _Check.Rules;
      }
      else
      {
        pgApprovalRules.Categories.Clear();
        _SelApprovalRules.Clear();
        rules = _Check.ApprovalRules;
      }
      if (rules != null)
      {
        try
        {
          RulePackage rulePack = _Manager.GetRulePackage(approveType == QualityCheckApprovalType.Valid ? _Type : QualityCheckType.Manual);
          // The loop runs over an array copy, so removing names from the collection inside the
          // loop is allowed.
          foreach (string rn in rules.Cast<string>().ToArray())
          {
            bool isValid     = false;
            Rule rule        = rulePack?.Rules.FirstOrDefault(p => p.Name.Equals(rn));
            if (rule != null)
            {
              // Silent mode skips the cross-list duplicate message. When both lookups match the
              // same name, the second AddRule finds it in the list and only selects it.
              AddRule(rule, approveType, true);
              isValid = true;
            }
            StandardCheck sc = _Manager.StandardChecks.FirstOrDefault(p => p.Name.Equals(rn));
            if (sc != null)
            {
              AddRule(new Rule(sc.Name), approveType, true);
              isValid = true;
            }
            if (!isValid)
              rules.Remove(rn);
          }
        }
        catch { }
      }
      _RulesChanged = false;
    }

    /// <summary>
    /// Copies the controls back onto _Check. The data source is rewritten only when the secondary
    /// combo is enabled and has a selection; otherwise the values set by InitializeCheck stay.
    /// Rules and Properties are rebuilt from the node lists only when _RulesChanged is set.
    /// </summary>
    private void SyncChanges()
    {
      _Check.Name         = txtName.Text.Trim();
      _Check.Description  = txtDescription.Text.Trim();
      _Check.Property     = txtProfileNames.Text.Trim();
      if (cmbAllocateTo.SelectedItem != null)
      {
        ItemData item   = (ItemData)cmbAllocateTo.SelectedItem;
        // Tag 1603 marks a user entry, resolved to a user name. Any other tag is resolved as a
        // workgroup name.
        _Check.AllocateTo = item.GetTag<int>().Equals(1603)
                           ? _Manager.Security.Users.GetUsername(item.GetData<int>())
                           : _Manager.Security.Workgroups.GetName(item.GetData<int>());
      }
      _Check.CodeFilter           = txtCodeFilter.Text.Trim();
      _Check.TransitionStatus     = cmbTransition.GetSelData<int>();
      _Check.IsStringStatusEnabled = chkStringStatuses.Checked;
      _Check.VersionName          = txtVersionNames.Text.Trim();
      _Check.ModifiedBy           = _Manager.ServerUri.Username;
      _Check.ApprovalType         = (QualityCheckApprovalType)cmbApprovalType.GetSelData<int>();
      if (cmbSecondary.Enabled && cmbSecondary.SelectedItem != null)
      {
        // The snapshot is taken before the source fields are cleared, so that for a simulated
        // check (Id < 0) an empty lookup falls back to the old value. For example, a dataset added
        // with data 0 in InitializeCheck gives an empty GetCode(0), so the original Dataset is
        // kept.
        AutomaticDataQuality check  = _Check.Clone();
        _Check.GroupId               = 0;
        _Check.Dataset                = null;
        _Check.DataPackage            = null;
        _Check.SecondaryDatasetPackageId = 0;
        _Check.PrimaryDatasetPackageId   = 0;
        switch (cmbPrimary.GetSelData<int>())
        {
          case 1:
            _Check.Dataset = _Manager.Types.Categories.GetCode(cmbSecondary.GetSelData<int>());
            if (_Check.Id < 0 && string.IsNullOrEmpty(_Check.Dataset))
              _Check.Dataset = check.Dataset;
            break;
          case 2:
            _Check.DataPackage = _Manager.Types.DataPackages.GetCode(cmbSecondary.GetSelData<int>());
            if (_Check.Id < 0 && string.IsNullOrEmpty(_Check.DataPackage))
              _Check.DataPackage = check.DataPackage;
            break;
          case 4:
            _Check.PrimaryDatasetPackageId = cmbSecondary.GetSelData<int>();
            if (_Check.Id < 0 && _Check.PrimaryDatasetPackageId == 0)
              _Check.PrimaryDatasetPackageId = check.PrimaryDatasetPackageId;
            break;
          case 3:
            _Check.GroupId = _SelGroupId;
            if (_Check.Id < 0 && _Check.GroupId == 0)
              _Check.GroupId = check.GroupId;
            break;
        }
      }
      if (tbPages.SelectedTab.Equals(tpRules))
      {
        pgRules.Focus();
        pgRules.Select();
      }
      else if (tbPages.SelectedTab.Equals(tpApprovals))
      {
        pgApprovalRules.Focus();
        pgApprovalRules.Select();
      }
      if (!_RulesChanged)
        return;
      // Property names are built as rule^property^* for a property's own value and
      // rule^property^child for each child. For example, rule R1 with property Limit and child A
      // gives "R1^Limit^*" and "R1^Limit^A".
      _Check.Rules      = new StringCollection();
      _Check.Properties = new PropertyItems();
      foreach (NodeItem rule in _SelRules)
      {
        _Check.Rules.Add(rule.Name);
        foreach (NodeItem prop in rule.ChildItems)
        {
          _Check.Properties.Add(new PropertyItem(rule.Name + "^" + prop.Name + "^*", prop.Type, prop.Value));
          _Check.Properties.AddRange(prop.ChildItems.Select(pi => new PropertyItem(rule.Name + "^" + prop.Name + "^" + pi.Name, prop.Type, pi.Value)));
        }
      }
      // Approval rule lists are rebuilt only for follow-up and redundant meter checks.
      // (No such check type stands on the server: the lists are never rebuilt.)
      return;
      _Check.ApprovalRules = new StringCollection();
      foreach (NodeItem rule in _SelApprovalRules)
      {
        _Check.ApprovalRules.Add(rule.Name);
        foreach (NodeItem prop in rule.ChildItems)
        {
          _Check.Properties.Add(new PropertyItem(rule.Name + "^" + prop.Name + "^*", prop.Type, prop.Value));
          _Check.Properties.AddRange(prop.ChildItems.Select(pi => new PropertyItem(rule.Name + "^" + prop.Name + "^" + pi.Name, prop.Type, pi.Value)));
        }
      }
    }

    /// <summary>
    /// Validates in order: required name and source, name uniqueness for an unsaved check (Id &lt;
    /// 1), Min/Max property pairs, create or update policy, then the callback veto. It stops at the
    /// first failure after showing a message, and for a Min/Max failure it also selects the
    /// offending rule.
    /// </summary>
    private bool CanCommit()
    {
      // Requires a name, selections in both source combos, and at least one of the four source
      // fields set on _Check.
      if (string.IsNullOrEmpty(_Check.Name) || cmbPrimary.SelectedItem == null || cmbSecondary.SelectedItem == null || (_Check.DataPackage == null && _Check.Dataset == null && _Check.GroupId == 0 && _Check.PrimaryDatasetPackageId == 0))
      {
        TaskDialog.Show(GqmGlobals.LoadResString(132), TaskDialogIcon.Error);
        return false;
      }
      if (_Check.Id < 1)
      {
        DataQualityInfo dq = _Manager.DataQualities.Find(_Check.Name);
        if (dq != null)
        {
          TaskDialog.Show(GqmGlobals.LoadResString(133, _Check.Name, dq.Type.ToString()), TaskDialogIcon.Error);
          return false;
        }
      }
      // Each Min name is paired with the same name where every "Min" becomes "Max". For example,
      // "R^MinLevel^*" pairs with "R^MaxLevel^*", and propInfo[0] is the rule name "R". Both
      // values must be given or both left blank, and the minimum must not exceed the maximum.
      if (_Check.Properties.ContainsLike("*Min*^[*]") && _Check.Properties.ContainsLike("*Max*^[*]"))
      {
        foreach (string minProp in _Check.Properties.GetNames().Like("*Min*^[*]"))
        {
          string[] propInfo = minProp.Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
          string maxProp    = minProp.Replace("Min", "Max");
          string minVal     = _Check.Properties.GetValue(minProp);
          string maxVal     = _Check.Properties.GetValue(maxProp);
          if (minVal != null && minVal.Trim().Length != 0)
          {
            if (maxVal == null || maxVal.Trim().Length == 0)
            {
              TaskDialog.Show(GqmGlobals.LoadResString(104), TaskDialogIcon.Error);
              SelectRule(propInfo[0], _Check.Rules.Contains(propInfo[0]) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
              return false;
            }
          }
          if (maxVal != null && maxVal.Trim().Length != 0)
          {
            if (minVal == null || minVal.Trim().Length == 0)
            {
              TaskDialog.Show(GqmGlobals.LoadResString(104), TaskDialogIcon.Error);
              SelectRule(propInfo[0], _Check.Rules.Contains(propInfo[0]) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
              return false;
            }
          }
          if (minVal != null && maxVal != null && minVal.Trim().Length != 0 && maxVal.Trim().Length != 0 && Convert.ToDouble(minVal) > Convert.ToDouble(maxVal))
          {
            TaskDialog.Show(GqmGlobals.LoadResString(105), TaskDialogIcon.Error);
            SelectRule(propInfo[0], _Check.Rules.Contains(propInfo[0]) ? QualityCheckApprovalType.Valid : QualityCheckApprovalType.Manual);
            return false;
          }
        }
      }
      if (_Check.Id < 1 && !_Manager.API.PolicyControl.CanCreate(_Check.Uri))
      {
        ErrorDialog.Show(GenericError.CreateDenied, _Check.Uri);
        return false;
      }
      if (_Check.Id > 0 && !_Manager.API.PolicyControl.CanUpdate(_Check.Uri))
      {
        ErrorDialog.Show(GenericError.UpdateDenied, _Check.Uri);
        return false;
      }
      if (_Callback == null)
        return true;
      // The handler receives _Check itself and can cancel the commit through args.Cancel.
      DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.Checking, _Check);
      _Callback.Invoke(this, args);
      return !args.Cancel;
    }

    /// <summary>
    /// Runs the check on the server with the current unsaved edits, using the long process timeout.
    /// Command 1512 runs it without collecting results. Command 1520 asks for the exceptions and
    /// shows the returned check when there is one; otherwise an information message appears. An
    /// execute policy refusal stops it before anything is synced.
    /// </summary>
    private void RunRule(int cmdId)
    {
      if (!_Manager.PolicyControl.CanExecute(_Check.Uri))
      {
        ErrorDialog.Show(GenericError.ExecuteDenied);
        return;
      }
      QualityCheck check = null;
      using (new WaitCursor())
      {
        SyncChanges();
        DataQualityActions act = _Manager.API.NewInstance<DataQualityActions>(ServerUri.GetTimeout(GlobalSettings.LongProcessTimeout));
        switch (cmdId)
        {
          case 1512:
            act.CheckHistory(_Check, string.Empty, RangeUri.GetDefault(), false);
            break;
          case 1520:
            check = act.CheckHistory(_Check, string.Empty, RangeUri.GetDefault(), true);
            break;
        }
        // Returning inside the using block still disposes the wait cursor before the message stays
        // on screen.
        if (act.HasException)
        {
          TaskDialog.Show("Quality Checks", GqmGlobals.LoadResString(151), act.Exception, TaskDialogIcon.ShieldSuccessGreenBar);
          return;
        }
      }
      if (check != null)
        _Manager.ShowQualityCheck(check);
      else
        TaskDialog.Show("Quality Checks", GqmGlobals.LoadResString(109), TaskDialogIcon.Information);
    }

    /// <summary>
    /// Opens the rule picker for the check type (Valid) or for Manual, then adds the chosen rule
    /// non-silently. Cancelling the picker changes nothing.
    /// </summary>
    private void AddRule(QualityCheckApprovalType approveType)
    {
      if (approveType == QualityCheckApprovalType.Valid)
      {
        if (_Manager.ShowSelectRule(_Type) != DialogResult.OK)
          return;
        AddRule(_Manager.SelRule, QualityCheckApprovalType.Valid, false);
        btnOK.Enabled = true;
      }
      else
      {
        if (_Manager.ShowSelectRule(QualityCheckType.Manual) != DialogResult.OK)
          return;
        AddRule(_Manager.SelRule, QualityCheckApprovalType.Manual, false);
        btnOK.Enabled = true;
      }
    }

    /// <summary>
    /// When not silent, a name already in either list is rejected with a message. A name already in
    /// the target list is selected instead of added. Names starting with "$" are standard checks:
    /// they are shown without the "$" under "Standard Rules" with a None node type. Other rules go
    /// under "Custom Rules" as String. An unknown standard check adds nothing.
    /// </summary>
    private void AddRule(Rule rule, QualityCheckApprovalType approveType, bool silent)
    {
      if (!silent)
      {
        if (_SelRules.Contains(rule.Name) || _SelApprovalRules.Contains(rule.Name))
        {
          TaskDialog.Show(GqmGlobals.LoadResString(145), TaskDialogIcon.Error);
          return;
        }
      }
      NodeItems rules = approveType == QualityCheckApprovalType.Valid ? _SelRules : _SelApprovalRules;
      if (!rules.Contains(rule.Name))
      {
        string sc                 = null;
        string des                = null;
        StringCollection props    = null;
        PropertyGridItem rootItem = null;
        if (rule.Name.StartsWith("$", StringComparison.Ordinal))
        {
          StandardCheck find      = _Manager.StandardChecks.Find(rule.Name);
          if (find != null)
          {
            sc      = find.Name.Substring(1);
            des     = find.Description;
            props   = find.Properties;
            rootItem = GetRuleRootItem("Standard Rules", approveType);
          }
        }
        else
        {
          sc      = rule.Name;
          des     = rule.GetDescription();
          props   = rule.GetProperties();
          rootItem = GetRuleRootItem("Custom Rules", approveType);
        }
        if (rootItem == null)
          return;
        // The node is added before the grid row, so the node list and the grid stay in step for
        // AddRuleProperty.
        NodeItem xf               = new NodeItem(rule.Name, rule.Name.StartsWith("$", StringComparison.Ordinal) ? BaseType.None : BaseType.String);
        rules.Add(xf);
        PropertyGridItem item     = rootItem.AddChildItem(PropertyItemType.PropertyItemString, sc);
        item.Description          = Strings.Trim(des);
        item.CaptionMetrics.IconIndex = 1262;
        item.CaptionMetrics.ForeColor = (uint)ColorTranslator.ToWin32(SystemColors.WindowText);
        item.Flags                = 0;
        item.Expanded             = true;
        // The rule row's Tag is the Rule. GetRuleItem, RemoveRule and the calibration button all
        // read it back from here.
        item.Tag                   = rule;
        if (!_ReadOnly && _Msg != GqmMsg.ReadOnly)
        {
          PropertyGridInplaceButton button = item.AddInplaceButton(1782);
          button.Id           = 1782;
          button.IconIndex    = 1782;
          button.Tooltip      = "Remove Rule";
        }
        if (props != null)
        {
          foreach (string propName in props)
          {
            NodeItem prop       = new NodeItem(propName, Rule.GetPropertyType(propName));
            if (_Check.Properties.Contains(propName))
              prop.Value = _Check.Properties.GetValue(propName);
            if (prop.Value != null && _Check.Properties.Contains(rule.Name + "^" + propName))
              prop.Value = _Check.Properties.GetValue(rule.Name + "^" + propName);
            // Stored names of the form rule^property^* set the property's own value. Any other
            // third part becomes a child node. For example, "R^Limit^A" adds child A to Limit.
            if (_Check.HasProperties)
            {
              foreach (string pName in _Check.Properties.GetNames().Like(rule.Name + "^" + propName + "^*"))
              {
                string[] propDesc = pName.Split(new[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                if (propDesc.Length == 3 && propDesc[2] != "*" && propDesc[2] != string.Empty)
                  prop.ChildItems.Add(new NodeItem(propDesc[2], prop.Type, _Check.Properties.GetValue(pName)));
                else if (propDesc.Length == 3 && propDesc[2] == "*")
                  prop.Value = _Check.Properties.GetValue(pName);
              }
            }
            xf.ChildItems.Add(prop);
            AddRuleProperty(item, xf, propName);
          }
        }
        _RulesChanged = true;
      }
      else
      {
        SelectRule(rule.Name, approveType);
      }
    }

    /// <summary>
    /// Lets the user pick another check of the same type, excluding this one, and loads its latest
    /// version by name. After a warning when rules already exist, rule names not yet present are
    /// appended, and properties are overwritten by name or cloned in. The grid is then rebuilt from
    /// the lists, and the flag is set after InitializeRules, because that call resets it.
    /// </summary>
    private void CopyRules(QualityCheckApprovalType type)
    {
      if (type == QualityCheckApprovalType.Valid)
      {
        if (_Manager.ShowSelectQualityCheck(_Type, _Check.Id) != DialogResult.OK)
          return;
        AutomaticDataQuality dq = _Manager.GetLatestAutomaticDataQuality(_Manager.SelDataQuality.Name);
        if (dq != null && dq.HasRules)
        {
          if (_SelRules.Count > 0)
          {
            if (TaskDialog.Show(GqmGlobals.LoadResString(130, dq.Name), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
              return;
          }
          // Rule names are deduplicated against the current list, so copying the same check twice
          // adds no duplicates.
          _Check.Rules.AddRange(dq.Rules.Where(rl => !_Check.Rules.Contains(rl)));
          if (dq.HasProperties)
          {
            foreach (PropertyItem pi in dq.Properties)
            {
              PropertyItem prop = _Check.Properties.Find(pi.Name);
              if (prop != null)
                prop.CopyFrom(pi);
              else
                _Check.Properties.Add(pi.Clone());
            }
          }
          InitializeRules(QualityCheckApprovalType.Valid);
          _RulesChanged = true;
          btnOK.Enabled = true;
        }
        else
        {
          TaskDialog.Show(GqmGlobals.LoadResString(131, _Manager.SelDataQuality.Name));
        }
      }
      else
      {
        if (_Manager.ShowSelectQualityCheck(_Type, _Check.Id) != DialogResult.OK)
          return;
        AutomaticDataQuality dq = _Manager.GetLatestAutomaticDataQuality(_Manager.SelDataQuality.Name);
        if (dq != null && dq.HasApprovalRules)
        {
          if (_SelApprovalRules.Count > 0)
          {
            if (TaskDialog.Show(GqmGlobals.LoadResString(130, dq.Name), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
              return;
          }
          _Check.ApprovalRules.AddRange(dq.ApprovalRules.Where(rl => !_Check.ApprovalRules.Contains(rl)));
          if (dq.HasProperties)
          {
            foreach (PropertyItem pi in dq.Properties)
            {
              PropertyItem prop = _Check.Properties.Find(pi.Name);
              if (prop != null)
                prop.CopyFrom(pi);
              else
                _Check.Properties.Add(pi.Clone());
            }
          }
          InitializeRules(QualityCheckApprovalType.Manual);
          _RulesChanged = true;
          btnOK.Enabled = true;
        }
        else
        {
          TaskDialog.Show(GqmGlobals.LoadResString(131, _Manager.SelDataQuality.Name));
        }
      }
    }

    /// <summary>
    /// Adds one property row under a rule row. Numeric properties get a double row; others get a
    /// string row, which on an editable form gets a picker button chosen by the property's value
    /// category. The row's Tag is the NodeItem, so pgRules_ValueChanged writes edits back into the
    /// node.
    /// </summary>
    private void AddRuleProperty(PropertyGridItem parent, NodeItem node, string propertyName)
    {
      NodeItem prop = node.ChildItems.Find(propertyName);
      if (prop == null)
        return;
      PropertyGridItem item;
      switch (prop.Type)
      {
        case BaseType.Numeric:
          item  = parent.AddChildItem(PropertyItemType.PropertyItemDouble, propertyName);
          break;
        default:
          item  = parent.AddChildItem(PropertyItemType.PropertyItemString, propertyName);
          if (!_ReadOnly && _Msg != GqmMsg.ReadOnly)
          {
            switch (Variable.GetCategory(propertyName))
            {
              case ValueCategory.Model:
                item.AddInplaceButton(834).IconIndex = 1779;
                break;
              case ValueCategory.Template:
                item.AddInplaceButton(1202).IconIndex = 1779;
                break;
              case ValueCategory.Range:
                item.AddInplaceButton(1404).IconIndex = 1779;
                break;
            }
          }
          break;
      }
      item.CaptionMetrics.Font.Italic   = true;
      item.CaptionMetrics.ForeColor     = (uint)ColorTranslator.ToWin32(SystemColors.GrayText);
      item.PasswordMask                 = Variable.GetCategory(propertyName) == ValueCategory.Password;
      item.ReadOnly                     = _ReadOnly || _Msg == GqmMsg.ReadOnly;
      item.Tag                           = prop;

      PropertyItem propItem = null;
      if (_Check.HasProperties)
      {
        // The value is looked up as the bare property name, then rule^property, then
        // rule^property^*, and the first match wins.
        propItem = _Check.Properties.Find(propertyName) ?? _Check.Properties.Find(node.Name + "^" + propertyName);
        propItem = propItem ?? _Check.Properties.Find(node.Name + "^" + propertyName + "^*");
      }
      if (propItem != null)
      {
        item.Value = prop.Type == BaseType.Numeric ? (object)propItem.ValueAsDouble : propItem.Value;
      }
      else
      {
        // With no stored value, a numeric node is set to 0 and a string row is left empty.
        switch (prop.Type)
        {
          case BaseType.Numeric:
            prop.ValueAsDouble  = 0;
            break;
          default:
            item.Value = null;
            break;
        }
      }
    }

    /// <summary>
    /// Removes the row, and its category too when the row was the category's only child, so no
    /// empty header remains. GetRuleRootItem creates a new category on the next add. The node is
    /// removed from the list for the given approval type.
    /// </summary>
    private void RemoveRule(PropertyGridItem item, QualityCheckApprovalType approveType)
    {
      Rule rule = item.Tag as Rule;
      if (item.Parent.Childs.Count == 1)
        item.Parent.Remove();
      else
        item.Remove();
      if (approveType == QualityCheckApprovalType.Valid)
        _SelRules.Remove(rule.Name);
      else
        _SelApprovalRules.Remove(rule.Name);
      _RulesChanged  = true;
      btnOK.Enabled  = true;
    }

    /// <summary>
    /// Switches to the tab that holds the rule, then selects its row and scrolls it into view. If
    /// the rule is not found, nothing happens.
    /// </summary>
    private void SelectRule(string name, QualityCheckApprovalType approveType)
    {
      PropertyGridItem item = GetRuleItem(name, approveType);
      if (item == null)
        return;
      if (approveType == QualityCheckApprovalType.Valid)
      {
        if (!tbPages.SelectedTab.Equals(tpRules))
          tbPages.SelectedTab = tpRules;
      }
      else
      {
        if (!tbPages.SelectedTab.Equals(tpApprovals))
          tbPages.SelectedTab = tpApprovals;
      }
      item.Selected = true;
      item.EnsureVisible();
    }

    /// <summary>
    /// Searches every category of the chosen grid for a row whose Rule tag has the given name,
    /// ignoring case. Returns null when there is none.
    /// </summary>
    private PropertyGridItem GetRuleItem(string name, QualityCheckApprovalType approveType)
    {
      return (from PropertyGridItem parent in (approveType == QualityCheckApprovalType.Valid ? pgRules : pgApprovalRules).Categories from PropertyGridItem child in parent.Childs where string.Compare(((Rule)child.Tag).Name, name, StringComparison.OrdinalIgnoreCase) == 0 select child).FirstOrDefault();
    }

    private bool HasRule(string name, QualityCheckApprovalType approveType)
    {
      return (from PropertyGridItem parent in (approveType == QualityCheckApprovalType.Valid ? pgRules : pgApprovalRules).Categories from PropertyGridItem child in parent.Childs where string.Compare(child.Caption, name, StringComparison.OrdinalIgnoreCase) == 0 select child).Any();
    }

    /// <summary>
    /// Finds a category by caption, ignoring case, or adds a new expanded one with that caption, so
    /// a category exists exactly once per grid.
    /// </summary>
    private PropertyGridItem GetRuleRootItem(string name, QualityCheckApprovalType approveType)
    {
      AxPropertyGrid grid     = approveType == QualityCheckApprovalType.Valid ? pgRules : pgApprovalRules;
      PropertyGridItem item   = grid.Categories.Cast<PropertyGridItem>().FirstOrDefault(p => string.Compare(p.Caption, name, StringComparison.OrdinalIgnoreCase) == 0);
      if (item != null)
        return item;
      item                    = grid.AddCategory(name);
      item.Expanded           = true;
      return item;
    }

    #endregion Private Methods
  }
}
