/*
 * Base class for steps in a workflow diagram designer. It holds a step's name, description, input
 * and output variables and transition names, and builds a three-column MindFusion TableNode for
 * the step: the side columns carry anchor images and the middle column lists the transitions, with
 * the size fitted to the text. It also fills an Xtreme property grid with General, Inputs and
 * Outputs categories and routes grid edits, context commands and in-place button clicks back into
 * those variables, asking ResModule to resync the error list or properties afterwards. Graph
 * helpers walk diagram links up or down to find other steps by type, and convert outgoing links to
 * TransitionType records and back. Shared state comes from ResModule (active designer, step
 * factory, manager), and each table's Tag must hold its step, which CreateTable sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using MindFusion.Diagramming;
using ColumnStyle = MindFusion.Diagramming.ColumnStyle;
using XtremePropertyGrid;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Extensibility;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.Steps
{
    /// <summary>
    /// Subclasses supply Validate and Serialize and usually override Clone, ToXml and the drawing
    /// and capability members, whose base versions only give defaults.
    /// </summary>
    [Serializable]
    abstract class AbstractStep
    {
        #region abstract definition
        /// <summary>
        /// Implementations add messages to info and return false when the step is invalid;
        /// ValidateOutgoingLinks and ValidateIncomingLinks below are helpers for this.
        /// </summary>
        public abstract bool Validate(TableNode table, ErrorListContext info);
        public abstract void Serialize(Process process, TableNode table);
        #endregion

        #region fields
        string _Name = string.Empty;
        string _Description = string.Empty;
        string _InternalName = string.Empty;
        /// <summary>
        /// The collections start empty, but the setters and CopyFrom can leave them null, which is
        /// why the Has* properties test for null before reading Count.
        /// </summary>
        Variables _Inputs = new Variables();
        Variables _Outputs = new Variables();
        StringCollection _Transitions = new StringCollection();
        /// <summary>
        /// These are only defaults: the name and description constructors call Initialize(), which
        /// replaces the dark color with DarkBlue, while the copy constructor keeps CadetBlue.
        /// </summary>
        Color _LightColor = Color.LightBlue;
        Color _DarkColor = Color.CadetBlue;
        /// <summary>
        /// Set by AddAnchors and toggled by SetReverseAnchors; AddTransition reads it so a new
        /// row's anchor lands on the same side as the existing ones.
        /// </summary>
        bool _ReverseAnchors = false;
        #endregion

        #region constructors
        /// <summary>
        /// The name is empty, so the Name setter returns at once and never touches the designer.
        /// </summary>
        protected AbstractStep()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// This constructor does not call Initialize, so the colors stay at the field defaults.
        /// CopyFrom is virtual, so a derived override runs here before the derived constructor
        /// body.
        /// </summary>
        protected AbstractStep(AbstractStep step)
        {
            CopyFrom(step);
        }

        protected AbstractStep(string name)
            : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Name goes through its setter, which can update a table caption if a designer is active.
        /// Initialize is virtual, so a derived override also runs before the derived constructor
        /// body.
        /// </summary>
        protected AbstractStep(string name, string description)
        {
            Name = name;
            Description = description;
            Initialize();
        }
        #endregion

        #region properties
        public string Name
        {
            get { return _Name; }
            set
            {
                // The comparison is ordinal, and an equal value does nothing; constructing with an
                // empty name always takes this path because _Name starts empty.
                if (String.Compare(_Name, value, StringComparison.Ordinal) == 0)
                    return;
                // With a designer and a step factory available, the rename also reaches the
                // diagram. FindTable looks the table up by the step object rather than by name, so
                // the caption follows the new name and the width is refit to it.
                if (ResModule.ActiveDesigner != null && ResModule.ActiveStepFactory != null)
                {
                    _Name = value;
                    TableNode table = ResModule.ActiveStepFactory.FindTable(this);
                    if (table != null)
                    {
                        table.Caption = _Name;
                        FitToContent(ResModule.ActiveDesigner.Diagram, table);
                    }
                    return;
                }
                // Without an active designer or factory only the field changes, and no table is
                // touched.
                _Name = value;
            }
        }
        #endregion

        #region implementation
        /// <summary>
        /// The base returns null, so a real copy depends on a derived override.
        /// </summary>
        public virtual AbstractStep Clone()
        {
            return null;
        }

        /// <summary>
        /// Fields are written directly, so the Name setter and its caption update are bypassed. The
        /// null-conditional clones keep a null collection null instead of throwing. Colors and
        /// ReverseAnchors are not copied.
        /// </summary>
        public virtual void CopyFrom(AbstractStep step)
        {
            _Name = step.Name;
            _Description = step.Description;
            _InternalName = step.InternalName;
            _Inputs = step._Inputs?.Clone();
            _Outputs = step._Outputs?.Clone();
            _Transitions = step._Transitions?.Clone();
        }

        /// <summary>
        /// The copy runs through the target's CopyFrom, so the override of the target's type
        /// decides what gets copied.
        /// </summary>
        public virtual void CopyTo(AbstractStep step)
        {
            step.CopyFrom(this);
        }
        #endregion

        #region properties
        public StringCollection Transitions
        {
            get { return _Transitions; }
            set { _Transitions = value; }
        }

        [XmlIgnore]
        public string InternalName
        {
            get { return _InternalName; }
            set { _InternalName = value; }
        }

        [XmlIgnore]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Variables Inputs
        {
            get { return _Inputs; }
            set { _Inputs = value; }
        }

        public Variables Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

        /// <summary>
        /// These stay false for both a null collection and an empty one.
        /// </summary>
        public bool HasInputs
        {
            get { return _Inputs != null && _Inputs.Count > 0; }
        }

        public bool HasOutputs
        {
            get { return _Outputs != null && _Outputs.Count > 0; }
        }

        public bool HasTransitions
        {
            get { return _Transitions != null && _Transitions.Count > 0; }
        }

        [XmlIgnore]
        internal Color LightColor
        {
            get { return _LightColor; }
            set { _LightColor = value; }
        }

        [XmlIgnore]
        internal Color DarkColor
        {
            get { return _DarkColor; }
            set { _DarkColor = value; }
        }

        [XmlIgnore]
        internal bool ReverseAnchors
        {
            get { return _ReverseAnchors; }
            set { _ReverseAnchors = value; }
        }

        /// <summary>
        /// Each capability defaults to false; derived steps override the ones they support.
        /// </summary>
        internal virtual bool IsTestEnabled
        {
            get { return false; }
        }

        internal virtual bool CanHaveInputs
        {
            get { return false; }
        }

        internal virtual bool CanHaveOutputs
        {
            get { return false; }
        }

        internal virtual bool CanHaveTransitions
        {
            get { return false; }
        }
        #endregion

        #region can delete events
        /// <summary>
        /// Deleting is allowed by default; derived steps can refuse for particular grid items.
        /// </summary>
        internal virtual bool CanDeleteInput(PropertyGridItem item)
        {
            return true;
        }

        internal virtual bool CanDeleteOutput(PropertyGridItem item)
        {
            return true;
        }

        internal virtual bool CanDeleteTransition(PropertyGridItem item)
        {
            return true;
        }
        #endregion

        #region drawing
        internal virtual void ResizeStep(MindFusion.Diagramming.NodeValidationEventArgs e) { }

        /// <summary>
        /// The base clears CustomDraw on the node, which switches it back to the library's own
        /// drawing; Initialize is what turns full custom drawing on, so steps that paint themselves
        /// override this.
        /// </summary>
        internal virtual void DrawStep(DrawStepEventArgs e)
        {
            if (e.Node is TableNode)
                ((TableNode)e.Node).CustomDraw = CustomDraw.None;
            else if (e.Node is ShapeNode)
                ((ShapeNode)e.Node).CustomDraw = CustomDraw.None;
        }

        internal virtual void DrawTransition(DrawTransitionEventArgs e)
        {
            // Same idea for cells: the base turns off custom cell drawing.
            e.Table.CellCustomDraw = CustomDraw.None;
        }
        #endregion

        #region serialization
        /// <summary>
        /// The base produces no XML.
        /// </summary>
        public virtual string ToXml(TableNode table)
        {
            return String.Empty;
        }
        #endregion

        #region events
        /// <summary>
        /// Top-level category items have no parent and are ignored. The parent Id selects the
        /// target: 833 is the Id Populate gives General, and 1775 and 1776 are the Ids
        /// PopulateInputs and PopulateOutputs give their categories.
        /// </summary>
        internal virtual void OnValueChanged(AxXtremePropertyGrid.AxPropertyGrid control, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            if (e.item.Parent == null)
                return;
            switch (e.item.Parent.Id)
            {
                case 833: //general
                    // General items are matched by their exact caption, as created in Populate.
                    if (e.item.Caption.Equals("Name"))
                        Name = e.item.Value.ToString();
                    else if (e.item.Caption.Equals("Description"))
                        Description = e.item.Value.ToString();
                    // The error list is resynced for every edit under General, even when the
                    // caption matched neither property.
                    ResModule.SyncErrorList();
                    break;
                case 1775: //inputs
                    // The item caption is the variable name, because AddVariable captions each
                    // item with variable.Name.
                    SetInputValue(e.item.Caption, e.item.Value);
                    break;
                case 1776: //outputs
                    SetOutputValue(e.item.Caption, e.item.Value);
                    break;
            }
        }

        /// <summary>
        /// Command 1775 adds an input, 1776 adds an output and 757 deletes the selected variable;
        /// other Ids only refocus and refresh.
        /// </summary>
        internal virtual void ExecContextCmd(AxXtremePropertyGrid.AxPropertyGrid control, int cmdId)
        {
            switch (cmdId)
            {
                case 1775:
                    // On OK the grid item is created under the category and selected before the
                    // variable is appended. FindItem needs PopulateInputs to have created the
                    // category with that Id.
                    if (ResModule.Manager.ShowAddVariable(Inputs) == DialogResult.OK)
                    {
                        Variable variable = ResModule.Manager.SelVariable;
                        AddVariable(control.FindItem(1775), variable).Selected = true;
                        Inputs.Add(variable);
                    }
                    break;
                case 1776:
                    // Mirror of the inputs case, for the outputs category and collection.
                    if (ResModule.Manager.ShowAddVariable(Outputs) == DialogResult.OK)
                    {
                        Variable variable = ResModule.Manager.SelVariable;
                        AddVariable(control.FindItem(1776), variable).Selected = true;
                        Outputs.Add(variable);
                    }
                    break;
                case 757:
                    // An item with no selection or no parent, such as a category, ends the command
                    // without removing anything.
                    PropertyGridItem item = control.Selected;

                    PropertyGridItem parent = item?.Parent;
                    if (parent == null)
                        break;

                    // The neighbour is captured before removal, since a removed item can no longer
                    // be navigated from; the next item is preferred and the previous one is the
                    // fallback.
                    PropertyGridItem next = control.GetNextItem(item) ?? control.GetPreviousItem(item);
                    // Only items under the inputs or outputs category are removed; a selected
                    // General item is left in place, though the neighbour still becomes selected.
                    switch (parent.Id)
                    {
                        case 1775: //inputs
                            // The variable is removed by caption, that is by name, before its grid
                            // item goes away.
                            Inputs.Remove(item.Caption);
                            item.Remove();
                            break;
                        case 1776: //outputs
                            Outputs.Remove(item.Caption);
                            item.Remove();
                            break;
                    }
                    if (next != null)
                        next.Selected = true;
                    break;
            }
            // Runs for every command, including unknown Ids and cancelled dialogs.
            control.Focus();
            ResModule.SyncProperties();
        }

        internal virtual void OnButtonClick(AxXtremePropertyGrid.AxPropertyGrid control, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            // Step actions browse with the plugin's ActionBrowser navigator, always resync the
            // error list and keep step results visible.
            ExecButtonCmd(control, e, ResModule.Plugin.ActionBrowser, true, false);
        }
        #endregion

        #region populate
        /// <summary>
        /// Virtual so derived steps can add their own categories. The General category Id 833 is
        /// what OnValueChanged matches; the Name item gets Id 1729, and the Description item has no
        /// Id.
        /// </summary>
        internal virtual void Populate(AxXtremePropertyGrid.AxPropertyGrid control)
        {
            PropertyGridItem category = control.AddCategory("General");
            category.Id = 833;
            category.Expanded = true;

            PropertyGridItem item = category.AddChildItem(PropertyItemType.PropertyItemString, "Name", _Name);
            item.Id = 1729;
            item.Description = "Enter a name for this item";

            item = category.AddChildItem(PropertyItemType.PropertyItemString, "Description", _Description);
            item.Description = "Enter a description for this item";
        }

        internal void PopulateInputs(AxXtremePropertyGrid.AxPropertyGrid control)
        {
            Populate(control, 1775, "Inputs", Inputs);
        }

        internal void PopulateOutputs(AxXtremePropertyGrid.AxPropertyGrid control)
        {
            Populate(control, 1776, "Outputs", Outputs);
        }

        /// <summary>
        /// Shared by inputs, outputs and other callers. Sort is called on the collection itself
        /// before the items are listed. The password mask here applies to any kind, whereas
        /// AddVariable masks only String variables.
        /// </summary>
        internal static void Populate(AxXtremePropertyGrid.AxPropertyGrid control, int id, string category, Variables variables)
        {
            PropertyGridItem catInputs = control.AddCategory(category);
            catInputs.Id = id;
            catInputs.Expanded = true;
            variables.Sort();
            foreach (Variable variable in variables)
            {
                PropertyGridItem item = AddVariable(catInputs, variable);
                if (variable.Category == ValueCategory.Password)
                    item.PasswordMask = true;
            }
        }
        #endregion

        #region values
        internal void SetInputValue(string name, object value)
        {
            // SetValue's result controls the resync, so the error list is refreshed only when it
            // reports true.
            if (_Inputs.SetValue(name, value))
                ResModule.SyncErrorList();
        }

        internal void SetOutputValue(string name, object value)
        {
            if (_Outputs.SetValue(name, value))
                ResModule.SyncErrorList();
        }

        /**
         * This method is used to validate if all outcoming links are defined.
         */
        internal bool ValidateOutgoingLinks(TableNode table, ErrorListContext info)
        {
            var isValid = true;
            for (int row = 0; row < table.RowCount; row++)
            {
                TableNode.Row tRow = table.Rows[row];
                // A row counts only when it has no outgoing link at all, and each anchor on it
                // that allows outgoing adds one message. Row 0 with only the input anchor
                // therefore never reports here.
                if (tRow.OutgoingLinks.Count == 0)
                {
                    foreach (AnchorPoint anchor in tRow.AnchorPattern.Points)
                        if (anchor.AllowOutgoing)
                        {
                            // Resource 2001 is formatted with the row's transition text from
                            // column 1 and the step name.
                            info.Add(ResModule.LoadResString(2001, table[1, row].Text, Name), ErrorKind.Information);
                            isValid = false;
                        }
                }
            }
            return isValid;
        }

        /**
         * This method is used to validate if all incoming links are defined.
         */
        internal bool ValidateIncomingLinks(TableNode table, ErrorListContext info)
        {
            var isValid = true;
            for (int row = 0; row < table.RowCount; row++)
            {
                TableNode.Row tRow = table.Rows[row];
                // Only rows with an incoming-capable anchor can report, which in AddAnchors'
                // layout is row 0 when the step has an input; transition rows carry outgoing-only
                // anchors.
                if (tRow.IncomingLinks.Count == 0)
                {
                    foreach (AnchorPoint anchor in tRow.AnchorPattern.Points)
                        if (anchor.AllowIncoming)
                        {
                            // Unlike the outgoing check, the message carries only the step name.
                            info.Add(ResModule.LoadResString(2002, Name), ErrorKind.Information);
                            isValid = false;
                        }
                }
            }
            return isValid;
        }
        #endregion

        #region graphical representation
        /// <summary>
        /// Resets both colors; derived steps override this to pick their own.
        /// </summary>
        internal virtual void Initialize()
        {
            _LightColor = Color.LightBlue;
            _DarkColor = Color.DarkBlue;
        }

        internal virtual void Initialize(DiagramNode node)
        {
            // A vertical gradient from the light to the dark color, with an explicit two-stop
            // blend at 0 and 1.
            node.Brush = new MindFusion.Drawing.LinearGradientBrush(LightColor, DarkColor, 90)
            {
                InterpolationColors = new ColorBlend(2)
                {
                    Colors = new Color[2] { LightColor, DarkColor },
                    Positions = new float[] { 0, 1 }
                }
            };

            node.HandlesStyle = HandlesStyle.HatchHandles2;
            // Only moving and horizontal resizing are enabled; the height always comes from the
            // row count via CalcMaxSize.
            node.EnabledHandles = AdjustmentHandles.Move | AdjustmentHandles.ResizeMiddleLeft | AdjustmentHandles.ResizeMiddleRight;
            node.Font = StepRenderer.DefaultFont;
            // Every step can be collapsed except StartStep and EndStep.
            node.Expandable = !(this is StartStep) && !(this is EndStep);
            node.Expanded = true;
            node.Visible = true;

            if (node is TableNode)
            {
                TableNode table = (TableNode)node;
                table.Scrollable = false;
                table.CellFrameStyle = CellFrameStyle.None;
                table.Style = TableStyle.RoundedRectangle;
                table.Caption = Name;
                table.CaptionFormat.FormatFlags = StringFormatFlags.NoWrap;
                table.CaptionFormat.Trimming = StringTrimming.EllipsisCharacter;
                table.CaptionColor = Color.Black;

                table.Pen = StepRenderer.DefaultPen;
                // The size is fitted before the theme check, so a table is sized whether or not
                // themes are enabled.
                FitToContent(table);

                // With themes off the table's CustomDraw settings are left alone; the ShapeNode
                // branch below enables full custom drawing without checking themes.
                if (!StepRenderer.EnableThemes)
                    return;
                table.CellCustomDraw = CustomDraw.Full;
                table.CustomDraw = CustomDraw.Full;
            }
            else if (node is ShapeNode)
            {
                ((ShapeNode)node).CustomDraw = CustomDraw.Full;
            }
        }

        /// <summary>
        /// The table is found by Name, unlike the Name setter, which looks it up by the step
        /// object; with no factory or no match nothing happens.
        /// </summary>
        internal void FitToContent()
        {
            TableNode table = ResModule.ActiveStepFactory?.FindTable(Name);
            if (table != null)
                FitToContent(table);
        }

        /// <summary>
        /// Measuring uses the active designer's diagram first, then the table's own parent diagram.
        /// With neither, the width falls back to the fixed minimum and no text is measured.
        /// </summary>
        internal void FitToContent(TableNode table)
        {
            if (ResModule.ActiveDesigner != null && ResModule.ActiveDesigner.Diagram != null)
                FitToContent(ResModule.ActiveDesigner.Diagram, table);
            else if (table.Parent != null)
                FitToContent(table.Parent, table);
            else
            {
                SizeF size = CalcMaxSize(table);
                table.Resize(size.Width, size.Height);
            }
        }

        /// <summary>
        /// Virtual so derived steps can size themselves differently; the Name setter, SetTransition
        /// and both FitToContent overloads above end here whenever a diagram is available.
        /// </summary>
        internal virtual void FitToContent(Diagram diagram, TableNode table)
        {
            SizeF size = CalcMaxSize(diagram, table);
            table.Resize(size.Width, size.Height);
        }

        /// <summary>
        /// The width is the widest of the name and all transition texts, each measured with a
        /// 500-unit layout limit, plus 12, and never less than 42. For example, a name of 30 and a
        /// longest transition of 55 give 67, while a name of 20 with no transitions gives 32,
        /// raised to 42.
        /// </summary>
        internal SizeF CalcMaxSize(Diagram diagram, TableNode table)
        {
            SizeF size = diagram.MeasureString(Name, table.Font, 500, StringFormat.GenericDefault);
            float width = size.Width;
            if (HasTransitions)
            {
                foreach (string str in Transitions)
                {
                    size = diagram.MeasureString(str, table.Font, 500, StringFormat.GenericDefault);
                    if (size.Width > width)
                        width = size.Width;
                }
            }
            width += 12;
            if (width < 42)
                width = 42;
            size.Width = width;
            // The height ignores text and depends only on the rows: 1 + 6 per row + 5, so 3 rows
            // give 24.
            size.Height = (1 + table.RowCount * 6) + 5;
            return size;
        }

        internal SizeF CalcMaxSize(TableNode table)
        {
            // The same height formula with the minimum width, used when no diagram is available to
            // measure text.
            return new SizeF(42, (1 + table.RowCount * 6) + 5);
        }

        internal TableNode CreateTable()
        {
            TableNode table = new TableNode();
            return CreateTable(table);
        }

        /// <summary>
        /// Columns 0 and 2 are fixed 6-unit anchor cells and column 1 is the auto-width text
        /// column. Tag is set to this because SetReverseAnchors and the FindStep and FindSteps
        /// walks read the step back from node Tags.
        /// </summary>
        internal TableNode CreateTable(TableNode table)
        {
            table.ColumnCount = 3;
            // There is always at least one row, so the input anchor has a place even without
            // transitions; for example 3 transitions give 3 rows and none gives 1.
            table.RowCount = Math.Max(1, (_Transitions).Count);

            table.Columns[0].Width = 6;
            table.Columns[1].Width = 100;
            table.Columns[2].Width = 6;
            table.Columns[0].ColumnStyle = ColumnStyle.FixedWidth;
            table.Columns[1].ColumnStyle = ColumnStyle.AutoWidth;
            table.Columns[2].ColumnStyle = ColumnStyle.FixedWidth;

            Initialize(table);
            table.Tag = this;

            return table;
        }

        /// <summary>
        /// The convenience overloads default to having an input and to the forward side.
        /// </summary>
        internal void AddAnchors(TableNode table, StringCollection transitions)
        {
            AddAnchors(table, transitions, true, false);
        }

        internal void AddAnchors(TableNode table, StringCollection transitions, bool hasInput)
        {
            AddAnchors(table, transitions, hasInput, false);
        }

        /// <summary>
        /// The table needs at least transitions.Count rows, as CreateTable provides.
        /// </summary>
        internal void AddAnchors(TableNode table, StringCollection transitions, bool hasInput, bool reverse)
        {
            // Stored so that AddTransition and SetReverseAnchors continue from the same side.
            ReverseAnchors = reverse;
            //initialize variables
            int inanchor = reverse ? 2 : 0;
            int outanchor = reverse ? 0 : 2;
            Image imgIn = reverse ? StepRenderer.BackwardInputAnchor : StepRenderer.ForwardInputAnchor;
            Image imgOut = reverse ? StepRenderer.BackwardAnchor : StepRenderer.ForwardAnchor;
            StringAlignment alignment = reverse ? StringAlignment.Near : StringAlignment.Far;

            //create anchor points
            var apIn = new AnchorPoint(50, 50, true, false, Color.Green, inanchor);
            var apOut = new AnchorPoint(50, 50, false, true, Color.Green, outanchor);

            if (hasInput)
            {
                //add first anchor point for inputs and outputs
                table[inanchor, 0].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
                // The image follows the column, not the role: column 0 always shows the
                // input-style image and column 2 the plain anchor image. When reversed, the input
                // anchor in column 2 therefore shows BackwardAnchor.
                table[inanchor, 0].Image = (inanchor == 0) ? imgIn : imgOut;
                //add second anchor point
                if ((transitions).Count > 0)
                {
                    //add first anchor point for transitions
                    table[outanchor, 0].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
                    table[outanchor, 0].Image = (outanchor == 0) ? imgIn : imgOut;
                    //add first transition
                    table[1, 0].Text = transitions[0];
                    table[1, 0].TextFormat.Alignment = alignment;
                    table[1, 0].TextFormat.FormatFlags = StringFormatFlags.NoWrap;
                    table[1, 0].TextFormat.Trimming = StringTrimming.EllipsisCharacter;
                    // Row 0 carries both the input anchor and the first transition. Every row gets
                    // its own clones because SetReverseAnchors later changes Column on each point
                    // in place.
                    table.Rows[0].AnchorPattern = new AnchorPattern(new AnchorPoint[] { (AnchorPoint)apIn.Clone(), (AnchorPoint)apOut.Clone() });
                }
                else
                    table.Rows[0].AnchorPattern = new AnchorPattern(new AnchorPoint[] { (AnchorPoint)apIn.Clone() });
            }
            else if ((transitions).Count > 0)
            {
                //add first anchor point for transitions
                table[outanchor, 0].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
                table[outanchor, 0].Image = (outanchor == 0) ? imgIn : imgOut;
                //add first transition
                table[1, 0].Text = transitions[0];
                table[1, 0].TextFormat.Alignment = alignment;
                table[1, 0].TextFormat.FormatFlags = StringFormatFlags.NoWrap;
                table[1, 0].TextFormat.Trimming = StringTrimming.EllipsisCharacter;
                table.Rows[0].AnchorPattern = new AnchorPattern(new AnchorPoint[] { (AnchorPoint)apOut.Clone() });
            }
            //add all other transitions
            for (int i = 1; i < (transitions).Count; i++)
            {
                //add anchor point
                table[outanchor, i].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
                table[outanchor, i].Image = (outanchor == 0) ? imgIn : imgOut;
                //add transition
                table[1, i].Text = transitions[i];
                table[1, i].TextFormat.Alignment = alignment;
                table[1, i].TextFormat.FormatFlags = StringFormatFlags.NoWrap;
                table[1, i].TextFormat.Trimming = StringTrimming.EllipsisCharacter;
                table.Rows[i].AnchorPattern = new AnchorPattern(new AnchorPoint[] { (AnchorPoint)apOut.Clone() });
            }
        }

        /// <summary>
        /// The table's Tag must hold its step, as CreateTable sets. The flag is flipped, both side
        /// images are cleared, and each anchor moves to the opposite column with the image redrawn
        /// for its new column. Row 0 with its input at 0 and output at 2 ends up with the input at
        /// 2 and the output at 0, the same layout AddAnchors builds with reverse set.
        /// </summary>
        internal static void SetReverseAnchors(TableNode table)
        {
            AbstractStep step = table.Tag as AbstractStep;
            step.ReverseAnchors = !step.ReverseAnchors;
            for (int row = 0; row < table.RowCount; row++)
            {
                table[0, row].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
                table[2, row].ImageAlign = MindFusion.Drawing.ImageAlign.Center;

                table[0, row].Image = null;
                table[2, row].Image = null;
                // Transition text is right-aligned on the forward side and left-aligned when
                // reversed, so it sits next to the output anchor.
                table[1, row].TextFormat.Alignment = step.ReverseAnchors ? StringAlignment.Near : StringAlignment.Far;
                table[1, row].TextFormat.FormatFlags = StringFormatFlags.NoWrap;
                table[1, row].TextFormat.Trimming = StringTrimming.EllipsisCharacter;

                foreach (AnchorPoint ap in table.Rows[row].AnchorPattern.Points)
                    if (ap.Column == 0)
                    {
                        ap.Column = 2;
                        table[2, row].Image = step.ReverseAnchors ? StepRenderer.BackwardAnchor : StepRenderer.ForwardAnchor;
                    }
                    else
                    {
                        ap.Column = 0;
                        table[0, row].Image = step.ReverseAnchors ? StepRenderer.BackwardInputAnchor : StepRenderer.ForwardInputAnchor;
                    }
            }
        }

        /// <summary>
        /// The public overloads start with a fresh visited set and return the first step of type T
        /// reached depth-first, through incoming links for Up and outgoing links otherwise, or null
        /// when none is found.
        /// </summary>
        internal T FindStep<T>(TableNode table, DirectionMethod direction) where T : AbstractStep
        {
            return FindStep<T>(table, direction, new HashSet<TableNode>());
        }

        internal T FindStep<T>(TableNode.Row row, DirectionMethod direction) where T : AbstractStep
        {
            return FindStep<T>(row, direction, new HashSet<TableNode>());
        }

        private T FindStep<T>(TableNode table, DirectionMethod direction, HashSet<TableNode> nodes) where T : AbstractStep
        {
            // A null table covers neighbours that are not TableNodes. The visited set stops the
            // walk on cycles, since a table already entered returns null.
            if ((table is null) || !nodes.Add(table))
                return default(T);

            // Select is lazy, so FirstOrDefault stops at the first row that yields a step and
            // later rows are never searched.
            return table.Rows.Cast<TableNode.Row>().Select(row => FindStep<T>(row, direction, nodes)).FirstOrDefault(step => step != null);
        }

        private T FindStep<T>(TableNode.Row row, DirectionMethod direction, HashSet<TableNode> nodes) where T : AbstractStep
        {
            if (row == null)
                return default(T);

            if (direction == DirectionMethod.Up)
            {
                foreach (var link in row.IncomingLinks.Cast<DiagramLink>().Where(p => p.Origin != null))
                {
                    // Each neighbour's Tag is checked before recursing into it, but a deep match
                    // on an earlier link wins over a direct match on a later link. For example,
                    // with links to B then C, where only C and B's upstream D are of type T, the
                    // result is D.
                    if (link.Origin.Tag is T step)
                        return step;
                    // A neighbour that is not a TableNode has its Tag checked, but the walk does
                    // not continue past it.
                    var origin = FindStep<T>(link.Origin as TableNode, direction, nodes);
                    if (origin != null)
                        return origin;
                }
            }
            else
            {
                foreach (var link in row.OutgoingLinks.Cast<DiagramLink>().Where(p => p.Destination != null))
                {
                    if (link.Destination.Tag is T step)
                        return step;
                    var destination = FindStep<T>(link.Destination as TableNode, direction, nodes);
                    if (destination != null)
                        return destination;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Same walk as FindStep, but every matching step is collected rather than only the first.
        /// </summary>
        internal List<T> FindSteps<T>(TableNode table, DirectionMethod direction) where T : AbstractStep
        {
            var steps = new List<T>();
            FindSteps(table, steps, direction, new HashSet<TableNode>());
            return steps;
        }

        internal List<T> FindSteps<T>(TableNode.Row row, DirectionMethod direction) where T : AbstractStep
        {
            var steps = new List<T>();
            FindSteps(row, steps, direction, new HashSet<TableNode>());
            return steps;
        }

        private void FindSteps<T>(TableNode table, List<T> steps, DirectionMethod direction, HashSet<TableNode> nodes) where T : AbstractStep
        {
            if ((table is null) || !nodes.Add(table))
                return;

            foreach (TableNode.Row row in table.Rows)
                FindSteps(row, steps, direction, nodes);
        }

        private void FindSteps<T>(TableNode.Row row, List<T> steps, DirectionMethod direction, HashSet<TableNode> nodes) where T : AbstractStep
        {
            if (row == null)
                return;

            if (direction == DirectionMethod.Up)
            {
                foreach (var link in row.IncomingLinks.Cast<DiagramLink>().Where(p => p.Origin != null))
                {
                    // Going up, found steps are inserted at the front so the list reads in flow
                    // order; for C linked to B linked to A, starting at A gives B and then C in
                    // front of it: C, B.
                    if (link.Origin.Tag is T)
                        steps.Insert(0, (T)link.Origin.Tag);
                    // The recursion happens whether or not the Tag matched. The visited check
                    // applies only when entering a table, not when adding, so a step reached
                    // through two links is listed twice.
                    FindSteps(link.Origin as TableNode, steps, direction, nodes);
                }
            }
            else
            {
                foreach (var link in row.OutgoingLinks.Cast<DiagramLink>().Where(p => p.Destination != null))
                {
                    if (link.Destination.Tag is T)
                        steps.Add((T)link.Destination.Tag);
                    FindSteps(link.Destination as TableNode, steps, direction, nodes);
                }
            }
        }

        /// <summary>
        /// The default diagram item is a fresh table with an input anchor and the transitions on
        /// the forward side.
        /// </summary>
        public virtual DiagramNode GetDiagramItem()
        {
            TableNode table = CreateTable();
            AddAnchors(table, Transitions);
            return table;
        }

        internal void AddTransition(TableNode table, string name)
        {
            // A new row is appended and RowCount is synced to it before the cell indexers are used
            // for the new row.
            table.Rows.Add(new TableNode.Row(table));
            table.RowCount = table.Rows.Count;
            // The width is reset to the minimum of 42 and the height follows the row formula, so 4
            // rows give 30; SetTransition or FitToContent refit the width from text.
            table.Resize(42, (1 + table.RowCount * 6) + 5);

            int row = table.RowCount - 1;
            int anchor = 2;
            if (ReverseAnchors)
                anchor = 0;

            // Transition rows get an outgoing-only anchor, on column 0 when reversed and column 2
            // otherwise.
            var ap = new AnchorPoint(50, 50, false, true, Color.Green, anchor);
            Image img = StepRenderer.ForwardAnchor;
            StringAlignment alignment = StringAlignment.Far;
            if (ReverseAnchors)
            {
                img = StepRenderer.BackwardAnchor;
                ReverseAnchors = true;
                alignment = StringAlignment.Near;
            }

            table[anchor, row].ImageAlign = MindFusion.Drawing.ImageAlign.Center;
            table[anchor, row].Image = img;
            table[1, row].Text = name;
            table[1, row].TextFormat.Alignment = alignment;
            table.Rows[row].AnchorPattern = new AnchorPattern(new AnchorPoint[] { (AnchorPoint)ap.Clone() });
        }

        internal void SetTransition(TableNode table, int row, string name)
        {
            // The comparison is ordinal, and an unchanged name leaves the table as it is.
            if (String.Compare(table[1, row].Text, name, StringComparison.Ordinal) == 0)
                return;

            table[1, row].Text = name;

            // Without an active designer's diagram the text changes but the size is not refit.
            if (ResModule.ActiveDesigner == null)
                return;
            Diagram diagram = ResModule.ActiveDesigner.Diagram;
            if (diagram != null)
                FitToContent(diagram, table);
        }

        internal int GetTransition(TableNode table, string name)
        {
            while (true)
            {
                // The match uses exact, case-sensitive Equals on the column 1 text.
                for (int i = 0; i < table.RowCount; i++)
                {
                    if (table[1, i].Text.Equals(name))
                        return i;
                }

                //transition is not defined -> add it to the step
                AddTransition(table, name);
                //now the transition exists
            }
        }

        internal List<TransitionType> SerializeTransitions(TableNode table)
        {
            // One TransitionType is produced for each outgoing link, not for each row. A row
            // linked to two steps yields two entries with the same Name, and a row with no link
            // yields none. A TableNode destination gives its Caption; any other node gives the
            // name of the step in its Tag.
            var transitions = new List<TransitionType>();
            for (int i = 0; i < table.RowCount; i++)
            {
                foreach (DiagramLink link in table.Rows[i].OutgoingLinks)
                {
                    TableNode node = link.Destination as TableNode;
                    string from = table[1, i].Text;
                    var transition = new TransitionType();
                    transitions.Add(transition);
                    transition.Name = from;
                    transition.To = node != null ? node.Caption : (link.Destination.Tag as AbstractStep)?.Name;
                }
            }
            return transitions;
        }

        /// <summary>
        /// Two-way sync with the given records: names missing from _Transitions are added, and
        /// names no longer among the records are removed.
        /// </summary>
        internal void SynchronizeTransitions(List<TransitionType> transitions)
        {
            //add missing outgoing links to step
            foreach (var transition in transitions.Where(tp => !_Transitions.Contains(tp.Name)))
                _Transitions.Add(transition.Name);

            //remove outgoing links from step
            for (int i = 0; i < _Transitions.Count; i++)
            {
                string tn = _Transitions[i];

                if (!transitions.Any<TransitionType>(tp => tp.Name.Equals(tn)))
                {
                    _Transitions.Remove(tn);
                    // The index is stepped back after a removal so the item that shifted into this
                    // slot is still examined.
                    i--;
                }
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// The button Ids match those AddVariable creates. Each case opens the matching picker,
        /// writes the choice into the variable's DefaultValue, refreshes the item text and
        /// optionally resyncs the error list. Returns true only after an OK dialog and a stored
        /// value, and false on cancel or an unknown Id. Every case except 500 needs item.Tag to be
        /// a Variable.
        /// </summary>
        internal static bool ExecButtonCmd(AxXtremePropertyGrid.AxPropertyGrid control, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e, IListNavigator<Variable> navigator, bool syncErrorList, bool hideStepResults)
        {
            PropertyGridItem item = e.button.Item;

			Variable variable = item.Tag as Variable;
            switch (e.button.Id)
            {
                //value
                case 500:
                    if (ResModule.Manager.ShowEditValue(item.Tag as Variable, navigator, hideStepResults, item.ReadOnly) == DialogResult.OK)
                    {
                        // The value editor refreshes the grid's selected item rather than the
                        // button's item.
                        SyncPropertyValue(control.Selected, syncErrorList);
                        return true;
                    }
                    break;
                //model
                case 1204: //multi or single uris
                    if (ResModule.Manager.Tools.ShowSearchModels(null) == DialogResult.OK)
                    {
                        var uris = ResModule.Manager.Tools.SelUris;
                        // A list variable gets one Value per selected URI; any other kind gets the
                        // URIs joined into one string by ToText with ";".
                        if (variable.Kind == ValueKind.List)
                            variable.DefaultValue.SetValue(ValueKind.List, new Values(from sv in uris select new Value(sv)));
                        else
                            variable.DefaultValue.SetValue(variable.Kind, uris.ToText(";"));
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                //group
                case 712: //multi or single uris
                    // A list variable opens the multi-group search, a String variable opens the
                    // single workgroup picker, and any other kind opens nothing and returns false.
                    if (variable.Kind == ValueKind.List)
                    {
                        if (ResModule.Manager.Tools.ShowSearchGroups(null) == DialogResult.OK)
                        {
                            var uris = ResModule.Manager.Tools.SelUris;
                            if (variable.Kind == ValueKind.List)
                                variable.DefaultValue.SetValue(ValueKind.List, new Values(from sv in uris select new Value(sv)));
                            SyncPropertyValue(item, syncErrorList);
                            return true;
                        }
                    }
                    else if (variable.Kind == ValueKind.String && ResModule.Manager.Security.ShowSelectWorkgroup(SelectOption.Single) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Security.SelWorkgroup.Uri);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                //template
                case 1202: //multi or single uris
                    // A list variable opens the template search, and any other kind opens the
                    // single template picker.
                    if (variable.Kind == ValueKind.List)
                    {
                        if (ResModule.Manager.Tools.ShowSearchTemplates(null) == DialogResult.OK)
                        {
                            var uris = ResModule.Manager.Tools.SelUris;
                            if (variable.Kind == ValueKind.List)
                                variable.DefaultValue.SetValue(ValueKind.List, new Values(from sv in uris select new Value(sv)));
                            SyncPropertyValue(item, syncErrorList);
                            return true;
                        }
                    }
                    else if (ResModule.Manager.Types.ShowSelectTemplate(null) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Types.SelTemplate.Uri);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 916: //transform
                    if (ResModule.Manager.Types.ShowSelectType(MetaType.Transforms) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Types.SelTransform.Uri);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 1134: //calendar type
                    if (ResModule.Manager.Types.ShowSelectType(MetaType.CalendarTypes) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Types.SelCalendarType.Uri);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 1136: //cron
                    // The cron and range pickers are seeded with the item's current text.
                    if (ResModule.Manager.Dialogs.ShowSelectCronRule(item.Value.ToString(), CronRuleOption.None) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Dialogs.SelCronRule);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 1404: //range from config.xml
                    if (ResModule.Manager.Dialogs.ShowSelectRange(item.Value.ToString()) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Dialogs.SelRangeUri.GetOriginalUri());
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 1401: //date picker
                    if (ResModule.Manager.Dialogs.ShowPickDateTime(new DateTimeCriteria(item.Value)) == DialogResult.OK)
                    {
                        // Dates are stored through DateValue rather than SetValue.
                        variable.DefaultValue.DateValue = ResModule.Manager.Dialogs.SelStartDate;
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
                case 1124: //data file
                    if (ResModule.Manager.Types.ShowSelectType(QuickType.DataContentFiles) == DialogResult.OK)
                    {
                        variable.DefaultValue.SetValue(variable.Kind, ResModule.Manager.Types.SelDataContentFile.Code);
                        SyncPropertyValue(item, syncErrorList);
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Creates a string item captioned with the variable name. Tag holds the variable, because
        /// ExecButtonCmd and SyncPropertyValue read it back from there. In-place buttons are chosen
        /// by Kind and Category.
        /// </summary>
        internal static PropertyGridItem AddVariable(PropertyGridItem parent, Variable variable)
        {
            PropertyGridItem item = parent.AddChildItem(PropertyItemType.PropertyItemString, variable.Name, Type.Missing);
            item.Description = ResModule.LoadResString(124, variable.Type, variable.DisplayDescription);
            // List values are constrained in the editor.
            item.ConstraintEdit = (variable.Kind == ValueKind.List);

            switch (variable.Kind)
            {
                case ValueKind.String:
                    switch (variable.Category)
                    {
                        case ValueCategory.Model: //model
                            PropertyGridInplaceButton button = item.InplaceButtons.Add(1204);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Model";
                            break;
                        case ValueCategory.Group: //group
                            button = item.InplaceButtons.Add(712);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Group";
                            break;
                        case ValueCategory.Template: //template
                            button = item.InplaceButtons.Add(1202);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Template";
                            break;
                        case ValueCategory.Transform: //transform
                            button = item.InplaceButtons.Add(916);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Transform";
                            break;
                        case ValueCategory.Range: //config;
                            button = item.InplaceButtons.Add(1404);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Range";
                            break;
                        case ValueCategory.Calendar: //calendar type
                            button = item.InplaceButtons.Add(1134);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Calendar";
                            break;
                        case ValueCategory.DataFile: //data file
                            button = item.InplaceButtons.Add(1124);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Data File";
                            break;
                        case ValueCategory.CronRule: //cron rule
                            button = item.InplaceButtons.Add(1136);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Cron Expression";
                            break;
                        case ValueCategory.Password: //password
                            item.PasswordMask = true;
                            break;
                    }
                    break;
                case ValueKind.List:
                    switch (variable.Category)
                    {
                        case ValueCategory.Model: //model
                            PropertyGridInplaceButton button = item.InplaceButtons.Add(1204);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Models";
                            break;
                        case ValueCategory.Group: //group
                            button = item.InplaceButtons.Add(712);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Groups";
                            break;
                        case ValueCategory.Template: //template
                            button = item.InplaceButtons.Add(1202);
                            button.IconIndex = 1778;
                            button.Tooltip = "Select Templates";
                            break;
                    }
                    break;
                case ValueKind.Boolean:
                    // Three choices, empty, True and False, so a boolean can also be cleared.
                    item.Constraints.Add(String.Empty, Type.Missing);
                    item.Constraints.Add(Boolean.TrueString, Type.Missing);
                    item.Constraints.Add(Boolean.FalseString, Type.Missing);
                    break;
                case ValueKind.Date:
                    PropertyGridInplaceButton button2 = item.InplaceButtons.Add(1401);
                    button2.IconIndex = 1778;
                    button2.Tooltip = "Select Date and Time";
                    break;
            }
            // Every item ends with the Configure Value button (Id 500), added after any
            // kind-specific button.
            PropertyGridInplaceButton button3 = item.InplaceButtons.Add(500);
            button3.IconIndex = 1779;
            button3.Tooltip = "Configure Value";

            item.Tag = variable;
            // This first text is replaced by SetPropertyValue below with the default value's text.
            item.Value = variable.ToString();

            if (variable.HasUIHandler)
                item.Flags = 0;

            SetPropertyValue(item, variable);

            return item;
        }

        /// <summary>
        /// item.Tag must hold the Variable, since the next overload reads its DefaultValue; the
        /// error list is resynced unless told otherwise.
        /// </summary>
        internal static void SyncPropertyValue(PropertyGridItem item, bool syncErrorList = true)
        {
            SyncPropertyValue(item, item.Tag as Variable, syncErrorList);
        }

        internal static void SyncPropertyValue(PropertyGridItem item, Variable variable, bool syncErrorList = true)
        {
            SetPropertyValue(item, variable);
            if (syncErrorList)
                ResModule.SyncErrorList();
        }

        internal static void SetPropertyValue(PropertyGridItem item, Argument argument)
        {
            // An argument shows its Value the same way a variable shows its DefaultValue.
            SetPropertyValue(item, argument.Value);
        }

        internal static void SetPropertyValue(PropertyGridItem item, Variable variable)
        {
            SetPropertyValue(item, variable.DefaultValue);
        }

        internal static void SetPropertyValue(PropertyGridItem item, Value value)
        {
            try
            {
                // A null value shows as an empty string, and any exception from the grid is
                // swallowed, leaving the previous text in place.
                item.Value = (value != null ? value.ToString() : null) ?? String.Empty;
            }
            catch
            {
                //make sure will not break
            }
        }
        #endregion
    }
}
