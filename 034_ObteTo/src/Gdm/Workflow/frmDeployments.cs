/*
 * A dialog for browsing and editing workflow deployments, with a tree of deployments, a report of
 * the selected deployment's actions and activations, a report of the input variables of one
 * selected action, and a browser showing HTML details. Selecting a tree node runs
 * tvDeployments_AfterSelect, which rebuilds rptActions and then calls rptActions_SelectionChanged
 * to rebuild rptParameters. A change of parameter selection renders details through
 * ActionReportHandler. Each tree node's key is the deployment Id as a string and its Tag holds the
 * Deployment, and the edit and delete code relies on both. Load registers commands, docking panes
 * and columns and restores saved layout before loading data, and FormClosing unsubscribes and
 * saves that layout again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Workflow.API;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Workflow;

internal partial class frmDeployments : Form
{
    /// <summary>
    /// Set once in the constructor, it supplies the deployment list, the edit and delete
    /// operations, and the SelDeployment read back after an edit.
    /// </summary>
    private readonly WorkflowManager _Manager;

    private IContainer components;

    internal AxReportControl rptParameters;

    internal AxReportControl rptActions;

    internal Panel pnlRptClient;

    internal AxCommandBars CmdBar1;

    internal AxDockingPane DkPane2;

    internal AxDockingPane DkPane1;

    internal Panel pnlClient;

    internal TreeView tvDeployments;

    private ThemedPanel pnlDetails;

    private WebBrowser wbDetails;

    /// <summary>
    /// Edits the deployment of the selected node, and does nothing when no node is selected or its
    /// Tag is not a Deployment.
    /// </summary>
    private void UpdateItem()
    {
        if (tvDeployments.SelectedNode?.Tag is Deployment deployment)
        {
            UpdateItem(deployment);
        }
    }

    /// <summary>
    /// The New command passes null here. The outcome is read from _Manager.SelDeployment rather
    /// than from the argument, so new and edited deployments go through the same path after the
    /// dialog returns OK.
    /// </summary>
    private void UpdateItem(Deployment deployment)
    {
        if (_Manager.ShowEditDeployment(deployment) != DialogResult.OK)
        {
            return;
        }
        Deployment selDeployment = _Manager.SelDeployment;
        // The lookup uses the Id string as the node key and searches child nodes too; a miss means
        // the deployment is new and gets a root node added below.
        TreeNode treeNode = tvDeployments.Nodes.FindNode(selDeployment.Id.ToString(), children: true);
        if (treeNode != null)
        {
            treeNode.Text = selDeployment.Name;
            if (tvDeployments.SelectedNode.Equals(treeNode))
            {
                // AfterSelect is called by hand because a rename does not change the selection, so
                // the reports would otherwise keep showing the old actions.
                tvDeployments_AfterSelect(tvDeployments, new TreeViewEventArgs(treeNode));
            }
        }
        else
        {
            treeNode = tvDeployments.Nodes.Add(selDeployment.Id.ToString(), selDeployment.Name, "101023", "101023");
            treeNode.Tag = _Manager.SelDeployment;
            // Setting SelectedNode raises AfterSelect, so the new deployment's actions are loaded
            // without an explicit call.
            tvDeployments.SelectedNode = treeNode;
        }
    }

    /// <summary>
    /// Removes the selected deployment only after the user answers Yes to resource string 104
    /// formatted with the node text and the manager reports a successful delete. If the manager's
    /// delete returns false, the tree is left unchanged.
    /// </summary>
    private void DeleteItem()
    {
        TreeNode selectedNode = tvDeployments.SelectedNode;
        if (selectedNode == null)
        {
            return;
        }
        TaskDialogButton taskDialogButton = TaskDialog.Show(ResModule.LoadResString(104, selectedNode.Text), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No);
        if (taskDialogButton != TaskDialogButton.Yes)
        {
            return;
        }
        if (!_Manager.DeleteDeployment((Deployment)selectedNode.Tag))
        {
            return;
        }
        selectedNode.Remove();
        tvDeployments.Refresh();
        if (tvDeployments.Nodes.Count == 0)
        {
            // Once the last node is gone, the removed node is given a fresh Deployment and passed
            // to AfterSelect, so the reports are rebuilt from it instead of still listing the
            // deleted deployment's actions.
            selectedNode.Tag = new Deployment();
            tvDeployments_AfterSelect(this, new TreeViewEventArgs(selectedNode));
        }
    }

    /// <summary>
    /// Rebuilds the tree with one root node per deployment, in the order the manager returns them,
    /// and selects the first node so its actions load.
    /// </summary>
    private void LoadDeployments()
    {
        tvDeployments.Nodes.Clear();
        foreach (Deployment deployment in _Manager.Deployments)
        {
            tvDeployments.Nodes.Add(deployment.Id.ToString(), deployment.Name, "101023", "101023").Tag = deployment;
        }
        tvDeployments.ExpandAll();
        if (tvDeployments.Nodes.Count > 0)
        {
            tvDeployments.SelectedNode = tvDeployments.Nodes[0];
        }
    }

    /// <summary>
    /// Asks the manager to reset its deployments before the tree is rebuilt from them.
    /// </summary>
    private void ResetAll()
    {
        _Manager.ResetDeployments();
        LoadDeployments();
    }

    /// <summary>
    /// Dispatches command bar clicks by control Id. Details toggles pane 3 of DkPane2, the details
    /// pane created in Load.
    /// </summary>
    private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
    {
        CommandBarControl control = e.control;

        switch (control.Id)
        {
            case CmdIds.New:
                UpdateItem(null);
                break;
            case CmdIds.OpenEdit:
                UpdateItem();
                break;
            case CmdIds.Delete:
                DeleteItem();
                break;
            case CmdIds.Details:
                if (DkPane2.IsPaneClosed(3))
                {
                    DkPane2.ShowPane(3);
                }
                else
                {
                    DkPane2.ClosePane(3);
                }
                break;
            case CmdIds.Refresh:
                ResetAll();
                break;
        }
    }

    private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
    {
        // Only the Details control has its Checked state driven here, following whether pane 3 is
        // open, while every other control keeps its current Checked value.
        e.control.Checked = ((e.control.Id != CmdIds.Details) ? e.control.Checked : (!DkPane2.IsPaneClosed(3)));
    }

    /// <summary>
    /// Fills rptActions with the actions first and then the activations, each list sorted in place
    /// on the deployment itself. The five items per record must follow the column order set in
    /// Load: icon, name, type text, category and description. The record Tag keeps the object so
    /// later handlers can recover it.
    /// </summary>
    private void tvDeployments_AfterSelect(object sender, TreeViewEventArgs e)
    {
        Deployment deployment = (Deployment)e.Node.Tag;
        rptActions.Records.DeleteAll();
        deployment.Actions.Sort();
        foreach (ObteTo.Gdm.Workflow.API.Action action in deployment.Actions)
        {
            ReportRecord reportRecord = rptActions.Records.Add();
            reportRecord.AddItem(string.Empty).Icon = 1216;
            reportRecord.AddItem(Strings.Trim(action.Name));
            reportRecord.AddItem("Action");
            reportRecord.AddItem(Strings.Trim(action.DisplayCategory));
            reportRecord.AddItem(Strings.Trim(action.Description));
            reportRecord.Tag = action;
        }
        deployment.Activations.Sort();
        foreach (Activation activation in deployment.Activations)
        {
            ReportRecord activationRecord = rptActions.Records.Add();
            activationRecord.AddItem(string.Empty).Icon = 1210;
            activationRecord.AddItem(Strings.Trim(activation.Name));
            activationRecord.AddItem("Activation");
            activationRecord.AddItem(Strings.Trim(activation.DisplayCategory));
            activationRecord.AddItem(Strings.Trim(activation.Description));
            activationRecord.Tag = activation;
        }
        rptActions.Populate();
        // The parameter report is rebuilt directly after the rows change, so it never shows
        // variables from the previously selected deployment.
        rptActions_SelectionChanged(rptActions, EventArgs.Empty);
    }

    /// <summary>
    /// Clears rptParameters and refills it only when exactly one row is selected, its Tag is an
    /// Action, and that action has at least one input. For example, an Activation row fails the
    /// as-cast to null, the pattern does not match, and the parameters report is left empty.
    /// </summary>
    private void rptActions_SelectionChanged(object sender, EventArgs e)
    {
        rptActions.DeselectGroupRows();
        rptParameters.Records.DeleteAll();
        if (rptActions.SelectedRows.Count == 1 && (rptActions.SelectedRows[0].Record.Tag as ObteTo.Gdm.Workflow.API.Action)?.Inputs is Variables variables && variables.Count > 0)
        {
            foreach (Variable variable in variables)
            {
                ReportRecord reportRecord = rptParameters.Records.Add();
                reportRecord.AddItem(string.Empty).Icon = 1226;
                reportRecord.AddItem(Strings.Trim(variable.Name));
                reportRecord.AddItem(Strings.Trim(variable.Type));
                reportRecord.AddItem(Strings.Trim(variable.DisplayDescription));
                reportRecord.Tag = variable;
            }
        }
        // Populate runs even when no records were added, which is how the emptied list reaches the
        // screen.
        rptParameters.Populate();
    }

    /// <summary>
    /// Works from the focused rows rather than the selected rows. When the focused actions row is
    /// an Activation, the as-cast gives a null action, and the handler then renders empty action
    /// fields. The browser shows the rendered HTML first, otherwise an HTML page for a captured
    /// exception, and otherwise an empty document.
    /// </summary>
    private void rptParameters_SelectionChanged(object sender, EventArgs e)
    {
        if (rptActions.FocusedRow != null)
        {
            ObteTo.Gdm.Workflow.API.Action action = rptActions.FocusedRow.Record.Tag as ObteTo.Gdm.Workflow.API.Action;
            object tag;
            if (rptParameters.FocusedRow == null)
            {
                tag = null;
            }
            else
            {
                tag = rptParameters.FocusedRow.Record.Tag;
            }
            Variable parameter = tag as Variable;
            ReportTask reportTask = new ReportTask(new ActionReportHandler.ReportData(action, parameter), new ActionReportHandler());
            if (reportTask.Transform())
            {
                wbDetails.DocumentText = reportTask.Result.ToString();
                return;
            }
            if (reportTask.HasException)
            {
                wbDetails.DocumentText = ReportHandler.ConvertToHtml(reportTask.Exception);
                return;
            }
            wbDetails.DocumentText = string.Empty;
        }
        else
        {
            wbDetails.DocumentText = string.Empty;
        }
    }

    /// <summary>
    /// Right-clicking a column header opens the column chooser for this report; right-clicks
    /// anywhere else are ignored.
    /// </summary>
    private void rptActions_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
    {
        if (e.GetMouseButtons() != MouseButtons.Right)
        {
            return;
        }
        ReportHitTestInfo reportHitTestInfo = rptActions.HitTest(e.x, e.y);
        if (reportHitTestInfo.ht == XTPReportHitTestInfoCode.xtpHitTestHeader)
        {
            _Manager.Dialogs.ShowSelectColumns(rptActions, ColumnMenuOption.All);
        }
    }

    private void rptParameters_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
    {
        if (e.GetMouseButtons() != MouseButtons.Right)
        {
            return;
        }
        ReportHitTestInfo reportHitTestInfo = rptParameters.HitTest(e.x, e.y);
        if (reportHitTestInfo.ht == XTPReportHitTestInfoCode.xtpHitTestHeader)
        {
            _Manager.Dialogs.ShowSelectColumns(rptParameters, ColumnMenuOption.All);
        }
    }

    /// <summary>
    /// Keyboard row selection is passed to SelectRow with the pressed keys.
    /// </summary>
    private void rptActions_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
    {
        System.Windows.Forms.Keys keyData = e.GetKeyData();
        rptActions.SelectRow(keyData);
    }

    private void rptParameters_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
    {
        System.Windows.Forms.Keys keyData = e.GetKeyData();
        rptParameters.SelectRow(keyData);
    }

    /// <summary>
    /// Only rptActions has item custom draw enabled in Load, so filter highlighting applies to the
    /// actions report alone.
    /// </summary>
    private void rptActions_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
    {
        rptActions.HighlightFilter(e);
    }

    /// <summary>
    /// Actions are registered on CmdBar1 before any ribbon group or toolbar refers to them by
    /// CmdIds value. GlobalSettings.RibbonUI decides whether a ribbon tab or a plain Standard
    /// toolbar is built from the same commands.
    /// </summary>
    private void frmDeployments_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.RestoreState(this, 55, 65);
        SettingsManager.ApplyTheme(this);
        CmdBar1.Icons = ResourceManager.MenuIcons;
        CmdBar1.EnableActions();
        CmdBar1.AddAction(CmdIds.New, "&New", string.Empty, ResModule.LoadResMenuString("Deployments", 500));
        CmdBar1.AddAction(CmdIds.OpenEdit, "&Edit", string.Empty, ResModule.LoadResMenuString("Deployments", 758));
        CmdBar1.AddAction(CmdIds.Delete, "&Delete", string.Empty, ResModule.LoadResMenuString("Deployments", 759));
        CmdBar1.AddAction(CmdIds.Details, "&Details", "Show/hide details pane", ResModule.LoadResMenuString("Deployments", 1824));
        CmdBar1.AddAction(CmdIds.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString("Deployments", 804));
        if (GlobalSettings.RibbonUI)
        {
            RibbonBar ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
            SettingsManager.ApplyTheme(CmdBar1);
            RibbonTab ribbonTab = ribbonBar.AddTab(309, "&Home", RibbonTabOption.None);
            RibbonGroup ribbonGroup = ribbonTab.AddGroup("Deployments", 500, RibbonGroupOption.Default);
            ribbonGroup.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
            ribbonGroup.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.IconAndCaption | CommandBarControlOption.BeginGroup);
            ribbonGroup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.IconAndCaption);
            ribbonGroup.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);
            ribbonTab.AddGroup("View", 1824, RibbonGroupOption.Default).AddEx(XTPControlType.xtpControlButton, CmdIds.Details);
        }
        else
        {
            CommandBar commandBar = CmdBar1.Add("Standard", CommandBarOption.Default);
            commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.New, CommandBarControlOption.IconAndCaption);
            commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.BeginGroup);
            commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
            commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);
            commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Details, CommandBarControlOption.BeginGroup);
        }
        // Ctrl+N, Ctrl+Delete and F5 reach CmdBar1_Execute like the matching buttons.
        CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.N, CmdIds.New);
        CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Delete, CmdIds.Delete);
        CmdBar1.AddShortcut(System.Windows.Forms.Keys.F5, CmdIds.Refresh);
        CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Stretch);
        CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.Border);
        CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.Border);
        CmdBar1.StatusBar.Visible = true;

        DkPane1.SetCommandBars(CmdBar1.GetDispatch());
        DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoCaption;
        DkPane1.Options.HideClient = true;
        // Pane ids 1 and 2 must match the cases in DkPane1_AttachPaneEvent, which places the tree
        // in pane 1 on the left and pnlClient in pane 2 on the right.
        Pane treePane = DkPane1.CreatePane(1, 200, 100, DockingDirection.DockLeftOf, null);
        treePane.MinTrackSize.Width = 200;
        treePane.Select();
        Pane clientPane = DkPane1.CreatePane(2, 600, 100, DockingDirection.DockRightOf, DkPane1.get_Panes(1));
        clientPane.MinTrackSize.Width = 200;
        clientPane.Select();

        DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoHideable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoFloatableByTabDoubleClick;
        DkPane2.Options.HideClient = true;
        // Pane ids 1 to 3 stack actions, parameters and details from top to bottom and must match
        // DkPane2_AttachPaneEvent. Id 3 is the pane the Details command shows and hides.
        Pane actionsPane = DkPane2.CreatePane(1, 200, 100, DockingDirection.DockTopOf, null);
        actionsPane.Options = PaneOptions.PaneNoCaption;
        actionsPane.MinTrackSize.Height = 153;
        actionsPane.Select();
        Pane parametersPane = DkPane2.CreatePane(2, 500, 195, DockingDirection.DockBottomOf, DkPane2.get_Panes(1));
        parametersPane.Title = "Parameters";
        parametersPane.MinTrackSize.Height = 150;
        parametersPane.Select();
        // The details pane is held between 50 and 300 pixels high.
        Pane detailsPane = DkPane2.CreatePane(3, 500, 75, DockingDirection.DockBottomOf, DkPane2.get_Panes(2));
        detailsPane.Title = "Details";
        detailsPane.MinTrackSize.Height = 50;
        detailsPane.MaxTrackSize.Height = 300;
        detailsPane.Select();

        rptActions.MultipleSelection = false;
        rptActions.Icons = ResourceManager.ReportIcons;
        rptActions.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);
        // Column ids 0 to 4 line up with the AddItem order in tvDeployments_AfterSelect, and
        // rptParameters below uses ids 0 to 3 in the order of rptActions_SelectionChanged.
        rptActions.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Removable);
        rptActions.Columns.Add(1, "Name", 150, ReportColumnOption.AutoSize | ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Removable);
        rptActions.Columns.Add(2, "Type", 100, ReportColumnOption.Default);
        rptActions.Columns.Add(3, "Category", 100, ReportColumnOption.Default);
        rptActions.Columns.Add(4, "Description", 200, ReportColumnOption.AutoSize | ReportColumnOption.Sortable | ReportColumnOption.Filterable | ReportColumnOption.Resizable | ReportColumnOption.Draggable);

        rptParameters.MultipleSelection = false;
        rptParameters.Icons = ResourceManager.ReportIcons;
        rptParameters.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Removable);
        rptParameters.Columns.Add(1, "Name", 150, ReportColumnOption.AutoSize | ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Removable);
        rptParameters.Columns.Add(2, "Type", 100, ReportColumnOption.Default);
        rptParameters.Columns.Add(3, "Description", 200, ReportColumnOption.AutoSize | ReportColumnOption.Sortable | ReportColumnOption.Filterable | ReportColumnOption.Resizable | ReportColumnOption.Draggable);
        tvDeployments.ImageList = ResourceManager.SmallImageList;
        // Saved state is restored only after the panes and columns exist, so there is something to
        // apply it to.
        SettingsManager.RestoreState(DkPane1);
        SettingsManager.RestoreState(DkPane2);
        SettingsManager.RestoreState(rptActions);
        SettingsManager.RestoreState(rptParameters);
        SettingsManager.OnChange += SettingsManager_OnChange;
        ResumeLayout();
        // Loading runs last because selecting the first node immediately fills rptActions through
        // its columns.
        LoadDeployments();
    }

    /// <summary>
    /// Only a change to the Settings.VisualThemes key reapplies the theme, and every other key is
    /// ignored.
    /// </summary>
    private void SettingsManager_OnChange(object sender, SettingEventArgs e)
    {
        SuspendLayout();
        string key = e.Key;
        if (key == "Settings.VisualThemes")
        {
            SettingsManager.ApplyTheme(this);
        }

        ResumeLayout();
    }

    /// <summary>
    /// Places a control into each docking pane by setting the pane's window handle to that
    /// control's handle. Pane ids without a case keep their own handle.
    /// </summary>
    private void DkPane1_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
    {
        Pane item = e.item;
        int paneHandle = e.item.Id switch
        {
            1 => tvDeployments.Handle.ToInt32(),
            2 => pnlClient.Handle.ToInt32(),
            _ => e.item.Handle,
        };
        item.Handle = paneHandle;
    }

    private void DkPane2_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
    {
        Pane item = e.item;
        int paneHandle = e.item.Id switch
        {
            1 => rptActions.Handle.ToInt32(),
            2 => pnlRptClient.Handle.ToInt32(),
            3 => pnlDetails.Handle.ToInt32(),
            _ => e.item.Handle,
        };
        item.Handle = paneHandle;
    }

    /// <summary>
    /// Unsubscribing stops later settings changes from calling into this closed form. State is then
    /// saved for each item restored in Load, in reverse order.
    /// </summary>
    private void frmDeployments_FormClosing(object sender, FormClosingEventArgs e)
    {
        Hide();

        SettingsManager.OnChange -= SettingsManager_OnChange;

        SettingsManager.SaveState(rptParameters);
        SettingsManager.SaveState(rptActions);
        SettingsManager.SaveState(DkPane2);
        SettingsManager.SaveState(DkPane1);
        SettingsManager.SaveState(this);
    }

    private void frmDeployments_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Reactivates the owner, if any, after this dialog closes.
        Owner?.Activate();
    }

    public frmDeployments(WorkflowManager manager)
    {
        InitializeComponent();
        // The manager is stored after InitializeComponent, and the handlers that use it run only
        // after Load.
        _Manager = manager;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls at design positions, restores their ActiveX state from resources, and
    /// wires every event handler. The docking panes later take over the tree, panels and rptActions
    /// by handle.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeployments));
        this.rptParameters = new AxXtremeReportControl.AxReportControl();
        this.rptActions = new AxXtremeReportControl.AxReportControl();
        this.pnlRptClient = new System.Windows.Forms.Panel();
        this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
        this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
        this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
        this.pnlClient = new System.Windows.Forms.Panel();
        this.pnlDetails = new ObteTo.Gdm.Controls.ThemedPanel();
        this.wbDetails = new System.Windows.Forms.WebBrowser();
        this.tvDeployments = new System.Windows.Forms.TreeView();
        ((System.ComponentModel.ISupportInitialize)(this.rptParameters)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rptActions)).BeginInit();
        this.pnlRptClient.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
        this.pnlClient.SuspendLayout();
        this.pnlDetails.SuspendLayout();
        this.SuspendLayout();
        // 
        // rptParameters
        // 
        this.rptParameters.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rptParameters.Location = new System.Drawing.Point(0, 0);
        this.rptParameters.Name = "rptParameters";
        this.rptParameters.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptParameters.OcxState")));
        this.rptParameters.Size = new System.Drawing.Size(428, 205);
        this.rptParameters.TabIndex = 0;
        this.rptParameters.SelectionChanged += new System.EventHandler(this.rptParameters_SelectionChanged);
        this.rptParameters.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptParameters_KeyDownEvent);
        this.rptParameters.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptParameters_MouseUpEvent);
        // 
        // rptActions
        // 
        this.rptActions.Location = new System.Drawing.Point(33, 6);
        this.rptActions.Name = "rptActions";
        this.rptActions.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptActions.OcxState")));
        this.rptActions.Size = new System.Drawing.Size(428, 120);
        this.rptActions.TabIndex = 1;
        this.rptActions.SelectionChanged += new System.EventHandler(this.rptActions_SelectionChanged);
        this.rptActions.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptActions_KeyDownEvent);
        this.rptActions.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptActions_MouseUpEvent);
        this.rptActions.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptActions_DrawItem);
        // 
        // pnlRptClient
        // 
        this.pnlRptClient.Controls.Add(this.rptParameters);
        this.pnlRptClient.Location = new System.Drawing.Point(33, 132);
        this.pnlRptClient.Name = "pnlRptClient";
        this.pnlRptClient.Size = new System.Drawing.Size(428, 205);
        this.pnlRptClient.TabIndex = 2;
        // 
        // CmdBar1
        // 
        this.CmdBar1.Enabled = true;
        this.CmdBar1.Location = new System.Drawing.Point(12, 12);
        this.CmdBar1.Name = "CmdBar1";
        this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
        this.CmdBar1.Size = new System.Drawing.Size(24, 24);
        this.CmdBar1.TabIndex = 0;
        this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
        this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
        // 
        // DkPane2
        // 
        this.DkPane2.Enabled = true;
        this.DkPane2.Location = new System.Drawing.Point(3, 3);
        this.DkPane2.Name = "DkPane2";
        this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
        this.DkPane2.Size = new System.Drawing.Size(24, 24);
        this.DkPane2.TabIndex = 0;
        this.DkPane2.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
        // 
        // DkPane1
        // 
        this.DkPane1.Enabled = true;
        this.DkPane1.Location = new System.Drawing.Point(42, 12);
        this.DkPane1.Name = "DkPane1";
        this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
        this.DkPane1.Size = new System.Drawing.Size(24, 24);
        this.DkPane1.TabIndex = 1;
        this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
        // 
        // pnlClient
        // 
        this.pnlClient.Controls.Add(this.pnlDetails);
        this.pnlClient.Controls.Add(this.rptActions);
        this.pnlClient.Controls.Add(this.pnlRptClient);
        this.pnlClient.Controls.Add(this.DkPane2);
        this.pnlClient.Location = new System.Drawing.Point(223, 42);
        this.pnlClient.Name = "pnlClient";
        this.pnlClient.Size = new System.Drawing.Size(464, 411);
        this.pnlClient.TabIndex = 3;
        // 
        // pnlDetails
        // 
        this.pnlDetails.Controls.Add(this.wbDetails);
        this.pnlDetails.Location = new System.Drawing.Point(33, 343);
        this.pnlDetails.Name = "pnlDetails";
        this.pnlDetails.Padding = new System.Windows.Forms.Padding(1);
        this.pnlDetails.Size = new System.Drawing.Size(428, 65);
        this.pnlDetails.TabIndex = 4;
        // 
        // wbDetails
        // 
        this.wbDetails.AllowWebBrowserDrop = false;
        this.wbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
        this.wbDetails.IsWebBrowserContextMenuEnabled = false;
        this.wbDetails.Location = new System.Drawing.Point(1, 1);
        this.wbDetails.MinimumSize = new System.Drawing.Size(20, 20);
        this.wbDetails.Name = "wbDetails";
        this.wbDetails.ScriptErrorsSuppressed = true;
        this.wbDetails.Size = new System.Drawing.Size(426, 63);
        this.wbDetails.TabIndex = 3;
        // 
        // tvDeployments
        // 
        this.tvDeployments.HideSelection = false;
        this.tvDeployments.Indent = 16;
        this.tvDeployments.Location = new System.Drawing.Point(12, 42);
        this.tvDeployments.Name = "tvDeployments";
        this.tvDeployments.ShowLines = false;
        this.tvDeployments.ShowRootLines = false;
        this.tvDeployments.Size = new System.Drawing.Size(205, 411);
        this.tvDeployments.TabIndex = 2;
        this.tvDeployments.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDeployments_AfterSelect);
        // 
        // frmDeployments
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(784, 562);
        this.Controls.Add(this.CmdBar1);
        this.Controls.Add(this.DkPane1);
        this.Controls.Add(this.pnlClient);
        this.Controls.Add(this.tvDeployments);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmDeployments";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Deployments";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeployments_FormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDeployments_FormClosed);
        this.Load += new System.EventHandler(this.frmDeployments_Load);
        ((System.ComponentModel.ISupportInitialize)(this.rptParameters)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rptActions)).EndInit();
        this.pnlRptClient.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
        this.pnlClient.ResumeLayout(false);
        this.pnlDetails.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
