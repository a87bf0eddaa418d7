/*
 * Declares the COM-visible add-in contract, whose ExecAction takes an action name and an optional
 * Excel range and returns a bool, plus internal enums for layout pages, combinable column flags
 * and curve kind.
 */
namespace ObteTo.Gcb.ExcelAddIn
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    using ObroVik.MSO;

    using OfficeCore = Microsoft.Office.Core;
    using Excel = Microsoft.Office.Interop.Excel;
    using System.Runtime.InteropServices.ComTypes;


    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using ObteTo.Gdm;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Office;
    using ObteTo.Gdm.Dialogs;
    using ObteTo.Gcb.Extensibility;

    /// <summary>
    /// COM clients bind to this fixed GUID, so changing it breaks existing callers.
    /// </summary>
    [Guid("853E44CA-6F92-4598-8071-9C0D0773ADCF")]
    [ComVisible(true)]
    public interface IGcbAddIn
    {


        bool ExecAction(string action, Excel.Range range = null);
        /// <summary>
        /// Redeclaring the object members exposes them through the COM interface.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

    }

    /// <summary>
    /// Used for layout
    /// </summary>
    internal enum PageView
    {
        /// <summary>
        /// Values follow declaration order from zero, so reordering renumbers them.
        /// </summary>
        Curves = 0,
        OnDates,
        Versions,
        Columns,
        Options
    }

    /// <summary>
    /// Used to describe a type of curve ID
    /// </summary>
    [Flags]
    internal enum Columns
    {
        /// <summary>
        /// Each member is a separate bit, so Tenor | Expiry gives 5.
        /// </summary>
        None = 0,
        Tenor = 1,
        AbsoluteTenor = 2,
        Expiry = 0x4,
        Start = 0x8,
        End = 0x10,
        Change = 0x20,
        Source = 0x40,
        ComplianceColumn = 0x80,
        Status = 0x100,
        StatusInformation = 0x200,
        FailedColumn = 0x400,
        PlausibleColumn = 0x800,
        PriceType = 0x1000,
        Value = 0x2000
    }

    /// <summary>
    /// What is the curve to populate the data with
    /// </summary>
    internal enum CurveType
    {
        Static,
        Live,
        CurveSeries
    }

}
