using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace ObteTo.Gdm
{
  /// <summary>
  ///   Base class for Action(s).
  /// </summary>
  [SuppressMessage("Style", "GCop102:Missing table column attribute")]
  public abstract class ActionBase
  {
    /// <summary>
    /// Starts as ActionOption.None from the parameterless constructor; the other constructor stores
    /// whatever value it is given.
    /// </summary>
    private ActionOption _Options;

    /// <summary>
    ///   Called when the action is configured.
    /// </summary>
    protected virtual bool OnConfigure() { return false; }

    /// <summary>
    ///   Called when an action is about to be changed.
    /// </summary>
    protected virtual void OnBeginUpdate() { }

    /// <summary>
    ///   Called when an action is changed.
    /// </summary>
    protected virtual void OnEndUpdate() { }

    /// <summary>
    ///   Sets/Gets the action execution options.
    /// </summary>
    public virtual ActionOption Options
    {
      // Options is virtual, so an override may not read or write _Options; derived code should go
      // through the property.
      get => _Options;
      set => _Options = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionBase" /> class.
    /// </summary>
    protected ActionBase()
    {
      _Options = ActionOption.None;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ActionBase" /> class.
    /// </summary>
    protected ActionBase(ActionOption options)
    {
      // Stored as given, with no check on which flags are combined.
      _Options = options;
    }
  }

  /// <summary>
  ///   Identifies a property or field as a configurable option.
  /// </summary>
  [SuppressMessage("Style", "GCop102:Missing table column attribute")]
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
  public class ConfigurableAttribute : Attribute
  {
    /// <summary>
    ///   Identifies a categories button types.
    /// </summary>
    public enum UIKind
    {
      /// <summary>
      /// The numeric values are set explicitly, so reordering the members does not change them.
      /// </summary>
      Default = 0,
      Spinner = 1,
      Slider = 2,
      Button = 3
    }

    /// <summary>
    /// Stays "General" for the parameterless constructor; the full constructor also maps a null or
    /// empty category to "General".
    /// </summary>
    private string _Category = "General";
    private string _Name;
    private string _Description;
    private UIKind _Kind;
    private int _Min;
    /// <summary>
    /// The 100 default applies only to the parameterless constructor with named arguments. The
    /// positional constructors without min and max pass 0 and 0, so Max ends up 0 there.
    /// </summary>
    private int _Max = 100;

    /// <summary>
    ///   Gets or sets the option category.
    /// </summary>
    public string Category
    {
      get => _Category;
      set => _Category = value;
    }

    /// <summary>
    ///   Gets or sets the option name.
    /// </summary>
    public string Name
    {
      get => _Name;
      set => _Name = value;
    }

    /// <summary>
    ///   Gets or sets the option description.
    /// </summary>
    public string Description
    {
      get => _Description;
      set => _Description = value;
    }

    /// <summary>
    ///   Gets or sets the option button kind.
    /// </summary>
    public UIKind Kind
    {
      get => _Kind;
      set => _Kind = value;
    }

    /// <summary>
    ///   Gets or sets the minimum value.
    /// </summary>
    public int Min
    {
      get => _Min;
      set => _Min = value;
    }

    /// <summary>
    ///   Gets or sets the maximum value.
    /// </summary>
    public int Max
    {
      get => _Max;
      set => _Max = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    public ConfigurableAttribute() { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    /// <param name="name">The option name.</param>
    /// <param name="description">The option description.</param>
    public ConfigurableAttribute(string name, string description)
        : this((string)null, name, description) { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    /// <param name="name">The option name.</param>
    /// <param name="kind">The option button kind.</param>
    /// <param name="description">The option description.</param>
    public ConfigurableAttribute(string name, UIKind kind, string description)
        : this(null, name, kind, description) { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    /// <param name="category">The option category.</param>
    /// <param name="name">The option name.</param>
    /// <param name="description">The option description.</param>
    public ConfigurableAttribute(string category, string name, string description)
        : this(category, name, UIKind.Default, description, 0, 0) { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    /// <param name="category">The option category.</param>
    /// <param name="name">The option name.</param>
    /// <param name="kind">The option button kind.</param>
    /// <param name="description">The option description.</param>
    public ConfigurableAttribute(string category, string name, UIKind kind, string description)
        : this(category, name, kind, description, 0, 0) { }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigurableAttribute" /> class.
    /// </summary>
    /// <param name="category">The option category.</param>
    /// <param name="name">The option name.</param>
    /// <param name="kind">The option button kind.</param>
    /// <param name="description">The option description.</param>
    /// <param name="min">The minimum value.</param>
    /// <param name="max">The maximum value.</param>
    public ConfigurableAttribute(string category, string name, UIKind kind, string description, int min, int max)
    {
      // The two- and three-argument overloads pass a null category, and it becomes "General" here.
      _Category = string.IsNullOrEmpty(category) ? "General" : category;
      _Name = name;
      _Kind = kind;
      _Description = description;
      // Min and Max are stored as given; nothing enforces Min <= Max.
      _Min = min;
      _Max = max;
    }

    /// <summary>
    ///   Determines if the specified object has a defined property or field                                  .
    /// </summary>
    /// <param name="source">The source to evaluate.</param>
    public static bool IsConfigurable(object source)
    {
      // Only class instances are inspected. Null returns false, and so do boxed structs.
      if (source == null || !source.GetType().IsClass)
        return false;

      // Fields are checked first, and properties only when no field qualifies. Literal fields are
      // excluded. With these flags, private members declared on a base class are not returned for
      // a derived type.
      if (!source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(fi => !fi.IsLiteral && fi.IsDefined(typeof(ConfigurableAttribute), true)))
        return source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(pi => pi.IsDefined(typeof(ConfigurableAttribute), true));
      return true;
    }
  }
}
