/*
 * Represents a workflow step that runs an activity found by deployment and definition. It holds
 * that activity's settings alongside the inputs and outputs kept by the base step. GetAction
 * resolves the activity through the active step factory, and SyncVariables uses it to add any
 * missing settings, inputs and outputs before Populate fills the property grid. Grid edits to the
 * settings category come back through OnValueChanged. Validate checks links, required variables
 * and expression references against the outputs of other steps in the active designer. Serialize
 * and ToXml write the step as a JbpmXml action, with settings and inputs merged into one input
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Extensibility;
using Ixbetia.WinACL;
using XtremePropertyGrid;
using MindFusion.Diagramming;
using ObteTo.Gdm.Base;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Workflow.Steps
{
	/// <summary>
	/// Encapsulates workflow step data specific to an activity.
	/// </summary>
	[Serializable]
	internal class ActionStep : AbstractStep
	{
		private string _Definition;
		public string Definition
		{
			get { return _Definition; }
			set { _Definition = value; }
		}

		private string _Deployment;
		public string Deployment
		{
			get { return _Deployment; }
			set { _Deployment = value; }
		}

		private string _ClassName;
		public string ClassName
		{
			get { return _ClassName; }
			set { _ClassName = value; }
		}

		/// <summary>
		/// Starts empty, and every assignment in this class keeps it non-null, so members here use
		/// it without a null check.
		/// </summary>
		private Variables _Settings = new Variables();
		/// <summary>
		/// Gets or sets the settings to be passed to the activity; null is kept as an empty collection.
		/// </summary>
		public Variables Settings
		{
			get { return _Settings; }
			set { _Settings = value ?? new Variables(); }
		}

		public ActionStep(AbstractStep step)
			: base(step)
		{
		}

		public ActionStep(string name, string definition, string deployment)
			: base(name)
		{
			_Definition = definition;
			_Deployment = deployment;
		}

		public bool HasSettings
		{
			get
			{
				return Settings != null && Settings.Count > 0;
			}
		}

		public override AbstractStep Clone()
		{
			return new ActionStep(this);
		}

		public override void CopyFrom(AbstractStep step)
		{
			base.CopyFrom(step);

			if (!(step is ActionStep))
				return;

			ActionStep action = (ActionStep)step;

			_Definition = action.Definition;
			_Deployment = action.Deployment;
			_ClassName = action.ClassName;
			// Settings are cloned rather than shared so edits to the copy never change the source;
			// a null source gives the copy an empty collection.
			_Settings = action._Settings?.Clone() ?? new Variables();
		}

		/// <summary>
		/// Returns null when no step factory is active, or when the factory finds no action for
		/// this deployment and definition pair.
		/// </summary>
		public API.Action GetAction()
		{
			return ResModule.ActiveStepFactory?.FindAction(_Deployment, _Definition);
		}

		/// <summary>
		/// An action that cannot be resolved is treated as not testable.
		/// </summary>
		internal override bool IsTestEnabled
		{
			get
			{
				API.Action action = GetAction();

				return action != null ? action.TestEnabled : false;
			}
		}

		internal override void OnValueChanged(AxPropertyGrid control, _DPropertyGridEvents_ValueChangedEvent e)
		{
			// Grid items under the parent with id 904, the id Populate passes with Settings,
			// update the setting named by the item caption; all other edits go to the base step.
			if (e.item.Parent != null && e.item.Parent.Id == 904)
			{
				SetSettingValue(e.item.Caption, e.item.Value);
				ResModule.SyncErrorList();
			}
			else
			{
				base.OnValueChanged(control, e);
			}
		}

		public override bool Validate(TableNode table, ErrorListContext info)
		{
			// The non-short-circuit & runs every check even after one fails, so each problem
			// reaches the error list in one pass.
			bool bResult = ValidateIncomingLinks(table, info)
				& ValidateOutgoingLinks(table, info)
				& ValidateVariables(Settings, info)
				& ValidateVariables(Inputs, info)
				& ValidateStepValue(table, Inputs, info);

			return bResult;
		}

		/// <summary>
		/// Validates that all defined settings have a valid value.
		/// </summary>
		/// <returns>True if all is okay, false otherwise.</returns>
		private bool ValidateVariables(Variables variables, ErrorListContext info)
		{
			// A null collection has nothing to check and counts as valid.
			if (variables == null)
				return true;

			bool bResult = true;
			// Each required variable without a default value adds resource message 2003 as an
			// error, formatted with the variable and step names; optional variables and variables
			// with defaults pass.
			foreach (Variable variable in variables.Where(p => !p.IsOptional && !p.HasDefaultValue))
			{
				info.Add(ResModule.LoadResString(2003, variable.Name, Name), ErrorKind.Error);
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Checks expression-valued variables against the names that can be referenced: the
		/// workflow's input names plus "Step.Output" for every diagram step with outputs, so step
		/// Load with output Data yields "Load.Data".
		/// </summary>
		private bool ValidateStepValue(DiagramNode diagram, Variables variables, ErrorListContext info)
		{
			frmDesigner designer = ResModule.ActiveDesigner;
			// Without an active designer there is nothing to resolve against, so the check passes.
			if (designer == null)
				return true;

			WorkflowStep workflow = designer.Workflow;
			StringCollection results = new StringCollection(workflow.Inputs.Select(var => var.Name));

			using (IEnumerator<AbstractStep> e = designer.Diagram.Nodes.Cast<DiagramNode>().Select(node => (AbstractStep)node.Tag).Where(step => step.HasOutputs).GetEnumerator())
			{
				while (e.MoveNext())
				{
					AbstractStep step = e.Current;

					results.AddRange(step.Outputs.Select(var => step.Name + "." + var.Name));
				}
			}

			// The reference list is built before this test, so an empty variable set still walks
			// the diagram but then passes.
			if (variables == null || variables.Count == 0)
				return true;

			bool bResult = true;
			// A variable is reported only if it is of kind Expression and its default is a string
			// not found among the references. Optional ones add warning 2005, required ones add
			// error 2004, and only errors make the result false.
			foreach (Variable var in variables.Where(
				var => var.HasDefaultValue
					&& var.Kind == ValueKind.Expression
					&& var.DefaultValue.Kind == ValueKind.String
					&& !results.Contains(var.DefaultValue.ToString())))
			{
				if (var.IsOptional)
				{
					info.Add(ResModule.LoadResString(2005, var.Name, Name, var.DefaultValue.ToString()), ErrorKind.Warning);
				}
				else
				{
					info.Add(ResModule.LoadResString(2004, var.Name, Name, var.DefaultValue.ToString()), ErrorKind.Error);
					bResult = false;
				}
			}

			return bResult;
		}

		/// <summary>
		/// Checks the step name for validity.
		/// </summary>
		/// <param name="name">The step name being checked.</param>
		/// <returns>True if valid, false otherwise.</returns>
		private bool IsValidName(String name)
		{
			frmDesigner form = ResModule.ActiveDesigner;
			// With no active designer the name cannot clash and is accepted.
			if (form == null)
				return true;

			DiagramNodeCollection nodes = form.Diagram.Nodes;

			// Every step on the diagram, this one included, is compared; any match shows warning
			// 125 with the name and rejects it.
			if (nodes.Cast<DiagramNode>().Select(node => (AbstractStep)node.Tag).All(step => step.Name != name))
			{
				return true;
			}

			TaskDialog.Show(ResModule.LoadResString(125, name), TaskDialogIcon.Warning, TaskDialogButton.OK);
			return false;
		}

		internal override void DrawStep(DrawStepEventArgs e)
		{
			if (StepRenderer.EnableThemes)
			{
				StepRenderer.DrawRoundedRectangle(e);
				e.Graphics.DrawString(Name, e.Node.Font, SystemBrushes.WindowText, e.Bounds, StepRenderer.MiddleAlign);
			}
			else
				base.DrawStep(e);
		}

		internal override void DrawTransition(DrawTransitionEventArgs e)
		{
			if (StepRenderer.EnableThemes)
			{
				// With themes on, only column 2 is drawn, as an ellipse inset from the cell;
				// bounds of 10 by 10 give a 7 by 7 ellipse shifted 1 to the right.
				if (e.Column == 2)
				{
					RectangleF rc = e.Bounds;
					rc.X += 1.0f;
					rc.Width -= 3.0f;
					rc.Height -= 3.0f;

					e.Graphics.DrawEllipse(new Pen(Color.FromArgb(30, 30, 30), 0.3f), rc);
				}
			}
			else
				base.DrawTransition(e);
		}

		internal override void FitToContent(MindFusion.Diagramming.Diagram diagram, MindFusion.Diagramming.TableNode table)
		{
			if (StepRenderer.EnableThemes)
			{
				SizeF size = CalcMaxSize(diagram, table);
				// Adds 10 to the measured width and 8 in all to the height, and grows the caption
				// by 3; a 60 by 20 measure resizes the table to 70 by 28.
				size.Width += 10;
				table.CaptionHeight += 3;
				size.Height += 3;
				size.Height += 5;

				table.Resize(size.Width, size.Height);
			}
			else
				base.FitToContent(diagram, table);
		}

		internal override void Initialize(DiagramNode node)
		{
			if (StepRenderer.EnableThemes)
			{
				base.Initialize(node);
				// Themed action nodes can only be moved, not resized.
				node.EnabledHandles = AdjustmentHandles.Move;
			}
			else
				base.Initialize(node);
		}

		internal override void Populate(AxPropertyGrid control)
		{
			// Runs before base.Populate so that variables newly found in the deployment appear in
			// the grid.
			SyncVariables();

			base.Populate(control);

			// ClassName is added as a read-only child of the grid item with id 833.
			PropertyGridItem settings = control.FindItem(833);
			control.FindItem("Description").ReadOnly = true;

			// Class name
			PropertyGridItem className = settings.AddChildItem(PropertyItemType.PropertyItemString, "ClassName", ClassName);
			className.Description = "Classname for this action";
			className.ReadOnly = true;

			// Settings and Inputs categories are added only when they hold variables; the id 904
			// given here is what OnValueChanged matches to route setting edits.
			if (HasSettings)
				Populate(control, 904, "Settings", Settings);

			if (HasInputs)
				Populate(control, 1775, "Inputs", Inputs);
		}

		/// <summary>
		/// Keeps the instance variables in sync with the deployment.
		/// </summary>
		internal void SyncVariables()
		{
			// When the action cannot be resolved, nothing is synced and the current variables stay
			// as they are.
			API.Action action = GetAction();
			if (action == null)
				return;

			// Only variables missing by name are added, so values the user already set are kept.
			foreach (Variable variable in action.Settings.Where(vr => !_Settings.Contains(vr.Name)))
				_Settings.Add(variable.Clone());

			foreach (Variable variable in action.Inputs.Where(vr => !Inputs.Contains(vr.Name)))
				Inputs.Add(variable.Clone());

			// Variables already present are never removed or changed, even if the deployment no
			// longer defines them.
			foreach (Variable variable in action.Outputs.Where(vr => !Outputs.Contains(vr.Name)))
				Outputs.Add(variable.Clone());
		}

		internal void SetSettingValue(String name, Object value)
		{
			// The error list is refreshed only when SetValue returns true.
			if (_Settings.SetValue(name, value))
			{
				ResModule.SyncErrorList();
			}
		}

		/// <summary>
		/// Sets the step to the given values from the gdl action.
		/// </summary>
		public void Synchronize(JbpmXml.Action action)
		{
			// Inputs and outputs are replaced with new collections built from the source, while
			// settings, definition and deployment stay unchanged.
			Inputs = new Variables(action.Inputs);
			Outputs = new Variables(action.Outputs);
		}

		/// <summary>
		/// Sets the step to the given values from the given copy.
		/// </summary>
		public void Synchronize(ActionStep step)
		{
			Inputs = new Variables(step.Inputs);
			Outputs = new Variables(step.Outputs);
		}

		public override DiagramNode GetDiagramItem()
		{
			TableNode table = (TableNode)base.GetDiagramItem();
			// The tooltip is the deployment action's description, or null when there is no plugin
			// or no matching action.
			table.ToolTip = ResModule.Plugin?.Manager.Deployments.FindAction(_Deployment, _Definition)?.Description;
			return table;
		}

		public override void Serialize(JbpmXml.Process process, TableNode table)
		{
			// Appends to the process's action list, so each serialized action step adds one entry.
			process.Actions.Add(GetAction(table));
		}

		public override string ToXml(TableNode table)
		{
			return GetAction(table).ToXml();
		}

		private JbpmXml.Action GetAction(TableNode table)
		{
			// Builds the JbpmXml form from current state, with transitions taken from the links on
			// the given table.
			JbpmXml.Action step = new JbpmXml.Action();
			step.Name = Name;
			step.Description = Description;
			step.Definition = Definition;
			step.Deployment = Deployment;
			// Settings are written first and then inputs, in one input list.
			step.Inputs = Settings.ToInputs();
			step.Inputs.AddRange(Inputs.ToInputs());
			step.Outputs = Outputs.ToOutputs();
			step.Transitions = SerializeTransitions(table);

			return step;
		}

		internal override void Initialize()
		{
			base.Initialize();
			// The plain colors are set first and then replaced by the themed pair when themes are
			// on.
			LightColor = Color.LightBlue;
			DarkColor = Color.White;

			if (StepRenderer.EnableThemes)
			{
				LightColor = Color.PowderBlue;
				DarkColor = Color.GhostWhite;
			}
		}
	}
}
