namespace ObteTo.Gdm.API
{
    using System;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Web;
	using System.Collections;
	using System.Collections.Generic;
	using Microsoft.Web.Services3;
	using Microsoft.Web.Services3.Messaging;
	using System.Xml.Schema;
	using System.Xml.Serialization;
    using ObteTo.DataLibrary;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.API;

    /// <summary>
    /// The Veldelia. XML Solutions API.
    /// </summary>
    public partial class GdmActions : GdmBaseActions, _GdmActions
    {
        #region "Core Data Actions"
        /// <summary>
        /// Sets one or more veldelia structure data values.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="normeZas">Collection of veldelia datas.</param>
        /// <returns>
        /// Returns true if the veldelia datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaStructureDatas( IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
        {
            return this.DataActions.SetVeldeliaStructureDatas( uris, normeZas );
        }

        /// <summary>
        /// Sets a veldelia structure data value.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="normeZa">Normeza.</param>
        /// <returns>
        /// Returns true if the normeza is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaStructureData(string uri, NormeZa normeZa)
        {
            return this.DataActions.SetVeldeliaStructureData( uri, normeZa );
        }


        /// <summary>
        /// This is the COM-facing form that takes a StringCollection. It is reachable only through
        /// the _GdmActions interface, and the public IEnumerable&lt;string&gt; overload covers
        /// managed callers.
        /// </summary>
        AggregatedCurveDatas _GdmActions.GetAggregatedCurveDatas(StringCollection uris)
        {
            return this.DataActions.GetAggregatedCurveDatas(uris);
        }

        /// <summary>
        /// Gets one or more aggregated curve datas.
        /// </summary>
        /// <param name="uris">Collection of aggregated curve uris.</param>
        /// <returns>
        /// Returns a collection of aggregated curve datas if successful,
        /// otherwise an empty collection.
        /// </returns>
        public AggregatedCurveDatas GetAggregatedCurveDatas(IEnumerable<string> uris)
        {
            return this.DataActions.GetAggregatedCurveDatas(uris);
        }

        /// <summary>
        /// Gets an aggregated curve data.
        /// </summary>
        /// <param name="uri">Aggregated curve uri.</param>
        /// <returns>
        /// Returns an aggregated curve data if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public AggregatedCurveData GetAggregatedCurveData(string uri)
        {
            return this.DataActions.GetAggregatedCurveData( uri );
        }

        /// <summary>
        /// Sets an aggregated curve data.
        /// </summary>
        /// <param name="uri">Aggregated curve uri.</param>
        /// <param name="aggregatedCurveData">Aggregated curve data.</param>
        /// <param name="processLog">Process log.</param>
        /// <param name="reason">Change reason.</param>
        /// <returns>
        /// Returns true if the aggregated curve data is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetAggregatedCurveData(string uri, AggregatedCurveData aggregatedCurveData, string processLog, string reason)
        {
            return DataActions.SetAggregatedCurveData( uri, aggregatedCurveData, processLog, reason );
        }

        /// <summary>
        /// Gets one or more sequential data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetTenorDatas(IEnumerable<string> uris)
        {
            return this.DataActions.GetTenorDatas( uris );
        }


        /// <summary>
        /// Gets one or more sequential data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetTenorDatas(IEnumerable<string> uris, RangeUri rangeUri)
        {
            return this.DataActions.GetTenorDatas( uris, rangeUri );
        }

        /// <summary>
        /// This COM-facing form takes the range as a plain string because the interface cannot
        /// expose the RangeUri overload.
        /// </summary>
        NormeZas _GdmActions.GetTenorDatas(StringCollection uris, string rangeUri)
        {
            // The cast makes the call bind to the IEnumerable<string> overload on DataActions
            // instead of any StringCollection overload. This keeps the COM-facing path the same as
            // the public enumerable method below.
            return this.DataActions.GetTenorDatas( (IEnumerable<string>)uris, rangeUri );
        }

        /// <summary>
        /// Gets one or more sequential data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetTenorDatas( IEnumerable<string> uris, string rangeUri )
        {
            return this.DataActions.GetTenorDatas( uris, rangeUri );
        }


        /// <summary>
        /// Gets a sequential obteto given its uri.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetTenorData(string uri)
        {
            return this.DataActions.GetTenorData( uri );
        }

        /// <summary>
        /// Gets a sequential obteto given its uri.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetTenorData(string uri, string rangeUri)
        {
            return this.DataActions.GetTenorData( uri, rangeUri );
        }


        bool _GdmActions.SetTenorDatas(StringCollection uris, NormeZas normeZas)
        {
            return this.DataActions.SetTenorDatas( uris, normeZas );
        }

        /// <summary>
        /// Sets one or more sequential data genics.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="normeZas">Collection of data genics.</param>
        /// <returns>
        /// Returns true if the veldelia datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetTenorDatas(IEnumerable<string> uris, NormeZas normeZas)
        {
            return this.DataActions.SetTenorDatas( uris, normeZas );
        }

        /// <summary>
        /// Sets a sequential obteto.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="normeZa">Obteto.</param>
        /// <returns>
        /// Returns true if the normeza is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetTenorData(string uri, NormeZa normeZa)
        {
            return this.DataActions.SetTenorData( uri, normeZa );
        }
        #endregion

        #region "Core Option Data Actions"
        bool _GdmActions.SetVeldeliaOptionDatas(StringCollection uris, NormeZas normeZas)
        {
            return this.DataActions.SetVeldeliaOptionDatas( uris, normeZas );
        }

        /// <summary>
        /// Sets one or more veldelia option data values.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="normeZas">Collection of veldelia datas.</param>
        /// <returns>
        /// Returns true if the veldelia datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaOptionDatas( IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
        {
            return this.DataActions.SetVeldeliaOptionDatas( uris, normeZas );
        }

        /// <summary>
        /// Sets a veldelia option data.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="normeZa">Normeza.</param>
        /// <returns>
        /// Returns true if the normeza is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaOptionData(string uri, NormeZa normeZa)
        {
            return this.DataActions.SetVeldeliaOptionData( uri, normeZa );
        }
        #endregion

        #region "Core Matrix Data Actions"
        MatrixDatas _GdmActions.GetMatrixDatas(StringCollection uris)
        {
            return this.DataActions.GetMatrixDatas( uris );
        }

        /// <summary>
        /// Gets one or more matrix datas.
        /// </summary>
        /// <param name="uris">Collection of matrix uris.</param>
        /// <returns>
        /// Returns a collection of matrix datas if successful,
        /// otherwise an empty collection.
        /// </returns>
        public MatrixDatas GetMatrixDatas(IEnumerable<string> uris)
        {
            return this.DataActions.GetMatrixDatas( uris );
        }

        /// <summary>
        /// Gets a matrix data.
        /// </summary>
        /// <param name="uri">Matrix uri.</param>
        /// <returns>
        /// Returns a matrix data if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public MatrixData GetMatrixData(string uri)
        {
            return this.DataActions.GetMatrixData( uri );
        }

        bool _GdmActions.SetVeldeliaMatrixDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons)
        {
            return this.DataActions.SetVeldeliaMatrixDatas( uris, normeZas, processLogs, reasons );
        }

        /// <summary>
        /// Sets one or more veldelia matrix data values.
        /// </summary>
        /// <param name="uris">Collection of matrix uris.</param>
        /// <param name="normeZas">Collection of veldelia matrix datas.</param>
        /// <param name="processLogs">Collection of process logs.</param>
        /// <param name="reasons">Collection of change reasons.</param>
        /// <returns>
        /// Returns true if the veldelia matrix datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaMatrixDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
        {
            return this.DataActions.SetVeldeliaMatrixDatas( uris, normeZas, processLogs, reasons );
        }

