using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Defines the attributes of an object holding simple criteria for filtering.
  /// The simple criteria include a general search expression with wild cards, a date range,
  /// and a matching method. This interface is used for things like CategorySimpleCriteria,
  /// ResourceSimpleCriteria, TemplateSimpleCriteria, etc.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface ISimpleCriteria
  {
    /// <summary>
    /// Search expression to be used in the criteria.
    /// </summary>
    string Expression { get; set; }
    /// <summary>
    /// ModifiedRange
    /// </summary>
    string ModifiedRange { get; set; }
    /// <summary>
    /// Beginning date of the range of values in the criteria.
    /// </summary>
    DateTime ModifiedFrom { get; set; }
    /// <summary>
    /// Ending date of the range of values in the criteria.
    /// </summary>
    DateTime ModifiedTo { get; set; }
    /// <summary>
    /// User who modified the data.
    /// </summary>
    string ModifiedBy { get; set; }
    /// <summary>
    /// Flag to indicate if the data should be matched strictly or if extra characters are allowed in results.
    /// </summary>
    bool StrictMatch { get; set; }

    /// <summary>
    /// Return true if all values are unspecified.
    /// </summary>
    /// <returns></returns>
    bool IsEmpty();

    /// <summary>
    /// Set the values of all fields to their default value.
    /// </summary>
    void Reset();
    /// <summary>
    /// Sets the date range values to their default value.
    /// </summary>
    void ResetRange();

    /// <summary>
    /// Returns an XML formatted string containing the information to be searched with filters.
    /// </summary>
    /// <returns></returns>
    string ToXml();
    /// <summary>
    /// Fills the object with the data used in the filtering using an XML formatted string.
    /// </summary>
    /// <param name="xml"></param>
    void FromXml(string xml);

    /// <summary>
    /// Indicates that the Expression attribute contains data.
    /// </summary>
    bool HasExpression { get; }
  }
}
