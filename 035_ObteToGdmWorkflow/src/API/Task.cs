/*
 * Defines a workflow task as an Activity with an assignee and a template name. Its clone, copy and
 * XML/JSON load methods all end in CopyFrom, which lets Activity copy the inherited state before
 * the two task fields are set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API;

[Serializable]
[DataContract]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835118")]
[ComDefaultInterface(typeof(_Task))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
[XmlInclude(typeof(Activity))]
public class Task : Activity, IEntity<Task>, _Task
{
	private string _Assignee;
	private string _Template;

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string Assignee
	{
		get
		{
			return _Assignee;
		}
		set
		{
			_Assignee = value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string Template
	{
		get
		{
			return _Template;
		}
		set
		{
			_Template = value;
		}
	}

	/// <summary>
	/// False for both a null and an empty Template.
	/// </summary>
	[XmlIgnore]
	public bool HasTemplate => !string.IsNullOrEmpty(_Template);

	/// <summary>
	/// Overrides the Activity serializers so the call is made with this typed as Task, which brings
	/// Assignee and Template along.
	/// </summary>
	public override string ToXml()
	{
		return BaseGlobals.ConvertToXml(this);
	}

	public override void FromXml(string xml)
	{
		// Deserializes as a Task and copies it onto this instance, so existing references stay
		// valid.
		CopyFrom(BaseGlobals.ConvertFromXml<Task>(xml));
	}

	public override string ToJson()
	{
		return BaseGlobals.ConvertToJson(this);
	}

	public override void FromJson(string json)
	{
		CopyFrom(BaseGlobals.ConvertFromJson<Task>(json));
	}

	public Task Clone()
	{
		var task = new Task();
		CopyTo(task);
		return task;
	}

	public virtual void CopyTo(Task task)
	{
		task.CopyFrom(this);
	}

	public virtual void CopyFrom(Task task)
	{
		// Runs the Activity copy first, then sets the two fields only Task has.
		base.CopyFrom(task);
		_Assignee = task.Assignee;
		_Template = task.Template;
	}

	public Task(string name)
	{
		Name = name;
	}

	/// <summary>
	/// Parameterless form, used by Clone, that gives a new task the Name "Task".
	/// </summary>
	public Task() : this("Task")
	{
	}
}
