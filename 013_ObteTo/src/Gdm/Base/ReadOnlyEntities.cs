/*
 * Abstract read-only counterpart of Entities. It offers DataTable/DataSet conversion, cloning and
 * a default Find over ReadOnlyCollectionBase, but no sorting or XML/JSON round trips. Derived
 * collection types supply real searching by overriding Find.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [Serializable]
  [ComVisible(false)]
  public abstract class ReadOnlyEntities<TEntities, TEntity> : ReadOnlyCollectionBase<TEntity>, ICloneable<TEntities>, IFindable<TEntity>, IDataView
    where TEntities : ReadOnlyCollectionBase<TEntity>
    where TEntity : IReadOnlyEntity<TEntity>
  {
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

    #region ICloneable<TEntities> Members

    public virtual TEntities Clone()
    {
      // The collection itself is passed to the TEntities constructor, so items are not cloned one
      // by one as Entities.Clone does. The type needs a public constructor that accepts it, or
      // Activator throws.
      return (TEntities)Activator.CreateInstance(typeof(TEntities), new object[] { this });
    }

    #endregion

    #region IFindable<TEntity> Members

    public virtual TEntity Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Returns null for reference-type entities unless overridden.
      return default;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Wraps a new empty list, so Count starts at 0.
    /// </summary>
    protected ReadOnlyEntities() : base(new List<TEntity>())
    {

    }

    protected ReadOnlyEntities(IList<TEntity> items) : base(items)
    {

    }

    protected ReadOnlyEntities(IEnumerable<TEntity> items) : base(items)
    {

    }

    protected ReadOnlyEntities(int capacity) : base(new List<TEntity>(capacity))
    {

    }

    #endregion
  }
}
