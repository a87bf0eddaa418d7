using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence.API
{
  ///<exclude/>
  [Serializable]
  [DataContract]
  [Guid("C21B0A87-DDBB-498A-9C2A-D823C576449E")]
  [ComDefaultInterface(typeof(_Rule))]
  [ClassInterface(ClassInterfaceType.None)]
  [XmlType(Namespace = "java:com.lorvidex.intelligence")]
  public class Rule : IEntity<Rule>, IReadOnlyEntity<Rule>, ICloneable<Rule>, ICopyable<Rule>, IReplicable, IId, IReadOnlyId, _Rule
  {
    #region Properties

    /// <summary>
    /// Copy, Clone, XML and JSON all carry Id. Rules.Find and Remove use it as the key when the
    /// input is numeric.
    /// </summary>
    private int _Id;
    /// <summary>
    /// The id of this rule as an <see cref="int"/>.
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
    /// Name is written into the "rule" header of both RuleText and GetContent without escaping, so
    /// a quote inside it changes the emitted text.
    /// </summary>
    private string _Name;
    /// <summary>
    /// The name of this rule as a <see cref="string"/>.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private string _Description;
    /// <summary>
    /// A freeform description of this rule type as a <see cref="string"/>.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }

    /// <summary>
    /// This is the rule's condition source. GetProperties scans it, and GetDescription reads a
    /// leading "//" line from it.
    /// </summary>
    private string _Conditions;
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Conditions
    {
      get { return _Conditions; }
      set { _Conditions = value; }
    }

    /// <summary>
    /// This is the rule's action source. It is emitted under "then" and is also scanned for
    /// property names.
    /// </summary>
    private string _Consequences;
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Consequences
    {
      get { return _Consequences; }
      set { _Consequences = value; }
    }

    private int _Salience;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public int Salience
    {
      get { return _Salience; }
      set { _Salience = value; }
    }

    private string _Dialect;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string Dialect
    {
      get { return _Dialect; }
      set { _Dialect = value; }
    }

    private string _RuleFlowGroup;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string RuleFlowGroup
    {
      get { return _RuleFlowGroup; }
      set { _RuleFlowGroup = value; }
    }

    private string _AgendaGroup;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string AgendaGroup
    {
      get { return _AgendaGroup; }
      set { _AgendaGroup = value; }
    }

    private string _ActivationGroup;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public string ActivationGroup
    {
      get { return _ActivationGroup; }
      set { _ActivationGroup = value; }
    }

    /// <summary>
    /// The value is stored through the local-time conversion and read back through the serializable
    /// conversion, so the getter may not return the exact DateTime that was assigned.
    /// </summary>
    private DateTime _DateEffective;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public DateTime DateEffective
    {
      get { return CoreGlobals.GetSerializableDateTime(_DateEffective); }
      set { _DateEffective = CoreGlobals.GetLocalDateTime(value); }
    }

    private DateTime _DateExpires;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public DateTime DateExpires
    {
      get { return CoreGlobals.GetSerializableDateTime(_DateExpires); }
      set { _DateExpires = CoreGlobals.GetLocalDateTime(value); }
    }

    private int _Duration;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public int Duration
    {
      get { return _Duration; }
      set { _Duration = value; }
    }

    private bool _NoLoop;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public bool NoLoop
    {
      get { return _NoLoop; }
      set { _NoLoop = value; }
    }

    private bool _LockOnActive;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public bool LockOnActive
    {
      get { return _LockOnActive; }
      set { _LockOnActive = value; }
    }

    private bool _AutoFocus;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public bool AutoFocus
    {
      get { return _AutoFocus; }
      set { _AutoFocus = value; }
    }

    private bool _IsEnabled;
    [XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.GetSet | GdmElementFlags.Copy)]
    public bool IsEnabled
    {
      get { return _IsEnabled; }
      set { _IsEnabled = value; }
    }

    /// <summary>
    /// This is caller-owned data. It is not serialized and not copied by CopyFrom or Clone.
    /// </summary>
    private object _Tag;
    [XmlIgnore]
    public object Tag
    {
      get { return _Tag; }
      set { _Tag = value; }
    }

    #endregion

    #region Methods

    public override string ToString()
    {
      return "Rule " + _Name;
    }

    /// <summary>
    /// This is a plain when/then/end form. It differs from GetContent, which adds attributes and
    /// wraps the clauses in braces.
    /// </summary>
    public string RuleText
    {
      get
      {
        StringBuilder sb = new StringBuilder(1024);
        sb.AppendLine("rule \"" + _Name + "\"");
        sb.AppendLine("when");
        sb.AppendLine(_Conditions);
        sb.AppendLine("then");
        sb.AppendLine(_Consequences);
        sb.AppendLine("end");
        return sb.ToString();
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Rule"/> object based on the specified <paramref name="name"/>.
    /// </summary>
    /// <param name="name">The name of this rule.</param>
    public Rule(string name)
    {
      _Name = name;
    }

    /// <summary>
    /// This collects the distinct keys used as PROPERTIES.get("key") in Consequences and then
    /// Conditions. Keys found in Consequences come first.
    /// </summary>
    public StringCollection GetProperties()
    {
      StringCollection properties = new StringCollection();

      // Each scan is guarded separately. A malformed occurrence in one text stops that text's
      // scan, and keys already found are kept without throwing.
      try
      {
        if (_Consequences != null)
        {
          int start = _Consequences.IndexOf("PROPERTIES.get(",StringComparison.Ordinal);

          while (start != -1)
          {
            // The offset skips the 15-character marker plus the opening quote. In
            // PROPERTIES.get("min_x"), the key starts at "m" and ends before the closing
            // quote-paren, which gives "min_x".
            start = start + 16;

            int end = _Consequences.IndexOf("\")",start,StringComparison.Ordinal);

            string value = _Consequences.Substring(start,end - start);

            if (!properties.Contains(value))
              properties.Add(value);

            // The search resumes after the key's start, so repeated or adjacent references are all
            // visited.
            start = _Consequences.IndexOf("PROPERTIES.get(",start,StringComparison.Ordinal);
          }
        }
      }
      catch
      {
      }

      try
      {
        if (_Conditions != null)
        {
          int start = _Conditions.IndexOf("PROPERTIES.get(",StringComparison.Ordinal);

          while (start != -1)
          {
            start = start + 16;

            int end = _Conditions.IndexOf("\")",start,StringComparison.Ordinal);

            string value = _Conditions.Substring(start,end - start);

            if (!properties.Contains(value))
              properties.Add(value);

            start = _Conditions.IndexOf("PROPERTIES.get(",start,StringComparison.Ordinal);
          }
        }
      }
      catch
      {
      }

      return properties;
    }

    public string GetDescription()
    {
      // A leading "//" comment line in Conditions acts as the description. The three characters
      // "// " are dropped and the text runs up to the first newline, or to the end if there is none.
      if (_Conditions != null && _Conditions.StartsWith("//",StringComparison.Ordinal))
      {
        int end = _Conditions.IndexOf("\n",StringComparison.Ordinal);
        if (end == -1)
          end = _Conditions.Length;
        return _Conditions.Substring(3,end - 3);
      }
      return null;
    }

    /// <summary>
    /// The type is inferred from naming convention alone. The checks run in order, so "maxcalendar"
    /// is Numeric because the "max" test comes before the "calendar" test.
    /// </summary>
    public static BaseType GetPropertyType(string propertyName)
    {
      if (propertyName.EndsWith("threshold",StringComparison.OrdinalIgnoreCase) || propertyName.StartsWith("allowed",StringComparison.OrdinalIgnoreCase))
        return BaseType.Numeric;

      if (propertyName.StartsWith("min",StringComparison.OrdinalIgnoreCase) || propertyName.StartsWith("max",StringComparison.OrdinalIgnoreCase))
        return BaseType.Numeric;

      if (propertyName.EndsWith("calendar",StringComparison.OrdinalIgnoreCase))
        // Base has no calendar type: a calendar is named by its code, edited as text.
        return BaseType.String;

      return BaseType.String;
    }

    /// <summary>
    /// This produces the annotated engine form. Attributes come first and appear only when set,
    /// followed by the rule header and the when/then blocks indented by six spaces.
    /// </summary>
    public string GetContent()
    {
      StringBuilder sb = new StringBuilder(2048);

      if (!string.IsNullOrEmpty(Dialect))
        sb.AppendLine("@dialect \"" + Dialect + "\"");

      if (this.Salience != 0)
        sb.AppendLine("@salience " + this.Salience);

      if (this.Duration != 0)
        sb.AppendLine("@duration " + this.Duration);

      if (this.NoLoop)
        sb.AppendLine("@no-loop true");

      if (this.LockOnActive)
        sb.AppendLine("@lock-on-active true");

      if (this.AutoFocus)
        sb.AppendLine("@auto-focus true");

      if (this.IsEnabled)
        sb.AppendLine("@enabled true");

      if (AgendaGroup != null && AgendaGroup.Length > 0)
        sb.AppendLine("@agenda-group \"" + AgendaGroup + "\"");

      if (RuleFlowGroup != null && RuleFlowGroup.Length > 0)
        sb.AppendLine("@rule-flow-group \"" + RuleFlowGroup + "\"");

      if (ActivationGroup != null && ActivationGroup.Length > 0)
        sb.AppendLine("@activation-group \"" + ActivationGroup + "\"");

      // The default constructor sets 1970-01-01 and 2999-12-31. Those values are not DateTime min
      // or max, so a new rule emits both date lines unless the dates are changed.
      if (!DateEffective.IsMinOrMax())
        sb.AppendLine(string.Format("@date-effective \"{0:dd-MMM-yyyy}\"",DateEffective));

      if (!DateExpires.IsMinOrMax())
        sb.AppendLine(string.Format("@date-expires \"{0:dd-MMM-yyyy}\"",DateExpires));

      sb.AppendLine("rule \"" + Name + "\"");
      sb.AppendLine("{");
      sb.AppendLine("   when[{");

      string temp = Conditions;

      if (!string.IsNullOrEmpty(temp))
      {
        // Line endings are normalized before splitting. Otherwise a "\r\n" pair would split into
        // an extra empty line between every pair of source lines.
        temp = temp.NormalizeNewLine();

        string[] lines = temp.Split('\r','\n');

        foreach (string item in lines)
        {
          sb.AppendLine("      " + item);
        }
      }

      sb.AppendLine("   }]");
      sb.AppendLine("   then[{");

      temp = Consequences;

      if (!string.IsNullOrEmpty(temp))
      {
        temp = temp.NormalizeNewLine();

        string[] lines = temp.Split('\r','\n');

        foreach (string item in lines)
        {
          sb.AppendLine("      " + item);
        }
      }

      sb.AppendLine("   }]");
      sb.AppendLine("}");

      return sb.ToString();
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Rule"/> object.
    /// </summary>
    public Rule()
    {
      // These fixed bounds give a new rule an open validity window. The Rule(string) constructor
      // does not set them and leaves both dates at default(DateTime).
      _DateEffective = new DateTime(1970,1,1);
      _DateExpires = new DateTime(2999,12,31);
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
      // The parsed instance is copied into this object, so references that callers already hold
      // stay valid. Tag is not carried over.
      CopyFrom(BaseGlobals.ConvertFromXml<Rule>(xml));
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
      CopyFrom(BaseGlobals.ConvertFromJson<Rule>(json));
    }

    #endregion

    #region Clone

    /// <summary>
    /// Duplicates the current object creating 2 instances that can be independently modified.
    /// </summary>
    /// <returns>A clone of the current object.</returns>
    public Rule Clone()
    {
      // Clone copies only what CopyFrom copies. Tag is not copied, and the string fields are
      // shared because strings are immutable.
      Rule value = new Rule();
      CopyTo(value);
      return value;
    }

    #endregion

    #region Copy

    /// <summary>
    /// Copies the specified <paramref name="rule"/> to this object.
    /// </summary>
    /// <param name="rule">The object to copy.</param>
    public virtual void CopyFrom(Rule rule)
    {
      _Id = rule.Id;
      _Name = rule.Name;
      _Description = rule.Description;
      _Conditions = rule.Conditions;
      _Consequences = rule.Consequences;
      _Salience = rule.Salience;
      _RuleFlowGroup = rule.RuleFlowGroup;
      _AgendaGroup = rule.AgendaGroup;
      _ActivationGroup = rule.ActivationGroup;
      // The getter's serializable form is stored here without passing through the setter's
      // local-time conversion.
      _DateEffective = rule.DateEffective;
      _DateExpires = rule.DateExpires;
      _Duration = rule.Duration;
      _Dialect = rule.Dialect;
      _NoLoop = rule.NoLoop;
      _LockOnActive = rule.LockOnActive;
      _AutoFocus = rule.AutoFocus;
      _IsEnabled = rule.IsEnabled;
    }

    /// <summary>
    /// Copies this object to the specified <paramref name="rule"/>.
    /// </summary>
    /// <param name="rule">The object to copy into.</param>
    public virtual void CopyTo(Rule rule)
    {
      rule.CopyFrom(this);
    }

    #endregion
  }
}
