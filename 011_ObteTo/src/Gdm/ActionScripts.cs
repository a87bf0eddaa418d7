using System;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
  /// <summary>
  ///   Implements a collection of Action Script(s).
  /// </summary>
  public class ActionScripts<T> : CollectionBase<T>
    where T : ScriptBase
  {
    /// <summary>
    /// Stays null until the first subscriber is added, so raising before then does nothing.
    /// </summary>
    private List<OnActionScriptEventHandler<T>> e_OnActionScript;

    /// <summary>
    ///   Gets or sets the element at the specified position.
    /// </summary>
    /// <param name="index">The zero-based index of the element to get or set.</param>
    /// <returns>The element at the specified position.</returns>
    public new T this[int index]
    {
      get => base[index];
      // Replacing an element through this indexer is limited to this class and derived types.
      protected set => base[index] = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionScripts{T}" /> class.
    /// </summary>
    public ActionScripts() : base(10) { }


    /// <summary>
    ///   Insert element into the ActionScripts.
    /// </summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The object to insert</param>
    protected override void InsertItem(int index, T item)
    {
      // The item is inserted before handlers run, so they already see it in the collection. Cancel
      // and Handled on the args are not read afterwards.
      base.InsertItem(index, item);
      RaiseOnActionScript(this, new ActionScriptEventArgs<T>(item, ExecutionMethod.Created));
    }

    /// <summary>
    ///   Removes the element at the specified index of the ActionScripts.
    /// </summary>
    /// <param name="index">The zero-based index of the item to remove</param>
    protected override void RemoveItem(int index)
    {
      // Handlers run before removal, so the item can still be read at that index. An invalid index
      // throws here, before anything is removed.
      RaiseOnActionScript(this, new ActionScriptEventArgs<T>(this[index], ExecutionMethod.Deleted));
      base.RemoveItem(index);
    }

    /// <summary>
    ///   Removes all elements from the ActionScripts.
    /// </summary>
    protected override void ClearItems()
    {
      base.ClearItems();
      // A clear sends one Delete notification with a null Action, after the items are already
      // gone.
      RaiseOnActionScript(this, new ActionScriptEventArgs<T>(ExecutionMethod.Deleted));
    }

    public event OnActionScriptEventHandler<T> OnActionScript
    {
      // Duplicates are allowed, so a handler added twice runs twice, and each remove drops one
      // occurrence.
      add => (e_OnActionScript ?? (e_OnActionScript = new List<OnActionScriptEventHandler<T>>())).Add(value);
      remove => e_OnActionScript?.Remove(value);
    }

    protected internal void RaiseOnActionScript(object sender, ActionScriptEventArgs<T> e)
    {
      // Handlers run in subscription order with no locking. An exception in one handler stops the
      // rest. Adding or removing a handler during a raise makes List.ForEach throw
      // InvalidOperationException.
      e_OnActionScript?.ForEach(h => h?.Invoke(sender, e));
    }

    /// <summary>
    /// The overloads below always pass this collection as the sender.
    /// </summary>
    protected internal void RaiseOnActionScript(ExecutionMethod method)
    {
      RaiseOnActionScript(this, new ActionScriptEventArgs<T>(method));
    }

    protected internal void RaiseOnActionScript(T action, ExecutionMethod method)
    {
      RaiseOnActionScript(this, new ActionScriptEventArgs<T>(action, method));
    }

    protected internal void RaiseOnActionScript(ActionScriptEventArgs<T> e)
    {
      RaiseOnActionScript(this, e);
    }
  }

  /// <summary>
  ///   Provides data for the Action Script interface.
  /// </summary>
  public class ActionScriptEventArgs<T> : EventArgs
    where T : ScriptBase
  {
    private readonly ExecutionMethod _Method;
    private readonly T _Action;
    private readonly object _Data;
    /// <summary>
    /// Handled and Cancel are writable so handlers can set them on the shared args instance.
    /// </summary>
    private bool _Handled;
    private bool _Cancel;

    /// <summary>
    ///   Gets the action that triggered the event.
    /// </summary>
    /// <value>The action.</value>
    public T Action => _Action;

    /// <summary>
    ///   Gets the method in which the action was applied.
    /// </summary>
    /// <value>The method.</value>
    public ExecutionMethod Method => _Method;

    /// <summary>
    ///   Gets additional custom data.
    /// </summary>
    /// <value>The data.</value>
    public object Data => _Data;

    /// <summary>
    ///   Gets or sets a value indicating whether this event has been handled.
    /// </summary>
    /// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
    public bool Handled
    {
      get => _Handled;
      set => _Handled = value;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this event has been canceled.
    /// </summary>
    /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
    public bool Cancel
    {
      get => _Cancel;
      set => _Cancel = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionScriptEventArgs{T}" /> class.
    /// </summary>
    /// <param name="method">The method.</param>
    public ActionScriptEventArgs(ExecutionMethod method)
    {
      // Action stays null with this constructor, as it does for ClearItems.
      _Method = method;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionScriptEventArgs{T}" /> class.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <param name="method">The method.</param>
    public ActionScriptEventArgs(T action, ExecutionMethod method)
    {
      _Action = action;
      _Method = method;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionScriptEventArgs{T}" /> class.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <param name="data">The data.</param>
    /// <param name="method">The method.</param>
    public ActionScriptEventArgs(T action, object data, ExecutionMethod method) : this(action, method)
    {
      _Data = data;
    }
  }
}
