/*
 * Holds the filter values for two searches: job executions, with id, workflow, category, state,
 * priority, three date ranges and a sort order; and jobs, with workflow, user, state, category and
 * two date ranges. Each date setter stores its value through GetLocalDateTime, and each getter
 * returns it through GetSerializableDateTime. Both classes write themselves to XML or JSON through
 * BaseGlobals. Clone, CopyTo, FromXml and FromJson all end in CopyFrom, so a field left out there
 * is lost on every copy and load. IsEmpty decides emptiness by comparing serialized XML with a
 * fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API;

/// <summary>
/// Filter for job executions; unlike JobSearchCriteria it also carries a priority and a sort order.
/// </summary>
[Serializable]
[DataContract]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835114")]
[ComDefaultInterface(typeof(_JobExecutionSearchCriteria))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
public class JobExecutionSearchCriteria : IEntity<JobExecutionSearchCriteria>, _JobExecutionSearchCriteria
{
	private int _JobId;
	private string _Workflow;
	private string _JobCategory;
	private string _JobState;
	private DateTime _CreatedFrom;
	private DateTime _CreatedTo;
	private DateTime _StartFrom;
	private DateTime _StartTo;
	private DateTime _EndFrom;
	private DateTime _EndTo;
	/// <summary>
	/// Single store behind both PriorityAsInt and Priority, so the two properties always read the
	/// same value; it is 0 after Reset.
	/// </summary>
	private int _Priority;
	private object _Tag;
	/// <summary>
	/// Starts as an empty list rather than null, but the setter can still assign null, and both
	/// HasSortOrder and CopyFrom tolerate that.
	/// </summary>
	private SortColumns _SortOrder = new SortColumns();

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	public int JobId
	{
		get
		{
			return _JobId;
		}
		set
		{
			_JobId = value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string Workflow
	{
		get
		{
			return _Workflow;
		}
		set
		{
			_Workflow = value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string JobCategory
	{
		get
		{
			return _JobCategory;
		}
		set
		{
			_JobCategory = value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string JobState
	{
		get
		{
			return _JobState;
		}
		set
		{
			_JobState = value;
		}
	}

	/// <summary>
	/// DateTime is a value type, so an unset bound is DateTime.MinValue, the same value Reset
	/// writes; the other date properties follow this same get/set pattern.
	/// </summary>
	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime CreatedFrom
	{
		get
		{
			return _CreatedFrom.GetSerializableDateTime();
		}
		set
		{
			_CreatedFrom = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime CreatedTo
	{
		get
		{
			return _CreatedTo.GetSerializableDateTime();
		}
		set
		{
			_CreatedTo = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime StartFrom
	{
		get
		{
			return _StartFrom.GetSerializableDateTime();
		}
		set
		{
			_StartFrom = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime StartTo
	{
		get
		{
			return _StartTo.GetSerializableDateTime();
		}
		set
		{
			_StartTo = value.GetLocalDateTime();
		}
	}

	/// <summary>
	/// Integer form that goes on the wire: it carries the XML element and data-contract name
	/// "Priority", while the enum-typed Priority is XML-ignored and has no DataMember.
	/// </summary>
	[GdmElement(GdmElementFlags.AllOperations)]
	[DataMember(IsRequired = false, Name = "Priority")]
	[XmlElement("Priority")]
	public int PriorityAsInt
	{
		get
		{
			return _Priority;
		}
		set
		{
			_Priority = value;
		}
	}

	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlIgnore]
	public JobPriority Priority
	{
		get
		{
			// Plain cast, so an integer with no matching JobPriority member still comes back as
			// that number typed as the enum.
			return (JobPriority)_Priority;
		}
		set
		{
			_Priority = (int)value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime EndFrom
	{
		get
		{
			return _EndFrom.GetSerializableDateTime();
		}
		set
		{
			_EndFrom = value.GetLocalDateTime();
		}
	}

	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	public DateTime EndTo
	{
		get
		{
			return _EndTo.GetSerializableDateTime();
		}
		set
		{
			_EndTo = value.GetLocalDateTime();
		}
	}

	/// <summary>
	/// Serialized along with the filters, so a non-empty sort order alone makes IsEmpty return
	/// false.
	/// </summary>
	[DataMember]
	[XmlElement(IsNullable = false)]
	public SortColumns SortOrder
	{
		get
		{
			return _SortOrder;
		}
		set
		{
			_SortOrder = value;
		}
	}

	/// <summary>
	/// Kept out of XML, never copied by CopyFrom and not cleared by Reset, so it stays with this
	/// one instance.
	/// </summary>
	[XmlIgnore]
	public object Tag
	{
		get
		{
			return _Tag;
		}
		set
		{
			_Tag = value;
		}
	}

	[XmlIgnore]
	public bool HasSortOrder
	{
		get
		{
			// False both when the list is null, which the setter allows, and when it holds no
			// columns.
			if (_SortOrder != null)
			{
				return _SortOrder.Count > 0;
			}

			return false;
		}
	}

	/// <summary>
	/// Replaces the list with a new empty one instead of clearing it, so a SortColumns previously
	/// read from SortOrder keeps its columns.
	/// </summary>
	public void ResetSortOrder()
	{
		_SortOrder = new SortColumns();
	}

	public virtual string ToXml()
	{
		return BaseGlobals.ConvertToXml(this);
	}

	public virtual void FromXml(string xml)
	{
		// Deserializes into a separate instance and then copies it in, so this object keeps its
		// identity and its Tag.
		CopyFrom(BaseGlobals.ConvertFromXml<JobExecutionSearchCriteria>(xml));
	}

	public virtual string ToJson()
	{
		return BaseGlobals.ConvertToJson(this);
	}

	public virtual void FromJson(string json)
	{
		CopyFrom(BaseGlobals.ConvertFromJson<JobExecutionSearchCriteria>(json));
	}

	/// <summary>
	/// Goes through CopyTo and thus the virtual CopyFrom, so derived overrides take part; the copy
	/// starts with a null Tag.
	/// </summary>
	public JobExecutionSearchCriteria Clone()
	{
		var criteria = new JobExecutionSearchCriteria();
		CopyTo(criteria);
		return criteria;
	}

	/// <summary>
	/// Reads the source through its public getters and writes this object's fields directly,
	/// bypassing the setters. A null criteria throws NullReferenceException at the first read.
	/// </summary>
	public virtual void CopyFrom(JobExecutionSearchCriteria criteria)
	{
		_JobId = criteria.JobId;
		_Priority = criteria.PriorityAsInt;
		_Workflow = criteria.Workflow;
		_JobCategory = criteria.JobCategory;
		_JobState = criteria.JobState;
		_CreatedFrom = criteria.CreatedFrom;
		_CreatedTo = criteria.CreatedTo;
		_StartFrom = criteria.StartFrom;
		_StartTo = criteria.StartTo;
		_EndFrom = criteria.EndFrom;
		_EndTo = criteria.EndTo;
		// Uses SortOrder.Clone() instead of sharing the source's list reference; a null source
		// list becomes an empty one, so HasSortOrder then returns false.
		_SortOrder = criteria.SortOrder != null ? criteria.SortOrder.Clone() : new SortColumns();
	}

	public virtual void CopyTo(JobExecutionSearchCriteria criteria)
	{
		criteria.CopyFrom(this);
	}

	/// <summary>
	/// Serializes both this object and a default instance, then compares the text ignoring case.
	/// Any serialized value that differs from its default makes the result false, while Tag never
	/// counts. Each call pays for two serializations.
	/// </summary>
	public bool IsEmpty()
	{
		return string.Compare(ToXml(), new JobExecutionSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
	}

	/// <summary>
	/// Puts every serialized field back to its default and the sort order to a new empty list; Tag
	/// is left as it is.
	/// </summary>
	public void Reset()
	{
		_JobId = 0;
		_Priority = 0;
		_Workflow = null;
		_JobCategory = null;
		_JobState = null;
		_CreatedFrom = DateTime.MinValue;
		_CreatedTo = DateTime.MinValue;
		_StartFrom = DateTime.MinValue;
		_StartTo = DateTime.MinValue;
		_EndFrom = DateTime.MinValue;
		_EndTo = DateTime.MinValue;
		_SortOrder = new SortColumns();
	}

	/// <summary>
	/// The list is built once when this is called; the Enabled filter runs lazily each time the
	/// result is enumerated.
	/// </summary>
	public static IEnumerable<SortColumn> GetDefaultSortOrder()
	{
		return GetApplicableSortOrder().Where(p => p.Enabled);
	}

	/// <summary>
	/// Builds a new list of eight columns on each call, in the order listed, so a caller can change
	/// the result without affecting later callers.
	/// </summary>
	public static IEnumerable<SortColumn> GetApplicableSortOrder()
	{
		SortColumns sortOrder = new SortColumns();
		sortOrder.Add(new SortColumn("Priority", "Priority", true, false));
		sortOrder.Add(new SortColumn("JobState", "Status", true, false));
		sortOrder.Add(new SortColumn("JobCategory", "Category", true, false));
		sortOrder.Add(new SortColumn("Name", "Name", true, false));
		sortOrder.Add(new SortColumn("Workflow", "Workflow", true, false));
		sortOrder.Add(new SortColumn("StartFrom", "Start", true, true));
		sortOrder.Add(new SortColumn("EndTo", "End", true, false));
		sortOrder.Add(new SortColumn("CreatedFrom", "Scheduled", true, false));
		return sortOrder;
	}
}

/// <summary>
/// Filter for jobs, with the same serialization, copy and reset pattern as
/// JobExecutionSearchCriteria but without an id, priority or sort order.
/// </summary>
[Serializable]
[DataContract]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835115")]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
[ComDefaultInterface(typeof(_JobSearchCriteria))]
[ClassInterface(ClassInterfaceType.None)]
public class JobSearchCriteria : IEntity<JobSearchCriteria>, _JobSearchCriteria
{
	private string _Workflow;
	private DateTime _DueNextFrom;
	private DateTime _DueNextTo;
	private string _Username;
	private DateTime _LastRunFrom;
	private DateTime _LastRunTo;
	private string _State;
	private string _Category;
	private object _Tag;

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string Workflow
	{
		get
		{
			return _Workflow;
		}
		set
		{
			_Workflow = value;
		}
	}

	/// <summary>
	/// Same pattern as the other date bounds: stored through GetLocalDateTime and returned through
	/// GetSerializableDateTime.
	/// </summary>
	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime DueNextFrom
	{
		get
		{
			return _DueNextFrom.GetSerializableDateTime();
		}
		set
		{
			_DueNextFrom = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime DueNextTo
	{
		get
		{
			return _DueNextTo.GetSerializableDateTime();
		}
		set
		{
			_DueNextTo = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = true)]
	public string Username
	{
		get
		{
			return _Username;
		}
		set
		{
			_Username = value;
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime LastRunFrom
	{
		get
		{
			return _LastRunFrom.GetSerializableDateTime();
		}
		set
		{
			_LastRunFrom = value.GetLocalDateTime();
		}
	}

	[DataMember]
	[GdmElement(GdmElementFlags.AllOperations)]
	[XmlElement(IsNullable = false)]
	public DateTime LastRunTo
	{
		get
		{
			return _LastRunTo.GetSerializableDateTime();
		}
		set
		{
			_LastRunTo = value.GetLocalDateTime();
		}
	}

	[XmlElement(IsNullable = true)]
	[GdmElement(GdmElementFlags.AllOperations)]
	[DataMember]
	public string State
	{
		get
		{
			return _State;
		}
		set
		{
			_State = value;
		}
	}

	[XmlElement(IsNullable = true)]
	[GdmElement(GdmElementFlags.AllOperations)]
	[DataMember]
	public string Category
	{
		get
		{
			return _Category;
		}
		set
		{
			_Category = value;
		}
	}

	[XmlIgnore]
	public object Tag
	{
		get
		{
			return _Tag;
		}
		set
		{
			_Tag = value;
		}
	}

	public bool IsEmpty()
	{
		// Same XML comparison with a fresh instance; with no sort order here, only the eight
		// serialized filter values decide it.
		return string.Compare(ToXml(), new JobSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
	}

	/// <summary>
	/// Clears the eight filter fields; Tag is kept.
	/// </summary>
	public void Reset()
	{
		_Workflow = null;
		_DueNextFrom = DateTime.MinValue;
		_DueNextTo = DateTime.MinValue;
		_Username = null;
		_LastRunFrom = DateTime.MinValue;
		_LastRunTo = DateTime.MinValue;
		_State = null;
		_Category = null;
	}

	public virtual string ToXml()
	{
		return BaseGlobals.ConvertToXml(this);
	}

	public virtual void FromXml(string xml)
	{
		CopyFrom(BaseGlobals.ConvertFromXml<JobSearchCriteria>(xml));
	}

	public virtual string ToJson()
	{
		return BaseGlobals.ConvertToJson(this);
	}

	public virtual void FromJson(string json)
	{
		CopyFrom(BaseGlobals.ConvertFromJson<JobSearchCriteria>(json));
	}

	public JobSearchCriteria Clone()
	{
		var criteria = new JobSearchCriteria();
		CopyTo(criteria);
		return criteria;
	}

	/// <summary>
	/// Same rules as the execution criteria: reads through the getters, writes the fields, skips
	/// Tag, and throws on a null argument.
	/// </summary>
	public virtual void CopyFrom(JobSearchCriteria criteria)
	{
		_Workflow = criteria.Workflow;
		_DueNextFrom = criteria.DueNextFrom;
		_DueNextTo = criteria.DueNextTo;
		_Username = criteria.Username;
		_LastRunFrom = criteria.LastRunFrom;
		_LastRunTo = criteria.LastRunTo;
		_State = criteria.State;
		_Category = criteria.Category;
	}

	public virtual void CopyTo(JobSearchCriteria criteria)
	{
		criteria.CopyFrom(this);
	}
}
