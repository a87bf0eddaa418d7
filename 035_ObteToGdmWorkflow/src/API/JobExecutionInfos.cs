/*
 * JobExecutionInfos is a typed list of JobExecutionInfo entries on the shared Entities base. The
 * explicit _JobExecutionInfos members forward COM-facing calls to the base collection. GetRange
 * wraps its result in a new JobExecutionInfos, and GetIds wraps its result in an Int32Collection.
 * Lookup, removal and membership tests work by numeric Id through one Find override, while sorting
 * orders by the textual state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Workflow.API
{
  [Serializable]
  [Guid("C6436427-91B2-46C9-AEBA-97F4A7327B4F")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_JobExecutionInfos))]
  [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.workflow")]
  public partial class JobExecutionInfos : Entities<JobExecutionInfos, JobExecutionInfo>, _JobExecutionInfos
  {
    System.Collections.IEnumerator _JobExecutionInfos.GetEnumerator()
    {
      return GetEnumerator();
    }
    void _JobExecutionInfos.FromArray(ref JobExecutionInfo[] executions)
    {
      FromArray(executions);
    }
    void _JobExecutionInfos.AddRange(JobExecutionInfos executions)
    {
      AddRange(executions);
    }
    void _JobExecutionInfos.InsertRange(int index, JobExecutionInfos executions)
    {
      InsertRange(index, executions);
    }
    JobExecutionInfos _JobExecutionInfos.GetRange(int index, int count)
    {
      return new JobExecutionInfos(GetRange(index, count));
    }
    Int32Collection _JobExecutionInfos.GetIds()
    {
      // The ids from the base GetIds are wrapped in an Int32Collection so COM callers receive a
      // concrete collection type.
      return new Int32Collection(this.GetIds());
    }
  }

  partial class JobExecutionInfos
  {
		/// <summary>
		/// SortBy has only the default branch, so sorting always compares StateAsString using
		/// ordinal, case-insensitive comparison.
		/// </summary>
		protected override int Compare(JobExecutionInfo x, JobExecutionInfo y)
    {
      switch (SortBy)
      {
        default: return string.Compare(x.StateAsString, y.StateAsString, StringComparison.OrdinalIgnoreCase);
      }
    }
    public JobExecutionInfo Find(int id)
    {
      return Find(id, FindByMethod.Id);
    }
    /// <summary>
    /// Returns the first element whose Id equals Convert.ToInt32(expression), or null. The findBy,
    /// excludeId and ignoreCase arguments are not used. A string expression such as "7" converts to
    /// 7 and matches Id 7.
    /// </summary>
    public override JobExecutionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
    }
    public void Remove(int id)
    {
      // The match is removed directly from InnerList rather than through the collection's own
      // Remove method.
      InnerList.Remove(Find(id));
    }
    public bool Contains(int id)
    {
      return Find(id) != null;
    }
  }
  partial class JobExecutionInfos
  {
    /// <summary>
    /// The parameterless constructor starts the list with a capacity of 50, like JobActivations.
    /// </summary>
    public JobExecutionInfos() : base(50) { }
    public JobExecutionInfos(int capacity) : base(capacity) { }
    public JobExecutionInfos(IEnumerable<JobExecutionInfo> executions) : base(executions) { }
    JobExecutionInfo[] _JobExecutionInfos.ToArray()
    {
      return ToArray();
    }
    bool _JobExecutionInfos.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }
    void _JobExecutionInfos.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }
    void _JobExecutionInfos.Reverse()
    {
      Reverse();
    }
    void _JobExecutionInfos.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }
    void _JobExecutionInfos.Remove(JobExecutionInfo execution)
    {
      Remove(execution);
    }
    int _JobExecutionInfos.Capacity
    {
      get { return Capacity; }
      set { Capacity = value; }
    }
  }
}
