namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Xml;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Serialises as the root element "workflow". Name and description come from NamedType as
	/// attributes, and the steps follow as repeated child elements.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot(ElementName="workflow")]
	public class Process : NamedType, IEntity<Process>, IReadOnlyEntity<Process>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Process>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Process>(json));
		}

		/// <summary>
		/// Hides NamedType.Clone so callers get a Process. A call made through a NamedType
		/// reference still reaches the base Clone.
		/// </summary>
		public new Process Clone()
		{
			Process obj = new Process();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// Copy the base first so Name and Description are set, and then the workflow-specific
		/// parts. Each list is rebuilt as a new List from the source's cloned contents, so the two
		/// workflows never share a list. A null source list becomes an empty list, which means the
		/// lists are never null after a copy. A null Start stays null.
		/// </summary>
		public virtual void CopyFrom( Process process )
		{
			base.CopyFrom(process);
			_Category = process.Category;
			_Image = process.Image;
			_Diagram = process.Diagram;
			_Start = process.Start != null ? process.Start.Clone() : null;
			// Actions is a List of the workflow's Action type, not the System delegate type of the
			// same name.
			_Actions = new System.Collections.Generic.List<Action>(process.Actions != null ? process.Actions.Clone() : new Action[0]);
			_Tasks = new System.Collections.Generic.List<Task>(process.Tasks != null ? process.Tasks.Clone() : new Task[0]);
			_Forks = new System.Collections.Generic.List<Fork>(process.Forks != null ? process.Forks.Clone() : new Fork[0]);
			_Joins = new System.Collections.Generic.List<Join>(process.Joins != null ? process.Joins.Clone() : new Join[0]);
			_Inputs = new System.Collections.Generic.List<SettingVariablesType>(process.Inputs != null ? process.Inputs.Clone() : new SettingVariablesType[0]);
			_Outputs = new System.Collections.Generic.List<SettingVariablesType>(process.Outputs != null ? process.Outputs.Clone() : new SettingVariablesType[0]);
			_SubWorkflows = new System.Collections.Generic.List<InvokeWorkflow>(process.SubWorkflows != null ? process.SubWorkflows.Clone() : new InvokeWorkflow[0]);
			_Ends = new System.Collections.Generic.List<End>(process.Ends != null ? process.Ends.Clone() : new End[0]);
		}

		public virtual void CopyTo( Process process )
		{
			process.CopyFrom(this);
		}

		/// <summary>
		/// DTD processing is ignored and the resolver is null, so no external document or entity is
		/// loaded while parsing. Malformed XML makes XmlSerializer throw InvalidOperationException.
		/// Null text throws ArgumentNullException from StringReader.
		/// </summary>
		public static Process Deserialize( string text )
		{
			XmlSerializer xs = new XmlSerializer(typeof(Process));
			XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			return (Process) xs.Deserialize(XmlReader.Create(new StringReader(text), settings));
		}

		/// <summary>
		/// A new workflow starts with an empty Start and empty lists. HasStart is therefore true on
		/// a fresh instance while every list Has* is false. The setters accept null, which the Has*
		/// checks allow for.
		/// </summary>
		private Start _Start = new Start();
		private System.Collections.Generic.List<Action> _Actions = new System.Collections.Generic.List<Action>();
		private System.Collections.Generic.List<Task> _Tasks = new System.Collections.Generic.List<Task>();
		private System.Collections.Generic.List<Fork> _Forks = new System.Collections.Generic.List<Fork>();
		private System.Collections.Generic.List<Join> _Joins = new System.Collections.Generic.List<Join>();
		private System.Collections.Generic.List<SettingVariablesType> _Inputs = new System.Collections.Generic.List<SettingVariablesType>();
		private System.Collections.Generic.List<SettingVariablesType> _Outputs = new System.Collections.Generic.List<SettingVariablesType>();
		private System.Collections.Generic.List<InvokeWorkflow> _SubWorkflows = new System.Collections.Generic.List<InvokeWorkflow>();
		private System.Collections.Generic.List<End> _Ends = new System.Collections.Generic.List<End>();
        /// <summary>
        /// Category is written as an attribute, while Image and Diagram are written as child
        /// elements.
        /// </summary>
        private string _Category;
        private string _Image;
        private string _Diagram;

        /// <summary>
        /// Gets or sets the <b>Category</b>.
        /// </summary>
        /// <value>The <b>Category</b>.</value>
        [XmlAttribute("category")]
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// Gets or sets the <b>Image</b>.
        /// </summary>
        /// <value>The <b>Image</b>.</value>
        [XmlElement("image")]
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        /// <summary>
        /// Gets or sets the <b>Diagram</b>.
        /// </summary>
        /// <value>The <b>Diagram</b>.</value>
        [XmlElement("diagram")]
        public string Diagram
        {
            get { return _Diagram; }
            set { _Diagram = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SettingVariablesType"/> objects.
        /// </summary>
        /// <value>The <see cref="SettingVariablesType"/> objects.</value>
        [XmlElement("in")]
		public System.Collections.Generic.List<SettingVariablesType> Inputs
		{
			get { return _Inputs; }
			set { _Inputs = value; }
		}

        /// <summary>
        /// Gets or sets the <see cref="SettingVariablesType"/> objects.
        /// </summary>
        /// <value>The <see cref="SettingVariablesType"/> objects.</value>
        [XmlElement("out")]
        public System.Collections.Generic.List<SettingVariablesType> Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Start"/>.
        /// </summary>
        /// <value>The <see cref="Start"/>.</value>
        [XmlElement("start")]
        public Start Start { get { return _Start; } set { _Start = value; } }

        /// <summary>
        /// Gets or sets the <see cref="InvokeWorkflow"/> objects.
        /// </summary>
        /// <value>The <see cref="InvokeWorkflow"/> objects.</value>
        [XmlElement("sub-workflow")]
        public System.Collections.Generic.List<InvokeWorkflow> SubWorkflows
        {
            get { return _SubWorkflows; }
            set { _SubWorkflows = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Action"/> objects.
        /// </summary>
        /// <value>The <see cref="Action"/> objects.</value>
        [XmlElement("action")]
        public System.Collections.Generic.List<Action> Actions
        {
            get { return _Actions; }
            set { _Actions = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Task"/> objects.
        /// </summary>
        /// <value>The <see cref="Task"/> objects.</value>
        [XmlElement("task")]
        public System.Collections.Generic.List<Task> Tasks
        {
            get { return _Tasks; }
            set { _Tasks = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Fork"/> objects.
        /// </summary>
        /// <value>The <see cref="Fork"/> objects.</value>
        [XmlElement("fork")]
        public System.Collections.Generic.List<Fork> Forks
        {
            get { return _Forks; }
            set { _Forks = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Join"/> objects.
        /// </summary>
        /// <value>The <see cref="Join"/> objects.</value>
        [XmlElement("join")]
        public System.Collections.Generic.List<Join> Joins
        {
            get { return _Joins; }
            set { _Joins = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="End"/> elements.
        /// </summary>
        /// <value>The <see cref="End"/> elements.</value>
		[XmlElement("end")]
		public System.Collections.Generic.List<End> Ends
		{
			get { return _Ends; }
			set { _Ends = value; }
		}

        /// <summary>
        /// Gets if the value of <see cref="Image"/> is not empty.
        /// </summary>
		[XmlIgnore]
		public bool HasImage
        {
            // An empty string counts as absent, the same as null.
            get { return !String.IsNullOrEmpty(_Image); }
        }

		/// <summary>
		/// Gets if the value of <see cref="Diagram"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasDiagram
		{
			get { return !String.IsNullOrEmpty(_Diagram); }
		}

		/// <summary>
		/// Gets if the value of <see cref="Start"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasStart
        {
            get { return _Start != null; }
        }

        /// <summary>
        /// Gets if the value of <see cref="Actions"/> is not empty.
        /// </summary>
		[XmlIgnore]
		public bool HasActions
        {
            // Both a null list and an empty list report false.
            get { return _Actions != null && _Actions.Count > 0; }
        }

		/// <summary>
		/// Gets if the value of <see cref="Tasks"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasTasks
        {
            get { return _Tasks != null && _Tasks.Count > 0; }
        }

        /// <summary>
        /// Gets if the value of <see cref="Forks"/> is not empty.
        /// </summary>
		[XmlIgnore]
		public bool HasForks
        {
            get { return _Forks != null && _Forks.Count > 0; }
        }

        /// <summary>
        /// Gets if the value of <see cref="Joins"/> is not empty.
        /// </summary>
		[XmlIgnore]
		public bool HasJoins
        {
            get { return _Joins != null && _Joins.Count > 0; }
        }

		/// <summary>
		/// Gets if the value of <see cref="SubWorkflows"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasSubWorkflows
		{
			get { return _SubWorkflows != null && _SubWorkflows.Count > 0; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Inputs"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasInputs
		{
			get { return _Inputs != null && _Inputs.Count > 0; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Outputs"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasOutputs
		{
			get { return _Outputs != null && _Outputs.Count > 0; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Ends"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasEnds
		{
			get { return _Ends != null && _Ends.Count > 0; }
		}

        public Process() { }
	}
}
