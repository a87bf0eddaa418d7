/*
 * Fills and edits a rule-debugger test case and routes the form's commands. A selected test case
 * can have its inputs pulled from the latest curve definition and forward contracts, its
 * expectations copied from a built curve's tenors, and its grids extended by pasting clipboard
 * text. Grid edits, pastes and row deletions are read back into _SelTestCase through GetInputs and
 * GetExpectations, then flagged with SetChanged. CmdBar1_Execute dispatches toolbar and
 * context-menu command ids, which the MouseUp and pane-popup handlers also offer. Tree and report
 * events show test cases, executions and fired rules, and write rule and function edits back to
 * the Rule objects, with _ByCode suppressing reactions to programmatic changes.
 */
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using Ixbetia.WinACL;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using Rule = ObteTo.Gcb.API.Rule;

namespace ObteTo.Gcb.Extensibility
{
  internal partial class frmRuleDebugger: IdeFormExt
  {
    #region Extract inputs

    /// <summary>
    /// Needs both a curve URI and a date on the selected test case, or only a warning is shown. The
    /// definition call and the forward-contract call are each checked through GcbAPI.HasException,
    /// and each failure is reported in its own dialog.
    /// </summary>
    private void ExtractInputs()
    {
      if (!string.IsNullOrEmpty(_SelTestCase.CurveUri) && !_SelTestCase.OnDate.IsMissing())
      {
        ObteTo.Gdm.WaitCursor.Show();
        CurveDefinition definition = GcbAPI.GetLatestCurveDefinition(_SelTestCase.CurveUri);
        if (!GcbAPI.HasException)
        {
          // hasChanged lets the copied UDP properties mark the test case dirty even when the
          // forward-contract fetch fails afterwards.
          bool hasChanged = false;
          int index = 4;  // UDP.
          // Substring(4) strips the four-character prefix, so a setting named "UDP.Region" is
          // stored in the test case properties as "Region".
          foreach (CurveProperty pv in definition.Settings.StartingWith("UDP.", true))
          {
            _SelTestCase.Properties.SetValue(pv.Name.Substring(index), pv.Value);
            hasChanged = true;
          }

          // Runs only after the definition succeeded; a failure here does not undo the property
          // values already copied above.
          ForwardContracts fPoints = GcbAPI.GetForwardContracts(_SelTestCase.CurveUri, _SelTestCase.OnDate);
          if (!GcbAPI.HasException)
          {
            _SelTestCase.Inputs = fPoints;
            // The grid is rebound to a new table with Role, Period and Value columns, the same
            // names that GetInputs reads back.
            dgvInputs.DataSource = BaseGlobals.ConvertToTable(_SelTestCase.Inputs, "Role", "Period", "Value");
            hasChanged = true;
            DkPane3.SelectPane(1775);
          }
          else
          {
            TaskDialog.Show("Rule Debugger", GcbAPI.Exception, TaskDialogIcon.Critical, TaskDialogButton.OK);
          }

          // SetChanged is called once, even when both the properties and the inputs changed.
          if (hasChanged) { SetChanged(); }
        }
        else
        {
          TaskDialog.Show("Rule Debugger", GcbAPI.Exception, TaskDialogIcon.Critical, TaskDialogButton.OK);
        }
      }
      else
      {
        TaskDialog.Show(ResModule.LoadResString(518), TaskDialogIcon.Warning, TaskDialogButton.OK);
      }
    }

    #endregion

    #region Copy Expectations

    /// <summary>
    /// The selected variable must be a ForwardCurve, or a CurveBuild that has curve data; any other
    /// selection returns without touching the expectations.
    /// </summary>
    private void CopyResults()
    {
      object selItem = rptVariables.GetSelItem<object>();
      CurveTenors tenors = selItem is ForwardCurve forwardCurve
        ? forwardCurve.Tenors
        : (selItem is CurveBuild curveBuild && curveBuild.HasCurveData ? curveBuild.CurveData.Tenors : null);
      if (tenors == null) return;
      
      // Each tenor becomes one ForwardContract carrying its Tenor as Period plus its Value; Role
      // is left unset, matching the expected grid's Period and Value columns.
      _SelTestCase.Expectations = new ForwardContracts(from ct in tenors select new ForwardContract { Period = ct.Tenor, Value = ct.Value });
      dgvExpected.DataSource = BaseGlobals.ConvertToTable(_SelTestCase.Expectations, "Period", "Value");
      SetChanged();
      DkPane3.SelectPane(313);
    }

