/*
 * Event data that carries an ExecutionMethod and two untyped values, Item and Data, which are
 * fixed after construction. Typed accessors convert either value to a common type and return a
 * default instead of throwing when the value is null or of the wrong kind. The generic getters
 * only cast and never convert. It derives from HandleableEventArgs, so handlers receive the base's
 * handling support as well.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [ComVisible(false)]
  public class ExecutionEventArgs : HandleableEventArgs
  {
    #region Private Members

    private readonly ExecutionMethod _Method;
    private readonly object _Item;
    private readonly object _Data;

    #endregion

    #region Public Properties

    public ExecutionMethod Method
    {
      get
      {
        return _Method;
      }
    }

    public object Data
    {
      get
      {
        return _Data;
      }
    }

    public object Item
    {
      get
      {
        return _Item;
      }
    }

    public string DataAsString
    {
      get
      {
        return _Data?.ToString();
      }
    }

    public double DataAsDouble
    {
      get
      {
        // Null or non-numeric data gives 0. For example "12.5" gives 12.5 and "abc" gives 0.
        return _Data == null || !Information.IsNumeric(_Data) ? 0 : Convert.ToDouble(_Data);
      }
    }

    public int DataAsInteger
    {
      get
      {
        // Convert.ToInt32 rounds a double to even, so 2.5 gives 2 and 3.5 gives 4. A number
        // outside the int range throws OverflowException.
        return _Data == null || !Information.IsNumeric(_Data) ? 0 : Convert.ToInt32(_Data);
      }
    }

    public bool DataAsBoolean
    {
      get
      {
        // Only a boxed bool counts; a string such as "true" returns false.
        return _Data != null && _Data is bool && Convert.ToBoolean(_Data);
      }
    }

    public DateTime DataAsDateTime
    {
      get
      {
        // Data that is not a date gives default(DateTime), which is DateTime.MinValue.
        return _Data == null || !Information.IsDate(_Data) ? default : Convert.ToDateTime(_Data);
      }
    }

    public T GetDataAs<T>()
    {
      // This is a type test with no conversion: a boxed int read as long returns 0.
      return _Data is T ? (T)_Data : default;
    }

    public string ItemAsString
    {
      get
      {
        return _Item?.ToString();
      }
    }

    public double ItemAsDouble
    {
      get
      {
        return _Item == null || !Information.IsNumeric(_Item) ? 0 : Convert.ToDouble(_Item);
      }
    }

    public int ItemAsInteger
    {
      get
      {
        return _Item == null || !Information.IsNumeric(_Item) ? 0 : Convert.ToInt32(_Item);
      }
    }

    public bool ItemAsBoolean
    {
      get
      {
        return _Item != null && _Item is bool && Convert.ToBoolean(_Item);
      }
    }

    public DateTime ItemAsDateTime
    {
      get
      {
        return _Item == null || !Information.IsDate(_Item) ? default : Convert.ToDateTime(_Item);
      }
    }

    public T GetItemAs<T>()
    {
      return _Item is T ? (T)_Item : default;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Item is left null, and Data stays null because no payload is given.
    /// </summary>
    public ExecutionEventArgs(ExecutionMethod method) : this(null, method)
    {
    }

    public ExecutionEventArgs(object item, ExecutionMethod method) : base()
    {
      _Item = item;
      _Method = method;
    }

    /// <summary>
    /// Chains to the two-argument constructor first, so Item and Method are set before Data.
    /// </summary>
    public ExecutionEventArgs(object item, object data, ExecutionMethod method) : this(item, method)
    {
      _Data = data;
    }

    #endregion
  }
}
