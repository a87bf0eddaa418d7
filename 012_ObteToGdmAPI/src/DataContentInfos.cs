/*
 * Keeps an ordered list of DataContentInfo entries on top of Entities and adds lookups by id,
 * code, name, uri or display name. Every lookup scans the list in order and returns the first
 * match or null. Compare supplies the ordering for the SortBy value held by the base class. The
 * explicit _DataContentInfos members forward to the inherited list operations for COM callers,
 * wrapping results in new DataContentInfos, Int32Collection or StringCollection objects where a
 * concrete type is needed.
 */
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
  /// Provides a strongly typed collection of <see cref="DataContentInfo" /> objects. This class cannot be inherited.
  /// </summary>
  [Serializable, Guid("1F42D4A9-0EBE-4633-BA3A-CEC36A1F832A"), ComDefaultInterface(typeof(_DataContentInfos)), ClassInterface(ClassInterfaceType.None)]
  public class DataContentInfos : Entities<DataContentInfos, DataContentInfo>, _DataContentInfos
  {
    #region _DataContentInfos

    IEnumerator _DataContentInfos.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The ref exists only to match the interface signature; the caller's array reference is never
    /// reassigned.
    /// </summary>
    void _DataContentInfos.FromArray(ref DataContentInfo[] contents)
    {
      FromArray(contents);
    }

    void _DataContentInfos.AddRange(DataContentInfos contents)
    {
      AddRange(contents);
    }

    void _DataContentInfos.InsertRange(int index, DataContentInfos contents)
    {
      InsertRange(index, contents);
    }

    DataContentInfos _DataContentInfos.GetRange(int index, int count)
    {
      return new DataContentInfos(GetRange(index, count));
    }

    Int32Collection _DataContentInfos.GetIds()
    {
      return new Int32Collection(this.GetIds());
    }

    StringCollection _DataContentInfos.GetUris()
    {
      return new StringCollection(this.GetUris());
    }

    DataContentInfo[] _DataContentInfos.ToArray()
    {
      return ToArray();
    }

    bool _DataContentInfos.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _DataContentInfos.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _DataContentInfos.Reverse()
    {
      Reverse();
    }

    void _DataContentInfos.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    void _DataContentInfos.Remove(DataContentInfo content)
    {
      base.Remove(content);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Any SortBy other than Code or Id sorts by Name. Text compares ordinally and ignores case, so
    /// "abc" and "ABC" tie, and a null key sorts before any string.
    /// </summary>
    protected override int Compare(DataContentInfo x, DataContentInfo y)
    {
      int result;

      switch (SortBy)
      {
        case SortByMethod.Code:
          result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
          break;

        case SortByMethod.Id:
          result = x.Id.CompareTo(y.Id);
          break;

        default:
          result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
          break;
      }

      return result;
    }

    public DataContentInfo Find(int id)
    {
        return Find(id, FindByMethod.Id);
    }

    public DataContentInfo Find(string code)
    {
        return Find(code, FindByMethod.Code);
    }

    /// <summary>
    /// The text branches compare with string.Compare using ignoreCase and skip the entry whose Id
    /// equals excludeId. The int.MinValue default skips nothing unless an entry has that Id.
    /// </summary>
    public override DataContentInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (findBy)
      {
        case FindByMethod.Id:
          // Convert.ToInt32 runs once per entry, so a non-numeric expression throws on a non-empty
          // list. On an empty list it simply returns null.
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

        case FindByMethod.Code:
          return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.Name:
          return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.Uri:
          return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.DisplayName:
          // The trimmed expression goes to GetEnclosed with '(' and ')'. A non-empty result is
          // looked up as a Code, passing the same excludeId and ignoreCase.
          string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
          if (string.IsNullOrEmpty(code))
          {
              // With no enclosed part, the untrimmed expression is compared against each
              // DisplayName.
              return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
          }
          return Find(code, FindByMethod.Code, excludeId, ignoreCase);

        default:
          // Any other findBy value picks Id when Information.IsNumeric accepts the expression and
          // Code otherwise, then recurses once with that method.
          return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
      }
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Read-only lookup by Code, so an unknown code yields null rather than an exception.
    /// </summary>
    public DataContentInfo this[string code]
    {
      get
      {
        return Find(code);
      }
    }

    #endregion

    #region Methods

    public void Remove(int id)
    {
      // An unknown id makes Find return null, and that null is what goes to Remove.
      Remove(Find(id));
    }

    public void Remove(string code)
    {
      Remove(Find(code));
    }

    public bool Contains(int id)
    {
        return Find(id) != null;
    }

    public bool Contains(string code)
    {
        return Find(code) != null;
    }

    #endregion

    #region Constructors

    public DataContentInfos() : base(30) { }

    public DataContentInfos(int capacity) : base(capacity) { }

    public DataContentInfos(IEnumerable<DataContentInfo> contents) : base(contents) { }

    #endregion
  }
}
