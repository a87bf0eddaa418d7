using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// StandardJobs (S3.4).<br/>
  /// This type supports the development infrastructure and is not intended to be used directly from the application code.
  /// </summary>
  [Guid("7BBB951D-E8F9-4313-8907-DC4DCF60E845")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof (_StandardJobs))]
  [Serializable]
  public class StandardJobs : Entities<StandardJobs, StandardJob>, _StandardJobs
  {
    #region Methods

    IEnumerator _StandardJobs.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The ref only shapes the COM signature, and the array reference is not replaced.
    /// </summary>
    void _StandardJobs.FromArray(ref StandardJob[] jobs)
    {
      FromArray(jobs);
    }

    void _StandardJobs.AddRange(StandardJobs jobs)
    {
      AddRange(jobs);
    }

    void _StandardJobs.InsertRange(int index, StandardJobs jobs)
    {
      InsertRange(index, jobs);
    }

    StandardJobs _StandardJobs.GetRange(int index, int count)
    {
      return new StandardJobs(GetRange(index, count));
    }

    Int32Collection _StandardJobs.GetIds()
    {
      return new Int32Collection(this.GetIds());
    }

    StringCollection _StandardJobs.GetUris()
    {
      return new StringCollection(this.GetUris());
    }

    protected override int Compare(StandardJob x, StandardJob y)
    {
      int result;
      // Id, Type (by Category), Modified and Uri have their own keys, and every other SortBy value
      // sorts by Name. String keys compare ordinally without case, and a null string sorts before
      // any other.
      switch (SortBy)
      {
        case SortByMethod.Id:
          result = x.Id.CompareTo(y.Id);
          break;
        case SortByMethod.Type:
          result = string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
          break;
        case SortByMethod.Modified:
          result = x.ModifiedDate.CompareTo(y.ModifiedDate);
          break;
        case SortByMethod.Uri:
          // The uri is built from the name, so this order is derived from the names.
          result = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
          break;
        default:
          result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
          break;
      }
      return result;
    }

    /// <summary>
    /// Find a StandardJob by id.
    /// </summary>
    /// <param name="id">The id of the StandardJob.</param>
    /// <returns>The StandardJob located, null otherwise.</returns>
    public StandardJob Find(int id)
    {
      return Find(id, FindByMethod.Id);
    }

    /// <summary>
    /// Find a StandardJob by name.
    /// </summary>
    /// <param name="name">The name of the StandardJob.</param>
    /// <returns>The StandardJob located, null otherwise.</returns>
    public StandardJob Find(string name)
    {
      return Find(name, FindByMethod.Name);
    }

    /// <summary>
    /// Find a StandardJob by id, name or uri (based on the object expression type).
    /// </summary>
    /// <param name="expression">The id, name or uri of the StandardJob.</param>
    /// <param name="findBy">Find by method (see Base.FindByMethod).</param>
    /// <param name="excludeId">The id of the StandardJob to exclude during the find operation.</param>
    /// <param name="ignoreCase">Ignore lower/upper case, default is true.</param>
    /// <returns>The StandardJob located, null otherwise.</returns>
    public override StandardJob Find(object expression, FindByMethod findBy,
                                     int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Name and Uri lookups honour excludeId and ignoreCase, while an Id lookup ignores both. Any
      // other findBy becomes Id when the expression is numeric and Name otherwise, so Uri is never
      // chosen implicitly; for example "42" is looked up as id 42.
      switch (findBy)
      {
        case FindByMethod.Id:
          // A non-numeric string throws here once the list has entries, and a null expression
          // matches id 0.
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        case FindByMethod.Name:
          // string.Compare here uses the current culture, unlike the ordinal comparison used for
          // sorting.
          return this.FirstOrDefault(
            p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
        case FindByMethod.Uri:
          return this.FirstOrDefault(
            p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
        default:
          return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId,
                      ignoreCase);
      }
    }

    /// <summary>
    /// Remove a StandardJob by Id.
    /// </summary>
    /// <param name="id">The Id of the StandardJob.</param>
    public void Remove(int id)
    {
      // When no job has the id, null is handed to Remove.
      Remove(Find(id));
    }

    /// <summary>
    /// Remove a StandardJob by Name.
    /// </summary>
    /// <param name="name">The Name of the StandardJob.</param>
    public void Remove(string name)
    {
      // This uses the default ignoreCase of true, so "Backup" also removes the first job named
      // "BACKUP".
      Remove(Find(name));
    }

    /// <summary>
    /// Remove a StandardJob by Name.
    /// </summary>
    /// <param name="name">The Name of the StandardJob.</param>
    /// <param name="ignoreCase">True to ignore lower/upper case (will result a longer execution time).</param>
    public void Remove(string name, bool ignoreCase)
    {
      // Passing -1 as excludeId means a job whose id is -1 is never found, and so never removed,
      // by this overload.
      Remove(Find(name, FindByMethod.Name, -1, ignoreCase));
    }

    /// <summary>
    /// Check if a StandardJob is found (by Id).
    /// </summary>
    /// <param name="id">The Id of the StandardJob.</param>
    /// <returns>True if found, false otherwise.</returns>
    public bool Contains(int id)
    {
      return Find(id) != null;
    }

    /// <summary>
    /// Check if a StandardJob is found (by Name).
    /// </summary>
    /// <param name="name">The Name of the StandardJob.</param>
    /// <returns>True if found, false otherwise.</returns>
    public bool Contains(string name)
    {
      return Find(name) != null;
    }

    /// <summary>
    /// Create a new empty instance.
    /// </summary>
    public StandardJobs()
      : base(30)
    {
    }

    /// <summary>
    /// Create a new instance with capacity.
    /// </summary>
    /// <param name="capacity">The capacity.</param>
    public StandardJobs(int capacity)
      : base(capacity)
    {
    }

    /// <summary>
    /// Create a new instance containing StandardJobs (copy by reference).
    /// </summary>
    /// <param name="jobs">A collection of StandardJobs to copy from (copy by reference).</param>
    public StandardJobs(IEnumerable<StandardJob> jobs)
      : base(jobs)
    {
    }

    StandardJob[] _StandardJobs.ToArray()
    {
      return ToArray();
    }

    bool _StandardJobs.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _StandardJobs.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _StandardJobs.Reverse()
    {
      Reverse();
    }

    void _StandardJobs.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    void _StandardJobs.Remove(StandardJob item)
    {
      Remove(item);
    }

    #endregion
  }
}
