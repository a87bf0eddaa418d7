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
/// COM helper interface 'ObteTo.Gcb.API._ValidationTestResult' provides COM access (for ObteTo.Gcb.API.ValidationTestResult class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("70A00D6D-F7C5-42B1-A026-7DA3A5C1F7E8")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationTestResult
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationTestResult to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationTestResult as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationTestResult.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationTestResult as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationTestResult to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationTestResult as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationTestResult.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationTestResult as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    ValidationTestResult Clone();

    /// <summary>
    /// Copy values from the given 'result' into this instance.
    /// </summary>
    /// <param name="result">Source object to copy from.</param>
    void CopyFrom(ValidationTestResult result);

    /// <summary>
    /// Copy values from this instance into the given 'result'.
    /// </summary>
    /// <param name="result">Target object to copy to.</param>
    void CopyTo(ValidationTestResult result);

#endregion Methods

#region Properties

    /// <summary>
    /// OnDate is a string on this interface, whereas TestCase declares OnDate as a DateTime.
    /// </summary>
    string OnDate { get; set; }

    /// <summary>
    /// FailedTenors is a CurveTenors value with a matching read-only HasFailedTenors flag.
    /// </summary>
    CurveTenors FailedTenors { get; set; }

    bool HasFailedTenors
    {
        get;
    }

    string Message { get; set; }

    string Profile { get; set; }

    /// <summary>
    /// Status is a plain int, while QualityStatus uses the QualityStatus type.
    /// </summary>
    int Status { get; set; }

    QualityStatus QualityStatus { get; set; }

    string Uri { get; set; }

    /// <summary>
    /// TotalFailedTenors and TotalTenors are independent settable ints.
    /// </summary>
    int TotalFailedTenors { get; set; }

    int TotalTenors { get; set; }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }


#endregion Properties
}
}
