/*
 * SOAP proxy for the same contract operations as ContractActionsService1. It differs only in how
 * array parameters are serialized: each one is marked XmlElement, so its items are written as
 * repeated elements directly under the request element, with no wrapper. Every method boxes its
 * arguments in parameter order, calls the inherited Invoke with its own name as the operation
 * string, and casts element 0 of the reply. Each method replaces a null reply with an empty array.
 * No state is kept between calls.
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
    /// Implements the same IContractActionsService and ICompositeService as
    /// ContractActionsService1, so either class can stand behind those interfaces. Only the wire
    /// shape of array arguments differs between them.
    /// </summary>
    internal class ContractActionsService2 : ServiceAPI, IContractActionsService, ICompositeService
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
	{

		[SoapDocumentMethodAttribute("", RequestElementName = "getAvailableAbsoluteContracts", ResponseElementName = "getAvailableAbsoluteContractsResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetAvailableAbsoluteContracts(
			[XmlElement] FuturesContract[] contracts
		)
		{
			// With XmlElement, each FuturesContract is written as its own element named contracts,
			// rather than as items inside one contracts wrapper. A null reply element is turned
			// into an empty array.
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
			[XmlElement] CurveOnDate[] curveOnDates,
			int range
		)
		{
			// Only the array parameter carries XmlElement, and the int range is serialized as an
			// ordinary element. range is boxed into the argument array after curveOnDates, keeping
			// the parameter order.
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
			[XmlElement] FuturesContract[] contracts
		)
		{
			// The reply is read the same way as in the other methods: the cast to
			// FuturesContract[] throws on any other type, and an empty array replaces null.
			return ((FuturesContract[])((object[])Invoke(
				"GetExpiryDates",
				new object[] {
					contracts
				}
			))[0])
			?? new FuturesContract[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getContractExpiryDates", ResponseElementName = "getContractExpiryDatesResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetContractExpiryDates(
			[XmlElement] FuturesContract[] futuresContracts
		)
		{
			// futuresContracts items are written without a wrapper, each named after the
			// parameter.
			return ((FuturesContract[])((object[])Invoke(
				"GetContractExpiryDates",
				new object[] {
					futuresContracts
				}
			))[0])
			?? new FuturesContract[0];
		}

		[SoapDocumentMethodAttribute("", RequestElementName = "getAbsoluteContracts", ResponseElementName = "getAbsoluteContractsResponse", RequestNamespace = "http://www.marketdata.example", ResponseNamespace = "http://www.marketdata.example")]
		[return: XmlArray("return")]
		public FuturesContract[] GetAbsoluteContracts(
			[XmlElement] FuturesContract[] futuresContracts
		)
		{
			// This method is declared last here, but its attributes and call shape match
			// GetAbsoluteContracts in ContractActionsService1, apart from XmlElement.
			return ((FuturesContract[])((object[])Invoke(
				"GetAbsoluteContracts",
				new object[] {
					futuresContracts
				}
			))[0])
			?? new FuturesContract[0];
		}

        /// <summary>
        /// Hands the ServiceAPI to the base constructor. No further setup is done here.
        /// </summary>
        public ContractActionsService2(ServiceAPI service) : base(service)
        {
        }
    }
}
