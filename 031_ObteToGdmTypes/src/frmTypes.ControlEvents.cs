/*
 * Event handlers for the types browser form. Selecting a tree node sets the current list, and
 * LoadTypes fills rptClient with one record per item, each record's Tag holding that item. Command
 * bar clicks branch on _SelType to the _MngRef dialogs, reports and delete methods.
 * Sync_OnDataType keeps the data type list in step with creates, updates and deletes made
 * elsewhere. _IsBusy stops handlers from reacting while RefreshTypes reloads, and _CmdFlags, set
 * in part by the selection handler, decides which commands the update event enables.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using AxXtremeCommandBars;
using AxXtremeReportControl;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;

using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
  internal partial class frmTypes : Form
  {
    #region Private Methods

    /// <summary>
    /// Ignored while a refresh runs, and whenever another list is shown, because the column
    /// positions written below belong to the data type list.
    /// </summary>
    private void Sync_OnDataType(Object sender, ExecutionEventArgs e)
    {
      if (_IsBusy || _SelType != MetaType.DataTypes) return;

      switch (e.Method)
      {
        // Appends seven items in column order (index 0 icon, 1 empty, 2 id, 3 code, 4 name, 5 base
        // type, 6 access type name), which the Updated branch relies on when it writes items 3 to
        // 6.
        case ExecutionMethod.Created:
          var newDataType = (DataType)e.Item;
          var newRecord = rptClient.Records.Add();
          newRecord.AddItem(String.Empty).Icon = CmdIds.DataType;
          newRecord.AddItem(String.Empty);
          newRecord.AddItem(newDataType.Id);
          newRecord.AddItem(Strings.Trim(newDataType.Code));
          newRecord.AddItem(Strings.Trim(newDataType.Name));
          newRecord.AddItem(newDataType.BaseType.ToString());
          newRecord.AddItem(Strings.Trim(_MngRef.AccessTypes.GetName(newDataType.AccessTypeId)));
          newRecord.Tag = newDataType;
          
          // Populate rebuilds rows from the records, so the new record has a row to select only
          // after it.
          rptClient.Populate();
          rptClient.SelectRow(newRecord);
          break;

        // The selected id is read before LoadTypes replaces every row, then reselected in the
        // reloaded list.
        case ExecutionMethod.Deleted:
          var selId = rptClient.GetSelId();
          
          LoadTypes();
          rptClient.SelectId(selId);
          break;

        // Edits in place only when exactly one row is selected and its Tag equals the changed
        // item; in any other case the grid is left as it is.
        case ExecutionMethod.Updated:
          if (rptClient.SelectedRows.Count != 1) break;

          var editDataType = (DataType)e.Item;
          var editRecord = rptClient.SelectedRows[0].Record;
          if (!editRecord.Tag.Equals(editDataType)) break;
          editRecord[3].Value = Strings.Trim(editDataType.Code);
          editRecord[4].Value = Strings.Trim(editDataType.Name);
          editRecord[5].Value = editDataType.BaseType.ToString();
          editRecord[6].Value = Strings.Trim(_MngRef.AccessTypes.GetName(editDataType.AccessTypeId));

          rptClient.Populate();
          // Called directly so the URI box and calendar flags follow the edited row.
          rptClient_SelectionChanged(null, null);
          break;
      }
    }
    
    #endregion

    #region CommandBar1

    /// <summary>
    /// A type with no case in an inner switch does nothing; for example New has no AccessTypes case
    /// and Report has no Transforms case.
    /// </summary>
    private void CmdBar1_Execute(Object sender, _DCommandBarsEvents_ExecuteEvent e)
    {
      switch (e.control.Id)
        {
          case CmdIds.New:
            switch (_SelType)
            {
              case MetaType.DataTypes: _MngRef.ShowAddDataType(); break;
              case MetaType.GroupTypes: _MngRef.ShowAddGroupType(); break;
              case MetaType.ModelTypes: _MngRef.ShowAddModelType(); break;
              case MetaType.IdentityTypes: _MngRef.ShowAddIdentityType(); break;
              case MetaType.LinkTypes: _MngRef.ShowAddLinkType(); break;
              case MetaType.ReasonTypes: _MngRef.ShowAddReasonType(); break;
              case MetaType.EventTypes: _MngRef.ShowAddEventType(); break;
              case MetaType.CalendarTypes: _MngRef.ShowAddCalendarType(); break;
              case MetaType.Units: _MngRef.ShowAddUnit(); break;
              case MetaType.Transforms: _MngRef.ShowAddTransform(); break;
              case MetaType.TimeZoneTypes: _MngRef.ShowAddTimeZoneType(); break;
            }
            break;

          case CmdIds.OpenEdit:
            // Needs exactly one non-group row. The Tag is cast to the class of the current list,
            // so the list's records must hold items of that class.
            if (rptClient.SelectedRows.Count != 1 || rptClient.SelectedRows[0].GroupRow) break;
            var editRecord = rptClient.SelectedRows[0].Record;
            switch (_SelType)
            {
              case MetaType.DataTypes: _MngRef.ShowEditDataType((DataType)editRecord.Tag); break;
              case MetaType.GroupTypes: _MngRef.ShowEditGroupType((GroupType)editRecord.Tag); break;
              case MetaType.ModelTypes: _MngRef.ShowEditModelType((ModelType)editRecord.Tag); break;
              case MetaType.IdentityTypes: _MngRef.ShowEditIdentityType((IdentityType)editRecord.Tag); break;
              case MetaType.LinkTypes: _MngRef.ShowEditLinkType((LinkType)editRecord.Tag); break;
              case MetaType.ReasonTypes: _MngRef.ShowEditReasonType((ReasonType)editRecord.Tag); break;
              // Event types are the only ones given an extra argument, passed as false here.
              case MetaType.EventTypes: _MngRef.ShowEditEventType((EventType)editRecord.Tag, false); break;
              case MetaType.CalendarTypes: _MngRef.ShowEditCalendarType((CalendarType)editRecord.Tag); break;
              case MetaType.Units: _MngRef.ShowEditUnit((Unit)editRecord.Tag); break;
              case MetaType.Transforms: _MngRef.ShowEditTransform((TransformInfo)editRecord.Tag); break;
              case MetaType.TimeZoneTypes: _MngRef.ShowEditTimeZoneType((TimeZoneType)editRecord.Tag); break;
            }
            break;

          case CmdIds.Delete:
            switch (_SelType)
            {
              case MetaType.DataTypes: DeleteDataType(); break;
              case MetaType.GroupTypes: DeleteGroupType(); break;
              case MetaType.ModelTypes: DeleteModelType(); break;
              case MetaType.IdentityTypes: DeleteIdentityType(); break;
              case MetaType.LinkTypes: DeleteLinkType(); break;
              case MetaType.ReasonTypes: DeleteReasonType(); break;
              case MetaType.EventTypes: DeleteEventType(); break;
              case MetaType.CalendarTypes: DeleteCalendarType(); break;
              case MetaType.Units: DeleteUnit(); break;
              case MetaType.Transforms: DeleteTransform(); break;
              case MetaType.TimeZoneTypes: DeleteTimeZoneType(); break;
            }
            break;

          case CmdIds.Copy:
            // Copy and Paste work on item URIs through the report control, not on the displayed
            // text.
            rptClient.CopySelUris();
            break;

          case CmdIds.Paste:
            rptClient.SelectUris();
            break;

          // Report option click event
          case CmdIds.Report:
            switch (_SelType)
            {
              // Report has an AccessTypes case but none for Transforms, which matches the update
              // handler disabling Report for Transforms.
              case MetaType.AccessTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.AccessTypes)); break;
              case MetaType.DataTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.DataTypes)); break;
              case MetaType.GroupTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.GroupTypes)); break;
              case MetaType.ModelTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.ModelTypes)); break;
              case MetaType.IdentityTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.IdentityTypes)); break;
              case MetaType.LinkTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.LinkTypes)); break;
              case MetaType.ReasonTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.ReasonTypes)); break;
              case MetaType.EventTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.EventTypes)); break;
              case MetaType.CalendarTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.CalendarTypes)); break;
              case MetaType.Units: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.Units)); break;
              case MetaType.TimeZoneTypes: _MngRef.Transforms.ShowReport(new ReportTask(_MngRef.TimeZoneTypes)); break;
            }
            break;

          case CmdIds.AuditReport:
            switch (_SelType)
            {
              // Each audit report is given a scheme with a wildcard, so it covers every item of
              // that kind, not just the selected rows.
              case MetaType.AccessTypes: _MngRef.Security.ShowAuditReport("accessor://*"); break;
              case MetaType.DataTypes: _MngRef.Security.ShowAuditReport("datatype://*"); break;
              case MetaType.GroupTypes: _MngRef.Security.ShowAuditReport("grouptype://*"); break;
              case MetaType.ModelTypes: _MngRef.Security.ShowAuditReport("modeltype://*"); break;
              case MetaType.IdentityTypes: _MngRef.Security.ShowAuditReport("identitytype://*"); break;
              case MetaType.LinkTypes: _MngRef.Security.ShowAuditReport("linktype://*"); break;
              case MetaType.ReasonTypes: _MngRef.Security.ShowAuditReport("reasontype://*"); break;
              case MetaType.EventTypes: _MngRef.Security.ShowAuditReport("eventtype://*"); break;
              case MetaType.CalendarTypes: _MngRef.Security.ShowAuditReport("calendartype://*"); break;
              case MetaType.Units: _MngRef.Security.ShowAuditReport("unit://*"); break;
              case MetaType.Transforms: _MngRef.Security.ShowAuditReport("transform://*"); break;
              case MetaType.TimeZoneTypes: _MngRef.Security.ShowAuditReport("timezonetype://*"); break;
            }
            break;

          // View option click event
          case 516:
            // Handled only in the Units list; the popup menu also adds this command only there.
            if (_SelType == MetaType.Units)
              ShowDependentUnits();
            break;

          case CmdIds.Export:
            ExportTypes();
            break;

          case CmdIds.Refresh:
            RefreshTypes();
            break;
        }
    }

    private void CmdBar1_UpdateEvent(Object sender, _DCommandBarsEvents_UpdateEvent e)
    {
      // Ids not listed keep their current Enabled value. For example, with _CmdFlags = Export |
      // CopySel and one row selected, OpenEdit is disabled because the Edit bit is missing, while
      // Copy is enabled.
      e.control.Enabled = e.control.Id switch
      {
        CmdIds.New => _CmdFlags.HasFlag(MenuCmdFlag.Add),
        CmdIds.OpenEdit => _CmdFlags.HasFlag(MenuCmdFlag.Edit) && rptClient.SelectedRows.Count == 1,
        CmdIds.Delete => _CmdFlags.HasFlag(MenuCmdFlag.Delete) && rptClient.SelectedRows.Count > 0,
        CmdIds.Copy => _CmdFlags.HasFlag(MenuCmdFlag.CopySel) && rptClient.SelectedRows.Count > 0,
        CmdIds.Paste => _CmdFlags.HasFlag(MenuCmdFlag.SelectUris) && ClipboardManager.ContainsUris(),
        CmdIds.Export => _CmdFlags.HasFlag(MenuCmdFlag.Export) && _MngRef.FeatureControl.Exporting && !GroupPolicies.DisableExportWizard,
        CmdIds.Refresh => _SelType != MetaType.None,
        CmdIds.AuditReport => _SelType != MetaType.None && _MngRef.FeatureControl.AuditHistory && !GroupPolicies.DisableHistoryReport,
        CmdIds.Report => _SelType != MetaType.None && _SelType != MetaType.Transforms,
        _ => e.control.Enabled
      };
    }

    /// <summary>
    /// The loop lets the clearing branch reuse the applying branch. Code 4106 empties the text,
    /// rebuilds the event as code 768, and loops once, so the empty filter is applied and the grid
    /// repopulated. Any other control id or code leaves at once.
    /// </summary>
    private void CmdBar1_ControlNotify(Object sender, _DCommandBarsEvents_ControlNotifyEvent e)
    {
      while (true)
      {
        if (e.control.Id != CmdIds.FilterResults) break;
        if (e.code == 768)
        {
          // The buddy button is shown only while there is filter text; 0 removes it.
          _CmdFilter.BuddyButtonId = !String.IsNullOrEmpty(_CmdFilter.Text) ? 1782 : 0;
          rptClient.FilterText = _CmdFilter.Text;
          rptClient.Populate();
        }
        else if (e.code == 4106)
        {
          _CmdFilter.Text = String.Empty;
          _CmdFilter.BuddyButtonId = 0;
          e = new _DCommandBarsEvents_ControlNotifyEvent(e.control, 768, null, null);
          continue;
        }
        break;
      }
    }

    #endregion

    #region tvTypes

    /// <summary>
    /// The filter is cleared before LoadTypes, so the new list is not filtered by text typed for
    /// the previous one.
    /// </summary>
    private void tvTypes_AfterSelect(Object sender, TreeViewEventArgs e)
    {
      _CmdFilter.Text = String.Empty;
      _CmdFilter.BuddyButtonId = 0;
      rptClient.FilterText = String.Empty;

      LoadTypes();
    }

    #endregion

    #region rptClient

    private void rptClient_KeyUpEvent(Object sender, _DReportControlEvents_KeyUpEvent e)
    {
      // Key-up is routed through SimulateMenuEvent with the mouse-up handler as the callback, so
      // the keyboard can reach the same popup logic.
      rptClient.SimulateMenuEvent(e, rptClient_MouseUpEvent);
    }

    private void rptClient_RowDblClick(Object sender, _DReportControlEvents_RowDblClickEvent e)
    {
      // In the root view (_SelType None) each record's Tag is the key of a child under the first
      // tree root, and selecting that node opens its list. Otherwise the OpenEdit button is
      // executed, so its selection checks and dispatch apply.
      if (e.IsGroupRow() || rptClient.SelectedRows.Count != 1) return;

      if (_SelType == MetaType.None)
        tvTypes.SelectedNode = tvTypes.Nodes[0].Nodes[(String)e.row.Record.Tag];
      else
        CmdBar1.FindControl(XTPControlType.xtpControlButton, CmdIds.OpenEdit, true, true).Execute();
    }

    /// <summary>
    /// Returns while busy because RefreshTypes calls this itself once the flag is cleared. Group
    /// rows are deselected first, so the count below refers only to data records.
    /// </summary>
    private void rptClient_SelectionChanged(Object sender, EventArgs e)
    {
      if (_IsBusy) return;

      rptClient.DeselectGroupRows();
      if (rptClient.SelectedRows.Count == 1 && _SelType != MetaType.None)
      {
        var selTag = rptClient.SelectedRows[0].Record.Tag;

        try
        {
          // If the Tag is not an IReadOnlyUri, or anything later throws, the empty catch swallows
          // it, leaving the URI box and _CmdFlags as they were.
          _CmdUri.Text = ((IReadOnlyUri)selTag).Uri;
          if (_SelType == MetaType.CalendarTypes)
          {
            //build calendar details
            var selCalendar = (CalendarType)selTag;
            ShowCalendar(selCalendar);
            // Only the calendar list changes _CmdFlags here. System calendars allow only Export
            // and CopySel. Other calendars allow Edit, Delete, Export, CopySel and SelectUris,
            // plus Add unless _ReadOnlyCalendars is set.
            if (selCalendar.IsSystem)
              _CmdFlags = MenuCmdFlag.Export | MenuCmdFlag.CopySel;
            else
              _CmdFlags = _ReadOnlyCalendars
                ? MenuCmdFlag.Edit | MenuCmdFlag.Delete | MenuCmdFlag.Export | MenuCmdFlag.CopySel | MenuCmdFlag.SelectUris
                : MenuCmdFlag.Add | MenuCmdFlag.Edit | MenuCmdFlag.Delete | MenuCmdFlag.Export | MenuCmdFlag.CopySel | MenuCmdFlag.SelectUris;
          }
        }
        catch
        {
        }
      }
      else
      {
        // With no row or several rows selected, the URI box shows the list's base URI, and
        // calendar details are cleared.
        _CmdUri.Text = UriBase.GetUri(_SelType, String.Empty);
        if (_SelType == MetaType.CalendarTypes)
          ShowCalendar(null);
      }
    }

    private void rptClient_MouseUpEvent(Object sender, _DReportControlEvents_MouseUpEvent e)
    {
      // Right button only. In the report area of a real list a popup is built; the header opens
      // the column chooser instead.
      if (e.GetMouseButtons() != MouseButtons.Right) return;

      var rptInfo = rptClient.HitTest(e.x, e.y);
      if (rptInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && _SelType != MetaType.None)
      {
        // A click on empty space clears the selection, so the popup's commands are enabled as for
        // zero selected rows.
        if (rptInfo.Row == null)
          rptClient.SelectedRows.DeleteAll();

        _CmdPopup.Clear();
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.xtpFlagRightAlign);
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.xtpFlagRightAlign);
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Paste);
        if (_SelType == MetaType.Units)
          _CmdPopup.AddEx(XTPControlType.xtpControlButton, 516, CommandBarControlOption.xtpFlagRightAlign).Enabled =
            rptClient.GetSelRowsSize() == 1 && _MngRef.Units.GetDependentUnits(rptClient.GetSelItem<Unit>()).Any();
        _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.xtpFlagRightAlign);
        _CmdPopup.ShowPopup();
        // Cleared again after showing, so the next right-click builds the menu fresh for the list
        // shown then.
        _CmdPopup.Clear();
      }
      else if (rptInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
        _MngRef.ShowSelectColumns(rptClient, ColumnMenuOption.All);
    }

    private void rptClient_KeyDownEvent(Object sender, _DReportControlEvents_KeyDownEvent e)
    {
      // Keyboard row selection is delegated to the report control's SelectRow with the pressed key
      // data.
      rptClient.SelectRow(e.GetKeyData());
    }

    private void rptClient_DrawItem(Object sender, _DReportControlEvents_DrawItemEvent e)
    {
      // Each draw event is passed to HighlightFilter.
      rptClient.HighlightFilter(e);
    }

    #endregion

    #region _SettingsManager

    private void SettingsManager_OnChange(Object sender, SettingEventArgs e)
    {
      // Only the theme key is acted on; layout is suspended around ApplyTheme so the form lays out
      // once afterwards.
      SuspendLayout();
      switch (e.Key)
      {
        case "Settings.VisualThemes":
          SettingsManager.ApplyTheme(this);
          break;
      }
      ResumeLayout();
    }

    #endregion

    #region General Methods

    private void RefreshTypes()
    {
      if (_IsBusy) return;
      // The busy flag makes Sync_OnDataType and the selection handler ignore events raised while
      // the list reloads.
      _IsBusy = true;
      using (new WaitCursor())
      {
        try
        {
          // The selected id is captured before ResetTypes and LoadTypes replace the rows; an id of
          // 0 means there is nothing to reselect, and group rows are skipped when matching.
          var id = rptClient.GetSelId();
          _MngRef.ResetTypes(_SelType);
          LoadTypes();
          if (id != 0 && rptClient.Rows.Count > 0)
            rptClient.SelectRow(r => !r.GroupRow && r.Record.GetId() == id);
        }
        finally
        {
          // Cleared in finally so a failed reload does not leave the form ignoring events; if an
          // exception escapes, the selection handler below is not reached.
          _IsBusy = false;
        }
        // Runs after the flag is cleared so the URI box and calendar flags reflect the reselected
        // row.
        rptClient_SelectionChanged(null, null);
      }
    }

    #endregion
  }
}
