using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API;

/// <summary>Provides license control management for Obteto's products.</summary>
[ComVisible(false)]
public class LicenseControl
{
    /// <summary>
    /// Starts at the enum default and changes only when the licence type reads "fixed"; any other
    /// type keeps the value set before InitializeLicense runs.
    /// </summary>
    private LicenseKind _LicenseKind;

    private readonly LicenseInfo _LicenseInfo;

    /// <summary>Gets the client to which the license is issued.</summary>
    public string LicensedTo => _LicenseInfo.LicensedTo;

    /// <summary>Gets the license kind.</summary>
    public LicenseKind LicenseKind => _LicenseKind;

    /// <summary>Gets the maximum number of simultaneous connections allowed by the license.</summary>
    public int MaxConnections => _LicenseInfo.MaxConnections;

    /// <summary>Gets the license expiration date.</summary>
    /// <remarks>The license expiration date controls when the license will no longer be valid therefore stopping ObteTo services.
    /// On older versions licenses were non expiring by passing 1/1/1980 to the expiration date. On newer revisions of Licenses
    /// this is no longer allowed, thus ObteTo's newer servers will not run with a license which has expires property set
    /// to 1/1/1980.</remarks>
    public DateTime ExpiryDate => _LicenseInfo.ExpiryDate;

    /// <summary>Gets the license maximum user idle time.</summary>
    /// <remarks>The user idle time is the maximum number of time (in minutes) users can remain logged in without performing any data
    /// action (log in / log out, data entry, saving changes or deletion). After the user idle time has elapsed the server will
    /// automatically log out the user leaving its session available for a new login.</remarks>
    public int UserIdleTime => _LicenseInfo.UserIdleTime;

    /// <summary>Gets the license historical data read limit.</summary>
    /// <remarks>This property is no longer used.</remarks>
    public int HistoryRead => _LicenseInfo.HistoryRead;

    /// <summary>Gets all licensed products.</summary>
    /// <param name="abbreviated">Specifies if the products names are to be fully represented or in its native abbreviated form.</param>
    /// <returns>An enumeration of all licensed products.</returns>
    public IEnumerable<string> GetLicensedProducts(bool abbreviated = false)
    {
        // Abbreviated output returns the stored codes as they are, empty entries included; the
        // full-name branch below skips null or empty codes.
        if (abbreviated)
        {
            foreach (string product in _LicenseInfo.Products)
            {
                yield return product;
            }
            yield break;
        }
        foreach (string product2 in _LicenseInfo.Products)
        {
            if (!string.IsNullOrEmpty(product2))
            {
                // Codes with no known mapping come out as "Custom", so several unknown codes each
                // yield their own "Custom" entry.
                yield return GetProductKind(product2).ToString();
            }
        }
    }

    /// <summary>Gets the product full name from a given kind.</summary>
    /// <param name="kind">The product kind to retrieve the full name.</param>
    /// <returns>Returns the product's full name of the specified kind, otherwise null/nothing if the product is not recognized.</returns>
    public string GetProductInfo(ProductKind kind)
    {
        return kind switch
        {
            ProductKind.DataManager => ResModule.LoadResString(103),
            ProductKind.Intelligence => ResModule.LoadResString(104),
            ProductKind.CurveBuilder => ResModule.LoadResString(105),
            ProductKind.DataQuality => ResModule.LoadResString(106),
            ProductKind.Workflow => ResModule.LoadResString(107),
            ProductKind.Dashboard => ResModule.LoadResString(108),
            ProductKind.DataGrid => ResModule.LoadResString(109),
            ProductKind.RiskSimulator => ResModule.LoadResString(113),
            ProductKind.MatrixBuilder => ResModule.LoadResString(114),
            ProductKind.DataContent => ResModule.LoadResString(115),
            ProductKind.ChronosDB => ResModule.LoadResString(116),
            ProductKind.QueryReporting => ResModule.LoadResString(117),
            ProductKind.GcbRT => ResModule.LoadResString(118),
            _ => null,
        };
    }

