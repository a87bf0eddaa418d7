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
using ObteTo.Gdm.Base;

#endregion Namespaces

/// <summary>
/// COM helper interface 'ObteTo.Gcb.API._Unit' provides COM access (for ObteTo.Gdm.API.Unit class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("FF1AC6D5-4815-4CCE-AB13-E50604A384B7")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _Unit
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gdm.API.Unit to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gdm.API.Unit as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gdm.API.Unit.
    /// </summary>
    /// <param name="xml">ObteTo.Gdm.API.Unit as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gdm.API.Unit to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gdm.API.Unit as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gdm.API.Unit.
    /// </summary>
    /// <param name="json">ObteTo.Gdm.API.Unit as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    Unit Clone();

    /// <summary>
    /// Copy values from the given 'unit' into this instance.
    /// </summary>
    /// <param name="unit">Source object to copy from.</param>
    void CopyFrom(Unit unit);

    /// <summary>
    /// Copy values from this instance into the given 'unit'.
    /// </summary>
    /// <param name="unit">Target object to copy to.</param>
    void CopyTo(Unit unit);

#endregion Methods

#region Properties

    /// <summary>
    /// Id is get-only through this interface.
    /// </summary>
    int Id
    {
        get;
    }

    string Code { get; set; }

    string Name { get; set; }

    bool IsBase { get; set; }

    bool IsTimeBased { get; set; }

    bool IsMetric { get; set; }

    /// <summary>
    /// Factor and TimeFactor are both doubles and both settable.
    /// </summary>
    double Factor { get; set; }

    double TimeFactor { get; set; }

    /// <summary>
    /// Dimension is available both as a string and as the UnitDimension type.
    /// </summary>
    string DimensionAsString { get; set; }

    UnitDimension Dimension { get; set; }

    /// <summary>
    /// AttributesText has only a getter.
    /// </summary>
    string AttributesText
    {
        get;
    }

    /// <summary>
    /// DisplayName has only a getter.
    /// </summary>
    string DisplayName
    {
        get;
    }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }

    /// <summary>
    /// ParentId is a plain int, settable by callers.
    /// </summary>
    int ParentId { get; set; }

    bool IsSystem { get; set; }


#endregion Properties
}
}
