/*
 * Provides a read-only collection of Int32 values on ReadOnlyCollectionBase<Int32>, with export to
 * a one-column DataTable or DataSet and cloning. Int32Collection.AsReadOnly builds one from its
 * inner list.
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
  /// This class represents a strongly-typed, serializable collection of Int32 objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. This is a Class.
  /// </summary>
  [ComVisible(false)]
  public class ReadOnlyInt32Collection : Core.ReadOnlyCollectionBase<Int32>, ICloneable<ReadOnlyInt32Collection>, IDataView
  {
    #region _ReadOnlyInt32Collection

    public DataSet ToDataSet()
    {
      return this.ToDataTable().AsDataSet();
    }

    public DataTable ToDataTable()
    {
      // The table is named after this class, not Int32Collection. It has one Int32 Value column
      // and one row per element in enumeration order.
      var table = new DataTable(nameof(ReadOnlyInt32Collection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(Int32)));
      foreach (var value in this)
      {
        table.Rows.Add(value);
      }
      return table;
    }

    public ReadOnlyInt32Collection Clone()
    {
      // Passes this instance as the source sequence for a new ReadOnlyInt32Collection.
      return new ReadOnlyInt32Collection(this);
    }

    #endregion

    #region << Constructors and Related >>
    /// <summary>
    /// Capacity 50, as in the writable collection.
    /// </summary>
    public ReadOnlyInt32Collection() : base(50) { }

    public ReadOnlyInt32Collection(IEnumerable<Int32> values) : base(values) { }

    #endregion
  }
}
