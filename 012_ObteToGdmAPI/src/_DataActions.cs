/*
 * Declares a server-connected data service. Its connection, build and exception members come from
 * IServerConnection, IException and IDisposable. Most operations come in single and batch pairs:
 * the single form takes one URI and one item, and the batch form takes a StringCollection of URIs
 * with the plural collection type, as in SetCurveData and SetCurveDatas. Setters report a bool,
 * while getters return the data objects. Resource creation, function listing, formula evaluation
 * and structured-series partitioning complete the surface.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("30BC70A3-D05C-4FAB-B3A7-9E325357FCF5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataActions : IServerConnection, ObteTo.Gdm.Core.IException, IDisposable {
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        DateTime BuildDate { get; }
        bool TestConnection();
        /// <summary>
        /// Each member marked new redeclares an inherited one so it is part of this interface
        /// itself. A COM client sees only an interface's own members, not those of its .NET base
        /// interfaces.
        /// </summary>
        new bool HasException { get; }
        new void ClearException();
        new ExceptionEventArgs Exception { get; }
        new void Reset();
        new void Abort();
        new void Disconnect();
        new void Connect(ServerUri serverUri);
        new void Reconnect(ServerUri serverUri);
        new void CancelAsync(object userState);
        new void Dispose();
        /// <summary>
        /// ToString, GetHashCode and Equals are also restated, so System.Object's members can be
        /// called through the interface alone.
        /// </summary>
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        /// <summary>
        /// GetResources and CreateResource both take an int accessTypeId. CreateResource adds a
        /// name and returns a bool.
        /// </summary>
        StringCollection GetResources(int accessTypeId);
        bool CreateResource(int accessTypeId, string resourceName);
        FunctionInfos GetFunctionInfos();
        bool SetNormeZa(string uri, NormeZa normeZa);
        bool SetNormeZas(StringCollection uris, NormeZas normeZas);
        bool DeleteNormeZa(string uri);
        bool DeleteNormeZas(StringCollection uris);
        /// <summary>
        /// The NormeZa getters take a rangeUri besides the URI or URIs, while the matching setters
        /// and deletes take none.
        /// </summary>
        NormeZa GetNormeZa(string uri, string rangeUri);
        NormeZas GetNormeZas(StringCollection uris, string rangeUri);
        /// <summary>
        /// The formula variants take formula strings in place of URIs and return the same NormeZa
        /// or NormeZas types as the URI-based getters.
        /// </summary>
        NormeZa GetNormeZaForFormula(string formula, string rangeUri);
        NormeZas GetNormeZasForFormulas(StringCollection formulas, string rangeUri);
        /// <summary>
        /// SetCurveData, SetVeldeliaCurveData, SetVeldeliaMatrixData and SetAggregatedCurveData
        /// carry a processLog and reason with each write. Their batch forms take one
        /// StringCollection of each next to the uris.
        /// </summary>
        bool SetCurveData(string uri, CurveData curveData, string processLog, string reason);
        bool SetCurveDatas(StringCollection uris, CurveDatas curveDatas, StringCollection processLogs, StringCollection reasons);
        bool SetVeldeliaCurveData(string uri, NormeZa normeZa, string processLog, string reason);
        bool SetVeldeliaCurveDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons);
        CurveData GetCurveData(string uri);
        CurveDatas GetCurveDatas(StringCollection uris);
        /// <summary>
        /// SetMatrixData and SetMatrixDatas, unlike their Veldelia counterparts, take no processLog
        /// or reason.
        /// </summary>
        bool SetMatrixData(string uri, MatrixData matrixData);
        bool SetMatrixDatas(StringCollection uris, MatrixDatas matrixDatas);
        bool SetVeldeliaMatrixData(string uri, NormeZa normeZa, string processLog, string reason);
        bool SetVeldeliaMatrixDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons);
        MatrixData GetMatrixData(string uri);
        MatrixDatas GetMatrixDatas(StringCollection uris);
        bool SetVeldeliaOptionDatas(StringCollection uris, NormeZas normeZas);
        bool SetVeldeliaOptionData(string uri, NormeZa normeZa);
        bool SetTenorData(string uri, NormeZa normeZa);
        bool SetTenorDatas(StringCollection uris, NormeZas normeZas);
        NormeZa GetTenorData(string uri, string rangeUri);
        NormeZas GetTenorDatas(StringCollection uris, string rangeUri);
        bool SetAggregatedCurveData(string uri, AggregatedCurveData aggregatedCurveData, string processLog, string reason);
        AggregatedCurveData GetAggregatedCurveData(string uri);
        AggregatedCurveDatas GetAggregatedCurveDatas(StringCollection uris);
        /// <summary>
        /// The status setters take whole NormeZa or NormeZas objects rather than separate status
        /// values.
        /// </summary>
        bool SetNormeZaStatuses(string uri, NormeZa normeZa);
        bool SetNormeZasStatuses(StringCollection uris, NormeZas normeZas);
        DataProperties GetNormeZaProperties(string uri);
        /// <summary>
        /// PartitionStructuredSeriesData takes no arguments, while PartitionStructuredSeries takes
        /// a URI list. Both return a bool.
        /// </summary>
        bool PartitionStructuredSeriesData();
        bool PartitionStructuredSeries(StringCollection uris);
        bool SetVeldeliaStructureDatas(StringCollection uris, NormeZas normeZas);
        bool SetVeldeliaStructureData(string uri, NormeZa normeZa);
        /// <summary>
        /// Runs a Formula object with parameters, unlike GetNormeZaForFormula, which takes the
        /// formula as a string.
        /// </summary>
        NormeZa ExecuteFormula(Formula formula, PropertyItems parameters, string rangeUri);
    }
}
