namespace ObteTo.Gdm.API;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

/// <summary>
///   A <see cref="ModelStatuses"/> value bridges a <see cref="Int32">integer</see>.
/// </summary>
/// <remarks>
///   The lower two bits hold the <see cref="PropertyCheckState"/>;
///   a value of zero is the default.
/// </remarks>
[Serializable]
[DataContract]
[Guid("E213C1A7-05D0-4E8B-BBBE-E903B64B5340")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_ModelStatuses))]
public class ModelStatuses : IEntity<ModelStatuses>, _ModelStatuses
{

  #region Constants and Fields

  int _Value;

  #endregion

  #region Constants and Fields

  const int MS_NONE      = 0;
  const int MS_PROPSTATE = 1;

  const int MS_PROPSTATEMASK = 3;

  #endregion

  #region Public Methods

  /// <summary>
  /// Retrieves the <see cref="PropertyCheckState"/> of the specified value.
  /// </summary>
  public static PropertyCheckState GetPropertyCheckState(int value)
  {
    // Masks the low two bits and divides by the lowest state bit to shift them down; for value 14,
    // 14 & 3 = 2 and 2 / 1 = 2.
    return (PropertyCheckState) ((value & MS_PROPSTATEMASK) / MS_PROPSTATE);
  }

  /// <summary>
  /// Sets the <see cref="PropertyCheckState"/> of the specified value.
  /// </summary>
  /// <returns>
  /// An updated <paramref name="value"/>.
  /// </returns>
  public static int SetPropertyCheckState(int value, PropertyCheckState state)
  {
    // States outside 0 to 7 fall back to Unchecked instead of being written into the value.
    if ((int) state < 0 || (int) state > 7)
    {
      state = PropertyCheckState.Unchecked;
    }

    // Clears the low two bits of the absolute value, then ORs in the state; for value 13 and state
    // 2, 13 & ~3 = 12 and 12 | 2 = 14. Math.Abs throws OverflowException for int.MinValue.
    return Math.Abs(value) & ~MS_PROPSTATEMASK | (int) state;
  }

  /// <summary>
  /// Gets decoded status text for the specified numeric value.
  /// </summary>
  /// <returns>
  /// Decoded text of the status of the specified <paramref name="value"/>.
  /// </returns>
  public static string GetStatusText(int value)
  {
    // Each status part is added as one "Name: state" entry; the list is then joined with commas
    // and a final "and".
    var statusNames = new List<string>
                      {
                        "Property: " + GetPropertyCheckState(value)
                      };

    // With a single entry there is nothing to join, so it is returned as it stands.
    if (statusNames.Count <= 1)
    {
      return statusNames[0];
    }

    return Strings.Join(statusNames
                          .GetRange(0, statusNames.Count - 1)
                          .ToArray(),
                        ", ") +
           " and " +
           statusNames[statusNames.Count - 1];
  }

  #endregion

  #region IEntity<ModelStatuses> Members

  /// <summary>
  /// Gets the XML string representation of this instance.
  /// </summary>
  public virtual string ToXml()
  {
    return BaseGlobals.ConvertToXml(this);
  }

  /// <summary>
  /// Sets the state of the current instance by converting the specified XML text.
  /// </summary>
  /// <param name="xml"></param>
  public virtual void FromXml(string xml)
  {
    // Deserializes into a temporary instance and copies its value, so this instance keeps its
    // identity and its Tag.
    CopyFrom(BaseGlobals.ConvertFromXml<ModelStatuses>(xml));
  }

  /// <summary>
  /// Gets the JSON string representation of this instance.
  /// </summary>
  public virtual string ToJson()
  {
    return BaseGlobals.ConvertToJson(this);
  }

  /// <summary>
  /// Sets the state of the current instance by converting the specified JSON text.
  /// </summary>
  /// <param name="json"></param>
  public virtual void FromJson(string json)
  {
    CopyFrom(BaseGlobals.ConvertFromJson<ModelStatuses>(json));
  }

  #endregion

  #region ICloneable<ModelStatuses> Members

  /// <summary>
  /// Creates a new entity that is a copy of the current instance.
  /// </summary>
  /// <returns>
  /// A new entity that is a copy of this instance.
  /// </returns>
  public ModelStatuses Clone()
  {
    var statuses = new ModelStatuses();

    // Cloning goes through CopyTo, so only Value is carried over and Tag stays null on the copy.
    CopyTo(statuses);

    return statuses;
  }
  
  #endregion

  #region ICopyable<ModelStatuses> Members

  public virtual void CopyFrom(ModelStatuses statuses)
  {
    // Goes through the Value setter, so the stored value is non-negative afterwards.
    Value = statuses.Value;
  }

  public virtual void CopyTo(ModelStatuses statuses)
  {
    statuses.CopyFrom(this);
  }

  #endregion

  #region Public Properties
  
  /// <summary>
  /// Gets or sets the integer bridged by the current instance.
  /// </summary>
  [XmlElement]
  [DataMember]
  public int Value
  {
    get { return _Value; }
    // Stores the absolute value, so the status bits are never read from a negative number.
    set { _Value = Math.Abs(value); }
  }

  /// <summary>
  /// Gets or sets the verification state of the property channel referred
  /// to by the current instance.
  /// </summary>
  [XmlIgnore]
  public PropertyCheckState PropertyCheckState
  {
    get { return GetPropertyCheckState(_Value); }
    // Changes only the low two bits and leaves the other bits of the value as they are.
    set { _Value = SetPropertyCheckState(_Value, value); }
  }

  /// <summary>
  /// Gets or sets the client-defined value of the current instance.
  /// </summary>
  [XmlIgnore]
  public object Tag { get; set; }

  #endregion

  #region Public Methods

  public override string ToString()
  {
    return GetStatusText(Value);
  }

  #endregion

  #region Lifecycle

  /// <summary>
  /// Creates a new instance of the <see cref="ModelStatuses"/> class.
  /// </summary>
  public ModelStatuses()
  {
    _Value = MS_NONE;
  }

  /// <summary>
  /// Creates a new instance of the <see cref="ModelStatuses"/> class.
  /// </summary>
  /// <param name="value"></param>
  public ModelStatuses(double value)
  {
    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number, so 2.5
    // becomes 2 and 3.5 becomes 4, and the result is made non-negative.
    _Value = Math.Abs(Convert.ToInt32(value));
  }

  /// <summary>
  /// Creates a new instance of the <see cref="ModelStatuses"/> class.
  /// </summary>
  /// <param name="value"></param>
  public ModelStatuses(int value)
  {
    _Value = Math.Abs(value);
  }

  #endregion
}
