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
  [Guid("C178087C-A187-46BD-93E2-8BDE3C6449C9")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_OptionInfos))]
  public class OptionInfos : Entities<OptionInfos, OptionInfo>, _OptionInfos
  {
    #region Interface _OptionInfos

    /// <summary>
    /// Explicit COM interface members that forward to the inherited collection members.
    /// </summary>
    System.Collections.IEnumerator _OptionInfos.GetEnumerator() => GetEnumerator();
    void _OptionInfos.FromArray(ref OptionInfo[] options) => FromArray(options);
    void _OptionInfos.AddRange(OptionInfos options) => AddRange(options);
    void _OptionInfos.InsertRange(int index, OptionInfos options) => InsertRange(index, options);
    OptionInfos _OptionInfos.GetRange(int index, int count) => new OptionInfos(GetRange(index, count));
    Int32Collection _OptionInfos.GetIds() => new Int32Collection(this.GetIds());
    StringCollection _OptionInfos.GetUris() => new StringCollection(this.GetUris());
    OptionInfo[] _OptionInfos.ToArray() => ToArray();
    bool _OptionInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
    void _OptionInfos.RemoveRange(int index, int count) => RemoveRange(index, count);
    void _OptionInfos.Reverse() => Reverse();
    void _OptionInfos.ReverseRange(int index, int count) => ReverseRange(index, count);
    void _OptionInfos.Remove(OptionInfo option) => Remove(option);

    #endregion

    #region Protected

    /// <summary>
    /// DataTypeId is a sort key only for this collection. Any unlisted SortBy value sorts by Name,
    /// using ordinal comparison that ignores case.
    /// </summary>
    protected override int Compare(OptionInfo x, OptionInfo y)
    {
      switch (this.SortBy)
      {
        case SortByMethod.Id: return x.Id.CompareTo(y.Id);
        case SortByMethod.DataTypeId: return x.DataTypeId.CompareTo(y.DataTypeId);
        case SortByMethod.Uri: return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
        default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      }
    }

    #endregion

    #region Finders

    /// <summary>Find an option by its  unique id</summary>
    public OptionInfo Find(int id) => Find(id, FindByMethod.Id);
    /// <summary>Find an option by its name</summary>
    public OptionInfo Find(string name) => Find(name, FindByMethod.Name);
    /// <summary>
    /// The Id branch ignores excludeId. Name and Uri matches skip the item whose Id equals
    /// excludeId and honour ignoreCase.
    /// </summary>
    public override OptionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      switch (findBy)
      {
        // The conversion happens per item, so an empty collection returns null without converting
        // the expression.
        case FindByMethod.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        case FindByMethod.Name: return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
        case FindByMethod.Uri: return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
        // Any other findBy value is resolved once: a numeric expression searches Id, and anything
        // else searches Name.
        default: return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
      }
    }

    #endregion

    #region Methods

    /// <summary>Reset the id of all the items in this collection</summary>
    public virtual void ResetIds()
    {
      this.ForEach(p => p.ResetIds());
    }

    /// <summary>Get an option by its Name</summary>
    /// <param name="name">The Name to match</param>
    /// <returns>The located object, or null otherwise</returns>
    public OptionInfo this[string name] => Find(name);

    /// <summary>Remove an option by its  unique Id</summary>
    /// <param name="id">The id to match</param>
    public void Remove(int id) => Remove(Find(id));

    /// <summary>Remove an option by its  unique Name</summary>
    /// <param name="name">The name to match</param>
    public void Remove(string name) => Remove(Find(name));

    /// <summary>Check if an option exists by its Id</summary>
    public bool Contains(int id) => Find(id) != null;

    /// <summary>Check if an option exists by its Name</summary>
    public bool Contains(string name) => Find(name) != null;

    #endregion

    #region Constructors

    /// <summary>
    /// Initial capacity of 10 for a new collection, compared with 100 for OptionDates.
    /// </summary>
    public OptionInfos() : base(10) { }
    public OptionInfos(int capacity) : base(capacity) { }
    public OptionInfos(IEnumerable<OptionInfo> options) : base(options) { }

    #endregion
  } //End of class

} //End of namespace

/**** [End of File] ****/
