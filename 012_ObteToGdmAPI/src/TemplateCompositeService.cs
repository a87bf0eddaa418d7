/*
 * Two SOAP client classes expose the same template operations: listing templates and template
 * views, searching templates or their URIs by criteria with paging, and reading template property
 * values by id or by URI. Each method packs its arguments into an object array in parameter order
 * and passes it to the inherited Invoke together with its own C# method name. It then casts the
 * first result to the expected array type and substitutes an empty array for null. The two classes
 * differ only in the XML shape of arrays: TemplateCompositeService1 wraps them in one return
 * element, while TemplateCompositeService2 repeats a bare return element for each item.
 */
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Arrays are serialized wrapped. XmlArray("return") produces one return element that holds the
	/// items, so two templates read as
	/// &lt;return&gt;&lt;Template/&gt;&lt;Template/&gt;&lt;/return&gt;. String items are named
	/// JavaLangstring where XmlArrayItem says so.
	/// </summary>
	internal class TemplateCompositeService1 : ServiceAPI, ITemplateCompositeService, ICompositeService
	{
		[return: XmlArray("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getAllTemplates", ResponseElementName="getAllTemplatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public Template[] GetAllTemplates()
		{
			// The name passed to Invoke is the C# method name, not the getAllTemplates element
			// name; the element name on the wire comes from RequestElementName in the attribute
			// above. An empty argument array is sent because the operation takes no parameters.
			object[] results = base.Invoke("GetAllTemplates", new object[0]);
			// A null first result becomes a zero-length array, so callers get an empty array
			// instead of null. A first result of any other type makes the cast throw.
			return (Template[])results[0] ?? new Template[0];
		}

		[return: XmlArray("return")]
		[return: XmlArrayItem("JavaLangstring")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="searchTemplateURIs", ResponseElementName="searchTemplateURIsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public string[] SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize)
		{
			// The arguments must stay in parameter order. Page and pageSize go out unchanged, so
			// nothing here rejects zero or negative values.
			object[] results = base.Invoke("SearchTemplateUris", new object[]
			{
				criteria,
				page,
				pageSize
			});
			return (string[])results[0] ?? new string[0];
		}

		[return: XmlArray("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="searchTemplates", ResponseElementName="searchTemplatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public TemplateInfo[] SearchTemplates(TemplateSearchCriteria criteria, int page, int pageSize)
		{
			object[] results = base.Invoke("SearchTemplates", new object[]
			{
				criteria,
				page,
				pageSize
			});
			return (TemplateInfo[])results[0] ?? new TemplateInfo[0];
		}

		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertiesValuesForUri", ResponseElementName="getTemplatePropertiesValuesForUriResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: XmlArray("return")]
		public NodeItem[] GetTemplatePropertiesValuesForUri(string uri, [XmlArrayItem("JavaLangstring")] string[] propertyNames)
		{
			// Because of the XmlArrayItem on the parameter, propertyNames is sent as a wrapped
			// list of JavaLangstring items. The array reaches Invoke exactly as the caller passed
			// it.
			object[] results = base.Invoke("GetTemplatePropertiesValuesForUri", new object[]
			{
				uri,
				propertyNames
			});
			return (NodeItem[])results[0] ?? new NodeItem[0];
		}

		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertiesValues", ResponseElementName="getTemplatePropertiesValuesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: XmlArray("return")]
		public NodeItem[] GetTemplatePropertiesValues(int templateId, [XmlArrayItem("JavaLangstring")] string[] propertyNames)
		{
			// This follows the same flow as GetTemplatePropertiesValuesForUri, except that the
			// template is chosen by integer id instead of by URI.
			object[] results = base.Invoke("GetTemplatePropertiesValues", new object[]
			{
				templateId,
				propertyNames
			});
			return (NodeItem[])results[0] ?? new NodeItem[0];
		}

		[return: XmlArray("return")]
		[return: XmlArrayItem("JavaLangstring")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertyValues", ResponseElementName="getTemplatePropertyValuesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public string[] GetTemplatePropertyValues(int templateId, string propertyName)
		{
			// It takes a single property name rather than an array and returns that property's
			// values as a wrapped list of JavaLangstring items.
			object[] results = base.Invoke("GetTemplatePropertyValues", new object[]
			{
				templateId,
				propertyName
			});
			return (string[])results[0] ?? new string[0];
		}

		[return: XmlArray("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getAllTemplateViews", ResponseElementName="getAllTemplateViewsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public TemplateView[] GetAllTemplateViews()
		{
			object[] results = base.Invoke("GetAllTemplateViews", new object[0]);
			return (TemplateView[])results[0] ?? new TemplateView[0];
		}

		/// <summary>
		/// The ServiceAPI argument is handed straight to the base constructor, and this class
		/// declares no fields of its own.
		/// </summary>
		public TemplateCompositeService1(ServiceAPI service) : base(service)
		{
		}
	}
	/// <summary>
	/// These are the same operations as in TemplateCompositeService1, but XmlElement("return")
	/// drops the wrapper. Each item is its own return element, so two templates arrive as
	/// &lt;return/&gt;&lt;return/&gt;, and string arrays carry no JavaLangstring item names.
	/// </summary>
	internal class TemplateCompositeService2 : ServiceAPI, ITemplateCompositeService, ICompositeService
	{
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getAllTemplates", ResponseElementName="getAllTemplatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: XmlElement("return")]
		public Template[] GetAllTemplates()
		{
			object[] results = base.Invoke("GetAllTemplates", new object[0]);
			return (Template[])results[0] ?? new Template[0];
		}

		[return: XmlElement("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="searchTemplateURIs", ResponseElementName="searchTemplateURIsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public string[] SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize)
		{
			object[] results = base.Invoke("SearchTemplateUris", new object[]
			{
				criteria,
				page,
				pageSize
			});
			return (string[])results[0] ?? new string[0];
		}

		[return: XmlElement("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="searchTemplates", ResponseElementName="searchTemplatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public TemplateInfo[] SearchTemplates(TemplateSearchCriteria criteria, int page, int pageSize)
		{
			object[] results = base.Invoke("SearchTemplates", new object[]
			{
				criteria,
				page,
				pageSize
			});
			return (TemplateInfo[])results[0] ?? new TemplateInfo[0];
		}

		[return: XmlElement("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertiesValuesForUri", ResponseElementName="getTemplatePropertiesValuesForUriResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public NodeItem[] GetTemplatePropertiesValuesForUri(string uri, [XmlElement] string[] propertyNames)
		{
			// With a bare [XmlElement] on the parameter, each property name becomes a separate
			// element named after the parameter, propertyNames, rather than an item inside a
			// wrapped list.
			object[] results = base.Invoke("GetTemplatePropertiesValuesForUri", new object[]
			{
				uri,
				propertyNames
			});
			return (NodeItem[])results[0] ?? new NodeItem[0];
		}

		[return: XmlElement("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertiesValues", ResponseElementName="getTemplatePropertiesValuesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public NodeItem[] GetTemplatePropertiesValues(int templateId, [XmlElement] string[] propertyNames)
		{
			object[] results = base.Invoke("GetTemplatePropertiesValues", new object[]
			{
				templateId,
				propertyNames
			});
			return (NodeItem[])results[0] ?? new NodeItem[0];
		}

		[return: XmlElement("return")]
		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getTemplatePropertyValues", ResponseElementName="getTemplatePropertyValuesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public string[] GetTemplatePropertyValues(int templateId, string propertyName)
		{
			// The same single-name lookup as in the first class applies here. Only the returned
			// strings differ: they arrive as repeated return elements instead of JavaLangstring
			// items.
			object[] results = base.Invoke("GetTemplatePropertyValues", new object[]
			{
				templateId,
				propertyName
			});
			return (string[])results[0] ?? new string[0];
		}

		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName="getAllTemplateViews", ResponseElementName="getAllTemplateViewsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: XmlElement("return")]
		public TemplateView[] GetAllTemplateViews()
		{
			object[] results = base.Invoke("GetAllTemplateViews", new object[0]);
			// In every method of both classes, null becomes an empty array. Each method reads
			// results[0], so Invoke must return an array with at least one element.
			return (TemplateView[])results[0] ?? new TemplateView[0];
		}

		/// <summary>
		/// This mirrors the first class's constructor: the ServiceAPI goes to the base constructor
		/// and nothing else is set.
		/// </summary>
		public TemplateCompositeService2(ServiceAPI service) : base(service)
		{
		}
	}
}