    #endregion

    #region Paste Inputs/Expectations

    /// <summary>
    /// Clipboard rows are appended after the rows already in the bound table rather than replacing
    /// them. Any exception while parsing or adding is discarded, so rows added before the failure
    /// stay in the grid.
    /// </summary>
    private void PasteInputData()
    {
      if (!Clipboard.ContainsText()) { return; }

      try
      {
        TextToTable tableText = new TextToTable(Clipboard.GetText(), StringSplitOptions.RemoveEmptyEntries);
        if (tableText.Rows > 0)
        {
          if (dgvInputs.DataSource is DataTable table)
          {
            for (int r = 0; r < tableText.Rows; r++)
            {
              // The row values are copied into an object array because DataTable.Rows.Add maps
              // values onto the table's columns by position.
              table.Rows.Add(new System.Collections.Generic.List<object>(tableText.GetRowValues(r)).ToArray());
            }
          }
        }
      }
      catch { }

      // Inputs are re-read from the grid even when nothing was pasted, which keeps _SelTestCase
      // matching the table.
      _SelTestCase.Inputs = GetInputs();
      SetChanged();
    }

    /// <summary>
    /// Same flow as PasteInputData, but it targets the expected grid, whose table holds only Period
    /// and Value.
    /// </summary>
    private void PasteExpectedResults()
    {
      if (!Clipboard.ContainsText()) { return; }

      try
      {
        TextToTable tableText = new TextToTable(Clipboard.GetText(), StringSplitOptions.RemoveEmptyEntries);
        if (tableText.Rows > 0)
        {
          if (dgvExpected.DataSource is DataTable table)
          {
            for (int r = 0; r < tableText.Rows; r++)
            {
              table.Rows.Add(new System.Collections.Generic.List<object>(tableText.GetRowValues(r)).ToArray());
            }
          }
        }
      }
      catch { }

      _SelTestCase.Expectations = GetExpectations();
      SetChanged();
    }

    #endregion

    /// <summary>
    /// Retrieves the input curve data from the grid
    /// </summary>
    private ForwardContracts GetInputs()
    {
      ForwardContracts curve = new ForwardContracts();
      try
      {
        // Rows whose Value cell is null or empty are skipped. A non-numeric value is kept as 0.0
        // rather than dropped, so a row with Value "abc" still yields a contract with Value 0.0.
        foreach (DataGridViewRow row in dgvInputs.Rows.Cast<DataGridViewRow>().Where(row => row.Cells["Value"].Value != null && !row.Cells["Value"].Value.ToString().Equals(string.Empty)))
        {
          curve.Add(new ForwardContract
          {
            Role = row.Cells["Role"].Value as string,
            Period = row.Cells["Period"].Value as string,
            Value = Information.IsNumeric(row.Cells["Value"].Value) ? CoreGlobals.ParseDouble(row.Cells["Value"].Value.ToString()) : 0.0
          });
        }
      }
      catch (Exception e)
      {
        // After the error is shown, the contracts collected before the failing row are still
        // returned.
        TaskDialog.Show("Rule Debugger", ResModule.LoadResString(725), e, TaskDialogIcon.Critical, TaskDialogButton.OK);
      }

      return curve;
    }

