using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Represents a self-contained property item of an object, whether System
  /// defined or user defined. The property item holds the value, name, and type
  /// of that property, and allows casting the value of the property as a string,
  /// double, integer, boolean, or DateTime.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IPropertyItem : IId, IReadOnlyId, IReadOnlyPropertyItem, IReadOnlyBasePropertyItem, IBasePropertyItem
  {
    /// <summary>
    /// Name of the PropertyItem.
    /// </summary>
    string Name { get; set; }
    /// <summary>
    /// TypeId of the PropertyItem.
    /// </summary>
    int TypeId { get; set; }
    /// <summary>
    /// Value of the PropertyItem as a string.
    /// </summary>
    string Value { get; set; }
    /// <summary>
    /// Type of the PropertyItem as a BaseType.
    /// </summary>
    BaseType Type { get; set; }
    /// <summary>
    /// Assigns the value of the PropertyItem from a double.
    /// </summary>
    double ValueAsDouble { get; set; }
    /// <summary>
    /// Assigns the value of the PropertyItem from an integer.
    /// </summary>
    int ValueAsInteger { get; set; }
    /// <summary>
    /// Assigns the value of the PropertyItem from a Boolean.
    /// </summary>
    bool ValueAsBoolean { get; set; }
    /// <summary>
    /// Assigns the value of the PropertyItem from a DateTime.
    /// </summary>
    DateTime ValueAsDateTime { get; set; }
    /// <summary>
    /// Removes the Id, Type, and Value of the PropertyItem but leaves the Name attribute intact.
    /// </summary>
    void Reset();
  }
}
