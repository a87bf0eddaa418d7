namespace ObteTo.Gcb.API
{
    /*
     * This file is is generated from 'ApiComponent/Modules/ObteTo.Gcb.API/ObteTo.Gcb.API.DevKit.xml'.
     *
     * Do not change this file because when the file is regenerated your changes will be overwritten.
     * 
     * If you want to change the interface then change the 'ObteTo.Gcb.API.DevKit.xml' and regenerate the files.
     */
    
#region Namespaces

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion Namespaces

/// <summary>
/// COM helper interface 'ObteTo.Gcb.API._ValidationStatistics' provides COM access (for ObteTo.Gcb.API.ValidationStatistics class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("58B18A3C-9B7F-4D00-AF4F-C3C667698D69")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationStatistics
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationStatistics to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationStatistics as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationStatistics.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationStatistics as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationStatistics to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationStatistics as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationStatistics.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationStatistics as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    ValidationStatistics Clone();

    /// <summary>
    /// Copy values from the given 'statistics' into this instance.
    /// </summary>
    /// <param name="statistics">Source object to copy from.</param>
    void CopyFrom(ValidationStatistics statistics);

    /// <summary>
    /// Copy values from this instance into the given 'statistics'.
    /// </summary>
    /// <param name="statistics">Target object to copy to.</param>
    void CopyTo(ValidationStatistics statistics);

#endregion Methods

#region Properties

    /// <summary>
    /// Uri is a settable string.
    /// </summary>
    string Uri { get; set; }

    int TotalCurves { get; set; }

    /// <summary>
    /// Count is a StatisticsCurve here, not an integer; the integer total is TotalCurves.
    /// </summary>
    StatisticsCurve Count { get; set; }

    bool HasCount
    {
        get;
    }

    /// <summary>
    /// Each statistic is declared together with its own read-only Has flag.
    /// </summary>
    StatisticsHistogram Histogram { get; set; }

    bool HasHistogram
    {
        get;
    }

    StatisticsCurve Maximum { get; set; }

    bool HasMaximum
    {
        get;
    }

    StatisticsCurve Mean { get; set; }

    bool HasMean
    {
        get;
    }

    StatisticsCurve Median { get; set; }

    bool HasMedian
    {
        get;
    }

    StatisticsCurve Minimum { get; set; }

    bool HasMinimum
    {
        get;
    }

    /// <summary>
    /// Stddev and Variance follow the same StatisticsCurve and Has flag pattern as Mean and Median.
    /// </summary>
    StatisticsCurve Stddev { get; set; }

    bool HasStddev
    {
        get;
    }

    StatisticsCurve Variance { get; set; }

    bool HasVariance
    {
        get;
    }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }


#endregion Properties
}
}
