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
/// COM helper interface 'ObteTo.Gcb.API._ValidationParameter' provides COM access (for ObteTo.Gcb.API.ValidationParameter class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("45EC0079-005A-4731-8F04-BA9D2C9B41EF")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationParameter
{
#region Methods

    /// <summary>
    /// Resets to empty item.
    /// </summary>
    void Reset();

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationParameter to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationParameter as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationParameter.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationParameter as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationParameter to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationParameter as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationParameter.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationParameter as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    ValidationParameter Clone();

    /// <summary>
    /// Copy values from the given 'item' into this instance.
    /// </summary>
    /// <param name="item">Source object to copy from.</param>
    void CopyFrom(ValidationParameter item);

    /// <summary>
    /// Copy values from this instance into the given 'item'.
    /// </summary>
    /// <param name="item">Target object to copy to.</param>
    void CopyTo(ValidationParameter item);

#endregion Methods

#region Properties

    /// <summary>
    /// Name, TenorPattern and Value are all strings, so any typing of Value is left to whoever
    /// reads it.
    /// </summary>
    string Name { get; set; }

    string TenorPattern { get; set; }

    string Value { get; set; }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }


#endregion Properties
}
}
