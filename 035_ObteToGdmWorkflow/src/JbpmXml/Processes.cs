namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Serialises as the root element "processes". The properties carry no XmlElement names, so
	/// their element names follow the property names.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("processes")]
	public class Processes : IEntity<Processes>, IReadOnlyEntity<Processes>
	{
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Processes>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Processes>(json));
		}

		public Processes Clone()
		{
			Processes obj = new Processes();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// Each slot is cloned so that no objects are shared with the source. A null slot stays
		/// null. Tag is not copied. A null argument throws NullReferenceException.
		/// </summary>
		public virtual void CopyFrom( Processes processes )
		{
			_Start = processes.Start != null ? processes.Start.Clone() : null;
			_Action = processes.Action != null ? processes.Action.Clone() : null;
			// Process.Clone rebuilds every list, so the copied Process never has null lists even
			// if the source did.
			_Process = processes.Process != null ? processes.Process.Clone() : null;
			_Transition = processes.Transition != null ? processes.Transition.Clone() : null;
			_Task = processes.Task != null ? processes.Task.Clone() : null;
			_State = processes.State != null ? processes.State.Clone() : null;
			_Timer = processes.Timer != null ? processes.Timer.Clone() : null;
			_End = processes.End != null ? processes.End.Clone() : null;
		}

		/// <summary>
		/// Copies in the reverse direction, so the target's CopyFrom override decides what gets
		/// copied.
		/// </summary>
		public virtual void CopyTo( Processes processes )
		{
			processes.CopyFrom(this);
		}

		/// <summary>
		/// Every slot starts as a new empty object, so all Has* properties are true on a fresh
		/// instance until a slot is set to null.
		/// </summary>
		private Start _Start = new Start();
		private Action _Action = new Action();
		private Process _Process = new Process();
		private TransitionType _Transition = new TransitionType();
		private Task _Task = new Task();
		private TimeoutType _State = new TimeoutType();
		private TimerType _Timer = new TimerType();
		/// <summary>
		/// End is held as a plain NamedType, which has only a name and a description.
		/// </summary>
		private NamedType _End = new NamedType();
		private object _Tag;

        /// <summary>
        /// Gets or sets the <see cref="Start"/> element.
        /// </summary>
        /// <value>The <see cref="Start"/> element.</value>
        public Start Start { get { return _Start; } set { _Start = value; } }

        /// <summary>
        /// Gets or sets the <see cref="Action"/> element.
        /// </summary>
        /// <value>The <see cref="Action"/> element.</value>
        public Action Action { get { return _Action; } set { _Action = value; } }

        /// <summary>
        /// Gets or sets the <see cref="Process"/> element.
        /// </summary>
        /// <value>The <see cref="Process"/> element.</value>
        public Process Process { get { return _Process; } set { _Process = value; } }

        /// <summary>
        /// Gets or sets the <see cref="End"/> element.
        /// </summary>
		/// <value>The <see cref="End"/> element.</value>
		public NamedType End { get { return _End; } set { _End = value; } }

        /// <summary>
        /// Gets or sets the <see cref="TransitionType"/> element.
        /// </summary>
        /// <value>The <see cref="TransitionType"/> element.</value>
        public TransitionType Transition { get { return _Transition; } set { _Transition = value; } }

        /// <summary>
        /// Gets or sets the <see cref="Task"/> element.
        /// </summary>
        /// <value>The <see cref="Task"/> element.</value>
        public Task Task { get { return _Task; } set { _Task = value; } }

        /// <summary>
        /// Gets or sets the <see cref="TimeoutType"/> element.
        /// </summary>
        /// <value>The <see cref="TimeoutType"/> element.</value>
        public TimeoutType State { get { return _State; } set { _State = value; } }

        /// <summary>
        /// Gets or sets the <see cref="TimerType"/> element.
        /// </summary>
        /// <value>The <see cref="TimerType"/> element.</value>
        public TimerType Timer { get { return _Timer; } set { _Timer = value; } }

		/// <summary>
		/// Gets if the value of <see cref="Start"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasStart
		{
			get { return _Start != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Action"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasAction
		{
			get { return _Action != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Process"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasProcess
		{
			get { return _Process != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Transition"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasTransition
		{
			get { return _Transition != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Task"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasTask
		{
			get { return _Task != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="State"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasState
		{
			get { return _State != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="Timer"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasTimer
		{
			get { return _Timer != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="End"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasEnd
		{
			get { return _End != null; }
		}

        /// <summary>
        /// Gets or sets the <b>Tag</b>.
        /// </summary>
        /// <value>The <b>Tag</b>.</value>
        [XmlIgnore]
        public object Tag { get { return _Tag; } set { _Tag = value; } }

        public Processes() { }
	}
}
