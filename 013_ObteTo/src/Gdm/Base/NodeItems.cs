/*
 * Collection of NodeItem tree nodes, each of which may hold its own ChildItems collection. Its COM
 * interface _NodeItems is implemented explicitly, and each member forwards to the matching typed
 * method. Sorting is recursive by default: Sort(sortBy) goes to Sort(sortBy, true), so every
 * nested level is ordered with the same mode that Compare reads from the base's SortBy. Find looks
 * only at this level, while FindChild walks the whole tree depth-first. The string indexer adds a
 * node when the name is not found. Conversions to and from PropertyItems let the tree be exchanged
 * with flat or nested property lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [Serializable]
  [Guid("2B0D6CBF-1CDE-449e-AE93-E105C67B31A1")]
  [ComDefaultInterface(typeof(_NodeItems))]
  [ClassInterface(ClassInterfaceType.None)]
  public class NodeItems : Entities<NodeItems, NodeItem>, _NodeItems
  {
    #region _NodeItems Members

    IEnumerator _NodeItems.GetEnumerator()
    {
      return GetEnumerator();
    }

    void _NodeItems.FromArray(ref NodeItem[] items)
    {
      FromArray(items);
    }

    void _NodeItems.AddRange(NodeItems items)
    {
      AddRange(items);
    }

    void _NodeItems.InsertRange(int index, NodeItems items)
    {
      InsertRange(index, items);
    }

    /// <summary>
    /// The typed GetRange result is wrapped in a new NodeItems because the COM interface returns
    /// the collection type.
    /// </summary>
    NodeItems _NodeItems.GetRange(int index, int count)
    {
      return new NodeItems(GetRange(index, count));
    }

    /// <summary>
    /// The typed getters pass the name to extension methods on the underlying Items list, so the
    /// lookup and conversion rules are applied there.
    /// </summary>
    double _NodeItems.GetValueAsDouble(string name)
    {
      return Items.GetValueAsDouble(name);
    }

    int _NodeItems.GetValueAsInteger(string name)
    {
      return Items.GetValueAsInteger(name);
    }

    DateTime _NodeItems.GetValueAsDateTime(string name)
    {
      return Items.GetValueAsDateTime(name);
    }

    bool _NodeItems.GetValueAsBoolean(string name)
    {
      return Items.GetValueAsBoolean(name);
    }

    string _NodeItems.GetValue(string name, bool ignoreCase)
    {
      return Items.GetValue(name, ignoreCase);
    }

    NodeItem _NodeItems.SetValue(string name, string value)
    {
      return this.SetValue(name, value);
    }

    NodeItem _NodeItems.SetValueAsDateTime(string name, DateTime value)
    {
      return this.SetValue(name, value);
    }

    NodeItem _NodeItems.SetValueAsInteger(string name, int value)
    {
      return this.SetValue(name, value);
    }

    NodeItem _NodeItems.SetValueAsDouble(string name, double value)
    {
      return this.SetValue(name, value);
    }

    NodeItem _NodeItems.SetValueAsBoolean(string name, bool value)
    {
      return this.SetValue(name, value);
    }

    NodeItem[] _NodeItems.ToArray()
    {
      return ToArray();
    }

    bool _NodeItems.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    void _NodeItems.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    void _NodeItems.Reverse()
    {
      Reverse();
    }

    void _NodeItems.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    void _NodeItems.Remove(NodeItem item)
    {
      Remove(item);
    }

    #endregion

    #region Public Methods

    public override void Sort(SortByMethod sortBy)
    {
      // The base's parameterless Sort calls this override through Sort(SortByMethod.Default), so
      // even Sort() orders children too.
      Sort(sortBy, true);
    }

    public void Sort(SortByMethod sortBy, bool children)
    {
      // Saves the mode and sorts this level before any child level is visited.
      base.Sort(sortBy);

      if (!children)
      {
        return;
      }

      // Each child collection is sorted through this same override, so the sort reaches every
      // depth. Nodes without children are skipped.
      this.Where(item => item.HasChildren).ForEach(item => item.ChildItems.Sort(sortBy));
    }

    protected override int Compare(NodeItem x, NodeItem y)
    {
      int c;

      // Reads the mode saved by Entities.Sort. Any mode not listed, including Default, orders by
      // Name.
      switch (SortBy)
      {
        case SortByMethod.Id:
          c = x.Id.CompareTo(y.Id);
          break;

        case SortByMethod.Type:
          c = x.Type.CompareTo(y.Type);
          break;

        case SortByMethod.Value:
          // Value and Name use case-insensitive ordinal comparison, so "alpha" comes before
          // "Beta". A case-sensitive ordinal comparison would put "Beta" first because 'B' is 66
          // and 'a' is 97. A null string sorts before any non-null one.
          c = string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
          break;

        default:
          c = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
          break;
      }

      return c;
    }

    public void FromPropertyItems(IEnumerable<PropertyItem> items)
    {
      // The cast picks the NodeItem constructor that takes an IReadOnlyPropertyItem.
      FromArray(items.Select(p => new NodeItem((IReadOnlyPropertyItem)p)));
    }

    public PropertyItems ToPropertyItems(bool flattenHierarchy = false)
    {
      return new PropertyItems(PropertyItems.Transform(this, flattenHierarchy));
    }

    public ReadOnlyNodeItems AsReadOnly()
    {
      return new ReadOnlyNodeItems(this);
    }

    #endregion

    #region Clone Methods

    public override NodeItems Clone()
    {
      // Builds the copy directly from NodeItem.Clone(true) results instead of through the base's
      // Activator path.
      return new NodeItems(this.Select(p => p.Clone(true)));
    }

    #endregion

    #region ResetIds Methods

    public void ResetIds()
    {
      // Asks each top-level node to reset its own ids.
      this.ForEach(p => p.ResetIds());
    }

    #endregion

    #region IFindable<NodeItem> Members

    public override NodeItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Searches only this level through BaseExtensions; use FindChild to search nested nodes as
      // well.
      return BaseExtensions.Find<NodeItem>(this, expression, findBy, excludeId, ignoreCase);
    }

    #endregion

    #region Find Methods

    public NodeItem FindChild(int id)
    {
      return FindChild(id, FindByMethod.Id);
    }

    public NodeItem FindChild(string name)
    {
      return FindChild(name, FindByMethod.Name);
    }

    public NodeItem FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      return FindChild(this, expression, findBy, excludeId, ignoreCase);
    }
    /// <summary>
    /// Depth-first pre-order search: a node is tested before its children, and the first match at
    /// any depth is returned. The while loop only matters for unrecognized findBy values. That case
    /// swaps in Id or Name and runs the switch again, while every known case breaks out after one
    /// pass. It returns null when nothing matches.
    /// </summary>
    private NodeItem FindChild(NodeItems parent, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      while (true)
      {
        switch (findBy)
        {
          case FindByMethod.Id:
            foreach (var item in parent)
            {
              // Id matching does not check excludeId, unlike the Name and Value cases. An
              // expression that cannot be converted makes Convert.ToInt32 throw.
              if (Convert.ToInt32(expression) == item.Id)
              {
                return item;
              }

              if (item.ChildItems == null || item.ChildItems.Count == 0)
              {
                continue;
              }

              // The recursive call gets the findBy already resolved, so a child search never falls
              // into the default branch.
              var number = FindChild(item.ChildItems, expression, findBy, excludeId, ignoreCase);

              if (number != null)
              {
                return number;
              }
            }

            break;

          case FindByMethod.Name:
            foreach (var item in parent)
            {
              // A node whose id equals excludeId is skipped, but its children are still searched.
              // The default int.MinValue excludes nothing unless a node has that id.
              if (string.Compare(item.Name, Convert.ToString(expression), ignoreCase) == 0 && item.Id != excludeId)
              {
                return item;
              }

              if (item.ChildItems == null || item.ChildItems.Count == 0)
              {
                continue;
              }

              var number = FindChild(item.ChildItems, expression, findBy, excludeId, ignoreCase);

              if (number != null)
              {
                return number;
              }
            }

            break;

          case FindByMethod.Value:
            foreach (var item in parent)
            {
              if (string.Compare(item.Value, Convert.ToString(expression), ignoreCase) == 0 && item.Id != excludeId)
              {
                return item;
              }

              if (item.ChildItems == null || item.ChildItems.Count == 0)
              {
                continue;
              }

              var number = FindChild(item.ChildItems, expression, findBy, excludeId, ignoreCase);

              if (number != null)
              {
                return number;
              }
            }

            break;

          default:
            // For example, expression 7 becomes an Id search and "root" becomes a Name search; the
            // continue repeats the switch with that choice.
            findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
            continue;
        }

        break;
      }

      return null;
    }

    #endregion

    #region Public Properties

    public new NodeItem this[string name]
    {
      get
      {
        // Reading an unknown name has a side effect: a new NodeItem with that name is appended and
        // returned, so this getter never yields null.
        var p = this.Find(name);

        if (p == null)
        {
          Add(p = new NodeItem(name));
        }

        return p;
      }
    }

    #endregion

    #region Public Methods

    public new void Remove(int id)
    {
      // Looks up the node by id at this level only, then removes it through the base.
      base.Remove(this.Find(id));
    }

    public new void Remove(string name)
    {
      base.Remove(this.Find(name));
    }

    public new void Remove(string name, bool ignoreCase)
    {
      // An excludeId of -1 means a node whose id is -1 is never matched by name.
      base.Remove(Find(name, FindByMethod.Name, -1, ignoreCase));
    }

    public bool Contains(int id)
    {
      return this.Find(id) != null;
    }

    public bool Contains(string name)
    {
      return this.Find(name) != null;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Starts with room for 50 nodes.
    /// </summary>
    public NodeItems() : base(50)
    {

    }

    public NodeItems(int capacity) : base(capacity)
    {

    }

    public NodeItems(IEnumerable<NodeItem> items) : base(items)
    {

    }

    /// <summary>
    /// Each read-only property item becomes a new NodeItem before it is added.
    /// </summary>
    public NodeItems(IEnumerable<IReadOnlyPropertyItem> items) : base(items.Select(p => new NodeItem(p)))
    {

    }

    public NodeItems(IEnumerable<ReadOnlyNodeItem> items) : base(items.Select(p => new NodeItem(p)))
    {

    }

    #endregion
  }
}
