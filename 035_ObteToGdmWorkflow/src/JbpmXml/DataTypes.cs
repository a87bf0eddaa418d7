using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    #region DateTimeUnitType Class

    /// <summary>
    /// Holds the types for date time units such as days, hours and minutes.
    /// </summary>
    [ComVisible(false)]
    [Serializable, XmlRoot("dateTimeUnitType")]
    public enum DateTimeUnitType : int
    {
        /// <summary>
        /// XmlEnum maps each member to its lowercase XML token, so renaming a C# member leaves the
        /// XML unchanged, while changing a token string breaks existing documents.
        /// </summary>
        [XmlEnum("days")]
        Days,
        [XmlEnum("hours")]
        Hours,
        [XmlEnum("minutes")]
        Minutes
    }

    #endregion

    #region EndType Class

    /// <summary>
    /// Holds the types for how a workflow ended such as with success, with warning and failure.
    /// </summary>
    [ComVisible(false)]
    [Serializable, XmlRoot("endType")]
    public enum EndType : int
    {
        /// <summary>
        /// The tokens success, warning and failure are matched exactly and with case sensitivity by
        /// XmlSerializer, so any other spelling fails to deserialize.
        /// </summary>
        [XmlEnum("success")]
        Success,
        [XmlEnum("warning")]
        Warning,
        [XmlEnum("failure")]
        Failure
    }

    #endregion
        
    #region PriorityType Class

    /// <summary>
    /// Holds the types for how a workflow priority such as with the highest, high, normal and low.
    /// </summary>
    [ComVisible(false)]
    [Serializable, XmlRoot("priorityType")]
    public enum PriorityType : int
    {
        /// <summary>
        /// Declaration order gives Highest the value 0 and Lowest the value 4, so a smaller integer
        /// means a higher priority, and any numeric comparison must follow that order.
        /// </summary>
        [XmlEnum("highest")]
        Highest,
        [XmlEnum("high")]
        High,
        [XmlEnum("normal")]
        Normal,
        [XmlEnum("low")]
        Low,
        [XmlEnum("lowest")]
        Lowest
    }

    #endregion



}
