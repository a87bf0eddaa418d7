using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// StandardJobExecutions (S3.4).<br/>
  /// This type supports the development infrastructure and is not intended to be used directly from the application code.
  /// </summary>
  [Guid("775092FF-D752-4256-9024-78E58D4ED1B9")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof (_StandardJobExecutions))]
  [Serializable]
  public class StandardJobExecutions : Base.Entities<StandardJobExecutions, StandardJobExecution>,
                                       _StandardJobExecutions
  {
    #region Methods

    /// <summary>
    /// The explicit _StandardJobExecutions members below only forward to the base collection, so
    /// COM clients reach it through the default interface.
    /// </summary>
    IEnumerator _StandardJobExecutions.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The ref only shapes the COM signature, and the caller's array reference is never replaced.
    /// </summary>
    void _StandardJobExecutions.FromArray(ref StandardJobExecution[] executions)
    {
      FromArray(executions);
    }

    void _StandardJobExecutions.AddRange(StandardJobExecutions executions)
    {
      AddRange(executions);
    }

    void _StandardJobExecutions.InsertRange(int index, StandardJobExecutions executions)
    {
      InsertRange(index, executions);
    }

    StandardJobExecutions _StandardJobExecutions.GetRange(int index, int count)
    {
      // The range is wrapped in a new collection because the COM interface returns the typed list
      // rather than the base result.
      return new StandardJobExecutions(GetRange(index, count));
    }

    Base.Int32Collection _StandardJobExecutions.GetIds()
    {
      return new Base.Int32Collection(this.GetIds());
    }

    protected override int Compare(StandardJobExecution x, StandardJobExecution y)
    {
      int result;
      // Id sorts by Id. Every other SortBy value, Name included, sorts by Created time.
      switch (SortBy)
      {
        case Base.SortByMethod.Id:
          result = x.Id.CompareTo(y.Id);
          break;
        default:
          result = x.Created.CompareTo(y.Created);
          break;
      }
      return result;
    }

    /// <summary>
    /// Find a StandardJobExecution by id.
    /// </summary>
    /// <param name="id">The id of the StandardJobExecution.</param>
    /// <returns>The StandardJobExecution located, null otherwise.</returns>
    public StandardJobExecution Find(int id)
    {
      return Find(id, Base.FindByMethod.Id);
    }

    /// <summary>
    /// Find a StandardJobExecution by id; the expression is always treated as an id.
    /// </summary>
    /// <param name="expression">The id of the StandardJobExecution.</param>
    /// <param name="findBy">Find by method (see Base.FindByMethod).</param>
    /// <param name="excludeId">The id of the StandardJobExecution to exclude during the find operation.</param>
    /// <param name="ignoreCase">Ignore lower/upper case, default is true.</param>
    /// <returns>The StandardJobExecution located, null otherwise.</returns>
    public override StandardJobExecution Find(object expression, Base.FindByMethod findBy,
                                              int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Only the id is matched, and findBy, excludeId and ignoreCase have no effect. The
      // expression is converted for each entry, so a null expression matches id 0, and a
      // non-numeric string throws only when the list has entries.
      return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
    }

    /// <summary>
    /// Remove a StandardJobExecution by Id.
    /// </summary>
    /// <param name="id">The Id of the StandardJobExecution.</param>
    public void Remove(int id)
    {
      // When no entry has the id, null is handed to Remove.
      Remove(Find(id));
    }

    /// <summary>
    /// Check if a StandardJobExecution is found (by Id).
    /// </summary>
    /// <param name="id">The Id of the StandardJobExecution.</param>
    /// <returns>True if found, false otherwise.</returns>
    public bool Contains(int id)
    {
      return Find(id) != null;
    }

    /// <summary>
    /// Create a new empty instance.
    /// </summary>
    public StandardJobExecutions()
      : base(30)
    {
    }

    /// <summary>
    /// Create a new instance with capacity.
    /// </summary>
    /// <param name="capacity">The capacity.</param>
    public StandardJobExecutions(int capacity)
      : base(capacity)
    {
    }

    /// <summary>
    /// Create a new instance containing StandardJobExecutions (copy by value).
    /// </summary>
    /// <param name="executions">A collection of StandardJobExecutions to copy from (copy by value).</param>
    public StandardJobExecutions(IEnumerable<StandardJobExecution> executions)
      : base(executions)
    {
    }

    StandardJobExecution[] _StandardJobExecutions.ToArray()
    {
      return ToArray();
    }

    bool _StandardJobExecutions.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _StandardJobExecutions.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _StandardJobExecutions.Reverse()
    {
      Reverse();
    }

    void _StandardJobExecutions.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    void _StandardJobExecutions.Remove(StandardJobExecution execution)
    {
      Remove(execution);
    }

    #endregion
  }
}
