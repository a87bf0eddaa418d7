/*
 * Abstract base for typed entity collections that adds DataTable/DataSet, XML and JSON conversion,
 * per-item cloning and a choice of sort mode on top of CollectionBase. Sort saves the requested
 * SortByMethod in a private field before calling base.Sort, so a derived comparison can read it
 * through SortBy while sorting runs. Find returns only the default value here, so derived types
 * have to supply their own search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Linq;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [Serializable]
  [ComVisible(false)]
  public abstract class Entities<TEntities, TEntity> : CollectionBase<TEntity>, ICloneable<TEntities>, IFindable<TEntity>, IReplicable, IDataView
    where TEntities : CollectionBase<TEntity>
    where TEntity : IEntity<TEntity>
  {
    #region Private Members

    /// <summary>
    /// Sort mode of the most recent Sort call. It is stored before base.Sort runs, so comparisons
    /// made during that sort see the new value.
    /// </summary>
    private SortByMethod _SortBy;
    #endregion

    #region IDataView Members

    public virtual DataTable ToDataTable()
    {
      return BaseGlobals.ConvertToTable<TEntity>(this);
    }

    public virtual DataSet ToDataSet()
    {
      return ToDataTable().AsDataSet();
    }

    #endregion

    #region Public Methods

    protected SortByMethod SortBy
    {
      get
      {
        return _SortBy;
      }
    }

    public override void Sort()
    {
      // A parameterless Sort always falls back to SortByMethod.Default.
      Sort(SortByMethod.Default);
    }
    public virtual void Sort(SortByMethod sortBy)
    {
      _SortBy = sortBy;

      base.Sort();
    }

    public virtual string ToXml()
    {
      // XML is built from the whole collection object, while ToJson below serializes a plain array
      // of entities; the two formats therefore differ in shape.
      return BaseGlobals.ConvertToXml(this);
    }

    public virtual void FromXml(string xml)
    {
      // Reads the XML as the full TEntities type, then loads the items through FromArray.
      FromArray(BaseGlobals.ConvertFromXml<TEntities>(xml));
    }

    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(ToArray());
    }

    public virtual void FromJson(string json)
    {
      FromArray(BaseGlobals.ConvertFromJson<TEntity[]>(json));
    }

    #endregion

    #region ICloneable<TEntities> Members

    public virtual TEntities Clone()
    {
      // TEntities needs a public constructor that accepts the projected sequence, or Activator
      // throws. The Select is lazy, so each p.Clone() runs when that constructor enumerates it.
      // The copy holds cloned items, not shared ones.
      return (TEntities)Activator.CreateInstance(typeof(TEntities), new object[] { this.Select(p => p.Clone()) });
    }

    #endregion

    #region IFindable<TEntity> Members

    public virtual TEntity Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Returns null for reference-type entities unless an override supplies a search.
      return default;
    }

    #endregion

    #region Constructors

    protected Entities()
    {

    }

    /// <summary>
    /// Pre-sizes the backing list so the first capacity additions avoid reallocation.
    /// </summary>
    protected Entities(int capacity) : base(new List<TEntity>(capacity))
    {

    }

    protected Entities(IList<TEntity> items) : base(items)
    {

    }

    protected Entities(IList<TEntity> items, bool sort) : base(items, sort)
    {

    }

    protected Entities(IEnumerable<TEntity> items) : base(items)
    {

    }

    protected Entities(IEnumerable<TEntity> items, bool sort) : base(items, sort)
    {

    }

    #endregion
  }
}
