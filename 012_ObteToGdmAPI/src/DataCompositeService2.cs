/*
 * A SOAP client proxy for curve, matrix, tenor and NormeZa data. Each public method boxes its
 * arguments, in parameter order, into an object array and passes them to the inherited Invoke
 * together with a string that repeats the method's own C# name. The SoapDocumentMethod attribute
 * sets the camel-cased request and response element names and the namespace used on the wire.
 * Methods that return arrays cast element 0 of Invoke's result and replace a null there with an
 * empty array, while the void setters discard what Invoke returns. No fields are declared, so
 * nothing carries over between calls at this level.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// All behaviour is inherited apart from these wrappers. Each method depends on the base Invoke
    /// to send the call and decode the reply.
    /// </summary>
    internal class DataCompositeService2 : ServiceAPI, IDataCompositeService, ICompositeService
    {
        /// <summary>
        /// The empty first attribute argument leaves the SOAP action blank. The wire element name
        /// comes from RequestElementName, not from the string passed to Invoke, so renaming the
        /// method means changing that string separately.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAggregatedCurveDatas", ResponseElementName = "getAggregatedCurveDatasResponse")]
        [return: XmlElement("return")]
        public AggregatedCurveData[] GetAggregatedCurveDatas([XmlElement] string[] uris)
        {
            // The result of Invoke is cast to object[] and element 0 is taken before ?? runs. A
            // null element therefore becomes an empty AggregatedCurveData array, but a null
            // overall result or a wrongly typed element throws instead.
            return (AggregatedCurveData[])((object[])Invoke("GetAggregatedCurveDatas", new object[1]
            {
              uris
            }))[0] ?? new AggregatedCurveData[0];
        }

        /// <summary>
        /// With [XmlElement] on each array, items are written as repeated sibling elements with no
        /// wrapper. For example, uris {"a","b"} becomes two uris elements next to each other.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setAggregatedCurveDatas", ResponseElementName = "setAggregatedCurveDatasResponse")]
        public void SetAggregatedCurveDatas([XmlElement] string[] uris, [XmlElement] AggregatedCurveData[] aggregatedCurveDatas, [XmlElement] string[] processLogs, [XmlElement] string[] reasons)
        {
            // The argument array is positional, so its order must match the parameter order. The
            // four arrays are sent as given, and nothing here checks that their lengths agree.
            Invoke("SetAggregatedCurveDatas", new object[4]{
              uris,
              aggregatedCurveDatas,
              processLogs,
              reasons});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setVeldeliaOptionDatas", ResponseElementName = "setVeldeliaOptionDatasResponse")]
        public void SetVeldeliaOptionDatas([XmlElement] string[] uris, [XmlElement] NormeZa[] normeZas)
        {
            // Only uris and NormeZa items are sent. The Veldelia curve and matrix setters also
            // carry process logs and reasons.
            Invoke("SetVeldeliaOptionDatas", new object[2]{
              uris,
              normeZas});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixDatas", ResponseElementName = "getMatrixDatasResponse")]
        [return: XmlElement("return")]
        public MatrixData[] GetMatrixDatas([XmlElement] string[] uris)
        {
            // This follows the same slot-0 cast and empty-array fallback as
            // GetAggregatedCurveDatas. A null element 0 reaches the caller as a MatrixData array
            // of Length 0.
            return (MatrixData[])((object[])Invoke("GetMatrixDatas", new object[1]
            {
              uris
            }))[0] ?? new MatrixData[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setVeldeliaMatrixDatas", ResponseElementName = "setVeldeliaMatrixDatasResponse")]
        public void SetVeldeliaMatrixDatas([XmlElement] string[] uris, [XmlElement] NormeZa[] normeZas, [XmlElement] string[] processLogs, [XmlElement] string[] reasons)
        {
            // Same four-part shape as SetVeldeliaCurveDatas. The process logs and reasons travel
            // alongside the data arrays, and the proxy sends them unchanged.
            Invoke("SetVeldeliaMatrixDatas", new object[4]{
              uris,
              normeZas,
              processLogs,
              reasons});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setMatrixDatas", ResponseElementName = "setMatrixDatasResponse")]
        public void SetMatrixDatas([XmlElement] string[] uris, [XmlElement] MatrixData[] matrixDatas)
        {
            // Only the uris and the matrix data are sent here. Unlike SetVeldeliaMatrixDatas, no log
            // or reason arrays are included.
            Invoke("SetMatrixDatas", new object[2]{
              uris,
              matrixDatas});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveDatas", ResponseElementName = "getCurveDatasResponse")]
        [return: XmlElement("return")]
        public CurveData[] GetCurveDatas([XmlElement] string[] uris)
        {
            // A null element 0 becomes an empty CurveData array, so callers can loop over the
            // result without a null check.
            return (CurveData[])((object[])Invoke("GetCurveDatas", new object[1]
            {
              uris
            }))[0] ?? new CurveData[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setVeldeliaCurveDatas", ResponseElementName = "setVeldeliaCurveDatasResponse")]
        public void SetVeldeliaCurveDatas([XmlElement] string[] uris, [XmlElement] NormeZa[] normeZas, [XmlElement] string[] processLogs, [XmlElement] string[] reasons)
        {
            // This call carries NormeZa items, while SetCurveDatas below carries CurveData items.
            // Both send the same logs and reasons arrays.
            Invoke("SetVeldeliaCurveDatas", new object[4]{
              uris,
              normeZas,
              processLogs,
              reasons});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setCurveDatas", ResponseElementName = "setCurveDatasResponse")]
        public void SetCurveDatas([XmlElement] string[] uris, [XmlElement] CurveData[] curveDatas, [XmlElement] string[] processLogs, [XmlElement] string[] reasons)
        {
            // The shape matches SetAggregatedCurveDatas, with CurveData items in the second slot.
            Invoke("SetCurveDatas", new object[4]{
              uris,
              curveDatas,
              processLogs,
              reasons});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "partitionStructuredSeriesForUris", ResponseElementName = "partitionStructuredSeriesForUrisResponse")]
        public void PartitionStructuredSeriesForUris([XmlElement] string[] uris)
        {
            // Only the uris are sent. The value returned by Invoke is dropped, so the caller
            // receives nothing back.
            Invoke("PartitionStructuredSeriesForUris", new object[1]
            {
              uris
            });
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setNormeZasStatuses", ResponseElementName = "setNormeZasStatusesResponse")]
        public void SetNormeZasStatuses([XmlElement] string[] uris, [XmlElement] NormeZa[] normeZas)
        {
            // The payload type is the same as in SetNormeZas, but the request is sent under its
            // own operation name.
            Invoke("SetNormeZasStatuses", new object[2]{
              uris,
              normeZas});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getNormeZasForFormulas", ResponseElementName = "getNormeZasForFormulasResponse")]
        [return: XmlElement("return")]
        public NormeZa[] GetNormeZasForFormulas([XmlElement] string[] formulas, string rangeUri)
        {
            // Formulas are sent in place of uris, and the NormeZa results use the same empty-array
            // fallback.
            return (NormeZa[])((object[])Invoke("GetNormeZasForFormulas", new object[2]
            {
              formulas,
              rangeUri
            }))[0] ?? new NormeZa[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorDatas", ResponseElementName = "getTenorDatasResponse")]
        [return: XmlElement("return")]
        public NormeZa[] GetTenorDatas([XmlElement] string[] uris, string rangeUri)
        {
            // The element type matches the objs parameter of SetTenorDatas, so results can be
            // passed back to that method unchanged.
            return (NormeZa[])((object[])Invoke("GetTenorDatas", new object[2]
            {
              uris,
              rangeUri
            }))[0] ?? new NormeZa[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setTenorDatas", ResponseElementName = "setTenorDatasResponse")]
        public void SetTenorDatas([XmlElement] string[] uris, [XmlElement] NormeZa[] objs)
        {
            Invoke("SetTenorDatas", new object[2]{
              uris,
              objs});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteNormeZas", ResponseElementName = "deleteNormeZasResponse")]
        public void DeleteNormeZas([XmlElement] string[] uris)
        {
            // Only the identifying uris are sent, and no result is returned.
            Invoke("DeleteNormeZas", new object[1]
            {
              uris
            });
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getNormeZaProperties", ResponseElementName = "getNormeZaPropertiesResponse")]
        [return: XmlElement("return")]
        public DataProperty[] GetNormeZaProperties(string uri)
        {
            // A single uri is sent here rather than an array. The DataProperty results still fall
            // back to an empty array when element 0 is null.
            return (DataProperty[])((object[])Invoke("GetNormeZaProperties", new object[1]
            {
              uri
            }))[0] ?? new DataProperty[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getNormeZas", ResponseElementName = "getNormeZasResponse")]
        [return: XmlElement("return")]
        public NormeZa[] GetNormeZas([XmlElement] string[] uris, string rangeUri)
        {
            // This returns the same type as GetNormeZasAsJson, decoded into NormeZa objects
            // instead of text.
            return (NormeZa[])((object[])Invoke("GetNormeZas", new object[2]
            {
              uris,
              rangeUri
            }))[0] ?? new NormeZa[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getNormeZasAsJson", ResponseElementName = "getNormeZasAsJsonResponse")]
        [return: XmlElement("return")]
        public string GetNormeZasAsJson([XmlElement] string[] uris, string rangeUri)
        {
            // There is no ?? fallback here, so a null element 0 comes back as null rather than an
            // empty string. The text is returned exactly as received, and this proxy does no JSON
            // parsing.
            return (string)((object[])Invoke("GetNormeZasAsJson", new object[2]
            {
              uris,
              rangeUri
            }))[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setNormeZas", ResponseElementName = "setNormeZasResponse")]
        public void SetNormeZas([XmlElement] string[] uris, [XmlElement] NormeZa[] normeZas)
        {
            // The two arrays are sent side by side, and any pairing between their items is left to
            // the service.
            Invoke("SetNormeZas", new object[2]{
              uris,
              normeZas});
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getFunctionInfos", ResponseElementName = "getFunctionInfosResponse")]
        [return: XmlElement("return")]
        public FunctionInfo[] GetFunctionInfos()
        {
            // An empty argument array is sent because the operation takes no parameters, and the
            // result is still read from slot 0.
            return (FunctionInfo[])((object[])Invoke("GetFunctionInfos", new object[0]))[0] ?? new FunctionInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getResources", ResponseElementName = "getResourcesResponse")]
        [return: XmlElement("return")]
        public string[] GetResources(int dataClass)
        {
            // dataClass is boxed into the argument array. Which resources each value selects is
            // decided by the service.
            return (string[])((object[])Invoke("GetResources", new object[1]
            {
              dataClass
            }))[0] ?? new string[0];
        }

        /// <summary>
        /// The given ServiceAPI is passed to the base constructor, and ServiceAPI decides what is
        /// taken from it.
        /// </summary>
        public DataCompositeService2(ServiceAPI service) : base(service)
        {
        }
    }
}
