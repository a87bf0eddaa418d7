using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API;

/// <summary>
/// Represents a list of <see cref="JobExecutions"/> collection.
/// </summary>
[Serializable]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835129")]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_JobExecutions))]
public class JobExecutions : Entities<JobExecutions, JobExecution>, _JobExecutions
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="JobExecutions"/> class.
    /// </summary>
    public JobExecutions() : base(50)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobExecutions"/> class.
    /// with a specified value representing the initial size of the internal array.
    /// </summary>
    /// <param name="capacity">
    /// The initial size of the list.
    /// </param>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="capacity">capacity</paramref> is less than 0.
    /// </exception>
    public JobExecutions(int capacity) : base(capacity)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobExecutions"/> class.
    /// with the <see cref="JobExecution"/> contained in the specified collection.
    /// </summary>
    /// <param name="executions">
    /// The <see cref="JobExecution"/> that are copied to this list.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="executions">executions</paramref> is <b>null</b>.
    /// </exception>
    public JobExecutions(IEnumerable<JobExecution> executions) : base(executions)
    {
    }

    #endregion

    #region _JobExecutions interface

    IEnumerator _JobExecutions.GetEnumerator()
    {
        return GetEnumerator();
    }

    JobExecution[] _JobExecutions.ToArray()
    {
        return ToArray();
    }

    bool _JobExecutions.Swap(int fromIndex, int toIndex)
    {
        return Swap(fromIndex, toIndex);
    }

    void _JobExecutions.FromArray(ref JobExecution[] executions)
    {
        FromArray(executions);
    }

    void _JobExecutions.AddRange(JobExecutions executions)
    {
        AddRange(executions);
    }

    void _JobExecutions.InsertRange(int index, JobExecutions executions)
    {
        InsertRange(index, executions);
    }

    void _JobExecutions.RemoveRange(int index, int count)
    {
        RemoveRange(index, count);
    }

    void _JobExecutions.Reverse()
    {
        Reverse();
    }

    void _JobExecutions.ReverseRange(int index, int count)
    {
        ReverseRange(index, count);
    }

    void _JobExecutions.Remove(JobExecution execution)
    {
        Remove(execution);
    }

    JobExecutions _JobExecutions.GetRange(int index, int count)
    {
        // The base range is wrapped in a new collection so that COM callers receive the
        // COM-visible JobExecutions type.
        return new JobExecutions(GetRange(index, count));
    }

    Int32Collection _JobExecutions.GetIds()
    {
        // The identifiers are wrapped in Int32Collection, a type COM callers can consume.
        return new Int32Collection(this.GetIds());
    }

    int _JobExecutions.Capacity
    {
        get { return Capacity; }
        set { Capacity = value; }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Compares the <see cref="JobExecution.StateAsString"/> of two <see cref="JobExecution"/>.
    /// </summary>
    /// <param name="x">The first <see cref="JobExecution"/>.</param>
    /// <param name="y">The second <see cref="JobExecution"/>.</param>
    /// <returns>A signed integer that indicates the relative values of x and y.</returns>
    protected override int Compare(JobExecution x, JobExecution y)
    {
        // Sorting always orders by StateAsString, whatever SortBy holds.
        var sortBy = SortBy;//SortBy is not used
        // The ordinal, case-insensitive comparison makes the order independent of culture. For
        // example, "failed" and "FAILED" compare equal.
        return string.Compare(x.StateAsString, y.StateAsString, StringComparison.OrdinalIgnoreCase);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Searches the collection for the first <see cref="JobExecution"/> with the specified identifier.
    /// </summary>
    /// <param name="id">
    /// An integer that represents the identifier.
    /// </param>
    /// <returns>
    /// The first <see cref="JobExecution"/> in the collection if found; otherwise, <b>null</b>.
    /// </returns>
    public JobExecution Find(int id)
    {
        // FindByMethod.Id is passed, but the override below matches on Id only, whatever the
        // method argument says.
        return Find(id, FindByMethod.Id);
    }

    /// <summary>
    /// Searches the collection for the first <see cref="JobExecution"/> that matches the specified expression.
    /// </summary>
    /// <param name="expression">
    /// An <see cref="object"/> that represents the find expression which would be used to match
    /// against the properties of an element in the collection.
    /// </param>
    /// <param name="findBy">
    /// The method used to find the element.
    /// </param>
    /// <param name="excludeId">
    /// An integer that specifies the identifier to be excluded from the search.
    /// </param>
    /// <param name="ignoreCase">
    /// Determines whether or not the case of a text type property would be ignored.
    /// </param>
    /// <returns>
    /// The first <see cref="JobExecution"/> that matches the conditions indicated by the expression.
    /// </returns>
    public override JobExecution? Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // The expression is converted to an int on every element tested. A value that cannot be
        // converted throws, and excludeId and ignoreCase have no effect. An empty list gives null
        // without converting anything.
        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
    }

    /// <summary>
    /// Removes the first <see cref="JobExecution"/> with the matching specified identifier
    /// from this <see cref="JobExecutions"/> collection.
    /// </summary>
    /// <param name="id">
    /// An integer that represents the identifier of the <see cref="JobExecution"/> to remove.
    /// </param>
    public void Remove(int id)
    {
        // When the id is not found, Find returns null and the removal of null does nothing. Only
        // the first execution with the id is removed, so any duplicates remain.
        InnerList.Remove(Find(id));
    }

    /// <summary>
    /// Determines whether this <see cref="JobExecutions"/> collection contains the specified identifier.
    /// </summary>
    /// <param name="id">
    /// An integer that represents the identifier to search for.
    /// </param>
    /// <returns>
    /// <b>true</b> if this <see cref="JobExecutions"/> collection contains the specified identifier; otherwise, <b>false</b>.
    /// </returns>
    public bool Contains(int id)
    {
        // This is a linear scan; each call walks the whole list in the worst case.
        return (Find(id) is not null);
    }

    #endregion
}