    // Retrieves the expected results from the grid
    private ForwardContracts GetExpectations()
    {
      ForwardContracts curve = new ForwardContracts();
      try
      {
        // Uses the same filtering and numeric fallback as GetInputs, but reads only Period and
        // Value.
        foreach (DataGridViewRow row in dgvExpected.Rows.Cast<DataGridViewRow>().Where(row => row.Cells["Value"].Value != null && !row.Cells["Value"].Value.ToString().Equals(string.Empty)))
        {
          curve.Add(new ForwardContract
          {
            Period = row.Cells["Period"].Value as string,
            Value = Information.IsNumeric(row.Cells["Value"].Value) ? CoreGlobals.ParseDouble(row.Cells["Value"].Value.ToString()) : 0.0
          });
        }
      }
      catch (Exception e)
      {
        TaskDialog.Show("Rule Debugger", ResModule.LoadResString(726), e, TaskDialogIcon.Critical, TaskDialogButton.OK);
      }

      return curve;
    }

    #region Toolbar command execute

    /// <summary>
    /// key is built from the selected tree node's name, which may be null when nothing is selected.
    /// Only command 759 consults it, to choose between deleting a test case and removing a test set
    /// node.
    /// </summary>
    private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
    {
      KeyInfo key = new KeyInfo(tvFolders.SelectedNode?.Name);
      switch (e.control.Id)
      {
        case 559:
          SaveRules();
          break;
        case 1537:
          RunTest();
          break;
        case 1536:
          RunAllTests();
          break;
        case 600:
          NewTestCase(false);
          break;
        case 538:
          NewTestCase(true);
          break;
        case 503:
          SaveTestCases();
          break;
        case 758:
          EditTestCase();
          break;
        case 759:
          if (key.RefType == KeyRefType.TestCase)
          {
            DeleteTestCase();
          }
          else if (key.RefType == KeyRefType.TestSet)
          {
            // This only takes the node out of the tree; no deletion routine is called for a test
            // set.
            tvFolders.SelectedNode.Remove();
          }
          break;
        case 754:
          // Copy follows focus. The grids put their own clipboard content, the editor and chart
          // receive the command itself, and anything else falls through to the shared edit
          // handler.
          if (dgvInputs.Focused)
            Clipboard.SetDataObject(dgvInputs.GetClipboardContent());
          else if (dgvExpected.Focused)
            Clipboard.SetDataObject(dgvExpected.GetClipboardContent());
          else if (dgvResults.Focused)
            Clipboard.SetDataObject(dgvResults.GetClipboardContent());
          else if (errorListView1.Focused)
            errorListView1.CopyToClipboard();
          else if (codeEditor1.Focused || codeEditor1.ContainsFocus)
            codeEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
          else if (cvDataChart.Focused || cvDataChart.ContainsFocus)
            cvDataChart.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
          else
            GdmGlobals.ProcessEditCmd(754);
          break;
        case 755:
          // Paste mirrors copy. A focused input or expected grid appends parsed clipboard rows,
          // but the results grid, error list and chart have no paste branch.
          if (dgvInputs.Focused)
            PasteInputData();
          else if (dgvExpected.Focused)
            PasteExpectedResults();
          else if (codeEditor1.Focused || codeEditor1.ContainsFocus)
            codeEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
          else
            GdmGlobals.ProcessEditCmd(755);
          break;
        case 833:
        case 1452:
        case 1729:
        case 1910:
          // For these four ids the command's checked state flips and the docking pane with the
          // same id is toggled, so each command id must match its pane id.
          e.control.Checked = !e.control.Checked;
          DkPane1.TogglePane(e.control.Id);
          break;
        case 1123:
          ExtractInputs();
          break;
        case 508:
          CopyResults();
          break;
        case 804:
          // Debug info and results are cleared before the test cases are reloaded.
          ClearDebugInfo();
          ClearResults();
          LoadTestCases();
          break;
        case 1501:
          _Aborted = true;
          CancelTestWorker();
          break;
      }
    }

    #endregion

    #region Test cases

    private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
      TreeNode node = e.Node;
      // The loop walks up until it finds the owning test case, so fired-rule and execution nodes
      // still resolve to their test case. A node without a TestCase ancestor (the test set node)
      // leaves no test case selected.
      while (node != null && !(node.Tag is TestCase))
      {
        node = node.Parent;
      }
      _SelTestCase = (TestCase)node?.Tag;

