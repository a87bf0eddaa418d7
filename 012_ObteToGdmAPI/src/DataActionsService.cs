/*
 * Client proxy for a remote data service that reads, writes and deletes NormeZa-based data such as
 * curves, matrices, tenors, structures and option data, and that also runs formulas and manages
 * resources. Each synchronous method takes one of two paths. It either sends a SOAP request
 * through the inherited Invoke and casts the first returned element, or it forwards to
 * CompositeService, a helper picked on first use from Is5X and cached in _CompositeAPI. Each Async
 * method only runs its synchronous twin inside Task.Run. ResetCompositeAPI disposes the cached
 * helper, so the next forwarded call builds a new one.
 */
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Keeps this proxy type out of COM exposure even if the assembly as a whole is marked
	/// COM-visible.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DataActionsService : ServiceAPI , IDataCompositeService, ICompositeService
	{
		/// <summary>
		/// Service path joined to the server address by the ServerUri constructor. The default
		/// constructor's hard-coded Url ends with the same path, so the two should be changed
		/// together.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/DataActionsService";
		/// <summary>
		/// Cached helper behind CompositeService. It is null until the CompositeAPI getter first
		/// runs, and it returns to null after ResetCompositeAPI. HasCompositeAPI reads it without
		/// creating it.
		/// </summary>
		private ServiceAPI _CompositeAPI;
		/// <summary>
		/// Advanced hides the member from IntelliSense unless advanced members are shown; every
		/// Async wrapper here carries it. The wrapper adds nothing but a thread hop. A SOAP fault
		/// or a cast failure in ExecuteFormula is captured in the returned task and rethrown when
		/// it is awaited.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa> ExecuteFormulaAsync(ObteTo.Gdm.API.Formula formula, ObteTo.Gdm.Base.PropertyItem[] parameters, string rangeUri)
		{
			// The lambda captures the three arguments by reference. If a caller changes the
			// parameters array before the pool thread starts, the changed array is what gets
			// serialized.
			return System.Threading.Tasks.Task.Run(() => ExecuteFormula(formula, parameters, rangeUri));
		}
		// FORMULAS
		// Debug the execution of a formula
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.Gdm.API.FormulaExecution> DebugFormulaAsync(ObteTo.Gdm.API.Formula formula, ObteTo.Gdm.Base.PropertyItem[] parameters, string rangeUri)
		{
			// This has the same parameters as ExecuteFormulaAsync, but the result type is
			// FormulaExecution instead of NormeZa.
			return System.Threading.Tasks.Task.Run(() => DebugFormula(formula, parameters, rangeUri));
		}
		
		/// <summary>
		/// Unlike most plural writers, SetVeldeliaStructureDatas does not go through the composite
		/// helper. It is a direct SOAP call, so this task performs a single request for all uris.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaStructureDatasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The uris and normeZas arrays are passed through untouched. Any pairing between the
			// two arrays is decided by the server, not by this proxy.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaStructureDatas(uris, normeZas));
		}

		/// <summary>
		/// Single-item form of the structure write. It also reaches the server under a wire name
		/// that differs from the C# name.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaStructureDataAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Completes without a value. Awaiting the task only confirms that the request finished
			// or rethrows its failure.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaStructureData(uri, normeZa));
		}
		

		// DATED STRUCTURES & AGGREGATED CURVES
		// Reads an aggregated curve's data

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.AggregatedCurveData> GetAggregatedCurveDataAsync(string uri)
		{
			// Single-curve read, sent directly over SOAP. The plural aggregated-curve methods
			// further below are only offered synchronously and go through the composite helper.
			return System.Threading.Tasks.Task.Run(() => GetAggregatedCurveData(uri));
		}

		// Writes an aggregated curve's data

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetAggregatedCurveDataAsync(string uri, ObteTo.DataLibrary.AggregatedCurveData aggregatedCurveData, string processLog, string reason)
		{
			// processLog and reason travel with the data in the same request. No defaulting
			// happens here, so a null stays null on the wire.
			return System.Threading.Tasks.Task.Run(() => SetAggregatedCurveData(uri, aggregatedCurveData, processLog, reason));
		}
		

		// OPTION VOLATILITIES


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaOptionDatasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The plural option write goes through the composite helper, while the singular
			// SetVeldeliaOptionDataAsync below is a direct SOAP call. Which of the two the server
			// sees first depends on that helper.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaOptionDatas(uris, normeZas));
		}
		
		// Writes an option volatility data

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaOptionDataAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Direct SOAP write of one option entry, identified by uri.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaOptionData(uri, normeZa));
		}
		

		// MATRICES
		// Reads a set of matrices' data

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.MatrixData[]> GetMatrixDatasAsync(string[] uris)
		{
			// The result array is produced by whichever composite helper Is5X selected. The first
			// call may also create that helper.
			return System.Threading.Tasks.Task.Run(() => GetMatrixDatas(uris));
		}

		// Write a set off matrices' data
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaMatrixDatasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons)
		{
			// Four parallel arrays are handed unchanged to the composite helper. Nothing in this
			// class checks that their lengths agree.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaMatrixDatas(uris, normeZas, processLogs, reasons));
		}

		/// <summary>
		/// Unlike SetVeldeliaMatrixDatasAsync, this overload takes typed MatrixData and carries no
		/// process logs or reasons.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetMatrixDatasAsync(string[] uris, ObteTo.DataLibrary.MatrixData[] matrixDatas)
		{
			return System.Threading.Tasks.Task.Run(() => SetMatrixDatas(uris, matrixDatas));
		}

		/// <summary>
		/// Single-matrix read, sent straight to the server rather than through the composite
		/// helper.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.MatrixData> GetMatrixDataAsync(string uri)
		{
			// The task result is the MatrixData cast from the first element of the SOAP response.
			return System.Threading.Tasks.Task.Run(() => GetMatrixData(uri));
		}

		// Write a matrix's data

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaMatrixDataAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason)
		{
			// Direct SOAP write that carries processLog and reason alongside the NormeZa.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaMatrixData(uri, normeZa, processLog, reason));
		}

		/// <summary>
		/// Typed single-matrix write, without the log and reason fields of the Veldelia variant.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetMatrixDataAsync(string uri, ObteTo.DataLibrary.MatrixData matrixData)
		{
			// Runs SetMatrixData, which is a direct SOAP call.
			return System.Threading.Tasks.Task.Run(() => SetMatrixData(uri, matrixData));
		}
		
		/// <summary>
		/// Plural curve read, delegated to the composite helper, while the singular
		/// GetCurveDataAsync is a direct SOAP call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.CurveData[]> GetCurveDatasAsync(string[] uris)
		{
			// The returned array comes back from CompositeService.GetCurveDatas as it is.
			return System.Threading.Tasks.Task.Run(() => GetCurveDatas(uris));
		}
		
		/// <summary>
		/// Same shape as SetVeldeliaMatrixDatasAsync, with four parallel arrays. It is also routed
		/// through the composite helper.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaCurveDatasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons)
		{
			// The four arrays are forwarded by reference to the synchronous method on a pool
			// thread.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaCurveDatas(uris, normeZas, processLogs, reasons));
		}
		
		/// <summary>
		/// Typed counterpart of SetVeldeliaCurveDatasAsync. It keeps the per-item process logs and
		/// reasons, unlike SetMatrixDatasAsync.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetCurveDatasAsync(string[] uris, ObteTo.DataLibrary.CurveData[] curveDatas, string[] processLogs, string[] reasons)
		{
			// Delegates through SetCurveDatas to the composite helper.
			return System.Threading.Tasks.Task.Run(() => SetCurveDatas(uris, curveDatas, processLogs, reasons));
		}

		/// <summary>
		/// Single-curve read, sent directly over SOAP.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.CurveData> GetCurveDataAsync(string uri)
		{
			// The task result is the CurveData taken from the first element of the SOAP response.
			return System.Threading.Tasks.Task.Run(() => GetCurveData(uri));
		}

		// Write a curve's data
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetVeldeliaCurveDataAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason)
		{
			// Single-curve Veldelia write, sent directly over SOAP together with its log and
			// reason.
			return System.Threading.Tasks.Task.Run(() => SetVeldeliaCurveData(uri, normeZa, processLog, reason));
		}
		
		/// <summary>
		/// Typed single-curve write. Unlike SetMatrixDataAsync, it carries a processLog and a
		/// reason.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetCurveDataAsync(string uri, ObteTo.DataLibrary.CurveData curveData, string processLog, string reason)
		{
			// Runs SetCurveData, which is a direct SOAP call.
			return System.Threading.Tasks.Task.Run(() => SetCurveData(uri, curveData, processLog, reason));
		}

		
		/// <summary>
		/// Partitions only the given uris, through the composite helper.
		/// PartitionStructuredSeriesDataAsync takes no arguments and is a direct SOAP call instead.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task PartitionStructuredSeriesForUrisAsync(string[] uris)
		{
			// Completes without a value once the helper call returns.
			return System.Threading.Tasks.Task.Run(() => PartitionStructuredSeriesForUris(uris));
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetNormeZasStatusesAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The plural "Datas" form goes through the helper. SetNormeZaStatuses, further
			// below, is a direct SOAP call.
			return System.Threading.Tasks.Task.Run(() => SetNormeZasStatuses(uris, normeZas));
		}

		/// <summary>
		/// Batch formula evaluation over one shared rangeUri, delegated to the composite helper.
		/// The single-formula form is a direct SOAP call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa[]> GetNormeZasForFormulasAsync(string[] formulas, string rangeUri)
		{
			// Each formula string in the array is evaluated against the same rangeUri.
			return System.Threading.Tasks.Task.Run(() => GetNormeZasForFormulas(formulas, rangeUri));
		}		

		/// <summary>
		/// Batch tenor read over a single rangeUri, routed through the composite helper.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa[]> GetTenorDatasAsync(string[] uris, string rangeUri)
		{
			// The result array is returned just as the helper produced it.
			return System.Threading.Tasks.Task.Run(() => GetTenorDatas(uris, rangeUri));
		}

		/// <summary>
		/// Batch tenor write through the composite helper. Here the data array is named objs rather
		/// than normeZas.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetTenorDatasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] objs)
		{
			// Runs SetTenorDatas on a pool thread.
			return System.Threading.Tasks.Task.Run(() => SetTenorDatas(uris, objs));
		}

		// Delete a set of veldelia datas on the server

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteNormeZasAsync(string[] uris)
		{
			// Bulk delete through the composite helper. DeleteNormeZaAsync removes one uri with a
			// direct SOAP call.
			return System.Threading.Tasks.Task.Run(() => DeleteNormeZas(uris));
		}

		
		// PROPERTIES
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.DataProperty[]> GetNormeZaPropertiesAsync(string uri)
		{
			// Reads the property list of one uri. Even this single-uri read goes through the
			// composite helper rather than Invoke.
			return System.Threading.Tasks.Task.Run(() => GetNormeZaProperties(uri));
		}

		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa[]> GetNormeZasAsync(string[] uris, string rangeUri)
		{
			// Batch NormeZa read through the composite helper, with one rangeUri shared by all
			// uris.
			return System.Threading.Tasks.Task.Run(() => GetNormeZas(uris, rangeUri));
		}

		// Read the serialized version of the data - most effective way to retrieve a full set of data.
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<string> GetNormeZasAsJsonAsync(string[] uris, string rangeUri)
		{
			// Returns the JSON text produced by the helper and does not parse it. The caller must
			// deserialize the string itself.
			return System.Threading.Tasks.Task.Run(() => GetNormeZasAsJson(uris, rangeUri));
		}

		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetNormeZasAsync(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// Batch generic write through the composite helper. SetNormeZaAsync is the direct
			// single-item SOAP form.
			return System.Threading.Tasks.Task.Run(() => SetNormeZas(uris, normeZas));
		}

		
		/// <summary>
		/// Takes no arguments and sends a parameterless SOAP request. Use
		/// PartitionStructuredSeriesForUrisAsync to limit the work to specific uris.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task PartitionStructuredSeriesDataAsync()
		{
			// Runs PartitionStructuredSeriesData, which sends an empty parameter list.
			return System.Threading.Tasks.Task.Run(() => PartitionStructuredSeriesData());
		}

		// Write a set of normeza statuses on the servers
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetNormeZaStatusesAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Single-uri status write, sent directly over SOAP.
			return System.Threading.Tasks.Task.Run(() => SetNormeZaStatuses(uri, normeZa));
		}

		// FORMULAS

		// Read the formula data by formula and range
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa> GetNormeZaForFormulaAsync(string formula, string rangeUri)
		{
			// Single-formula read. Unlike ExecuteFormulaAsync, the formula here is a plain string,
			// not a Formula object.
			return System.Threading.Tasks.Task.Run(() => GetNormeZaForFormula(formula, rangeUri));
		}

		// TENORS	
		
		// Reads a tenor's data 		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa> GetTenorDataAsync(string uri, string rangeUri)
		{
			// Single tenor read, sent directly over SOAP with uri and rangeUri.
			return System.Threading.Tasks.Task.Run(() => GetTenorData(uri, rangeUri));
		}

		// Write a tenor data
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetTenorDataAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Single tenor write, sent directly over SOAP.
			return System.Threading.Tasks.Task.Run(() => SetTenorData(uri, normeZa));	
		}

		// GENERIC DATA PROCEDURES
		
		// Delete a normeza on the server
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteNormeZaAsync(string uri)
		{
			// Removes one uri with a direct SOAP call.
			return System.Threading.Tasks.Task.Run(() => DeleteNormeZa(uri));
		}

		// Read the data for the NormeZa 
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.NormeZa> GetNormeZaAsync(string uri, string rangeUri)
		{
			// Generic single read, sent directly over SOAP. The concrete type of the returned
			// NormeZa is whatever the deserializer produced.
			return System.Threading.Tasks.Task.Run(() => GetNormeZa(uri, rangeUri));
		}
		
		// This function can be used to retrieve the content of the NormeZa as a Json encoded string. This function exist because arrays
		// of complex objects are not well supported by web-service implementation (Please note that this function do not return directly a 
		// json object by instead a plain string that is the Json representation of the object).
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<string> GetNormeZaAsJsonAsync(string uri, string rangeUri)
		{
			// The task result is the raw JSON string from the SOAP response.
			return System.Threading.Tasks.Task.Run(() => GetNormeZaAsJson(uri, rangeUri));
		}

		// Write any data implementation of a NormeZa (i.e MatrixData, CurveData etc..)
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task SetNormeZaAsync(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Generic single write, sent directly over SOAP.
			return System.Threading.Tasks.Task.Run(() => SetNormeZa(uri, normeZa));
		}

		// SPECIFIC
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ObteTo.DataLibrary.FunctionInfo[]> GetFunctionInfosAsync()
		{
			// Parameterless read of function descriptions, through the composite helper.
			return System.Threading.Tasks.Task.Run(() => GetFunctionInfos());
		}
		
		// Return all the names of the resources with a specified data class
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<string[]> GetResourcesAsync(int dataClass)
		{
			// dataClass is an int code passed through unchanged to the composite helper.
			return System.Threading.Tasks.Task.Run(() => GetResources(dataClass));
		}
		
		// Delete a resource of a given mimetype in a repository
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteResourceAsync(int dataClass, string resourceName)
		{
			// Direct SOAP delete of a named resource within a dataClass.
			return System.Threading.Tasks.Task.Run(() => DeleteResource(dataClass, resourceName));
		}
		
		// Create a resource of a given mimetype in a repository
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task CreateResourceAsync(int dataClass, string resourceName)
		{
			// Direct SOAP create of a named resource within a dataClass.
			return System.Threading.Tasks.Task.Run(() => CreateResource(dataClass, resourceName));
		}

		/// <summary>
		/// Document/literal, wrapped style: the request is one executeFormula element in the
		/// service namespace, with one child per parameter, and the reply is unwrapped from
		/// executeFormulaResponse. XmlElement on the parameters array flattens it into repeated
		/// parameters elements with no enclosing array element.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="executeFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="executeFormulaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.NormeZa ExecuteFormula(ObteTo.Gdm.API.Formula formula, [System.Xml.Serialization.XmlElementAttribute()] ObteTo.Gdm.Base.PropertyItem[] parameters, string rangeUri)
		{
			// The first argument is the C# method name, not the wire name. The object array must
			// list the arguments in the method's declaration order, because Invoke pairs them with
			// the signature by position.
			object[] results = Invoke("ExecuteFormula", new object[] {
																		formula,
																		parameters,
																		rangeUri});
			// results[0] holds the deserialized return element. If the server sends no return
			// value, the cast of null yields null.
			return ((ObteTo.DataLibrary.NormeZa)(results[0]));
		}

		// FORMULAS
		// Debug the execution of a formula
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="debugFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="debugFormulaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.FormulaExecution DebugFormula(ObteTo.Gdm.API.Formula formula, [System.Xml.Serialization.XmlElementAttribute()] ObteTo.Gdm.Base.PropertyItem[] parameters, string rangeUri)
		{
			// Same three arguments, in the same order, as ExecuteFormula. Only the name and the
			// expected result type differ.
			object[] results = Invoke("DebugFormula", new object[] {
																	 formula,
																	 parameters,
																	 rangeUri});
			// The return element is cast to FormulaExecution. A reply of another type fails here
			// with InvalidCastException.
			return ((ObteTo.Gdm.API.FormulaExecution)(results[0]));
		}


		/// <summary>
		/// The wire name is setVeldeliaDatedStructureDatas, while the C# name drops "Dated". Renaming
		/// either one alone breaks the mapping.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setVeldeliaDatedStructureDatas", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setVeldeliaDatedStructureDatasResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetVeldeliaStructureDatas([System.Xml.Serialization.XmlElementAttribute()] string[] uris, [System.Xml.Serialization.XmlElementAttribute()] ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// Invoke is given the C# name SetVeldeliaStructureDatas; the Dated wire name comes
			// only from the attribute above. Both arrays are flattened into repeated uris and
			// normeZas elements.
			Invoke("SetVeldeliaStructureDatas", new object[] {
															uris,
															normeZas});
		}
		
		/// <summary>
		/// Here too, the wire name setVeldeliaDatedStructureData differs from the C# method name.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setVeldeliaDatedStructureData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setVeldeliaDatedStructureDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetVeldeliaStructureData(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Sends one uri and its NormeZa. The request element is setVeldeliaDatedStructureData.
			Invoke("SetVeldeliaStructureData", new object[] {
															 uri,
															 normeZa});
		}

		// DATED STRUCTURES & AGGREGATED CURVES
		// Reads a set of aggregated curves' data
		public ObteTo.DataLibrary.AggregatedCurveData[] GetAggregatedCurveDatas(string[] uris)
		{
			// Neither this method nor SetAggregatedCurveDatas carries a SOAP attribute. Both only
			// forward to the composite helper.
			return CompositeService.GetAggregatedCurveDatas(uris);
		}

		// Writes a set of aggregated curves' data
		public void SetAggregatedCurveDatas(string[] uris, ObteTo.DataLibrary.AggregatedCurveData[] aggregatedCurveDatas, string[] processLogs, string[] reasons)
		{
			// The four parallel arrays are passed as they are. Any length agreement is left to the
			// helper.
			CompositeService.SetAggregatedCurveDatas( uris,  aggregatedCurveDatas,  processLogs,  reasons);
		}

		/// <summary>
		/// The wire request is getAggregatedCurveData, and its result is read from the element
		/// named return.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAggregatedCurveData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAggregatedCurveDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.AggregatedCurveData GetAggregatedCurveData(string uri)
		{
			// A single-element argument array holding just the uri.
			object[] results = Invoke("GetAggregatedCurveData", new object[] {
			 uri});
			// Casts the first response element to AggregatedCurveData; a missing value comes back
			// as null.
			return ((ObteTo.DataLibrary.AggregatedCurveData)(results[0]));
		}

		// Writes an aggregated curve's data

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setAggregatedCurveData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setAggregatedCurveDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetAggregatedCurveData(string uri, ObteTo.DataLibrary.AggregatedCurveData aggregatedCurveData, string processLog, string reason)
		{
			// processLog and reason are sent as the third and fourth child elements, after uri and
			// the data.
			Invoke("SetAggregatedCurveData", new object[] {
															 uri,
															 aggregatedCurveData,
															 processLog,
															 reason});
		}

		// OPTION VOLATILITIES

		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetVeldeliaOptionDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The attribute only sets literal use and leaves the element names at their defaults.
			// The body never calls Invoke; it forwards to the helper.
			CompositeService.SetVeldeliaOptionDatas( uris,  normeZas);
		}
		
		// Writes an option volatility data

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setVeldeliaOptionData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setVeldeliaOptionDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetVeldeliaOptionData(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Sends the uri and its NormeZa as the two children of setVeldeliaOptionData.
			Invoke("SetVeldeliaOptionData", new object[] {
															uri,
															normeZa});
		}

		
		// MATRICES
		// Reads a set of matrices' data
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		[return: System.Xml.Serialization.XmlArray("return")]
		public ObteTo.DataLibrary.MatrixData[] GetMatrixDatas(string[] uris)
		{
			// XmlArray("return") names the wrapping element of the result array. The body itself
			// returns the helper's array directly.
			return CompositeService.GetMatrixDatas( uris);
		}

		// Write a set off matrices' data
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetVeldeliaMatrixDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons)
		{
			// Forwarded unchanged. Whether the arrays are sent as one request or several is
			// decided by the helper, not here.
			CompositeService.SetVeldeliaMatrixDatas( uris,  normeZas,  processLogs,  reasons);
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetMatrixDatas(string[] uris, ObteTo.DataLibrary.MatrixData[] matrixDatas)
		{
			// Typed batch matrix write, handed straight to the helper.
			CompositeService.SetMatrixDatas( uris,  matrixDatas);
		}

		/// <summary>
		/// The wire element is getMatrixData, and the result is read from return.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getMatrixDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.MatrixData GetMatrixData(string uri)
		{
			// The uri is the only argument.
			object[] results = Invoke("GetMatrixData", new object[] {
			 uri});
			// A reply that is not a MatrixData fails the cast with InvalidCastException.
			return ((ObteTo.DataLibrary.MatrixData)(results[0]));
		}

		// Write a matrix's data

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setVeldeliaMatrixData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setVeldeliaMatrixDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetVeldeliaMatrixData(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason)
		{
			// Argument order is uri, data, log, reason, matching the signature.
			Invoke("SetVeldeliaMatrixData", new object[] {
															uri,
															normeZa,
															processLog,
															reason});
		}

		/// <summary>
		/// The wire element is setMatrixData; there are no log or reason fields.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setMatrixData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setMatrixDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetMatrixData(string uri, ObteTo.DataLibrary.MatrixData matrixData)
		{
			// Sends the uri and the typed MatrixData.
			Invoke("SetMatrixData", new object[] {
															uri,
															matrixData});
		}
		
		/// <summary>
		/// Batch curve read handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.CurveData[] GetCurveDatas(string[] uris)
		{
			// Returns the helper's array without copying or checking it.
			return CompositeService.GetCurveDatas( uris);
		}
		
		/// <summary>
		/// Batch Veldelia curve write handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetVeldeliaCurveDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons)
		{
			// All four arrays are passed by reference.
			CompositeService.SetVeldeliaCurveDatas( uris,  normeZas,  processLogs,  reasons);
		}
		
		/// <summary>
		/// Typed batch curve write handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetCurveDatas(string[] uris, ObteTo.DataLibrary.CurveData[] curveDatas, string[] processLogs, string[] reasons)
		{
			// The same parallel-array shape as SetVeldeliaCurveDatas.
			CompositeService.SetCurveDatas( uris,  curveDatas,  processLogs,  reasons);
		}

		/// <summary>
		/// The wire element is getCurveData, and the result is read from return.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getCurveDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.CurveData GetCurveData(string uri)
		{
			// The uri is the only argument.
			object[] results = Invoke("GetCurveData", new object[] {
			 uri});
			// Casts the first response element to CurveData.
			return ((ObteTo.DataLibrary.CurveData)(results[0]));
		}

		// Write a curve's data
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="setVeldeliaCurveData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setVeldeliaCurveDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetVeldeliaCurveData(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason)
		{
			// The wire element is setVeldeliaCurveData; the argument order follows the signature.
			Invoke("SetVeldeliaCurveData", new object[] {
															uri,
															normeZa,
															processLog,
															reason});
		}
		
		/// <summary>
		/// The wire element is setCurveData, and it carries a log and a reason, unlike
		/// setMatrixData.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="setCurveData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setCurveDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetCurveData(string uri, ObteTo.DataLibrary.CurveData curveData, string processLog, string reason)
		{
			// Sends the uri, the typed CurveData, processLog and reason.
			Invoke("SetCurveData", new object[] {
															uri,
															curveData,
															processLog,
															reason});
		}
		
		/// <summary>
		/// Partitioning limited to the given uris, done by the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void PartitionStructuredSeriesForUris(string[] uris)
		{
			// The uris array is passed straight through.
			CompositeService.PartitionStructuredSeriesForUris( uris);
		}

		/// <summary>
		/// Batch status write handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetNormeZasStatuses(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The uris and normeZas arrays are forwarded unchanged.
			CompositeService.SetNormeZasStatuses( uris,  normeZas);
		}

		/// <summary>
		/// Batch formula read handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.NormeZa[] GetNormeZasForFormulas(string[] formulas, string rangeUri)
		{
			// All formulas share the single rangeUri.
			return CompositeService.GetNormeZasForFormulas( formulas,  rangeUri);
		}		

		/// <summary>
		/// Batch tenor read handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.NormeZa[] GetTenorDatas(string[] uris, string rangeUri)
		{
			// Returns the helper's result unchanged.
			return CompositeService.GetTenorDatas( uris,  rangeUri);
		}

		/// <summary>
		/// Batch tenor write handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetTenorDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] objs)
		{
			// objs is passed on as the helper's data array.
			CompositeService.SetTenorDatas( uris,  objs);
		}

		// Delete a set of veldelia datas on the server
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void DeleteNormeZas(string[] uris)
		{
			// The helper performs the batch delete.
			CompositeService.DeleteNormeZas( uris);
		}

		
		// PROPERTIES
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.DataProperty[] GetNormeZaProperties(string uri)
		{
			// Even this single-uri read goes through the helper, not through Invoke.
			return CompositeService.GetNormeZaProperties( uri);
		}

		
		/// <summary>
		/// Batch generic read handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.NormeZa[] GetNormeZas(string[] uris, string rangeUri)
		{
			// The uris share one rangeUri.
			return CompositeService.GetNormeZas( uris,  rangeUri);
		}

		// Read the serialized version of the data - most effective way to retrieve a full set of data.
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public string GetNormeZasAsJson(string[] uris, string rangeUri)
		{
			// Returns the helper's JSON text as a plain string.
			return CompositeService.GetNormeZasAsJson( uris,  rangeUri);
		}

		
		/// <summary>
		/// Batch generic write handed to the helper.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public void SetNormeZas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas)
		{
			// The uris and normeZas arrays are forwarded unchanged.
			CompositeService.SetNormeZas( uris,  normeZas);
		}

		
		/// <summary>
		/// The wire element is partitionStructuredSeriesData, with no child elements.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="partitionStructuredSeriesData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="partitionStructuredSeriesDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void PartitionStructuredSeriesData()
		{
			// An empty argument array, because the method declares no parameters.
			Invoke("PartitionStructuredSeriesData", new object[0]);
		}

		// Write a set of normeza statuses on the servers
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setNormeZaStatuses", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setNormeZaStatusesResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetNormeZaStatuses(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// The plural "Statuses" on a single uri is sent directly, unlike
			// SetNormeZasStatuses.
			Invoke("SetNormeZaStatuses", new object[] {
															uri,
															normeZa});
		}

		// FORMULAS

		// Read the formula data by formula and range
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getNormeZaForFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNormeZaForFormulaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.NormeZa GetNormeZaForFormula(string formula, string rangeUri)
		{
			// Sends the formula text and rangeUri, in that order.
			object[] results = Invoke("GetNormeZaForFormula", new object[] {
															 formula,
															 rangeUri});
			// Casts the first response element to NormeZa.
			return ((ObteTo.DataLibrary.NormeZa)(results[0]));
		}

		// TENORS	
		
		// Reads a tenor's data 
		
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTenorData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getTenorDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.NormeZa GetTenorData(string uri, string rangeUri)
		{
			// Sends uri and rangeUri, in that order.
			object[] results = Invoke("GetTenorData", new object[] {
				uri, rangeUri});
			// Casts the first response element to NormeZa.
			return ((ObteTo.DataLibrary.NormeZa)(results[0]));
		}

		// Write a tenor data
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="setTenorData", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setTenorDataResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetTenorData(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// The wire element is setTenorData, with uri and data children.
			Invoke("SetTenorData", new object[] {
															uri,
															normeZa});
		}

		// GENERIC DATA PROCEDURES
		
		// Delete a normeza on the server
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="deleteNormeZa", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteNormeZaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void DeleteNormeZa(string uri)
		{
			// The single uri is the only argument sent.
			Invoke("DeleteNormeZa", new object[] {
				uri});
		}

		// Read the data for the NormeZa 
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getNormeZa", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNormeZaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.NormeZa GetNormeZa(string uri, string rangeUri)
		{
			// Sends uri and rangeUri, in that order.
			object[] results = Invoke("GetNormeZa", new object[] {
															uri, rangeUri});
			// Casts the first response element to NormeZa; null stays null.
			return ((ObteTo.DataLibrary.NormeZa)(results[0]));
		}
		
		// This function can be used to retrieve the content of the NormeZa as a Json encoded string. This function exist because arrays
		// of complex objects are not well supported by web-service implementation (Please note that this function do not return directly a 
		// json object by instead a plain string that is the Json representation of the object).
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getNormeZaAsJson", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNormeZaAsJsonResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetNormeZaAsJson(string uri, string rangeUri)
		{
			// Same arguments as GetNormeZa; only the result type differs.
			object[] results = Invoke("GetNormeZaAsJson", new object[] {
															uri, rangeUri});
			// Casts to string; the JSON inside is not checked here.
			return ((string)(results[0]));
		}

		// Write any data implementation of a NormeZa (i.e MatrixData, CurveData etc..)
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="setNormeZa", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setNormeZaResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void SetNormeZa(string uri, ObteTo.DataLibrary.NormeZa normeZa)
		{
			// Sends the uri and the NormeZa. Derived data types reach the wire through the XML
			// serializer.
			Invoke("SetNormeZa", new object[] {
															uri,
															normeZa});
		}
		
		// SPECIFIC
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public ObteTo.DataLibrary.FunctionInfo[] GetFunctionInfos()
		{
			// Parameterless read handed to the helper.
			return CompositeService.GetFunctionInfos();
		}
		
		// Return all the names of the resources with a specified data class
		[System.Web.Services.Protocols.SoapDocumentMethod(Use=System.Web.Services.Description.SoapBindingUse.Literal)]
		public string[] GetResources(int dataClass)
		{
			// The int dataClass code is passed unchanged.
			return CompositeService.GetResources( dataClass);
		}
		
		// Delete a resource of a given mimetype in a repository
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteResource", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteResourceResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void DeleteResource(int dataClass, string resourceName)
		{
			// dataClass is boxed into the object array next to resourceName.
			Invoke("DeleteResource", new object[] {
				dataClass, resourceName});
		}
		
		// Create a resource of a given mimetype in a repository
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createResource", RequestNamespace="http://www.lorvidex.com", ResponseElementName="createResourceResponse", ResponseNamespace="http://www.lorvidex.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public void CreateResource(int dataClass, string resourceName)
		{
			// Same argument layout as DeleteResource: dataClass, then resourceName.
			Invoke("CreateResource", new object[] {
				dataClass, resourceName});
		}

		/// <summary>
		/// Never hides this accessor from IntelliSense completely. It is internal, so it is visible
		/// only inside this assembly.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		internal IDataCompositeService CompositeService
		{
			// Every read goes through CompositeAPI, so the first read creates the helper.
			get
			{
				// The cast assumes that both helper classes implement IDataCompositeService. Any
				// other type would throw InvalidCastException here.
				return ((IDataCompositeService)(CompositeAPI));
			}
		}

		/// <summary>
		/// Lazily built helper. The rest of the class reaches it through CompositeService.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			// Returns the cached helper when there is one, and otherwise creates and stores one.
			get
			{
				// Checking the cache first means Is5X is read only when a helper has to be built.
				if (_CompositeAPI != null)
				{
					return _CompositeAPI;
				}
				// Is5X decides which of the two helper classes is created. A later change to Is5X
				// has no effect until ResetCompositeAPI clears the cache.
				if (Is5X)
				{
					// The helper receives this proxy.
					_CompositeAPI = new DataCompositeService2(this);
				}
				else
				{
					// Taken whenever Is5X is false.
					_CompositeAPI = new DataCompositeService1(this);
				}
				// Returns the newly stored helper.
				return _CompositeAPI;
			}
		}

		/// <summary>
		/// Reports whether a helper exists, without creating one.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI
		{
			// Unlike CompositeAPI, reading this never builds a helper.
			get
			{
				// It is false before first use and after a reset.
				return _CompositeAPI != null;
			}
		}

		/// <summary>
		/// Releases the cached helper, so the next CompositeService access rebuilds it and reads
		/// Is5X again.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			// Calling this when no helper exists does nothing, so repeated calls do no harm.
			if (_CompositeAPI == null)
			{
				return;
			}

			// The helper is disposed before the cache is cleared, so it is released rather than
			// just dropped.
			_CompositeAPI.Dispose();
			// Clearing the field is what makes the CompositeAPI getter build a fresh helper.
			_CompositeAPI = null;
		}

		/// <summary>
		/// The base class is built with no server information.
		/// </summary>
		public DataActionsService() : base()
		{
			// The default address is a local server on port 80, using the CONTEXT_PATH path.
			Url = "http://localhost:80/gdm-ws/DataActionsService";
		}

		/// <summary>
		/// Takes a complete service address.
		/// </summary>
		public DataActionsService(string serverUrl) : base()
		{
			// serverUrl is stored as given, without appending CONTEXT_PATH.
			Url = serverUrl;
		}

		/// <summary>
		/// The base class combines serverUri with CONTEXT_PATH.
		/// </summary>
		public DataActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH)
		{
		}

		/// <summary>
		/// For a service path other than CONTEXT_PATH.
		/// </summary>
		public DataActionsService(ServerUri serverUri, string service) : base(serverUri, service)
		{
		}
	}
}
