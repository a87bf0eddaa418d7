namespace ObteTo.Gdm.Workflow.Steps
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Core;
	using MindFusion.Diagramming;
	using MindFusion.Diagramming.Layout;
	using MindFusion.Drawing;
	using Workflow.API;
	using JbpmXml;

	/// <summary>
	/// This class is responsible for parsing a <see cref="Gdm.Workflow.JbpmXml.Process"/> instance and synchronizing 
	/// a <see cref="Diagram"/> with it by using <c>Step</c> instances.
	/// </summary>
	internal class StepFactory
	{
		#region - Private fields -

		// The manager instance.
		private readonly WorkflowManager _Manager;

		// Active diagram instance.
		private readonly Diagram _Diagram;

		#endregion - Private fields -

		#region - Public API -

		/// <summary>
		/// Creates a new step from the supplied <see cref="Activity"/>.
		/// </summary>
		/// <param name="activity">Instance to be converted.</param>
		/// <param name="deployment">Deployment associated with the activity.</param>
		public AbstractStep CreateStep(Activity activity, string deployment)
		{
			if (activity == null)
				return null;
			AbstractStep step = null;
			var name = activity.Name;
			var intAppend = 1;
			// Bumps the suffix until no node caption matches; with "Mail1" and "Mail2" present, a
			// base name of "Mail" yields "Mail3". A step name therefore always carries a numeric
			// suffix, even when the plain name is free.
			for (; FindTable(name + intAppend) != null; intAppend++) { }
			if (activity is API.Task)
				step = new TaskStep(name + intAppend);
			else if (activity is API.Action)
			{
				step = new ActionStep(name + intAppend, activity.Name, deployment)
				{
					Settings = ((API.Action)activity).Settings.Clone(),
					ClassName = ((API.Action)activity).ClassName
				};
				// The internal name is the last segment of the class name with its first letter
				// upper-cased, so "a.b.sendMail" becomes "SendMail". A name without a dot is kept
				// exactly as it is.
				var intName = ((API.Action)activity).ClassName;
				if (intName != null && intName.Contains("."))
				{
					intName = intName.Substring(intName.LastIndexOf(".", StringComparison.Ordinal) + 1);
					intName = intName.Substring(0, 1).ToUpper() + intName.Substring(1);
				}
				step.InternalName = intName;
			}
			// Only Task and Action activities produce a step, so any other activity type returns
			// null here.
			if (step == null)
				return null;
			step.Description = activity.Description;
			// Transitions, inputs and outputs are copied only when present, which leaves the
			// step's own defaults in place otherwise. The clones keep later edits from reaching
			// the shared activity definition.
			if (activity.HasTransitions)
				step.Transitions = activity.Transitions.Clone();
			if (activity.HasInputs)
				step.Inputs = activity.Inputs.Clone();
			if (activity.HasOutputs)
				step.Outputs = activity.Outputs.Clone();
			return step;
		}

		/// <summary>
		/// Converts the specified <see cref="Gdm.Workflow.JbpmXml.Fork" /> definition into an instance 
		/// of <see cref="ForkStep" /> type.
		/// </summary>
		/// <param name="fork">The <see cref="Gdm.Workflow.JbpmXml.Fork" /> instance to be converted.</param>
		public AbstractStep CreateStep(Fork fork)
		{
			if (fork == null)
				return null;
			var name = fork.Name;
			var intAppend = 1;
			for (; FindTable(name + intAppend) != null; intAppend++) { }
			var step = new ForkStep(name + intAppend) { Description = fork.Description };
			// The fork's default transitions are replaced, so the step ends up with exactly the
			// names taken from the definition, in the same order.
			step.Transitions.Clear();
			step.Transitions.AddRange(fork.Transitions.Select(t => t.Name));
			return step;
		}

		/// <summary>
		/// Converts the specified <see cref="Gdm.Workflow.JbpmXml.Join" /> definition into an instance 
		/// of <see cref="JoinStep" /> type.
		/// </summary>
		/// <param name="join">The <see cref="Gdm.Workflow.JbpmXml.Join" /> instance to be converted.</param>
		public AbstractStep CreateStep(Join join)
		{
			if (join == null)
				return null;
			var name = join.Name;
			var intAppend = 1;
			for (; FindTable(name + intAppend) != null; intAppend++) { }
			var step = new JoinStep(name + intAppend) { Description = join.Description };
			step.Transitions.Clear();
			// The join's transitions are replaced by the definition's transition names, in the
			// same order.
			step.Transitions.AddRange(join.Transitions.Select(t => t.Name));
			return step;
		}

		public bool InitializeDiagram()
		{
			if (_Diagram == null)
				return false;
			// The diagram counts as initialized only when a "Start" node exists and its step has a
			// name. Without one, the result depends only on whether the diagram carries a tag.
			var stepStart = FindTable("Start")?.Tag as AbstractStep;
			if (stepStart == null)
				return _Diagram.Tag != null;
			try
			{
				// The summed count must not be int.MinValue or int.MaxValue. Any exception raised
				// while reading the collections is treated as not initialized.
				return !(stepStart.Transitions.Count + stepStart.Inputs.Count
				    + stepStart.Outputs.Count).IsMinOrMax() && stepStart.Name != null;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Searches the management for a specific action.
		/// </summary>
		/// <param name="deployment">Deployment containing the action.</param>
		/// <param name="action">Action name.</param>
		/// <returns>Action instance or null if not found.</returns>
		public API.Action FindAction(string deployment, string action)
		{
			return _Manager.Deployments.FindAction(deployment, action);
		}

		/// <summary>
		/// Searches within the managed <see cref="Diagram"/> for a node whose Caption equals the supplied name.
		/// </summary>
		/// <param name="name">Name to be searched.</param>
		/// <returns>Found node instance or null if not equal.</returns>
		public TableNode FindTable(string name)
		{
			// Caption.Equals throws when a table node has a null caption. The comparison is
			// ordinal and case-sensitive, so "end" does not match "End".
			return _Diagram.Items.Cast<DiagramItem>()
				.Where(item => item is TableNode && ((TableNode)item).Caption.Equals(name)).Cast<TableNode>().FirstOrDefault();
		}

		/// <summary>
		/// Searches within the managed <see cref="Diagram"/> for a node whose Tag property equals the supplied <see cref="AbstractStep"/> a instance.
		/// </summary>
		/// <param name="step">Step to be searched.</param>
		/// <returns>Found node instance or null if not equal.</returns>
		public TableNode FindTable(AbstractStep step)
		{
			return _Diagram.Items.Cast<DiagramItem>()
				.Where(item => item is TableNode && item.Tag != null && item.Tag == step).Cast<TableNode>().FirstOrDefault();
		}

		/// <summary>
		/// Computes a non-existent name based on the supplied value.
		/// </summary>
		/// <param name="name">Base name to be tested.</param>
		public string FindNextName(string name)
		{
			int intAppend;
			// This goes through the active factory from ResModule rather than this instance, so
			// the uniqueness check runs against whichever diagram is active at the moment.
			for (intAppend = 1; ResModule.ActiveStepFactory.FindTable(name + intAppend) != null; intAppend++) { }
			return name + intAppend;
		}

		/// <summary>
		/// Synchronizes the supplied <see cref="Gdm.Workflow.JbpmXml.Process" /> instance with a <see cref="Diagram" />.
		/// </summary>
		/// <param name="process">The <see cref="Gdm.Workflow.JbpmXml.Process" /> instance delegate.</param>
		/// <param name="workflow">WorkflowStep instance delegate.</param>
		/// <remarks>Only the steps associated with actions and tasks are updated.</remarks>
		internal void SyncDiagram(Gdm.Workflow.JbpmXml.Process process, WorkflowStep workflow)
		{
			// The inputs and outputs are both cleared before the new values are appended.
			workflow.Inputs.Clear();
			workflow.Outputs.Clear();

			// A failure part way through leaves the inputs partly filled, and the exception is
			// dropped.
			try
			{
				workflow.Inputs.AddRange(process.Inputs.Select(type => type.ToVariable()));
				workflow.Outputs.AddRange(process.Outputs.Select(type => type.ToVariable()));
			}
			catch { }

			foreach (var node in _Diagram.Nodes)
			{
				// Check if it is an Action Node
				if (node.Tag is ActionStep)
				{
					try
					{
						var action =
							GwfGlobals.Find(process.Actions, ((ActionStep)node.Tag).Name);
						// continue skips to the next node, so an action missing from the process
						// leaves that node's step untouched.
						if (action == null) continue;
						var acDef = FindAction(action.Deployment, action.Definition);
						var stepDef = (ActionStep)node.Tag;
						if (acDef == null) continue;
						// The cloned definition is filled and then assigned to the step, so the
						// values set here never reach the shared definition held by the manager.
						acDef = acDef.Clone();
						foreach (var variable in acDef.Inputs)
							variable.SetValue(GwfGlobals.Find(action.Inputs, variable.Name));
						foreach (var variable in acDef.Outputs)
							variable.SetValue(GwfGlobals.Find(action.Outputs, variable.Name));
						// Settings take their values from the action's inputs, because the process
						// stores settings and inputs together.
						foreach (var variable in acDef.Settings)
							variable.SetValue(GwfGlobals.Find(action.Inputs, variable.Name));
						stepDef.Inputs = acDef.Inputs;
						stepDef.Outputs = acDef.Outputs;
						stepDef.Settings = acDef.Settings;
					}
					catch { }
				}
				// Check if it is a Task Node
				if (node.Tag is TaskStep)
				{
					try
					{
						var task = GwfGlobals.Find(process.Tasks, ((TaskStep)node.Tag).Name);
						if (task == null) continue;
						// A fresh Task is used only as a container. The task step's inputs are
						// fully replaced by the inputs declared on the process task.
						var taskAction = new API.Task();
						taskAction.Inputs.AddRange(task.Inputs.Select(var => new Gdm.Workflow.API.Variable(var)));
						((TaskStep)node.Tag).Inputs = taskAction.Inputs;
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Builds a new <see cref="Diagram" /> from the supplied <see cref="Gdm.Workflow.JbpmXml.Process" /> instance.
		/// </summary>
		/// <param name="process">The <see cref="Gdm.Workflow.JbpmXml.Process" /> instance delegate.</param>
		internal void BuildDiagram(Gdm.Workflow.JbpmXml.Process process)
		{
			// Clears the diagram contents
			_Diagram.ClearAll();

			// Adds the start node
			var nodeStart = new StartStep().GetDiagramItem();
			nodeStart.Move(10, 10);
			_Diagram.Items.Add(nodeStart);

			// Adds the actions
			foreach (var action in process.Actions)
			{
				try
				{
					var actionDef = FindAction(action.Deployment, action.Definition);
					// CreateStep appends a numeric suffix, and the name is then overwritten with
					// the stored name, so later transition lookups by name match the definition.
					if (!(CreateStep(actionDef, action.Deployment) is ActionStep stepBase)) continue;
					stepBase.Name = action.Name;
					stepBase.Description = action.Description;
					stepBase.Synchronize(action);
					var node = stepBase.GetDiagramItem();
					_Diagram.Items.Add(node);
				}
				catch { }
			}

			// Adds the forks
			foreach (var fork in process.Forks)
			{
				if (!(CreateStep(fork) is ForkStep step)) continue;
				step.Name = fork.Name;
				step.Description = fork.Description;
				step.Synchronize(fork);
				var node = step.GetDiagramItem();
				_Diagram.Items.Add(node);
			}

			// Adds the joins.
			foreach (var join in process.Joins)
			{
				if (!(CreateStep(join) is JoinStep step)) continue;
				step.Name = join.Name;
				step.Description = join.Description;
				step.Synchronize(join);
				var node = step.GetDiagramItem();
				_Diagram.Items.Add(node);
			}

			// Adds the tasks
			foreach (var task in process.Tasks)
			{
				try
				{
					var taskDef = new API.Task();
					// The empty Task only selects the TaskStep branch. The name, description and
					// data all come from the stored task.
					if (!(CreateStep(taskDef, string.Empty) is TaskStep step)) continue;
					step.Name = task.Name;
					step.Description = task.Description;
					step.Synchronize(task);
					var node = step.GetDiagramItem();

					_Diagram.Items.Add(node);
				}
				catch { }
			}

			// Adds the subworkflows.
			var sorted = new SortedList<string, Gdm.Workflow.API.Workflow>(1);
			foreach (var subWflow in process.SubWorkflows)
			{
				try
				{
					var step = new SubWorkflowStep { Name = subWflow.Name, Description = subWflow.Description };
					step.Synchronize(subWflow);
					var uri = UriBase.GetUri("workflow", subWflow.Definition);
					if (!sorted.ContainsKey(uri))
						sorted.Add(uri, _Manager.WorkflowAPI.GetWorkflow(uri));
					var node = step.GetDiagramItem(sorted[uri]);
					_Diagram.Items.Add(node);
				}
				catch { }
			}

			// Add the ends node
			if (process.Ends.Count > 0)
			{
				foreach (var end in process.Ends)
				{
					try
					{
						var node = new EndStep() { Name = end.Name, Description = end.Description, Type = (int)end.Type }.GetDiagramItem();
						_Diagram.Items.Add(node);
					}
					catch { }
				}
			}
			else
			{
				var nodeEnd = new EndStep().GetDiagramItem();
				nodeEnd.Move(10f, 100f);
				_Diagram.Items.Add(nodeEnd);
			}

			// Adds the links between the nodes.
			try
			{
				// All link creation happens only after every node exists, because links are
				// resolved by node caption. Only the first start transition is drawn.
				var start = process.Start;
				if (start.Transitions.Count > 0)
				{
					var to = start.Transitions[0];
					var nodeEnd = FindTable(to.To);
					if (nodeEnd != null)
					{
						// The start node is created before ClearAll's results can be repopulated
						// and is the only node not looked up by name.
						var linkStart = _Diagram.Factory.CreateDiagramLink((TableNode)nodeStart, 0, nodeEnd, 0);
						_Diagram.Items.Add(linkStart);
					}
				}
				// Adds the anchors from the actions' transitions.
				foreach (var action in process.Actions)
					AddTransitions(action.Name, action.Transitions);
				// Adds the anchors from the forks' transitions.
				foreach (var fork in process.Forks)
					AddTransitions(fork.Name, fork.Transitions);
				// Adds the anchors from the joins' transitions.
				foreach (var join in process.Joins)
					AddTransitions(join.Name, join.Transitions);
				// Adds the anchors from the tasks' transitions.
				foreach (var task in process.Tasks)
					AddTransitions(task.Name, task.Transitions);
				// Adds the anchors from the sub-workflows' transitions.
				foreach (var process1 in process.SubWorkflows)
					AddTransitions(process1.Name, process1.Transitions);
			}
			catch { }
		}

		/// <summary>
		/// If the supplied transition is valid, creates a new link from the <value>originName</value> node's transition index to the target node.
		/// </summary>
		/// <param name="originName">Name of the node.</param>
		/// <param name="transitions">List of transitions to be analyzed.</param>
		private void AddTransitions(string originName, IEnumerable<TransitionType> transitions)
		{
			foreach (var transition in transitions)
			{
				try
				{
					// The origin is looked up again for each transition. Nodes whose Tag is null,
					// such as unresolved ones, get no outgoing links.
					var nodeFrom = FindTable(originName);
					if (nodeFrom?.Tag == null) continue;
					var index = ((AbstractStep)nodeFrom.Tag).GetTransition(nodeFrom, transition.Name);
					var nodeTo = FindTable(transition.To);
					// A target "end" in any letter case falls back to the default "End" node when
					// no node carries that exact caption.
					if (nodeTo == null && transition.To.ToLower().Equals("end"))
						nodeTo = FindTable("End");
					if (nodeTo != null)
						_Diagram.Items.Add(_Diagram.Factory.CreateDiagramLink(nodeFrom, index, nodeTo, 0));
				}
				catch { }
			}
		}

	    /// <summary>
		/// Performs a layout arrange of the <see cref="Diagram"/> nodes alongside its links.
		/// </summary>
		/// <param name="autoRoute">if set to <c>true</c> [automatic route].</param>
		internal void ArrangeLayout(WorkflowLayout style, bool autoRoute = false)
		{
			// FlowchartLayout is the fallback for any style value the switch does not list.
			Layout layout = new FlowchartLayout();

			switch (style)
			{
				case WorkflowLayout.Anneal:
					layout = new AnnealLayout();
					break;
				case WorkflowLayout.Circular:
					layout = new CircularLayout();
					break;
				case WorkflowLayout.Flow:
					layout = new FlowLayout();
					break;
				case WorkflowLayout.FlowChart:
					layout = new FlowchartLayout();
					break;
				case WorkflowLayout.Grid:
					layout = new GridLayout();
					break;
				case WorkflowLayout.Layered:
					layout = new LayeredLayout();
					break;
				case WorkflowLayout.Orthogonal:
					layout = new OrthogonalLayout();
					break;
				case WorkflowLayout.Spring:
					layout = new SpringLayout();
					break;
				case WorkflowLayout.Topological:
					layout = new TopologicalLayout();
					break;
				case WorkflowLayout.Tree:
					layout = new TreeLayout();
					break;
			}
			layout.Arrange(_Diagram);
			Refresh(autoRoute);
		}

		/// <summary>
		/// Reverses the anchors in every selected <see cref="TableNode"/> on the selection list of the <see cref="Diagram"/>.
		/// </summary>
		internal void ReverseLayout(bool autoRoute = false)
		{
			foreach (var node in _Diagram.Selection.Nodes.Cast<DiagramNode>().Where(p => p is TableNode))
			{
				AbstractStep.SetReverseAnchors((TableNode)node);
				// Moving a node to its own position makes the attached links recompute against the
				// reversed anchors.
				node.Move(node.Bounds.X, node.Bounds.Y);
			}
			_Diagram.ResizeToFitItems(12f);
			if (autoRoute) AutoRoute();
		}

		/// <summary>
		/// Re-routes the associated <see cref="Link"/> instances on the <see cref="Diagram"/>.
		/// </summary>
		internal void AutoRoute()
		{
			_Diagram.LinkRouter.RouteLinks(_Diagram.Links);
		}
		/// <summary>
		/// Tries to refresh the diagram and it's contents.
		/// </summary>
		/// <param name="autoRoute">if set to <c>true</c> all the links are re-routed.</param>
		internal void Refresh(bool autoRoute = false)
		{
			try
			{
				foreach (var node in _Diagram.Nodes)
				{
					// Moves the node to help the algorithm.
					node.Move(node.Bounds.X, node.Bounds.Y);
					// Sorts the zOrder
					node.ZBottom();
				}
				// Page bounds are fitted with a 12-unit margin before routing, so routed links
				// have room around the nodes.
				_Diagram.ResizeToFitItems(12f);
				if (autoRoute)
					AutoRoute();
			}
			catch { }
		}

		/// <summary>
		/// Clears the current selection and resizes the page rectangle to the diagram.
		/// </summary>
		internal void SelectDiagram()
		{
			_Diagram.ResizeToFitItems(5f, true);
			_Diagram.Selection.Nodes.Clear();
		}

		/// <summary>
		/// Sets a new pen to every <see cref="MindFusion.Diagramming.DiagramLink"/> instance in the <see cref="Diagram"/>.
		/// </summary>
		/// <param name="pen">New pen instance, null unsets the pen.</param>
		internal void SetLinksColor(Pen pen)
		{
			foreach (DiagramLink link in _Diagram.Links)
				link.Pen = pen;
		}

		/// <summary>
		/// Initializes the diagram with a new start and end node.
		/// </summary>
		internal void InitializeNewDiagram()
		{
			var nodeStart = new StartStep().GetDiagramItem();
			nodeStart.Move(10, 10);
			_Diagram.Items.Add(nodeStart);
			var nodeEnd = new EndStep().GetDiagramItem();
			nodeEnd.Move(10f, 100f);
			_Diagram.Items.Add(nodeEnd);
		}

		#endregion - Public API -

		#region - Constructors -

		/// <summary>
		/// Initializes a new instance of the <see cref="StepFactory"/> class.
		/// </summary>
		/// <param name="manager">WorkflowManager instance delegate.</param>
		/// <param name="diagram">Diagram instance.</param>
		public StepFactory(WorkflowManager manager, Diagram diagram)
		{
			_Manager = manager;

			_Diagram = diagram;
		}

		#endregion - Constructors -
	}
}
