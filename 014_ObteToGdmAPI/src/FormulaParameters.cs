/*
 * Provides a typed collection of formula parameters that sorts, searches, and reads or writes
 * named values, and exposes all of it to COM through _FormulaParameters. Typed reads cast the
 * collection to IEnumerable<IReadOnlyBasePropertyItem>, and typed writes cast it to
 * CollectionBase<FormulaParameter>, so value conversion happens in those shared helpers. Lookup
 * goes through the Find override, which handles DisplayName itself and passes every other mode to
 * BaseExtensions.Find. The name indexer, Remove and Contains all reuse a single Find(name) call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Linq;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
  #region FormulaParameters classes.
  [Serializable]
  [Guid("3F29735F-CF49-4B66-A43A-0FEDDE6CA9B1")]
  [ComDefaultInterface(typeof(_FormulaParameters))]
  [ClassInterface(ClassInterfaceType.None)]
  public class FormulaParameters : Entities<FormulaParameters, FormulaParameter>, _FormulaParameters
  {
    /// <summary>
    /// Returns the base collection's enumerator, so COM iteration follows list order.
    /// </summary>
    IEnumerator _FormulaParameters.GetEnumerator()
    {
      return (this as Collection<FormulaParameter>).GetEnumerator();
    }

    //--------------------------------------------------------------------------
    void _FormulaParameters.FromArray(ref FormulaParameter[] parameters)
    {
      // The ref array is only read here and is never reassigned for the caller.
      FromArray(parameters);
    }
    //--------------------------------------------------------------------------
    void _FormulaParameters.AddRange(FormulaParameters parameters)
    {
      AddRange(parameters);
    }
    //--------------------------------------------------------------------------
    void _FormulaParameters.InsertRange(int index, FormulaParameters parameters)
    {
      InsertRange(index, parameters);
    }
    //--------------------------------------------------------------------------
    FormulaParameters _FormulaParameters.GetRange(int index, int count)
    {
      // Wraps the base range result in a new FormulaParameters to match the interface's return
      // type.
      return new FormulaParameters(GetRange(index, count));
    }
    //--------------------------------------------------------------------------
    Double _FormulaParameters.GetValueAsDouble(String name)
    {
      // The cast exposes the shared read-only property-item helpers. Those helpers decide how the
      // text is converted and what a missing name returns.
      return ((IEnumerable<IReadOnlyBasePropertyItem>)this).GetValueAsDouble(name);
    }
    //--------------------------------------------------------------------------
    Int32 _FormulaParameters.GetValueAsInteger(String name)
    {
      return ((IEnumerable<IReadOnlyBasePropertyItem>)this).GetValueAsInteger(name);
    }
    //--------------------------------------------------------------------------
    DateTime _FormulaParameters.GetValueAsDateTime(String name)
    {
      return ((IEnumerable<IReadOnlyBasePropertyItem>)this).GetValueAsDateTime(name);
    }
    //--------------------------------------------------------------------------
    Boolean _FormulaParameters.GetValueAsBoolean(String name)
    {
      return ((IEnumerable<IReadOnlyBasePropertyItem>)this).GetValueAsBoolean(name);
    }
    //--------------------------------------------------------------------------
    string _FormulaParameters.GetValue(string name, bool ignoreCase)
    {
      return ((IEnumerable<IReadOnlyBasePropertyItem>)this).GetValue(name, ignoreCase);
    }
    //--------------------------------------------------------------------------
    FormulaParameter _FormulaParameters.SetValue(string name, string value)
    {
      // Each typed setter forwards to the SetValue overload chosen by the value's static type:
      // string, DateTime, Int32, Double or Boolean.
      return ((CollectionBase<FormulaParameter>)this).SetValue(name, value);
    }
    //--------------------------------------------------------------------------
    FormulaParameter _FormulaParameters.SetValueAsDateTime(string name, DateTime value)
    {
      return ((CollectionBase<FormulaParameter>)this).SetValue(name, value);
    }
    //--------------------------------------------------------------------------
    FormulaParameter _FormulaParameters.SetValueAsInteger(string name, Int32 value)
    {
      return ((CollectionBase<FormulaParameter>)this).SetValue(name, value);
    }
    //--------------------------------------------------------------------------
    FormulaParameter _FormulaParameters.SetValueAsDouble(string name, Double value)
    {
      return ((CollectionBase<FormulaParameter>)this).SetValue(name, value);
    }
    //--------------------------------------------------------------------------
    FormulaParameter _FormulaParameters.SetValueAsBoolean(string name, Boolean value)
    {
      return ((CollectionBase<FormulaParameter>)this).SetValue(name, value);
    }
    //--------------------------------------------------------------------------
    protected override int Compare(FormulaParameter x, FormulaParameter y)
    {
      int retVal;

      // DisplayName ordering applies only when SortBy asks for it. Every other mode orders by
      // Name, ordinal and case-insensitive. Example: "beta" and "Alpha" sort with "Alpha" first.
      if (SortBy == SortByMethod.DisplayName)
      {
        retVal = String.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
      }
      else
      {
        retVal = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      }

      return retVal;
    }
    //--------------------------------------------------------------------------
    public override FormulaParameter Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
    {
      FormulaParameter item;
      // This branch ignores excludeId and uses culture-aware comparison. It returns the first of
      // any duplicate display names, or null when none match.
      if (findBy == FindByMethod.DisplayName)
      {
        item = this.FirstOrDefault(p => String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0);
      }
      else
      {
        // All other modes go to the shared helper together with the caller's excludeId and
        // ignoreCase.
        item = BaseExtensions.Find<FormulaParameter>(this, expression, findBy, excludeId, ignoreCase);
      }

      return item;
    }
    /// <summary>
    /// Name indexer. Remove and Contains below use the same single-argument Find, so all three
    /// match names the same way.
    /// </summary>
    public FormulaParameter this[string name]
    {
      get { return this.Find(name); }
    }
    //--------------------------------------------------------------------------
    public void Remove(string name)
    {
      // When no parameter has this name, the base Remove receives whatever Find returned.
      Remove(this.Find(name));
    }
    //--------------------------------------------------------------------------
    public bool Contains(string name)
    {
      return (this.Find(name) != null);
    }
    //--------------------------------------------------------------------------
    public FormulaParameters()
      : base(10)
    {
    }
    //--------------------------------------------------------------------------
    public FormulaParameters(int capacity)
      : base(capacity)
    {
    }
    //--------------------------------------------------------------------------
    public FormulaParameters(IEnumerable<FormulaParameter> parameters)
      : base(parameters)
    {
    }
    //--------------------------------------------------------------------------
    public FormulaParameters(IEnumerable<IReadOnlyPropertyItem> parameters)
      : base(parameters.Select( item => new FormulaParameter(item)))
    {
    }

    /// <summary>
    /// These explicit members expose the base list operations to COM with unchanged behaviour.
    /// </summary>
    FormulaParameter[] _FormulaParameters.ToArray()
    {
      return base.ToArray();
    }
    bool _FormulaParameters.Swap(int fromIndex, int toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }
    void _FormulaParameters.RemoveRange(int index, int count)
    {
      base.RemoveRange(index, count);
    }
    void _FormulaParameters.Reverse()
    {
      base.Reverse();
    }
    void _FormulaParameters.ReverseRange(int index, int count)
    {
      base.ReverseRange(index, count);
    }
    void _FormulaParameters.Remove(FormulaParameter parameter)
    {
      base.Remove(parameter);
    }
  }
  #endregion
}