      // Branches on the clicked node's own tag, not on the resolved ancestor. A fired-rule node
      // therefore shows its execution's variables while _SelTestCase still points to the owning
      // test case.
      if (e.Node.Tag is TestCase)
      {
        DkPane2.ClosePane(313);
        ClearDebugInfo();
        ShowTestCase();
      }
      else if (e.Node.Tag is DebugRuleExecution)
      {
        DebugRuleExecution debug = (DebugRuleExecution)e.Node.Tag;
        ShowVariables(debug);
        ShowStatistics(debug);
        DkPane2.ShowPane(313);
      }
      else if (e.Node.Tag is FiredRule)
      {
        // A fired-rule node's parent is the execution node that tvFolders_BeforeExpand filled, so
        // its tag is a DebugRuleExecution.
        DebugRuleExecution debug = e.Node.Parent.Tag as DebugRuleExecution;
        FiredRule firedRule = (FiredRule)e.Node.Tag;
        ShowVariables(debug, firedRule);
        ShowStatistics(firedRule);
        SelectRow(firedRule);
        DkPane2.ShowPane(313);
      }
      else
      {
        DkPane2.ClosePane(313);
      }

      // Focus is returned to the tree after panes are shown or closed.
      tvFolders.Select();
    }

    private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      // Only partial nodes are filled. Existing children are cleared first, so expanding replaces
      // them with one node per fired rule of the execution.
      if (!e.Node.IsPartialNode()) { return; }

      e.Node.Nodes.Clear();

      if (!(e.Node.Tag is DebugRuleExecution debug)) { return; }

