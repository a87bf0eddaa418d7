/*
 * Read-only list of strings, built from a sequence or by splitting text on one or more delimiters.
 * It can be turned into a one-column DataTable or DataSet, or joined back into delimited text that
 * leaves out blank entries.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [ComVisible(false)]
  public class ReadOnlyStringCollection : ReadOnlyCollectionBase<string>, ICloneable<ReadOnlyStringCollection>, IDataView
  {
    #region IDataView Members

    /// <summary>
    /// Adds one row per string, including empty and null ones, under the single column "Value".
    /// MinimumCapacity is preset to Count.
    /// </summary>
    public DataTable ToDataTable()
    {
      var oTable = new DataTable
      {
        TableName      = "ReadOnlyStringCollection",
        MinimumCapacity= Count
      };
      oTable.Columns.Add(new DataColumn("Value", typeof(string)));

      foreach (var item in this)
      {
        oTable.Rows.Add(item);
      }

      return oTable;
    }

    public DataSet ToDataSet()
    {
      return ToDataTable().AsDataSet();
    }

    #endregion

    #region ICloneable<ReadOnlyStringCollection> Members

    public ReadOnlyStringCollection Clone()
    {
      return new ReadOnlyStringCollection(this);
    }

    #endregion

    #region Public Methods

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }

    public string ToText(string delimiter)
    {
      var sb = new StringBuilder(1024);

      foreach (var item in this)
      {
        // Blank entries are skipped when trimmed, but the untrimmed text is what gets appended.
        // For ["a", " ", " b"] with "," the result is "a, b".
        if (!string.IsNullOrEmpty(Strings.Trim(item)))
        {
          sb.Append(item + delimiter);
        }
      }

      if (sb.Length>0)
      {
        // Removes the trailing delimiter, so "a,b," becomes "a,b". A null delimiter removes
        // nothing.
        sb.Length -= delimiter?.Length ?? 0;
      }
      
      return sb.ToString();
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Null or empty text gives an empty collection. The options value is cast numerically to
    /// StringSplitOptions, so the two enums must agree.
    /// </summary>
    public ReadOnlyStringCollection(string text, string delimiter = " ", SplitOptions options = SplitOptions.None) : this(!string.IsNullOrEmpty(text) ? text.Split(new[] { delimiter }, (StringSplitOptions)options) : new string[] { })
    {
    }

    public ReadOnlyStringCollection(string text, string[] delimiters, SplitOptions options = SplitOptions.None) : this(!string.IsNullOrEmpty(text) ? text.Split(delimiters, (StringSplitOptions)options) : new string[] { })
    {
    }
    
    /// <summary>
    /// Empty collection with room for 50 strings.
    /// </summary>
    public ReadOnlyStringCollection() : base(50)
    {
      
    }

    public ReadOnlyStringCollection(IEnumerable<string> values) : base(values)
    {

    }

    #endregion
  }
}
