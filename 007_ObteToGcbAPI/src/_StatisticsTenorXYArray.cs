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
/// COM helper interface 'ObteTo.Gcb.API._StatisticsTenorXYArray' provides COM access (for ObteTo.Gcb.API.StatisticsTenorXYArray class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("B503C3AD-07C7-469D-B550-283A4A546717")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _StatisticsTenorXYArray
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.StatisticsTenorXYArray to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.StatisticsTenorXYArray as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.StatisticsTenorXYArray.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.StatisticsTenorXYArray as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.StatisticsTenorXYArray to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.StatisticsTenorXYArray as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.StatisticsTenorXYArray.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.StatisticsTenorXYArray as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    StatisticsTenorXYArray Clone();

    /// <summary>
    /// Copy values from the given 'item' into this instance.
    /// </summary>
    /// <param name="item">Source object to copy from.</param>
    void CopyFrom(StatisticsTenorXYArray item);

    /// <summary>
    /// Copy values from this instance into the given 'item'.
    /// </summary>
    /// <param name="item">Target object to copy to.</param>
    void CopyTo(StatisticsTenorXYArray item);

#endregion Methods

#region Properties

    /// <summary>
    /// Members of this interface are exposed to COM clients in the order declared, so adding or
    /// reordering members shifts the slots that already compiled clients call into.
    /// </summary>
    string Tenor { get; set; }

    double[] X { get; set; }

    double[] Y { get; set; }

    /// <summary>
    /// Tag is typed as object, so a COM client can attach any value here; what it holds is up to
    /// the caller.
    /// </summary>
    object Tag { get; set; }


#endregion Properties
}
}
