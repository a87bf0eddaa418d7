/*
 * Provides a dialog for editing an action step's parameters in a property grid and test-running
 * that action through the workflow API. The results go to an error list. On load it registers
 * three command actions and shows them either as ribbon groups or as a toolbar. It docks the
 * parameter panel on the right and lets the step fill the grid. Grid edits and in-place button
 * clicks go back to the step. The form passes itself to those button commands as a navigator over
 * the selected grid item's siblings. Accept closes the dialog with OK for a ShowDialog caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Steps;
using XtremePropertyGrid;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using MindFusion.Diagramming;

namespace ObteTo.Gdm.Workflow
{
  /// <summary>
  /// test action handler
  /// </summary>
  internal class frmAction : Form, IListNavigator<Variable>
  {
    private const int ACT_RUNTEST = 1537;
    private const int ACT_ACCEPT = 1731;
    private const int ACT_CLEAR = 969;
    private const int TAB_HOME = 309;
    private const int CMD_EDITELLIPSIS = 500;
    private const int GRP_PGID = 1729;

    private readonly WorkflowManager _Manager;
    private readonly ActionStep _Step;
    private readonly DiagramNode _Node;

    private IContainer components;
    private AxPropertyGrid pgCtl;
    internal AxCommandBars CmdBar1;
    internal AxDockingPane DkPane1;
    private Panel pnlParameters;
    internal ErrorListView ErrorListView1;
    private Panel pnlLog;
    private CaptionBar cbTitle;

    /// <summary>
    /// run test action
    /// </summary>
    private void RunTest()
    {
      // Commits the grid's pending in-place edit before the step is serialized, so the XML sent
      // for the test reflects the latest value.
      pgCtl.Commit();
      using (new WaitCursor())
      {
        // The node must be a TableNode, or the cast throws InvalidCastException.
        string log = _Manager.WorkflowAPI.TestAction(_Step.GetAction(), _Step.ToXml((TableNode)_Node));
        ErrorListView1.Clear();
        // A non-empty log takes precedence, and the API exception is listed only when no log came
        // back. If there is neither, the list stays cleared.
        if (!string.IsNullOrEmpty(log)) ErrorListView1.AddRange(ErrorListView.GetProcessLog(log));
        else if (_Manager.WorkflowAPI.HasException)
          ErrorListView1.Add(_Manager.WorkflowAPI.Exception, ErrorKind.Error);
      }
    }
    private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
    {
      // Only the three ids registered in Load are handled, and any other control id is ignored.
      switch (e.control.Id)
      {
        case ACT_RUNTEST : RunTest(); break;
        case ACT_ACCEPT:
          // DialogResult is set before Close, so the ShowDialog caller receives OK.
          DialogResult = DialogResult.OK;
          Close();
          break;
        case ACT_CLEAR: ErrorListView1.Clear(); break;
      }
    }
    private void pgCtl_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
    {
      _Step.OnValueChanged(pgCtl, e);
    }
    private void pgCtl_InplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
    {
      AbstractStep.ExecButtonCmd(pgCtl, e, this, false, true);
    }
    private void pgCtl_DblClick(object sender, _DPropertyGridEvents_DblClickEvent e)
    {
      // Double-clicking acts like pressing the item's ellipsis button. Items without that button
      // do nothing.
      PropertyGridInplaceButton button = e.item.InplaceButtons.FindButton(CMD_EDITELLIPSIS);
      if (button != null)
        AbstractStep.ExecButtonCmd(pgCtl, new _DPropertyGridEvents_InplaceButtonDownEvent(button,
          false), this, false, true);
    }
    Variable IListNavigator<Variable>.GetCurrent()
    {
      // Returns null when the selected item's Tag is not a Variable.
      return pgCtl.Selected.Tag as Variable;
    }

    Variable IListNavigator<Variable>.GetNext()
    {
      if (!((IListNavigator<Variable>)this).HasNext) return null;

      PropertyGridItem pgi = pgCtl.Selected;
      PropertyGridItem parent = pgi.Parent;
      // Childs is 1-based. The loop finds the selected item among its siblings and selects the one
      // after it. HasNext has already ruled out the last child, so index + 1 stays within Count.
      // For example, with 3 children and the 2nd selected, the 3rd is selected.
      for (int index = 1; index <= parent.Childs.Count; index++)
        if (parent.Childs[index].Equals(pgi))
        {
          pgi = parent.Childs[index + 1];
          break;
        }
      pgi.Selected = true;
      return pgi.Tag as Variable;
    }

    Variable IListNavigator<Variable>.GetPrevious()
    {
      if (!((IListNavigator<Variable>)this).HasPrevious) return null;

      PropertyGridItem pgi = pgCtl.Selected; PropertyGridItem parent = pgi.Parent;
      for (int index = 1; index <= parent.Childs.Count; index++)
        if (parent.Childs[index].Equals(pgi))
        {
          // HasPrevious has ruled out the first child, so index - 1 is at least 1.
          pgi = parent.Childs[index - 1];
          break;
        }
      pgi.Selected = true;
      return pgi.Tag as Variable;
    }

    bool IListNavigator<Variable>.HasNext
    {
      get
      {
        // False when nothing is selected or the selection is a top-level item with no parent.
        if (pgCtl.Selected?.Parent == null) return false;
        PropertyGridItem pgi = pgCtl.Selected; PropertyGridItem parent = pgi.Parent;
        // True unless the selection is the last child (index Count).
        return !parent.Childs[parent.Childs.Count].Equals(pgi);
      }
    }

    bool IListNavigator<Variable>.HasPrevious
    {
      get
      {
        if (pgCtl.Selected?.Parent == null) return false;
        PropertyGridItem pgi = pgCtl.Selected;
        return !pgi.Parent.Childs[1].Equals(pgi);
      }
    }

    void IListNavigator<Variable>.Update(Variable item)
    {
      // Syncs whichever grid item is currently selected, so it assumes the navigator has already
      // moved the selection to the item being updated.
      AbstractStep.SyncPropertyValue(pgCtl.Selected, true);
    }

    #region "event handlers"
    private void frmAction_Load(object sender, EventArgs e)
    {
      // Layout stays suspended while state, theme, bars and the grid are built, and resumes at the
      // end of Load.
      SuspendLayout();
      SettingsManager.RestoreState(this);
      SettingsManager.ApplyTheme(this);

      CmdBar1.Icons = ResourceManager.MenuIcons;
      // Actions are registered once by id. The ribbon or toolbar controls refer to these ids, and
      // CmdBar1_Execute dispatches on them.
      CmdBar1.EnableActions();
      CmdBar1.AddAction(ACT_RUNTEST, "&Test", string.Empty,
        ResModule.LoadResMenuString("Action", ACT_RUNTEST), true, false, true);
      CmdBar1.AddAction(ACT_ACCEPT, "Commit", string.Empty,
        ResModule.LoadResMenuString("Action", ACT_ACCEPT), true, false, true);
      CmdBar1.AddAction(ACT_CLEAR, "&Clear", string.Empty,
        ResModule.LoadResMenuString("Action", ACT_CLEAR), true, false, true);
      // Both layouts expose the same three actions. The ribbon splits them into an Action group
      // and a Results group.
      if (GlobalSettings.RibbonUI)
      {
        RibbonBar ribbonBar = CmdBar1.AddRibbonBar("Ribbon",
          RibbonBarOption.None);
        SettingsManager.ApplyTheme(CmdBar1);
        RibbonTab tab = ribbonBar.AddTab(TAB_HOME, "&Home");
        RibbonGroup group1 = tab.AddGroup("Action", ACT_RUNTEST, RibbonGroupOption.xtpRibbonGroupShowOptionButton);
        group1.AddEx(XTPControlType.xtpControlButton, ACT_RUNTEST);
        group1.AddEx(XTPControlType.xtpControlButton, ACT_ACCEPT);
        tab.AddGroup("Results", ACT_RUNTEST,
          RibbonGroupOption.xtpRibbonGroupShowOptionButton).AddEx(XTPControlType.xtpControlButton, ACT_CLEAR);
      }
      else
      {
        CommandBar commandBar = CmdBar1.Add("Standard", CommandBarOption.None);
        commandBar.AddEx(XTPControlType.xtpControlButton, ACT_RUNTEST);
        commandBar.AddEx(XTPControlType.xtpControlButton, ACT_ACCEPT);
        commandBar.AddEx(XTPControlType.xtpControlButton, ACT_CLEAR,
          CommandBarControlOption.xtpFlagLeftPopup);
      }
      CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Stretch);
      CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.Default);
      CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.Default);
      CmdBar1.StatusBar.Visible = true;
      // Ctrl+F5 runs the test, the same as the Test action.
      CmdBar1.AddShortcut(Keys.Control, Keys.F5, ACT_RUNTEST);
      CmdBar1.StatusBar.Visible = true;
      DkPane1.SetCommandBars(CmdBar1.GetDispatch());
      DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable;
      // Creates the Parameters pane docked on the right, limits its width to 150–500, and hosts
      // pnlParameters in it through the panel's window handle.
      Pane pane = DkPane1.CreatePane(1, 200, 100, DockingDirection.DockRightOf, null);
      pane.Title = "Parameters";
      pane.MinTrackSize.Width = 150; pane.MaxTrackSize.Width = 500;
      pane.Handle = pnlParameters.Handle.ToInt32();
      pgCtl.Icons.AddGlbResImages(new[] { 1778, 1779 }, ImageSize.Standard);
      pgCtl.NavigateItems = true; pgCtl.SplitterPos = 0.4;

      // Population is wrapped in BeginUpdate/EndUpdate. FindItem(GRP_PGID) relies on Populate
      // having created that item, which is then made read-only.
      PropertyGridUpdateContext context = pgCtl.BeginUpdate();
      _Step.Populate(pgCtl);
      pgCtl.FindItem(GRP_PGID).ReadOnly = true;
      pgCtl.EndUpdate(context);
      cbTitle.Text = "Action: " + _Step.InternalName;
      ResumeLayout();
    }

    private void frmAction_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Saves the window state here, and Load restores it the next time the dialog opens.
      SettingsManager.SaveState(this);
    }

    private void frmAction_FormClosed(object sender, FormClosedEventArgs e)
    {
      Owner?.Activate();
    }

    private void CmdBar1_ResizeClient(object sender, _DCommandBarsEvents_ResizeClientEvent e)
    {
      // Converts the client rectangle's edges into size, so the log panel fills the area the
      // command bars leave. For example, left 0 and right 684 give a width of 684.
      pnlLog.SetBounds(e.left, e.top, e.right - e.left, e.bottom - e.top);
    }
    #endregion

    public frmAction(WorkflowManager manager, ActionStep step, DiagramNode node)
    {
      // The constructor only stores references, and all setup waits for Load.
      InitializeComponent();
      _Manager = manager;
      _Step = step; _Node = node;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAction));
      pgCtl = new AxPropertyGrid();
      CmdBar1 = new AxCommandBars();
      DkPane1 = new AxDockingPane();
      pnlParameters = new Panel();
      ErrorListView1 = new ErrorListView();
      pnlLog = new Panel();
      cbTitle = new CaptionBar();
      ((ISupportInitialize)pgCtl).BeginInit();
      ((ISupportInitialize)CmdBar1).BeginInit();
      ((ISupportInitialize)DkPane1).BeginInit();
      pnlParameters.SuspendLayout();
      pnlLog.SuspendLayout();
      SuspendLayout();
      // pgCtl
      pgCtl.Dock = DockStyle.Fill;
      pgCtl.Location = new Point(0, 0);
      pgCtl.Name = "pgCtl";
      pgCtl.OcxState = (AxHost.State)resources.GetObject("pgCtl.OcxState");
      pgCtl.Size = new Size(172, 215);
      pgCtl.TabIndex = 0;
      pgCtl.ValueChanged += pgCtl_ValueChanged;
      pgCtl.InplaceButtonDown += pgCtl_InplaceButtonDown;
      pgCtl.DblClick += pgCtl_DblClick;
      // CmdBar1
      CmdBar1.Enabled = true;
      CmdBar1.Location = new Point(9, 12);
      CmdBar1.Name = "CmdBar1";
      CmdBar1.OcxState = (AxHost.State)resources.GetObject("CmdBar1.OcxState");
      CmdBar1.Size = new Size(24, 24);
      CmdBar1.TabIndex = 0;
      CmdBar1.Execute += CmdBar1_Execute;
      CmdBar1.ResizeClient += CmdBar1_ResizeClient;
      // DkPane1
      DkPane1.Enabled = true;
      DkPane1.Location = new Point(39, 12);
      DkPane1.Name = "DkPane1";
      DkPane1.OcxState = (AxHost.State)resources.GetObject("DkPane1.OcxState");
      DkPane1.Size = new Size(24, 24);
      DkPane1.TabIndex = 1;
      // pnlParameters
      pnlParameters.Controls.Add(pgCtl);
      pnlParameters.Location = new Point(319, 52);
      pnlParameters.Name = "pnlParameters";
      pnlParameters.Size = new Size(172, 215);
      pnlParameters.TabIndex = 5;
      // ErrorListView1
      ErrorListView1.Dock = DockStyle.Fill;
      ErrorListView1.EnableFilters = true;
      ErrorListView1.Location = new Point(0, 24);
      ErrorListView1.Name = "ErrorListView1";
      ErrorListView1.ShowCopy = true;
      ErrorListView1.Size = new Size(304, 191);
      ErrorListView1.TabIndex = 1;
      // pnlLog
      pnlLog.Controls.Add(ErrorListView1);
      pnlLog.Controls.Add(cbTitle);
      pnlLog.Location = new Point(9, 52);
      pnlLog.Name = "pnlLog";
      pnlLog.Size = new Size(304, 215);
      pnlLog.TabIndex = 6;
      // cbTitle
      cbTitle.BottomBorderColor = Color.FromArgb(240, 240, 240);
      cbTitle.Dock = DockStyle.Top;
      cbTitle.EndColor = Color.FromArgb(240, 240, 240);
      cbTitle.Image = null;
      cbTitle.InfoText = null;
      cbTitle.InfoTextVisible = true;
      cbTitle.Location = new Point(0, 0);
      cbTitle.Name = "cbTitle";
      cbTitle.Size = new Size(304, 24);
      cbTitle.StartColor = Color.White;
      cbTitle.TabIndex = 0;
      cbTitle.Text = "Title";
      cbTitle.TopBorderColor = Color.White;
      // frmAction
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(684, 461);
      Controls.Add(pnlLog);
      Controls.Add(CmdBar1);
      Controls.Add(pnlParameters);
      Controls.Add(DkPane1);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmAction";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Test Action";
      FormClosing += frmAction_FormClosing;
      FormClosed += frmAction_FormClosed;
      Load += frmAction_Load;
      ((ISupportInitialize)pgCtl).EndInit();
      ((ISupportInitialize)CmdBar1).EndInit();
      ((ISupportInitialize)DkPane1).EndInit();
      pnlParameters.ResumeLayout(false);
      pnlLog.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
