/*
 * A side-panel control for a workflow designer: an upper task panel lists built-in steps and
 * deployed actions that can be dragged or double-clicked onto the active designer, and a lower
 * area shows a combo box of the diagram's steps above a property grid for the selected step.
 * GetAction turns a DragActionInfo taken from a task-panel item back into a step, using the item's
 * Tag as the deployment id and its Id as the action id. ShowProperties makes a step current, and
 * from then on grid events, toolbar buttons and list navigation act on that step. The _ByCode flag
 * lets the combo box be changed from code without the change being sent back to the designer.
 * Initialize must run before actions can load, because it supplies the manager and subscribes to
 * its deployment events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeTaskPanel;
using XtremeTaskPanel;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Steps;
using Ixbetia.WinACL;
using XtremePropertyGrid;
using static ObteTo.Gdm.Core.CoreExtensions;
using static ObteTo.Gdm.Core.Information;
using static ObteTo.Gdm.Resources.GlobalResources;
using static ObteTo.Gdm.Settings.SettingsManager;
using static ObteTo.Gdm.GdmExtensions;
using static ObteTo.Gdm.Workflow.ResModule;
using Action = ObteTo.Gdm.Workflow.API.Action;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Workflow action browser user control
    /// </summary>
    internal class ActionBrowser : UserControl, IListNavigator<Variable>
    {
        #region private fields

        private GdmPlugin _Plugin;
        private WorkflowManager _Manager;
        private AbstractStep _Step;
        /// <summary>
        /// Changing this through SetViewKind reloads the task panel only when the value actually
        /// differs.
        /// </summary>
        private ActionViewKind _ActionView;
        /// <summary>
        /// Set once a drag has started, so that later mouse moves during the same press do not call
        /// DoDragDrop again.
        /// </summary>
        private bool _Dragging;
        /// <summary>
        /// Area centred on the mouse-down point that the pointer must leave before a drag starts;
        /// Rectangle.Empty means no drag is armed.
        /// </summary>
        private Rectangle _DragBox = Rectangle.Empty;
        /// <summary>
        /// True while code changes the combo box, so cmbItems_SelectedIndexChanged does not pass
        /// the selection back to the designer.
        /// </summary>
        private bool _ByCode;

        /// <summary>
        /// Keeps each combo entry on one line and cuts overlong text with an ellipsis instead of
        /// wrapping it.
        /// </summary>
        private const TextFormatFlags TEXT_FORMAT = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;

        #endregion private fields

        #region designer fields

        private IContainer components;
        private SplitContainer spBase;
        private AxPropertyGrid pgCtl;
        private AxTaskPanel tpCtl;
        private ComboBox cmbItems;
        private ToolStrip tsCmds;
        private ToolStripButton tbAddInput;
        private ToolStripButton tbAddOutput;
        private ToolStripButton tbAddTransition;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tbDelete;

        #endregion designer fields

        #region constructors

        public ActionBrowser()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it replaces images and icons on controls the
            // designer code creates.
            InitializeControls();
        }

        public ActionBrowser(GdmPlugin plugin) : this() => Initialize(plugin);

        #endregion constructors

        #region properties

        public ActionViewKind ActionView
        {
            get => _ActionView;
            set => SetViewKind(value);
        }

        public AxPropertyGrid PropertyGrid => pgCtl;

        #endregion properties

        #region methods

        /// <summary>
        /// Returns null when a built-in id is not in the switch, or when the deployment or its
        /// action cannot be found.
        /// </summary>
        internal AbstractStep GetAction(StepFactory stepFactory, DragActionInfo info)
        {
            Action action = null;
            // Zero is the Tag of the "General" group items that LoadTasks adds, so these ids are
            // the negative built-in ids and not deployment actions.
            if (info.DeploymentId == 0)
            {
                // Numbers the new step from 1 upward until the name is unused: with tables "Fork1"
                // and "Fork2" already present, the loop stops at 3 and returns "Fork3".
                int ii = 1;
                string s;
                switch (info.ActionId)
                {
                    case -1:
                        return stepFactory.CreateStep(new Task(), "General");
                    case -2:
                        return new SubWorkflowStep();
                    case -3:
                        s = "Fork";
                        while (stepFactory.FindTable(s + ii) != null)
                            ii++;
                        return new ForkStep(s + ii);
                    case -4:
                        s = "Join";
                        while (stepFactory.FindTable(s + ii) != null)
                            ii++;
                        return new JoinStep(s + ii);
                    case -5:
                        s = "End";
                        while (stepFactory.FindTable(s + ii) != null)
                            ii++;
                        return new EndStep(s + ii);
                }
            }
            else
            {
                Deployment deployment = _Manager.Deployments.Find(info.DeploymentId);
                if (deployment != null)
                    action = deployment.Actions.Find(info.ActionId);
            }
            if (action != null)
                return stepFactory.CreateStep(action, _Manager.Deployments.Find(info.DeploymentId).Name);
            return null;
        }

        /// <summary>
        /// Disables all four toolbar buttons and empties the grid, so nothing acts on a step that
        /// is no longer shown.
        /// </summary>
        public void ResetProperties()
        {
            _Step = null;

            tbAddInput.Enabled = false;
            tbAddOutput.Enabled = false;
            tbAddTransition.Enabled = false;
            tbDelete.Enabled = false;

            pgCtl.Categories.Clear();
        }

        /// <summary>
        /// A null step clears _Step and returns early, leaving the toolbar and grid as they were.
        /// </summary>
        public void ShowProperties(AbstractStep step, bool readOnly = false)
        {
            _Step = step;
            if (_Step == null)
                return;
            // Runs before the grid is filled so the combo box shows the same step; _ByCode inside
            // it stops that change being sent back to the designer.
            SelectStep();

            tbAddInput.Enabled = step.CanHaveInputs && !readOnly;
            tbAddOutput.Enabled = step.CanHaveOutputs && !readOnly;
            tbAddTransition.Enabled = step.CanHaveTransitions && !readOnly;
            // Delete stays off until pgCtl_SelectionChanged finds a deletable child item.
            tbDelete.Enabled = false;

            // Populate and DisableAll run inside one update context, so the grid redraws only once
            // with the final read-only state.
            PropertyGridUpdateContext ctx = pgCtl.BeginUpdate();
            _Step.Populate(pgCtl);

            if (readOnly)
                pgCtl.DisableAll();
            pgCtl.EndUpdate(ctx);
        }

        public void Commit()
        {
            pgCtl.Focus();
            pgCtl.Select();
        }

        /// <summary>
        /// Any create, update or delete of a deployment reloads the task panel; other execution
        /// methods are ignored.
        /// </summary>
        private void Manager_OnDeployment(object sender, Base.ExecutionEventArgs e)
        {
            switch (e.Method)
            {
                case Base.ExecutionMethod.Created:
                case Base.ExecutionMethod.Updated:
                case Base.ExecutionMethod.Deleted:
                    LoadActions();
                    break;
            }
        }

        #endregion methods

        #region standard step handlers

        /// <summary>
        /// The first entry stands for the diagram itself, with its Tag as the step, and every
        /// diagram node is then added through AddStep.
        /// </summary>
        public void LoadSteps(MindFusion.Diagramming.Diagram diagram)
        {
            cmbItems.BeginUpdate();
            cmbItems.Items.Clear();
            cmbItems.Items.Add(new ItemData("Workflow - Diagram", diagram.Tag as AbstractStep, string.Empty));
            foreach (MindFusion.Diagramming.DiagramNode node in diagram.Nodes)
                AddStep(node.Tag as AbstractStep);
            cmbItems.EndUpdate();
        }

        /// <summary>
        /// Builds the text "name - kind", using InternalName as the kind when it has one: a
        /// TaskStep named "Review" with no InternalName becomes "Review - Task", and a StartStep
        /// with an empty name becomes " - Start".
        /// </summary>
        public int AddStep(AbstractStep step, bool select = false)
        {
            string txt = !string.IsNullOrEmpty(step.Name) ? step.Name : string.Empty;
            if (!string.IsNullOrEmpty(step.InternalName))
                txt += " - " + step.InternalName;
            else if (step is StartStep)
                txt += " - Start";
            else if (step is TaskStep)
                txt += " - Task";
            else if (step is ForkStep)
                txt += " - Fork";
            else if (step is JoinStep)
                txt += " - Join";
            else if (step is EndStep)
                txt += " - End";
            // The combo box is sorted, so the index returned is the sorted position and not the
            // end of the list.
            int index = cmbItems.Items.Add(new ItemData(txt, step, step.Name));
            if (!select)
                return index;
            // Selecting by code is wrapped in _ByCode so the designer is not asked to select a
            // step it has just selected.
            _ByCode = true;
            cmbItems.SelectedIndex = index;
            _ByCode = false;
            return index;
        }

        /// <summary>
        /// Only changes made by the user reach the active designer; code changes and an empty
        /// selection stop here.
        /// </summary>
        private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ByCode || cmbItems.SelectedItem == null)
                return;
            _Plugin.ActiveDesigner?.SelectStep(cmbItems.GetSelData((AbstractStep)null));
        }

        /// <summary>
        /// _ByCode keeps any selection change caused by the removal from reaching the designer.
        /// </summary>
        public void RemoveStep(AbstractStep step)
        {
            _ByCode = true;
            cmbItems.RemoveByData(step);
            _ByCode = false;
        }

        private void SelectStep()
        {
            _ByCode = true;
            cmbItems.SelectByData(_Step);
            _ByCode = false;
        }

        /// <summary>
        /// The entry is rebuilt only when it belongs to the current step, is not the diagram's
        /// workflow entry, and the step's name no longer equals the item's Tag; removing and
        /// re-adding it updates both its text and its sorted position.
        /// </summary>
        private void SyncStep()
        {
            ItemData item = (ItemData)cmbItems.SelectedItem;
            var step = item.Data as AbstractStep;
            if (!_Step.Equals(step) || step is WorkflowStep || _Step.Name.Equals(item.Tag))
                return;

            _ByCode = true;
            cmbItems.Items.RemoveAt(cmbItems.SelectedIndex);
            AddStep(_Step, true);
            _ByCode = false;
        }

        public void ClearSteps() => cmbItems.Items.Clear();

        /// <summary>
        /// Each entry is split at its first hyphen: "Review - Task" draws "Task" in bold at the
        /// left, then "Review" in the normal font in the space that is left. A name that itself
        /// contains a hyphen is split at that hyphen.
        /// </summary>
        private void cmbItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // An index of -1 happens when there is no item to paint, so only the background is
            // drawn.
            if (e.Index <= -1)
                return;
            var item = (ItemData)cmbItems.Items[e.Index];

            Font boldFont = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold);
            Color back = SystemColors.Window;
            Color fore = SystemColors.WindowText;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                back = SystemColors.Highlight;
                fore = SystemColors.HighlightText;
            }

            string suffix = string.Empty;
            string prefix = item.ToString();
            int index = prefix.IndexOf("-", StringComparison.Ordinal);
            if (index > -1)
            {
                suffix = prefix.Substring(index + 1).Trim();
                prefix = prefix.Substring(0, index).Trim();
            }
            Rectangle rect = e.Bounds;
            // Measured before the empty check, so an entry without a hyphen gives width 0 and the
            // prefix uses the full rectangle.
            int width = TextRenderer.MeasureText(suffix, boldFont).Width;

            if (!string.IsNullOrEmpty(suffix))
            {
                TextRenderer.DrawText(e.Graphics, suffix, boldFont, rect, fore, back, TEXT_FORMAT);
                rect.X += width;
                rect.Width -= width;
            }
            TextRenderer.DrawText(e.Graphics, prefix, SystemFonts.MessageBoxFont, rect, fore, back, TEXT_FORMAT);
        }

        #endregion standard step handlers

        #region property grid events

        /// <summary>
        /// The step applies the change first; the combo entry is then re-synced in case the name
        /// changed, before the grid is refreshed.
        /// </summary>
        private void pgCtl_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
        {
            if (_Step == null)
                return;
            _Step.OnValueChanged(pgCtl, e);
            SyncStep();
            SyncProperties();

            // For the workflow-level step, the property with id 1729 also becomes the active
            // designer's caption.
            if (_Step is WorkflowStep && e.item.Id == 1729)
            {
                var designer = ActiveDesigner;
                if (designer != null)
                    designer.Text = e.item.Value.ToString();
            }
        }

        private void pgCtl_InplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            if (_Step == null)
                return;
            _Step.OnButtonClick(pgCtl, e);
            SyncProperties();
        }

        /// <summary>
        /// Only editable items with id 1729 get the input filter of letters, digits and underscore,
        /// upper-cased for the workflow step; any other edit detaches the filter so it does not
        /// carry over.
        /// </summary>
        private void pgCtl_RequestEdit(object sender, _DPropertyGridEvents_RequestEditEvent e)
        {
            if (!e.item.ReadOnly && e.item.Id == 1729)
                GdmGlobals.EditFilter.Attach(pgCtl.EditHwnd, EditFilterType.Alphabets, "[A-Z][a-z][0-9]_", _Step is WorkflowStep ? CharacterCasing.Upper : CharacterCasing.Normal);
            else
                GdmGlobals.EditFilter.Detach();
        }

        /// <summary>
        /// Rejects a new value for item 1729 that is all digits, or that starts with a digit or an
        /// underscore: "123" gets message 142, while "1abc" and "_x" get message 143. Cancelling
        /// keeps the old value, and focus returns to the grid.
        /// </summary>
        private void pgCtl_AfterEdit(object sender, _DPropertyGridEvents_AfterEditEvent e)
        {
            if (e.item.Id != 1729)
                return;
            if (IsNumeric(e.newValue))
            {
                TaskDialog.Show(LoadResString(142, e.item.Caption), TaskDialogIcon.Warning);
                e.cancel = true;
                pgCtl.Select();
            }
            else if (e.newValue.StartsWithDigit() || e.newValue.StartsWith("_"))
            {
                TaskDialog.Show(LoadResString(143, e.item.Caption), TaskDialogIcon.Warning);
                e.cancel = true;
                pgCtl.Select();
            }
        }

        private void pgCtl_KeyDownEvent(object sender, _DPropertyGridEvents_KeyDownEvent e) => SyncProperties();

        /// <summary>
        /// Only child items can enable Delete; their parent's id (1775, 1776 or 1777, the same ids
        /// the add buttons send) selects which CanDelete check the step makes. Top-level items
        /// always disable it.
        /// </summary>
        private void pgCtl_SelectionChanged(object sender, _DPropertyGridEvents_SelectionChangedEvent e)
        {
            if (e.item.Parent != null && _Step != null)
            {
                tbDelete.Enabled = e.item.Parent.Id switch
                {
                    1775 => _Step.CanHaveInputs && _Step.CanDeleteInput(e.item),
                    1776 => _Step.CanHaveOutputs && _Step.CanDeleteOutput(e.item),
                    1777 => _Step.CanHaveTransitions && _Step.CanDeleteTransition(e.item),
                    _ => false,
                };
                return;
            }
            tbDelete.Enabled = false;
        }

        /// <summary>
        /// A double-click acts like pressing the item's in-place button with id 500, when the item
        /// has one.
        /// </summary>
        private void pgCtl_DblClick(object sender, _DPropertyGridEvents_DblClickEvent e)
        {
            PropertyGridInplaceButton button = e.item.InplaceButtons.FindButton(500);
            if (button != null)
                _Step?.OnButtonClick(pgCtl, new _DPropertyGridEvents_InplaceButtonDownEvent(button, false));
        }

        private void tbAddInput_Click(object sender, EventArgs e) => _Step?.ExecContextCmd(pgCtl, 1775);

        private void tbAddOutput_Click(object sender, EventArgs e) => _Step?.ExecContextCmd(pgCtl, 1776);

        private void tbAddTransition_Click(object sender, EventArgs e) => _Step?.ExecContextCmd(pgCtl, 1777);

        /// <summary>
        /// Delete sends command 757, the same id whose image InitializeControls puts on this
        /// button.
        /// </summary>
        private void tbDelete_Click(object sender, EventArgs e) => _Step?.ExecContextCmd(pgCtl, 757);

        /// <summary>
        /// Lets outside callers run a command id on the current step; it does nothing while no step
        /// is shown.
        /// </summary>
        public void ExecContextCmd(int cmdId) => _Step?.ExecContextCmd(pgCtl, cmdId);

        #endregion property grid events

        #region IListNavigator<Variable>

        /// <summary>
        /// Returns null when the selected grid item's Tag is not a Variable.
        /// </summary>
        Variable IListNavigator<Variable>.GetCurrent() => pgCtl.Selected.Tag as Variable;

        /// <summary>
        /// Moves the grid selection to the next sibling under the same parent. Childs is indexed
        /// from 1, as the bounds in HasNext and HasPrevious show, and the HasNext check guarantees
        /// i + 1 is in range.
        /// </summary>
        Variable IListNavigator<Variable>.GetNext()
        {
            if (_Step == null || !((IListNavigator<Variable>)this).HasNext)
                return null;
            var item = pgCtl.Selected;
            PropertyGridItem parent = item.Parent;
            for (int i = 1; i <= parent.Childs.Count; i++)
                if (parent.Childs[i].Equals(item))
                {
                    item = parent.Childs[i + 1];
                    break;
                }
            item.Selected = true;
            return item.Tag as Variable;
        }

        /// <summary>
        /// Mirror of GetNext: HasPrevious rules out the first child, so i - 1 never drops below 1.
        /// </summary>
        Variable IListNavigator<Variable>.GetPrevious()
        {
            if (_Step == null || !((IListNavigator<Variable>)this).HasPrevious)
                return null;
            var item = pgCtl.Selected;
            PropertyGridItem parent = item.Parent;
            for (int i = 1; i <= parent.Childs.Count; i++)
                if (parent.Childs[i].Equals(item))
                {
                    item = parent.Childs[i - 1];
                    break;
                }
            item.Selected = true;
            return item.Tag as Variable;
        }

        /// <summary>
        /// False for a top-level or missing selection; otherwise true unless the selection is the
        /// last child of its parent.
        /// </summary>
        bool IListNavigator<Variable>.HasNext
        {
            get
            {
                if (pgCtl.Selected?.Parent == null)
                    return false;
                var item = pgCtl.Selected;
                PropertyGridItem parent = item.Parent;
                return !parent.Childs[parent.Childs.Count].Equals(item);
            }
        }

        bool IListNavigator<Variable>.HasPrevious
        {
            get
            {
                if (pgCtl.Selected?.Parent == null)
                    return false;
                var item = pgCtl.Selected;
                return !item.Parent.Childs[1].Equals(item);
            }
        }

        /// <summary>
        /// Writes back the value of the currently selected grid item.
        /// </summary>
        void IListNavigator<Variable>.Update(Variable item) => AbstractStep.SyncPropertyValue(pgCtl.Selected, true);

        #endregion IListNavigator<Variable>

        #region task panel handlers

        private void tpCtl_MouseUpEvent(object sender, _DTaskPanelEvents_MouseUpEvent e)
        {
            _Dragging = false;
            _DragBox = Rectangle.Empty;
        }

        /// <summary>
        /// Arms a drag only for a left press over a focused item, using the system drag size
        /// centred on the press point.
        /// </summary>
        private void tpCtl_MouseDownEvent(object sender, _DTaskPanelEvents_MouseDownEvent e)
        {
            if (e.GetMouseButtons() == MouseButtons.Left && tpCtl.FocusedItem != null)
                _DragBox = new Rectangle(new Point(e.x - SystemInformation.DragSize.Width / 2, e.y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            else
                _DragBox = Rectangle.Empty;
            _Dragging = false;
        }

        /// <summary>
        /// A drag starts only when the left button is held, a drag box is armed and the pointer has
        /// left it, so small jitters during a click do not start one.
        /// </summary>
        private void tpCtl_MouseMoveEvent(object sender, _DTaskPanelEvents_MouseMoveEvent e)
        {
            if (_Dragging || e.GetMouseButtons() != MouseButtons.Left || (_DragBox == Rectangle.Empty) || _DragBox.Contains(e.x, e.y))
                return;
            _Dragging = true;
            var item = tpCtl.FocusedItem.AsType<TaskPanelGroupItem>();
            if (item != null)
                DoDragDrop(new DragActionInfo((int)item.Tag, item.Id), DragDropEffects.Copy);
        }

        /// <summary>
        /// Double-clicking hands the same DragActionInfo straight to the active designer, as if the
        /// item had been dropped.
        /// </summary>
        private void tpCtl_ItemDblClick(object sender, _DTaskPanelEvents_ItemDblClickEvent e)
        {
            var item = tpCtl.FocusedItem.AsType<TaskPanelGroupItem>();
            var designer = ActiveDesigner;
            if (item != null)
                designer?.FireDragDrop(new DragActionInfo((int)item.Tag, item.Id));
        }

        #endregion task panel handlers

        #region loading actions

        public void RefreshActions() => LoadActions();

        private void SetViewKind(ActionViewKind view)
        {
            if (_ActionView == view)
                return;
            _ActionView = view;
            LoadActions();
        }

        private void LoadActions()
        {
            using (new WaitCursor())
            {
                #region clear existing actions

                // Every group after the first is removed, leaving the "General" group that
                // LoadTasks adds as the only one kept.
                if (tpCtl.Groups.Count > 1)
                    while (tpCtl.Groups.Count > 1)
                        tpCtl.Groups.Remove(2);

                #endregion clear existing actions

                #region load available actions

                if (_Manager != null)
                {
                    // Keys are compared without case, so groups come out in alphabetical order and
                    // names differing only in case share one group.
                    var actions = new SortedDictionary<string, Actions>(StringComparer.OrdinalIgnoreCase);

                    switch (_ActionView)
                    {
                        case ActionViewKind.Category:
                            foreach (Deployment deployment in _Manager.Deployments)
                                foreach (Action action in deployment.Actions)
                                {
                                    // An activation's display category takes precedence over the action's.
                                    Activation activation = deployment.Activations.Find(action.Name);
                                    // An action with no category, through its activation or on
                                    // itself, goes into the "Other" group.
                                    string key = activation != null ? activation.DisplayCategory : action.DisplayCategory;
                                    if (string.IsNullOrEmpty(key))
                                        key = "Other";
                                    if (!actions.ContainsKey(key))
                                        actions.Add(key, new Actions());
                                    // Stores the deployment id on the shared Action object; the
                                    // task-panel items copy it into their Tag below, and the
                                    // library-view tooltip reads it back.
                                    action.Tag = deployment.Id;
                                    actions[key].Add(action);
                                }
                            break;

                        case ActionViewKind.Type:
                            foreach (Deployment deployment in _Manager.Deployments)
                                foreach (Action action in deployment.Actions)
                                {
                                    // Splits actions into just two groups, "Activation" and
                                    // "Action", by whether the deployment has an activation of the
                                    // same name.
                                    string key = deployment.Activations.Find(action.Name) != null ? "Activation" : "Action";
                                    if (!actions.ContainsKey(key))
                                        actions.Add(key, new Actions());
                                    action.Tag = deployment.Id;
                                    actions[key].Add(action);
                                }
                            break;

                        default:
                            // Groups by deployment name, so two deployments whose names differ
                            // only in case share a group.
                            foreach (Deployment deployment in _Manager.Deployments)
                                foreach (Action action in deployment.Actions)
                                {
                                    if (!actions.ContainsKey(deployment.Name))
                                        actions.Add(deployment.Name, new Actions());
                                    action.Tag = deployment.Id;
                                    actions[deployment.Name].Add(action);
                                }
                            break;
                    }

                    // Add task panel groups with group items
                    int groupNo = 1;
                    foreach (KeyValuePair<string, Actions> pair in actions)
                    {
                        TaskPanelGroup group = tpCtl.Groups.Add(groupNo, pair.Key);
                        // check if library groups need tooltip
                        if (_ActionView == ActionViewKind.Library)
                        {
                            // Every action in a library group comes from one deployment name, so
                            // the first action's Tag is used to find the description shown as the
                            // tooltip.
                            var deploy = _Manager.Deployments.Find((int)pair.Value[0].Tag);
                            group.Tooltip = deploy.Description;
                        }
                        group.Expanded = false;
                        pair.Value.Sort();
                        foreach (Action action in pair.Value)
                        {
                            // Icon 3 is the action icon that InitializeControls registers; item
                            // Ids are the action ids GetAction later looks up.
                            var item = group.Items.Add(action.Id, action.Name, XTPTaskPanelItemType.xtpTaskItemTypeLink, 3);
                            item.Tooltip = action.Description;
                            item.Tag = action.Tag;
                        }
                        groupNo++;
                    }
                }
                #endregion load available actions

                // expand the first group of actions
                if (tpCtl.Groups.Count > 2)
                    tpCtl.Groups[2].Expanded = true;
            }
        }

        #endregion loading actions

        #region setup

        internal void UpdateSettings()
        {
            SuspendLayout();
            Settings.SettingsManager.ApplyTheme(new Control[] { tpCtl, pgCtl });
            tpCtl.Behaviour = XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer;
            tpCtl.Animation = XTPTaskPanelAnimation.xtpTaskPanelAnimationNo;
            tpCtl.HotTrackStyle = XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightItem;
            tpCtl.HotItemMousePointer = 1;
            tpCtl.VisualTheme = XTPTaskPanelVisualTheme.xtpTaskPanelThemeVisualStudio2010;
            // Reads the stored view from the "GwfActionView" setting, defaulting to 0; the panel
            // reloads only if that differs from the current view.
            SetViewKind((ActionViewKind)GetValueAsInteger("GwfActionView", 0));
            ResumeLayout();
        }

        /// <summary>
        /// The order matters: LoadTasks clears every group, including any loaded by UpdateSettings,
        /// so LoadActions must run after it to rebuild the action groups.
        /// </summary>
        internal void Initialize(GdmPlugin plugin)
        {
            _Plugin = plugin;
            _Manager = _Plugin.Manager;
            _Manager.OnDeployment += Manager_OnDeployment;
            UpdateSettings();
            LoadTasks();
            LoadActions();
        }

        /// <summary>
        /// The ids -1 to -5 here match the cases in GetAction, and the icon numbers match the
        /// indices registered in InitializeControls; Fork and Join are offered only when
        /// _Manager.V444 is true.
        /// </summary>
        private void LoadTasks()
        {
            tpCtl.Groups.Clear();

            TaskPanelGroup group = tpCtl.Groups.Add(0, "General");
            AddItem(group, -1, "Task", "User intervention task", 0);
            AddItem(group, -2, "Sub-Workflow", "Chain sub workflows", 2);
            if (_Manager.V444)
            {
                AddItem(group, -3, "Fork", "Fork multiple processes", 5);
                AddItem(group, -4, "Join", "Join forked processes", 6);
            }
            AddItem(group, -5, "End", "Custom End step", 4);
        }

        /// <summary>
        /// Toolbar item 3 is the separator, so images go to items 0, 1, 2 and 4, keyed by the same
        /// ids the buttons send as commands.
        /// </summary>
        private void InitializeControls()
        {
            tsCmds.Items[0].Image = LoadGlbResImage(1775, ImageSize.Small);
            tsCmds.Items[1].Image = LoadGlbResImage(1776, ImageSize.Small);
            tsCmds.Items[2].Image = LoadGlbResImage(1777, ImageSize.Small);
            tsCmds.Items[4].Image = LoadGlbResImage(757, ImageSize.Small);

            tpCtl.Icons.RemoveAll();
            tpCtl.Icons.AddIcon(LoadGlbResIcon(1798), 0);
            tpCtl.Icons.AddIcon(LoadResIcon("SubWorkflow"), 2);
            tpCtl.Icons.AddIcon(LoadGlbResIcon(1216), 3);
            tpCtl.Icons.AddIcon(LoadResIcon("End"), 4);
            tpCtl.Icons.AddIcon(LoadResIcon("ThreadFork2"), 5);
            tpCtl.Icons.AddIcon(LoadResIcon("ThreadJoin2"), 6);

            pgCtl.Icons.AddGlbResImages(new int[] { 1778, 1779 });
            pgCtl.NavigateItems = true;
            pgCtl.SplitterPos = 0.4;
        }

        /// <summary>
        /// The item's Tag is the group's id, 0 for "General", which GetAction reads as the built-in
        /// case.
        /// </summary>
        private static TaskPanelGroupItem AddItem(TaskPanelGroup group, int id, string caption, string tooltip, int icon)
        {
            var item = group.Items.Add(id, caption, XTPTaskPanelItemType.xtpTaskItemTypeLink, icon);
            item.Tag = group.Id;
            item.Tooltip = tooltip;
            return item;
        }

        #endregion setup

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a horizontal split with the task panel above, and the toolbar, the
        /// sorted owner-drawn combo box and the property grid below, plus the wiring of every event
        /// handler in this class.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ActionBrowser));
            spBase = new SplitContainer();
            tpCtl = new AxTaskPanel();
            tsCmds = new ToolStrip();
            tbAddInput = new ToolStripButton();
            tbAddOutput = new ToolStripButton();
            tbAddTransition = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tbDelete = new ToolStripButton();
            cmbItems = new ComboBox();
            pgCtl = new AxPropertyGrid();
            ((ISupportInitialize)spBase).BeginInit();
            spBase.Panel1.SuspendLayout();
            spBase.Panel2.SuspendLayout();
            spBase.SuspendLayout();
            ((ISupportInitialize)tpCtl).BeginInit();
            tsCmds.SuspendLayout();
            ((ISupportInitialize)pgCtl).BeginInit();
            SuspendLayout();
            //
            // spBase
            //
            spBase.Dock = DockStyle.Fill;
            spBase.Location = new Point(0, 0);
            spBase.Name = "spBase";
            spBase.Orientation = Orientation.Horizontal;
            spBase.Panel1.Controls.Add(tpCtl);
            spBase.Panel2.Controls.Add(tsCmds);
            spBase.Panel2.Controls.Add(cmbItems);
            spBase.Panel2.Controls.Add(pgCtl);
            spBase.Size = new Size(221, 700);
            spBase.SplitterDistance = 370;
            spBase.SplitterWidth = 3;
            spBase.TabIndex = 0;
            //
            // tpCtl
            //
            tpCtl.Dock = DockStyle.Fill;
            tpCtl.Location = new Point(0, 0);
            tpCtl.Name = "tpCtl";
            tpCtl.OcxState = (AxHost.State)resources.GetObject("tpCtl.OcxState");
            tpCtl.Size = new Size(221, 370);
            tpCtl.TabIndex = 3;
            tpCtl.ItemDblClick += tpCtl_ItemDblClick;
            tpCtl.MouseDownEvent += tpCtl_MouseDownEvent;
            tpCtl.MouseMoveEvent += tpCtl_MouseMoveEvent;
            tpCtl.MouseUpEvent += tpCtl_MouseUpEvent;
            //
            // tsCmds
            //
            tsCmds.BackColor = Color.Transparent;
            tsCmds.Dock = DockStyle.None;
            tsCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsCmds.Items.AddRange(new ToolStripItem[] { tbAddInput, tbAddOutput, tbAddTransition, toolStripSeparator1, tbDelete });
            tsCmds.Location = new Point(0, 23);
            tsCmds.Name = "tsCmds";
            tsCmds.Padding = new Padding(0);
            tsCmds.Size = new Size(100, 25);
            tsCmds.TabIndex = 3;
            tsCmds.Text = "toolStrip1";
            //
            // tbAddInput
            //
            tbAddInput.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbAddInput.Enabled = false;
            tbAddInput.Image = (Image)resources.GetObject("tbAddInput.Image");
            tbAddInput.ImageTransparentColor = Color.Magenta;
            tbAddInput.Name = "tbAddInput";
            tbAddInput.Size = new Size(23, 22);
            tbAddInput.Text = "Add Input";
            tbAddInput.Click += tbAddInput_Click;
            //
            // tbAddOutput
            //
            tbAddOutput.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbAddOutput.Enabled = false;
            tbAddOutput.Image = (Image)resources.GetObject("tbAddOutput.Image");
            tbAddOutput.ImageTransparentColor = Color.Magenta;
            tbAddOutput.Name = "tbAddOutput";
            tbAddOutput.Size = new Size(23, 22);
            tbAddOutput.Text = "Add Output";
            tbAddOutput.Click += tbAddOutput_Click;
            //
            // tbAddTransition
            //
            tbAddTransition.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbAddTransition.Enabled = false;
            tbAddTransition.Image = (Image)resources.GetObject("tbAddTransition.Image");
            tbAddTransition.ImageTransparentColor = Color.Magenta;
            tbAddTransition.Name = "tbAddTransition";
            tbAddTransition.Size = new Size(23, 22);
            tbAddTransition.Text = "Add Transition";
            tbAddTransition.Click += tbAddTransition_Click;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            //
            // tbDelete
            //
            tbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbDelete.Enabled = false;
            tbDelete.Image = (Image)resources.GetObject("tbDelete.Image");
            tbDelete.ImageTransparentColor = Color.Magenta;
            tbDelete.Name = "tbDelete";
            tbDelete.Size = new Size(23, 22);
            tbDelete.Text = "Delete Selected";
            tbDelete.Click += tbDelete_Click;
            //
            // cmbItems
            //
            cmbItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbItems.DrawMode = DrawMode.OwnerDrawFixed;
            cmbItems.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbItems.FormattingEnabled = true;
            cmbItems.Location = new Point(0, 0);
            cmbItems.Name = "cmbItems";
            cmbItems.Size = new Size(221, 21);
            cmbItems.Sorted = true;
            cmbItems.TabIndex = 1;
            cmbItems.DrawItem += cmbItems_DrawItem;
            cmbItems.SelectedIndexChanged += cmbItems_SelectedIndexChanged;
            //
            // pgCtl
            //
            pgCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pgCtl.Location = new Point(0, 48);
            pgCtl.Name = "pgCtl";
            pgCtl.OcxState = (AxHost.State)resources.GetObject("pgCtl.OcxState");
            pgCtl.Size = new Size(221, 284);
            pgCtl.TabIndex = 2;
            pgCtl.SelectionChanged += pgCtl_SelectionChanged;
            pgCtl.ValueChanged += pgCtl_ValueChanged;
            pgCtl.InplaceButtonDown += pgCtl_InplaceButtonDown;
            pgCtl.DblClick += pgCtl_DblClick;
            pgCtl.KeyDownEvent += pgCtl_KeyDownEvent;
            pgCtl.RequestEdit += pgCtl_RequestEdit;
            pgCtl.AfterEdit += pgCtl_AfterEdit;
            //
            // ActionBrowser
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(spBase);
            Name = "ActionBrowser";
            Size = new Size(221, 700);
            spBase.Panel1.ResumeLayout(false);
            spBase.Panel2.ResumeLayout(false);
            spBase.Panel2.PerformLayout();
            ((ISupportInitialize)spBase).EndInit();
            spBase.ResumeLayout(false);
            ((ISupportInitialize)tpCtl).EndInit();
            tsCmds.ResumeLayout(false);
            tsCmds.PerformLayout();
            ((ISupportInitialize)pgCtl).EndInit();
            ResumeLayout(false);
        }

        #endregion designer

        #region structures

        /// <summary>
        /// Carries what a dragged or double-clicked task-panel item needs: the deployment id, 0 for
        /// built-in steps, and the action id that GetAction resolves.
        /// </summary>
        internal struct DragActionInfo
        {
            public int DeploymentId;
            public int ActionId;

            public DragActionInfo(int deploymentId, int actionId)
            {
                DeploymentId = deploymentId;
                ActionId = actionId;
            }
        }

        #endregion structures
    }
}