        /// <summary>
        /// Sets a veldelia matrix data.
        /// </summary>
        /// <param name="uri">Matrix uri.</param>
        /// <param name="normeZa">Veldelia matrix data.</param>
        /// <param name="processLog">Process log.</param>
        /// <param name="reason">Change reason.</param>
        /// <returns>
        /// Returns true if the veldelia matrix data is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaMatrixData(string uri, NormeZa normeZa, string processLog, string reason)
        {
            return this.DataActions.SetVeldeliaMatrixData( uri, normeZa, processLog, reason );
        }

        bool _GdmActions.SetMatrixDatas(StringCollection uris, MatrixDatas matrixDatas)
        {
            return this.DataActions.SetMatrixDatas( uris, matrixDatas );
        }

        /// <summary>
        /// Sets one or more matrix datas.
        /// </summary>
        /// <param name="uris">Collection of matrix uris.</param>
        /// <param name="matrixDatas">Collection of matrix datas.</param>
        /// <returns>
        /// Returns true if the matrix datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetMatrixDatas(IEnumerable<string> uris, IEnumerable<MatrixData> matrixDatas)
        {
            return this.DataActions.SetMatrixDatas( uris, matrixDatas );
        }

        /// <summary>
        /// Sets a matrix data.
        /// </summary>
        /// <param name="uri">Matrix uri.</param>
        /// <param name="matrixData">Matrix data.</param>
        /// <returns>
        /// Returns true if the matrix data is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetMatrixData(string uri, MatrixData matrixData)
        {
            return this.DataActions.SetMatrixData( uri, matrixData );
        }
        #endregion

        #region "Core Curve Data Actions"
        CurveDatas _GdmActions.GetCurveDatas(StringCollection uris)
        {
            return this.DataActions.GetCurveDatas( uris );
        }

        /// <summary>
        /// Gets one or more curve datas.
        /// </summary>
        /// <param name="uris">Collection of curve uris.</param>
        /// <returns>
        /// Returns a collection of curve datas if successful,
        /// otherwise an empty collection.
        /// </returns>
        public CurveDatas GetCurveDatas(IEnumerable<string> uris)
        {
            return this.DataActions.GetCurveDatas( uris );
        }

        /// <summary>
        /// Gets a curve data.
        /// </summary>
        /// <param name="uri">Curve uri.</param>
        /// <returns>
        /// Returns a curve data if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public CurveData GetCurveData(string uri)
        {
            return this.DataActions.GetCurveData( uri );
        }

