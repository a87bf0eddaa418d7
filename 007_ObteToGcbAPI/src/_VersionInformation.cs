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
/// COM helper interface 'ObteTo.Gcb.API._VersionInformation' provides COM access (for ObteTo.Gcb.API.VersionInformation class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("1BE7D5BB-A0DE-45AD-8777-38929FC05A0A")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _VersionInformation
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.VersionInformation to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.VersionInformation as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.VersionInformation.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.VersionInformation as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.VersionInformation to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.VersionInformation as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.VersionInformation.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.VersionInformation as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    VersionInformation Clone();

    /// <summary>
    /// Copy values from the given 'info' into this instance.
    /// </summary>
    /// <param name="info">Source object to copy from.</param>
    void CopyFrom(VersionInformation info);

    /// <summary>
    /// Copy values from this instance into the given 'info'.
    /// </summary>
    /// <param name="info">Target object to copy to.</param>
    void CopyTo(VersionInformation info);

#endregion Methods

#region Properties

    /// <summary>
    /// Id is settable here, unlike the get-only Id on TestCase and Unit.
    /// </summary>
    int Id { get; set; }

    string Name { get; set; }

    /// <summary>
    /// The modified date is exposed both as a string and as a DateTime.
    /// </summary>
    string ModifiedDateAsString { get; set; }

    System.DateTime ModifiedDate { get; set; }

    string ModifiedBy { get; set; }

    string ModifiedReason { get; set; }

    int Version { get; set; }

    /// <summary>
    /// The version state is exposed both as an int and as the DeployState type.
    /// </summary>
    int VersionStateAsInt { get; set; }

    DeployState VersionState { get; set; }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }

    string Message { get; set; }

    /// <summary>
    /// Exception is carried as a string, not as an exception object.
    /// </summary>
    string Exception { get; set; }

    string BuildTime { get; set; }

    bool Approved { get; set; }

    bool Locked { get; set; }

    /// <summary>
    /// Status and QualityStatus use separate types, CurveStatus and QualityStatus.
    /// </summary>
    CurveStatus Status { get; set; }

    QualityStatus QualityStatus { get; set; }


#endregion Properties
}
}
