using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
  /// <summary>
  /// Represents a typed collection of <see cref="Rule"/> objects.
  /// </summary>
  ///<exclude/>
  [Serializable]
  [Guid("9F3033EC-3E89-4D48-93E6-55E282928663")]
  [ComDefaultInterface(typeof(_Rules))]
  [ClassInterface(ClassInterfaceType.None)]
  public partial class Rules : Entities<Rules,Rule>, _Rules
  {
    #region COM

    /// <summary>
    /// COM clients enumerate through this non-generic enumerator, so the cast selects the typed
    /// Rule sequence that the base collection yields.
    /// </summary>
    IEnumerator _Rules.GetEnumerator()
    {
      return ((IEnumerable<Rule>)this).GetEnumerator();
    }

    void _Rules.FromArray(ref Rule[] rules)
    {
      // COM hands the array over by reference, but only its contents are read into this collection
      // and the caller's array reference is never replaced.
      FromArray(rules);
    }

    void _Rules.AddRange(Rules rules)
    {
      AddRange(rules);
    }

    void _Rules.InsertRange(int index,Rules rules)
    {
      InsertRange(index,rules);
    }

    Rules _Rules.GetRange(int index,int count)
    {
      // The base range is wrapped in a new Rules so that COM receives this class's own interface
      // and not a generic list.
      return new Rules(GetRange(index,count));
    }

    
    #endregion

    #region Constructors

    /// <overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="Rules"/> object.
    /// </summary>
    /// </overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="Rules()"/> object.
    /// </summary>
    public Rules() : base(50)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Rules"/> object.
    /// </summary>
    /// <param name="capacity">The default <b>
    /// <see cref="Entities{TList,TItem}.Capacity"/></b> of the collection.</param>
    public Rules(int capacity) : base(capacity)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Rules"/> object based on another object.
    /// </summary>
    /// <param name="rules">A <see cref="Rules"/> object from which the contents are copied.</param>
    public Rules(IEnumerable<Rule> rules) : base(rules)
    {
    }
    
    #endregion

    #region Abstract Methods

    /// <summary>
    /// Compares two <see cref="Rule"/> objects.
    /// </summary>
    /// <param name="x">The first rule to compare, or <b><see langword="null"/></b>.</param>
    /// <param name="y">The second rule to compare, or <b><see langword="null"/></b>.</param>
    /// <returns>Less than zero if the value of <paramref name="x"/>
    /// is less than the value of <paramref name="y"/>; 
    /// zero if the value of <paramref name="x"/>
    /// is equal to the value of <paramref name="y"/>; 
    /// greater than zero if the value of <paramref name="x"/>
    /// is greater than the value of <paramref name="y"/>.</returns>
    protected override int Compare(Rule x,Rule y)
    {
      // The SortBy setting on the collection picks the key. Id sorts numerically. Any other
      // setting sorts by Name with ordinal, case-insensitive ordering, so "alpha" and "Alpha"
      // compare equal and keep no defined relative order.
      return ((SortBy == SortByMethod.Id) ? (x.Id.CompareTo(y.Id)) : string.Compare(x.Name,y.Name,StringComparison.OrdinalIgnoreCase));
    }

    #endregion

    #region Public Methods

    /// <overloads>
    /// <summary>
    /// Finds a <see cref="Rule"/> in this object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Finds a <see cref="Rule"/> in this object with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id to find.</param>
    /// <returns>The <see cref="Rule"/> with the specified <paramref name="id"/>,
    /// or <b><see langword="null"/></b> if it is not found.</returns>
    public Rule Find(int id)
    {
      // An id lookup returns the first rule whose Id matches. When several rules share an id, the
      // later ones are never returned.
      return Find(id,FindByMethod.Id);
    }

    /// <summary>
    /// Finds a <see cref="Rule"/> in this object with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name to find.</param>
    /// <returns>The <see cref="Rule"/> with the specified <paramref name="name"/>,
    /// or <b><see langword="null"/></b> if it is not found.</returns>
    public Rule Find(string name)
    {
      // A name lookup goes through the general Find with its defaults: the case is ignored and no
      // id is excluded.
      return Find(name,FindByMethod.Name);
    }

    /// <summary>
    /// Finds a <see cref="Rule"/> in this object. If <paramref name="expression"/> is numeric, then
    /// <see cref="Find(int)"/> is called, otherwise <see cref="Find(string)"/> is called.
    /// </summary>
    /// <param name="expression">The value to find.</param>
    /// <param name="findBy">Specifies the explicit property to search by unless <see cref="FindByMethod"/>
    /// is specified as <see cref="FindByMethod.Default"/>.
    /// </param>
    /// <param name="excludeId">The id to exclude from the search.</param>
    /// <param name="ignoreCase"><b><see langword="true"/></b> to ignore the casing of the value;
    /// <b><see langword="false"/></b> to match the exact case.</param>
    public override Rule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // An explicit Id or Name search is done here. Any other FindByMethod value first chooses Id
      // or Name from the shape of the expression and then searches again.
      switch (findBy)
      {
        case FindByMethod.Id:
          // The expression is converted again for each item. A value that cannot become an Int32
          // throws instead of returning null.
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        case FindByMethod.Name:
          // The excludeId check lets a caller test a name for uniqueness while skipping the rule
          // being edited. The int.MinValue default leaves every item eligible.
          return this.FirstOrDefault(p => string.Compare(p.Name,Convert.ToString(expression),ignoreCase) == 0 && p.Id != excludeId);
        default:
          // Numeric input such as "42" or 42 searches by Id, and anything else searches by Name.
          // This means a rule named "42" can only be found with an explicit FindByMethod.Name.
          FindByMethod method = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
          return Find(expression,method,excludeId,ignoreCase);
      }
    }

    /// <summary>
    /// This builds the combined engine text for every rule in sort order, with each rule followed
    /// by a blank line.
    /// </summary>
    internal string GetContent()
    {
      StringBuilder sb = new StringBuilder(4096);

      // Sorting a copy keeps this collection's own order unchanged. Only the emitted text is
      // ordered.
      Rules rules = new Rules(this);

      // The order follows this collection's SortBy setting, so changing SortBy changes the order
      // of rules in the output.
      rules.Sort();

      foreach (var rule in rules)
      {
        sb.AppendLine(rule.GetContent());
        sb.AppendLine();
      }

      return sb.ToString();
    }

    #endregion

    #region Remove Methods

    /// <overloads>
    /// <summary>
    /// Removes a <see cref="Rule"/> from this object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Removes the specified <see cref="Rule"/> with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id of the rule to remove.</param>
    public new void Remove(int id)
    {
      // When no rule has this id, Find returns null and that null is passed straight on to the
      // base Remove.
      Remove(Find(id));
    }

    /// <summary>
    /// Removes the specified <see cref="Rule"/> with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name of the rule to remove.</param>
    public new void Remove(string name)
    {
      // The name match ignores case, so this removes the first rule whose name matches in any
      // casing.
      Remove(Find(name));
    }

    #endregion

    #region Contains Methods

    /// <overloads>
    /// <summary>
    /// Indicates whether this object contains a specific <see cref="Rule"/> object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Indicates whether this object contains a <see cref="Rule"/> object with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id to find.</param>
    /// <returns><b><see langword="true"/></b> if the <see cref="Rule"/> is found in this object;
    /// otherwise, <b><see langword="false"/></b>.</returns>
    public bool Contains(int id)
    {
      // A match by id alone is enough, whatever the rule's other values are.
      return Find(id) != null;
    }

    /// <summary>
    /// Indicates whether this object contains a <see cref="Rule"/> object with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name to find.</param>
    /// <returns><b><see langword="true"/></b> if the <see cref="Rule"/> is found in this object;
    /// otherwise, <b><see langword="false"/></b>.</returns>
    public bool Contains(string name)
    {
      // The test ignores case, so "Alpha" reports true when the collection holds "alpha".
      return Find(name) != null;
    }
    
    #endregion

    #region COM Interface

    Rule[] _Rules.ToArray()
    {
      return ToArray();
    }

    bool _Rules.Swap(int fromIndex,int toIndex)
    {
      // The bool result from the base Swap is passed back to COM unchanged.
      return Swap(fromIndex,toIndex);
    }

    void _Rules.RemoveRange(int index,int count)
    {
      RemoveRange(index,count);
    }

    void _Rules.Reverse()
    {
      Reverse();
    }

    void _Rules.ReverseRange(int index,int count)
    {
      ReverseRange(index,count);
    }

    /// <summary>
    /// This removes the given instance through the base collection and does not look it up by id or
    /// name.
    /// </summary>
    void _Rules.Remove(Rule rule)
    {
      Remove(rule);
    }

    #endregion
  }
}
