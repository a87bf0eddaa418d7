namespace ObteTo.Gdm.Workflow.Steps
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using AxXtremePropertyGrid;
	using Base;
	using Core;
	using ObteTo.Gdm.Extensibility;
	using MindFusion.Diagramming;
	using Workflow.API;
	using JbpmXml;

	/// <summary>
	/// This class represents a sub-workflow step, i.e. another workflow project that is attached to the current step.
	/// </summary>
	[Serializable]
    internal class SubWorkflowStep : AbstractStep
    {
        #region - Properties -

        /// <summary>
        /// Holds the invoked workflow's name. It is set from the workflow in GetDiagramItem and
        /// copied in CopyFrom.
        /// </summary>
        private string _Definition;
        /// <summary>
        /// Gets the value of the owner workflow name of this step.
        /// </summary>
        /// <value>The value of the owner workflow name of this step.</value>
        public string Definition => _Definition;

        #endregion - Properties -
        #region - AbstractStep Members -

        public override bool Validate(TableNode table, ErrorListContext info)
			=> true;

		/// <summary>
		/// Creates a memberwise clone of this step.
		/// </summary>
		/// <returns>Exact copy of the current step.</returns>
		public override AbstractStep Clone()
		{
			return new SubWorkflowStep(this);
		}

		/// <summary>
		/// Copies all the values from the supplied step instance to the current one.
		/// </summary>
		/// <param name="step">The base instance to be used as base.</param>
		public override void CopyFrom(AbstractStep step)
		{
			base.CopyFrom(step);
			// Steps of other types copy only the base members and leave the definition unchanged.
			if (!(step is SubWorkflowStep)) return;
			SubWorkflowStep clone = (SubWorkflowStep)step;
			_Definition = clone.Definition;
		}

		/// <summary>
		/// Performs any additional operation before assigning a new object to the <see cref="AbstractStep.Tag" /> property
		/// of the <see cref="TableNode" />.
		/// </summary>
		internal override void Populate(AxPropertyGrid control)
		{
			base.Populate(control);
			// Item 833 must already exist as a category created by base.Populate. FindItem
			// returning null would throw here.
			var item = control.FindItem(833).AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Definition", UriBase.GetUri("workflow", Definition));
			item.Description = "Associated workflow";
			item.ReadOnly = true;
			if (HasInputs)
				PopulateInputs(control);
		}

		/// <summary>
		/// Gets the current step as base of a new <see cref="TableNode" /> instance.
		/// </summary>
		/// <returns>New <see cref="TableNode" /> instance associated with this step.</returns>
		public override DiagramNode GetDiagramItem()
		{
			// Cancelling the workflow picker yields a null node, so callers must handle null.
			if (ResModule.Manager.ShowSelectWorkflow(null) != DialogResult.OK)
				return null;
			return GetDiagramItem(ResModule.Manager.GetWorkflow(ResModule.Manager.SelWorkflow.Id));
		}

		/// <summary>
		/// Synchronizes the data of this instance with a <see cref="JbpmXml.InvokeWorkflow" /> instance.
		/// </summary>
		/// <param name="workflow"><see cref="JbpmXml.InvokeWorkflow" /> delegate.</param>
		public void Synchronize(InvokeWorkflow workflow)
		{
			Inputs = new Gdm.Workflow.API.Variables(workflow.Inputs);
			Outputs = new Gdm.Workflow.API.Variables(workflow.Outputs);
		}

		/// <summary>
		/// Gets the current step as base of a new <see cref="TableNode" /> instance.
		/// </summary>
		/// <param name="workflow">Workflow instance to be analyzed.</param>
		/// <returns>New <see cref="TableNode" /> instance associated with this step.</returns>
		public DiagramNode GetDiagramItem(Gdm.Workflow.API.Workflow workflow)
		{
			if (workflow != null)
			{
				// A name already set, as when building from a stored process, is kept. Only a new
				// step gets a unique name and the workflow's description.
				if (string.IsNullOrEmpty(Name))
				{
					Name = ResModule.ActiveStepFactory.FindNextName(workflow.Name);
					Description = workflow.Description;
				}
				_Definition = workflow.Name;
				// Inputs and outputs already taken from the stored invocation take precedence over
				// the workflow's declared ones.
				if (!HasInputs)
					Inputs = workflow.Inputs;
				if (!HasOutputs)
					Outputs = workflow.Outputs;
				// Each end of the invoked workflow becomes a transition. Calling this twice would
				// append duplicate transitions.
				ParseWorkflow(workflow.Text);
			}
			var node = (TableNode)base.GetDiagramItem();
			// Anchors must be added after the transitions are parsed, because each transition
			// needs an anchor for links to attach to.
			AddAnchors(node, Transitions);
			return node;
		}

		/// <summary>
		/// Parses the workflow text and extracts the ends name (which behave as transitions).
		/// </summary>
		/// <param name="text">Workflow text.</param>
		private void ParseWorkflow(string text)
		{
			var process = Gdm.Workflow.JbpmXml.Process.Deserialize(text);
			Transitions.AddRange(process.Ends.Select(node => node.Name));
		}

        /// <summary>
        /// Serializes the associated node from the diagram into the supplied process.
        /// </summary>
        /// <param name="process">Associated Process instance.</param>
        /// <param name="table">Node who's values should be serialized.</param>
        public override void Serialize(Gdm.Workflow.JbpmXml.Process process, TableNode table)
        {
            // The list is created lazily, so a process deserialized without sub-workflows can
            // still accept one.
            if (process.SubWorkflows == null) process.SubWorkflows = new System.Collections.Generic.List<InvokeWorkflow>();
            process.SubWorkflows.Add(GetSubWorkflow(table));
        }

        /// <summary>
        /// Serializes a single instance of a diagram into a raw XML string.
        /// </summary>
        /// <param name="table">Node who's values should be serialized.</param>
        /// <returns>String containing the XML data.</returns>
        public override string ToXml(TableNode table)
        {
            return GetSubWorkflow(table).ToXml();
        }

		/// <summary>
		/// Gets a new <see cref="InvokeWorkflow" /> instance filled with the values retrieved from the
		/// data structure from the current node and the diagram that owns it.
		/// </summary>
		/// <param name="table">Node who's values were used.</param>
		/// <returns>Newly created action instance.</returns>
		private InvokeWorkflow GetSubWorkflow(TableNode table)
		{
			var workflow = new InvokeWorkflow
			{
				Name = Name,
				Definition = _Definition,
				Description = Description,
				Inputs = Inputs.ToInputs(),
				Transitions = SerializeTransitions(table)
			};
			return workflow;
		}
		#endregion - AbstractStep Members -

		#region - Auxiliary Methods -

		/// <summary>
		/// Initializes the current instance with the default values.
		/// </summary>
		internal override void Initialize()
        {
            base.Initialize();
            LightColor = System.Drawing.Color.LightGray;
            DarkColor = System.Drawing.Color.White;
        }
        #endregion - Auxiliary Methods -

        #region - Constructor -

        /// <summary>
        /// Creates a new instance of the <see cref="SubWorkflowStep" /> class.
        /// </summary>
        public SubWorkflowStep() { }

        /// <summary>
        /// Creates a new instance of the <see cref="SubWorkflowStep" /> class.
        /// </summary>
        public SubWorkflowStep(AbstractStep step) : base(step) { }

        #endregion - Constructor -
    }
}
