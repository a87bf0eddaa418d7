/*
 * A COM-visible collection of DataSupplier objects, built on the generic Entities base, that can
 * sort, search and summarise suppliers and the contacts, contents, sets, files, licenses and
 * dataset packages they own. Child lookups go through the suppliers in collection order and stop
 * at the first one that yields a match. The explicitly implemented _DataSuppliers members forward
 * to base collection operations, and range or id results are wrapped in new typed collections so
 * COM callers get concrete types.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Because ClassInterfaceType.None suppresses the generated class interface, COM clients reach
  /// these members only through _DataSuppliers, which ComDefaultInterface marks as the default.
  /// </summary>
  [Guid("AF36FA6E-5CB7-4211-84F2-A732F7DC8196")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_DataSuppliers))]
  [Serializable]
  public class DataSuppliers : Entities<DataSuppliers, DataSupplier>, _DataSuppliers
  {
    #region _DataSuppliers Members

    IEnumerator _DataSuppliers.GetEnumerator()
    {
      return base.GetEnumerator();
    }

    /// <summary>
    /// The array is only read here and never reassigned, so the caller's reference comes back
    /// unchanged.
    /// </summary>
    void _DataSuppliers.FromArray(ref DataSupplier[] suppliers)
    {
      FromArray(suppliers);
    }

    void _DataSuppliers.AddRange(DataSuppliers suppliers)
    {
      AddRange(suppliers);
    }

    void _DataSuppliers.InsertRange(int index, DataSuppliers suppliers)
    {
      InsertRange(index, suppliers);
    }

    /// <summary>
    /// The base range is copied into a new DataSuppliers, because the COM signature returns the
    /// concrete collection type rather than a generic list.
    /// </summary>
    DataSuppliers _DataSuppliers.GetRange(int index, int count)
    {
      return new DataSuppliers(this.GetRange(index, count));
    }

    Int32Collection _DataSuppliers.GetIds()
    {
      return new Int32Collection(this.GetIds());
    }

    StringCollection _DataSuppliers.GetUris()
    {
      return new StringCollection(this.GetUris());
    }

    #endregion

    #region Sorting

    /// <summary>
    /// Sorting through this override always cascades, so each supplier's contacts and contents are
    /// reordered with the same method.
    /// </summary>
    public override void Sort(SortByMethod sortBy)
    {
      Sort(sortBy, true);
    }

    public void Sort(SortByMethod sortBy, bool children)
    {
      // The suppliers are sorted first, then their children; with children set to false only the
      // supplier order changes.
      base.Sort(sortBy);

      if (!children) return;

      foreach (var supplier in this)
      {
        // The Has flags are checked first, so suppliers without contacts or contents are skipped
        // rather than having those collections touched.
        if (supplier.HasContacts) supplier.Contacts.Sort(sortBy);
        if (supplier.HasContents) supplier.Contents.Sort(sortBy);
      }
    }

    /// <summary>
    /// Id compares numerically, while Code and Uri compare ordinally ignoring case. Any other
    /// SortBy value, Name included, falls back to Name. For example, with Code, "abc" sorts before
    /// "ABD" because case is ignored, and a null string sorts before any non-null one.
    /// </summary>
    protected override int Compare(DataSupplier x, DataSupplier y)
    {
      int rtn;

      switch (SortBy)
      {
        case SortByMethod.Id:
          rtn = x.Id.CompareTo(y.Id);
          break;

        case SortByMethod.Code:
          rtn = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
          break;

        case SortByMethod.Uri:
          rtn = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
          break;

        default:
          rtn = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
          break;
      }

      return rtn;
    }

    #endregion

    #region Finding (Suppliers)

    public DataSupplier Find(int id)
    {
      return Find(id, FindByMethod.Id);
    }

    public DataSupplier Find(string code)
    {
      return Find(code, FindByMethod.Code);
    }

    /// <summary>
    /// Matching is evaluated per element, so an expression that can't be converted throws only when
    /// the collection is non-empty. The Id case ignores excludeId. The Code, Name, Uri and
    /// DisplayName cases skip the supplier whose Id equals excludeId, which lets a caller test
    /// uniqueness while excluding the record being edited.
    /// </summary>
    public override DataSupplier Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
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
          // If GetEnclosed finds text between parentheses in the trimmed expression, that text is
          // searched as a Code. Otherwise the whole expression is compared against DisplayName.
          var code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
          if (string.IsNullOrEmpty(code)) return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
          return Find(code, FindByMethod.Code, excludeId, ignoreCase);
      }

      // Any other findBy value is redirected: if Information.IsNumeric accepts the expression, it
      // is searched by Id, otherwise by Code.
      return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
    }

    #endregion

    #region Finding (Contacts)

    public DataContact FindContact(int id)
    {
      return FindContact(id, FindByMethod.Id);
    }

    public DataContact FindContact(string code)
    {
      return FindContact(code, FindByMethod.Code);
    }

    /// <summary>
    /// Select is lazy, so suppliers are queried one at a time in collection order, and the search
    /// stops at the first supplier that returns a contact. The same pattern serves contents, sets,
    /// files, licenses and packages below.
    /// </summary>
    public DataContact FindContact(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return this.Select(ds => ds.FindContact(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(dc => dc != null);
    }

    #endregion

    #region Finding (Contents)

    public DataContent FindContent(int id)
    {
      return FindContent(id, FindByMethod.Id);
    }

    public DataContent FindContent(string code)
    {
      return FindContent(code, FindByMethod.Code);
    }

    public DataContent FindContent(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return this.Select(ds => ds.FindContent(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(dc => dc != null);
    }

    #endregion

    #region Finding (Sets)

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
      return this.Select(ds => ds.FindSet(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(dc => dc != null);
    }

    #endregion

    #region Finding (Files)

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
      return this.Select(ds => ds.FindFile(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(df => df != null);
    }

    #endregion

    #region Finding (Licenses)

    public DataLicense FindLicense(int id)
    {
      return FindLicense(id, FindByMethod.Id);
    }

    public DataLicense FindLicense(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return this.Select(ds => ds.FindLicense(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(dl => dl != null);
    }

    #endregion

    #region Finding (Set Packages)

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
      return this.Select(ds => ds.FindSetPackage(expression, findBy, excludeId, ignoreCase))
                 .FirstOrDefault(dp => dp != null);
    }

    #endregion

    /// <summary>
    /// Returns the supplier that owns the first matching child of the given kind, rather than the
    /// child itself. A kind without a case here falls through and returns null.
    /// </summary>
    public DataSupplier FindRoot(int id, OriginKind kind)
    {
      return FindRoot(id, FindByMethod.Id, kind);
    }

    public DataSupplier FindRoot(string code, OriginKind kind)
    {
      return FindRoot(code, FindByMethod.Code, kind);
    }

    public DataSupplier FindRoot(object expression, FindByMethod findBy, OriginKind kind, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (kind)
      {
        case OriginKind.DataContent:
          foreach (var ds in this)
          {
            if (ds.FindContent(expression, findBy, excludeId, ignoreCase) != null) return ds;
          }
          break;

        case OriginKind.DataContentSet:
          foreach (var ds in this)
          {
            if (ds.FindSet(expression, findBy, excludeId, ignoreCase) != null) return ds;
          }
          break;

        case OriginKind.DataContentFile:
          foreach (var ds in this)
          {
            if (ds.FindFile(expression, findBy, excludeId, ignoreCase) != null) return ds;
          }
          break;

        case OriginKind.DataLicense:
          foreach (var ds in this)
          {
            if (ds.FindLicense(expression, findBy, excludeId, ignoreCase) != null) return ds;
          }
          break;

        case OriginKind.DatasetPackage:
          foreach (var ds in this)
          {
            if (ds.FindSetPackage(expression, findBy, excludeId, ignoreCase) != null) return ds;
          }
          break;
      }

      return null;
    }

    #region Getting Info

    public bool HasContents()
    {
      // True as soon as any supplier reports contents; an empty collection gives false.
      return this.Contains(p => p.HasContents);
    }

    #endregion

    #region Child Info

    public bool HasContacts()
    {
      return this.Contains(p => p.HasContacts);
    }

    public bool HasSets()
    {
      return this.Contains(p => p.HasSets());
    }

    public bool HasFiles()
    {
      return this.Contains(p => p.HasFiles());
    }

    public bool HasLicenses()
    {
      return this.Contains(p => p.HasLicenses());
    }

    public bool HasDatasetPackages()
    {
      return this.Contains(p => p.HasDatasetPackages());
    }

    #endregion

    #region ID's and Relationships

    /// <summary>
    /// Each supplier resets its own ids; this method only fans the call out.
    /// </summary>
    public virtual void ResetIds()
    {
      this.ForEach(p => p.ResetIds());
    }

    public string GetContentCode(int id)
    {
      return GetContentCode(id, FindByMethod.Id);
    }

    public string GetContentCode(string name)
    {
      return GetContentCode(name, FindByMethod.Name);
    }

    /// <summary>
    /// The default is returned both when no content matches and when the matching content's Code is
    /// null, since the ?? operator covers both cases.
    /// </summary>
    public string GetContentCode(object expression, FindByMethod findBy, string @default = "")
    {
      var content = FindContent(expression, findBy);
      return content?.Code ?? @default;
    }

    public string GetContentName(int id)
    {
      return GetContentName(id, FindByMethod.Id);
    }

    public string GetContentName(string code)
    {
      return GetContentName(code, FindByMethod.Code);
    }

    public string GetContentName(object expression, FindByMethod findBy, string @default = "")
    {
      var content = FindContent(expression, findBy);
      return content?.Name ?? @default;
    }

    public string GetContentDisplayName(int id)
    {
      return GetContentDisplayName(id, FindByMethod.Id);
    }

    public string GetContentDisplayName(string code)
    {
      return GetContentDisplayName(code, FindByMethod.Code);
    }

    public string GetContentDisplayName(object expression, FindByMethod findBy, string @default = "")
    {
      var content = FindContent(expression, findBy);
      return content?.DisplayName ?? @default;
    }

    public int GetContentId(string name)
    {
      return GetContentId(name, FindByMethod.Name);
    }

    /// <summary>
    /// A missing content yields the default of 0 rather than an exception.
    /// </summary>
    public int GetContentId(object expression, FindByMethod findBy, int @default = 0)
    {
      var content = FindContent(expression, findBy);
      return (content == null) ? @default : content.Id;
    }

    #endregion

    /// <summary>
    /// The sequence is lazy, so it reflects the suppliers and contents at the time it is
    /// enumerated, not at the time of the call. Suppliers are filtered on HasContents before their
    /// Contents are flattened.
    /// </summary>
    public IEnumerable<DataContent> GetContents()
    {
      return this.Where(ds => ds.HasContents)
                 .SelectMany(ds => ds.Contents);
    }

    public IEnumerable<DataContact> GetContacts()
    {
      return this.Where(ds => ds.HasContacts)
                 .SelectMany(ds => ds.Contacts);
    }

    /// <summary>
    /// Flattens two levels, from suppliers to contents to sets. Only contents whose HasSets is true
    /// contribute, so a supplier with two contents holding 3 and 0 sets yields 3 items.
    /// </summary>
    public IEnumerable<DataContentSet> GetContentSets()
    {
      return this.Where(ds => ds.HasContents)
                 .SelectMany(ds => ds.Contents, (ds, cnt) => new { ds, cnt })
                 .Where(e => e.cnt.HasSets)
                 .SelectMany(e => e.cnt.Sets, (e, cs) => cs);
    }

    public IEnumerable<DataContentFile> GetContentFiles()
    {
      return this.Where(ds => ds.HasContents)
                 .SelectMany(ds => ds.Contents, (ds, cnt) => new { ds, cnt })
                 .Where(e => e.cnt.HasFiles)
                 .SelectMany(e => e.cnt.Files, (e, cf) => cf);
    }

    /// <summary>
    /// Relation enforcement is delegated to each supplier in turn.
    /// </summary>
    public void EnforceRelations()
    {
      this.ForEach(p => p.EnforceRelations());
    }

    public void EnforceRelations(int supplierId)
    {
      this.ForEach(p => p.EnforceRelations(supplierId));
    }

    /// <summary>
    /// The static overloads apply the same enforcement to any supplier sequence, not only to an
    /// instance of this collection.
    /// </summary>
    public static void EnforceRelations(IEnumerable<DataSupplier> suppliers)
    {
      suppliers.ForEach(p => p.EnforceRelations());
    }

    public static void EnforceRelations(IEnumerable<DataSupplier> suppliers, int supplierId)
    {
      suppliers.ForEach(p => p.EnforceRelations(supplierId));
    }

    /// <summary>
    /// A read-only lookup by code that returns null when nothing matches, using Find's
    /// case-insensitive default.
    /// </summary>
    public DataSupplier this[string code]
    {
      get { return Find(code); }
    }

    /// <summary>
    /// The supplier is located by Id first, and whatever Find returns is handed to the base Remove.
    /// </summary>
    public void Remove(int id)
    {
      base.Remove(Find(id));
    }

    public void Remove(string code)
    {
      base.Remove(Find(code));
    }

    /// <summary>
    /// Reduces to a null check on Find, so it follows the same Id matching rules.
    /// </summary>
    public bool Contains(int id)
    {
      return Find(id) != null;
    }

    public bool Contains(string code)
    {
      return Find(code) != null;
    }

    #region Constructors

    /// <summary>
    /// The parameterless constructor starts the collection with a capacity of 30.
    /// </summary>
    public DataSuppliers() : base(30)
    {
    }

    public DataSuppliers(int capacity) : base(capacity)
    {
    }

    public DataSuppliers(IEnumerable<DataSupplier> suppliers) : base(suppliers)
    {
    }

    /// <summary>
    /// Each DataSupplierInfo is wrapped in a new DataSupplier as the base constructor enumerates
    /// the sequence.
    /// </summary>
    public DataSuppliers(IEnumerable<DataSupplierInfo> suppliers)
      : base(suppliers.Select(supplier => new DataSupplier(supplier)))
    {
    }
    #endregion

    #region COM Specific Members

    /// <summary>
    /// These COM members forward to the inherited operations under the names the interface
    /// declares.
    /// </summary>
    DataSupplier[] _DataSuppliers.ToArray()
    {
      return ToArray();
    }

    bool _DataSuppliers.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _DataSuppliers.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _DataSuppliers.Reverse()
    {
      Reverse();
    }

    void _DataSuppliers.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    /// <summary>
    /// base.Remove is called explicitly so that the overloads taking an id or a code are not
    /// chosen.
    /// </summary>
    void _DataSuppliers.Remove(DataSupplier supplier)
    {
      base.Remove(supplier);
    }

    #endregion
  }
}
