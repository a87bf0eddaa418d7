using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
  /// <summary>
  /// Represents a typed collection of <see cref="RuleSnippet"/> objects.
  /// </summary>
  ///<exclude/>
  [Serializable]
  [Guid("A263AEB2-4DDC-426D-91B9-EE384F18D4E6")]
  [ComDefaultInterface(typeof(_RuleSnippets))]
  [ClassInterface(ClassInterfaceType.None)]
  public partial class RuleSnippets : Entities<RuleSnippets,RuleSnippet>, _RuleSnippets
  {
    #region COM

    /// <summary>
    /// COM clients enumerate through this non-generic enumerator, so the cast selects the typed
    /// RuleSnippet sequence.
    /// </summary>
    IEnumerator _RuleSnippets.GetEnumerator()
    {
      return ((IEnumerable<RuleSnippet>)this).GetEnumerator();
    }

    void _RuleSnippets.FromArray(ref RuleSnippet[] snippets)
    {
      // Only the array's contents are read, and the caller's array reference is not replaced.
      FromArray(snippets);
    }

    void _RuleSnippets.AddRange(RuleSnippets snippets)
    {
      AddRange(snippets);
    }

    void _RuleSnippets.InsertRange(int index,RuleSnippets snippets)
    {
      InsertRange(index,snippets);
    }

    RuleSnippets _RuleSnippets.GetRange(int index,int count)
    {
      // The range is wrapped in a new RuleSnippets so that COM receives this class's own
      // interface.
      return new RuleSnippets(GetRange(index,count));
    }

    Int32Collection _RuleSnippets.GetIds()
    {
      // The ids are wrapped in an Int32Collection so that COM callers can consume them.
      return new Int32Collection(this.GetIds());
    }

    StringCollection _RuleSnippets.GetUris()
    {
      // Each Uri is derived from Type and Name, so this list changes whenever either of those
      // values changes on any snippet.
      return new StringCollection(this.GetUris());
    }
    
    #endregion

    #region Constructors

    /// <overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="RuleSnippets"/> object.
    /// </summary>
    /// </overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="RuleSnippets()"/> object.
    /// </summary>
    public RuleSnippets() : base(50)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RuleSnippets"/> object.
    /// </summary>
    /// <param name="capacity">The default <b>
    /// <see cref="Entities{TList,TItem}.Capacity"/></b> of the collection.</param>
    public RuleSnippets(int capacity) : base(capacity)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RuleSnippets"/> object based on another object.
    /// </summary>
    /// <param name="snippets">A <see cref="RuleSnippets"/> object from which the contents are copied.</param>
    public RuleSnippets(IEnumerable<RuleSnippet> snippets) : base(snippets)
    {
    }
    
    #endregion

    #region Abstract Methods

    /// <summary>
    /// Compares two <see cref="RuleSnippet"/> objects.
    /// </summary>
    /// <param name="x">The first snippet to compare, or <b><see langword="null"/></b>.</param>
    /// <param name="y">The second snippet to compare, or <b><see langword="null"/></b>.</param>
    /// <returns>Less than zero if the value of <paramref name="x"/>
    /// is less than the value of <paramref name="y"/>; 
    /// zero if the value of <paramref name="x"/>
    /// is equal to the value of <paramref name="y"/>; 
    /// greater than zero if the value of <paramref name="x"/>
    /// is greater than the value of <paramref name="y"/>.</returns>
    protected override int Compare(RuleSnippet x,RuleSnippet y)
    {
      // The SortBy setting picks the key: numeric Id, or Name with ordinal ordering that ignores
      // case.
      return ((SortBy == SortByMethod.Id) ? (x.Id.CompareTo(y.Id)) : string.Compare(x.Name,y.Name,StringComparison.OrdinalIgnoreCase));
    }

    #endregion

    #region Public Methods

    /// <overloads>
    /// <summary>
    /// Finds a <see cref="RuleSnippet"/> in this object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Finds a <see cref="RuleSnippet"/> in this object with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id to find.</param>
    /// <returns>The <see cref="RuleSnippet"/> with the specified <paramref name="id"/>,
    /// or <b><see langword="null"/></b> if it is not found.</returns>
    public RuleSnippet Find(int id)
    {
      // An id lookup returns the first snippet with a matching Id. Duplicate ids hide the later
      // snippets.
      return Find(id,FindByMethod.Id);
    }

    /// <summary>
    /// Finds a <see cref="RuleSnippet"/> in this object with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name to find.</param>
    /// <returns>The <see cref="RuleSnippet"/> with the specified <paramref name="name"/>,
    /// or <b><see langword="null"/></b> if it is not found.</returns>
    public RuleSnippet Find(string name)
    {
      return Find(name,FindByMethod.Name);
    }

    /// <summary>
    /// Finds a <see cref="RuleSnippet"/> in this object. If <paramref name="expression"/> is numeric, then
    /// <see cref="Find(int)"/> is called, otherwise <see cref="Find(string)"/> is called.
    /// </summary>
    /// <param name="expression">The value to find.</param>
    /// <param name="findBy">Specifies the explicit property to search by unless <see cref="FindByMethod"/>
    /// is specified as <see cref="FindByMethod.Default"/>.
    /// </param>
    /// <param name="excludeId">The id to exclude from the search.</param>
    /// <param name="ignoreCase"><b><see langword="true"/></b> to ignore the casing of the value;
    /// <b><see langword="false"/></b> to match the exact case.</param>
    public override RuleSnippet Find(object expression,FindByMethod findBy,int excludeId = int.MinValue,bool ignoreCase = true)
    {
      // Uri is an extra explicit mode here, but the automatic choice in the default branch never
      // picks it. A Uri search needs FindByMethod.Uri.
      switch (findBy)
      {
        case FindByMethod.Id:
          // A value that cannot be converted to Int32 throws instead of returning null.
          return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        case FindByMethod.Name:
          // The excludeId check lets a name be tested for uniqueness against the other snippets
          // only. The int.MinValue default excludes nothing.
          return this.FirstOrDefault(p => string.Compare(p.Name,Convert.ToString(expression),ignoreCase) == 0 && p.Id != excludeId);
        case FindByMethod.Uri:
          // Uri is computed from Type and Name, so this compares against the derived value and
          // never against stored data.
          return this.FirstOrDefault(p => string.Compare(p.Uri,Convert.ToString(expression),ignoreCase) == 0 && p.Id != excludeId);
        default:
          // Numeric input searches by Id and anything else searches by Name. A snippet named "7"
          // needs FindByMethod.Name to be found.
          FindByMethod method = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;
          return Find(expression,method,excludeId,ignoreCase);
      }
    }

    #endregion

    #region Remove Methods

    /// <overloads>
    /// <summary>
    /// Removes a <see cref="RuleSnippet"/> from this object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Removes the specified <see cref="RuleSnippet"/> with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id of the rule snippet to remove.</param>
    public new void Remove(int id)
    {
      // When no snippet has this id, Find returns null and that null is passed on to the base
      // Remove.
      Remove(Find(id));
    }

    /// <summary>
    /// Removes the specified <see cref="RuleSnippet"/> with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name of the rule snippet to remove.</param>
    public new void Remove(string name)
    {
      // The name match ignores case, so the first snippet matching in any casing is removed.
      Remove(Find(name));
    }

    #endregion

    #region Contains Methods

    /// <overloads>
    /// <summary>
    /// Indicates whether this object contains a specific <see cref="RuleSnippet"/> object.
    /// </summary> 
    /// </overloads>
    /// <summary>
    /// Indicates whether this object contains a <see cref="RuleSnippet"/> object with the specified <paramref name="id"/>.
    /// </summary> 
    /// <param name="id">The id to find.</param>
    /// <returns><b><see langword="true"/></b> if the <see cref="RuleSnippet"/> is found in this object;
    /// otherwise, <b><see langword="false"/></b>.</returns>
    public bool Contains(int id)
    {
      return Find(id) != null;
    }

    /// <summary>
    /// Indicates whether this object contains a <see cref="RuleSnippet"/> object with the specified <paramref name="name"/>.
    /// </summary> 
    /// <param name="name">The name to find.</param>
    /// <returns><b><see langword="true"/></b> if the <see cref="RuleSnippet"/> is found in this object;
    /// otherwise, <b><see langword="false"/></b>.</returns>
    public bool Contains(string name)
    {
      // The test ignores case, so "Alpha" reports true when the collection holds "alpha".
      return Find(name) != null;
    }
    
    #endregion

    #region COM Interface

    RuleSnippet[] _RuleSnippets.ToArray()
    {
      return ToArray();
    }

    bool _RuleSnippets.Swap(int fromIndex,int toIndex)
    {
      return Swap(fromIndex,toIndex);
    }

    void _RuleSnippets.RemoveRange(int index,int count)
    {
      RemoveRange(index,count);
    }

    void _RuleSnippets.Reverse()
    {
      Reverse();
    }

    void _RuleSnippets.ReverseRange(int index,int count)
    {
      ReverseRange(index,count);
    }

    void _RuleSnippets.Remove(RuleSnippet snippet)
    {
      Remove(snippet);
    }

    #endregion
  }
}
