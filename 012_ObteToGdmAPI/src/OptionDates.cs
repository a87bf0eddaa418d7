using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// serializable 
  /// </summary>
  [Serializable]
  [Guid("EB931B35-2EFE-4248-AFA6-14374629C59C")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_OptionDates))]
  public class OptionDates : Entities<OptionDates, OptionDate>, _OptionDates
  {
    #region Interface _OptionDates

    /// <summary>
    /// Explicit members of the COM default interface. Each forwards to the inherited collection
    /// member, so COM and .NET callers share one behaviour.
    /// </summary>
    System.Collections.IEnumerator _OptionDates.GetEnumerator() => GetEnumerator();
    void _OptionDates.FromArray(ref OptionDate[] optionDates) => FromArray(optionDates);
    void _OptionDates.AddRange(OptionDates optionDates) => AddRange(optionDates);
    void _OptionDates.InsertRange(int index, OptionDates optionDates) => InsertRange(index, optionDates);
    /// <summary>
    /// Range, id and uri results are wrapped in this library's collection types so that COM callers
    /// receive those types.
    /// </summary>
    OptionDates _OptionDates.GetRange(int index, int count) => new OptionDates(GetRange(index, count));
    Int32Collection _OptionDates.GetIds() => new Int32Collection(this.GetIds());
    StringCollection _OptionDates.GetUris() => new StringCollection(this.GetUris());
    OptionDate[] _OptionDates.ToArray() => ToArray();
    bool _OptionDates.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
    void _OptionDates.RemoveRange(int index, int count) => RemoveRange(index, count);
    void _OptionDates.Reverse() => Reverse();
    void _OptionDates.ReverseRange(int index, int count) => ReverseRange(index, count);
    void _OptionDates.Remove(OptionDate optionDate) => Remove(optionDate);

    #endregion

    #region Protected

    /// <summary>
    /// Only Id and Uri have their own keys. Every other SortBy value, including Name, orders by
    /// OnDate. Uri ordering is ordinal and ignores case.
    /// </summary>
    protected override int Compare(OptionDate x, OptionDate y)
    {
      switch (this.SortBy)
      {
        case SortByMethod.Id: return x.Id.CompareTo(y.Id);
        case SortByMethod.Uri: return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
        default: return x.OnDate.CompareTo(y.OnDate);
      }
    }

    #endregion

    #region Finders

    /// <summary>Find an option date by its  unique id</summary>
    public OptionDate Find(int id) => Find(id, FindByMethod.Id);
    /// <summary>Find an option date by its date</summary>
    public OptionDate Find(DateTime onDate) => Find(onDate, FindByMethod.Name);
    /// <summary>
    /// The Id branch ignores excludeId and ignoreCase. The Name branch matches on OnDate, and
    /// returns null when the expression is not a date.
    /// </summary>
    public override OptionDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (findBy)
      {
        case FindByMethod.Id:
          // Convert.ToInt32 runs inside the lambda, so an empty collection returns null without
          // ever converting the expression.
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        case FindByMethod.Name:
          if (Information.IsDate(expression))
          {
            DateTime dt = Convert.ToDateTime(expression);
            return this.FirstOrDefault(p => p.OnDate == dt && p.Id != excludeId);
          }
          break;
        case FindByMethod.Uri:
          return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
        default:
          // Any other findBy value is resolved once, to Id for a numeric expression and to Uri
          // otherwise. Unlike OptionInfos, a text expression is never matched as a name here.
          return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
      }
      return null;
    }

    /// <summary>Find an option date version by its unique id</summary>
    public OptionVersion FindVersion(int id) => FindVersion(id, FindByMethod.Id);
    /// <summary>Find an option date version by its name</summary>
    public OptionVersion FindVersion(string name) => FindVersion(name, FindByMethod.Name);
    /// <summary>Find an option date version by its specified expression</summary>
    public OptionVersion FindVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Dates are searched in collection order, and the first version found wins. A date with no
      // versions yields null and is skipped.
      return this.Select(od => od.FindVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(vr => vr != null);
    }

    #endregion

    #region Methods

    /// <summary>Clone a copy of this option date collection</summary>
    public override OptionDates Clone()
    {
      // Each date is cloned together with its versions, and those versions are relinked to the
      // cloned date's own id and uri.
      return new OptionDates(this.Select(p => p.Clone(true)));
    }

    /// <summary>Reset the id of all the items in this collection</summary>
    public virtual void ResetIds()
    {
      // Each date also resets the ids of its versions.
      this.ForEach(p => p.ResetIds());
    }

    /// <summary>Enforce relational tables between option dates and option date versions for this collection</summary>
    public void EnforceRelations()
    {
      // Each date stamps its own Id and Uri on its versions.
      this.ForEach(p => p.EnforceRelations());
    }

    /// <summary>Enforce relational tables between option dates and option date versions for this collection based on the id and uri for the option date</summary>
    /// <param name="optionDateId">An option date id</param>
    /// <param name="optionDateUri">An option date uri</param>
    public void EnforceRelations(int optionDateId, string optionDateUri)
    {
      // Every version of every date receives the same id and uri. For example, passing 5 links all
      // versions in the collection to option date 5.
      this.ForEach(p => p.EnforceRelations(optionDateId, optionDateUri));
    }

    /// <summary>Enforce relational tables between option dates and option date versions for a specified collection</summary>
    /// <param name="optionDates">A collection of option dates</param>
    public static void EnforceRelations(IEnumerable<OptionDate> optionDates)
    {
      optionDates.ForEach(p => p.EnforceRelations());
    }

    /// <summary>Enforce relational tables between option dates and option date versions for a specified collection of option dates</summary>
    /// <param name="optionDates">A collection of option dates</param>
    /// <param name="optionDateId">An option date id</param>
    /// <param name="optionDateUri">An option date uri</param>
    public static void EnforceRelations(IEnumerable<OptionDate> optionDates, int optionDateId, string optionDateUri)
    {
      optionDates.ForEach(p => p.EnforceRelations(optionDateId, optionDateUri));
    }

    /// <summary>Remove an option date by its  unique Id</summary>
    /// <param name="id">The id to match</param>
    public void Remove(int id) => Remove(Find(id));

    /// <summary>Check if an option date exists by its Id</summary>
    public bool Contains(int id) => Find(id) != null;

    #endregion

    #region Constructors

    /// <summary>
    /// Initial capacity of 100 for a new collection.
    /// </summary>
    public OptionDates() : base(100) { }
    public OptionDates(int capacity) : base(capacity) { }
    public OptionDates(IEnumerable<OptionDate> optionDates) : base(optionDates) { }

    #endregion
  } //End of class

} //End of namespace

/**** [End of File] ****/
