using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API;

/// <summary>
/// Represents a <see cref="Job"/> execution.
/// </summary>
[Serializable]
[DataContract]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835113")]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_JobExecution))]
public class JobExecution : JobExecutionInfo, IEntity<JobExecution>, _JobExecution
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="JobExecution"/> class.
    /// </summary>
    public JobExecution()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Serializes this <see cref="JobExecution"/> to XML.
    /// </summary>
    /// <returns>
    /// The XML that represents this <see cref="JobExecution"/>.
    /// </returns>
    public override string ToXml()
    {
        return BaseGlobals.ConvertToXml<JobExecution>(this);
    }

    /// <summary>
    /// Deserializes this <see cref="JobExecution"/> from the specified XML.
    /// </summary>
    /// <param name="xml">
    /// The XML that is used to initialize this <see cref="JobExecution"/>.
    /// </param>
    public override void FromXml(string xml)
    {
        // As with Job, the parsed execution is copied into this instance instead of replacing it.
        CopyFrom(BaseGlobals.ConvertFromXml<JobExecution>(xml));
    }

    /// <summary>
    /// Serializes this <see cref="JobExecution"/> to JSON.
    /// </summary>
    /// <returns>
    /// The JSON that represents this <see cref="JobExecution"/>.
    /// </returns>
    public override string ToJson()
    {
        return BaseGlobals.ConvertToJson<JobExecution>(this);
    }

    /// <summary>
    /// Deserializes this <see cref="JobExecution"/> from the specified JSON.
    /// </summary>
    /// <param name="json">
    /// The JSON that is used to initialize this <see cref="JobExecution"/>.
    /// </param>
    public override void FromJson(string json)
    {
        CopyFrom(BaseGlobals.ConvertFromJson<JobExecution>(json));
    }

    /// <summary>
    /// Creates a copy of this <see cref="JobExecution"/>.
    /// </summary>
    /// <returns>
    /// An identical copy of this <see cref="JobExecution"/>.
    /// </returns>
    public JobExecution Clone()
    {
        JobExecution execution = new();
        CopyTo(execution);
        return execution;
    }

    /// <summary>
    /// Sets all the properties in this <see cref="JobExecution"/> with the property values in the specified execution.
    /// </summary>
    /// <param name="execution">
    /// The <see cref="JobExecution"/> that specifies the property values to be copied.
    /// </param>
    public virtual void CopyFrom(JobExecution execution)
    {
        base.CopyFrom(execution);
        // The job, the current text and the steps are cloned so the copy does not share them with
        // its source. ExecutionLog is a string and is assigned directly.
        _Job = execution.Job?.Clone();
        _ExecutionLog = execution.ExecutionLog;
        _Current = execution.Current?.Clone();
        _CurrentSteps = execution.CurrentSteps?.Clone();
    }

    /// <summary>
    /// Copies all the properties in this <see cref="JobExecution"/> to the specified execution.
    /// </summary>
    /// <param name="execution">
    /// The <see cref="JobExecution"/> to which all the properties in this <see cref="JobExecution"/> will be copied.
    /// </param>
    public virtual void CopyTo(JobExecution execution)
    {
        execution.CopyFrom(this);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the category of either <see cref="JobExecution.Job"/> if present or the original category of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public override string? JobCategory
    {
        // When a Job is attached it takes precedence, so the stored base value is seen only while
        // Job is null.
        get { return _Job?.Category ?? base.JobCategory; }
        set
        {
            // The base value is always written, so it remains correct if the Job is later
            // detached. The Job is updated as well so that the getter returns the new value.
            base.JobCategory = value;
            if (_Job is not null)
            {
                // A null value is passed on to the Job as it is; the null-forgiving operator only
                // silences the compiler.
                _Job.Category = value!;
            }
        }
    }

    /// <summary>
    /// Gets the name of either <see cref="JobExecution.Job"/> if present or the original name of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public override string? JobName
    {
        get { return _Job?.Name ?? base.JobName; }
        set
        {
            base.JobName = value;
            if (_Job is not null)
            {
                _Job.Name = value!;
            }
        }
    }

    /// <summary>
    /// Gets the name of either the workflow of <see cref="JobExecution.Job"/> if present or the original name of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public override string? WorkflowName
    {
        // This falls back to the base value when there is no Job or when the Job has no Workflow.
        get { return _Job?.Workflow?.Name ?? base.WorkflowName; }
        set
        {
            base.WorkflowName = value;
            // Only an existing workflow is renamed; none is created when the Job has no workflow.
            if (_Job is not null && _Job.HasWorkflow)
            {
                _Job.Workflow!.Name = value!;
            }
        }
    }

    /// <summary>
    /// Gets either <see cref="JobExecution.Job"/>'s priority if present or the original priority of this <see cref="JobExecution"/>.
    /// </summary>
    [XmlIgnore]
    public override JobPriority Priority
    {
        // Priority is ignored by XML serialization, so it is kept in the serialized form only
        // through other members, such as the attached Job's "Priority" element.
        get { return _Job?.Priority ?? base.Priority; }
        set
        {
            base.Priority = value;
            if (_Job is not null)
            {
                _Job.Priority = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets the <see cref="Job"/> of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public Job? Job
    {
        get { return _Job; }
        set { _Job = value; }
    }
    private Job? _Job;

    /// <summary>
    /// Gets the execution log of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string? ExecutionLog
    {
        get { return _ExecutionLog; }
        set { _ExecutionLog = value; }
    }
    private string? _ExecutionLog;

    /// <summary>
    /// Gets the list of text describing what is currently executing in this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public StringCollection? Current
    {
        get { return _Current; }
        set { _Current = value; }
    }
    /// <summary>
    /// New executions start with empty collections and not null, although deserialization or a copy
    /// can still make them null. For that reason the Has properties check both null and the count.
    /// </summary>
    private StringCollection? _Current = new();

    /// <summary>
    /// Gets a collection of <see cref="JobExecutionStep"/> of this <see cref="JobExecution"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public JobExecutionSteps? CurrentSteps
    {
        get { return _CurrentSteps; }
        set { _CurrentSteps = value; }
    }
    private JobExecutionSteps? _CurrentSteps = new();

    /// <summary>
    /// Gets a value that indicates if <see cref="JobExecution.Job"/> is present.
    /// </summary>
    [XmlIgnore]
    public bool HasJob => _Job is not null;

    /// <summary>
    /// Gets a value that indicates if <see cref="JobExecution.Current"/> is present.
    /// </summary>
    [XmlIgnore]
    public bool HasCurrent => (_Current is not null && _Current.Count > 0);

    /// <summary>
    /// Gets a value that indicates if <see cref="JobExecution.CurrentSteps"/> is present.
    /// </summary>
    [XmlIgnore]
    public bool HasCurrentSteps => (_CurrentSteps is not null && _CurrentSteps.Count > 0);

    /// <summary>
    /// Gets a value that indicates if <see cref="JobExecution.ExecutionLog"/> is present.
    /// </summary>
    [XmlIgnore]
    public bool HasExecutionLog => !string.IsNullOrEmpty(_ExecutionLog);

    #endregion
}
