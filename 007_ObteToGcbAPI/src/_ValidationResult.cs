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
/// COM helper interface 'ObteTo.Gcb.API._ValidationResult' provides COM access (for ObteTo.Gcb.API.ValidationResult class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("FF623920-EA6C-449B-B6B8-02C1CDD54207")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationResult
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationResult to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationResult as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationResult.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationResult as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationResult to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationResult as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationResult.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationResult as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    ValidationResult Clone();

    /// <summary>
    /// Copy values from the given 'result' into this instance.
    /// </summary>
    /// <param name="result">Source object to copy from.</param>
    void CopyFrom(ValidationResult result);

    /// <summary>
    /// Copy values from this instance into the given 'result'.
    /// </summary>
    /// <param name="result">Target object to copy to.</param>
    void CopyTo(ValidationResult result);

#endregion Methods

#region Properties

    /// <summary>
    /// Duration is declared as a long, while the totals below are ints.
    /// </summary>
    long Duration { get; set; }

    int TotalCurves { get; set; }

    /// <summary>
    /// TotalFailed and TotalFailedTenors are settable ints that sit alongside TotalCurves and
    /// TotalTenors.
    /// </summary>
    int TotalFailed { get; set; }

    int TotalTenors { get; set; }

    int TotalFailedTenors { get; set; }

    /// <summary>
    /// Results has a matching read-only HasResults flag.
    /// </summary>
    ValidationTestResults Results { get; set; }

    bool HasResults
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
