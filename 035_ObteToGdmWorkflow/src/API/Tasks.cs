/*
 * A typed list of Task objects built on Entities, with lookup, removal and containment by id or by
 * name. It also exposes the inherited list operations through the _Tasks interface for COM
 * callers. Every lookup funnels into the Find override, which scans the list in order and returns
 * the first match or null. Remove and Contains are both built on that lookup. Sorting compares
 * tasks by Name only.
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
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835117")]
[ComDefaultInterface(typeof(_Tasks))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
public class Tasks : Entities<Tasks, Task>, _Tasks
{
	public new Task Find(int id)
	{
		return Find(id, FindByMethod.Id);
	}

	public new Task Find(string name)
	{
		return Find(name, FindByMethod.Name);
	}

	public override Task Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
	{
		if (findBy == FindByMethod.Id)
		{
			// Converts the expression with Convert.ToInt32, so 7, 7L and "7" all find Id 7; a
			// non-numeric string throws FormatException, and null searches for Id 0.
			return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
		}

		if (findBy == FindByMethod.Name)
		{
			// Honours ignoreCase and skips the task whose Id equals excludeId. For example,
			// Find("Review", FindByMethod.Name, 5) passes over task 5 and returns another task
			// named "review" in any casing. With the default int.MinValue, nothing is skipped
			// unless a task has that Id.
			return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
		}

		// Any other FindByMethod is settled here: Information.IsNumeric picks Id for numeric input
		// and Name otherwise. The call then repeats with the same excludeId and ignoreCase.
		return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
	}

	public new void Remove(int id)
	{
		Remove(Find(id));
	}

	public void Remove(string name)
	{
		// Finds the task by name, ignoring case, and passes the result to the base Remove; the
		// result is null when no name matches.
		Remove(Find(name));
	}

	public bool Contains(int id)
	{
		return Find(id) != null;
	}

	public bool Contains(string name)
	{
		return Find(name) != null;
	}

	/// <summary>
	/// The explicit _Tasks members from here on only forward to the inherited list operations so
	/// COM callers can reach them.
	/// </summary>
	System.Collections.IEnumerator _Tasks.GetEnumerator()
	{
		return GetEnumerator();
	}

	void _Tasks.FromArray(ref Task[] tasks)
	{
		FromArray(tasks);
	}

	void _Tasks.AddRange(Tasks tasks)
	{
		AddRange(tasks);
	}

	void _Tasks.InsertRange(int index, Tasks tasks)
	{
		InsertRange(index, tasks);
	}

	Tasks _Tasks.GetRange(int index, int count)
	{
		// Wraps the range in a new Tasks so the interface hands back the collection type.
		return new Tasks(GetRange(index, count));
	}

	Task[] _Tasks.ToArray()
	{
		return ToArray();
	}

	bool _Tasks.Swap(int fromIndex, int toIndex)
	{
		return Swap(fromIndex, toIndex);
	}

	void _Tasks.RemoveRange(int index, int count)
	{
		RemoveRange(index, count);
	}

	void _Tasks.Reverse()
	{
		Reverse();
	}

	void _Tasks.ReverseRange(int index, int count)
	{
		ReverseRange(index, count);
	}

	void _Tasks.Remove(Task task)
	{
		base.Remove(task);
	}

	int _Tasks.Capacity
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
	public Tasks()
	  : base(30)
	{
	}

	public Tasks(int capacity)
	  : base(capacity)
	{
	}

	public Tasks(IEnumerable<Task> tasks)
	  : base(tasks)
	{
	}

	/// <summary>
	/// Orders by Name with an ordinal, case-insensitive compare, whatever SortBy holds, so "alpha"
	/// sorts before "Beta".
	/// </summary>
	protected override int Compare(Task x, Task y)
	{
		var sortBy = SortBy;
		return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
	}
}