      foreach (FiredRule rule in debug.Log.FiredRules)
      {
        // Each child gets a FiredRule-typed key and the FiredRule as its tag, which
        // tvFolders_AfterSelect relies on.
        TreeNode newNode = e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.FiredRule), rule.RuleName, "1216", "1216");
        newNode.Tag = rule;
      }
    }

    #endregion

    #region Rules

    private void rptItems_SelectionChanged(object sender, System.EventArgs e)
    {
      rptItems.DeselectGroupRows();

      // _ByCode stays set while the editor is reloaded, so codeEditor1_TextChanged ignores this
      // text change and does not mark the rule edited.
      _ByCode = true;
      switch (_ViewMode)
      {
        case PackageContentType.Rules:
          if (rptItems.SelectedRows.Count == 1)
          {
            ShowRule(rptItems.SelectedRows[0].Record.Tag as Rule);
          }
          else
          {
            codeEditor1.ResetText();
          }
          break;
        case PackageContentType.Functions:
          if (rptItems.SelectedRows.Count == 1)
          {
            ShowFormula(rptItems.SelectedRows[0].Record.Tag as Rule);
          }
          else
          {
            codeEditor1.ResetText();
          }
          break;
      }

      _ByCode = false;
    }

    private void codeEditor1_TextChanged(Object sender, EventArgs e)
    {
      if (_ByCode) { return; }
      switch (_ViewMode)
      {
        case PackageContentType.Rules:
          if (rptItems.SelectedRows.Count == 1)
          {
            // The text is split at the read-only when/then bracket markers. Only a result of
            // exactly four segments is accepted, with segs[1] stored as conditions and segs[2] as
            // consequences; any other count leaves the rule unchanged.
            string[] segs = codeEditor1.GetReadOnlyRegions(@"[\r\n\s]*when[\r\n\s]*\[\{|\}\][\r\n\s]*then[\r\n\s]*\[\{|\}\]");
            if (segs.Length == 4)
            {
              Rule rule = rptItems.SelectedRows[0].Record.Tag as Rule;
              rule.Conditions = segs[1];
              rule.Consequences = segs[2];
              // Tag = true marks this Rule as edited.
              rule.Tag = true;
              _PackageChanged = true;
            }
          }
          break;
        case PackageContentType.Functions:
          if (rptItems.SelectedRows.Count == 1)
          {
            Rule formula = rptItems.SelectedRows[0].Record.Tag as Rule;
            // For functions the whole editor text becomes the consequence body, with no marker
            // splitting.
            formula.Consequences = codeEditor1.Text;
            formula.Tag = true;
            _Changed = true;
          }
          break;
      }
    }

    private void tvFolders_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right) return;

      // Build context menu for tree view
      _CmdPopup.Clear();
      // These ids are among those handled in CmdBar1_Execute; BeginGroup starts a new group in the
      // popup.
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 600);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1537, CommandBarControlOption.BeginGroup);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1536);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 538, CommandBarControlOption.BeginGroup);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 758);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.BeginGroup);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
      _CmdPopup.ShowPopup();
    }

    private void DkPane1_PanePopupMenu(object sender, _DDockingPaneEvents_PanePopupMenuEvent e)
    {
      // Only pane 833 gets this menu, with the same two commands as the input grid's right-click
      // menu.
      if (e.pane.Id != 833) return;

      _CmdPopup.Clear();
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1123);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 508);
      _CmdPopup.ShowPopup();
    }

    private void dgvInputs_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right) return;

      _CmdPopup.Clear();
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1123);
      _CmdPopup.AddEx(XTPControlType.xtpControlButton, 508);
      _CmdPopup.ShowPopup();
    }

    private void dgvInputs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Shared by both grids, with sender deciding which list is rebuilt. _ByCode skips changes
      // made while the form fills the grids itself.
      if (_ByCode) { return; }
      if (sender.Equals(dgvInputs))
      {
        _SelTestCase.Inputs = GetInputs();
      }
      else if (sender.Equals(dgvExpected))
      {
        _SelTestCase.Expectations = GetExpectations();
      }

      SetChanged();
    }

    private void dgvInputs_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
    {
      if (dgvInputs.Columns[e.ColumnIndex].ValueType == null || dgvInputs.Columns[e.ColumnIndex].ValueType != typeof(double))
        return;

      try
      {
        e.Value = Convert.ToDouble(e.Value);
      }
      catch
      {
        e.Value = double.NaN;
      }

      e.ParsingApplied = true;
    }

    private void dgvInputs_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
      // Uses the same sender dispatch as CellValueChanged, so a deleted row also leaves the test
      // case's list.
      if (_ByCode) { return; }
      if (sender.Equals(dgvInputs))
      {
        _SelTestCase.Inputs = GetInputs();
      }
      else if (sender.Equals(dgvExpected))
      {
        _SelTestCase.Expectations = GetExpectations();
      }

      SetChanged();
    }

    #endregion

    #region Result sets

    private void rptVariables_SelectionChanged(object sender, System.EventArgs e)
    {
      ShowResults();
    }

    #endregion

    #region Rule properties

    private void rptItems_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
    {
      // While a single header row is shown, the first edit request on any other row is cancelled
      // and that row is remembered. A repeated request on the same row goes through, so an
      // ordinary row needs a second request to edit. Editing the header row clears the memory.
      if (rptItems.ShowHeaderRows && rptItems.HeaderRows.Count == 1 && 
          !rptItems.HeaderRows[0].Equals(e.row))
      {
        if (_DelayRow != null && e.row.Equals(_DelayRow)) { return; }
        e.cancel = true;
        _DelayRow = e.row;
      }
      else
      {
        _DelayRow = null;
      }
    }

    #region Functions

    private void rptItems_ItemButtonClick(object sender, _DReportControlEvents_ItemButtonClickEvent e)
    {
      // Only the first item button (index 0) adds a rule or function.
      if (e.button.Index != 0) { return; }
      switch (_ViewMode)
      {
        case PackageContentType.Rules:
          AddRule();
          break;
        case PackageContentType.Functions:
          AddFormula();
          break;
      }
    }

    private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
    {
      // Enter on the focused header row adds an item. Any other key is passed to the mouse-up menu
      // handler through SimulateMenuEvent.
      if (e.GetKeyCode() == Keys.Return && rptItems.ShowHeaderRows && 
          rptItems.FocusedRow != null && rptItems.FocusedRow.Equals(rptItems.HeaderRows[0]))
      {
        switch (_ViewMode)
        {
          case PackageContentType.Rules:
            AddRule();
            break;
          case PackageContentType.Functions:
            AddFormula();
            break;
        }
      }
      else
      {
        rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
      }
    }

    private void rptItems_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
    {
      // Values typed into the header row skip validation. Otherwise the change is cancelled when
      // ValidateRule or ValidateFormula fails, and other view modes keep e.cancel as it was.
      if (rptItems.HeaderRows.Count != 0 && rptItems.FocusedRow.Equals(rptItems.HeaderRows[0]))
      {
        return;
      }

      e.cancel = _ViewMode switch
      {
        PackageContentType.Rules => !ValidateRule(e),
        PackageContentType.Functions => !ValidateFormula(e),
        _ => e.cancel
      };
    }

    private void rptItems_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
    {
      // Header-row values are not written back; only real rows update their rule or function.
      if (rptItems.HeaderRows.Count != 0 && rptItems.FocusedRow.Equals(rptItems.HeaderRows[0])) { return; }
      switch (_ViewMode)
      {
        case PackageContentType.Rules:
          UpdateRule(e);
          break;
        case PackageContentType.Functions:
          UpdateFormula(e);
          break;
      }
    }

    #endregion

    #region Properties

    private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
    {
      if (e.GetMouseButtons() != MouseButtons.Left) { return; }

      XtremeReportControl.ReportHitTestInfo test = rptItems.HitTest(e.x, e.y);
      // Toggling isEnabled column
      if (test.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && test.Column != null && test.Item != null)
      {
        if (_ViewMode == PackageContentType.Rules)
        {
          switch (test.Item.Index)
          {
            // Icons 1702 and 1703 alternate, and 1702 means IsEnabled is true. With Shift pressed
            // and a selection, every selected row gets the new icon and flag; otherwise only the
            // clicked item changes. Nothing changes unless _Acquired is set.
            case 1:  // IsEnabled
              if (_Acquired)
              {
                int ico = test.Item.Icon == 1702 ? 1703 : 1702;
                if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0)
                  rptItems.SelectedRows.SetCheckIcon(1, ico, item => ((Rule)item.Record.Tag).IsEnabled = ico == 1702);
                else
                {
                  test.Item.Icon = ico;
                  ((Rule)test.Row.Record.Tag).IsEnabled = ico == 1702;
                }

                // The header's check icon is recomputed so it matches the rows after the toggle.
                SetRuleHeaderCheckState();
                _PackageChanged = true;
              }
              break;
            case 10:
              // The properties dialog opens only when the clicked item shows icon 1719.
              if (test.Item.Icon == 1719)
              {
                ShowRuleProperties(test.Row);
              }
              break;
          }
        }
      }
      else if (test.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
      {
        if (_ViewMode == PackageContentType.Rules)
        {
          switch (test.Column.ItemIndex)
          {
            case 1 when _Acquired:
              // Clicking the header column flips its icon and applies the new state to every
              // record. For example, a header at 1703 becomes 1702 and enables all rules.
              int ico = test.Column.Icon != 1702 ? 1702 : 1703;
              test.Column.Icon = ico;
              rptItems.Records.SetCheckIcon(1, ico, item => ((Rule)item.Record.Tag).IsEnabled = ico == 1702);
              _PackageChanged = true;
              break;
          }
        }
      }
    }

    private void rptItems_SelectionChanging(object sender, _DReportControlEvents_SelectionChangingEvent e)
    {
      var test = rptItems.HitTest();
      // A Shift-click on column 1 cancels the selection change. This keeps the current selection
      // for the multi-row toggle in rptItems_MouseDownEvent.
      if (test.IsColumn(1) && GdmGlobals.IsShiftPressed) e.cancel = true;
    }

    #endregion

    #endregion
  }
}
