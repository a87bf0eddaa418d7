/*
 * SOAP proxy for reading and writing aggregated curve, curve, matrix, tenor and NormeZa data,
 * passing arrays of URIs. Getters return typed arrays or a JSON string. Setters send the URIs
 * together with payload arrays, and some also send process logs and reasons. Every method boxes
 * its arguments in parameter order into an object array and hands it, with a string equal to its
 * own name, to the inherited Invoke. Getters cast element 0 of the reply, and every array getter
 * replaces null with an empty array. Setters discard what Invoke returns, and the class keeps no
 * state of its own, so calls can come in any order.
 */
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.API
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    /// <summary>
    /// Derives from ServiceAPI, which supplies the Invoke used by every method, and implements
    /// IDataCompositeService and ICompositeService. Being internal, it can be created only inside
    /// this assembly.
    /// </summary>
    internal class DataCompositeService1 : ServiceAPI, IDataCompositeService, ICompositeService
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
	{

		[SoapDocumentMethodAttribute("", RequestElementName = "getAggregatedCurveDatas", ResponseElementName = "getAggregatedCurveDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public AggregatedCurveData[] GetAggregatedCurveDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris
		)
		{
			// Each URI is written in its own JavaLangstring item element inside the uris wrapper.
			// If element 0 of the reply is null, the caller gets an empty AggregatedCurveData
			// array, never null.
			return ((AggregatedCurveData[])((object[])Invoke(
				"GetAggregatedCurveDatas",
				new object[] {
					uris
				}
			))[0])
			?? new AggregatedCurveData[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setAggregatedCurveDatas", ResponseElementName = "setAggregatedCurveDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetAggregatedCurveDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			AggregatedCurveData[] aggregatedCurveDatas,
			[XmlArrayItem("JavaLangstring")] string[] processLogs,
			[XmlArrayItem("JavaLangstring")] string[] reasons
		)
		{
			// The four arrays go into the argument array in parameter order: URIs, data, process
			// logs, reasons. No length check is made on this side, and Invoke's return value is
			// not used because the operation returns nothing.
			Invoke(
				"SetAggregatedCurveDatas",
				new object[] {
					uris,
					aggregatedCurveDatas,
					processLogs,
					reasons
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setVeldeliaOptionDatas", ResponseElementName = "setVeldeliaOptionDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetVeldeliaOptionDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] normeZas
		)
		{
			// Only URIs and NormeZa objects are sent, with no process logs or reasons, unlike
			// SetVeldeliaCurveDatas and SetVeldeliaMatrixDatas.
			Invoke(
				"SetVeldeliaOptionDatas",
				new object[] {
					uris,
					normeZas
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getMatrixDatas", ResponseElementName = "getMatrixDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public MatrixData[] GetMatrixDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris
		)
		{
			// Element 0 of the reply is cast to MatrixData[], and a reply of any other type throws
			// InvalidCastException. A null reply becomes an empty array.
			return ((MatrixData[])((object[])Invoke(
				"GetMatrixDatas",
				new object[] {
					uris
				}
			))[0])
			?? new MatrixData[0];
		}

		/// <summary>
		/// Same four-array shape as SetCurveDatas, with the data typed as NormeZa rather than
		/// MatrixData.
		/// </summary>
		[SoapDocumentMethodAttribute("", RequestElementName = "setVeldeliaMatrixDatas", ResponseElementName = "setVeldeliaMatrixDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetVeldeliaMatrixDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] normeZas,
			[XmlArrayItem("JavaLangstring")] string[] processLogs,
			[XmlArrayItem("JavaLangstring")] string[] reasons
		)
		{
			Invoke(
				"SetVeldeliaMatrixDatas",
				new object[] {
					uris,
					normeZas,
					processLogs,
					reasons
				}
			);
		}

		/// <summary>
		/// SetMatrixDatas takes only uris and data. It has no processLogs or reasons, unlike
		/// SetVeldeliaMatrixDatas.
		/// </summary>
		[SoapDocumentMethodAttribute("", RequestElementName = "setMatrixDatas", ResponseElementName = "setMatrixDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetMatrixDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			MatrixData[] matrixDatas
		)
		{
			// The result of Invoke is discarded, since the operation declares no return value.
			Invoke(
				"SetMatrixDatas",
				new object[] {
					uris,
					matrixDatas
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getCurveDatas", ResponseElementName = "getCurveDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public CurveData[] GetCurveDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris
		)
		{
			// Takes URIs only, whereas SetCurveDatas also sends process logs and reasons. A null
			// reply becomes an empty CurveData array.
			return ((CurveData[])((object[])Invoke(
				"GetCurveDatas",
				new object[] {
					uris
				}
			))[0])
			?? new CurveData[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setVeldeliaCurveDatas", ResponseElementName = "setVeldeliaCurveDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetVeldeliaCurveDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] normeZas,
			[XmlArrayItem("JavaLangstring")] string[] processLogs,
			[XmlArrayItem("JavaLangstring")] string[] reasons
		)
		{
			// Has the same four-array layout as SetCurveDatas, but the payload is typed as
			// NormeZa. Invoke's result is not used.
			Invoke(
				"SetVeldeliaCurveDatas",
				new object[] {
					uris,
					normeZas,
					processLogs,
					reasons
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setCurveDatas", ResponseElementName = "setCurveDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetCurveDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			CurveData[] curveDatas,
			[XmlArrayItem("JavaLangstring")] string[] processLogs,
			[XmlArrayItem("JavaLangstring")] string[] reasons
		)
		{
			// The CurveData payload goes second, between the URIs and the process logs, matching
			// the parameter order.
			Invoke(
				"SetCurveDatas",
				new object[] {
					uris,
					curveDatas,
					processLogs,
					reasons
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "partitionStructuredSeriesForUris", ResponseElementName = "partitionStructuredSeriesForUrisResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void PartitionStructuredSeriesForUris(
			[XmlArrayItem("JavaLangstring")] string[] uris
		)
		{
			// Sends just the URI array and returns nothing. Any value Invoke produces is dropped.
			Invoke(
				"PartitionStructuredSeriesForUris",
				new object[] {
					uris
				}
			);
		}

		/// <summary>
		/// Statuses travel inside NormeZa objects, so the whole objects are sent even when only
		/// the status is meant to change.
		/// </summary>
		[SoapDocumentMethodAttribute("", RequestElementName = "setNormeZasStatuses", ResponseElementName = "setNormeZasStatusesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetNormeZasStatuses(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] normeZas
		)
		{
			// The URIs go first and the NormeZa objects second, the same two-array shape as
			// SetNormeZas and SetTenorDatas.
			Invoke(
				"SetNormeZasStatuses",
				new object[] {
					uris,
					normeZas
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getNormeZasForFormulas", ResponseElementName = "getNormeZasForFormulasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public NormeZa[] GetNormeZasForFormulas(
			[XmlArrayItem("JavaLangstring")] string[] formulas,
			string rangeUri
		)
		{
			// The formulas are sent as JavaLangstring items, followed by rangeUri as a single
			// element. A null reply becomes an empty NormeZa array.
			return ((NormeZa[])((object[])Invoke(
				"GetNormeZasForFormulas",
				new object[] {
					formulas,
					rangeUri
				}
			))[0])
			?? new NormeZa[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getTenorDatas", ResponseElementName = "getTenorDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public NormeZa[] GetTenorDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			string rangeUri
		)
		{
			// Has the same argument shape as GetNormeZas and GetNormeZasForFormulas: a URI array
			// followed by one rangeUri string.
			return ((NormeZa[])((object[])Invoke(
				"GetTenorDatas",
				new object[] {
					uris,
					rangeUri
				}
			))[0])
			?? new NormeZa[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setTenorDatas", ResponseElementName = "setTenorDatasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetTenorDatas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] objs
		)
		{
			// objs holds the NormeZa payload and follows the URIs in the argument array.
			Invoke(
				"SetTenorDatas",
				new object[] {
					uris,
					objs
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "deleteNormeZas", ResponseElementName = "deleteNormeZasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void DeleteNormeZas(
			[XmlArrayItem("JavaLangstring")] string[] uris
		)
		{
			// Only a URI array is sent. No payload goes with it and no result is returned.
			Invoke(
				"DeleteNormeZas",
				new object[] {
					uris
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getNormeZaProperties", ResponseElementName = "getNormeZaPropertiesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public DataProperty[] GetNormeZaProperties(
			string uri
		)
		{
			// Takes one uri as a plain string rather than an array, so no JavaLangstring item name
			// applies. A null reply becomes an empty DataProperty array.
			return ((DataProperty[])((object[])Invoke(
				"GetNormeZaProperties",
				new object[] {
					uri
				}
			))[0])
			?? new DataProperty[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getNormeZas", ResponseElementName = "getNormeZasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public NormeZa[] GetNormeZas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			string rangeUri
		)
		{
			// Takes the same arguments as GetNormeZasAsJson, but the reply is cast to NormeZa[]. A
			// null reply becomes an empty array.
			return ((NormeZa[])((object[])Invoke(
				"GetNormeZas",
				new object[] {
					uris,
					rangeUri
				}
			))[0])
			?? new NormeZa[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getNormeZasAsJson", ResponseElementName = "getNormeZasAsJsonResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlElement("return")]
		public string GetNormeZasAsJson(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			string rangeUri
		)
		{
			// The return value is a single string read from an element named return (XmlElement
			// rather than XmlArray). Unlike the array getters, there is no fallback here, so a
			// null element 0 reaches the caller as null.
			return ((string)((object[])Invoke(
				"GetNormeZasAsJson",
				new object[] {
					uris,
					rangeUri
				}
			))[0]);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "setNormeZas", ResponseElementName = "setNormeZasResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		public void SetNormeZas(
			[XmlArrayItem("JavaLangstring")] string[] uris,
			NormeZa[] normeZas
		)
		{
			// URIs come first, then the NormeZa objects, in the same two-array shape as
			// SetNormeZasStatuses.
			Invoke(
				"SetNormeZas",
				new object[] {
					uris,
					normeZas
				}
			);
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getFunctionInfos", ResponseElementName = "getFunctionInfosResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FunctionInfo[] GetFunctionInfos()
		{
			// The operation takes no parameters, so an empty argument array is passed. A null
			// reply becomes an empty FunctionInfo array.
			return ((FunctionInfo[])((object[])Invoke(
				"GetFunctionInfos",
				new object[0]
			))[0])
			?? new FunctionInfo[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getResources", ResponseElementName = "getResourcesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		[return: XmlArrayItem("JavaLangstring")]
		public string[] GetResources(
			int dataClass
		)
		{
			// dataClass is boxed as the only argument. Each returned string is read from a
			// JavaLangstring item inside the return wrapper, and a null reply becomes an empty
			// array.
			return ((string[])((object[])Invoke(
				"GetResources",
				new object[] {
					dataClass
				}
			))[0])
			?? new string[0];
		}

        /// <summary>
        /// Passes the ServiceAPI to the base constructor. The class adds no setup of its own.
        /// </summary>
        public DataCompositeService1(ServiceAPI service) : base(service)
        {
        }
    }
}