    /// <summary>Gets the product full name from a given kind.</summary>
    /// <param name="code">The product code to retrieve the full name.</param>
    /// <returns>Returns the product's full name from a specific kind, otherwise null/nothing if the product is not recognized.</returns>
    public string GetProductInfo(string code)
    {
        // An exact enum name such as "Workflow" is tried first, ignoring case, so both names and
        // short codes are accepted.
        string[] names = Enum.GetNames(typeof(ProductKind));
        foreach (string text in names)
        {
            if (string.Compare(code, text, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return GetProductInfo((ProductKind)Enum.Parse(typeof(ProductKind), text, ignoreCase: true));
            }
        }
        // Otherwise the input is read as a short code; an unknown code maps to Custom, which has
        // no full name and so gives null.
        return GetProductInfo(GetProductKind(code));
    }

    /// <summary>Checks the license if a specific product kind is included.</summary>
    /// <param name="kind">The product kind to search for.</param>
    /// <returns>Returns true if the product is in the license, otherwise returns false.</returns>
    public bool HasLicense(ProductKind kind)
    {
        // These kinds count as licensed whatever the product list holds, so removing their codes
        // from a licence never takes them away.
        if (kind == ProductKind.Custom || kind == ProductKind.DataContent || kind == ProductKind.QueryReporting)
        {
            return true;
        }
        // The match is exact and case-sensitive against the stored codes, so the list must hold
        // upper-case codes such as "GDM".
        return _LicenseInfo.Products.Contains(GetProductCode(kind));
    }

    /// <summary>Checks the license if a specific product kind is included.</summary>
    /// <param name="code">The product code to search for.</param>
    /// <returns>Returns true if the product is in the license, otherwise returns false.</returns>
    public bool HasLicense(string code)
    {
        // Mirrors the QueryReporting rule of the kind-based overload; "GCM" has no such shortcut
        // here, so the two overloads can disagree for DataContent.
        if (string.Compare(code, "GQR", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }
        // Only the argument is upper-cased; stored entries in lower case never match.
        return _LicenseInfo.Products.Contains(Strings.UCase(code));
    }

    /// <summary>
    /// Matching is case-insensitive because the code is upper-cased first; "GCB-RT" must stay a
    /// separate entry from "GCB".
    /// </summary>
    private static ProductKind GetProductKind(string code)
    {
        return Strings.UCase(code) switch
        {
            "GDQ" => ProductKind.DataQuality,
            "GDG" => ProductKind.DataGrid,
            "GDM" => ProductKind.DataManager,
            "GIQ" => ProductKind.Intelligence,
            "GCB" => ProductKind.CurveBuilder,
            "GWF" => ProductKind.Workflow,
            "GDB" => ProductKind.Dashboard,
            "GRS" => ProductKind.RiskSimulator,
            "GMB" => ProductKind.MatrixBuilder,
            "GCM" => ProductKind.DataContent,
            "CHS" => ProductKind.ChronosDB,
            "GQR" => ProductKind.QueryReporting,
            "GCB-RT" => ProductKind.GcbRT,
            _ => ProductKind.Custom,
        };
    }

    /// <summary>
    /// Must stay the exact inverse of GetProductKind for every kind except Custom, or HasLicense
    /// stops finding codes that GetLicensedProducts reports.
    /// </summary>
    private static string GetProductCode(ProductKind kind)
    {
        return kind switch
        {
            ProductKind.DataQuality => "GDQ",
            ProductKind.DataGrid => "GDG",
            ProductKind.DataManager => "GDM",
            ProductKind.Intelligence => "GIQ",
            ProductKind.CurveBuilder => "GCB",
            ProductKind.Workflow => "GWF",
            ProductKind.Dashboard => "GDB",
            ProductKind.RiskSimulator => "GRS",
            ProductKind.MatrixBuilder => "GMB",
            ProductKind.DataContent => "GCM",
            ProductKind.ChronosDB => "CHS",
            ProductKind.QueryReporting => "GQR",
            ProductKind.GcbRT => "GCB-RT",
            _ => ProductKind.Custom.ToString(),
        };
    }

    private void InitializeLicense()
    {
        // Lower-casing makes "Fixed" and "FIXED" both match; a null type falls through to the
        // default arm.
        LicenseKind licenseKind = Strings.LCase(_LicenseInfo.LicenseType) switch
        {
            "fixed" => LicenseKind.Fixed,
            _ => _LicenseKind,
        };
        _LicenseKind = licenseKind;
    }

    protected internal LicenseControl(LicenseInfo license)
    {
        // A null licence becomes an empty one, so later property reads never meet a null
        // LicenseInfo.
        _LicenseInfo = license ?? new LicenseInfo();
        InitializeLicense();
    }
}
