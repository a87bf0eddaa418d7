/*
 * Holds formula summaries (id, name, category, description, permission) and a typed collection of
 * them that can be searched, sorted and used from COM. FormulaInfos gets storage and list
 * operations from Entities and supplies the two hooks the base uses: Compare for sorting and Find
 * for lookup. Its explicit _FormulaInfos members only forward COM calls to base operations. The id
 * and name helpers, Remove, Contains and the indexer all go through the one Find override, so
 * changing its matching rules changes every lookup. FormulaInfo reads XML or JSON by building a
 * temporary instance and copying its fields in with CopyFrom.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  #region FormulaInfos classes.
  /// <summary>
  /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach this
  /// collection only through _FormulaInfos.
  /// </summary>
  [Serializable]
  [Guid("F5A2868F-881D-49C7-8D3E-D5A895E91B8D")]
  [ComDefaultInterface(typeof(_FormulaInfos))]
  [ClassInterface(ClassInterfaceType.None)]
  public class FormulaInfos : Entities<FormulaInfos, FormulaInfo>, _FormulaInfos
  {
    IEnumerator _FormulaInfos.GetEnumerator()
    {
      // The cast selects the base collection's enumerator, so COM iteration yields the items in
      // list order.
      return (this as Collection<FormulaInfo>).GetEnumerator();
    }

    //--------------------------------------------------------------------------
    void _FormulaInfos.FromArray(ref FormulaInfo[] infos)
    {
      // The ref parameter is only read here and is never reassigned for the caller.
      FromArray(infos);
    }
    //--------------------------------------------------------------------------
    void _FormulaInfos.AddRange(FormulaInfos infos)
    {
      AddRange(infos);
    }
    //--------------------------------------------------------------------------
    void _FormulaInfos.InsertRange(int index, FormulaInfos infos)
    {
      InsertRange(index, infos);
    }
    //--------------------------------------------------------------------------
    FormulaInfos _FormulaInfos.GetRange(int index, int count)
    {
      // Wraps the base range result in a new FormulaInfos to match the interface's return type.
      return new FormulaInfos(GetRange(index, count));
    }
    //--------------------------------------------------------------------------
    Int32Collection _FormulaInfos.GetIds()
    {
      // Wraps the ids in an Int32Collection to match the interface's return type.
      return new Int32Collection(this.GetIds());
    }
    //--------------------------------------------------------------------------
    protected override int Compare(FormulaInfo x, FormulaInfo y)
    {
      int retVal;

      // Only SortByMethod.Id compares numerically, and every other SortBy value falls back to name
      // order. Example: ids 10 and 9 sort as 9, 10, while names "b" and "A" sort as "A", "b"
      // because the ordinal comparison ignores case.
      if (SortBy == SortByMethod.Id)
      {
        retVal = x.Id.CompareTo(y.Id);
      }
      else
      {
        retVal = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      }

      return retVal;
    }
    //--------------------------------------------------------------------------
    public FormulaInfo Find(int id)
    {
      return Find(id, FindByMethod.Id);
    }
    //--------------------------------------------------------------------------
    public FormulaInfo Find(string name)
    {
      return Find(name, FindByMethod.Name);
    }
    /// <summary>
    /// excludeId defaults to int.MinValue, so nothing is skipped unless an item carries that id.
    /// Passing an item's own id lets a Name or Uri search find only other items with the same
    /// value.
    /// </summary>
    public override FormulaInfo Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
    {
      FormulaInfo item;
      switch (findBy)
      {
        default:
          // Any mode not listed picks Id or Name from what IsNumeric reports for the expression,
          // then recurses once with that explicit mode, so the recursion cannot repeat.
          item = Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
          break;
        case FindByMethod.Id:
          {
            // Id matching ignores both excludeId and ignoreCase. Convert.ToInt32 runs inside the
            // predicate, so a non-numeric string throws FormatException at the first item tested,
            // while an empty collection returns null without converting.
            item = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
          }
          break;
        case FindByMethod.Name:
          {
            // String.Compare with a bool ignoreCase compares by the current culture, unlike the
            // ordinal comparison in Compare. FirstOrDefault returns the earliest of any duplicate
            // names, or null when none match.
            item = this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId );
          }
          break;
        case FindByMethod.Uri:
          {
            // Uri is rebuilt from Name on every read, so this compares against the generated uri
            // text rather than a stored value.
            item = this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId );
          }
          break;
      }

      return item;
    }
    /// <summary>
    /// Read-only name lookup that returns null, rather than throwing, when no item matches.
    /// </summary>
    public FormulaInfo this[string name]
    {
      get { return Find(name); }
    }
    //--------------------------------------------------------------------------
    public void Remove(int id)
    {
      // When no item has this id, null is passed to the base Remove.
      Remove(Find(id));
    }
    //--------------------------------------------------------------------------
    public void Remove(string name)
    {
      Remove(Find(name));
    }
    //--------------------------------------------------------------------------
    public bool Contains(int id)
    {
      return (Find(id) != null);
    }
    //--------------------------------------------------------------------------
    public bool Contains(string name)
    {
      return (Find(name) != null);
    }
    //--------------------------------------------------------------------------
    public FormulaInfos()
      : base(50)
    {
    }
    //--------------------------------------------------------------------------
    public FormulaInfos(int capacity)
      : base(capacity)
    {
    }
    //--------------------------------------------------------------------------
    public FormulaInfos(IEnumerable<FormulaInfo> infos)
      : base(infos)
    {
    }

    /// <summary>
    /// These explicit members expose the base list operations to COM with unchanged behaviour.
    /// </summary>
    FormulaInfo[] _FormulaInfos.ToArray()
    {
      return base.ToArray();
    }
    bool _FormulaInfos.Swap(int fromIndex, int toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }
    void _FormulaInfos.RemoveRange(int index, int count)
    {
      base.RemoveRange(index, count);
    }
    void _FormulaInfos.Reverse()
    {
      base.Reverse();
    }
    void _FormulaInfos.ReverseRange(int index, int count)
    {
      base.ReverseRange(index, count);
    }
    void _FormulaInfos.Remove(FormulaInfo info)
    {
      base.Remove(info);
    }
  }
  #endregion

  #region FormulaInfo class.
  /// <summary>
  /// Summary description for FormulaInfo.
  /// </summary>
  [Serializable]
  [DataContract]
  [Guid("5EA8298C-593D-4212-8947-B7AD68EDC267")]
  [ComDefaultInterface(typeof(_FormulaInfo))]
  [ClassInterface(ClassInterfaceType.None)]
  [XmlType(Namespace = "java:com.lorvidex.formula")]
  public class FormulaInfo : IEntity<FormulaInfo>, IId, IUri, IPermission, _FormulaInfo
  {
    /// <summary>
    /// Each field backs one property. Tag below is excluded from binary serialization and is not
    /// copied by CopyFrom.
    /// </summary>
    private int _Id;
    private string _Name;
    private string _Category;
    private string _Description;
    /// <summary>
    /// New instances start at FullControl until a setter or CopyFrom replaces it.
    /// </summary>
    private Permission _Permission = Permission.FullControl;

    // Non-serializable members.
    [NonSerialized]
    private object _Tag;

    //--------------------------------------------------------------------------
    /// <summary>
    /// Serializes this FormulaInfo instance to an XML string.
    /// </summary>
    /// <returns>XML string.</returns>
    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml<FormulaInfo>(this);
    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// Populates this FormulaInfo instance with the information from an XML string.
    /// </summary>
    /// <param name="xml">XML string to create this object from.</param>
    public virtual void FromXml(string xml)
    {
      // Deserializes into a temporary instance and copies its fields in, so this object keeps its
      // identity and its Tag.
      FormulaInfo value = BaseGlobals.ConvertFromXml<FormulaInfo>(xml);
      CopyFrom(value);
    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// Serializes this FormulaInfo instance to a JSON string.
    /// </summary>
    /// <returns>JSON string.</returns>
    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson<FormulaInfo>(this);
    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// Populates this FormulaInfo instance with the information from a JSON string.
    /// </summary>
    /// <param name="json">JSON string to create this object from.</param>
    public virtual void FromJson(string json)
    {
      FormulaInfo value = BaseGlobals.ConvertFromJson<FormulaInfo>(json);
      CopyFrom(value);
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Deep copy this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public FormulaInfo Clone()
    {
      // Clone goes through CopyTo and then CopyFrom, so any field added to CopyFrom is cloned
      // automatically. The copy's Tag stays null.
      FormulaInfo klass = new FormulaInfo();
      CopyTo(klass);

      return klass;
    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// Copies members to this object from information brought in from 'info'.
    /// </summary>
    /// <param name="info">Object containing the information to be copied to this object.</param>
    public virtual void CopyFrom(FormulaInfo info)
    {
      this._Id = info.Id;
      this._Name = info.Name;
      this._Category = info.Category;
      this._Description = info.Description;
      this._Permission = info.Permission;
    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// Copies members to 'info' from the information of this object.
    /// </summary>
    /// <param name="info">Object containing the information to be overwritten by this object.</param>
    public virtual void CopyTo(FormulaInfo info)
    {
      info.CopyFrom(this);
    }
    [DataMember, GdmElement]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    [DataMember, GdmElement]
    [XmlElement(IsNullable = true)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [DataMember, GdmElement]
    [XmlElement(IsNullable = true)]
    public string Category
    {
      get { return _Category; }
      set { _Category = value; }
    }
    [DataMember, GdmElement]
    [XmlElement(IsNullable = true)]
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }
    [XmlIgnore]
    [GdmElement]
    public string Uri
    {
      // Derived from Name on each read. The setter discards its value, so the Uri changes only
      // when Name changes.
      get { return UriBase.GetUri("formula", Name); }
      set { }
    }

    /// <summary>
    /// Override the ToString  method to return Uri
    /// </summary>
    /// <returns>Value of Uri</returns>
    public override string ToString() { return Uri; }
    /// <summary>
    /// With XmlIgnore and no DataMember, both XmlSerializer and DataContractSerializer leave
    /// Permission out.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.Rights)]
    public Permission Permission
    {
      get { return _Permission; }
      set { _Permission = value; }
    }

    [XmlIgnore]
    [GdmElement]
    public string PermissionText
    {
      get { return Permission.GetPermissionText(); }
    }

    /// <summary>
    /// Test for right and return whether the user is allowed to perform given rights on this data type.
    /// </summary>
    public bool HasPermission(Permission permission)
    {
      // Every requested flag must be held. Example: holding A|B and asking for A returns true.
      // Asking for A|C returns false because C is missing. Asking for no flags (0) always returns
      // true.
      return (Permission & permission) == permission;
    }

    // Non-serializable members.
    [XmlIgnore]
    public object Tag
    {
      get { return _Tag; }
      set { _Tag = value; }
    }
  }
  #endregion
}
