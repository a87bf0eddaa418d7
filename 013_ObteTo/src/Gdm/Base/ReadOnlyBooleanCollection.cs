/*
 * Provides a read-only collection of Boolean values on ReadOnlyCollectionBase<Boolean>, with
 * export to a one-column DataTable or DataSet and cloning. BooleanCollection.AsReadOnly builds one
 * from its inner list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// This class represents a strongly-typed, serializable collection of Boolean objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. This is a Class.
  /// </summary>
  [ComVisible(false)]
  public class ReadOnlyBooleanCollection : Core.ReadOnlyCollectionBase<Boolean>, ICloneable<ReadOnlyBooleanCollection>, IDataView
  {
    #region _ReadOnlyBooleanCollection

    public DataSet ToDataSet()
    {
      return this.ToDataTable().AsDataSet();
    }

    public DataTable ToDataTable()
    {
      // The table is named after this class, so its name differs from the one BooleanCollection
      // gives. It has one Value column and one row per element.
      var table = new DataTable(nameof(ReadOnlyBooleanCollection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(Boolean)));
      foreach (var value in this)
      {
        table.Rows.Add(value);
      }
      return table;
    }

    public ReadOnlyBooleanCollection Clone()
    {
      // Passes this instance as the source sequence for a new ReadOnlyBooleanCollection.
      return new ReadOnlyBooleanCollection(this);
    }

    #endregion

    #region << Constructors and Related >>
    /// <summary>
    /// Capacity 50, as in the writable collection.
    /// </summary>
    public ReadOnlyBooleanCollection() : base(50) { }

    public ReadOnlyBooleanCollection(IEnumerable<Boolean> values) : base(values) { }

    #endregion
  }
}
