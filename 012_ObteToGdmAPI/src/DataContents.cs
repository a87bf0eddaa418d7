/*
 * Holds an ordered list of DataContent entries and extends the lookup scheme down into each
 * entry's sets, files, licenses and dataset packages. By default Sort cascades: the top-level list
 * is ordered first, then each entry's child collections. The nested Find methods ask each
 * DataContent in list order and stop at the first hit, returning the child found. FindRoot runs
 * the same search but returns the DataContent that owns the child. The _DataContents members
 * forward to the inherited list operations for COM callers.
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
  /// Provides a strongly typed collection of <see cref="DataContent" /> objects. This class cannot be inherited.
  /// </summary>
  [Serializable, Guid("BBAE6DFC-E983-4E86-AE7E-DEDBFAD3E98E"), ComDefaultInterface(typeof(_DataContents)), ClassInterface(ClassInterfaceType.None)]
  public class DataContents : Entities<DataContents, DataContent>, _DataContents
  {
    #region _DataContents

    IEnumerator _DataContents.GetEnumerator()
    {
      return GetEnumerator();
    }

    void _DataContents.FromArray(ref DataContent[] contents)
    {
      FromArray(contents);
    }

    void _DataContents.AddRange(DataContents contents)
    {
      AddRange(contents);
    }

    void _DataContents.InsertRange(int index, DataContents contents)
    {
      InsertRange(index, contents);
    }

    DataContents _DataContents.GetRange(int index, int count)
    {
      return new DataContents(GetRange(index, count));
    }

    Int32Collection _DataContents.GetIds()
    {
      return new Int32Collection(this.GetIds());
    }

    StringCollection _DataContents.GetUris()
    {
      return new StringCollection(this.GetUris());
    }

    DataContent[] _DataContents.ToArray()
    {
      return ToArray();
    }

    bool _DataContents.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _DataContents.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _DataContents.Reverse()
    {
      Reverse();
    }

    void _DataContents.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    void _DataContents.Remove(DataContent content)
    {
      base.Remove(content);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Overrides the base sort so a plain Sort(sortBy) also reorders every entry's children. Call
    /// Sort(sortBy, false) to order only this list.
    /// </summary>
    public override void Sort(SortByMethod sortBy)
    {
        Sort(sortBy, true);
    }

    public void Sort(SortByMethod sortBy, bool children)
    {
        // The top-level entries are ordered first, and the loop below then visits them in that new
        // order.
        base.Sort(sortBy);

        if (!children)
        {
            return;
        }

        foreach (var dataContent in this)
        {
            // The cast reaches the parameterless Sort, so licenses take that collection's own
            // ordering rather than sortBy.
            if (dataContent.HasLicenses)
            {
                ((CollectionBase<DataLicense>)dataContent.Licenses).Sort();
            }

            // Files and sets receive the same sortBy as the parent list. The Has checks skip
            // entries without them.
            if (dataContent.HasFiles)
            {
                dataContent.Files.Sort(sortBy);
            }

            if (dataContent.HasSets)
            {
                dataContent.Sets.Sort(sortBy);
            }
        }
    }

    /// <summary>
    /// Uses the same rules as the info collection: Code or Id when selected, Name for anything
    /// else, and text compared ordinally ignoring case.
    /// </summary>
    protected override int Compare(DataContent x, DataContent y)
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

    public DataContent Find(int id)
    {
      return Find(id, FindByMethod.Id);
    }

    public DataContent Find(string code)
    {
      return Find(code, FindByMethod.Code);
    }

    /// <summary>
    /// Has the same branches as DataContentInfos.Find. Id ignores excludeId, DisplayName falls back
    /// to a Code lookup of the enclosed part, and unknown methods choose Id or Code by whether the
    /// expression is numeric.
    /// </summary>
    public override DataContent Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (findBy)
      {
        case FindByMethod.Id:
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

        case FindByMethod.Code:
          return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.Name:
          return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.Uri:
          return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        case FindByMethod.DisplayName:
          string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
          if (string.IsNullOrEmpty(code))
          {
              return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
          }
          return Find(code, FindByMethod.Code, excludeId, ignoreCase);

        default:
          return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
      }
    }

    // Nested...
    public DataContentSet FindSet(int id)
    {
        return FindSet(id, FindByMethod.Id);
    }

    public DataContentSet FindSet(string code)
    {
        return FindSet(code, FindByMethod.Code);
    }

    public DataContentSet FindSet(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // Select is lazy, so FirstOrDefault stops at the first DataContent whose own FindSet
        // returns non-null. Later entries are never queried, so the match from the earliest entry
        // in list order wins.
        return this.Select(dc => dc.FindSet(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(ds => ds != null);
    }

    public DataContentFile FindFile(int id)
    {
        return FindFile(id, FindByMethod.Id);
    }

    public DataContentFile FindFile(string code)
    {
        return FindFile(code, FindByMethod.Code);
    }

    public DataContentFile FindFile(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // Uses the same first-hit short-circuit as FindSet, applied to each entry's files.
        return this.Select(dc => dc.FindFile(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(df => df != null);
    }

    public DataLicense FindLicense(int id)
    {
        return FindLicense(id, FindByMethod.Id);
    }

    public DataLicense FindLicense(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // Uses the same first-hit short-circuit, applied to each entry's licenses; only an id
        // shortcut exists here.
        return this.Select(dc => dc.FindLicense(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(dl => dl != null);
    }

    public DatasetPackage FindSetPackage(int id)
    {
        return FindSetPackage(id, FindByMethod.Id);
    }

    public DatasetPackage FindSetPackage(string code)
    {
        return FindSetPackage(code, FindByMethod.Code);
    }

    public DatasetPackage FindSetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // Uses the same first-hit short-circuit, applied to each entry's dataset packages.
        return this.Select(dc => dc.FindSetPackage(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(dp => dp != null);
    }

    public DataContent FindRoot(int id, OriginKind kind)
    {
      return FindRoot(id, FindByMethod.Id, kind);
    }

    public DataContent FindRoot(string code, OriginKind kind)
    {
      return FindRoot(code, FindByMethod.Code, kind);
    }

    /// <summary>
    /// Returns the owning DataContent, not the child. For example, kind DataContentFile with id 7
    /// returns the first entry whose FindFile(7, Id) is non-null. An OriginKind without a case
    /// falls through to null.
    /// </summary>
    public DataContent FindRoot(object expression, FindByMethod findBy, OriginKind kind, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (kind)
      {
        case OriginKind.DataContentSet:
          {
            foreach (DataContent dataContent in this)
            {
              if (dataContent.FindSet(expression, findBy, excludeId, ignoreCase) != null)
              {
                return dataContent;
              }
            }
            // Reached only when no entry owns a match, so control falls through to the null
            // return.
            break;
          }

        case OriginKind.DataContentFile:
          {
            foreach (DataContent dataContent in this)
            {
              if (dataContent.FindFile(expression, findBy, excludeId, ignoreCase) != null)
              {
                return dataContent;
              }
            }
            break;
          }

        case OriginKind.DataLicense:
          {
            foreach (DataContent dataContent in this)
            {
              if (dataContent.FindLicense(expression, findBy, excludeId, ignoreCase) != null)
              {
                return dataContent;
              }
            }
            break;
          }

        case OriginKind.DatasetPackage:
          {
            foreach (DataContent dataContent in this)
            {
              if (dataContent.FindSetPackage(expression, findBy, excludeId, ignoreCase) != null)
              {
                return dataContent;
              }
            }
            break;
          }
      }

      return null;
    }

    // Does not look in deep child collections...

    public bool HasSets()
    {
        // Each check asks only the direct entries; HasDatasetPackages calls a method on each entry
        // rather than reading a property.
        return this.Contains(p => p.HasSets);
    }

    public bool HasFiles()
    {
        return this.Contains(p => p.HasFiles);
    }

    public bool HasLicenses()
    {
        return this.Contains(p => p.HasLicenses);
    }

    public bool HasDatasetPackages()
    {
        return this.Contains(p => p.HasDatasetPackages());
    }

    /// <summary>
    /// Static, so it works on any sequence of DataContent and not only this collection; each
    /// element's own EnforceRelations is called.
    /// </summary>
    public static void EnforceRelations(IEnumerable<DataContent> contents)
    {
        contents.ForEach(p => p.EnforceRelations());
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Looks up by Code and yields null for an unknown code.
    /// </summary>
    public DataContent this[string code]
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
      // An unknown id makes Find return null, and that null is passed to Remove.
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

    public DataContents() : base(30) { }

    public DataContents(int capacity) : base(capacity) { }

    public DataContents(IEnumerable<DataContent> contents) : base(contents) { }

    #endregion
  }
}
