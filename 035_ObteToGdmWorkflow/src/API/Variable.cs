/*
 * Variable models a named, typed workflow variable with an optional default value. The type is
 * stored once as the _Type string, and Kind reads and writes that same string through GwfGlobals.
 * Private Initialize overloads fill a variable from several external schema types, and the typed
 * constructors chain to Variable(Value). Descriptions may embed a {UI:assembly;type;data} handler
 * token. A static regex extracts or strips that token, and its presence, together with the kind
 * and a name-suffix rule, decides Category. ToString uses Category to print a checksum in place of
 * a password value.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.JbpmXml;


namespace ObteTo.Gdm.Workflow.API
{
  [Serializable]
  [System.Runtime.Serialization.DataContract]
  [Guid("85EAA467-F1CF-4EE7-978B-24F29E835125")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_Variable))]
  [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.workflow")]
  public partial class Variable : IEntity<Variable>, ICloneable<Variable>, IReplicable, _Variable
  {
    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }
    public virtual void FromXml(string xml)
    {
      // Deserializes into a temporary instance and copies it onto this one through CopyFrom. Tag
      // and the current instance identity are preserved.
      CopyFrom(BaseGlobals.ConvertFromXml<Variable>(xml));
    }
    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(this);
    }
    public virtual void FromJson(string json)
    {
      CopyFrom(BaseGlobals.ConvertFromJson<Variable>(json));
    }
    public Variable Clone()
    {
      var clone = new Variable();
      CopyTo(clone);
      return clone;
    }
    /// <summary>
    /// Copies name, type, description and the optional flag. The default is taken as the source's
    /// Clone() result rather than as a shared reference.
    /// </summary>
    public virtual void CopyFrom(Variable variable)
    {
      _Name = variable.Name;
      _Type = variable.Type;
      _Description = variable.Description;
      _IsOptional = variable.IsOptional;
      // The source is checked with HasDefaultValue instead of reading DefaultValue. This avoids
      // the lazy getter creating a default on the source, and it keeps a null default null in the
      // copy.
      _DefaultValue = variable.HasDefaultValue ? variable.DefaultValue.Clone() : null;
    }
    public virtual void CopyTo(Variable variable)
    {
      variable.CopyFrom(this);
    }
    private string _Name;
    private string _Type;
    private string _Description;
    private bool _IsOptional;
    private Value _DefaultValue;

    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [System.Runtime.Serialization.DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Name
    {
      get { return _Name; }
      set
      {
        _Name = value;
      }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [System.Runtime.Serialization.DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Type
    {
      get { return _Type; }
      set
      {
        _Type = value;
      }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [System.Runtime.Serialization.DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Description
    {
      get { return _Description; }
      set
      {
        _Description = value;
      }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [System.Runtime.Serialization.DataMember]
    [GdmElement(GdmElementFlags.Read)]
    public Value DefaultValue
    {
      // The getter creates an empty Value of the current Kind on first read. After any read,
      // HasDefaultValue becomes true and ToString prints a value.
      get { return _DefaultValue ?? (_DefaultValue = new Value(Kind)); }
      set
      {
          _DefaultValue = value;
      }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = false)]
    [System.Runtime.Serialization.DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsOptional
    {
      get { return _IsOptional; }
      set
      {
        _IsOptional = value;
      }
    }
    [System.Xml.Serialization.XmlIgnore]
    [GdmElement(GdmElementFlags.Write)]
    public ValueKind Kind {
      // Kind has no field of its own. Setting it rewrites _Type, so Type and Kind always describe
      // the same stored state.
      get { return GwfGlobals.GetValueKind(_Type); }
      set { _Type = GwfGlobals.SetValueType(value); }
    }
    [System.Xml.Serialization.XmlIgnore]
    public bool HasDefaultValue
    {
      // Reads the field directly, so it reports false until something assigns a default or reads
      // DefaultValue.
      get { return _DefaultValue != null; }
    }
    public bool CanAssign(Variable variable)
    {
      return CanAssign(variable.Kind);
    }
    public bool CanAssign(Value value)
    {
      return CanAssign(value.Kind);
    }
    /// <summary>
    /// The other two CanAssign overloads reduce to this one, which asks GwfGlobals whether the
    /// given kind can be assigned to this variable's Kind.
    /// </summary>
    public bool CanAssign(ValueKind kind)
    {
      return GwfGlobals.CanAssign(Kind, kind);
    }
    public override string ToString()
    {
      // A null name gives null, and a name without a default gives "Name = ". A password-category
      // variable holding a value prints a hex checksum of the value's text instead of the value.
      // For example, a String variable named "DbPassword" prints "DbPassword = 0x" followed by the
      // checksum.
      return _Name != null && _DefaultValue != null ? (Category != ValueCategory.Password || !_DefaultValue.HasValue ? string.Format("{0} = {1}", _Name, _DefaultValue) : string.Format("{0} = 0x{1:x}", _Name, CoreGlobals.ComputeChecksum(_DefaultValue.ToString()))) : (_Name != null ? _Name + " = " : null);
    }
    [System.Xml.Serialization.XmlIgnore]
    public object Tag
    {
      get { return _Tag; }
      set { _Tag = value; }
    }
    private object _Tag;
    private static Regex _UIParser;
    private static Regex UIParser
    {
      // The regex is built lazily and shared by all instances. For example,
      // "{UI:My.Editors.dll;My.Editors.Picker,abc}" matches with assembly "My.Editors.dll", type
      // "My.Editors.Picker" and data "abc". The data part and its separator are optional.
      get { return _UIParser ?? (_UIParser = new Regex(@"(?<handler>{UI:(?<assembly>[\w.]+.dll)[, ;](?<type>[\w.]+)(?:[, ;](?<data>[^{\r\n\t}]+))?})", RegexOptions.IgnoreCase | RegexOptions.Multiline)); }
    }
    public static string GetUIType(string text)
    {
      // A null text gives an empty string, and so does a text with no match, because an unmatched
      // group's Value is empty.
      return text != null ? UIParser.Match(text).Groups["type"].Value : string.Empty;
    }
    public static string GetUIData(string text)
    {
      return text != null ? UIParser.Match(text).Groups["data"].Value : string.Empty;
    }
    public static string GetUIAssembly(string text)
    {
      return text != null ? UIParser.Match(text).Groups["assembly"].Value : string.Empty;
    }
    public static string GetUIHandler(string text)
    {
      // Returns the whole first token, braces included, for example
      // "{UI:My.Editors.dll;My.Editors.Picker}".
      return text != null ? UIParser.Match(text).Value : string.Empty;
    }
    public static string StripUIHandler(string text)
    {
      // Removes every handler token from the text, not just the first one.
      return text != null ? UIParser.Replace(text, string.Empty) : string.Empty;
    }
    public bool HasUIHandler
    {
      get { return Description != null && UIParser.Match(Description).Success; }
    }
    public string UIAssembly
    {
      get { return GetUIAssembly(Description); }
    }
    public string UIType
    {
      get { return GetUIType(Description); }
    }
    public string UIData
    {
      get { return GetUIData(Description); }
    }
    public string DisplayDescription
    {
      get { return StripUIHandler(Description); }
    }
    [System.Xml.Serialization.XmlIgnore]
    public ValueCategory Category
    {
      // A description holding a UI handler forces Unknown, even for a password-like name.
      // Otherwise only String and List kinds are categorized by name, and every other kind is
      // Unknown.
      get
      {
        if (HasUIHandler) return ValueCategory.Unknown;
        switch (Kind)
        {
          case ValueKind.String:
          case ValueKind.List:
            return GetCategory(_Name);

        }
        return ValueCategory.Unknown;
      }
    }
    /// <summary>
    /// The suffix checks run in this order, and the first match wins; all of them ignore case. For
    /// example, "AdminPass" gives Password, "SourceModelUris" gives Model and "PrintRange" gives
    /// Range. "Uris" and "DataFileCode" must match the whole name, and a null name gives Unknown.
    /// </summary>
    public static ValueCategory GetCategory(string name)
    {
      if (name == null) return ValueCategory.Unknown;
      if (name.EndsWith("Password", StringComparison.OrdinalIgnoreCase) || name.EndsWith("Pass", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Password;
      if (name.EndsWith("ModelUri", StringComparison.OrdinalIgnoreCase) || name.EndsWith("ModelUris", StringComparison.OrdinalIgnoreCase) || name.Equals("Uris", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Model;
      if (name.EndsWith("GroupUri", StringComparison.OrdinalIgnoreCase) || name.EndsWith("GroupUris", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Group;
      if (name.EndsWith("TransformUri", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Transform;
      if (name.EndsWith("TemplateUri", StringComparison.OrdinalIgnoreCase) || name.EndsWith("TemplateUris", StringComparison.OrdinalIgnoreCase) || name.EndsWith("TemplateCode", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Template;
      if (name.EndsWith("RangeUri", StringComparison.OrdinalIgnoreCase) || name.EndsWith("Range", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Range;
      if (name.EndsWith("Calendar", StringComparison.OrdinalIgnoreCase) || name.EndsWith("CalendarCode", StringComparison.OrdinalIgnoreCase)) return ValueCategory.Calendar;
      if (name.EndsWith("CronExpression", StringComparison.OrdinalIgnoreCase) || name.EndsWith("CronRule", StringComparison.OrdinalIgnoreCase)) return ValueCategory.CronRule;
      return name.Equals("DataFileCode", StringComparison.OrdinalIgnoreCase) ? ValueCategory.DataFile : ValueCategory.Unknown;
    }
    /// <summary>
    /// Creates a default of the current Kind if none exists, then lets the Value store the object.
    /// </summary>
    public void SetValue(object value)
    {
        if (_DefaultValue == null)
          _DefaultValue = new Value(Kind);
        _DefaultValue.SetValue(value);
    }
    public void SetValue(ValueKind kind, object value)
    {
      // Kind is set before the value so that a newly created default takes the new kind. An
      // existing default is reused as it is, not recreated.
      Kind = kind;
      SetValue(value);
    }
    public void SetValue(string type, object value)
    {
      Type = type;
      SetValue(value);
    }
    /// <summary>
    /// Ensures a default exists, then resets it, so afterwards HasDefaultValue is true.
    /// </summary>
    public void ResetValue()
    {
        if (_DefaultValue == null)
          _DefaultValue = new Value(Kind);
        _DefaultValue.Reset();
    }
    /// <summary>
    /// Copies name, description and type, then builds the default only from the member that matches
    /// variable.Kind.
    /// </summary>
    private void Initialize(SettingVariablesType variable)
    {
      if (variable == null) 
        return;

      _Name = variable.Name;
      _Description = variable.Description;
      _Type = variable.Type;

      Value value;
      switch (variable.Kind)
      {
        case ValueKind.Boolean:
          value = new Value(variable.BooleanValue.Value);
          break;
        case ValueKind.Byte:
          value = new Value(variable.ByteValue.Value);
          break;
        case ValueKind.Date:
          value = new Value(variable.DateValue.Value);
          break;
        case ValueKind.Double:
          value = new Value(variable.DoubleValue.Value);
          break;
        case ValueKind.Float:
          value = new Value(variable.FloatValue.Value);
          break;
        case ValueKind.Int:
          value = new Value(variable.IntegerValue.Value);
          break;
        case ValueKind.Long:
          value = new Value(variable.LongValue.Value);
          break;
        case ValueKind.Short:
          value = new Value(variable.ShortValue.Value);
          break;
        case ValueKind.String:
          value = new Value(variable.StringValue.Value);
          break;
        case ValueKind.Expression:
          value = new Value(ValueKind.Expression) { ExpressionValue = variable.ExpressionValue.Value };
          break;
        case ValueKind.List:
          value = new Value(ValueKind.List) { ListValues = new Values(variable.ListValue.StringValues) };
          break;
        case ValueKind.Map:
          value = new Value(ValueKind.Map) { MapEntries = new Values(variable.MapValue.Entries) };
          break;
        // An unrecognized kind yields a String value marked NullValue, so the variable still ends
        // up with a non-null default.
        default:
          value = new Value(ValueKind.String) { NullValue = true };
          break;
      }
      _DefaultValue = value;
    }

    /// <summary>
    /// The typed members are tested in a fixed order, and the first non-null one sets both Kind,
    /// and thereby _Type, and the default. If none is set, the type and default are left untouched.
    /// </summary>
    private void Initialize(JbpmXml.Gdmx.variableType variable)
    {
      if (variable == null) return;
      _Name = variable.name;
      _Description = variable.description;

      if (variable.@string != null)
      {
        Kind = ValueKind.String;
        _DefaultValue = new Value(ValueKind.String) { StringValue = variable.@string.value };
      }
      else if (variable.boolean != null)
      {
        Kind = ValueKind.Boolean;
        _DefaultValue = new Value(ValueKind.Boolean) { BooleanValue = variable.boolean.value };
      }
      else if (variable.@byte != null)
      {
        Kind = ValueKind.Byte;
        _DefaultValue = new Value(ValueKind.Byte) { ByteValue = Convert.ToByte(variable.@byte.value) };
      }
      else if (variable.date != null)
      {
        Kind = ValueKind.Date;
        _DefaultValue = new Value(ValueKind.Date) { DateValue = CoreGlobals.ParseDateTime(variable.date.value) };
      }
      else if (variable.@double != null)
      {
        Kind = ValueKind.Double;
        _DefaultValue = new Value(ValueKind.Double) { DoubleValue = variable.@double.value };
      }
      else if (variable.@float != null)
      {
        Kind = ValueKind.Float;
        _DefaultValue = new Value(ValueKind.Float) { FloatValue = variable.@float.value };
      }
      else if (variable.@int != null)
      {
        Kind = ValueKind.Int;
        _DefaultValue = new Value(ValueKind.Int) { IntegerValue = variable.@int.value };
      }
      else if (variable.@long != null)
      {
        Kind = ValueKind.Long;
        _DefaultValue = new Value(ValueKind.Long) { LongValue = variable.@long.value };
      }
      else if (variable.@short != null)
      {
        Kind = ValueKind.Short;
        _DefaultValue = new Value(ValueKind.Short) { ShortValue = variable.@short.value };
      }
      else if (variable.list != null)
      {
        Kind = ValueKind.List;
        _DefaultValue = new Value(ValueKind.List) { ListValues = new Values() };
        // Each list item is stored as a String Value of its ToString() text, and a null item
        // becomes an empty String Value. Any exception ends the loop but keeps the items already
        // added.
        try
        {
          foreach (var item in variable.list.Items)
          {
            _DefaultValue.ListValues.Add(item != null ? new Value(item.ToString()) : new Value(ValueKind.String));
          }
        }
        catch { }
      }
      else if (variable.map != null)
      {
        Kind = ValueKind.Map;
        _DefaultValue = new Value(ValueKind.Map) { MapEntries = new Values() };
        try
        {
          // Each entry becomes a MapEntry Value whose key and value are set only when present, so
          // missing parts stay unset. As with lists, a failure keeps the entries added so far.
          foreach (JbpmXml.Gdmx.variableTypeMapEntry entry in variable.map.Items)
          {
            var item = new Value(new MapEntry());
            if (entry.key != null && entry.key.Item != null)
            {
              item.MapEntryKey = new Value(entry.key.Item.ToString());
            }
            if (entry.value != null && entry.value.Item != null)
            {
              item.MapEntryValue = new Value(entry.value.Item.ToString());
            }
            _DefaultValue.MapEntries.Add(item);
          }
        }
        catch { }
      }
    }
    /// <summary>
    /// Only the name and description are taken from this source. The type stays null and no default
    /// is set.
    /// </summary>
    private void Initialize(NamedType variable)
    {
      if (variable == null) 
        return;

      _Name = variable.Name;
      _Description = variable.Description;
    }
    /// <summary>
    /// Copies name, description and type but no default, so HasDefaultValue is false afterwards.
    /// </summary>
    private void Initialize(VariablesType variable)
    {
      if (variable == null) return;
      _Name = variable.Name;
      _Description = variable.Description;
      _Type = variable.Type;
    }
    /// <summary>
    /// The typed constructors all chain to Variable(Value), which sets the default and derives
    /// _Type from the value, and then store the name. For example, Variable("Count", 5) gets an Int
    /// default of 5.
    /// </summary>
    public Variable(string name, byte value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, long value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, int value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, DateTime value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, double value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, float value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, short value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, bool value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(string name, string value)
      : this(new Value(value))
    {
      _Name = name;
    }
    public Variable(ValueKind kind)
      : this(new Value(kind))
    {
    }
    /// <summary>
    /// With a null value, both the default and the type stay null.
    /// </summary>
    public Variable(Value value)
    {
      _DefaultValue = value;
      if (value != null)
      {
        _Type = value.Type;
      }
    }
    public Variable(SettingVariablesType variable)
    {
      Initialize(variable);
    }
    public Variable(NamedType variable)
    {
      Initialize(variable);
    }
    public Variable(VariablesType variable)
    {
      Initialize(variable);
    }
    public Variable(JbpmXml.Gdmx.variableType variable)
    {
      Initialize(variable);
    }
    public Variable()
    {
    }
  }
}
