/*
 * A typed list of TaskExecution objects built on Entities, adding lookup, removal and containment
 * by id. It also exposes the inherited list operations through the _TaskExecutions interface for
 * COM callers. Every id-based member funnels into the Find override, which scans the list and
 * returns the first match or null. Sorting compares executions by User only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API;

[Serializable]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835128")]
[ComDefaultInterface(typeof(_TaskExecutions))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
public class TaskExecutions : Entities<TaskExecutions, TaskExecution>, _TaskExecutions
{
	public new TaskExecution Find(int id)
	{
		return Find(id, FindByMethod.Id);
	}

	/// <summary>
	/// Ignores findBy, excludeId and ignoreCase and always matches on Id. The unboxing cast needs
	/// expression to be a boxed int; a long, a string or null throws.
	/// </summary>
	public override TaskExecution Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
	{
		return this.FirstOrDefault(p => p.Id == (int)expression);
	}

	public new void Remove(int id)
	{
		// Looks the execution up by id and hands the result to the base Remove; that result is
		// null when no id matches.
		Remove(Find(id));
	}

	public bool Contains(int id)
	{
		return Find(id) != null;
	}

	/// <summary>
	/// The explicit _TaskExecutions members from here on only forward to the inherited list
	/// operations so COM callers can reach them.
	/// </summary>
	IEnumerator _TaskExecutions.GetEnumerator()
	{
		return GetEnumerator();
	}

	void _TaskExecutions.FromArray(ref TaskExecution[] executions)
	{
		FromArray(executions);
	}

	void _TaskExecutions.AddRange(TaskExecutions executions)
	{
		AddRange(executions);
	}

	void _TaskExecutions.InsertRange(int index, TaskExecutions executions)
	{
		InsertRange(index, executions);
	}

	TaskExecutions _TaskExecutions.GetRange(int index, int count)
	{
		// Wraps the range in a new TaskExecutions so the interface hands back the collection type.
		return new TaskExecutions(GetRange(index, count));
	}

	Int32Collection _TaskExecutions.GetIds()
	{
		return new Int32Collection(this.GetIds());
	}

	TaskExecution[] _TaskExecutions.ToArray()
	{
		return ToArray();
	}

	bool _TaskExecutions.Swap(int fromIndex, int toIndex)
	{
		return Swap(fromIndex, toIndex);
	}

	void _TaskExecutions.RemoveRange(int index, int count)
	{
		RemoveRange(index, count);
	}

	void _TaskExecutions.Reverse()
	{
		Reverse();
	}

	void _TaskExecutions.ReverseRange(int index, int count)
	{
		ReverseRange(index, count);
	}

	void _TaskExecutions.Remove(TaskExecution execution)
	{
		base.Remove(execution);
	}

	int _TaskExecutions.Capacity
	{
		get
		{
			return Capacity;
		}
		set
		{
			Capacity = value;
		}
	}


	/// <summary>
	/// Starts with room for 30 items.
	/// </summary>
	public TaskExecutions()
	  : base(30)
	{
	}

	public TaskExecutions(int capacity)
	  : base(capacity)
	{
	}

	public TaskExecutions(IEnumerable<TaskExecution> executions)
	  : base(executions)
	{
	}

	/// <summary>
	/// Orders by User with an ordinal, case-insensitive compare, whatever SortBy holds: "bob" and
	/// "Bob" tie, and a null User sorts before any non-null one.
	/// </summary>
	protected override int Compare(TaskExecution x, TaskExecution y)
	{
		var sortBy = SortBy;
		return String.Compare(x.User, y.User, StringComparison.OrdinalIgnoreCase);
	}
}
