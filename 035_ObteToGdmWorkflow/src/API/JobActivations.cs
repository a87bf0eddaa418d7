/*
 * JobActivations is a typed list of JobActivation entries built on the shared Entities base. The
 * explicit _JobActivations members forward each COM-facing call to the matching base method.
 * GetRange is the exception: it wraps the base result in a new JobActivations. Lookup, removal and
 * membership tests by name all go through one Find override, and sorting always orders by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;



namespace ObteTo.Gdm.Workflow.API
{
  [Serializable]
  [Guid("31307B70-AA8C-4F29-BAED-AB28059B16CD")]
  [System.Xml.Serialization.XmlInclude(typeof(RuntimeActivity))]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_JobActivations))]
  [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.workflow")]
  public partial class JobActivations : Entities<JobActivations, JobActivation>, _JobActivations
  {
    System.Collections.IEnumerator _JobActivations.GetEnumerator()
    {
      return GetEnumerator();
    }
    void _JobActivations.FromArray(ref JobActivation[] activations)
    {
      FromArray(activations);
    }
    void _JobActivations.AddRange(JobActivations activations)
    {
      AddRange(activations);
    }
    void _JobActivations.InsertRange(int index, JobActivations activations)
    {
      InsertRange(index, activations);
    }
    JobActivations _JobActivations.GetRange(int index, int count)
    {
      // The base range is wrapped in a new JobActivations, so callers coming through the interface
      // get this collection type back.
      return new JobActivations(GetRange(index, count));
    }
  }
  partial class JobActivations
  {
	  /// <summary>
	  /// SortBy has only the default branch, so any sort orders by Name using ordinal,
	  /// case-insensitive comparison. For example, "alpha" and "Alpha" compare equal, and "beta"
	  /// sorts after "Alpha".
	  /// </summary>
	  protected override int Compare(JobActivation x, JobActivation y)
    {
      switch (SortBy)
      {
        default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      }
    }
    public JobActivation Find(string name)
    {
      return Find(name, FindByMethod.Name);
    }
    /// <summary>
    /// The findBy and excludeId arguments are not consulted. The first element whose Name equals
    /// the expression's string form is returned, or null if none matches. The comparison is
    /// case-insensitive unless ignoreCase is false.
    /// </summary>
    public override JobActivation Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
    }
    public void Remove(string name)
    {
      // Looks the entry up by name first and passes the result to the base Remove.
      Remove(Find(name));
    }
    public bool Contains(string name)
    {
      return Find(name) != null;
    }
  }
  // constructors
  partial class JobActivations
  {
    /// <summary>
    /// The parameterless constructor starts the list with a capacity of 50.
    /// </summary>
    public JobActivations() : base(50) { }
    public JobActivations(int capacity) : base(capacity) { }
    public JobActivations(IEnumerable<JobActivation> activations) : base(activations) { }
  }
  partial class JobActivations
  {
    JobActivation[] _JobActivations.ToArray()
    {
      return ToArray();
    }
    bool _JobActivations.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }
    void _JobActivations.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }
    void _JobActivations.Reverse()
    {
      Reverse();
    }
    void _JobActivations.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }
    void _JobActivations.Remove(JobActivation activation)
    {
      Remove(activation);
    }
    int _JobActivations.Capacity
    {
      get { return Capacity; }
      set { Capacity = value; }
    }
  }
}