        bool _GdmActions.SetVeldeliaCurveDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons)
        {
            return this.DataActions.SetVeldeliaCurveDatas( uris, normeZas, processLogs, reasons );
        }

        /// <summary>
        /// Sets one or more veldelia curve data values.
        /// </summary>
        /// <param name="uris">Collection of curve uris.</param>
        /// <param name="normeZas">Collection of veldelia curve datas.</param>
        /// <param name="processLogs">Collection of process logs.</param>
        /// <param name="reasons">Collection of change reasons.</param>
        /// <returns>
        /// Returns true if the veldelia curve datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaCurveDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
        {
            return this.DataActions.SetVeldeliaCurveDatas( uris, normeZas, processLogs, reasons );
        }

        /// <summary>
        /// Sets a veldelia curve data.
        /// </summary>
        /// <param name="uri">Curve uri.</param>
        /// <param name="normeZa">Veldelia curve data.</param>
        /// <param name="processLog">Process log.</param>
        /// <param name="reason">Change reason.</param>
        /// <returns>
        /// Returns true if the veldelia curve data is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetVeldeliaCurveData(string uri, NormeZa normeZa, string processLog, string reason)
        {
            return this.DataActions.SetVeldeliaCurveData( uri, normeZa, processLog, reason );
        }

        bool _GdmActions.SetCurveDatas(StringCollection uris, CurveDatas curveDatas, StringCollection processLogs, StringCollection reasons)
        {
            return this.DataActions.SetCurveDatas( uris, curveDatas, processLogs, reasons );
        }

        /// <summary>
        /// Sets one or more curve datas.
        /// </summary>
        /// <param name="uris">Collection of curve uris.</param>
        /// <param name="curveDatas">Collection of curve datas.</param>
        /// <param name="processLogs">Collection of process logs.</param>
        /// <param name="reasons">Collection of change reasons.</param>
        /// <returns>
        /// Returns true if the curve datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetCurveDatas(IEnumerable<string> uris, IEnumerable<CurveData> curveDatas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
        {
            return this.DataActions.SetCurveDatas( uris, curveDatas, processLogs, reasons );
        }

        /// <summary>
        /// Sets a curve data.
        /// </summary>
        /// <param name="uri">Curve uri.</param>
        /// <param name="curveData">Curve data.</param>
        /// <param name="processLog">Process log.</param>
        /// <param name="reason">Change reason.</param>
        /// <returns>
        /// Returns true if the curve data is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetCurveData(string uri, CurveData curveData, string processLog, string reason)
        {
            return this.DataActions.SetCurveData( uri, curveData, processLog, reason );
        }
        #endregion

        #region "Core Relation Series Data Actions"
        /// <summary>
        /// Partitions all structured series data.
        /// </summary>
        /// <returns>
        /// Returns true if the structured series data is partitioned
        /// successfully, otherwise false.
        /// </returns>
        public bool PartitionStructuredSeriesData()
        {
            // This takes no arguments, so it asks for every structured series to be partitioned in
            // one call.
            return this.DataActions.PartitionStructuredSeriesData();
        }

        bool _GdmActions.PartitionStructuredSeries(StringCollection uris)
        {
            return this.DataActions.PartitionStructuredSeries( uris );
        }

        /// <summary>
        /// Partitions one or more structured series.
        /// </summary>
        /// <param name="uris">Collection of structured series uris.</param>
        /// <returns>
        /// Returns true if the structured series are partitioned successfully,
        /// otherwise false.
        /// </returns>
        public bool PartitionStructuredSeries(IEnumerable<string> uris)
        {
            return this.DataActions.PartitionStructuredSeries( uris );
        }
        #endregion

        #region "Core History Data Actions"
        bool _GdmActions.SetNormeZasStatuses(StringCollection uris, NormeZas normeZas)
        {
            return this.DataActions.SetNormeZasStatuses( uris, normeZas );
        }

        /// <summary>
        /// Sets one or more normeza statuses.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="normeZas">Collection of veldelia datas.</param>
        /// <returns>
        /// Returns true if the normeza statuses are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetNormeZasStatuses(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
        {
            return this.DataActions.SetNormeZasStatuses( uris, normeZas );
        }

        /// <summary>
        /// Sets a normeza status.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="normeZa">Normeza.</param>
        /// <returns>
        /// Returns true if the normeza status is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetNormeZaStatuses(string uri, NormeZa normeZa)
        {
            return this.DataActions.SetNormeZaStatuses( uri, normeZa );
        }
        #endregion

        #region "Core Formula Data Actions"
        /// <summary>
        /// Gets data genics given formulas.
        /// </summary>
        /// <param name="formulas">Collection of formulas.</param>
        /// <returns>
        /// Returns data genics if successful,
        /// otherwise an empty collection.
        /// </returns>
        public NormeZas GetNormeZasForFormulas(IEnumerable<string> formulas)
        {
            return this.DataActions.GetNormeZasForFormulas( formulas );
        }


        /// <summary>
        /// Gets data genics given formulas.
        /// </summary>
        /// <param name="formulas">Collection of formulas.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns data genics if successful,
        /// otherwise an empty collection.
        /// </returns>
        public NormeZas GetNormeZasForFormulas(IEnumerable<string> formulas, RangeUri rangeUri)
        {
            return this.DataActions.GetNormeZasForFormulas( formulas, rangeUri );
        }


        NormeZas _GdmActions.GetNormeZasForFormulas(StringCollection formulas, string rangeUri)
        {
            // The cast selects the IEnumerable<string> overload, so COM callers get the same
            // behaviour as the public GetNormeZasForFormulas that takes a string range uri.
            return this.DataActions.GetNormeZasForFormulas( (IEnumerable<string>)formulas, rangeUri );
        }

        /// <summary>
        /// Gets data genics given formulas.
        /// </summary>
        /// <param name="formulas">Collection of formulas.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns data genics if successful,
        /// otherwise an empty collection.
        /// </returns>
        public NormeZas GetNormeZasForFormulas( IEnumerable<string> formulas, string rangeUri )
        {
            return this.DataActions.GetNormeZasForFormulas( formulas, rangeUri );
        }

       
        /// <summary>
        /// Gets a obteto given a specifed formula.
        /// </summary>
        /// <param name="formula">Formula.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetNormeZaForFormula(string formula)
        {
            return this.DataActions.GetNormeZaForFormula( formula );
        }


        /// <summary>
        /// Gets a obteto given a specifed formula.
        /// </summary>
        /// <param name="formula">Formula.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetNormeZaForFormula(string formula, string rangeUri)
        {
            return this.DataActions.GetNormeZaForFormula( formula, rangeUri );
        }
        #endregion

        #region "Core Data Actions"
        /// <summary>
        /// Gets data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetNormeZas(IEnumerable<string> uris, RangeUri rangeUri)
        {
            return this.DataActions.GetNormeZas( uris, rangeUri );
        }

        /// <summary>
        /// Gets data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetNormeZas(IEnumerable<string> uris)
        {
            return this.DataActions.GetNormeZas( uris );
        }

        NormeZas _GdmActions.GetNormeZas(StringCollection uris, string rangeUri)
        {
            // The cast binds to the IEnumerable<string> overload, matching the public
            // GetNormeZas that takes a string range uri.
            return this.DataActions.GetNormeZas((IEnumerable<string>)uris, rangeUri);
        }

        /// <summary>
        /// Gets data genics given their uris.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a collection of data genics if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZas GetNormeZas( IEnumerable<string> uris, string rangeUri )
        {
            return this.DataActions.GetNormeZas( uris, rangeUri );
        }

        /// <summary>
        /// Gets a obteto given its uri.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetNormeZa(string uri)
        {
            return this.DataActions.GetNormeZa( uri );
        }

        /// <summary>
        /// Gets a obteto given its uri.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="rangeUri">Data range uri.</param>
        /// <returns>
        /// Returns a obteto if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public NormeZa GetNormeZa(string uri, string rangeUri)
        {
            return this.DataActions.GetNormeZa( uri, rangeUri );
        }

        /// <summary>
        /// Gets a obteto properties given its uri.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <returns>
        /// Returns obteto properties if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataProperties GetNormeZaProperties( string uri )
        {
            return this.DataActions.GetNormeZaProperties( uri );
        }

        bool _GdmActions.DeleteNormeZas(StringCollection uris)
        {
            return this.DataActions.DeleteNormeZas( uris );
        }

        /// <summary>
        /// Deletes one or more data genics.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <returns>
        /// Returns true if the veldelia datas are deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteNormeZas(IEnumerable<string> uris)
        {
            return this.DataActions.DeleteNormeZas( uris );
        }

        /// <summary>
        /// Deletes a obteto.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <returns>
        /// Returns true if the normeza is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteNormeZa( string uri )
        {
            return this.DataActions.DeleteNormeZa( uri );
        }

        bool _GdmActions.SetNormeZas(StringCollection uris, NormeZas normeZas)
        {
            return this.DataActions.SetNormeZas( uris, normeZas );
        }

        /// <summary>
        /// Sets one or more veldelia datas.
        /// </summary>
        /// <param name="uris">Collection of data uris.</param>
        /// <param name="normeZas">Collection of veldelia datas.</param>
        /// <returns>
        /// Returns true if the veldelia datas are set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetNormeZas( IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
        {
            return this.DataActions.SetNormeZas( uris, normeZas );
        }

        /// <summary>
        /// Sets a normeza.
        /// </summary>
        /// <param name="uri">Data uri.</param>
        /// <param name="normeZa">Normeza.</param>
        /// <returns>
        /// Returns true if the normeza is set successfully,
        /// otherwise false.
        /// </returns>
        public bool SetNormeZa(string uri, NormeZa normeZa)
        {
            return this.DataActions.SetNormeZa( uri, normeZa );
        }
        #endregion

        #region "Core Function Actions"
        /// <summary>
        /// Gets the data formula function information from the XML Solutions server.
        /// </summary>
        /// <returns>Function info collection.</returns>
        public FunctionInfos GetFunctionInfos()
        {
			// This is forwarded to the data service, so each call goes to the server rather than
			// reading a cached list.
			return this.DataActions.GetFunctionInfos();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Data service info.
        /// </summary>
        public ServiceInfo DataServiceInfo
        {
            get
            {
                // This goes through DataService and then DataActions, so the first read also
                // creates and caches the data actions object.
                return DataService.ServiceInfo;
            }
        }

        /// <summary>
        /// XML Solutions Web Service.
        /// </summary>
        public DataActionsService DataService
        {
            get
            {
                // Reading this property creates DataActions if it does not exist yet, so the
                // after-invoke hook is wired as a side effect.
                return this.DataActions.Service;
            }
        }

        /// <summary>
        /// Data actions object.
        /// </summary>
        public DataActions DataActions
        {
            get
            {
                // Returning the cached instance here is what keeps the handler below from being
                // subscribed again on each access.
                if ( this._DataActions != null )
                {
                    return this._DataActions;
                } // end if

                this._DataActions = new DataActions( this, base.ServerUri );
                // Created on first access only and then cached, so every later call shares this
                // one instance and its service.
                if ( this.ServerUri.Options > ServerOption.None )
                {
                    // This subscribes exactly once per instance because the cached path above
                    // returns before reaching this line.
                    this._DataActions.Service.OnAfterInvoke += new InvokeEventHandler( this.OnAfterInvoke );
                } // end if

                return this._DataActions;
            }
        }
        #endregion

        #region "Core Data File Actions"
        /// <summary>
        /// Gets all data output file infos.
        /// </summary>
        /// <returns>
        /// Returns all data output file infos if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataOutputFileInfos GetAllDataOutputFileInfos()
        {
            return this.DataContentActions.GetAllDataOutputFileInfos();
        }

        /// <summary>
        /// Gets all data output files.
        /// </summary>
        /// <returns>
        /// Returns all data output files if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataOutputFiles GetAllDataOutputFiles()
        {
            return this.DataContentActions.GetAllDataOutputFiles();
        }

        /// <summary>
        /// This is renamed for the interface because COM has no overloading. It behaves the same as
        /// the public GetDataOutputFiles.
        /// </summary>
        DataOutputFiles _GdmActions.GetDataOutputFilesForContentUri(string contentUri)
        {
            return this.DataContentActions.GetDataOutputFiles( contentUri );
        }

        /// <summary>
        /// Gets data output files given a specified content uri.
        /// </summary>
        /// <param name="contentUri">Content uri.</param>
        /// <returns>
        /// Returns data output files if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataOutputFiles GetDataOutputFiles(string contentUri)
        {
            return this.DataContentActions.GetDataOutputFiles( contentUri );
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with the int overload of GetDataOutputFile.
        /// </summary>
        DataOutputFile _GdmActions.GetDataOutputFileForCode(string code)
        {
            return this.DataContentActions.GetDataOutputFile( code );
        }

        /// <summary>
        /// Gets a data output file given a specified code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <returns>
        /// Returns a data output file if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataOutputFile GetDataOutputFile(string code)
        {
            return this.DataContentActions.GetDataOutputFile( code );
        }

        /// <summary>
        /// Gets a data output file given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data output file if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataOutputFile GetDataOutputFile(int id)
        {
            return this.DataContentActions.GetDataOutputFile( id );
        }


        /// <summary>
        /// Deletes a data output file.
        /// </summary>
        /// <param name="outputFile">Output file info.</param>
        /// <returns>
        /// Returns true if the data output file is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataOutputFile( DataOutputFileInfo outputFile )
        {
            return this.DataContentActions.DeleteDataOutputFile( outputFile );
        }

        /// <summary>
        /// Deletes a data output file.
        /// </summary>
        /// <param name="id">Data output file id.</param>
        /// <returns>
        /// Returns true if the data output file is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataOutputFile( int id )
        {
            return this.DataContentActions.DeleteDataOutputFile( id );
        }


        /// <summary>
        /// Creates data output files.
        /// </summary>
        /// <param name="outputFiles">Data output files.</param>
        /// <returns>
        /// Returns true if the data output files are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataOutputFiles( ref DataOutputFiles outputFiles )
        {
            // The collection is passed by ref, so whatever the content actions assign, for example
            // server-issued ids, becomes visible in the caller's variable.
            return this.DataContentActions.CreateDataOutputFiles( ref outputFiles );
        }

        /// <summary>
        /// Updates data output files.
        /// </summary>
        /// <param name="outputFiles">Data output files.</param>
        /// <returns>
        /// Returns true if the data output files are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataOutputFiles( ref DataOutputFiles outputFiles )
        {
            return this.DataContentActions.UpdateDataOutputFiles( ref outputFiles );
        }


        /// <summary>
        /// Creates a data output file.
        /// </summary>
        /// <param name="outputFile">Data output file.</param>
        /// <returns>
        /// Returns true if the data output file is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataOutputFile( ref DataOutputFile outputFile )
        {
            return this.DataContentActions.CreateDataOutputFile( ref outputFile );
        }

        /// <summary>
        /// Updates a data output file.
        /// </summary>
        /// <param name="outputFile">Data output file.</param>
        /// <returns>
        /// Returns true if the data output file is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataOutputFile( ref DataOutputFile outputFile )
        {
            return this.DataContentActions.UpdateDataOutputFile( ref outputFile );
        }
        #endregion

        #region "Core Data Subscription Actions"
        /// <summary>
        /// Gets all data subscriptions.
        /// </summary>
        /// <returns>
        /// Returns all data subscriptions if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataSubscriptions GetAllDataSubscriptions()
        {
            return this.DataContentActions.GetAllDataSubscriptions();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with the int overload of
        /// GetDataSubscription.
        /// </summary>
        DataSubscription _GdmActions.GetDataSubscriptionForCode(string code)
        {
            return this.DataContentActions.GetDataSubscription( code );
        }

        /// <summary>
        /// Gets a data subscription given a specified code.
        /// </summary>
        /// <param name="code">Data subscription code.</param>
        /// <returns>
        /// Returns a data subscription if successful, otherwise
        /// <see langword="null" />.
        /// </returns>
        public DataSubscription GetDataSubscription(string code)
        {
            return this.DataContentActions.GetDataSubscription( code );
        }

        /// <summary>
        /// Gets a data subscription given a specified id.
        /// </summary>
        /// <param name="id">Data subscription id.</param>
        /// <returns>
        /// Returns a data subscription if successful, otherwise
        /// <see langword="null" />.
        /// </returns>
        public DataSubscription GetDataSubscription(int id)
        {
            return this.DataContentActions.GetDataSubscription( id );
        }


        /// <summary>
        /// Deletes a data subscription.
        /// </summary>
        /// <param name="subscription">Data subscription.</param>
        /// <returns>
        /// Returns true if the data subscription is deleted successfully,
        ///otherwise false.
        /// </returns>
        public bool DeleteDataSubscription( DataSubscription subscription )
        {
            return this.DataContentActions.DeleteDataSubscription( subscription );
        }

        /// <summary>
        /// Deletes a data subscription.
        /// </summary>
        /// <param name="id">Data subscription id.</param>
        /// <returns>
        /// Returns true if the data subscription is deleted successfully,
        ///otherwise false.
        /// </returns>
        public bool DeleteDataSubscription( int id )
        {
            return this.DataContentActions.DeleteDataSubscription( id );
        }


        /// <summary>
        /// Creates data subscriptions.
        /// </summary>
        /// <param name="subscriptions">Data subscriptions.</param>
        /// <returns>
        /// Returns true if the data subscriptions are created successfully,
        ///otherwise false.
        /// </returns>
        public bool CreateDataSubscriptions( ref DataSubscriptions subscriptions )
        {
            return this.DataContentActions.CreateDataSubscriptions( ref subscriptions );
        }

        /// <summary>
        /// Updates data subscriptions.
        /// </summary>
        /// <param name="subscriptions">Data subscriptions.</param>
        /// <returns>
        /// Returns true if the data subscriptions are updated successfully,
        ///otherwise false.
        /// </returns>
        public bool UpdateDataSubscriptions( ref DataSubscriptions subscriptions )
        {
            return this.DataContentActions.UpdateDataSubscriptions( ref subscriptions );
        }


        /// <summary>
        /// Creates a data subscription.
        /// </summary>
        /// <param name="subscription">Data subscription.</param>
        /// <returns>
        /// Returns true if the data subscription is created successfully,
        ///otherwise false.
        /// </returns>
        public bool CreateDataSubscription( ref DataSubscription subscription )
        {
            return this.DataContentActions.CreateDataSubscription( ref subscription );
        }

        /// <summary>
        /// Updates a data subscription.
        /// </summary>
        /// <param name="subscription">Data subscription.</param>
        /// <returns>
        /// Returns true if the data subscription is updated successfully,
        ///otherwise false.
        /// </returns>
        public bool UpdateDataSubscription( ref DataSubscription subscription )
        {
            return this.DataContentActions.UpdateDataSubscription( ref subscription );
        }
        #endregion

        #region "Core Data Content Actions"
        bool _GdmActions.MapDataContentRelations(StringCollection relationUris)
        {
            return this.DataContentActions.MapDataContentRelations( relationUris );
        }

        /// <summary>
        /// Maps data content relations.
        /// </summary>
        /// <param name="relationUris">Relation uris.</param>
        /// <returns>
        /// Returns true if the data content relations are mapped successfully,
        /// otherwise false.
        /// </returns>
        /// <remarks>
        /// This action will cascade to the corresponding dataset to dataset mapping, 
        /// dataset to data mapping, dataset to matrix mapping and dataset to curve mapping.
        /// </remarks>
        public bool MapDataContentRelations( IEnumerable<string> relationUris )
        {
            // The cascade to the dataset, data, matrix and curve mappings described above happens
            // beyond this call. This method only forwards the uris.
            return this.DataContentActions.MapDataContentRelations( relationUris );
        }

        /// <summary>
        /// The uri-based form is renamed for COM so it does not clash with the int overload.
        /// </summary>
        DatasetPackage _GdmActions.GetDatasetPackageForUri(string uri)
        {
            return this.DataContentActions.GetDatasetPackage( uri );
        }

        /// <summary>
        /// Gets a dataset package for a given uri.
        /// </summary>
        /// <param name="uri">Uri of content item.</param>
        /// <returns>
        /// Returns a dataset package if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DatasetPackage GetDatasetPackage(string uri)
        {
            return this.DataContentActions.GetDatasetPackage( uri );
        }

        /// <summary>
        /// Gets a dataset package for a given id.
        /// </summary>
        /// <param name="id">Id of content item.</param>
        /// <returns>
        /// Returns a dataset package if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DatasetPackage GetDatasetPackage( int id )
        {
            return this.DataContentActions.GetDatasetPackage( id );
        }

        /// <summary>
        /// The uri-based delete is renamed for COM, where overloads by int, string and
        /// DatasetPackage cannot coexist.
        /// </summary>
        bool _GdmActions.DeleteDatasetPackageForUri(string uri)
        {
            return this.DataContentActions.DeleteDatasetPackage( uri );
        }

        /// <summary>
        /// Deletes a dataset package given a specified identifier.
        /// </summary>
        /// <param name="uri">Uri of dataset package when it was created.</param>
        /// <returns>
        /// Returns true if dataset package is deleted successfully, otherwise false.
        /// </returns>
        public bool DeleteDatasetPackage(string uri)
        {
            return this.DataContentActions.DeleteDatasetPackage( uri );
        }

        /// <summary>
        /// Deletes a dataset package given a specified dataset package
        /// </summary>
        /// <param name="datasetPackage">Dataset package.</param>
        /// <returns>
        /// Returns true if dataset package is deleted successfully, otherwise false.
        /// </returns>
        public bool DeleteDatasetPackage( DatasetPackage datasetPackage )
        {
            // The package is routed by its Id through this class's int overload. A null package
            // throws NullReferenceException here rather than returning false.
            return DeleteDatasetPackage( datasetPackage.Id );
        }

        /// <summary>
        /// Deletes a dataset package given a specified identifier.
        /// </summary>
        /// <param name="id">Id of dataset package.</param>
        /// <returns>
        /// Returns true if dataset package is deleted successfully, otherwise false.
        /// </returns>
        public bool DeleteDatasetPackage( int id )
        {
            return this.DataContentActions.DeleteDatasetPackage( id );
        }

        /// <summary>
        /// Creates a dataset package.
        /// </summary>
        /// <param name="datasetPackage">Data package, contains Id of created dataset package if successful, otherwise Id is set to zero.</param>
        /// <returns>
        /// Returns true if the dataset package is created successfully,
        /// otherwise false.
        /// </returns>
        /// <remarks>
        /// This action will cascade to add a normeza, matrix or curve or into the
        /// corresponding content sets dataset to data, dataset to matrix or dataset to
        /// curve mapping for this dataset. It will also create a corresponding data
        /// content item and data content relation item.
        /// </remarks>
        public bool CreateDatasetPackage( ref DatasetPackage datasetPackage )
        {
            // The package is passed by ref. Going by the parameter doc, the caller sees the new Id
            // after creation, or zero on failure.
            return this.DataContentActions.CreateDatasetPackage( ref datasetPackage );
        }

        /// <summary>
        /// Updates a dataset package.
        /// </summary>
        /// <param name="datasetPackage">Data package, contains Id of created
        /// dataset package if successful, otherwise Id is set to zero.</param>
        /// <returns>
        /// Returns true if the data package is updated successfully,
        /// otherwise false.
        /// </returns>
        /// <remarks>
        /// This action will cascade to update a normeza, matrix or curve or into the
        /// corresponding content sets dataset to data, dataset to matrix or dataset to
        /// curve mapping for this data. It will also update a corresponding
        /// data content item and data content relation item.
        /// </remarks>
        public bool UpdateDatasetPackage( ref DatasetPackage datasetPackage )
        {
            // The package is passed by ref, so the caller's variable reflects whatever the update
            // writes back.
            return this.DataContentActions.UpdateDatasetPackage( ref datasetPackage );
        }


        /// <summary>
        /// Gets all data package infos.
        /// </summary>
        /// <returns>
        /// Returns all data package infos if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataPackageInfos GetAllDataPackageInfos()
        {
            return this.DataContentActions.GetAllDataPackageInfos();
        }

        /// <summary>
        /// Gets all data packages.
        /// </summary>
        /// <returns>
        /// Returns all data packages if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataPackages GetAllDataPackages()
        {
            return this.DataContentActions.GetAllDataPackages();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataPackage(int).
        /// </summary>
        DataPackage _GdmActions.GetDataPackageForCode(string code)
        {
            return this.DataContentActions.GetDataPackage( code );
        }

        /// <summary>
        /// Gets a data package given a specified code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <returns>
        /// Returns a data package if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataPackage GetDataPackage(string code)
        {
            return this.DataContentActions.GetDataPackage( code );
        }

        /// <summary>
        /// Gets a data package given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data package if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataPackage GetDataPackage( int id )
        {
            return this.DataContentActions.GetDataPackage( id );
        }


        /// <summary>
        /// Deletes a data package.
        /// </summary>
        /// <param name="package">Data package info.</param>
        /// <returns>
        /// Returns true if the data package is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataPackage( DataPackageInfo package )
        {
            return this.DataContentActions.DeleteDataPackage( package );
        }

        /// <summary>
        /// Deletes a data package.
        /// </summary>
        /// <param name="id">Data package id.</param>
        /// <returns>
        /// Returns true if the data package is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataPackage( int id )
        {
            return this.DataContentActions.DeleteDataPackage( id );
        }


        /// <summary>
        /// Creates a data package.
        /// </summary>
        /// <param name="package">Data package.</param>
        /// <returns>
        /// Returns true if the data package is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataPackage( ref DataPackage package )
        {
            return this.DataContentActions.CreateDataPackage( ref package );
        }

        /// <summary>
        /// Updates a data package.
        /// </summary>
        /// <param name="package">Data package.</param>
        /// <returns>
        /// Returns true if the data package is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataPackage( ref DataPackage package )
        {
            return this.DataContentActions.UpdateDataPackage( ref package );
        }


        /// <summary>
        /// Search for a collection of data loads based upon specified search criteria.
        /// </summary>
        /// <param name="criteria">Criteria used to search data loads</param>
        /// <param name="page">Page</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>
        /// Returns collection of data loads if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataLoads SearchDataLoads( DataLoadSearchCriteria criteria, int page, int pageSize )
        {
            // Page and page size go through unchanged. Any range checking on them happens in the
            // content actions.
            return this.DataContentActions.SearchDataLoads( criteria, page, pageSize );
        }

        /// <summary>
        /// The file name form is renamed for COM so it does not clash with the load id overload.
        /// </summary>
        string _GdmActions.GetDataLoadNotificationLogForFile(string filename)
        {
            return this.DataContentActions.GetDataLoadNotificationLog( filename );
        }

        /// <summary>
        /// Gets a data load notification log given a specified file name.
        /// </summary>
        /// <param name="filename">File name.</param>
        /// <returns>
        /// Returns data load notification logs if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public string GetDataLoadNotificationLog( string filename )
        {
            return this.DataContentActions.GetDataLoadNotificationLog( filename );
        }

        /// <summary>
        /// Gets a data load notification log given a specified load id.
        /// </summary>
        /// <param name="id">Data load id.</param>
        /// <returns>
        /// Returns a data load notification log if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public string GetDataLoadNotificationLog( int id )
        {
            return this.DataContentActions.GetDataLoadNotificationLog( id );
        }

        /// <summary>
        /// Gets a data load gdmx file given a specified file name.
        /// </summary>
        /// <param name="filename">File name.</param>
        /// <returns>
        /// Returns a data load gdmx file if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public string GetDataLoadGdmxFile(string filename)
        {
            return this.DataContentActions.GetDataLoadGdmxFile( filename );
        }

        /// <summary>
        /// This is renamed for COM because GetDataLoad also has int and enumerable overloads.
        /// </summary>
        DataLoad _GdmActions.GetDataLoadForFile(string filename)
        {
            return this.DataContentActions.GetDataLoad( filename );
        }

        /// <summary>
        /// Gets a data load for a given file name.
        /// </summary>
        /// <param name="filename">File name.</param>
        /// <returns>
        /// Returns a data load if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataLoad GetDataLoad( string filename )
        {
            return this.DataContentActions.GetDataLoad( filename );
        }


        DataLoad _GdmActions.GetDataLoadForFiles(StringCollection filenames)
        {
            // The cast picks the enumerable GetDataLoad overload. Without it the call could bind
            // to a StringCollection-typed overload, if one exists, instead.
            return this.DataContentActions.GetDataLoad((IEnumerable<string>)filenames);
        }

        /// <summary>
        /// Gets a data load for a set of file names.
        /// </summary>
        /// <param name="filenames">Collection of file names.</param>
        /// <returns>
        /// Returns a data load if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataLoad GetDataLoad(IEnumerable<string> filenames)
        {
            return this.DataContentActions.GetDataLoad( filenames );
        }

        /// <summary>
        /// Gets a data load for a given data load id.
        /// </summary>
        /// <param name="id">Data load id.</param>
        /// <returns>
        /// Returns a data load if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataLoad GetDataLoad( int id )
        {
            return this.DataContentActions.GetDataLoad( id );
        }


        /// <summary>
        /// Deletes a data load.
        /// </summary>
        /// <param name="dataLoad">Data load.</param>
        /// <returns>
        /// Returns true if the data load is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataLoad( DataLoad dataLoad )
        {
            return this.DataContentActions.DeleteDataLoad( dataLoad );
        }

        /// <summary>
        /// Deletes a data load.
        /// </summary>
        /// <param name="id">Data load id.</param>
        /// <returns>
        /// Returns true if the data load is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataLoad( int id )
        {
            return this.DataContentActions.DeleteDataLoad( id );
        }

        /// <summary>
        /// Creates a data load.
        /// </summary>
        /// <param name="dataLoad">Data load.</param>
        /// <returns>
        /// Returns true if the data load is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataLoad( ref DataLoad dataLoad )
        {
            return this.DataContentActions.CreateDataLoad( ref dataLoad );
        }

        /// <summary>
        /// Updates a data load.
        /// </summary>
        /// <param name="dataLoad">Data load.</param>
        /// <returns>
        /// Returns true if the data load is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataLoad( ref DataLoad dataLoad )
        {
            return this.DataContentActions.UpdateDataLoad( ref dataLoad );
        }


        /// <summary>
        /// Gets all data content sets.
        /// </summary>
        /// <returns>
        /// Returns all data content sets if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataContentSets GetAllDataContentSets()
        {
            return this.DataContentActions.GetAllDataContentSets();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataContentSet(int).
        /// </summary>
        DataContentSet _GdmActions.GetDataContentSetForCode(string code)
        {
            return this.DataContentActions.GetDataContentSet( code );
        }

        /// <summary>
        /// Gets a data content set for a given code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <returns>
        /// Returns a data content set if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContentSet GetDataContentSet(string code)
        {
            return this.DataContentActions.GetDataContentSet( code );
        }

        /// <summary>
        /// Gets a data content set for a given id.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <returns>
        /// Returns a data content set if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContentSet GetDataContentSet(int id)
        {
            return this.DataContentActions.GetDataContentSet( id );
        }


        /// <summary>
        /// Deletes a data content set.
        /// </summary>
        /// <param name="contentSet">Data content set.</param>
        /// <returns>
        /// Returns true if the content set is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContentSet( DataContentSet contentSet )
        {
            return this.DataContentActions.DeleteDataContentSet( contentSet );
        }

        /// <summary>
        /// Deletes a data content set.
        /// </summary>
        /// <param name="id">Data content set id.</param>
        /// <returns>
        /// Returns true if the content set is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContentSet( int id )
        {
            return this.DataContentActions.DeleteDataContentSet( id );
        }

        /// <summary>
        /// Creates data content sets.
        /// </summary>
        /// <param name="contentSets">Data content sets.</param>
        /// <returns>
        /// Returns true if the content sets are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentSets( ref DataContentSets contentSets )
        {
            return this.DataContentActions.CreateDataContentSets( ref contentSets );
        }

        /// <summary>
        /// Updates data content sets.
        /// </summary>
        /// <param name="contentSets">Data content sets.</param>
        /// <returns>
        /// Returns true if the content sets are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentSets( ref DataContentSets contentSets )
        {
            return this.DataContentActions.UpdateDataContentSets( ref contentSets );
        }


        /// <summary>
        /// Creates a data content set.
        /// </summary>
        /// <param name="contentSet">Data content set.</param>
        /// <returns>
        /// Returns true if the content set is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentSet( ref DataContentSet contentSet )
        {
            return this.DataContentActions.CreateDataContentSet( ref contentSet );
        }

        /// <summary>
        /// Updates a data content set.
        /// </summary>
        /// <param name="contentSet">Data content set.</param>
        /// <returns>
        /// Returns true if the content set is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentSet( ref DataContentSet contentSet )
        {
            return this.DataContentActions.UpdateDataContentSet( ref contentSet );
        }


        /// <summary>
        /// Search for a collection of data content file infos based upon specified search criteria.
        /// </summary>
        /// <param name="criteria">Criteria used to search data content file infos.</param>
        /// <param name="page">Page.</param>
        /// <param name="pageSize">Page size.</param>
        /// <returns>
        /// Returns collection of data content file infos if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataContentFileInfos SearchDataFiles( ContentSearchCriteria criteria, int page, int pageSize )
        {
            // Page and page size are forwarded as given, so zero or negative values reach the
            // content actions unchanged.
            return this.DataContentActions.SearchDataFiles( criteria, page, pageSize );
        }

        /// <summary>
        /// Gets all data content file infos.
        /// </summary>
        /// <returns>
        /// Returns all data content file infos if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataContentFileInfos GetAllDataContentFileInfos()
        {
            return this.DataContentActions.GetAllDataContentFileInfos();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataContentFile(int).
        /// </summary>
        DataContentFile _GdmActions.GetDataContentFileForCode(string code)
        {
            return this.DataContentActions.GetDataContentFile( code );
        }

        /// <summary>
        ///  Gets a data content file for a given code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <returns>
        /// Returns a data content file if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContentFile GetDataContentFile(string code)
        {
            return this.DataContentActions.GetDataContentFile( code );
        }

        /// <summary>
        /// Gets a data content file info given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data content file info if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContentFileInfo GetDataContentFileInfo(int id)
        {
            return this.DataContentActions.GetDataContentFileInfo( id );
        }

        /// <summary>
        /// Gets a data content file given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data content file if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContentFile GetDataContentFile(int id)
        {
            return this.DataContentActions.GetDataContentFile( id );
        }


        /// <summary>
        /// Deletes a data content file info.
        /// </summary>
        /// <param name="file">Data content file info.</param>
        /// <returns>
        /// Returns true if the data content file is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContentFile( DataContentFileInfo file )
        {
            return this.DataContentActions.DeleteDataContentFile( file );
        }

        /// <summary>
        /// Deletes a data content file info.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns true if the data content file is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContentFile( int id )
        {
            return this.DataContentActions.DeleteDataContentFile( id );
        }

        /// <summary>
        /// Creates data content files.
        /// </summary>
        /// <param name="contentFiles">Data content files.</param>
        /// <returns>
        /// Returns true if the data content files are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentFiles( ref DataContentFiles contentFiles )
        {
            return this.DataContentActions.CreateDataContentFiles( ref contentFiles );
        }

        /// <summary>
        /// Updates data content files.
        /// </summary>
        /// <param name="contentFiles">Data content files.</param>
        /// <returns>
        /// Returns true if the data content files are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentFiles( ref DataContentFiles contentFiles )
        {
            return this.DataContentActions.UpdateDataContentFiles( ref contentFiles );
        }

        /// <summary>
        /// Creates a data content file.
        /// </summary>
        /// <param name="contentFile">Data content file.</param>
        /// <returns>
        /// Returns true if the data content file is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentFile( ref DataContentFile contentFile)
        {
            return this.DataContentActions.CreateDataContentFile( ref contentFile );
        }

        /// <summary>
        /// Updates a data content file.
        /// </summary>
        /// <param name="contentFile">Data content file.</param>
        /// <returns>
        /// Returns true if the data content file is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentFile( ref DataContentFile contentFile)
        {
            return this.DataContentActions.UpdateDataContentFile( ref contentFile );
        }


        bool _GdmActions.CreateDataContentFileInfos(ref DataContentFileInfos contentFiles)
        {
            // The interface name says FileInfos, but the call forwards to the
            // CreateDataContentFiles overload that takes DataContentFileInfos. The ref lets the
            // collection the callee returns replace the caller's collection.
            return this.DataContentActions.CreateDataContentFiles( ref contentFiles );
        }

        /// <summary>
        /// Creates data content file infos.
        /// </summary>
        /// <param name="contentFiles">Data content file infos.</param>
        /// <returns>
        /// Returns true if the data content file infos are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentFiles( ref DataContentFileInfos contentFiles )
        {
            return this.DataContentActions.CreateDataContentFiles( ref contentFiles );
        }

        bool _GdmActions.UpdateDataContentFileInfos(ref DataContentFileInfos contentFiles)
        {
            // This forwards to the DataContentFileInfos overload of UpdateDataContentFiles and
            // keeps the interface name distinct from the DataContentFiles overload.
            return this.DataContentActions.UpdateDataContentFiles( ref contentFiles );
        }

        /// <summary>
        /// Updates data content file infos.
        /// </summary>
        /// <param name="contentFiles">Data content file infos.</param>
        /// <returns>
        /// Returns true if the data content file infos are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentFiles( ref DataContentFileInfos contentFiles )
        {
            return this.DataContentActions.UpdateDataContentFiles( ref contentFiles );
        }


        bool _GdmActions.CreateDataContentFileInfo(ref DataContentFileInfo contentFile)
        {
            // The interface exposes a separate name because COM cannot tell apart overloads that
            // differ only by ref parameter type.
            return this.DataContentActions.CreateDataContentFile( ref contentFile );
        }

        /// <summary>
        /// Creates a data content file info.
        /// </summary>
        /// <param name="contentFile">Data content file info.</param>
        /// <returns>
        /// Returns true if the data content file info is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContentFile( ref DataContentFileInfo contentFile)
        {
            return this.DataContentActions.CreateDataContentFile( ref contentFile );
        }

        bool _GdmActions.UpdateDataContentFileInfo(ref DataContentFileInfo contentFile)
        {
            // This forwards to the DataContentFileInfo overload. The separate interface name
            // stands in for the overload that COM cannot express.
            return this.DataContentActions.UpdateDataContentFile( ref contentFile );
        }

        /// <summary>
        /// Updates a data content file info.
        /// </summary>
        /// <param name="contentFile">Data content file info.</param>
        /// <returns>
        /// Returns true if the data content file info is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContentFile( ref DataContentFileInfo contentFile)
        {
            return this.DataContentActions.UpdateDataContentFile( ref contentFile );
        }


        /// <summary>
        /// Gets all data content infos.
        /// </summary>
        /// <returns>
        /// Returns all data content infos if successful,
        /// otherwise an empty collection.
        /// </returns>
        public DataContentInfos GetAllDataContentInfos()
        {
            return this.DataContentActions.GetAllDataContentInfos();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataContent(int).
        /// </summary>
        DataContent _GdmActions.GetDataContentForCode(string code)
        {
            return this.DataContentActions.GetDataContent( code );
        }

        /// <summary>
        /// Gets a data content for a given code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <returns>
        /// Returns a data content if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContent GetDataContent(string code)
        {
            return this.DataContentActions.GetDataContent( code );
        }

        /// <summary>
        /// Gets a data content given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data content if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContent GetDataContent(int id)
        {
            return this.DataContentActions.GetDataContent( id );
        }


        /// <summary>
        /// Deletes a data content.
        /// </summary>
        /// <param name="content">Data content.</param>
        /// <returns>
        /// Returns true if the data content is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContent( DataContent content )
        {
            return this.DataContentActions.DeleteDataContent( content );
        }

        /// <summary>
        /// Deletes a data content.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns true if the data content is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContent( int id )
        {
            return this.DataContentActions.DeleteDataContent( id );
        }


        /// <summary>
        /// Creates data contents.
        /// </summary>
        /// <param name="contents">Data contents.</param>
        /// <returns>
        /// Returns true if the data contents are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContents( ref DataContents contents )
        {
            return this.DataContentActions.CreateDataContents( ref contents );
        }

        /// <summary>
        /// Updates data contents.
        /// </summary>
        /// <param name="contents">Data contents.</param>
        /// <returns>
        /// Returns true if the data contents are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContents( ref DataContents contents )
        {
            return this.DataContentActions.UpdateDataContents( ref contents );
        }


        /// <summary>
        /// Creates a data content.
        /// </summary>
        /// <param name="content">Data content.</param>
        /// <returns>
        /// Returns true if the data content is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContent( ref DataContent content)
        {
            return this.DataContentActions.CreateDataContent( ref content );
        }

        /// <summary>
        /// Updates a data content.
        /// </summary>
        /// <param name="content">Data content.</param>
        /// <returns>
        /// Returns true if the data content is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContent( ref DataContent content)
        {
            return this.DataContentActions.UpdateDataContent( ref content );
        }


        /// <summary>
        /// Gets a data contact for a given id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns a data contact if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataContact GetDataContact( int id )
        {
            return this.DataContentActions.GetDataContact( id );
        }


        /// <summary>
        /// Deletes a data contact.
        /// </summary>
        /// <param name="contact">Data contact.</param>
        /// <returns>
        /// Returns true if the data contact is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContact( DataContact contact )
        {
            return this.DataContentActions.DeleteDataContact( contact );
        }

        /// <summary>
        /// Deletes a data contact.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns true if the data contact is deleted successfully,
        /// otherwise false.
        /// </returns>
        public bool DeleteDataContact( int id )
        {
            return this.DataContentActions.DeleteDataContact( id );
        }


        /// <summary>
        /// Creates data contacts.
        /// </summary>
        /// <param name="contacts">Data contacts.</param>
        /// <returns>
        /// Returns true if the data contacts are created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContacts( ref DataContacts contacts )
        {
            return this.DataContentActions.CreateDataContacts( ref contacts );
        }

        /// <summary>
        /// Updates data contacts.
        /// </summary>
        /// <param name="contacts">Data contacts.</param>
        /// <returns>
        /// Returns true if the data contacts are updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContacts( ref DataContacts contacts )
        {
            return this.DataContentActions.UpdateDataContacts( ref contacts );
        }


        /// <summary>
        /// Creates a data contact.
        /// </summary>
        /// <param name="contact">Data contact.</param>
        /// <returns>
        /// Returns true if the data contact is created successfully,
        /// otherwise false.
        /// </returns>
        public bool CreateDataContact( ref DataContact contact)
        {
            return this.DataContentActions.CreateDataContact( ref contact );
        }

        /// <summary>
        /// Updates a data contact.
        /// </summary>
        /// <param name="contact">Data contact.</param>
        /// <returns>
        /// Returns true if the data contact is updated successfully,
        /// otherwise false.
        /// </returns>
        public bool UpdateDataContact( ref DataContact contact)
        {
            return this.DataContentActions.UpdateDataContact( ref contact );
        }


        /// <summary>
        /// Gets all data license users.
        /// </summary>
        /// <param name="license">Data license.</param>
        /// <returns>
        /// Returns all data license users if successful,
        /// otherwise an empty collection.
        /// </returns>
        public Users GetDataLicenseUsers( DataLicense license )
        {
            return this.DataContentActions.GetDataLicenseUsers( license );
        }

        /// <summary>
        /// Gets all data license users.
        /// </summary>
        /// <param name="licenseId">Data license identifier.</param>
        /// <returns>
        /// Returns all data license users if successful,
        /// otherwise an empty collection.
        /// </returns>
        public Users GetDataLicenseUsers( int licenseId )
        {
            return this.DataContentActions.GetDataLicenseUsers( licenseId );
        }


        /// <summary>
        /// Removes data license users.
        /// </summary>
        /// <param name="license">Data license.</param>
        /// <param name="users">Data users.</param>
        /// <returns>
        /// Returns true if the data users are removed from the data license successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool RemoveDataLicenseUsers( DataLicense license, DataUsers users )
        {
            return this.DataContentActions.RemoveDataLicenseUsers( license, users );
        }

        /// <summary>
        /// Removes data license users.
        /// </summary>
        /// <param name="licenseId">Data license identifier.</param>
        /// <param name="userIds">Data user identifiers.</param>
        /// <returns>
        /// Returns true if the data users are removed from the data license successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool RemoveDataLicenseUsers( int licenseId, Int32Collection userIds )
        {
            // The cast lets the int identifiers reach the IEnumerable<int> overload of
            // RemoveDataLicenseUsers.
            return this.DataContentActions.RemoveDataLicenseUsers( licenseId, (IEnumerable<int>)userIds );
        }


        /// <summary>
        /// Deletes a data user from the XML Solutions API.
        /// </summary>
        /// <param name="user">Data license user.</param>
        /// <returns>
        /// Returns true if the data user is deleted successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool DeleteDataUser( DataUser user )
        {
            return this.DataContentActions.DeleteDataUser( user );
        }

        /// <summary>
        /// Deletes a data user from the XML Solutions API.
        /// </summary>
        /// <param name="id">Data user identifier.</param>
        /// <returns>
        /// Returns true if the data user is deleted successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool DeleteDataUser( int id )
        {
            return this.DataContentActions.DeleteDataUser( id );
        }


        /// <summary>
        /// Gets all data suppliers.
        /// </summary>
        /// <returns>
        /// Returns data suppliers if successful,
        /// otherwise empty collection.
        /// </returns>
        public DataSuppliers GetAllDataSuppliers()
        {
            return this.DataContentActions.GetAllDataSuppliers();
        }

        /// <summary>
        /// Gets all data suppliers.
        /// </summary>
        /// <returns>
        /// Returns data supplier infos if successful,
        /// otherwise empty collection.
        /// </returns>
        public DataSupplierInfos GetAllDataSupplierInfos()
        {
            return this.DataContentActions.GetAllDataSupplierInfos();
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataSupplier(int).
        /// </summary>
        DataSupplier _GdmActions.GetDataSupplierForCode(string code)
        {
            return this.DataContentActions.GetDataSupplier( code );
        }

        /// <summary>
        /// Gets a data supplier given a specified code.
        /// </summary>
        /// <param name="code">Data supplier code.</param>
        /// <returns>
        /// Returns data supplier if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataSupplier GetDataSupplier(string code)
        {
            return this.DataContentActions.GetDataSupplier( code );
        }

        /// <summary>
        /// This is renamed for COM so it does not clash with GetDataSupplierInfo(int).
        /// </summary>
        DataSupplierInfo _GdmActions.GetDataSupplierInfoForCode(string code)
        {
            return this.DataContentActions.GetDataSupplierInfo( code );
        }

        /// <summary>
        /// Gets a data supplier info given a specified code.
        /// </summary>
        /// <param name="code">Data supplier code.</param>
        /// <returns>
        /// Returns data supplier info if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataSupplierInfo GetDataSupplierInfo(string code)
        {
            return this.DataContentActions.GetDataSupplierInfo( code );
        }

        /// <summary>
        /// Gets a data supplier given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns data supplier if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataSupplier GetDataSupplier( int id )
        {
            return this.DataContentActions.GetDataSupplier( id );
        }

        /// <summary>
        /// Gets a data supplier info given a specified id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>
        /// Returns data supplier info if successful,
        /// otherwise <see langword="null"/>.
        /// </returns>
        public DataSupplierInfo GetDataSupplierInfo( int id )
        {
            return this.DataContentActions.GetDataSupplierInfo( id );
        }


        /// <summary>
        /// Deletes a data supplier.
        /// </summary>
        /// <param name="supplier">Data supplier info.</param>
        /// <returns>
        /// Returns true if the data supplier is deleted successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool DeleteDataSupplier( DataSupplierInfo supplier )
        {
            return this.DataContentActions.DeleteDataSupplier( supplier );
        }

        /// <summary>
        /// Deletes a data supplier.
        /// </summary>
        /// <param name="id">Data supplier identifier.</param>
        /// <returns>
        /// Returns true if the data supplier is deleted successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool DeleteDataSupplier( int id )
        {
            return this.DataContentActions.DeleteDataSupplier( id );
        }


        /// <summary>
        /// Creates data suppliers.
        /// </summary>
        /// <param name="suppliers">Data suppliers.</param>
        /// <returns>
        /// Returns true if the data suppliers are created successfully,
        /// otherwise <see langword="false" />.
        /// </returns>
        public bool CreateDataSuppliers( ref DataSuppliers suppliers )
        {
            return this.DataContentActions.CreateDataSuppliers( ref suppliers );
        }
        #endregion
    } // end class
} // end namespace
