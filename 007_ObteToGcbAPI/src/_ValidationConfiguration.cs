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
/// COM helper interface 'ObteTo.Gcb.API._ValidationConfiguration' provides COM access (for ObteTo.Gcb.API.ValidationConfiguration class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("E535FBCA-62FB-47FF-A538-9D9FF9972FCD")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationConfiguration
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationConfiguration to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationConfiguration as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationConfiguration.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationConfiguration as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationConfiguration to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationConfiguration as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationConfiguration.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationConfiguration as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    ValidationConfiguration Clone();

    /// <summary>
    /// Copy values from the given 'config' into this instance.
    /// </summary>
    /// <param name="config">Source object to copy from.</param>
    void CopyFrom(ValidationConfiguration config);

    /// <summary>
    /// Copy values from this instance into the given 'config'.
    /// </summary>
    /// <param name="config">Target object to copy to.</param>
    void CopyTo(ValidationConfiguration config);

#endregion Methods

#region Properties

    /// <summary>
    /// RulePackage is a plain string.
    /// </summary>
    string RulePackage { get; set; }

    /// <summary>
    /// ApprovalMethod is a typed enumeration property, unlike the string members around it.
    /// </summary>
    ApprovalMethod ApprovalMethod { get; set; }

    string EmailFailureReport { get; set; }

    /// <summary>
    /// Parameters has a matching read-only HasParameters flag.
    /// </summary>
    ValidationParameters Parameters { get; set; }

    bool HasParameters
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
