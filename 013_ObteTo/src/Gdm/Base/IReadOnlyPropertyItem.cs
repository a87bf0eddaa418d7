using System;


namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read-only interface to a PropertyItem object.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyPropertyItem : IReadOnlyId, IReadOnlyBasePropertyItem
  {
    /// <summary>
    /// The TypeId value of a PropertyItem.
    /// </summary>
    int TypeId { get; }
    /// <summary>
    /// The BaseType of a PropertyItem.
    /// </summary>
    BaseType Type { get; }
    /// <summary>
    /// The value of the PropertyItem as a double.
    /// </summary>
    double ValueAsDouble { get; }
    /// <summary>
    /// The value of the PropertyItem as an 32-bit integer.
    /// </summary>
    int ValueAsInteger { get; }
    /// <summary>
    /// The value of the PropertyItem as a Boolean.
    /// </summary>
    bool ValueAsBoolean { get; }
    /// <summary>
    /// The value of the PropertyItem as a DateTime.
    /// </summary>
    DateTime ValueAsDateTime { get; }
    /// <summary>
    /// Converts the value of a BasePropertyItem to its underlying 32-bit integer value.
    /// </summary>
    /// <returns></returns>
    int ToInteger();
    /// <summary>
    /// Converts the value of a BasePropertyItem to its underlying double value.
    /// </summary>
    /// <returns></returns>
    double ToDouble(); 
    /// <summary>
    /// Converts the value of a BasePropertyItem to its underlying Boolean value.
    /// </summary>
    /// <returns></returns>
    bool ToBoolean(); 
    /// <summary>
    /// Converts the value of a BasePropertyItem to its underlying DateTime value.
    /// </summary>
    /// <returns></returns>
    DateTime ToDateTime();
    /// <summary>
    /// Checks whether the value of the BasePropertyItem has been set or not.
    /// </summary>
    /// <returns></returns>
    bool IsEmpty(); 
    /// <summary>
    /// Converts the value of the BasePropertyItem to a string formatted as a boolean value.
    /// This method has a style parameter that can be used to customize the result.
    /// </summary>
    /// <param name="style"></param>
    /// <returns></returns>
    string FormatBoolean(string style = ""); 
    /// <summary>
    /// Converts the value of the BasePropertyItem to a string formatted as a 32-bit integer value.
    /// This method has a style parameter that can be used to customize the result.
    /// </summary>
    /// <param name="style"></param>
    /// <returns></returns>
    string FormatInteger(string style = ""); 
    /// <summary>
    /// Converts the value of the BasePropertyItem to a string formatted as a double value.
    /// This method has a style parameter that can be used to customize the result.
    /// </summary>
    /// <param name="style"></param>
    /// <returns></returns>
    string FormatDouble(string style = ""); 
    /// <summary>
    /// Converts the value of the BasePropertyItem to a string formatted as a DateTime value.
    /// This method has a style parameter that can be used to customize the result.
    /// </summary>
    /// <param name="style"></param>
    /// <returns></returns>
    string FormatDateTime(string style = ""); 
    /// <summary>
    /// Converts the value of the BasePropertyItem to a textual representation
    /// used for display purposed. The BaseType defines the conversion to use.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="style"></param>
    /// <returns></returns>
    string FormatValue(BaseType type, string style = "");
  }
}
