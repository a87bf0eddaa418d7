/*
 * Shows the versions held by an IVersioning source in a report grid, and lets the user view, set
 * the deploy state of, revert, roll back, delete, compare and filter them. Load registers the
 * command actions, then builds a ribbon or a standard toolbar and a shortcut popup, adding only
 * the commands that the source's Options flags allow, and sets up the grid columns. Shown calls
 * LoadVersions, which normalizes the states and adds one record per version, storing the version
 * object in the record's Tag for the handlers to read back. Each command handler calls the
 * matching IVersioning operation and, on success, patches Versions and the records together and
 * sets _DialogResult to OK, which FormClosing copies into DialogResult. UpdateEvent enables
 * commands from the selection count and _SelState, which SelectionChanged keeps current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Dialogs
{
  #region Versioning
  internal partial class frmVersioning : Form
  {
    #region Constants
    /// <summary>
    /// Command IDs used by the actions registered in Load, by the toolbar, ribbon and popup
    /// controls, and by the switches in Execute and UpdateEvent, and passed to the resource lookup
    /// for menu strings; an ID must be the same in all these places or the command stops
    /// dispatching.
    /// </summary>
    private const int ID_VIEW_VERSION_DETAILS = 1824;
    private const int ID_SET_VERSION_STATUS = 927;
    private const int ID_RESET_VERSION_STATUS = 1883;
    private const int ID_TESTING_VERSION = 1744;
    private const int ID_PROD_VERSION = 1742;
    private const int ID_REVERT_VERSION = 945;
    private const int ID_ROLLBACK_VERSION = 946;
    private const int ID_DELETE_VERSION = 759;
    private const int ID_VERSIONS_DIFF = 2117;
    private const int ID_REFRESH_VERSIONS = 804;
    private const int ID_TB_FIND_TEXT = 961;
    private const int ID_RIBBON_TAB_HOME = 309;
    private const int ID_RIBBON_GROUP_MANAGE = 300;
    private const int ID_RIBBON_GROUP_RESULTS = 313;
    /// <summary>
    /// Buddy button IDs for the filter edit box: the clear button is attached while the box holds
    /// text, and ID_NULL_BUDDY removes it.
    /// </summary>
    private const int ID_CLEAR_DONE_BUDDY = 1782;
    private const int ID_NULL_BUDDY = 0;
    /// <summary>
    /// Used as the icon index on each row's first item and as the key under which Load adds the
    /// version bitmap, so the two must stay equal.
    /// </summary>
    private const int IDI_VERSION_SINGLE = 926;
    private const int IDI_FILTER = 1780;
    private const int IDR_VERSIONS = 2119;
    /// <summary>
    /// String resource IDs passed to ResModule.LoadResString for the confirmation and error
    /// dialogs.
    /// </summary>
    private const int IDS_PROMPT_ROLLBACK_VERSION = 390;
    private const int IDS_PROMPT_DELETE_VERSION = 391;
    private const int IDS_PROMPT_CANNOT_PERFORM_THIS_ACTION = 392;
    private const int IDS_PROMPT_REVERT_VERSION = 393;
    private const int IDS_INFO_CANNOT_PERFORM_THIS_ACTION = 394;
    /// <summary>
    /// Notification codes compared with e.code in CmdBar1_ControlNotify; a NOTIFY_CLEAR is replayed
    /// there as a NOTIFY_TEXT_CHANGED.
    /// </summary>
    private const int NOTIFY_TEXT_CHANGED = 768;
    private const int NOTIFY_CLEAR = 4106;
    #endregion
    #region Private fields
    /// <summary>
    /// Dialog manager from the constructor, used here only to show the column pick list from the
    /// header.
    /// </summary>
    private readonly CommonDialogs _MngRef;
    /// <summary>
    /// Version source and operations; its Options flags decide which commands appear and which
    /// matching rule Deploy and Rollback use.
    /// </summary>
    private readonly IVersioning _Versioning;
    /// <summary>
    /// Caches full names per user name, compared case-insensitively, so each name is looked up from
    /// the source at most once while the form is open.
    /// </summary>
    private readonly Dictionary<string, string> _Users =
      new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Deploy state of the one selected row, or Development when zero or several rows are selected;
    /// written by rptVersions_SelectionChanged and read by CmdBar1_UpdateEvent.
    /// </summary>
    private DeployState _SelState;
    /// <summary>
    /// Stays Cancel unless a change succeeds; FormClosing copies it into DialogResult so the caller
    /// can tell whether the version list changed.
    /// </summary>
    private DialogResult _DialogResult = DialogResult.Cancel;
    /// <summary>
    /// Filter edit box, created in Load in either the ribbon or the standard bar; the code after
    /// that branch needs it to be non-null.
    /// </summary>
    private CommandBarEdit _CmdFilterExp;
    private CommandBar _CmdPopup;
    /// <summary>
    /// Set while RefreshVersions runs, so that a second call made during a refresh returns at once
    /// instead of reloading again.
    /// </summary>
    private bool _IsBusy;
    #endregion
    #region Private methods
    #region Number: F-102
    /// <summary>
    /// Reads the version from the first selected row; UpdateEvent enables this command only when
    /// exactly one row is selected.
    /// </summary>
    private void ViewDetails()
    {
      WaitCursor.Show();

      _Versioning.ViewDetails((IVersioningInfo)rptVersions.SelectedRows[0].Record.Tag, this);

      WaitCursor.Show();
    }
    #endregion

    #region Number: F-102, F-103
    /// <summary>
    /// Does nothing if the version is already in the requested state or the source's Deploy returns
    /// false. On success the state is mirrored onto every row: matching rows get the new state and
    /// all others Development. Example: rows (Id 5, v2), (Id 6, v2), (Id 7, v3) and deploying Id 5
    /// to Test marks Ids 5 and 6 Test under OnlyWholeBuckets, but only Id 5 without it.
    /// </summary>
    private void Deploy(DeployState state)
    {
      WaitCursor.Show();
      var ver = rptVersions.SelectedRows[0].Record.Tag as IVersioningInfo;
      if (ver.State != state && _Versioning.Deploy(ver, state))
      {
        // Under OnlyWholeBuckets rows match by Version number, so every object of that version
        // moves together; otherwise rows match by Id.
        if (_Versioning.Options.HasFlag(VersioningOption.OnlyWholeBuckets))
          // replicate versions state across all objects
          foreach (IReportRow rw in rptVersions.Rows)
          {
            var rec = rw.Record;
            var info = rec.Tag as IVersioningInfo;
            info.State = info.Version == ver.Version ? state : DeployState.Development;
            // Item 1 is the Status column, so the visible status is redrawn from the state just
            // set on the Tag.
            rec[1].SetVersionState(info.State);
          }
        else // replicate versions state across all objects
          foreach (IReportRow rw in rptVersions.Rows)
          {
            var rec = rw.Record;
            var info = rec.Tag as IVersioningInfo;
            info.State = info.Id == ver.Id ? state : DeployState.Development;
            rec[1].SetVersionState(info.State);
          }
        // The selected row's state changed without a selection event, so the handler is called
        // directly to refresh _SelState for UpdateEvent.
        rptVersions.Populate();
        rptVersions_SelectionChanged(rptVersions, EventArgs.Empty);
        _DialogResult = DialogResult.OK;
      }
      WaitCursor.Show();
    }
    #endregion

    #region Number: F-102
    /// <summary>
    /// Removes the newest entry, which the code treats as Versions[0], after the user confirms with
    /// Yes. On success the matching row is removed from the grid and the entry from Versions.
    /// </summary>
    private void Rollback()
    {
      if (TaskDialog.Show(ResModule.LoadResString(IDS_PROMPT_ROLLBACK_VERSION), TaskDialogIcon.Question,
        TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
        return;

      WaitCursor.Show();

      // Captured before the rollback so that its row can still be found and removed afterwards.
      IVersioningInfo current = _Versioning.Versions[0];

      if (_Versioning.Rollback())
      {
        ReportRecord rec = null;

        // restore the live copy ID
        if (_Versioning.Options.HasFlag(VersioningOption.CloningOnRollback))
        {
          // With CloningOnRollback the next entry takes over the current Id, shown in item 2 (Id
          // column) of record 1, and the rolled-back entry gets -1. This relies on record order
          // matching Versions order, as LoadVersions adds them.
          _Versioning.Versions[1].Id = current.Id;
          rec = rptVersions.Records[1];
          rec[2].Value = current.Id;
          current.Id = -1;
        }

        // remove rollback versioning from the list
        foreach (ReportRow rw in rptVersions.Rows)
        {
          // && binds tighter than ||, so a row is skipped when (bucket mode and its Version
          // differs) or (Id mode and its Id differs). The Tag is the same object as current, so a
          // row whose Id was just set to -1 still matches.
          var info = rw.Record.Tag as IVersioningInfo;
          if (_Versioning.Options.HasFlag(VersioningOption.OnlyWholeBuckets) &&
            info.Version != current.Version ||
            !_Versioning.Options.HasFlag(VersioningOption.OnlyWholeBuckets) &&
            info.Id != current.Id) continue;
          rec = rw.Record;
          break;
        }
        // Removing the entry keeps Versions in step with the records, so Versions[0] is the new
        // latest entry for the next Revert, Delete or Rollback check.
        _Versioning.Versions.Remove(current);

        // remove the rollback point
        if (rec != null) rptVersions.RemoveRecordEx(rec);
        rptVersions.Populate();
        _DialogResult = DialogResult.OK;
      }

      WaitCursor.Show();
    }
    #endregion

    #region Number: F-102
    /// <summary>
    /// Reverts to the selected version after confirmation; UpdateEvent enables this only with one
    /// row selected and more than one row present. On success the grid is rebuilt from the source
    /// through RefreshVersions, not patched row by row.
    /// </summary>
    private void Revert()
    {
      if (TaskDialog.Show(ResModule.LoadResString(IDS_PROMPT_REVERT_VERSION), TaskDialogIcon.Question,
        TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
        return;

      WaitCursor.Show();

      IVersioningInfo ver = (IVersioningInfo)rptVersions.SelectedRows[0].Record.Tag;

      // the latest version cannot be reverted to
      if (ver.Equals(_Versioning.Versions[0]))
      {
        TaskDialog.Show(ResModule.LoadResString(IDS_INFO_CANNOT_PERFORM_THIS_ACTION), TaskDialogIcon.Error,
          TaskDialogButton.OK, null, null);
        return;
      }

      if (_Versioning.Revert(ver))
      {
        RefreshVersions();
        _DialogResult = DialogResult.OK;
      }

      WaitCursor.Show();
    }
    #endregion

    #region Number: F-102
    /// <summary>
    /// Deletes the selected versions after confirmation. The Tags and records are copied into lists
    /// first, because removing records changes SelectedRows. If Versions[0] is among them, an error
    /// is shown and nothing is deleted.
    /// </summary>
    private void Delete()
    {
      if (TaskDialog.Show(ResModule.LoadResString(IDS_PROMPT_DELETE_VERSION), TaskDialogIcon.Question,
        TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
        return;

      var versions = new List<IVersioningInfo>(
        rptVersions.SelectedRows.Cast<ReportRow>()
          .Select(rw => (IVersioningInfo)rw.Record.Tag));
      var records = rptVersions.SelectedRows.Cast<ReportRow>().Select(rw => rw.Record).ToList();

      if (versions.Contains(_Versioning.Versions[0]))
      {
        TaskDialog.Show(ResModule.LoadResString(IDS_PROMPT_CANNOT_PERFORM_THIS_ACTION), TaskDialogIcon.Error,
          TaskDialogButton.OK, null, null);
        return;
      }

      using (new WaitCursor())
      {
        // One selection uses the single-item Delete overload and several use the list overload;
        // when either returns false, the method returns without touching Versions or the grid, and
        // the using block still restores the cursor.
        if (versions.Count == 1) // delete single version
        {
          if (!_Versioning.Delete(versions[0])) return;
          _Versioning.Versions.Remove(versions[0]);
          foreach (var rec in records) rptVersions.RemoveRecordEx(rec);
          rptVersions.Populate();
          // After the removal the last row is selected.
          rptVersions.ExecSelCmd(ListSelectMethod.Last);
          _DialogResult = DialogResult.OK;
        }
        else // delete multiple versions
        {
          if (!_Versioning.Delete(versions)) return;
          foreach (var ver in versions) _Versioning.Versions.Remove(ver);
          foreach (var rec in records) rptVersions.RemoveRecordEx(rec);
          rptVersions.Populate();
          rptVersions.ExecSelCmd(ListSelectMethod.Last);
          _DialogResult = DialogResult.OK;
        }
      } // using
    }
    #endregion

    #region Number: F-102
    /// <summary>
    /// Compares the first two selected rows in the order SelectedRows returns them; UpdateEvent
    /// enables this only with exactly two rows selected.
    /// </summary>
    private void ShowDiff()
    {
      using (new WaitCursor())
      {
        IVersioningInfo v1 = (IVersioningInfo)rptVersions.SelectedRows[0].Record.Tag;
        IVersioningInfo v2 = (IVersioningInfo)rptVersions.SelectedRows[1].Record.Tag;
        _Versioning.Compare(v1, v2, this);
      } // using
    }
    #endregion

    #region Number: F-102, F-103
    /// <summary>
    /// Clears and repopulates the grid first, so it ends up empty when Versions is null or empty.
    /// ResetVersionStates sorts Versions before the rows are added, which makes Records[i] match
    /// Versions[i], the order Rollback depends on.
    /// </summary>
    private void LoadVersions()
    {
      using (new WaitCursor())
      {
        rptVersions.Records.DeleteAll();
        rptVersions.Populate();

        if (_Versioning.Versions != null && _Versioning.Versions.Count > 0)
        {
          ResetVersionStates();
          // populate versions detail
          foreach (var ver in _Versioning.Versions)
          {
            // Items 0 to 6 must follow the column indexes created in Load: icon, status, Id,
            // version, reason, user, date.
            ReportRecord rec = rptVersions.Records.Add();
            rec.AddItem(string.Empty).Icon = IDI_VERSION_SINGLE;
            rec.AddItem(string.Empty).SetVersionState(ver.State);
            rec.AddItem(ver.Id);
            rec.AddItem(ver.Version);
            rec.AddItem(Strings.Trim(ver.ModifiedReason));
            rec.AddItem(Strings.Trim(GetUserFullName(ver.ModifiedBy)));
            rec.AddItem(ver.ModifiedDate,
              GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            // Every handler reads the version back from this Tag, so the Tag is the link between a
            // row and the Versions list.
            rec.Tag = ver;
          }
        }

        rptVersions.Populate();
        // The selection may have changed with the reload, so _SelState is recomputed directly.
        rptVersions_SelectionChanged(rptVersions, EventArgs.Empty);
      } // using
    }
    #endregion

    // === Helper routines ===

    #region ResetVersionStates
    private void ResetVersionStates()
    {
      // Sorts Versions with VersioningBase.Comparer, sets every entry to Development, then
      // restores one entry: the first Production in sorted order, or if there is none, the first
      // Test. Example: states [Test, Production, Production] become [Development, Production,
      // Development].
      var prod = new List<IVersioningInfo>();
      var test = new List<IVersioningInfo>();

      _Versioning.Versions.Sort(new VersioningBase.Comparer());

      foreach (var ver in _Versioning.Versions)
      {
        if (ver.State == DeployState.Production) prod.Add(ver);
        if (ver.State == DeployState.Test) test.Add(ver);
        ver.State = DeployState.Development;
      }
      // select the version with the highest version number
      if (prod.Count > 0) prod[0].State = DeployState.Production;
      else if (test.Count > 0) test[0].State = DeployState.Test;
    }
    #endregion

    #region RefreshVersions
    /// <summary>
    /// Reloads the source with Refresh and rebuilds the grid with LoadVersions.
    /// </summary>
    private void RefreshVersions()
    {
      if (_IsBusy) return;

      _IsBusy = true;  // re-entrancy testing
      using (new WaitCursor())
      {
        _Versioning.Refresh();
        LoadVersions();
      } // using
      _IsBusy = false;
    }
    #endregion

    #region GetUserFullName
    /// <summary>
    /// Null or whitespace names are returned unchanged. Otherwise the source is asked once per
    /// name, and a null answer is cached as the name itself, so a name with no full name is not
    /// looked up again.
    /// </summary>
    private string GetUserFullName(string username)
    {
      if (string.IsNullOrWhiteSpace(username)) return username;

      if (!_Users.ContainsKey(username))
        _Users.Add(username, _Versioning.GetUserFullName(username) ?? username);

      return _Users[username];
    }
    #endregion

    // === Event handlers ===

    #region Event handlers
    private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
    {
      // ID_SET_VERSION_STATUS has no case here because it only opens the popup holding the
      // Production, Testing and Reset buttons.
      switch (e.control.Id)
      {
        case ID_VIEW_VERSION_DETAILS:
          ViewDetails();
          break;

        case ID_PROD_VERSION:
          Deploy(DeployState.Production);
          break;

        case ID_RESET_VERSION_STATUS:
          Deploy(DeployState.Development);
          break;

        case ID_TESTING_VERSION:
          Deploy(DeployState.Test);
          break;

        case ID_ROLLBACK_VERSION:
          Rollback();
          break;

        case ID_REVERT_VERSION:
          Revert();
          break;

        case ID_DELETE_VERSION:
          Delete();
          break;

        case ID_VERSIONS_DIFF:
          ShowDiff();
          break;

        case ID_REFRESH_VERSIONS:
          RefreshVersions();
          break;
      } // switch
    }

    private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
    {
      // The command bar raises this to query each control's enabled state. Because _SelState is
      // Development when not exactly one row is selected, Reset is disabled then.
      switch (e.control.Id)
      {
        case ID_SET_VERSION_STATUS:
        case ID_VIEW_VERSION_DETAILS:
          e.control.Enabled = rptVersions.SelectedRows.Count == 1;
          break;

        case ID_PROD_VERSION:
          e.control.Enabled = _SelState != DeployState.Production;
          break;

        case ID_TESTING_VERSION:
          e.control.Enabled = _SelState != DeployState.Test;
          break;

        case ID_RESET_VERSION_STATUS:
          e.control.Enabled = _SelState != DeployState.Development;
          break;

        case ID_REVERT_VERSION:
          e.control.Enabled = rptVersions.Rows.Count > 1 &&
            rptVersions.SelectedRows.Count == 1;
          break;

        case ID_ROLLBACK_VERSION:
          // At least two rows are required, so that a version still remains after the newest one
          // is removed.
          e.control.Enabled = rptVersions.Rows.Count > 1;
          break;

        case ID_VERSIONS_DIFF:
          e.control.Enabled = rptVersions.SelectedRows.Count == 2;
          break;

        case ID_DELETE_VERSION:
          // deleting all versions is not allowed
          e.control.Enabled = rptVersions.SelectedRows.Count != rptVersions.Rows.Count &&
            rptVersions.SelectedRows.Count > 0;
          break;
      } // switch
    }

    #region Number: F-103
    /// <summary>
    /// Runs its body only for the filter edit box. A text change sets the clear button and applies
    /// the text as the grid filter. A clear empties the box and replaces e with a text-changed
    /// event, and continue runs the loop again so the empty filter is applied. Any other code
    /// breaks out, so the loop runs at most twice.
    /// </summary>
    private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
    {
      // Filter expression edit box
      while (e.control.Id == ID_TB_FIND_TEXT)
      {
        if (e.code == NOTIFY_TEXT_CHANGED) // filtering
        {
          _CmdFilterExp.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilterExp.Text) ?
            ID_CLEAR_DONE_BUDDY : ID_NULL_BUDDY;
          rptVersions.FilterText = _CmdFilterExp.Text;
          rptVersions.Populate();
        }
        else if (e.code == NOTIFY_CLEAR) // clear filter option
        {
          _CmdFilterExp.Text = string.Empty;
          _CmdFilterExp.BuddyButtonId = ID_NULL_BUDDY;
          // restart loop to reset filtering
          e = new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent(
            e.control, NOTIFY_TEXT_CHANGED, null, null);
          continue;
        }
        break;
      } // while
    }
    #endregion

    #region Number: F-102
    /// <summary>
    /// Reacts only to the right button. The hit test chooses the shortcut popup over the rows, the
    /// column pick list over the header, and nothing elsewhere.
    /// </summary>
    private void rptVersions_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
    {
      if (e.GetMouseButtons() != MouseButtons.Right) return;

      XtremeReportControl.ReportHitTestInfo hit = rptVersions.HitTest(e.x, e.y);
      // Number: F-103
      if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
        // Display the shortcut menu
        _CmdPopup.ShowPopup();
      else if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
        // Display the columns pick list
        _MngRef.ShowSelectColumns(rptVersions, ColumnMenuOption.ResetSort |
          ColumnMenuOption.SortOrder | ColumnMenuOption.SelectionRules |
          ColumnMenuOption.GroupOrder | ColumnMenuOption.CopyTable |
          ColumnMenuOption.SaveTable | ColumnMenuOption.HandleCopyTable |
          ColumnMenuOption.HandleSaveTable | ColumnMenuOption.HandleResetSortCmd |
          ColumnMenuOption.HandleSortOrderCmd | ColumnMenuOption.HandleSelectionRulesCmd |
          ColumnMenuOption.HandleGroupOrderCmd | ColumnMenuOption.HandleResetGroupCmd |
          ColumnMenuOption.HandleToggleGroups);
    }

    private void rptVersions_SelectionChanged(object sender, EventArgs e)
    {
      // Group header rows are deselected before SelectedRows is counted and read, so that the
      // count and the row read below refer to selected version rows.
      rptVersions.DeselectGroupRows();
      _SelState = rptVersions.SelectedRows.Count == 1 ?
        ((IVersioningInfo)rptVersions.SelectedRows[0].Record.Tag).State :
        DeployState.Development;
    }

    #region Number: F-103
    /// <summary>
    /// Raised only because Load sets the custom draw mode; it marks filter matches in each drawn
    /// row.
    /// </summary>
    private void rptVersions_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
    {
      // -- show table filter text HiLites --------------
      rptVersions.HighlightFilter(e);
    }
    #endregion
    #endregion

    #region Number: F-102, F-103
    /// <summary>
    /// DoEvents lets the form finish painting before the wait cursor and the load; the versions
    /// load here, after Load has built the columns that the records fill.
    /// </summary>
    private void frmVersioning_Shown(object sender, EventArgs e)
    {
      Application.DoEvents();

      LoadVersions();
    }
    #endregion

    /// <summary>
    /// Actions are registered before any control refers to them by ID. Exactly one of the ribbon
    /// and standard branches runs, and both assign _CmdFilterExp, which the code after the branch
    /// configures. _Versioning must be set, as the constructor does, before this runs.
    /// </summary>
    private void frmVersioning_Load(object sender, EventArgs e)
    {
      this.SuspendLayout();

      // Initialize global resource references
      this.Icon = _Versioning.Icon ?? GlobalResources.LoadGlbResIcon(IDR_VERSIONS);
      this.Text = string.IsNullOrEmpty(_Versioning.Text) ? "Previous Versions" : _Versioning.Text;

      // init form
      SettingsManager.RestoreState(this, 40, 30);

      SettingsManager.ApplyTheme(this);

      // Initialize command-bar command actions
      CmdBar1.Icons = ResourceManager.MenuIcons;
      CmdBar1.EnableActions();
      // The same IDs are later passed to AddEx and AddShortcut, which refer to these actions by
      // ID.
      CmdBar1.AddAction(ID_VIEW_VERSION_DETAILS, "&View Details", String.Empty, ResModule.LoadResMenuString("Versioning", ID_VIEW_VERSION_DETAILS), true, false, true);
      CmdBar1.AddAction(ID_SET_VERSION_STATUS,   "&Set Status",   String.Empty, ResModule.LoadResMenuString("Versioning", ID_SET_VERSION_STATUS), true, false, true);
      CmdBar1.AddAction(ID_RESET_VERSION_STATUS, "&Reset",        String.Empty, ResModule.LoadResMenuString("Versioning", ID_RESET_VERSION_STATUS), true, false, true);
      CmdBar1.AddAction(ID_TESTING_VERSION,      "&Testing",      String.Empty, ResModule.LoadResMenuString("Versioning", ID_TESTING_VERSION), true, false, true);
      CmdBar1.AddAction(ID_PROD_VERSION,         "&Production",   String.Empty, ResModule.LoadResMenuString("Versioning", ID_PROD_VERSION), true, false, true);
      CmdBar1.AddAction(ID_REVERT_VERSION,       "&Revert",       String.Empty, ResModule.LoadResMenuString("Versioning", ID_REVERT_VERSION), true, false, true);
      CmdBar1.AddAction(ID_ROLLBACK_VERSION,     "&Rollback",     String.Empty, ResModule.LoadResMenuString("Versioning", ID_ROLLBACK_VERSION), true, false, true);
      CmdBar1.AddAction(ID_DELETE_VERSION,       "Delete",        String.Empty, ResModule.LoadResMenuString("Versioning", ID_DELETE_VERSION), true, false, true);
      CmdBar1.AddAction(ID_VERSIONS_DIFF,        "&Differences",  String.Empty, ResModule.LoadResMenuString("Versioning", ID_VERSIONS_DIFF), true, false, true);
      CmdBar1.AddAction(ID_REFRESH_VERSIONS,     "Refresh",       String.Empty, ResModule.LoadResMenuString(ID_REFRESH_VERSIONS), true, false, true);
      CmdBar1.AddAction(ID_TB_FIND_TEXT,         "Filter",        "Results Filter", ResModule.LoadResMenuString(ID_TB_FIND_TEXT), true, false, true);

      // Initialize standard or ribbon UI
      if (GlobalSettings.RibbonUI)
      {
        #region Ribbon code
        // init ribbon bar
        RibbonBar rbn = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
        SettingsManager.ApplyTheme(CmdBar1);
        // page 1
        RibbonTab tab = rbn.AddTab(ID_RIBBON_TAB_HOME, "&Home");
        // add manage group
        RibbonGroup grp = tab.AddGroup("Manage", ID_RIBBON_GROUP_MANAGE, RibbonGroupOption.ExpandAsDialog);
        // Each command is added only when its Options flag is set; Testing is left out under
        // NoTestingState. Delete shows its text below only when neither Revert nor Rollback is
        // present.
        if (_Versioning.Options.HasFlag(VersioningOption.CanView))
          grp.AddEx(XTPControlType.xtpControlButton, ID_VIEW_VERSION_DETAILS);
        // add status popup
        if (_Versioning.Options.HasFlag(VersioningOption.CanSetState))
        {
          CommandBarControl popup = grp.AddEx(XTPControlType.xtpControlPopup, ID_SET_VERSION_STATUS,
            "&Set Status ", CommandBarControlOption.TextBelow);
          popup.AddEx(XTPControlType.xtpControlButton, ID_PROD_VERSION);
          if (!_Versioning.Options.HasFlag(VersioningOption.NoTestingState))
            popup.AddEx(XTPControlType.xtpControlButton, ID_TESTING_VERSION);
          popup.AddEx(XTPControlType.xtpControlButton, ID_RESET_VERSION_STATUS, CommandBarControlOption.TextBelow);
        }
        if (_Versioning.Options.HasFlag(VersioningOption.CanRevert))
          grp.AddEx(XTPControlType.xtpControlButton, ID_REVERT_VERSION);
        if (_Versioning.Options.HasFlag(VersioningOption.CanRollback))
          grp.AddEx(XTPControlType.xtpControlButton, ID_ROLLBACK_VERSION);
        if (_Versioning.Options.HasFlag(VersioningOption.CanDelete))
        {
          if ((_Versioning.Options & (VersioningOption.CanRevert | VersioningOption.CanRollback)) != 0)
            grp.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION);
          else grp.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION, CommandBarControlOption.TextBelow);
        }
        if (_Versioning.Options.HasFlag(VersioningOption.CanRefresh))
          grp.AddEx(XTPControlType.xtpControlButton, ID_REFRESH_VERSIONS, CommandBarControlOption.TextBelow);
        if (_Versioning.Options.HasFlag(VersioningOption.CanCompare))
        {
          grp = tab.AddGroup("Compare", ID_VERSIONS_DIFF, RibbonGroupOption.ExpandAsDialog);
          grp.AddEx(XTPControlType.xtpControlButton, ID_VERSIONS_DIFF);
        }
        // add results group
        grp = tab.AddGroup("Results", ID_RIBBON_GROUP_RESULTS,
          RibbonGroupOption.None);
        // The edit box is typed as CommandBarEdit so that its Text and buddy button can be set in
        // ControlNotify.
        _CmdFilterExp = grp.AddEx(XTPControlType.xtpControlEdit, ID_TB_FIND_TEXT, CommandBarControlOption.TextBelow)
          .AsType<CommandBarEdit>();
        #endregion
      }
      else
      {
        #region Standard code
        CommandBar stdBar = CmdBar1.Add("Standard", CommandBarOption.Undockable |
          CommandBarOption.Hideable | CommandBarOption.Floating);
        if (_Versioning.Options.HasFlag(VersioningOption.CanView))
          stdBar.AddEx(XTPControlType.xtpControlButton, ID_VIEW_VERSION_DETAILS,
            CommandBarControlOption.Caption | CommandBarControlOption.TextBelow);
        if (_Versioning.Options.HasFlag(VersioningOption.CanSetState))
        {
          CommandBarControl popup = stdBar.AddEx(XTPControlType.xtpControlPopup, ID_SET_VERSION_STATUS,
            "&Set Status ", CommandBarControlOption.Caption | CommandBarControlOption.TextBelow);
          popup.AddEx(XTPControlType.xtpControlButton, ID_PROD_VERSION);
          if (!_Versioning.Options.HasFlag(VersioningOption.NoTestingState))
            popup.AddEx(XTPControlType.xtpControlButton, ID_TESTING_VERSION);
          popup.AddEx(XTPControlType.xtpControlButton, ID_RESET_VERSION_STATUS, CommandBarControlOption.TextBelow);
        }
        if (_Versioning.Options.HasFlag(VersioningOption.CanRevert))
          stdBar.AddEx(XTPControlType.xtpControlButton, ID_REVERT_VERSION,
            CommandBarControlOption.Caption);
        if (_Versioning.Options.HasFlag(VersioningOption.CanRollback))
          stdBar.AddEx(XTPControlType.xtpControlButton, ID_ROLLBACK_VERSION,
            CommandBarControlOption.Caption);
        if (_Versioning.Options.HasFlag(VersioningOption.CanDelete))
        {
          if ((_Versioning.Options & (VersioningOption.CanRevert | VersioningOption.CanRollback)) != 0)
            stdBar.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION);
          else stdBar.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION,
              CommandBarControlOption.Caption | CommandBarControlOption.TextBelow);
        }
        if (_Versioning.Options.HasFlag(VersioningOption.CanCompare))
          stdBar.AddEx(XTPControlType.xtpControlButton, ID_VERSIONS_DIFF,
            CommandBarControlOption.Caption | CommandBarControlOption.TextBelow);
        if (_Versioning.Options.HasFlag(VersioningOption.CanRefresh))
          stdBar.AddEx(XTPControlType.xtpControlButton, ID_REFRESH_VERSIONS,
            CommandBarControlOption.TextBelow);
        _CmdFilterExp = stdBar.AddEx(XTPControlType.xtpControlEdit, ID_TB_FIND_TEXT,
          CommandBarControlOption.Caption | CommandBarControlOption.TextBelow).AsType<CommandBarEdit>();
        #endregion
      }

      // Initialize command-bar accelerators
      CmdBar1.AddShortcut(Keys.Control, Keys.Delete, ID_DELETE_VERSION);
      // F5 refreshes and Ctrl+Delete deletes; both go through Execute and, in that handler, the
      // same rules as the buttons.
      CmdBar1.AddShortcut(Keys.F5, ID_REFRESH_VERSIONS);

      // Initialize custom controls
      _CmdFilterExp.EditIconId = IDI_FILTER;
      _CmdFilterExp.EditHint = "Type expression to filter results";
      _CmdFilterExp.TooltipText = "Filter";
      _CmdFilterExp.Width = 250;

      // Built with the same flag rules as the bars, and shown by rptVersions_MouseUpEvent over the
      // row area.
      _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);
      if (_Versioning.Options.HasFlag(VersioningOption.CanView))
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_VIEW_VERSION_DETAILS,
          CommandBarControlOption.Caption | CommandBarControlOption.TextBelow);
      if (_Versioning.Options.HasFlag(VersioningOption.CanSetState))
      {
        CommandBarControl popup = _CmdPopup.AddEx(XTPControlType.xtpControlPopup, ID_SET_VERSION_STATUS,
          CommandBarControlOption.TextBelow);
        popup.AddEx(XTPControlType.xtpControlButton, ID_PROD_VERSION);
        if (!_Versioning.Options.HasFlag(VersioningOption.NoTestingState))
          popup.AddEx(XTPControlType.xtpControlButton, ID_TESTING_VERSION);
        popup.AddEx(XTPControlType.xtpControlButton, ID_RESET_VERSION_STATUS, CommandBarControlOption.TextBelow);
      }
      if (_Versioning.Options.HasFlag(VersioningOption.CanRevert))
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_REVERT_VERSION);
      if (_Versioning.Options.HasFlag(VersioningOption.CanRollback))
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_ROLLBACK_VERSION);
      if (_Versioning.Options.HasFlag(VersioningOption.CanDelete))
      {
        if ((_Versioning.Options & (VersioningOption.CanRevert | VersioningOption.CanRollback)) != 0)
          _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION);
        else _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_DELETE_VERSION,
              CommandBarControlOption.TextBelow);
      }
      if (_Versioning.Options.HasFlag(VersioningOption.CanCompare))
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_VERSIONS_DIFF,
          CommandBarControlOption.TextBelow);
      if (_Versioning.Options.HasFlag(VersioningOption.CanRefresh))
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, ID_REFRESH_VERSIONS,
          CommandBarControlOption.TextBelow);

      // Initialize standard status bar
      CmdBar1.StatusBar.AddPane(0, StatusPaneOption.AutoFill);
      CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.None);
      CmdBar1.StatusBar.Visible = true;

      // init report control columns
      rptVersions.Icons = ResourceManager.ReportIcons;
      // The bitmap is added under IDI_VERSION_SINGLE so that each row's icon index finds it; the
      // source's Image replaces the global bitmap when set.
      rptVersions.Icons.AddBitmap(_Versioning.Image ?? GlobalResources.LoadGlbResBitmap(IDI_VERSION_SINGLE, ImageSize.Standard),
        IDI_VERSION_SINGLE);

      // Set ReportControl custom draw type
      rptVersions.SetCustomDraw(XTPReportCustomDraw.xtpCustomBeforeDrawRow);

      // Initialize the report columns
      rptVersions.Columns.Add(0, "Icon", 1700,
        string.Empty, ReportColumnOption.Dragable);
      // The Status column is hidden without CanSetState. The saved layout is restored under a key
      // that takes 1 or 2 from that same flag, so layouts with and without Status are kept apart;
      // FormClosing saves under the same key.
      rptVersions.Columns.Add(1, "Status", 1781,
        string.Empty, ReportColumnOption.Dragable | ReportColumnOption.Groupable)
        .Visible = _Versioning.Options.HasFlag(VersioningOption.CanSetState);
      rptVersions.Columns.Add(2, "Id", 30,
        ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.AlignRight);
      rptVersions.Columns.Add(3, "Version", 30,
        ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.AlignRight);
      rptVersions.Columns.Add(4, "Modified Reason", 250,
        ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Dragable);
      rptVersions.Columns.Add(5, "Modified By", 85,
        ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Dragable);
      rptVersions.Columns.Add(6, "Modified Date", 75,
        ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Dragable);

      // prepare the reports and restore their state and settings
      SettingsManager.RestoreState(GdmExtensions.GetStateKey(rptVersions,
        _Versioning.Options.HasFlag(VersioningOption.CanSetState) ? 1 : 2), rptVersions);
      this.ResumeLayout();
    }
    #endregion

    /// <summary>
    /// Fits the grid into the client area that the command bars leave. Example: a rectangle with
    /// Left 0, Top 40, Width 734 and Height 411 gives bounds (0, 40, 734, 371).
    /// </summary>
    private void CmdBar1_ResizeEvent(object sender, EventArgs e)
    {
      // resize report control
      Rectangle rect = CmdBar1.GetClientRect();
      rptVersions.SetBounds(rect.Left, rect.Top, rect.Width - rect.Left, rect.Height - rect.Top);
    }

    /// <summary>
    /// Hides the form before saving, then copies _DialogResult into DialogResult, replacing any
    /// value the close path set. The grid layout is saved under the same key that Load restored
    /// from.
    /// </summary>
    private void frmVersioning_FormClosing(object sender, FormClosingEventArgs e)
    {
      Hide();
      DialogResult = _DialogResult;

      // save state and settings
      SettingsManager.SaveState(GdmExtensions.GetStateKey(rptVersions,
        _Versioning.Options.HasFlag(VersioningOption.CanSetState) ? 1 : 2), rptVersions);
      SettingsManager.SaveState(this);
    }

    private void frmVersioning_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Owner is null when the form was shown without one, and the null check skips the call then.
      Owner?.Activate(); // restore app window focus
    }
    #endregion
    #region Constructor and destructor
    // Constructor
    public frmVersioning(CommonDialogs manager, IVersioning versioning)
    {
      // InitializeComponent creates the controls and attaches the handlers; the manager and the
      // source are stored after it, and both are needed by Load.
      InitializeComponent();
      // remember the parent dialog manager
      _MngRef = manager;
      _Versioning = versioning;
    }

    /// <summary>
    /// components is null unless the designer created container components, so only the base
    /// Dispose runs then, and the finally block runs it even if disposing components throws.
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
  }
  #endregion
}
