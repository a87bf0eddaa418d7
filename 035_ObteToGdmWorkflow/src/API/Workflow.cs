/*
 * Holds one workflow: its text, image and diagram strings, plus collections of actions, tasks,
 * sub-workflows and error strings. It converts to and from XML and JSON through BaseGlobals
 * helpers. Loading parses a fresh Workflow and copies it into this instance with CopyFrom, which
 * Clone and CopyTo also route through. ResetIds zeroes ids on the workflow and its child
 * collections.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
    [Serializable]
    [DataContract]
    [XmlType( Namespace = "java:com.lorvidex.workflow" )]
    [Guid( "85EAA467-F1CF-4EE7-978B-24F29E835127" )]
    [ComDefaultInterface( typeof( _Workflow ) )]
    [ClassInterface( ClassInterfaceType.None )]
    public class Workflow : WorkflowInfo, IEntity<Workflow>, _Workflow
    {
        #region Members

        /// <summary>
        /// The strings start null, but each collection starts as an empty instance, so a new
        /// Workflow reports no actions, tasks, sub-workflows or errors rather than holding null.
        /// </summary>
        private string _Text;
        private string _Image;
        private string _Diagram;
        private Actions _Actions = new Actions();
        private Tasks _Tasks = new Tasks();
        private Workflows _SubWorkflows = new Workflows();
        private StringCollection _Errors = new StringCollection();

        #endregion Members

        #region Public Methods

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<Workflow>( this );
        }

        /// <summary>
        /// Permission is read before the copy and written back after it, so the value held before
        /// the load is the one kept, whatever CopyFrom does to it.
        /// </summary>
        public override void FromXml( string xml )
        {
            var permission = Permission;
            CopyFrom( BaseGlobals.ConvertFromXml<Workflow>( xml ) );
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<Workflow>( this );
        }

        /// <summary>
        /// Same pattern as FromXml: the permission held before the JSON load survives it.
        /// </summary>
        public override void FromJson( string json )
        {
            var permission = Permission;
            this.CopyFrom( BaseGlobals.ConvertFromJson<Workflow>( json ) );
            Permission = permission;
        }

        /// <summary>
        /// The empty new instance pulls every value from this one through CopyTo and then CopyFrom,
        /// so it gets Clone() results of each collection rather than this instance's collection
        /// objects.
        /// </summary>
        public Workflow Clone()
        {
            var workflow = new Workflow();
            CopyTo( workflow );
            return workflow;
        }

        /// <summary>
        /// A null collection on the source becomes a new empty one here; for example, a source with
        /// Tasks null leaves this instance with empty Tasks and HasTasks false. The strings are
        /// assigned directly.
        /// </summary>
        public virtual void CopyFrom( Workflow workflow )
        {
            base.CopyFrom( workflow );
            
            _Text = workflow.Text;
            _Image = workflow.Image;
            _Diagram = workflow.Diagram;
            _Actions = workflow.Actions != null ? workflow.Actions.Clone() : new Actions();
            _Tasks = workflow.Tasks != null ? workflow.Tasks.Clone() : new Tasks();
            _SubWorkflows = workflow.SubWorkflows != null ? workflow.SubWorkflows.Clone() : new Workflows();
            _Errors = workflow.Errors != null ? workflow.Errors.Clone() : new ObteTo.Gdm.Base.StringCollection();
        }

        /// <summary>
        /// The direction is reversed: the target calls CopyFrom with this instance as its source.
        /// </summary>
        public virtual void CopyTo( Workflow workflow )
        {
            workflow.CopyFrom( this );
        }

        /// <summary>
        /// Sets Id to 0 and asks each collection to reset its own ids, skipping any that is null.
        /// Errors is left unchanged.
        /// </summary>
        public void ResetIds()
        {
            this.Id = 0;

            var actions = this._Actions;
            if ( actions != null )
                actions.ResetIds();
            
            var tasks = this._Tasks;
            if ( tasks != null )
                tasks.ResetIds();

            this._SubWorkflows?.ResetIds();
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// None of these setters check for null, so a collection can become null by assignment.
        /// That is why CopyFrom, ResetIds and the Has members all test for null.
        /// </summary>
        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public string Diagram
        {
            get { return _Diagram; }
            set { _Diagram = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public Actions Actions
        {
            get { return _Actions; }
            set { _Actions = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public Tasks Tasks
        {
            get { return _Tasks; }
            set { _Tasks = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public Workflows SubWorkflows
        {
            get { return _SubWorkflows; }
            set { _SubWorkflows = value; }
        }

        [XmlElement( IsNullable = true )]
        [DataMember]
        [GdmElement(GdmElementFlags.IsValueType)]
        public StringCollection Errors
        {
            get { return _Errors; }
            set { _Errors = value; }
        }

        /// <summary>
        /// These computed flags are excluded from XML. An empty string counts as absent, and a
        /// collection counts only when it has at least one item.
        /// </summary>
        [XmlIgnore]
        public bool HasText { get { return !string.IsNullOrEmpty( _Text ); } }

        [XmlIgnore]
        public bool HasImage { get { return !string.IsNullOrEmpty( _Image ); } }

        [XmlIgnore]
        public bool HasDiagram { get { return !string.IsNullOrEmpty( _Diagram ); } }

        [XmlIgnore]
        public bool HasActions { get { return this._Actions != null && this._Actions.Count > 0; } }

        [XmlIgnore]
        public bool HasTasks { get { return this._Tasks != null && this._Tasks.Count > 0; } }

        [XmlIgnore]
        public bool HasSubWorkflows { get { return _SubWorkflows != null && _SubWorkflows.Count > 0; } }

        [XmlIgnore]
        public bool HasErrors { get { return _Errors != null && _Errors.Count > 0; } }

        #endregion Public Properties
    }
}
