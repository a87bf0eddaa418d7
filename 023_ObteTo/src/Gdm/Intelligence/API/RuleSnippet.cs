using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
  ///<exclude/>
  [Serializable]
  [DataContract]
  [Guid("49E00F54-8A3B-42BE-B7F8-85A7790AAD14")]
  [ComDefaultInterface(typeof(_RuleSnippet))]
  [ClassInterface(ClassInterfaceType.None)]
  [XmlType(Namespace = "java:com.lorvidex.intelligence")]
  public class RuleSnippet : IEntity<RuleSnippet>, IReadOnlyEntity<RuleSnippet>, ICloneable<RuleSnippet>, ICopyable<RuleSnippet>, IReplicable, IId, IReadOnlyId, IPermission, IReadOnlyPermission, IReadOnlyUri, IUri, _RuleSnippet
  {
    #region Fields

    private int _Id;
    /// <summary>
    /// The collection starts empty rather than null, and CopyFrom always replaces it with a fresh
    /// collection. The setter can still assign null, which HasVariables tolerates.
    /// </summary>
    private RuleSnippetVariables _Variables = new RuleSnippetVariables();
    private string _Type;
    private string _Name;
    private string _Body;
    /// <summary>
    /// A new snippet grants all permissions until a loaded or assigned value replaces this default.
    /// </summary>
    private Permission _Permission = Permission.FullControl;

    #endregion

    #region Properties

    /// <summary>
    /// The unique identifier of this rule snippet as an <see cref="int"/>.
    /// </summary>
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// The name of this rule snippet as a <see cref="string"/>.
    /// </summary>
    [XmlElement("Title",IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    /// <summary>
    /// Specifies the rule type of this rule snippet as a <see cref="string"/>.
    /// </summary>
    [XmlElement("SnippetType",IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    /// <summary>
    /// The rule code of this snippet.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Body
    {
      get { return _Body; }
      set { _Body = value; }
    }

    /// <summary>
    /// A collection of <see cref="RuleSnippetVariable"/> objects associated with a snippet.
    /// </summary>
    [XmlElement("RuleSnippetVariables")]
    [DataMember(Name = "RuleSnippetVariables")]
    [GdmElement(GdmElementFlags.GetSet)]
    public RuleSnippetVariables Variables
    {
      get { return _Variables; }
      set { _Variables = value; }
    }

    /// <summary>
    /// A bitwise value specifying the permission of the current user.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.Get)]
    public Permission Permission
    {
      get { return _Permission; }
      set { _Permission = value; }
    }

    /// <summary>
    /// Gets the permission of the user in text form.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string PermissionText
    {
      get { return Permission.GetPermissionText(); }
    }

    public bool HasPermission(Permission permission)
    {
      // This is true only when every flag in the argument is set. Permission.None or a zero value
      // always passes.
      return ((Permission & permission) == permission);
    }

    /// <summary>
    /// Gets the uri of this repository snippet object.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Uri
    {
      // The Uri is rebuilt on every read from Type and Name under the "rulesnippet" scheme. The
      // setter ignores assignments so that serializers that require a setter still work.
      get { return UriBase.GetUri("rulesnippet",new string[] { Type,Name }); }
      set
      {
      }
    }

    /// <summary>
    /// Indicates whether this snippet object has variables.
    /// </summary>
    [XmlIgnore]
    public bool HasVariables
    {
      // This treats a null collection and an empty collection the same. CopyFrom relies on that
      // before it clones.
      get { return _Variables != null && _Variables.Count > 0; }
    }

    [XmlIgnore]
    public object Tag { get; set; }
    
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="RuleSnippet"/> object.
    /// </summary>
    public RuleSnippet()
    {
    }

    #endregion

    #region XML Methods

    /// <summary>
    /// Creates an XML string representation of this object.
    /// </summary>
    /// <returns>A <see cref="String"/> representation of the object.</returns>
    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }

    /// <summary>
    /// Initializes this instance from the specified <paramref name="xml"/> value.
    /// </summary>
    /// <param name="xml">The XML value used to initialize this instance.</param>
    public virtual void FromXml(string xml)
    {
      CopyFrom(BaseGlobals.ConvertFromXml<RuleSnippet>(xml));
    }

    #endregion

    #region ToJSON

    /// <summary>
    /// Creates a JSON string representation of this object.
    /// </summary>
    /// <returns>A <see cref="String"/> representation of the object.</returns>
    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(this);
    }

    /// <summary>
    /// Initializes this instance from the specified <paramref name="json"/> value.
    /// </summary>
    /// <param name="json">The <see cref="string"/> representation of JSON object.</param>
    public virtual void FromJson(string json)
    {
      CopyFrom(BaseGlobals.ConvertFromJson<RuleSnippet>(json));
    }

    #endregion

    #region Clone

    /// <summary>
    /// Duplicates the current object creating 2 instances that can be independently modified.
    /// </summary>
    /// <returns>A clone of the current object.</returns>
    public RuleSnippet Clone()
    {
      RuleSnippet value = new RuleSnippet();
      CopyTo(value);
      return value;
    }

    #endregion

    #region Copy

    /// <summary>
    /// Copies the specified <paramref name="snippet"/> to this object.
    /// </summary>
    /// <param name="snippet">The object to copy.</param>
    public virtual void CopyFrom(RuleSnippet snippet)
    {
      _Id = snippet.Id;
      _Type = snippet.Type;
      _Name = snippet.Name;
      _Body = snippet.Body;
      _Permission = snippet.Permission;
      // The variables are cloned so that the copy can be changed without affecting the source.
      // When the source has no variables, the copy gets a new empty collection.
      _Variables = (snippet.HasVariables ? snippet.Variables.Clone() : new RuleSnippetVariables());
    }

    /// <summary>
    /// Copies this object to the specified <paramref name="snippet"/>.
    /// </summary>
    /// <param name="snippet">The object to copy into.</param>
    public virtual void CopyTo(RuleSnippet snippet)
    {
      snippet.CopyFrom(this);
    }

    #endregion
  }
}
