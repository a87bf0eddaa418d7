/*
 * Edits one workflow as a diagram in an IDE child form. The diagram is built from the stored
 * process text and the compressed layout string, and saving reverses this. Diagram events keep
 * `_Changed` and the error list current through SyncErrorList, and IDE commands arrive through
 * IdeCmdExecute, with IdeCmdUpdate deciding which of them are enabled. The form also serves as its
 * own IVersioning source for the version dialog and its text diff. Load must run LoadWorkflow
 * before most handlers, because that call creates `_ErrLstInfo` and `_StepFactory`. While
 * LoadWorkflow runs, `_Building` keeps the diagram handlers from reacting.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Workflow.Steps;

using MindFusion.Diagramming;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using ActionInfo = ObteTo.Gdm.Workflow.API.Action;

namespace ObteTo.Gdm.Workflow {
    internal partial class frmDesigner : IdeFormExt, IVersioning {
        /// <summary>
        /// Source of the manager, the action browser (the properties and step list panel) and the
        /// open-designer bookkeeping used on save, reopen and close.
        /// </summary>
        private readonly GdmPlugin _Plugin;
        private readonly WorkflowManager _Manager;

        /// <summary>
        /// Toggled by DIAGRAM_AUTO_ROUTE and passed to every layout call of the step factory; while
        /// true, each SyncErrorList ends by rerouting links.
        /// </summary>
        private bool _AutoRoute = true;

        /// <summary>
        /// Set by diagram1_NodeSelected to CanDelete, plus Test when the step allows testing, and
        /// reset to 0 on deselect; IdeCmdUpdate reads it to enable reverse layout and the action
        /// test commands.
        /// </summary>
        private MenuCmdFlag _Flags;
        /// <summary>
        /// Root step that wraps the API workflow; after loading it is also stored in diagram1.Tag,
        /// so background and link clicks open its properties and its menu.
        /// </summary>
        private readonly WorkflowStep _Workflow;
        /// <summary>
        /// Created only on the first LoadWorkflow pass, so SyncErrorList, SaveWorkflow and
        /// FormClosing rely on Load having already run.
        /// </summary>
        private ErrorListContext _ErrLstInfo;
        /// <summary>
        /// Holds a list only while the version dialog is open (filled by ShowVersions or
        /// IVersioning.Refresh); otherwise it is null.
        /// </summary>
        private List<IVersioningInfo> _Versions;
        /// <summary>
        /// Recreated on every LoadWorkflow and bound to diagram1; builds, syncs, lays out and
        /// routes the step nodes.
        /// </summary>
        private StepFactory _StepFactory;

        /// <summary>
        /// Fixed in the constructor; it never changes afterwards.
        /// </summary>
        private readonly bool _ReadOnly;
        /// <summary>
        /// Dirty flag that the diagram handlers set and that only a successful save, ShowVersions
        /// or LoadWorkflow clears.
        /// </summary>
        private bool _Changed;
        private bool _Valid;
        /// <summary>
        /// True for the whole of LoadWorkflow; most diagram handlers return at once while it is
        /// set, so building the diagram neither marks it dirty nor validates a half-built graph.
        /// </summary>
        private bool _Building;
        /// <summary>
        /// Border colour painted by frmDesigner_Paint and refreshed whenever system colours change.
        /// </summary>
        private Color _BorderClr = SystemColors.InactiveBorder;

        #region Properties
        internal WorkflowManager Manager { get { return _Manager; } }
        internal WorkflowStep Workflow { get { return _Workflow; } }
        internal Diagram Diagram { get { return diagram1; } }
        internal StepFactory StepFactory { get { return _StepFactory; } }
        #endregion

        /// <summary>
        /// Only stores its inputs and works out read-only; the diagram itself is loaded later, from
        /// the Load event.
        /// </summary>
        public frmDesigner(GdmPlugin plugin, API.Workflow workflow)
        {
            InitializeComponent();

            _Plugin = plugin;
            _Manager = _Plugin.Manager;
            _Workflow = new WorkflowStep { Workflow = workflow };
            // Only saved workflows (Id > 0) can be read-only. For example, Id -1 gives false
            // whatever the policy says, while Id 7 without update rights gives true.
            _ReadOnly = workflow.Id > 0 && !_Manager.PolicyControl.CanUpdate(workflow.Uri);
        }

        #region Event Handlers (IDE, Controls)
        /// <summary>
        /// Edit commands act on the diagram only while diagramView1 has focus; otherwise they go to
        /// GdmGlobals.ProcessEditCmd, so other focused controls still get cut, copy and paste. Each
        /// branch that can add or remove items then revalidates through SyncErrorList.
        /// </summary>
        private void frmDesigner_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e) {
            switch(e.CmdId) {
                case IDM.SAVEWORKFLOW:
                    SaveWorkflow();
                    e.Handled = true;
                    break;
                case IDM.PASTE:
                    if(diagramView1.ContainsFocus) {
                        PasteFromClipboard();
                        SyncErrorList();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.COPY:
                    if(diagramView1.ContainsFocus) {
                        diagramView1.CopyToClipboard(false);
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.CUT:
                    if(diagramView1.ContainsFocus) {
                        CutToClipboard();
                        SyncErrorList();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.DELETE:
                    if(diagramView1.ContainsFocus) {
                        // Delete goes through the view's own Delete key handling, which
                        // LoadWorkflow sets to DelKeyAction.None for read-only designers, so
                        // read-only diagrams lose nothing.
                        SendKeys.Send("{DELETE}");
                        SyncErrorList();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.SELECTALL:
                    if(diagramView1.ContainsFocus) {
                        diagram1.SelectAll();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.UNDO:
                    if(diagramView1.ContainsFocus) {
                        diagram1.UndoManager.Undo();
                        SyncErrorList();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.REDO:
                    if(diagramView1.ContainsFocus) {
                        diagram1.UndoManager.Redo();
                        SyncErrorList();
                    } else {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    e.Handled = true;
                    break;
                case IDM.ZOOMIN:
                    diagramView1.ZoomIn();
                    e.Handled = true;
                    break;
                case IDM.ZOOMOUT:
                    diagramView1.ZoomOut();
                    e.Handled = true;
                    break;
                case IDM.STEP_REFRESH:
                    // Reruns the factory's refresh with the current routing choice; this branch
                    // leaves e.Handled unset.
                    _StepFactory.Refresh(_AutoRoute);
                    break;
                case IDM.ZORDER_BACK:
                case IDM.ZORDER_FRONT:
                    SetZOrder(e.CmdId == IDM.ZORDER_FRONT);
                    e.Handled = true;
                    break;
                case IDM.PRINT:
                    diagramView1.Print();
                    e.Handled = true;
                    break;
                case IDM.PRINTPREVIEW:
                    diagramView1.PrintPreview();
                    e.Handled = true;
                    break;
                case IDM.ZOOMFIT:
                    diagramView1.ZoomToFit();
                    e.Handled = true;
                    break;
                case IDM.SHOW_VERSIONS:
                    ShowVersions();
                    e.Handled = true;
                    break;
                case IDM.ACTION_TEST_DEFAULT:
                    TestAction(false);
                    e.Handled = true;
                    break;
                case IDM.ACTION_TEST_ADVANCED:
                    TestAction(true);
                    e.Handled = true;
                    break;

                #region Diagram

                case IDM.DIAGRAM_LAYOUT_REVERSE:
                    _StepFactory.ReverseLayout(_AutoRoute);
                    _Changed = true;
                    e.Handled = true;
                    break;
                case IDM.DIAGRAM_LAYOUT_CIRCULAR:
                case IDM.DIAGRAM_LAYOUT_CIRCULAR_ROUND:
                case IDM.DIAGRAM_LAYOUT_CIRCULAR_WHORL:
                case IDM.DIAGRAM_LAYOUT_CIRCULAR_CIRCLE:
                case IDM.DIAGRAM_LAYOUT_CIRCULAR_CELLS:
                case IDM.DIAGRAM_LAYOUT_NONCIRCULAR:
                case IDM.DIAGRAM_LAYOUT_NONCIRCULAR_ROUND:
                case IDM.DIAGRAM_LAYOUT_NONCIRCULAR_TREE:
                case IDM.DIAGRAM_LAYOUT_NONCIRCULAR_GRADIENT:
                case IDM.DIAGRAM_LAYOUT_NONCIRCULAR_CLUSTER:
                    // Layout commands are applied only when this designer's tab is active;
                    // otherwise they stay unhandled for the IDE to route elsewhere.
                    if (!IsActiveTab())
                        break;

                    // The enum value is taken as an offset from DIAGRAM_LAYOUT_CIRCULAR: that
                    // command maps to (WorkflowLayout)0, and each later command id maps to its
                    // distance from it. The IDM ordering must therefore match the WorkflowLayout
                    // ordering.
                    _StepFactory.ArrangeLayout((WorkflowLayout)(e.CmdId - IDM.DIAGRAM_LAYOUT_CIRCULAR), _AutoRoute);
                    _Changed = true;
                    e.Handled = true;
                    break;
                case IDM.DIAGRAM_LAYOUT_STRAIGHT:
                    // Reroutes all links with the diagram's router without marking the workflow
                    // changed.
                    diagram1.LinkRouter.RouteLinks(diagram1.Links);
                    e.Handled = true;
                    break;
                case IDM.DIAGRAM_AUTO_ROUTE:
                    // Turning routing on reroutes at once; turning it off leaves the current link
                    // paths as they are.
                    _AutoRoute = !_AutoRoute;
                    if(_AutoRoute)
                        _StepFactory.AutoRoute();
                    e.Handled = true;
                    break;

                #endregion

                #region Context Menu

                case IDM.CONTEXT_ADD_TRANSITION:
                    // Add Transition needs exactly one selected item; otherwise the command falls
                    // through unhandled.
                    if(diagram1.Selection.Items.Count != 1)
                        break;

                    _Plugin.ActionBrowser.ExecContextCmd(e.CmdId);
                    // Hands the command to the action browser and returns without setting
                    // e.Handled.
                    return;
                case IDM.CONTEXT_ADD_INPUT:
                case IDM.CONTEXT_ADD_OUTPUT:
                    _Plugin.ActionBrowser.ExecContextCmd(e.CmdId);
                    e.Handled = true;
                    break;

                #endregion
            }
        }

        /// <summary>
        /// Edit commands are always enabled while the diagram lacks focus, because IdeCmdExecute
        /// then forwards them; inside the diagram they depend on the selection and on read-only.
        /// </summary>
        private void frmDesigner_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e) {
            switch(e.CmdId) {
                case IDM.SAVEWORKFLOW:
                    // Save is enabled only when the designer is editable and has unsaved edits.
                    e.Enabled = !_ReadOnly && _Changed;
                    e.Handled = true;
                    break;
                case IDM.CUT:
                case IDM.DELETE:
                    e.Enabled = !diagramView1.ContainsFocus || (!_ReadOnly && diagram1.Selection.Items.Count > 0);
                    e.Handled = true;
                    break;
                case IDM.COPY:
                    e.Enabled = !diagramView1.ContainsFocus || diagram1.Selection.Items.Count > 0;
                    e.Handled = true;
                    break;
                case IDM.PASTE:
                    e.Enabled = !diagramView1.ContainsFocus || !_ReadOnly;
                    e.Handled = true;
                    break;
                case IDM.SHOW_VERSIONS:
                    // Version history needs the V590 flag and a workflow that already exists on
                    // the server (Id > 0).
                    e.Enabled = _Manager.V590 && _Workflow.Workflow.Id > 0;
                    e.Handled = true;
                    break;
                case IDM.PRINT:
                case IDM.PRINTPREVIEW:
                case IDM.UNDO:
                case IDM.REDO:
                case IDM.SELECTALL:
                case IDM.ZOOMFIT:
                case IDM.STEP_REFRESH:
                // The layout popup is always enabled, although IdeCmdExecute applies a layout only
                // when this tab is active.
                case IDM.TAB_WFDESIGNER_DIAGRAM_LAYOUT:
                case IDM.ZOOMIN:
                case IDM.ZOOMOUT:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case IDM.DIAGRAM_LAYOUT_REVERSE:
                    // Enabled only after a node selection has put CanDelete into `_Flags`.
                    e.Enabled = _Flags.HasFlag(MenuCmdFlag.CanDelete);
                    e.Handled = true;
                    break;
                case IDM.ZORDER_BACK:
                case IDM.ZORDER_FRONT:
                    e.Enabled = diagram1.Selection.Items.Count > 0;
                    e.Handled = true;
                    break;
                case IDM.ACTION_TEST_DEFAULT:
                case IDM.ACTION_TEST_ADVANCED:
                    // Testing needs the Test flag from the selected step and exactly one selected
                    // node, the node TestAction reads.
                    e.Enabled = _Flags.HasFlag(MenuCmdFlag.Test) && diagram1.Selection.Nodes.Count == 1;
                    e.Handled = true;
                    break;
                case IDM.DIAGRAM_AUTO_ROUTE:
                    e.Enabled = true;
                    e.Checked = _AutoRoute;
                    e.Handled = true;
                    break;
                case IDM.COMPILE:
                    // Compile is always disabled in this designer.
                    e.Enabled = false;
                    e.Handled = true;
                    break;
            }
        }

        #region IDE Commands
        /// <summary>
        /// Pastes 10 units right of and below an anchor node, then renames every pasted step so
        /// that step names stay unique.
        /// </summary>
        private void PasteFromClipboard() {
            int cp = diagram1.Items.Count;
            // The anchor is the first selected node; with no selection it is the first node in the
            // diagram.
            var selection = diagram1.Selection.Nodes.Cast<DiagramNode>().FirstOrDefault() ?? diagram1.Nodes.Cast<DiagramNode>().FirstOrDefault();
            var location = selection.Bounds.Location;
            // Snapshot of the nodes before pasting; the nodes missing from it afterwards are the
            // pasted ones.
            var nodeSet = new HashSet<DiagramNode>(diagram1.Nodes.Cast<DiagramNode>());
            // Names are compared ignoring case, the same rule SyncErrorList uses to report
            // duplicates.
            var stepNameSet = new HashSet<string>(nodeSet.Select(p => ((AbstractStep)p.Tag).Name), StringComparer.OrdinalIgnoreCase);

            diagramView1.PasteFromClipboard(location.X + 10f, location.Y + 10f);
            // An unchanged item count means nothing was pasted, so no renaming is needed.
            if(diagram1.Items.Count == cp)
                return;

            // ToArray freezes the node list. nodeSet.Add returns true only for nodes that were not
            // there before, so the filter yields just the pasted nodes.
            foreach(DiagramNode node2 in diagram1.Nodes.Cast<DiagramNode>().ToArray().Where(dn => nodeSet.Add(dn))) {
                AbstractStep step = (AbstractStep)node2.Tag;
                string prefix = step.Name.GetStartingLetters();
                int i = 1;
                // For example, if the prefix is "Action" and Action1 and Action2 exist, i climbs
                // to 3 and the step becomes Action3, even if it was pasted as Action1.
                while(stepNameSet.Contains(prefix + i))
                    ++i;
                step.Name = prefix + i;
                // Registering the new name means a second pasted step with the same prefix gets
                // the next free number.
                stepNameSet.Add(step.Name);
            }

            // The selection is read again after pasting, the browser's step list is reloaded, and
            // the properties panel is refreshed for whatever is now selected.
            selection = diagram1.Selection.Nodes.Cast<DiagramNode>().FirstOrDefault();
            _Plugin.ActionBrowser.LoadSteps(diagram1);
            if(null != selection)
                diagram1_NodeSelected(diagram1, new NodeEventArgs(selection));
        }

        /// <summary>
        /// The start step is never cut. End steps are held back only when every end is selected,
        /// and then just the first end is kept, which matches the NodeDeleting rule that the last
        /// start and the last end must remain.
        /// </summary>
        private void CutToClipboard() {
            DiagramNode node = diagram1.Nodes.Cast<DiagramNode>().FirstOrDefault(p => p.Tag is StartStep);
            if(null != node)
                node.Selected = false;

            // All is true for an empty sequence; with no end nodes, FirstOrDefault returns null
            // and the null check skips the deselect.
            if(diagram1.Nodes.Cast<DiagramNode>().Where(p => p.Tag is EndStep).All(p => p.Selected)) {
                node = diagram1.Nodes.Cast<DiagramNode>().FirstOrDefault(p => p.Tag is EndStep);
                if(null != node)
                    node.Selected = false;
            }
            diagramView1.CutToClipboard(false);
        }

        /// <summary>
        /// Fills the shared context menu for one step: Add Input, Add Output and Add Transition
        /// depend on what the step allows and on readOnly, and the test entries appear only for
        /// action steps on V590. The menu is cleared before it is filled and again after ShowPopup
        /// returns.
        /// </summary>
        private void ShowContextMenu(AbstractStep step, bool readOnly = false) {
            CommandBar menu = Menus.ContextMenu;
            menu.Clear();
            menu.AddEx(XTPControlType.xtpControlButton, IDM.CONTEXT_ADD_INPUT, "Add Input...").Enabled = step.CanHaveInputs && !readOnly;
            menu.AddEx(XTPControlType.xtpControlButton, IDM.CONTEXT_ADD_OUTPUT, "Add Output...").Enabled = step.CanHaveOutputs && !readOnly;
            menu.AddEx(XTPControlType.xtpControlButton, IDM.CONTEXT_ADD_TRANSITION, "Add Transition...").Enabled = step.CanHaveTransitions && !readOnly;
            if(_Manager.V590 && step is ActionStep) {
                menu.AddEx(XTPControlType.xtpControlButton, IDM.ACTION_TEST_DEFAULT, CommandBarControlOption.xtpFlagRightAlign);
                menu.AddEx(XTPControlType.xtpControlButton, IDM.ACTION_TEST_ADVANCED);
            }
            menu.AddEx(XTPControlType.xtpControlButton, IDM.CUT, CommandBarControlOption.xtpFlagRightAlign);
            menu.AddEx(XTPControlType.xtpControlButton, IDM.COPY);
            menu.AddEx(XTPControlType.xtpControlButton, IDM.PASTE);
            menu.AddEx(XTPControlType.xtpControlButton, IDM.DELETE);

            menu.AddEx(XTPControlType.xtpControlButton, IDM.ZORDER_FRONT, CommandBarControlOption.xtpFlagRightAlign);
            menu.AddEx(XTPControlType.xtpControlButton, IDM.ZORDER_BACK);


            // The plugin fills the layout submenu, whose entries are the DIAGRAM_LAYOUT_* commands
            // handled in IdeCmdExecute.
            _Plugin.AddLayouts(menu.AddEx(XTPControlType.xtpControlPopup, IDM.TAB_WFDESIGNER_DIAGRAM_LAYOUT, CommandBarControlOption.xtpFlagRightAlign | CommandBarControlOption.Icon | CommandBarControlOption.xtpFlagShowCaption));
            menu.AddEx(XTPControlType.xtpControlButton, IDM.DIAGRAM_LAYOUT_REVERSE);

            if(_Manager.V590)
                menu.AddEx(XTPControlType.xtpControlButton, IDM.SHOW_VERSIONS, CommandBarControlOption.xtpFlagRightAlign);
            menu.ShowPopup();
            menu.Clear();
        }

        /// <summary>
        /// When the designer becomes the active IDE child, this shows its ribbon tab and the
        /// toolbox, loads the diagram's steps into the browser, restores the properties panel and
        /// revalidates.
        /// </summary>
        private void frmDesigner_IdeInitiate(object sender, EventArgs e) {
            Menus.ShowTab(IDM.TABWFDESIGNER, typeof(frmDesigner));
            _Plugin.ShowToolbox();
            _Plugin.ActionBrowser.LoadSteps(diagram1);
            SelectPrevious();
            SyncErrorList();
        }

        /// <summary>
        /// Hides the designer tab when the newly active child is not this form's tab.
        /// </summary>
        private void frmDesigner_IdeChildActivate(object sender, EventArgs e) {
            if(!IsActiveTab())
                Menus.HideTab(IDM.TABWFDESIGNER, typeof(frmDesigner));
        }
        #endregion

        #region IdeForm
        /// <summary>
        /// Read-only designers never report changes, so closing them never prompts to save.
        /// </summary>
        public override bool Changed { get { return _Changed && !_ReadOnly; } }
        #endregion
        
        #region Interface IVersioning
        /// <summary>
        /// With custom false, this runs the selected action through the API and reports the
        /// outcome. With custom true, it opens the action dialog on a copy and writes the edits
        /// back only if the step's XML has changed.
        /// </summary>
        private void TestAction(bool custom) {
            // Reads the first selected node; IdeCmdUpdate enables these commands only when exactly
            // one node is selected.
            DiagramNode node = diagram1.Selection?.Nodes.Cast<DiagramNode>().First();
            // Works on a clone, so neither a test nor a cancelled dialog can alter the node's
            // step; non-action nodes leave action null and return.
            ActionStep action = (node.Tag as ActionStep)?.Clone() as ActionStep;
            if(null == action)
                return;
            
            if(!custom) {
                using(new WaitCursor()) {
                    // Sends the action definition together with the step's XML for this node.
                    string error = _Manager.WorkflowAPI.TestAction(action.GetAction(), action.ToXml((TableNode)node));
                    // A non-empty result is shown as a process log in an error list; an empty one
                    // shows a dialog only if the API recorded an exception.
                    if(!string.IsNullOrEmpty(error)) {
                        _Manager.Dialogs.Title = "Test Results for Action: '" + action.Name + "'";
                        _Manager.Dialogs.ShowErrorList(ErrorListView.GetProcessLog(error), null, false);
                    } else if(_Manager.WorkflowAPI.HasException)
                        TaskDialog.Show("Actions", ResModule.LoadResString(150), _Manager.WorkflowAPI.Exception, TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                }
            } else if(_Manager.ShowAction(action, node, this) == DialogResult.OK) {
                ActionStep to = (ActionStep)node.Tag;
                // Equal XML, ignoring case, means the dialog changed nothing, so the step stays as
                // it is and the designer stays clean.
                if(string.Compare(to.ToXml((TableNode)node), action.ToXml((TableNode)node), StringComparison.OrdinalIgnoreCase) == 0)
                    return;

                // Copies the edited clone into the node's own step, then refreshes its properties
                // and flags before marking the designer dirty.
                to.Synchronize(action);
                diagram1_NodeSelected(diagram1, new NodeEventArgs(node));
                _Changed = true;
            }
        }

        /// <summary>
        /// Loads the version list that IVersioning.Versions exposes and opens the dialog with this
        /// form as both owner and versioning source. On OK the designer is marked clean and
        /// reopened from the server so that it shows the outcome; in both cases the list is dropped
        /// afterwards.
        /// </summary>
        private void ShowVersions() {
            _Versions = new List<IVersioningInfo>(_Manager.WorkflowAPI.GetWorkflowVersions(_Workflow.Workflow.Id).ToArray());
            if(_Manager.Types.ShowVersioning(this, this) == DialogResult.OK) {
                WaitCursor.Show();
                _Changed = false;
                _Plugin.ReopenDesigner(_Workflow.Workflow.Id, _Workflow.Workflow.Uri);
                _Versions = null;
            } else
                _Versions = null;
        }

        /// <summary>
        /// Fetches both versions, using an empty Workflow when one is missing, renders each with
        /// GetContent and opens a read-only XML diff; the source version is placed on the target
        /// side and the destination on the source side.
        /// </summary>
        bool IVersioning.Compare(IVersioningInfo source, IVersioningInfo destination, IWin32Window owner) {
            var sourceWorkflow = _Manager.WorkflowAPI.GetWorkflowVersion(source.Id) ?? new API.Workflow();
            var destinationWorkflow = _Manager.WorkflowAPI.GetWorkflowVersion(destination.Id) ?? new API.Workflow();

            DiffCriteria criteria = new DiffCriteria {
                Language = SyntaxLanguageLexier.XML
            };

            criteria.Targets.Add(new DiffCriteria.DiffSet(string.Format("Version {0} (Modified: {1}, {2})", sourceWorkflow.Version, Security.Users.GetFullName(sourceWorkflow.ModifiedBy), sourceWorkflow.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)), GetContent(sourceWorkflow)) { ReadOnly = true });
            criteria.Sources.Add(new DiffCriteria.DiffSet(string.Format("Version {0} (Modified: {1}, {2})", destinationWorkflow.Version, Security.Users.GetFullName(destinationWorkflow.ModifiedBy), destinationWorkflow.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)), GetContent(destinationWorkflow)) { ReadOnly = true });
            return Tools.ShowDiffEditor(criteria, owner, false) == DialogResult.OK;
        }

        /// <summary>
        /// Builds a text form of a workflow for diffing: details, inputs and outputs sorted by
        /// name, then the steps reached from the start in depth-first order, each printed once, and
        /// finally the end names. Any failure after the details header is swallowed, leaving the
        /// text built so far.
        /// </summary>
        private string GetContent(API.Workflow workflow) {
            StringBuilder builder = new StringBuilder(4096);
            builder.AppendLine("//Workflow Details");
            builder.AppendLine("Name: " + workflow.Name);
            builder.AppendLine("Category: " + workflow.Category);
            builder.AppendLine("Description: " + workflow.Description);
            builder.AppendLine();
            try {
                Process process = Process.Deserialize(workflow.Text);
                if(workflow.HasInputs) {
                    // Sorting by name makes the listing independent of storage order; a duplicate
                    // name throws, and the empty catch below then ends the rendering at that
                    // point.
                    SortedList<string, string> orderedList = new SortedList<string, string>();
                    foreach(API.Variable v in workflow.Inputs)
                        orderedList.Add(v.Name, v.ToString());
                    builder.AppendLine("//Workflow Inputs");
                    foreach(var kv in orderedList)
                        builder.AppendLine(kv.Value);
                    builder.AppendLine();
                }
                if(workflow.HasOutputs) {
                    SortedList<string, string> orderedList = new SortedList<string, string>();
                    foreach(API.Variable v in workflow.Outputs)
                        orderedList.Add(v.Name, v.ToString());
                    builder.AppendLine("//Workflow Outputs");
                    foreach(var kv in orderedList)
                        builder.AppendLine(kv.Value);
                    builder.AppendLine();
                }

                if(process.HasStart) {
                    // Tracks visited step names; "start" is seeded so that any transition back to
                    // a step named start is not printed again.
                    HashSet<string> types = new HashSet<string> { "start" };
                    builder.AppendLine(process.Start.Name + "()");
                    builder.AppendLine("{");
                    builder.AppendLine("\t//Transitions");
                    foreach(TransitionType t in process.Start.Transitions)
                        builder.AppendLine("\t" + t.Name + " -> " + t.To + "()");
                    builder.AppendLine("}");
                    builder.AppendLine();
                    // Each start transition is walked through AddStep, which prints and recurses.
                    foreach(var t in process.Start.Transitions)
                        AddStep(process, types, t, builder);
                    // Several ends are printed by name in sorted order; one end, or none, prints a
                    // single End().
                    if(process.Ends.Count > 1) {
                        List<string> ends = process.Ends.Select(step => step.Name).ToList();
                        ends.Sort();
                        foreach(string e in ends)
                            builder.AppendLine(e + "()");
                    } else
                        builder.AppendLine("End()");
                }
            } catch {
            }
            return builder.ToString();
        }

        /// <summary>
        /// Prints the target of one transition, then recurses into its transitions. HashSet.Add
        /// returns false for a target already printed, which both removes repeats and stops cycles.
        /// The target is looked up among actions, then sub-workflows, then tasks, and a name found
        /// in none of them prints nothing.
        /// </summary>
        private void AddStep(Process process, HashSet<string> steps, TransitionType step, StringBuilder builder) {
            if(!steps.Add(step.To))
                return;

            var action = process.Actions.Find(step.To);
            if(null != action) {
                builder.AppendLine(action.Name + "()");
                builder.AppendLine("{");
                // The definition is cloned before SetValue so that the shared deployment
                // definition keeps its own values. When no definition is found, the block holds
                // only braces, but its transitions are still followed.
                ActionInfo actionDef = _Manager.Deployments.FindAction(action.Deployment, action.Definition);
                if(null != actionDef)  {
                    actionDef = actionDef.Clone();
                    if(actionDef.HasSettings) {
                        builder.AppendLine("\t//Settings");
                        foreach(var v in actionDef.Settings) {
                            // Setting values are looked up in the action's Inputs, just as the
                            // input values are.
                            v.SetValue(action.Inputs.Find(v.Name));
                            builder.AppendLine("\t" + v);
                        }
                        builder.AppendLine();
                    }
                    if(actionDef.HasInputs) {
                        builder.AppendLine("\t//Inputs");
                        foreach(var v in actionDef.Inputs) {
                            v.SetValue(action.Inputs.Find(v.Name));
                            builder.AppendLine("\t" + v);
                        }
                        builder.AppendLine();
                    }
                    if(actionDef.HasOutputs) {
                        builder.AppendLine("\t//Outputs");
                        foreach(var v in actionDef.Outputs) {
                            v.SetValue(action.Outputs.Find(v.Name));
                            builder.AppendLine("\t" + v);
                        }
                        builder.AppendLine();
                    }
                    builder.AppendLine("\t//Transitions");
                    foreach(var transition in action.Transitions)
                        builder.AppendLine("\t" + transition.Name + " -> " + transition.To + "()");
                }
                builder.AppendLine("}");
                builder.AppendLine();
                foreach(var transition in action.Transitions)
                    AddStep(process, steps, transition, builder);
            } else {
                var subWorkflow = process.SubWorkflows.Find(step.To);
                if(null != subWorkflow) {
                    builder.AppendLine(subWorkflow.Name + "()");
                    builder.AppendLine("{");
                    if(subWorkflow.HasInputs) {
                        builder.AppendLine("\t//Inputs");
                        // Sub-workflow variable types are wrapped as API.Variable so they print in
                        // the same form as the workflow inputs.
                        foreach(API.Variable v in subWorkflow.Inputs.Select(type => new API.Variable(type)))
                            builder.AppendLine("\t" + v);
                        builder.AppendLine();
                    }
                    if(subWorkflow.HasOutputs) {
                        builder.AppendLine("\t//Outputs");
                        foreach(API.Variable v in subWorkflow.Outputs.Select(type => new API.Variable(type)))
                            builder.AppendLine("\t" + v);
                        builder.AppendLine();
                    }
                    builder.AppendLine("\t//Transitions");
                    foreach(var transition in subWorkflow.Transitions)
                        builder.AppendLine("\t" + transition.Name + " -> " + transition.To + "()");
                    builder.AppendLine("}");
                    builder.AppendLine();
                    foreach(var transition in subWorkflow.Transitions)
                        AddStep(process, steps, transition, builder);
                } else {
                    var task = process.Tasks.Find(step.To);
                    if(null == task)
                        return;
                    // Task blocks always print the full settings list, whether or not the values
                    // are set.
                    builder.AppendLine(task.Name + "()");
                    builder.AppendLine("{");
                    builder.AppendLine("\t//Settings");
                    builder.AppendLine("\tAssignedTo = " + task.AssignedTo);
                    builder.AppendLine(string.Format("\tDueInUnits = {0}", task.DueInUnits));
                    builder.AppendLine(string.Format("\tDueIn = {0}", task.DueIn));
                    builder.AppendLine("\tNotifyInfo = " + task.NotifyInfo);
                    builder.AppendLine("\tNotifyMethod = " + task.NotifyMethod);
                    builder.AppendLine(string.Format("\tPriority = {0}", task.Priority));
                    builder.AppendLine("\tTemplate = " + task.Template);
                    builder.AppendLine();
                    if(task.HasInputs) {
                        builder.AppendLine("\t//Inputs");
                        foreach(API.Variable v in task.Inputs.Select(type => new API.Variable(type)))
                            builder.AppendLine("\t" + v);
                        builder.AppendLine();
                    }
                    if(task.HasOutputs) {
                        builder.AppendLine("\t//Outputs");
                        foreach(API.Variable v in task.Outputs.Select(type => new API.Variable(type)))
                            builder.AppendLine("\t" + v);
                        builder.AppendLine();
                    }
                    builder.AppendLine("\t//Transitions");
                    foreach(var transition in task.Transitions)
                        builder.AppendLine("\t" + transition.Name + " -> " + transition.To + "()");
                    builder.AppendLine("}");
                    builder.AppendLine();
                    foreach(var transition in task.Transitions)
                        AddStep(process, steps, transition, builder);
                }
            }
        }

        /// <summary>
        /// Rollback requires delete rights on the workflow; without them it shows access denied and
        /// reports failure.
        /// </summary>
        bool IVersioning.Rollback() {
            if(PolicyControl.CanDelete(_Workflow.Workflow.Uri))
                return _Manager.WorkflowAPI.RollbackWorkflow(_Workflow.Workflow.Id);
            ErrorDialog.Show(GenericError.AccessDenied, _Workflow.Workflow.Uri);
            return false;
        }

        /// <summary>
        /// Deleting a version requires delete rights; otherwise it shows delete denied.
        /// </summary>
        bool IVersioning.Delete(IVersioningInfo version) {
            if(PolicyControl.CanDelete(_Workflow.Workflow.Uri))
                return _Manager.WorkflowAPI.DeleteWorkflowVersion(version.Id);
            ErrorDialog.Show(GenericError.DeleteDenied, _Workflow.Workflow.Uri);
            return false;
        }

        /// <summary>
        /// Same rights check as deleting a single version; the ids are passed to the API in one
        /// call.
        /// </summary>
        bool IVersioning.Delete(IEnumerable<IVersioningInfo> versions) {
            if(PolicyControl.CanDelete(_Workflow.Workflow.Uri))
                return _Manager.WorkflowAPI.DeleteWorkflowVersions(versions.Select(vr => vr.Id));
            ErrorDialog.Show(GenericError.DeleteDenied, _Workflow.Workflow.Uri);
            return false;
        }

        /// <summary>
        /// Reloads the list the dialog reads through Versions.
        /// </summary>
        bool IVersioning.Refresh() {
            _Versions = new List<IVersioningInfo>(_Manager.WorkflowAPI.GetWorkflowVersions(_Workflow.Workflow.Id).ToArray());
            return true;
        }

        /// <summary>
        /// Changing a version's deploy state needs update rights and V590. When the API call fails,
        /// a message appears only if the API recorded an exception.
        /// </summary>
        bool IVersioning.Deploy(IVersioningInfo version, DeployState state) {
            if(PolicyControl.CanUpdate(_Workflow.Workflow.Uri) && _Manager.V590) {
                if(_Manager.WorkflowAPI.SetWorkflowVersionState(version.Id, state))
                    return true;
                if(_Manager.WorkflowAPI.HasException)
                    TaskDialog.Show(ResModule.LoadResString(155, _Manager.WorkflowAPI.Exception), TaskDialogButton.Ok);
                
                return false;
            }
            ErrorDialog.Show(GenericError.UpdateDenied);
            return false;
        }

        /// <summary>
        /// Read-only designers can only delete and compare versions; editable ones get every
        /// option.
        /// </summary>
        VersioningOption IVersioning.Options { get { return _ReadOnly ? VersioningOption.CanDelete | VersioningOption.CanCompare : VersioningOption.All; } }
        bool IVersioning.Revert(IVersioningInfo version) { return false; }
        string IVersioning.GetUserFullName(string username) { return Security.Users.GetFullName(username); }
        List<IVersioningInfo> IVersioning.Versions { get { return _Versions; } }
        bool IVersioning.ViewDetails(IVersioningInfo version, IWin32Window owner) { return false; }
        Bitmap IVersioning.Image { get { return null; } }
        Icon IVersioning.Icon { get { return null; } }
        string IVersioning.Text { get { return "Previous Versions - " + _Workflow.Workflow.Name; } }
        #endregion
        #endregion

        #region Protected Methods
        /// <summary>
        /// Keeps at most one outgoing link per origin row: a new or moved link is removed when
        /// another link from the same TableNode already starts at that row.
        /// </summary>
        private void ValidateLink(DiagramLink link) {
            foreach(var outLink in (link.Origin as TableNode).GetAllOutgoingLinks().Cast<DiagramLink>()) {
                if(link != outLink && link.OriginConnection.Row == outLink.OriginConnection.Row)
                    diagram1.Links.Remove(link);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Revalidates after a property edit and marks the workflow dirty, except while loading.
        /// </summary>
        internal void SyncProperties() {
            SyncErrorList();
            if(!_Building)
                _Changed = true;
        }

        /// <summary>
        /// Returns the outcome of the last SyncErrorList, which SaveWorkflow passes on to create or
        /// update.
        /// </summary>
        private bool IsValid() {
            return _Valid;
        }

        /// <summary>
        /// Rebuilds the error list from scratch and recomputes `_Valid`. It runs workflow and
        /// per-step validation, then checks for unique step names, exactly one start, at least one
        /// end and equal fork and join counts. For example, 1 start, 2 ends, 2 forks and 1 join
        /// raises only the fork and join error, and `_Valid` becomes false.
        /// </summary>
        public void SyncErrorList() {
            _ErrLstInfo.Clear();
            // An empty workflow name appears as "New Workflow".
            _ErrLstInfo.Source = string.IsNullOrEmpty(_Workflow.Workflow.Name) || _Workflow.Workflow.Name == string.Empty ? "New Workflow" : _Workflow.Workflow.Name;


            _Valid = true;
            // Combining with &= still runs every validator after one fails, so all errors are
            // listed at once.
            _Valid &= _Workflow.Validate(null, _ErrLstInfo);

            HashSet<string> stepNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            int forks = 0, joins = 0, starts = 0, ends = 0;

            // Only table nodes that carry a step count; other items are ignored.
            foreach(TableNode node in diagram1.Items.Cast<DiagramItem>().Where(p => p is TableNode && p.Tag is AbstractStep)) {
                AbstractStep step = (AbstractStep)node.Tag;
                if(!stepNames.Add(step.Name)) {
                    _ErrLstInfo.Add(ResModule.LoadResString(2016, step.Name), ErrorKind.Error);
                    _Valid = false;
                }

                _Valid &= step.Validate(node, _ErrLstInfo);
                if(step is StartStep)
                    ++starts;
                else if(step is EndStep)
                    ++ends;
                else if(step is ForkStep)
                    ++forks;
                else if(step is JoinStep)
                    ++joins;

            }

            // Zero starts and two or more starts produce the same error.
            if(starts == 0 || starts > 1) {
                _ErrLstInfo.Add(ResModule.LoadResString(2014), ErrorKind.Error);
                _Valid = false;
            }
            
            if(ends == 0) {
                _ErrLstInfo.Add(ResModule.LoadResString(2015), ErrorKind.Error);
                _Valid = false;
            }
            
            if(forks != joins) {
                _ErrLstInfo.Add(ResModule.LoadResString(2012), ErrorKind.Error);
                _Valid = false;
            }

            // Because every edit ends here, links are rerouted after each change while
            // auto-routing is on.
            if(_AutoRoute)
                _StepFactory.AutoRoute();
        }

        /// <summary>
        /// Moves every selected item, nodes and links alike, to the top or the bottom of the
        /// drawing order.
        /// </summary>
        private void SetZOrder(bool front) {
            if(front)
                foreach(DiagramItem item in diagram1.Selection.Items)
                    item.ZTop();
            else
                foreach(DiagramItem item in diagram1.Selection.Items)
                    item.ZBottom();
        }

        /// <summary>
        /// Shows the properties of a node that is still selected, or else the workflow's
        /// properties, leaving the current selection alone.
        /// </summary>
        private void SelectPrevious() {
            var current = diagram1.Nodes.Cast<DiagramNode>().FirstOrDefault(node => node.Selected);
            if(null != current)
                diagram1_NodeSelected(diagram1, new NodeEventArgs(current));
            else
                ResetSelection(false);
        }

        /// <summary>
        /// Shows the workflow-level properties in the browser; clearing the selection is optional
        /// so that callers can keep it.
        /// </summary>
        private void ResetSelection(bool clearSelection = true) {
            _Plugin.ActionBrowser.ResetProperties();
            _Plugin.ActionBrowser.ShowProperties(_Workflow, _ReadOnly);
            if(clearSelection)
                diagram1.Selection.Clear();
        }

        /// <summary>
        /// Selects the node whose Tag equals step, scrolls it into view and replaces any earlier
        /// selection. Calls during loading, and steps with no node, are ignored; the workflow step
        /// itself resets to workflow properties.
        /// </summary>
        public void SelectStep(AbstractStep step) {
            if(_Building)
                return;

            if(step is WorkflowStep) {
                ResetSelection();
                return;
            }

            DiagramNode node = diagram1.Nodes.Cast<DiagramNode>().FirstOrDefault(dn => step.Equals(dn.Tag));
            if(null == node)
                return;

            diagram1.Selection.Clear();
            diagram1.Selection.AddItem(node);
            diagramView1.BringIntoView(node);
        }

        /// <summary>
        /// Handles right clicks only. A single earlier selection is replaced by the clicked node,
        /// while a multi-selection gains it, so the menu commands act on the whole group;
        /// properties and flags are updated before the menu opens.
        /// </summary>
        private void diagram1_NodeClicked(object sender, NodeEventArgs e) {
            if(_Building || e.MouseButton != MouseButtons.Right)
                return;

            if(diagram1.Selection.Items.Count == 1)
                diagram1.Selection.Clear();
            e.Node.Selected = true;

            diagram1.ActiveItem = e.Node;
            diagram1_NodeSelected(diagram1, new NodeEventArgs(e.Node, e.MouseButton, e.MousePosition));

            ShowContextMenu(e.Node.Tag as AbstractStep, _ReadOnly);
        }

        /// <summary>
        /// A background click shows workflow properties and clears the selection; a right click
        /// also opens the menu for the workflow step held in diagram1.Tag.
        /// </summary>
        private void diagram1_Clicked(object sender, DiagramEventArgs e) {
            if(_Building)
                return;

            ResetSelection();

            if(e.MouseButton == MouseButtons.Right)
                ShowContextMenu(diagram1.Tag as AbstractStep, _ReadOnly);
        }

        /// <summary>
        /// Links have no properties of their own. A left click shows workflow properties and keeps
        /// the selection, while a right click selects the link and opens the workflow's menu.
        /// </summary>
        private void diagram1_LinkClicked(object sender, LinkEventArgs e) {
            if(_Building)
                return;

            if(e.MouseButton == MouseButtons.Left) {
                ResetSelection(false);
                return;
            }

            if(e.MouseButton != MouseButtons.Right)
                return; //Other Mouse Buttons are not supported

            if(diagram1.Selection.Items.Count == 1)
                diagram1.Selection.Clear();
            _Plugin.ActionBrowser.ResetProperties();
            _Plugin.ActionBrowser.ShowProperties(_Workflow, _ReadOnly);

            e.Link.Selected = true;
            ShowContextMenu(diagram1.Tag as AbstractStep, _ReadOnly);
        }

        private void diagram1_LinkSelected(object sender, LinkEventArgs e) {
            // The selected link pen highlights the link, and LinkDeselected restores the default
            // pen.
            e.Link.Pen = StepRenderer.SelectedLinkPen;
        }

        private void diagram1_LinkDeselected(object sender, LinkEventArgs e) {
            e.Link.Pen = StepRenderer.DefaultLinkPen;
        }

        /// <summary>
        /// Non-table nodes are ignored. For steps, the properties panel is filled and `_Flags` is
        /// set for IdeCmdUpdate.
        /// </summary>
        private void diagram1_NodeSelected(object sender, NodeEventArgs e) {
            if(_Building || !(e.Node is TableNode))
                return;

            AbstractStep currentStep = e.Node.Tag as AbstractStep;
            _Plugin.ActionBrowser.ResetProperties();
            _Plugin.ActionBrowser.ShowProperties(currentStep, _ReadOnly);
            _Flags = MenuCmdFlag.CanDelete;
            if(currentStep.IsTestEnabled)
                _Flags |= MenuCmdFlag.Test;
        }

        /// <summary>
        /// Shows workflow properties again and clears the flags, which disables reverse layout and
        /// the action tests.
        /// </summary>
        private void diagram1_NodeDeselected(object sender, NodeEventArgs e) {
            if(_Building)
                return;

            ResetSelection(false);
            _Flags = 0;
        }

        private void diagram1_LinkCreating(object sender, LinkValidationEventArgs e) {
            // Cancels every interactively drawn link in read-only designers.
            e.Cancel = _ReadOnly;
        }

        /// <summary>
        /// ValidateLink may remove the new link again; the workflow is marked dirty and revalidated
        /// either way. Links go on top and draw crossings, so they stay visible over nodes.
        /// </summary>
        private void diagram1_LinkCreated(object sender, LinkEventArgs e) {
            if(_Building)
                return;

            ValidateLink(e.Link);
            e.Link.ZTop();
            e.Link.DrawCrossings = true;
            _Changed = true;
            SyncErrorList();
        }

        private void diagram1_LinkModified(object sender, LinkEventArgs e) {
            if(_Building)
                return;

            ValidateLink(e.Link);
            e.Link.ZTop();
            _Changed = true;
            SyncErrorList();
        }

        private void diagram1_LinkDeleted(object sender, LinkEventArgs e) {
            if(_Building)
                return;

            _Changed = true;
            SyncErrorList();
        }
        private void diagram1_NodeCreated(object sender, NodeEventArgs e) {
            if(_Building)
                return;

            // Nodes go to the bottom so that links stay drawn above them.
            e.Node.ZBottom();
            _Changed = true;
            SyncErrorList();
        }

        private void diagram1_NodeModified(object sender, NodeEventArgs e) {
            if(_Building)
                return;

            e.Node.ZBottom();
            _Changed = true;
            SyncErrorList();
        }

        /// <summary>
        /// Cancels deleting the only start or the only end step; counts are taken before the
        /// deletion. For example, with two end nodes an end can be deleted, and with one it cannot.
        /// </summary>
        private void diagram1_NodeDeleting(object sender, NodeValidationEventArgs e) {
            if(_Building)
                return;

            AbstractStep step = e.Node.Tag as AbstractStep;
            var startCount = diagram1.Items.Cast<DiagramItem>().Count(item => item.Tag is StartStep);
            var endCount = diagram1.Items.Cast<DiagramItem>().Count(item => item.Tag is EndStep);
            if(step is StartStep && startCount == 1 || step is EndStep && endCount == 1)
                e.Cancel = true;
        }

        /// <summary>
        /// Removes the step from the browser and shows workflow properties; SyncProperties then
        /// revalidates.
        /// </summary>
        private void diagram1_NodeDeleted(object sender, NodeEventArgs e) {
            if(_Building)
                return;

            _Changed = true;
            _Plugin.ActionBrowser.RemoveStep(e.Node.Tag as AbstractStep);
            ResetSelection(false);
            SyncProperties();
        }

        //Drag Drop a step (action, router, split/join)
        private void diagramView1_DragEnter(object sender, DragEventArgs e) {
            // Accepts only dragged action info with a non-zero ActionId, and only while editable;
            // otherwise the effect stays None and no drop happens.
            if(!e.Data.GetDataPresent(typeof(ActionBrowser.DragActionInfo)))
                return;
            var actionInfo = (ActionBrowser.DragActionInfo)e.Data.GetData(typeof(ActionBrowser.DragActionInfo));
            if(actionInfo.ActionId != 0 && !_ReadOnly)
                e.Effect = DragDropEffects.Copy;
        }

        private void diagramView1_DragDrop(object sender, DragEventArgs e) {
            // The browser creates the step through this designer's factory; a null step ends the
            // drop.
            AbstractStep step = _Plugin.ActionBrowser.GetAction(_StepFactory, (ActionBrowser.DragActionInfo)e.Data.GetData(typeof(ActionBrowser.DragActionInfo)));
            if(null == step)
                return;

            step.Initialize();
            DiagramNode node = step.GetDiagramItem();
            if(null == node)
                return;

            // Drop coordinates arrive in screen pixels; they are converted to client pixels and
            // then to document units before the node is moved there.
            Point p = diagramView1.PointToClient(new Point(e.X, e.Y));
            PointF f = diagramView1.ClientToDoc(p);
            node.Move(f.X, f.Y);

            // The node is added, selected on its own, validated and registered with the browser
            // before the designer is marked dirty.
            diagram1.Items.Add(node);
            diagram1.Selection.Clear();
            node.Selected = true;
            SyncErrorList();

            _Plugin.ActionBrowser.AddStep(node.Tag as AbstractStep, true);
            _Changed = true;
        }

        /// <summary>
        /// Adds a step without a mouse drag by faking a drop near the view's centre. For example,
        /// an 800x600 view gives client point (390, 290), which is converted to screen coordinates
        /// because DragDrop converts back from screen.
        /// </summary>
        internal void FireDragDrop(ActionBrowser.DragActionInfo info) {
            if(_ReadOnly)
                return;

            var center = new Point(diagramView1.Width / 2 - 10, diagramView1.Height / 2 - 10);
            center = diagramView1.PointToScreen(center);
            diagramView1_DragDrop(this, new DragEventArgs(new DataObject(info), 0, center.X, center.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        private void diagram1_DrawNode(object sender, DrawNodeEventArgs e) {
            // Drawing, cell painting and resizing of step nodes are all handed to StepRenderer.
            StepRenderer.DrawNode(e);
        }

        private void diagram1_DrawCell(object sender, DrawCellEventArgs e) {
            StepRenderer.DrawCell(e);
        }

        private void diagram1_NodeModifying(object sender, NodeValidationEventArgs e) {
            StepRenderer.ResizeNode(e);
        }

        #region Workflow API

        /// <summary>
        /// The first pass sets titles, the caption bar and the error context, and a reload clears
        /// every diagram collection instead. Next the stored layout is loaded, with failures
        /// ignored, and the process text is merged into it. An empty result gets a starter diagram;
        /// theme, selection and Tag are applied last, before `_Building` is lowered.
        /// </summary>
        private void LoadWorkflow(bool reload = false) {
            _Building = true;
            diagramView1.SuspendLayout();
            using(new WaitCursor()) {
                if(!reload) {
                    Text = string.IsNullOrEmpty(_Workflow.Workflow.Name) || _Workflow.Workflow.Name == string.Empty ? "New Workflow" : _Workflow.Workflow.Name;
                    cbWorkflow.Text = "Workflow - " + _Workflow.Workflow.DisplayName;
                    cbWorkflow.InfoText = _ReadOnly ? "Read-Only (Update is denied)" : string.Empty;
                    cbWorkflow.Image = ResModule.LoadResImage(_ReadOnly ? "LockWorkflow" : "Workflow", ImageSize._16);
                    _ErrLstInfo = new ErrorListContext(ErrorList, "Veldelia Workflow", Handle.ToString(), _Workflow.Workflow.Name);
                } else {
                    diagram1.Tag = null;
                    diagram1.Selection.Nodes.Clear();
                    diagram1.Selection.Links.Clear();
                    diagram1.Selection.Items.Clear();
                    diagram1.Selection.Clear();
                    diagram1.Nodes.Clear();
                    diagram1.Items.Clear();
                    diagram1.Groups.Clear();
                    diagram1.Links.Clear();
                    diagram1.ClearAll();
                    diagramView1.Refresh();
                }
                // A fresh factory is bound to the cleared or new diagram, so nothing from the
                // previous load survives.
                _StepFactory = new StepFactory(_Manager, diagram1);
                if(!string.IsNullOrEmpty(_Workflow.Workflow.Diagram)) {
                    try {
                        diagram1.LoadFromString(_Workflow.Workflow.Diagram.DecompressDiagram());
                    } catch { } //If diagram loading causes an exception, ignore it!
                }
                if(!string.IsNullOrEmpty(_Workflow.Workflow.Text)) {
                    try {
                        var process = Process.Deserialize(_Workflow.Workflow.Text);
                        // When InitializeDiagram returns true, the loaded layout is kept and only
                        // synced with the process. When it returns false, the diagram is rebuilt
                        // from the process, synced and laid out as a flowchart.
                        if(_StepFactory.InitializeDiagram())
                            _StepFactory.SyncDiagram(process, _Workflow);
                        else {
                            _StepFactory.BuildDiagram(process);
                            _StepFactory.SyncDiagram(process, _Workflow);
                            _StepFactory.ArrangeLayout(WorkflowLayout.FlowChart, _AutoRoute);
                        }
                    } catch(Exception x) {
                        // A process that can't be read or synced is reported, so the diagram
                        // shown below is not taken for the stored workflow.
                        WaitCursor.Reset();
                        TaskDialog.Show("Workflow Designer", ResModule.LoadResString(152), x, TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                    }
                }

                // With nothing loaded or built, the factory creates the starting diagram for a new
                // workflow.
                if(diagram1.Nodes.Count == 0)
                    _StepFactory.InitializeNewDiagram();

                StepRenderer.ApplyTheme(diagramView1);
                StepRenderer.ApplyTheme(diagram1, StepRenderer.EnableThemes);
                _StepFactory.SelectDiagram();
                // The Tag is set last, so background clicks and SelectPrevious find the workflow
                // step.
                diagram1.Tag = _Workflow;
            }
            //When Id is less than 0, workflow is new --> Changed!
            _Changed = _Workflow.Workflow.Id < 0;
            // Lowered only after the diagram is complete, so the handlers react only to edits made
            // afterwards.
            _Building = false;
            diagramView1.DelKeyAction = _ReadOnly ? DelKeyAction.None : DelKeyAction.DeleteSelectedItems;
            diagramView1.ResumeLayout();
        }

        /// <summary>
        /// Commits browser edits, validates, and stops while any error is listed. It then checks
        /// rights, warns about dependent jobs and asks for a reason. Finally the process and layout
        /// are serialized, the workflow is created or updated, and the designer state is refreshed.
        /// Any exception is shown in a dialog and leaves the workflow dirty.
        /// </summary>
        private void SaveWorkflow() {
            try {
                _Plugin.ActionBrowser.Commit();
                ResetSelection();

                SyncErrorList();
                // Only entries of kind Error under this form's handle block saving; other kinds do
                // not.
                if(_ErrLstInfo.ErrorList.HasItems(Handle.ToString(), ErrorKind.Error)) {
                    TaskDialog.Show(ResModule.LoadResString(116), TaskDialogIcon.Information, TaskDialogButton.Ok);
                    return;
                }

                var workflow = _Workflow.Workflow;
                if(workflow.Id < 1) {
                    if(!PolicyControl.CanCreate(workflow.Uri)) {
                        ErrorDialog.Show(GenericError.CreateDenied, ResModule.LoadResString(117, workflow.Name));
                        return;
                    }
                    // New workflows need create rights and are always saved in the Production
                    // state.
                    workflow.VersionState = DeployState.Production;
                } else {
                    // Inputs are compared as "name.type" keys. For example, old "Count.Int"
                    // against new "Count.String" counts as a removed input, and so does a renamed
                    // input; adding inputs raises no warning.
                    string[] oldInputs = workflow.Inputs?.Select(v => v.Name + "." + v.Type).OrderBy(v => v).ToArray();
                    var newInputs = new HashSet<string>(_Workflow.Inputs?.Select(v => v.Name + "." + v.Type).OrderBy(v => v), StringComparer.OrdinalIgnoreCase);

                    if(oldInputs.Any(v => !newInputs.Contains(v))) {
                        // Jobs are matched by workflow id or by name ignoring case; the user sees
                        // their sorted names and can cancel with No.
                        string[] jobs = Manager.Jobs.Where(job => job.WorkflowId == workflow.Id || string.Compare(job.WorkflowName, workflow.Name, StringComparison.OrdinalIgnoreCase) == 0).Select(job => job.Name).OrderBy(s => s).ToArray();
                        if(jobs.Length > 0) {
                            string message = ResModule.LoadResString(153, jobs.Join("\r\n"), TaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyAll));
                            if(TaskDialog.Show("Update Workflow", message, TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                                return;
                        }
                    }

                    // On 5X servers a reason must be given. With V590, the dialog's checkbox
                    // chooses Production over Development; without it the state is always
                    // Production.
                    if(_Manager.API.Is5X) {
                        var result = _Manager.Types.ShowSaveDialog(new ReasonDialogInfo(ResModule.LoadResString(140, Text), _Manager.V590 ? ResModule.LoadResString(147) : null, TaskDialogButton.Save | TaskDialogButton.Cancel),
                            ReasonCategory.Workflow, this);
                        if(result.Button != TaskDialogButton.Save)
                            return;

                        workflow.ModifiedReason = result.Reason;
                        workflow.VersionState = DeployState.Production;
                        if(_Manager.V590)
                            workflow.VersionState = result.VerifyChecked ? DeployState.Production : DeployState.Development;
                    }
                    // Update rights are checked only after the reason dialog has been accepted.
                    if(!PolicyControl.CanUpdate(workflow.Uri)) {
                        ErrorDialog.Show(GenericError.UpdateDenied, workflow.Uri);
                        return;
                    }
                }

                using(new WaitCursor()) {
                    Process process = new Process();
                    // The workflow-level data goes in first, then each node's step, serialized
                    // with its TableNode.
                    _Workflow.Serialize(process, null);
                    foreach(DiagramNode item in diagram1.Nodes) {
                        DiagramNode node = item;
                        ((AbstractStep)node.Tag).Serialize(process, (node as TableNode));
                    }

                    // Serialize Process to XML
                    XmlSerializer serializer = new XmlSerializer(typeof(Process));
                    MemoryStream memoryStream = new MemoryStream();
                    // The XML is written with ASCII encoding, read back with Encoding.Default, and
                    // converted with GetAsGdmxText before it is stored.
                    XmlTextWriter writer = new XmlTextWriter(memoryStream, Encoding.ASCII);
                    serializer.Serialize(writer, process);

                    workflow.Text = Encoding.Default.GetString(memoryStream.ToArray()).GetAsGdmxText();
                    // The layout is stored in compressed form next to the process; LoadWorkflow
                    // reverses it with DecompressDiagram.
                    workflow.Diagram = diagram1.SaveToString().CompressDiagram();
                    // The old id is kept so the plugin can rekey this designer, because
                    // CreateWorkflow gives a new workflow its server id.
                    int oldId = workflow.Id;
                    if(workflow.Id < 1) {
                        // A failed create or update returns early and keeps `_Changed` set, which
                        // FormClosing uses to cancel the close.
                        if(!_Manager.CreateWorkflow(ref workflow, IsValid()))
                            return;
                    } else if(!_Manager.UpdateWorkflow(ref workflow, IsValid()))
                        return;

                    _Plugin.SwapDesigner(oldId, workflow.Id);
                    _ErrLstInfo.Source = workflow.Name;
                    Text = workflow.Name;
                    cbWorkflow.Text = "Workflow - " + _Workflow.Workflow.DisplayName;
                    _Workflow.Workflow = workflow;
                    _Plugin.ActionBrowser.ResetProperties();
                    _Plugin.ActionBrowser.ShowProperties(_Workflow, _ReadOnly);
                    diagram1.Selection.Nodes.Clear();
                    // The designer is marked clean only after a successful create or update.
                    _Changed = false;
                }
            } catch(Exception x) {
                WaitCursor.Reset();
                TaskDialog.Show("Workflow Designer", ResModule.LoadResString(118), x, TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
            }
        }
        #endregion
        #endregion

        #region Private Methods
        private void frmDesigner_Shown(object sender, EventArgs e) {
            // Pumps pending window messages once the form has first been shown.
            Application.DoEvents();
        }

        /// <summary>
        /// Registers the commands this form handles and sets the themed border. The workflow is
        /// loaded only after layout resumes.
        /// </summary>
        private void frmDesigner_Load(object sender, EventArgs e) {
            SuspendLayout();

            AddActions(new int[] { IDM.SAVEWORKFLOW, IDM.COPY, IDM.PASTE, IDM.CUT, IDM.SELECTALL, IDM.UNDO, IDM.REDO, IDM.STEP_REFRESH, IDM.DELETE, IDM.SHOW_VERSIONS, IDM.ZOOMFIT, IDM.ZOOMIN, IDM.ZOOMOUT, IDM.PRINT, IDM.PRINTPREVIEW, IDM.ZORDER_FRONT, IDM.ZORDER_BACK, IDM.CONTEXT_ADD_INPUT, IDM.CONTEXT_ADD_OUTPUT, IDM.CONTEXT_ADD_TRANSITION, IDM.ACTION_TEST_ADVANCED, IDM.ACTION_TEST_DEFAULT });
            AddActions(new int[] { IDM.COMPILE, IDM.TAB_WFDESIGNER_DIAGRAM_LAYOUT, IDM.DIAGRAM_LAYOUT_REVERSE, IDM.COMPILE, IDM.DIAGRAM_LAYOUT_CIRCULAR, IDM.DIAGRAM_LAYOUT_CIRCULAR_ROUND, IDM.DIAGRAM_LAYOUT_CIRCULAR_WHORL, IDM.DIAGRAM_LAYOUT_CIRCULAR_CIRCLE, IDM.DIAGRAM_LAYOUT_CIRCULAR_CELLS, IDM.DIAGRAM_LAYOUT_NONCIRCULAR, IDM.DIAGRAM_LAYOUT_NONCIRCULAR_ROUND, IDM.DIAGRAM_LAYOUT_NONCIRCULAR_TREE, IDM.DIAGRAM_LAYOUT_NONCIRCULAR_GRADIENT, IDM.DIAGRAM_LAYOUT_NONCIRCULAR_CLUSTER, IDM.DIAGRAM_LAYOUT_STRAIGHT, IDM.DIAGRAM_AUTO_ROUTE });

            frmDesigner_SystemColorsChanged(this, EventArgs.Empty);
            SettingsManager.ApplyTheme(cbWorkflow);

            ResumeLayout();

            LoadWorkflow();
        }

        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e) {
            // Asks only when there are unsaved editable changes and a user or Task Manager close.
            // Yes saves, and cancels the close if the workflow is still dirty afterwards; No
            // closes and drops the edits; Cancel keeps the form open.
            if(Changed && (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.UserClosing)) {
                switch(TaskDialog.Show(ResModule.LoadResString(134, Text), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel)) {
                    case TaskDialogButton.Yes:
                        SaveWorkflow();
                        if(_Changed) {
                            e.Cancel = true;
                            return;
                        }
                        break;
                    case TaskDialogButton.Cancel:
                        e.Cancel = true;
                        return;
                }
            }
            // Runs whenever the close is not cancelled: it removes this designer's errors and
            // tells the plugin the designer is closed.
            _ErrLstInfo.Clear();
            _Plugin.CloseDesigner(_Workflow.Workflow.Id);
        }

        private void frmDesigner_SystemColorsChanged(object sender, EventArgs e) {
            // Recomputes the border colour for this window's theme, for use by the next paint.
            _BorderClr = WinGlobals.GetThemedBorderColor(Handle);
        }

        private void frmDesigner_Paint(object sender, PaintEventArgs e) {
            var rect = ClientRectangle;
            // Shrinking the rectangle by one pixel keeps its right and bottom edges inside the
            // client area.
            rect.Height -= 1;
            rect.Width -= 1;
            e.Graphics.DrawRectangle(new Pen(_BorderClr), rect);
        }

        private void frmDesigner_FormClosed(object sender, FormClosedEventArgs e) {
            // Disposes the form as soon as it has closed.
            Dispose();
        }
        #endregion
    }
}
