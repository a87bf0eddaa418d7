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
/// COM helper interface 'ObteTo.Gcb.API._TestExpectationFailure' provides COM access (for ObteTo.Gcb.API.TestExpectationFailure class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("1537A37E-E997-43B5-859B-2C8CCE581650")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _TestExpectationFailure
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestExpectationFailure to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestExpectationFailure as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.TestExpectationFailure.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.TestExpectationFailure as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestExpectationFailure to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestExpectationFailure as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.TestExpectationFailure.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.TestExpectationFailure as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    TestExpectationFailure Clone();

    /// <summary>
    /// Copy values from the given 'expectation' into this instance.
    /// </summary>
    /// <param name="expectation">Source object to copy from.</param>
    void CopyFrom(TestExpectationFailure expectation);

    /// <summary>
    /// Copy values from this instance into the given 'expectation'.
    /// </summary>
    /// <param name="expectation">Target object to copy to.</param>
    void CopyTo(TestExpectationFailure expectation);

#endregion Methods

#region Properties

    /// <summary>
    /// Tenor and Message are both plain strings, with no typed tenor value on this interface.
    /// </summary>
    string Tenor { get; set; }

    string Message { get; set; }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }


#endregion Properties
}
}
