using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;


namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM-visible class. The fixed Guid and ClassInterfaceType.None mean COM clients bind only
	/// through _DataActions, so that interface and this Guid must stay stable.
	/// </summary>
	[Guid("7190BB97-7A17-4b16-A989-0BF5F46B6FD5")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_DataActions))]
	public class DataActions : ServiceActions, _DataActions
	{
		#region Members

		private DataActionsService _Service;

		#endregion

		#region Implement _DataActions

		/// <summary>
		/// Explicit _DataActions members take COM-friendly collection types and forward to the
		/// public overloads. Error handling and the null or empty results therefore come from those
		/// overloads.
		/// </summary>
		NormeZa _DataActions.ExecuteFormula(Formula formula, PropertyItems parameters, string rangeUri) { return ExecuteFormula(formula, parameters, rangeUri); }
		bool _DataActions.SetVeldeliaStructureDatas(StringCollection uris, NormeZas normeZas) { return SetVeldeliaStructureDatas(uris, normeZas); }
		AggregatedCurveDatas _DataActions.GetAggregatedCurveDatas(StringCollection uris) { return GetAggregatedCurveDatas(uris); }
        NormeZas _DataActions.GetTenorDatas(StringCollection uris, string rangeUri)
        {
            return GetTenorDatas(uris, rangeUri);
        }
		bool _DataActions.SetTenorDatas(StringCollection uris, NormeZas normeZas) { return SetTenorDatas(uris, normeZas); }
		bool _DataActions.SetVeldeliaOptionDatas(StringCollection uris, NormeZas normeZas) { return SetVeldeliaOptionDatas(uris, normeZas); }
		MatrixDatas _DataActions.GetMatrixDatas(StringCollection uris) { return GetMatrixDatas(uris); }
        NormeZas _DataActions.GetNormeZasForFormulas(StringCollection formulas, string rangeUri) { return GetNormeZasForFormulas(formulas, rangeUri); }
		bool _DataActions.SetVeldeliaMatrixDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons) { return SetVeldeliaMatrixDatas(uris, normeZas, processLogs, reasons); }
		bool _DataActions.SetMatrixDatas(StringCollection uris, MatrixDatas matrixDatas) { return SetMatrixDatas(uris, matrixDatas); }
		CurveDatas _DataActions.GetCurveDatas(StringCollection uris) { return GetCurveDatas(uris); }
		bool _DataActions.SetVeldeliaCurveDatas(StringCollection uris, NormeZas normeZas, StringCollection processLogs, StringCollection reasons) { return SetVeldeliaCurveDatas(uris, normeZas, processLogs, reasons); }
		bool _DataActions.SetCurveDatas(StringCollection uris, CurveDatas curveDatas, StringCollection processLogs, StringCollection reasons) { return SetCurveDatas(uris, curveDatas, processLogs, reasons); }
		bool _DataActions.PartitionStructuredSeries(StringCollection uris) { return PartitionStructuredSeries(uris); }
		bool _DataActions.SetNormeZasStatuses(StringCollection uris, NormeZas normeZas) { return SetNormeZasStatuses(uris, normeZas); }
        NormeZas _DataActions.GetNormeZas(StringCollection uris, string rangeUri)
        {
            return GetNormeZas(uris, rangeUri);
        }
		bool _DataActions.DeleteNormeZas(StringCollection uris) { return DeleteNormeZas(uris); }
		bool _DataActions.SetNormeZas(StringCollection uris, NormeZas normeZas) { return SetNormeZas(uris, normeZas); }

		#endregion

		#region Methods

		/// <summary>
		/// Execute a formula
		/// </summary>
		/// <param name="formula"></param>
		/// <param name="parameters"></param>
		/// <param name="rangeUri"></param>
		public NormeZa ExecuteFormula(Formula formula, IEnumerable<PropertyItem> parameters, string rangeUri)
		{
			// Every public call starts by clearing the previous error. Callers then read Exception
			// after a call to learn whether this call failed, because failures are stored there
			// and not thrown.
			ClearException();
			try
			{
				// A null parameter list is passed through as null instead of being converted, so
				// the server receives no parameters rather than an empty array.
				return Service.ExecuteFormula(formula, parameters != null ? parameters.AsArray() : null, rangeUri);
			}
			catch (Exception ex)
			{
				// A failure is recorded rather than rethrown. A method returning an object then
				// returns null, a collection method returns an empty collection, and a setter
				// returns false.
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		public FormulaExecution DebugFormula(Formula formula, IEnumerable<PropertyItem> parameters, string rangeUri)
		{
			ClearException();
			try
			{
				return Service.DebugFormula(formula, parameters != null ? parameters.AsArray() : null, rangeUri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Create or update all instances for a structured series
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <returns></returns>
		public bool SetVeldeliaStructureDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
		{
			ClearException();
			try
			{
				// Any exception here, including one from converting a null uris or normeZas
				// sequence, is caught below and turns into a false result with Exception set.
				Service.SetVeldeliaStructureDatas(uris.AsArray(), normeZas.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Create or update an instance for a structured series
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <returns></returns>
		public bool SetVeldeliaStructureData(string uri, NormeZa normeZa)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaStructureData(uri, normeZa);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Get the aggregated curve data
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public AggregatedCurveDatas GetAggregatedCurveDatas(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				// On failure this method returns an empty AggregatedCurveDatas instead of null.
				// Callers therefore cannot tell an empty result from a failure without checking
				// Exception.
				return new AggregatedCurveDatas(Service.GetAggregatedCurveDatas(uris.AsArray()));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new AggregatedCurveDatas();
		}

		/// <summary>
		/// Get the aggregated curve data
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public AggregatedCurveData GetAggregatedCurveData(string uri)
		{
			ClearException();
			try
			{
				return Service.GetAggregatedCurveData(uri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Set the aggregated curve data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="aggregatedCurveData"></param>
		/// <param name="processLog"></param>
		/// <param name="reason"></param>
		/// <returns></returns>
		public bool SetAggregatedCurveData(string uri, AggregatedCurveData aggregatedCurveData, string processLog, string reason)
		{
			ClearException();
			try
			{
				Service.SetAggregatedCurveData(uri, aggregatedCurveData, processLog, reason);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Get tenor datas
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public NormeZas GetTenorDatas(IEnumerable<string> uris)
		{
			// Without a range, the default range from RangeUri.GetDefault() is used.
			return GetTenorDatas(uris, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get tenor datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetTenorDatas(IEnumerable<string> uris, RangeUri rangeUri)
		{
            // A null rangeUri throws here, before ClearException runs. That exception reaches the
            // caller directly and is not captured.
            return GetTenorDatas(uris, rangeUri.GetUri());
		}

		/// <summary>
		/// Get tenor datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetTenorDatas(IEnumerable<string> uris, string rangeUri)
		{
			ClearException();
			try
			{
				// An empty NormeZas is returned on failure, the same shape as a successful empty
				// result.
				return new NormeZas(Service.GetTenorDatas(uris.AsArray(), rangeUri));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new NormeZas();
		}

		/// <summary>
		/// Get tenor data
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public NormeZa GetTenorData(string uri)
		{
			return GetTenorData(uri, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get tenor data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZa GetTenorData(string uri, string rangeUri)
		{
			ClearException();
			try
			{
				return Service.GetTenorData(uri, rangeUri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Set tenor datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <returns></returns>
		public bool SetTenorDatas(IEnumerable<string> uris, NormeZas normeZas)
		{
			ClearException();
			try
			{
				// This method converts with ToArray on NormeZas, while the other setters use
				// AsArray on an IEnumerable.
				Service.SetTenorDatas(uris.AsArray(), normeZas.ToArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set a tenor data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <returns></returns>
		public bool SetTenorData(string uri, NormeZa normeZa)
		{
			ClearException();
			try
			{
				Service.SetTenorData(uri, normeZa);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia option datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <returns></returns>
		public bool SetVeldeliaOptionDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaOptionDatas(uris.AsArray(), normeZas.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia option data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <returns></returns>
		public bool SetVeldeliaOptionData(string uri, NormeZa normeZa)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaOptionData(uri, normeZa);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Get matrix datas
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public MatrixDatas GetMatrixDatas(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				return new MatrixDatas(Service.GetMatrixDatas(uris.AsArray()));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new MatrixDatas();
		}

		/// <summary>
		/// Get matrix data
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public MatrixData GetMatrixData(string uri)
		{
			ClearException();
			try
			{
				return Service.GetMatrixData(uri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Set veldelia matrix datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <param name="processLogs"></param>
		/// <param name="reasons"></param>
		/// <returns></returns>
		public bool SetVeldeliaMatrixDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
		{
			ClearException();
			try
			{
				// The four arrays are sent together to the server. Any pairing between uris,
				// datas, process logs and reasons is left to the server, and no length check is
				// made here.
				Service.SetVeldeliaMatrixDatas(uris.AsArray(), normeZas.AsArray(), processLogs.AsArray(), reasons.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia matrix data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <param name="processLog"></param>
		/// <param name="reason"></param>
		/// <returns></returns>
		public bool SetVeldeliaMatrixData(string uri, NormeZa normeZa, string processLog, string reason)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaMatrixData(uri, normeZa, processLog, reason);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set matrix datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="matrixDatas"></param>
		/// <returns></returns>
		public bool SetMatrixDatas(IEnumerable<string> uris, IEnumerable<MatrixData> matrixDatas)
		{
			ClearException();
			try
			{
				Service.SetMatrixDatas(uris.AsArray(), matrixDatas.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set matrix data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="matrixData"></param>
		/// <returns></returns>
		public bool SetMatrixData(string uri, MatrixData matrixData)
		{
			ClearException();
			try
			{
				Service.SetMatrixData(uri, matrixData);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Get curve datas
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public CurveDatas GetCurveDatas(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				return new CurveDatas(Service.GetCurveDatas(uris.AsArray()));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new CurveDatas();
		}

		/// <summary>
		/// Get a curve data
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public CurveData GetCurveData(string uri)
		{
			ClearException();
			try
			{
				return Service.GetCurveData(uri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Set veldelia curve datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <param name="processLogs"></param>
		/// <param name="reasons"></param>
		/// <returns></returns>
		public bool SetVeldeliaCurveDatas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaCurveDatas(uris.AsArray(), normeZas.AsArray(), processLogs.AsArray(), reasons.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia curve data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <param name="processLog"></param>
		/// <param name="reason"></param>
		/// <returns></returns>
		public bool SetVeldeliaCurveData(string uri, NormeZa normeZa, string processLog, string reason)
		{
			ClearException();
			try
			{
				Service.SetVeldeliaCurveData(uri, normeZa, processLog, reason);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set curve datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="curveDatas"></param>
		/// <param name="processLogs"></param>
		/// <param name="reasons"></param>
		/// <returns></returns>
		public bool SetCurveDatas(IEnumerable<string> uris, IEnumerable<CurveData> curveDatas, IEnumerable<string> processLogs, IEnumerable<string> reasons)
		{
			ClearException();
			try
			{
				Service.SetCurveDatas(uris.AsArray(), curveDatas.AsArray(), processLogs.AsArray(), reasons.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set curve data
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="curveData"></param>
		/// <param name="processLog"></param>
		/// <param name="reason"></param>
		/// <returns></returns>
		public bool SetCurveData(string uri, CurveData curveData, string processLog, string reason)
		{
			ClearException();
			try
			{
				Service.SetCurveData(uri, curveData, processLog, reason);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Partition data for structured series
		/// </summary>
		/// <returns></returns>
		public bool PartitionStructuredSeriesData()
		{
			ClearException();
			try
			{
				// This call takes no uris. PartitionStructuredSeries below limits the work to the
				// given uris instead.
				Service.PartitionStructuredSeriesData();
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Partition data for structured series for the indicated uris
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public bool PartitionStructuredSeries(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				Service.PartitionStructuredSeriesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia datas verification statuses
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <returns></returns>
		public bool SetNormeZasStatuses(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
		{
			ClearException();
			try
			{
                Service.SetNormeZasStatuses(uris.AsArray(), normeZas.AsArray());

				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set normeza verification status
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <returns></returns>
		public bool SetNormeZaStatuses(string uri, NormeZa normeZa)
		{
			ClearException();
			try
			{
				Service.SetNormeZaStatuses(uri, normeZa);

				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Get the veldelia datas for the indicated formulas
		/// </summary>
		/// <param name="formulas"></param>
		/// <returns></returns>
		public NormeZas GetNormeZasForFormulas(IEnumerable<string> formulas)
		{
			return GetNormeZasForFormulas(formulas, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get the veldelia datas for the indicated formulas
		/// </summary>
		/// <param name="formulas"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetNormeZasForFormulas(IEnumerable<string> formulas, RangeUri rangeUri)
		{
            // A null rangeUri throws here, outside the try block in the string overload.
            return GetNormeZasForFormulas(formulas, rangeUri.GetUri());
		}

		/// <summary>
		/// Get the veldelia datas for the indicated formulas
		/// </summary>
		/// <param name="formulas"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetNormeZasForFormulas(IEnumerable<string> formulas, string rangeUri)
		{
			ClearException();
			try
			{
				return new NormeZas(Service.GetNormeZasForFormulas(formulas.AsArray(), rangeUri));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new NormeZas();
		}

		/// <summary>
		/// Get the normeza for the indicated formula
		/// </summary>
		/// <param name="formula"></param>
		/// <returns></returns>
		public NormeZa GetNormeZaForFormula(string formula)
		{
			return GetNormeZaForFormula(formula, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get the normeza for the indicated formula
		/// </summary>
		/// <param name="formula"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZa GetNormeZaForFormula(string formula, string rangeUri)
		{
			ClearException();
			try
			{
				return Service.GetNormeZaForFormula(formula, rangeUri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Get the veldelia datas
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public NormeZas GetNormeZas(IEnumerable<string> uris)
		{
			return GetNormeZas(uris, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get the veldelia datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetNormeZas(IEnumerable<string> uris, RangeUri rangeUri)
		{
            // A null rangeUri throws here, outside the error capture of the string overload.
            return GetNormeZas(uris, rangeUri.GetUri());
		}

		/// <summary>
		/// Get the veldelia datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZas GetNormeZas(IEnumerable<string> uris, string rangeUri)
		{
			ClearException();
			try
			{
				// The uris are materialized once so that the version check and either call path
				// share the same array.
				var arrUris = uris.AsArray();
				// Servers at version 4.4.8 or later are asked for the same data as JSON, which is
				// then deserialized here. PerformAfterInvoke then receives the method name
				// "GetNormeZas" and the original arguments, so any post-call handling matches
				// the plain SOAP path on line 795. Older servers take the direct call.
				if (this.VersionInfo.IsGreaterThanEqualTo("4.4.8"))
					return new NormeZas(Service.PerformAfterInvoke<NormeZa[]>("GetNormeZas", new object[] { arrUris, rangeUri }, BaseGlobals.ConvertFromJson<NormeZa[]>(Service.GetNormeZasAsJson(arrUris, rangeUri))));
				return new NormeZas(Service.GetNormeZas(arrUris, rangeUri));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new NormeZas();
		}

		/// <summary>
		/// Get the normeza
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public NormeZa GetNormeZa(string uri)
		{
			return GetNormeZa(uri, RangeUri.GetDefault());
		}

		/// <summary>
		/// Get the normeza
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public NormeZa GetNormeZa(string uri, string rangeUri)
		{
			ClearException();
			try
			{
				// Uses the same version gate as GetNormeZas. From 4.4.8 on, the single item is
				// fetched as JSON and passed through PerformAfterInvoke under the name
				// "GetNormeZa". Below that version the typed SOAP call is used.
				if (this.VersionInfo.IsGreaterThanEqualTo("4.4.8"))
					return Service.PerformAfterInvoke<NormeZa>("GetNormeZa", new object[] { uri, rangeUri }, BaseGlobals.ConvertFromJson<NormeZa>(Service.GetNormeZaAsJson(uri, rangeUri)));
				return Service.GetNormeZa(uri, rangeUri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return null;
		}

		/// <summary>
		/// Get the normeza properties
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public DataProperties GetNormeZaProperties(string uri)
		{
			ClearException();
			try
			{
				// On failure this returns an empty DataProperties, not null.
				return new DataProperties(Service.GetNormeZaProperties(uri));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new DataProperties();
		}

		/// <summary>
		/// Delete the veldelia datas
		/// </summary>
		/// <param name="uris"></param>
		/// <returns></returns>
		public bool DeleteNormeZas(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				Service.DeleteNormeZas(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Delete the normeza
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public bool DeleteNormeZa(string uri)
		{
			ClearException();
			try
			{
				Service.DeleteNormeZa(uri);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set veldelia datas
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="normeZas"></param>
		/// <returns></returns>
		public bool SetNormeZas(IEnumerable<string> uris, IEnumerable<NormeZa> normeZas)
		{
			ClearException();
			try
			{
				Service.SetNormeZas(uris.AsArray(), normeZas.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Set normeza
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="normeZa"></param>
		/// <returns></returns>
		public bool SetNormeZa(string uri, NormeZa normeZa)
		{
			ClearException();
			try
			{
				Service.SetNormeZa(uri, normeZa);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}
		/// <summary>
		/// Get the function informations 
		/// </summary>
		/// <returns></returns>
		public FunctionInfos GetFunctionInfos()
		{
			ClearException();
			try
			{
				return new FunctionInfos(Service.GetFunctionInfos());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new FunctionInfos();
		}

		/// <summary>
		/// Get resources
		/// </summary>
		/// <param name="accessTypeId"></param>
		/// <returns></returns>
		public StringCollection GetResources(int accessTypeId)
		{
			ClearException();
			try
			{
				// On failure this returns an empty StringCollection.
				return new StringCollection(Service.GetResources(accessTypeId));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return new StringCollection();
		}

		/// <summary>
		/// Create a resource
		/// </summary>
		/// <param name="accessTypeId"></param>
		/// <param name="resourceName"></param>
		/// <returns></returns>
		public bool CreateResource(int accessTypeId, string resourceName)
		{
			ClearException();
			try
			{
				Service.CreateResource(accessTypeId, resourceName);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
			}
			return false;
		}

		/// <summary>
		/// Create a new instance similar to this application
		/// </summary>
		/// <returns></returns>
		public new DataActions NewInstance()
		{
			return NewInstance<DataActions>();
		}

		/// <summary>
		/// Create a new instance similar to this application
		/// </summary>
		/// <returns></returns>
		public new DataActions NewInstance(int timeout)
		{
			return NewInstance<DataActions>(timeout);
		}

		/// <summary>
		/// Create a new instance similar to this application
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public new DataActions NewInstance(string username, string password)
		{
			return NewInstance<DataActions>(username, password);
		}

		/// <summary>
		/// Create a new instance similar to this application
		/// </summary>
		/// <param name="options"></param>
		/// <returns></returns>
		public new DataActions NewInstance(ServerOption options)
		{
			return NewInstance<DataActions>(options);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Always reads through Service, so accessing this property creates the service proxy if it
		/// does not exist yet.
		/// </summary>
		public override ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }

		/// <summary>
		/// Get the type of the instance
		/// </summary>
		/// <returns></returns>
		/// <remarks>avoid conflict with ComObject GetType member</remarks>
		public new Type GetType()
		{
			return typeof(DataActions);
		}

		/// <summary>
		/// Get the server service
		/// </summary>
		public DataActionsService Service { get { return _Service ?? (_Service = new DataActionsService(ServerUri)); } }

		#endregion

		#region Constructors

		/// <summary>
		/// The parameterless constructor is needed for COM creation and connects to a local server
		/// on port 80.
		/// </summary>
		public DataActions() : this("http://localhost:80/") { }

		/// <param name="uri"></param>
		public DataActions(string uri) : this(new ServerUri(uri)) { }

		/// <param name="uri"></param>
		public DataActions(ServerUri uri) : this(null, uri) { }

		/// <summary>
		/// Construct an instance
		/// </summary>
		/// <param name="host"></param>
		/// <param name="uri"></param>
		public DataActions(ServiceActions host, ServerUri uri) : base(host) { Connect(uri); }

		#endregion

		#region IServerConnection Implement

		/// <summary>
		/// Connect the service
		/// </summary>
		/// <param name="uri"></param>
		public override void Connect(ServerUri uri)
		{
			// With early binding the proxy is created now. Otherwise any earlier proxy is released
			// and one is created on first access of Service. The proxy is set up before
			// base.Connect runs.
			if (uri.EarlyBinding)
				_Service = new DataActionsService(uri);
			else { _Service?.Dispose(); _Service = null; }
			base.Connect(uri);
		}

		/// <summary>
		/// Disconnect the service
		/// </summary>
		public override void Disconnect()
		{
			// The proxy is disposed and cleared before the base disconnects, so a later call
			// cannot reuse a disposed proxy.
			if (_Service != null)
				_Service.Dispose();
			_Service = null;
			base.Disconnect();
		}

		/// <summary>
		/// Abort connecting server
		/// </summary>
		public override void Abort()
		{
			// Abort does not clear _Service, so the same proxy object remains in use afterwards.
			if (_Service != null)
				_Service.Abort();
			base.Abort();
		}

		/// <param name="userState"></param>
		/// <remarks>asynchronous server response is ignored</remarks>
		public override void CancelAsync(object userState)
		{
			// Only pending requests on an existing proxy are cancelled. No proxy is created just
			// to cancel.
			if (_Service != null)
				_Service.CancelAsync(userState);
			base.CancelAsync(userState);
		}

		/// <summary>
		/// Set a new password
		/// </summary>
		/// <param name="password"></param>
		protected override void SetPassword(string password)
		{
			// The new password is pushed to a live proxy. A proxy created later is expected to
			// pick up the password through the base state.
			if (_Service != null)
				_Service.SetPassword(password);
			base.SetPassword(password);
		}

		#endregion
	}

}
