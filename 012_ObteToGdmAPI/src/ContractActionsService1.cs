/*
 * Client-side SOAP proxy for queries that take and return FuturesContract and CurveOnDate arrays.
 * Each method boxes its parameters, in declaration order, into an object array and passes it to
 * the inherited Invoke along with a string equal to its own name. It then casts element 0 of the
 * returned array back to the declared array type, using an empty array in place of null. The
 * attributes set the camelCase request and response element names and the shared namespace used on
 * the wire. The class keeps no state of its own, so calls need no particular order.
 */
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    /// <summary>
    /// Internal, so only code in this assembly can create it. It gets Invoke from ServiceAPI and
    /// implements IContractActionsService and ICompositeService.
    /// </summary>
    internal class ContractActionsService1 : ServiceAPI, IContractActionsService, ICompositeService
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
	{

		[SoapDocumentMethodAttribute("", RequestElementName = "getAvailableAbsoluteContracts", ResponseElementName = "getAvailableAbsoluteContractsResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetAvailableAbsoluteContracts(
			FuturesContract[] contracts
		)
		{
			// The array parameter has no XmlElement attribute, so it is written as a single
			// wrapper element named contracts, with the items inside it. Invoke's result is
			// treated as an object array whose element 0 is the reply. A null reply becomes an
			// empty array. A null result array throws NullReferenceException at the indexer, and
			// an element of another type throws InvalidCastException.
			return ((FuturesContract[])((object[])Invoke(
				"GetAvailableAbsoluteContracts",
				new object[] {
					contracts
				}
			))[0])
			?? new FuturesContract[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getCurveDataForOnDates", ResponseElementName = "getCurveDataForOnDatesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public CurveOnDate[] GetCurveDataForOnDates(
			CurveOnDate[] curveOnDates,
			int range
		)
		{
			// The int range is boxed into the argument array after curveOnDates, in the same order
			// as the parameters.
			return ((CurveOnDate[])((object[])Invoke(
				"GetCurveDataForOnDates",
				new object[] {
					curveOnDates,
					range
				}
			))[0])
			?? new CurveOnDate[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getExpiryDates", ResponseElementName = "getExpiryDatesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetExpiryDates(
			FuturesContract[] contracts
		)
		{
			// The call shape matches GetAvailableAbsoluteContracts, so an empty array, never null,
			// reaches the caller when the reply element is null.
			return ((FuturesContract[])((object[])Invoke(
				"GetExpiryDates",
				new object[] {
					contracts
				}
			))[0])
			?? new FuturesContract[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getAbsoluteContracts", ResponseElementName = "getAbsoluteContractsResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetAbsoluteContracts(
			FuturesContract[] futuresContracts
		)
		{
			// Unlike the first two methods, the parameter here is named futuresContracts, so the
			// XmlSerializer default uses that name for the request's wrapper element.
			return ((FuturesContract[])((object[])Invoke(
				"GetAbsoluteContracts",
				new object[] {
					futuresContracts
				}
			))[0])
			?? new FuturesContract[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getContractExpiryDates", ResponseElementName = "getContractExpiryDatesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetContractExpiryDates(
			FuturesContract[] futuresContracts
		)
		{
			// GetContractExpiryDates follows the same single-array shape as GetAbsoluteContracts
			// and uses the same empty-array fallback.
			return ((FuturesContract[])((object[])Invoke(
				"GetContractExpiryDates",
				new object[] {
					futuresContracts
				}
			))[0])
			?? new FuturesContract[0];
		}

        /// <summary>
        /// Passes the given ServiceAPI to the base constructor, which decides what is taken from
        /// it. No further setup happens here.
        /// </summary>
        public ContractActionsService1(ServiceAPI service) : base(service)
        {
        }
    }
}
