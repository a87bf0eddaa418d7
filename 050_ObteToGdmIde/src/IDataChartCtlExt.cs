/*
 * Declares the overloads a chart form offers for adding items by URI, either one or a sequence,
 * optionally with validation and activation flags, a base type or attributes; each returns a bool.
 */
#region Using Directives

using ObteTo.Gdm.Base;
using System.Collections.Generic;

#endregion

namespace ObteTo.Gdm.Ide
{
    #region IDataChartCtlExt

    internal interface IDataChartCtlExt
    {
        bool AddToChart(string uri);
        bool AddToChart(IEnumerable<string> uris);
        bool AddToChart(IEnumerable<string> uris, bool validate, bool activate);
        bool AddToChart(IEnumerable<string> uris, BaseType baseType);
        bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes);
    }
    #endregion

}
