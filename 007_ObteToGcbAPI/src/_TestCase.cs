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
/// COM helper interface 'ObteTo.Gcb.API._TestCase' provides COM access (for ObteTo.Gcb.API.TestCase class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("77515360-E300-4463-B579-40ECD0DC83D5")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _TestCase
{
#region Methods

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestCase to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestCase as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.TestCase.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.TestCase as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestCase to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestCase as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.TestCase.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.TestCase as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Make a copy of this item.
    /// </summary>
    /// <returns>A  copy of this instance.</returns>
    TestCase Clone();

    /// <summary>
    /// Copy values from the given 'testCase' into this instance.
    /// </summary>
    /// <param name="testCase">Source object to copy from.</param>
    void CopyFrom(TestCase testCase);

    /// <summary>
    /// Copy values from this instance into the given 'testCase'.
    /// </summary>
    /// <param name="testCase">Target object to copy to.</param>
    void CopyTo(TestCase testCase);

#endregion Methods

#region Properties

    /// <summary>
    /// Id has only a getter here, so COM clients can read it but not assign it.
    /// </summary>
    int Id
    {
        get;
    }

    string Uri { get; set; }

    bool IsManual { get; set; }

    string Name { get; set; }

    string Expiry { get; set; }

    System.DateTime OnDate { get; set; }

    ForwardContracts Inputs { get; set; }

    /// <summary>
    /// HasInputs is read-only and is declared next to Inputs, which has its own setter.
    /// </summary>
    bool HasInputs
    {
        get;
    }

    /// <summary>
    /// Expectations uses the same ForwardContracts type as Inputs, so both carry the same contract
    /// data shape.
    /// </summary>
    ForwardContracts Expectations { get; set; }

    bool HasExpectations
    {
        get;
    }

    /// <summary>
    /// CurveProperties has a matching read-only HasProperties flag, following the same pattern as
    /// Inputs and Expectations.
    /// </summary>
    CurveProperties Properties { get; set; }

    bool HasProperties
    {
        get;
    }

    string CurveUri { get; set; }

    /// <summary>
    /// Rule package URI against this test case must be tested.
    /// </summary>
    string RulePackageUri { get; set; }

    /// <summary>
    /// Tag is an untyped object slot for caller data.
    /// </summary>
    object Tag { get; set; }

    /// <summary>
    /// ValidationConfiguration is paired with a read-only HasValidationConfiguration flag.
    /// </summary>
    ValidationConfiguration ValidationConfiguration { get; set; }

    bool HasValidationConfiguration
    {
        get;
    }


#endregion Properties
}
}
