/*
 * Client proxy for a SOAP service covering options, matrices, tenors, curves, versions, profiles,
 * models, model properties and model links. Each method packs its arguments into an object array
 * in parameter order and passes it, with the method's own name, to the Invoke it inherits. The
 * SoapDocumentMethod attribute on each method names the request and response wrapper elements and
 * their namespace. XmlElement attributes name the parameters and the "return" element. Methods
 * that return arrays take element 0 of the results and swap a null for a zero-length array of the
 * same type, while void methods drop the results entirely.
 */
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Implements both service interfaces with public methods that only forward to Invoke. It
    /// declares no fields, so it keeps no state between calls; anything a call depends on comes
    /// from the base class. Being internal, it can only be created inside this assembly, typically
    /// from an existing ServiceAPI.
    /// </summary>
    internal class ModelCompositeService2 : ServiceAPI, IModelCompositeService, ICompositeService
    {
        /// <summary>
        /// Hands the given ServiceAPI to the base constructor and does nothing more. Whatever the
        /// base keeps or shares from that instance decides how every call in this class is sent.
        /// </summary>
        public ModelCompositeService2(ServiceAPI service)
            : base(service)
        {
        }

        /// <summary>
        /// The empty first argument is the SOAPAction value. RequestElementName and
        /// ResponseElementName are the wire names of the wrapper elements, spelled camelCase with
        /// "URIs" capitalised. They are set independently of the C# method name, so renaming the
        /// method does not change what goes on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionTenorVersionsForURIs", ResponseElementName = "getOptionTenorVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionTenorVersion[] GetOptionTenorVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The ?? is applied to element 0 before the cast. When the service yields null, new
            // OptionTenorVersion[0] is substituted and the cast succeeds, so the caller sees
            // Length 0. If element 0 holds an object of another type, the cast throws
            // InvalidCastException instead.
            return (OptionTenorVersion[])(this.Invoke("GetOptionTenorVersionsForUris", new object[] {
                        uris})[0] ?? new OptionTenorVersion[0]);
        }

        /// <summary>
        /// XmlElement("ids") on an int array writes one sibling ids element per value, with no
        /// enclosing list element. For example, {3, 7} becomes two ids elements. Under that
        /// attribute a null array and an empty array both serialize as no ids elements at all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionTenorVersions", ResponseElementName = "getOptionTenorVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionTenorVersion[] GetOptionTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The string passed to Invoke repeats the C# method name exactly
            // ("GetOptionTenorVersions"), while the wire element is "getOptionTenorVersions". Keep
            // the string in step with the method name when either is edited.
            return (OptionTenorVersion[])(this.Invoke("GetOptionTenorVersions", new object[] {
                        ids})[0] ?? new OptionTenorVersion[0]);
        }

        /// <summary>
        /// Delete operations carry no return attribute, because no return value is read back from
        /// the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteOptionTenorVersions", ResponseElementName = "deleteOptionTenorVersionsResponse")]
        public void DeleteOptionTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The object array returned by Invoke is discarded here. The caller learns nothing
            // about which ids existed or were removed, and any failure can only show up as an
            // exception out of Invoke.
            this.Invoke("DeleteOptionTenorVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// Same URI-keyed lookup shape as GetOptionTenorVersionsForUris, but the items are
        /// OptionTenor rather than OptionTenorVersion.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionTenorsForURIs", ResponseElementName = "getOptionTenorsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionTenor[] GetOptionTenorsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // A null first result becomes an empty OptionTenor array, so callers can iterate the
            // result without a null check.
            return (OptionTenor[])(this.Invoke("GetOptionTenorsForUris", new object[] {
                        uris})[0] ?? new OptionTenor[0]);
        }

        /// <summary>
        /// Id-keyed counterpart of GetOptionTenorsForUris: the same item type, but selected by
        /// integer ids sent as repeated ids elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionTenors", ResponseElementName = "getOptionTenorsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionTenor[] GetOptionTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // No client-side check ties the number or order of returned tenors to the ids sent.
            // Match items to ids through their own fields rather than by position.
            return (OptionTenor[])(this.Invoke("GetOptionTenors", new object[] {
                        ids})[0] ?? new OptionTenor[0]);
        }

        /// <summary>
        /// Removes option tenors by id. The URI-keyed lookups above have no URI-keyed delete
        /// partner in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteOptionTenors", ResponseElementName = "deleteOptionTenorsResponse")]
        public void DeleteOptionTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Fire-and-forget from the caller's view: the response is not examined after Invoke
            // returns.
            this.Invoke("DeleteOptionTenors", new object[] {
                        ids});
        }

        /// <summary>
        /// The URI-list form of the option version lookup. A single-URI form follows as a separate
        /// remote operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionVersionsForURIs", ResponseElementName = "getOptionVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionVersion[] GetOptionVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The cast target must be the same element type as the fallback array. Otherwise a
            // null result would produce an array that fails the cast.
            return (OptionVersion[])(this.Invoke("GetOptionVersionsForUris", new object[] {
                        uris})[0] ?? new OptionVersion[0]);
        }

        /// <summary>
        /// The single string parameter has no XmlElement attribute, so the serializer takes its
        /// element name, "uri", from the parameter name. Renaming the C# parameter would change the
        /// element sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionVersionsForURI", ResponseElementName = "getOptionVersionsForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionVersion[] GetOptionVersionsForUri(string uri)
        {
            // One uri goes as a single element, not wrapped in an array. The server treats this as
            // a distinct operation from getOptionVersionsForURIs.
            return (OptionVersion[])(this.Invoke("GetOptionVersionsForUri", new object[] {
                        uri})[0] ?? new OptionVersion[0]);
        }

        /// <summary>
        /// Looks up option versions by integer id rather than by URI string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionVersions", ResponseElementName = "getOptionVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionVersion[] GetOptionVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // An empty result and a null result reach the caller the same way, as a zero-length
            // OptionVersion array.
            return (OptionVersion[])(this.Invoke("GetOptionVersions", new object[] {
                        ids})[0] ?? new OptionVersion[0]);
        }

        /// <summary>
        /// Removes option versions by id, with the same request layout as the other id-list
        /// deletes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteOptionVersions", ResponseElementName = "deleteOptionVersionsResponse")]
        public void DeleteOptionVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Only the ids array is sent; nothing else travels with this delete.
            this.Invoke("DeleteOptionVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// The wire name is "getOptionOndates" with a lowercase d, while the C# method is
        /// GetOptionOnDates. Each is spelled separately, so the mismatch is harmless as long as
        /// both stay as they are.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionOndates", ResponseElementName = "getOptionOndatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetOptionOnDates(string uri)
        {
            // Dates arrive as plain strings. No parsing or format check happens on the client, so
            // callers must interpret whatever text the server returns.
            return (string[])(this.Invoke("GetOptionOnDates", new object[] {
                        uri})[0] ?? new string[0]);
        }

        /// <summary>
        /// Fetches option date records as OptionDate objects, unlike GetOptionOnDates, which yields
        /// bare strings for one uri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionDatesForURIs", ResponseElementName = "getOptionDatesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionDate[] GetOptionDatesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // A null from the service becomes new OptionDate[0], so the result is never null here.
            return (OptionDate[])(this.Invoke("GetOptionDatesForUris", new object[] {
                        uris})[0] ?? new OptionDate[0]);
        }

        /// <summary>
        /// Looks up option dates by integer id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionDates", ResponseElementName = "getOptionDatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionDate[] GetOptionDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Returned items are freshly deserialized objects. Altering them changes nothing
            // remotely until they are sent back through some update call.
            return (OptionDate[])(this.Invoke("GetOptionDates", new object[] {
                        ids})[0] ?? new OptionDate[0]);
        }

        /// <summary>
        /// Deletes option dates by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteOptionDates", ResponseElementName = "deleteOptionDatesResponse")]
        public void DeleteOptionDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // As with the other deletes, success is assumed unless Invoke throws.
            this.Invoke("DeleteOptionDates", new object[] {
                        ids});
        }

        /// <summary>
        /// Fetches full Option objects by URI. GetOptionInfosForUris below returns OptionInfo for
        /// the same inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionsForURIs", ResponseElementName = "getOptionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Option[] GetOptionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The cast to Option[] follows the null replacement, so a missing result yields Length
            // 0 rather than null.
            return (Option[])(this.Invoke("GetOptionsForUris", new object[] {
                        uris})[0] ?? new Option[0]);
        }

        /// <summary>
        /// The id-keyed form of GetOptionsForUris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptions", ResponseElementName = "getOptionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Option[] GetOptions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // There is no client-side limit on the number of ids, so the whole array goes in one
            // request.
            return (Option[])(this.Invoke("GetOptions", new object[] {
                        ids})[0] ?? new Option[0]);
        }

        /// <summary>
        /// Returns OptionInfo rather than Option. The two types are requested through different
        /// wire operations even for the same URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionInfosForURIs", ResponseElementName = "getOptionInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionInfo[] GetOptionInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The null fallback yields new OptionInfo[0], matching the declared return type.
            return (OptionInfo[])(this.Invoke("GetOptionInfosForUris", new object[] {
                        uris})[0] ?? new OptionInfo[0]);
        }

        /// <summary>
        /// OptionInfo lookup by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOptionInfos", ResponseElementName = "getOptionInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public OptionInfo[] GetOptionInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The result order is whatever the server sends; nothing here sorts or aligns it with
            // ids.
            return (OptionInfo[])(this.Invoke("GetOptionInfos", new object[] {
                        ids})[0] ?? new OptionInfo[0]);
        }

        /// <summary>
        /// Deletes options by id. The date, version and tenor deletes above are separate calls, and
        /// this method does not invoke any of them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteOptions", ResponseElementName = "deleteOptionsResponse")]
        public void DeleteOptions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is discarded, as in every void method of this class.
            this.Invoke("DeleteOptions", new object[] {
                        ids});
        }

        /// <summary>
        /// The matrix group starts here and mirrors the option group method for method, plus status
        /// setters that the option group lacks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixTenorVersionsForURIs", ResponseElementName = "getMatrixTenorVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenorVersion[] GetMatrixTenorVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // An absent result becomes an empty MatrixTenorVersion array.
            return (MatrixTenorVersion[])(this.Invoke("GetMatrixTenorVersionsForUris", new object[] {
                        uris})[0] ?? new MatrixTenorVersion[0]);
        }

        /// <summary>
        /// Matrix tenor versions selected by integer id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixTenorVersions", ResponseElementName = "getMatrixTenorVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenorVersion[] GetMatrixTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same null-to-empty rule as the URI form above.
            return (MatrixTenorVersion[])(this.Invoke("GetMatrixTenorVersions", new object[] {
                        ids})[0] ?? new MatrixTenorVersion[0]);
        }

        /// <summary>
        /// Deletes matrix tenor versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteMatrixTenorVersions", ResponseElementName = "deleteMatrixTenorVersionsResponse")]
        public void DeleteMatrixTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Sends only the ids, and the reply is not read.
            this.Invoke("DeleteMatrixTenorVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// Takes one uri and returns MatrixTenorInfo items. This single-URI info lookup has no list
        /// form in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixTenorInfosForURI", ResponseElementName = "getMatrixTenorInfosForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenorInfo[] GetMatrixTenorInfosForUri(string uri)
        {
            // Null from the service is turned into new MatrixTenorInfo[0].
            return (MatrixTenorInfo[])(this.Invoke("GetMatrixTenorInfosForUri", new object[] {
                        uri})[0] ?? new MatrixTenorInfo[0]);
        }

        /// <summary>
        /// Matrix tenors for a list of URIs, each sent as its own uris element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixTenorsForURIs", ResponseElementName = "getMatrixTenorsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenor[] GetMatrixTenorsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Returns an empty MatrixTenor array when the service result is null.
            return (MatrixTenor[])(this.Invoke("GetMatrixTenorsForUris", new object[] {
                        uris})[0] ?? new MatrixTenor[0]);
        }

        /// <summary>
        /// The id-keyed matrix tenor lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixTenors", ResponseElementName = "getMatrixTenorsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenor[] GetMatrixTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Nothing checks that each requested id produced an item.
            return (MatrixTenor[])(this.Invoke("GetMatrixTenors", new object[] {
                        ids})[0] ?? new MatrixTenor[0]);
        }

        /// <summary>
        /// Deletes matrix tenors by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteMatrixTenors", ResponseElementName = "deleteMatrixTenorsResponse")]
        public void DeleteMatrixTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The outcome of the delete is not reported back to the caller.
            this.Invoke("DeleteMatrixTenors", new object[] {
                        ids});
        }

        /// <summary>
        /// Carries two parameters: uris as repeated elements and status as one int element named
        /// after the parameter. The status value is sent unchecked, so any int, including zero or
        /// negative values, reaches the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setMatrixVersionsStatus", ResponseElementName = "setMatrixVersionsStatusResponse")]
        public void SetMatrixVersionsStatus([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int status)
        {
            // The object array must list values in the same order as the method's parameters, uris
            // before status. Swapping them would put each value in the wrong slot.
            this.Invoke("SetMatrixVersionsStatus", new object[] {
                        uris,
                        status});
        }

        /// <summary>
        /// Matrix versions for several URIs in one request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixVersionsForURIs", ResponseElementName = "getMatrixVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion[] GetMatrixVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The cast applies to the coalesced value, so the fallback array must be
            // MatrixVersion[] to pass it.
            return (MatrixVersion[])(this.Invoke("GetMatrixVersionsForUris", new object[] {
                        uris})[0] ?? new MatrixVersion[0]);
        }

        /// <summary>
        /// The single-URI form; the uri element name comes from the parameter name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixVersionsForURI", ResponseElementName = "getMatrixVersionsForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion[] GetMatrixVersionsForUri(string uri)
        {
            // One string is sent, and an empty MatrixVersion array is returned when nothing comes
            // back.
            return (MatrixVersion[])(this.Invoke("GetMatrixVersionsForUri", new object[] {
                        uri})[0] ?? new MatrixVersion[0]);
        }

        /// <summary>
        /// Matrix versions by integer id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixVersions", ResponseElementName = "getMatrixVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion[] GetMatrixVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The same fallback rule as the URI forms above.
            return (MatrixVersion[])(this.Invoke("GetMatrixVersions", new object[] {
                        ids})[0] ?? new MatrixVersion[0]);
        }

        /// <summary>
        /// Deletes matrix versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteMatrixVersions", ResponseElementName = "deleteMatrixVersionsResponse")]
        public void DeleteMatrixVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The reply is ignored, so a caller cannot tell how many versions were removed.
            this.Invoke("DeleteMatrixVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// Sets one status value on the dates named by uris. It is laid out like
        /// SetMatrixVersionsStatus but goes to a different wire operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setMatrixDatesStatus", ResponseElementName = "setMatrixDatesStatusResponse")]
        public void SetMatrixDatesStatus([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int status)
        {
            // uris then status, matching the parameter order. The status int goes as given, with
            // no range check.
            this.Invoke("SetMatrixDatesStatus", new object[] {
                        uris,
                        status});
        }

        /// <summary>
        /// Wire name "getMatrixOndates" against the C# name GetMatrixOnDates; the case difference
        /// in "Ondates" is deliberate to the wire contract as written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixOndates", ResponseElementName = "getMatrixOndatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetMatrixOnDates(string uri)
        {
            // Returns date strings unparsed, or an empty string array on null.
            return (string[])(this.Invoke("GetMatrixOnDates", new object[] {
                        uri})[0] ?? new string[0]);
        }

        /// <summary>
        /// MatrixDate objects for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixDatesForURIs", ResponseElementName = "getMatrixDatesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate[] GetMatrixDatesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new MatrixDate[0].
            return (MatrixDate[])(this.Invoke("GetMatrixDatesForUris", new object[] {
                        uris})[0] ?? new MatrixDate[0]);
        }

        /// <summary>
        /// Matrix dates by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixDates", ResponseElementName = "getMatrixDatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate[] GetMatrixDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The order of results is not tied to the order of ids.
            return (MatrixDate[])(this.Invoke("GetMatrixDates", new object[] {
                        ids})[0] ?? new MatrixDate[0]);
        }

        /// <summary>
        /// Deletes matrix dates by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteMatrixDates", ResponseElementName = "deleteMatrixDatesResponse")]
        public void DeleteMatrixDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Sends the ids and discards the response.
            this.Invoke("DeleteMatrixDates", new object[] {
                        ids});
        }

        /// <summary>
        /// The wire name uses "Matrices" ("getMatricesForURIs"), matching the C# plural rather than
        /// "Matrixs".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatricesForURIs", ResponseElementName = "getMatricesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix[] GetMatricesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // An empty Matrix array stands in for a null result.
            return (Matrix[])(this.Invoke("GetMatricesForUris", new object[] {
                        uris})[0] ?? new Matrix[0]);
        }

        /// <summary>
        /// The id-keyed Matrix lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrices", ResponseElementName = "getMatricesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix[] GetMatrices([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Each returned Matrix is a new deserialized instance.
            return (Matrix[])(this.Invoke("GetMatrices", new object[] {
                        ids})[0] ?? new Matrix[0]);
        }

        /// <summary>
        /// MatrixInfo for a list of URIs, separate from the full Matrix fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixInfosForURIs", ResponseElementName = "getMatrixInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixInfo[] GetMatrixInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null maps to new MatrixInfo[0].
            return (MatrixInfo[])(this.Invoke("GetMatrixInfosForUris", new object[] {
                        uris})[0] ?? new MatrixInfo[0]);
        }

        /// <summary>
        /// MatrixInfo by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getMatrixInfos", ResponseElementName = "getMatrixInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixInfo[] GetMatrixInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The same fallback as the URI form.
            return (MatrixInfo[])(this.Invoke("GetMatrixInfos", new object[] {
                        ids})[0] ?? new MatrixInfo[0]);
        }

        /// <summary>
        /// Deletes matrices by id; the wire name is "deleteMatrices".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteMatrices", ResponseElementName = "deleteMatricesResponse")]
        public void DeleteMatrices([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response content is not inspected.
            this.Invoke("DeleteMatrices", new object[] {
                        ids});
        }

        /// <summary>
        /// The tenor group offers the single-URI version lookup first and the list form next, each
        /// as its own operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorVersionsForURI", ResponseElementName = "getTenorVersionsForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion[] GetTenorVersionsForUri(string uri)
        {
            // One uri is sent; a null reply becomes an empty TenorVersion array.
            return (TenorVersion[])(this.Invoke("GetTenorVersionsForUri", new object[] {
                        uri})[0] ?? new TenorVersion[0]);
        }

        /// <summary>
        /// The list form of the tenor version lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorVersionsForURIs", ResponseElementName = "getTenorVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion[] GetTenorVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new TenorVersion[0].
            return (TenorVersion[])(this.Invoke("GetTenorVersionsForUris", new object[] {
                        uris})[0] ?? new TenorVersion[0]);
        }

        /// <summary>
        /// Tenor versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorVersions", ResponseElementName = "getTenorVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion[] GetTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same null-to-empty fallback.
            return (TenorVersion[])(this.Invoke("GetTenorVersions", new object[] {
                        ids})[0] ?? new TenorVersion[0]);
        }

        /// <summary>
        /// Deletes tenor versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteTenorVersions", ResponseElementName = "deleteTenorVersionsResponse")]
        public void DeleteTenorVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The reply is discarded.
            this.Invoke("DeleteTenorVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// TenorInfo for a single uri; unlike the matrix group, there is no list-form info lookup
        /// for tenors here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorInfosForURI", ResponseElementName = "getTenorInfosForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorInfo[] GetTenorInfosForUri(string uri)
        {
            // Null becomes new TenorInfo[0].
            return (TenorInfo[])(this.Invoke("GetTenorInfosForUri", new object[] {
                        uri})[0] ?? new TenorInfo[0]);
        }

        /// <summary>
        /// Tenors for a list of URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenorsForURIs", ResponseElementName = "getTenorsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor[] GetTenorsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // An empty Tenor array stands in for null.
            return (Tenor[])(this.Invoke("GetTenorsForUris", new object[] {
                        uris})[0] ?? new Tenor[0]);
        }

        /// <summary>
        /// Tenors by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getTenors", ResponseElementName = "getTenorsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor[] GetTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Nothing checks which ids were found.
            return (Tenor[])(this.Invoke("GetTenors", new object[] {
                        ids})[0] ?? new Tenor[0]);
        }

        /// <summary>
        /// Deletes tenors by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteTenors", ResponseElementName = "deleteTenorsResponse")]
        public void DeleteTenors([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is ignored.
            this.Invoke("DeleteTenors", new object[] {
                        ids});
        }

        /// <summary>
        /// The curve group's version status setter. It pairs a list of uris with one status int
        /// applied to all of them, as far as this call expresses it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setCurveVersionsStatus", ResponseElementName = "setCurveVersionsStatusResponse")]
        public void SetCurveVersionsStatus([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int status)
        {
            // The argument order is uris, then status, matching the parameters.
            this.Invoke("SetCurveVersionsStatus", new object[] {
                        uris,
                        status});
        }

        /// <summary>
        /// Curve versions for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveVersionsForURIs", ResponseElementName = "getCurveVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion[] GetCurveVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new CurveVersion[0].
            return (CurveVersion[])(this.Invoke("GetCurveVersionsForUris", new object[] {
                        uris})[0] ?? new CurveVersion[0]);
        }

        /// <summary>
        /// The single-URI curve version lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveVersionsForURI", ResponseElementName = "getCurveVersionsForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion[] GetCurveVersionsForUri(string uri)
        {
            // One uri element is sent, and an empty array comes back on null.
            return (CurveVersion[])(this.Invoke("GetCurveVersionsForUri", new object[] {
                        uri})[0] ?? new CurveVersion[0]);
        }

        /// <summary>
        /// Curve versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveVersions", ResponseElementName = "getCurveVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion[] GetCurveVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same fallback rule as the other curve lookups.
            return (CurveVersion[])(this.Invoke("GetCurveVersions", new object[] {
                        ids})[0] ?? new CurveVersion[0]);
        }

        /// <summary>
        /// Deletes curve versions by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteCurveVersions", ResponseElementName = "deleteCurveVersionsResponse")]
        public void DeleteCurveVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is not read.
            this.Invoke("DeleteCurveVersions", new object[] {
                        ids});
        }

        /// <summary>
        /// Sets status on curve dates by uri. The int is passed through unchecked.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "setCurveDatesStatus", ResponseElementName = "setCurveDatesStatusResponse")]
        public void SetCurveDatesStatus([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int status)
        {
            // The two values go in parameter order: uris, then status.
            this.Invoke("SetCurveDatesStatus", new object[] {
                        uris,
                        status});
        }

        /// <summary>
        /// Wire name "getCurveOndates" with a lowercase d, against the method GetCurveOnDates.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveOndates", ResponseElementName = "getCurveOndatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetCurveOnDates(string uri)
        {
            // Returns raw date strings, or an empty string array on null.
            return (string[])(this.Invoke("GetCurveOnDates", new object[] {
                        uri})[0] ?? new string[0]);
        }

        /// <summary>
        /// CurveDate objects for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveDatesForURIs", ResponseElementName = "getCurveDatesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate[] GetCurveDatesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null maps to new CurveDate[0].
            return (CurveDate[])(this.Invoke("GetCurveDatesForUris", new object[] {
                        uris})[0] ?? new CurveDate[0]);
        }

        /// <summary>
        /// Curve dates by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveDates", ResponseElementName = "getCurveDatesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate[] GetCurveDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same null-to-empty rule.
            return (CurveDate[])(this.Invoke("GetCurveDates", new object[] {
                        ids})[0] ?? new CurveDate[0]);
        }

        /// <summary>
        /// The curve group alone here also has a single-URI dates lookup that returns CurveDate
        /// objects, next to GetCurveOnDates, which returns strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveDatesForURI", ResponseElementName = "getCurveDatesForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate[] GetCurveDatesForUri(string uri)
        {
            // One uri goes as a single element; null comes back as an empty CurveDate array.
            return (CurveDate[])(this.Invoke("GetCurveDatesForUri", new object[] {
                        uri})[0] ?? new CurveDate[0]);
        }

        /// <summary>
        /// Deletes curve dates by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteCurveDates", ResponseElementName = "deleteCurveDatesResponse")]
        public void DeleteCurveDates([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The reply is dropped.
            this.Invoke("DeleteCurveDates", new object[] {
                        ids});
        }

        /// <summary>
        /// Full Curve objects for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurvesForURIs", ResponseElementName = "getCurvesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve[] GetCurvesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new Curve[0].
            return (Curve[])(this.Invoke("GetCurvesForUris", new object[] {
                        uris})[0] ?? new Curve[0]);
        }

        /// <summary>
        /// Curves by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurves", ResponseElementName = "getCurvesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve[] GetCurves([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // There is no client-side batching, so all ids go in one request.
            return (Curve[])(this.Invoke("GetCurves", new object[] {
                        ids})[0] ?? new Curve[0]);
        }

        /// <summary>
        /// CurveInfo for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveInfosForURIs", ResponseElementName = "getCurveInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo[] GetCurveInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new CurveInfo[0].
            return (CurveInfo[])(this.Invoke("GetCurveInfosForUris", new object[] {
                        uris})[0] ?? new CurveInfo[0]);
        }

        /// <summary>
        /// CurveInfo by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCurveInfos", ResponseElementName = "getCurveInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo[] GetCurveInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Result order is whatever the server returns.
            return (CurveInfo[])(this.Invoke("GetCurveInfos", new object[] {
                        ids})[0] ?? new CurveInfo[0]);
        }

        /// <summary>
        /// Deletes curves by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteCurves", ResponseElementName = "deleteCurvesResponse")]
        public void DeleteCurves([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The reply is ignored.
            this.Invoke("DeleteCurves", new object[] {
                        ids});
        }

        /// <summary>
        /// VersionInfo lookup by URI list. It returns the info type, not the full Version type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getVersionInfosForURIs", ResponseElementName = "getVersionInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInfo[] GetVersionInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new VersionInfo[0].
            return (VersionInfo[])(this.Invoke("GetVersionInfosForUris", new object[] {
                        uris})[0] ?? new VersionInfo[0]);
        }

        /// <summary>
        /// VersionInfo by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getVersionInfos", ResponseElementName = "getVersionInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInfo[] GetVersionInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The same fallback as the URI form.
            return (VersionInfo[])(this.Invoke("GetVersionInfos", new object[] {
                        ids})[0] ?? new VersionInfo[0]);
        }

        /// <summary>
        /// Version here cannot bind to System.Version, because the file imports no System
        /// namespace. It resolves through the ObteTo namespaces instead, and adding a using System
        /// directive could make the name ambiguous.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getVersionsForURIs", ResponseElementName = "getVersionsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version[] GetVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes an empty array of that same Version type.
            return (Version[])(this.Invoke("GetVersionsForUris", new object[] {
                        uris})[0] ?? new Version[0]);
        }

        /// <summary>
        /// Version objects by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getVersions", ResponseElementName = "getVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version[] GetVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Returned versions are fresh deserialized objects.
            return (Version[])(this.Invoke("GetVersions", new object[] {
                        ids})[0] ?? new Version[0]);
        }

        /// <summary>
        /// Besides the uris it sends a deleteData flag as one bool element. What the flag removes
        /// is decided by the server; this client only forwards it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteVersionsForURIs", ResponseElementName = "deleteVersionsForURIsResponse")]
        public void DeleteVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, bool deleteData)
        {
            // The argument order is uris, then deleteData. Reversing them would mismatch the
            // parameters.
            this.Invoke("DeleteVersionsForUris", new object[] {
                        uris,
                        deleteData});
        }

        /// <summary>
        /// The id-keyed form of DeleteVersionsForUris, with the same deleteData flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteVersions", ResponseElementName = "deleteVersionsResponse")]
        public void DeleteVersions([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids, bool deleteData)
        {
            // Sends ids and the flag, and discards the response.
            this.Invoke("DeleteVersions", new object[] {
                        ids,
                        deleteData});
        }

        /// <summary>
        /// versions and normeZas travel as two independent repeated-element lists. Nothing here
        /// checks that their lengths match or pairs them up; any pairing is left to the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateVersions", ResponseElementName = "updateVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version[] UpdateVersions([System.Xml.Serialization.XmlElementAttribute("versions")] Version[] versions, [System.Xml.Serialization.XmlElementAttribute("normeZas")] ObteTo.DataLibrary.NormeZa[] normeZas)
        {
            // The returned Version objects come from the response, not the instances passed in.
            // Callers wanting server-assigned values must use the returned array, which is empty
            // rather than null when nothing comes back.
            return (Version[])(this.Invoke("UpdateVersions", new object[] {
                        versions,
                        normeZas})[0] ?? new Version[0]);
        }

        /// <summary>
        /// This sends three parallel lists (uris, versions, normeZas) in that order, with no
        /// client-side check that they line up. The response is discarded, so only a fault reports
        /// failure.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "createVersionsForURIs", ResponseElementName = "createVersionsForURIsResponse")]
        public void CreateVersionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, [System.Xml.Serialization.XmlElementAttribute("versions")] Version[] versions, [System.Xml.Serialization.XmlElementAttribute("normeZas")] ObteTo.DataLibrary.NormeZa[] normeZas)
        {
            this.Invoke("CreateVersionsForUris", new object[] {
                        uris,
                        versions,
                        normeZas});
        }

        /// <summary>
        /// ProfileInfo for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getProfileInfosForURIs", ResponseElementName = "getProfileInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProfileInfo[] GetProfileInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new ProfileInfo[0].
            return (ProfileInfo[])(this.Invoke("GetProfileInfosForUris", new object[] {
                        uris})[0] ?? new ProfileInfo[0]);
        }

        /// <summary>
        /// ProfileInfo by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getProfileInfos", ResponseElementName = "getProfileInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProfileInfo[] GetProfileInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same null-to-empty fallback.
            return (ProfileInfo[])(this.Invoke("GetProfileInfos", new object[] {
                        ids})[0] ?? new ProfileInfo[0]);
        }

        /// <summary>
        /// Full Profile objects for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getProfilesForURIs", ResponseElementName = "getProfilesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile[] GetProfilesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new Profile[0].
            return (Profile[])(this.Invoke("GetProfilesForUris", new object[] {
                        uris})[0] ?? new Profile[0]);
        }

        /// <summary>
        /// Profiles by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getProfiles", ResponseElementName = "getProfilesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile[] GetProfiles([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Nothing checks that every id produced a profile.
            return (Profile[])(this.Invoke("GetProfiles", new object[] {
                        ids})[0] ?? new Profile[0]);
        }

        /// <summary>
        /// Profiles can be deleted by URI here or by id through DeleteProfiles below; each form is
        /// its own operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteProfilesForURIs", ResponseElementName = "deleteProfilesForURIsResponse")]
        public void DeleteProfilesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The reply is discarded.
            this.Invoke("DeleteProfilesForUris", new object[] {
                        uris});
        }

        /// <summary>
        /// Deletes profiles by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteProfiles", ResponseElementName = "deleteProfilesResponse")]
        public void DeleteProfiles([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is not examined.
            this.Invoke("DeleteProfiles", new object[] {
                        ids});
        }

        /// <summary>
        /// Sends whole Profile objects as repeated profiles elements and gets profiles back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateProfiles", ResponseElementName = "updateProfilesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile[] UpdateProfiles([System.Xml.Serialization.XmlElementAttribute("profiles")] Profile[] profiles)
        {
            // The returned array is deserialized anew, so the objects passed in are not updated in
            // place by this call.
            return (Profile[])(this.Invoke("UpdateProfiles", new object[] {
                        profiles})[0] ?? new Profile[0]);
        }

        /// <summary>
        /// The code parameter has no XmlElement attribute, so its wire name comes from the
        /// parameter name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelsForTemplate", ResponseElementName = "getModelsForTemplateResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model[] GetModelsForTemplate(string code)
        {
            // Null becomes new Model[0].
            return (Model[])(this.Invoke("GetModelsForTemplate", new object[] {
                        code})[0] ?? new Model[0]);
        }

        /// <summary>
        /// Models for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelsForURIs", ResponseElementName = "getModelsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model[] GetModelsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The same fallback as the other Model lookups.
            return (Model[])(this.Invoke("GetModelsForUris", new object[] {
                        uris})[0] ?? new Model[0]);
        }

        /// <summary>
        /// Models by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModels", ResponseElementName = "getModelsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model[] GetModels([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Result order is not aligned to ids here.
            return (Model[])(this.Invoke("GetModels", new object[] {
                        ids})[0] ?? new Model[0]);
        }

        /// <summary>
        /// Sends two independent string lists, uris and templateUris. No client-side check compares
        /// their lengths or pairs them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getOrUpdateModelsForURIs", ResponseElementName = "getOrUpdateModelsForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model[] GetOrUpdateModelsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, [System.Xml.Serialization.XmlElementAttribute("templateUris")] string[] templateUris)
        {
            // The argument order is uris, then templateUris, matching the parameters. An empty
            // Model array is returned on null.
            return (Model[])(this.Invoke("GetOrUpdateModelsForUris", new object[] {
                        uris,
                        templateUris})[0] ?? new Model[0]);
        }

        /// <summary>
        /// Sends whole Model objects and returns models.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModels", ResponseElementName = "updateModelsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model[] UpdateModels([System.Xml.Serialization.XmlElementAttribute("models")] Model[] models)
        {
            // The returned models are new instances, distinct from the ones passed in.
            return (Model[])(this.Invoke("UpdateModels", new object[] {
                        models})[0] ?? new Model[0]);
        }

        /// <summary>
        /// One call fetches one page. page and pageSize are forwarded unchecked, and there is no
        /// loop here, so reading all results needs repeated calls by the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchModelProperties", ResponseElementName = "searchModelPropertiesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelProperty[] SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize)
        {
            // The criteria object is serialized as given, then page, then pageSize; that order
            // must match the parameters.
            return (ModelProperty[])(this.Invoke("SearchModelProperties", new object[] {
                        criteria,
                        page,
                        pageSize})[0] ?? new ModelProperty[0]);
        }

        /// <summary>
        /// Besides the uris list it takes one propertyName string, whose element name comes from
        /// the parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelPropertyForURIs", ResponseElementName = "getModelPropertyForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] GetModelPropertyForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string propertyName)
        {
            // Null becomes new ModelPropertyValue[0].
            return (ModelPropertyValue[])(this.Invoke("GetModelPropertyForUris", new object[] {
                        uris,
                        propertyName})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// Returns a single PropertyTable, not an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllModelPropertiesForURIs", ResponseElementName = "getAllModelPropertiesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public PropertyTable GetAllModelPropertiesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // There is no ?? fallback here, so if element 0 is null the cast yields null and the
            // caller receives null.
            return (PropertyTable)(this.Invoke("GetAllModelPropertiesForUris", new object[] {
                        uris})[0]);
        }

        /// <summary>
        /// Mixes a singular propertyName, named from the parameter, with a plural propertyNames
        /// list, named by its attribute. Both go alongside the modelIds list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCollectionPropertiesTable", ResponseElementName = "getCollectionPropertiesTableResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ViewPropertyTable GetCollectionPropertiesTable([System.Xml.Serialization.XmlElementAttribute("modelIds")] int[] modelIds, string propertyName, [System.Xml.Serialization.XmlElementAttribute("propertyNames")] string[] propertyNames)
        {
            // There is no null fallback, so a missing table reaches the caller as null.
            return (ViewPropertyTable)(this.Invoke("GetCollectionPropertiesTable", new object[] {
                        modelIds,
                        propertyName,
                        propertyNames})[0]);
        }

        /// <summary>
        /// The URI-keyed partner of GetCollectionPropertiesTable, with the same propertyName and
        /// propertyNames pair.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getCollectionPropertyTableForURIs", ResponseElementName = "getCollectionPropertyTableForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ViewPropertyTable GetCollectionPropertyTableForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string propertyName, [System.Xml.Serialization.XmlElementAttribute("propertyNames")] string[] propertyNames)
        {
            // Also returns null when element 0 is null, since there is no fallback.
            return (ViewPropertyTable)(this.Invoke("GetCollectionPropertyTableForUris", new object[] {
                        uris,
                        propertyName,
                        propertyNames})[0]);
        }

        /// <summary>
        /// Two scalar ints identify one model and one property; both are sent as single elements
        /// without checks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelPropertyVersions", ResponseElementName = "getModelPropertyVersionsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyVersion[] GetModelPropertyVersions(int modelId, int propertyId)
        {
            // Null becomes new ModelPropertyVersion[0].
            return (ModelPropertyVersion[])(this.Invoke("GetModelPropertyVersions", new object[] {
                        modelId,
                        propertyId})[0] ?? new ModelPropertyVersion[0]);
        }

        /// <summary>
        /// Property tables for a URI list plus one propertyName.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelPropertyTablesForURIs", ResponseElementName = "getModelPropertyTablesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable[] GetModelPropertyTablesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string propertyName)
        {
            // Null becomes new ModelPropertyTable[0].
            return (ModelPropertyTable[])(this.Invoke("GetModelPropertyTablesForUris", new object[] {
                        uris,
                        propertyName})[0] ?? new ModelPropertyTable[0]);
        }

        /// <summary>
        /// All property values for a list of URIs, with no name filter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelPropertiesForURIs", ResponseElementName = "getModelPropertiesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] GetModelPropertiesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The same fallback as GetModelPropertyForUris.
            return (ModelPropertyValue[])(this.Invoke("GetModelPropertiesForUris", new object[] {
                        uris})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// The single-URI form of the property value lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelPropertiesForURI", ResponseElementName = "getModelPropertiesForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] GetModelPropertiesForUri(string uri)
        {
            // One uri is sent; an empty array comes back on null.
            return (ModelPropertyValue[])(this.Invoke("GetModelPropertiesForUri", new object[] {
                        uri})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// Property values for one model id, sent as a single int element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelProperties", ResponseElementName = "getModelPropertiesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] GetModelProperties(int id)
        {
            // Null becomes new ModelPropertyValue[0].
            return (ModelPropertyValue[])(this.Invoke("GetModelProperties", new object[] {
                        id})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// uris and tables travel as two parallel lists. Their lengths are not compared here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelPropertyTablesForURIs", ResponseElementName = "updateModelPropertyTablesForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable[] UpdateModelPropertyTablesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, [System.Xml.Serialization.XmlElementAttribute("tables")] ModelPropertyTable[] tables)
        {
            // Returns the tables echoed by the server, or an empty array on null.
            return (ModelPropertyTable[])(this.Invoke("UpdateModelPropertyTablesForUris", new object[] {
                        uris,
                        tables})[0] ?? new ModelPropertyTable[0]);
        }

        /// <summary>
        /// The id-keyed form: ids and tables go as two parallel lists with no client-side length
        /// check.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelPropertyTables", ResponseElementName = "updateModelPropertyTablesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable[] UpdateModelPropertyTables([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids, [System.Xml.Serialization.XmlElementAttribute("tables")] ModelPropertyTable[] tables)
        {
            // Same fallback as the URI form.
            return (ModelPropertyTable[])(this.Invoke("UpdateModelPropertyTables", new object[] {
                        ids,
                        tables})[0] ?? new ModelPropertyTable[0]);
        }

        /// <summary>
        /// One uri plus a values list; only the values are repeated elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelPropertiesForURI", ResponseElementName = "updateModelPropertiesForURIResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] UpdateModelPropertiesForUri(string uri, [System.Xml.Serialization.XmlElementAttribute("values")] ModelPropertyValue[] values)
        {
            // The returned values are fresh objects, or an empty array on null.
            return (ModelPropertyValue[])(this.Invoke("UpdateModelPropertiesForUri", new object[] {
                        uri,
                        values})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// One model id plus a values list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelProperties", ResponseElementName = "updateModelPropertiesResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyValue[] UpdateModelProperties(int id, [System.Xml.Serialization.XmlElementAttribute("values")] ModelPropertyValue[] values)
        {
            // Arguments go as id, then values. Null becomes new ModelPropertyValue[0].
            return (ModelPropertyValue[])(this.Invoke("UpdateModelProperties", new object[] {
                        id,
                        values})[0] ?? new ModelPropertyValue[0]);
        }

        /// <summary>
        /// Links for one model id. It is a separate operation from the directional
        /// GetLinksFromModel and GetLinksToModel below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllModelLinks", ResponseElementName = "getAllModelLinksResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelLink[] GetAllModelLinks(int id)
        {
            // Null becomes new ModelLink[0].
            return (ModelLink[])(this.Invoke("GetAllModelLinks", new object[] {
                        id})[0] ?? new ModelLink[0]);
        }

        /// <summary>
        /// The outgoing-direction link lookup, keyed by a single id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getLinksFromModel", ResponseElementName = "getLinksFromModelResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelLink[] GetLinksFromModel(int id)
        {
            // Same null-to-empty rule.
            return (ModelLink[])(this.Invoke("GetLinksFromModel", new object[] {
                        id})[0] ?? new ModelLink[0]);
        }

        /// <summary>
        /// The incoming-direction link lookup, keyed by a single id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getLinksToModel", ResponseElementName = "getLinksToModelResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelLink[] GetLinksToModel(int id)
        {
            // Null becomes new ModelLink[0].
            return (ModelLink[])(this.Invoke("GetLinksToModel", new object[] {
                        id})[0] ?? new ModelLink[0]);
        }

        /// <summary>
        /// Links by their own ids; here the ids are link ids in a list, not a single model id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelLinks", ResponseElementName = "getModelLinksResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelLink[] GetModelLinks([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The same fallback as the other link lookups.
            return (ModelLink[])(this.Invoke("GetModelLinks", new object[] {
                        ids})[0] ?? new ModelLink[0]);
        }

        /// <summary>
        /// Deletes model links by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteModelLinks", ResponseElementName = "deleteModelLinksResponse")]
        public void DeleteModelLinks([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is ignored.
            this.Invoke("DeleteModelLinks", new object[] {
                        ids});
        }

        /// <summary>
        /// Sends ModelLink objects as repeated modelLinks elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelLinks", ResponseElementName = "updateModelLinksResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelLink[] UpdateModelLinks([System.Xml.Serialization.XmlElementAttribute("modelLinks")] ModelLink[] modelLinks)
        {
            // Returns new link instances from the response, or an empty array on null.
            return (ModelLink[])(this.Invoke("UpdateModelLinks", new object[] {
                        modelLinks})[0] ?? new ModelLink[0]);
        }

        /// <summary>
        /// Returns matching model URIs as strings, one page per call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchModelURIs", ResponseElementName = "searchModelURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // The argument order is criteria, page, pageSize. An empty string array is returned on
            // null.
            return (string[])(this.Invoke("SearchModelUris", new object[] {
                        criteria,
                        page,
                        pageSize})[0] ?? new string[0]);
        }

        /// <summary>
        /// The criteria type here is EventSearchCriteria, not ModelSearchCriteria. The results are
        /// ModelInfo from ObteTo.Gdm.Base, through the alias at the top of the file.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchModelsForEvents", ResponseElementName = "searchModelsForEventsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelInfo[] SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize)
        {
            // Shares the page-per-call shape of SearchModels: criteria, page and pageSize go in
            // that order, and a null result becomes new ModelInfo[0].
            return (ModelInfo[])(this.Invoke("SearchModelsForEvents", new object[] {
                        criteria,
                        page,
                        pageSize})[0] ?? new ModelInfo[0]);
        }

        /// <summary>
        /// The same criteria type as SearchModels, but it yields FormulaModel items through a
        /// different wire operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchFormulaModels", ResponseElementName = "searchFormulaModelsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public FormulaModel[] SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // Null becomes new FormulaModel[0].
            return (FormulaModel[])(this.Invoke("SearchFormulaModels", new object[] {
                        criteria,
                        page,
                        pageSize})[0] ?? new FormulaModel[0]);
        }

        /// <summary>
        /// Paged model search returning ModelInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchModels", ResponseElementName = "searchModelsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelInfo[] SearchModels(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // page and pageSize pass through unchecked, and an empty array comes back on null.
            return (ModelInfo[])(this.Invoke("SearchModels", new object[] {
                        criteria,
                        page,
                        pageSize})[0] ?? new ModelInfo[0]);
        }

        /// <summary>
        /// The criteria parameter is written with the full ObteTo.Gdm.Base name even though that
        /// namespace is imported. It is sent after the uris list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "validateUris", ResponseElementName = "validateUrisResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] ValidateUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, ObteTo.Gdm.Base.ValidationCriteria criteria)
        {
            // Returns strings from the server, or an empty array on null. Their meaning is not
            // interpreted here.
            return (string[])(this.Invoke("ValidateUris", new object[] {
                        uris,
                        criteria})[0] ?? new string[0]);
        }

        /// <summary>
        /// Deletes models by URI list; the wire name says "Model" singular while taking many uris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteModelForURIs", ResponseElementName = "deleteModelForURIsResponse")]
        public void DeleteModelForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // The reply is discarded.
            this.Invoke("DeleteModelForUris", new object[] {
                        uris});
        }

        /// <summary>
        /// Deletes models by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteModels", ResponseElementName = "deleteModelsResponse")]
        public void DeleteModels([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // The response is ignored.
            this.Invoke("DeleteModels", new object[] {
                        ids});
        }

        /// <summary>
        /// ModelInfo for a URI list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelInfosForURIs", ResponseElementName = "getModelInfosForURIsResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelInfo[] GetModelInfosForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
        {
            // Null becomes new ModelInfo[0].
            return (ModelInfo[])(this.Invoke("GetModelInfosForUris", new object[] {
                        uris})[0] ?? new ModelInfo[0]);
        }

        /// <summary>
        /// ModelInfo by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getModelInfos", ResponseElementName = "getModelInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelInfo[] GetModelInfos([System.Xml.Serialization.XmlElementAttribute("ids")] int[] ids)
        {
            // Same null-to-empty fallback.
            return (ModelInfo[])(this.Invoke("GetModelInfos", new object[] {
                        ids})[0] ?? new ModelInfo[0]);
        }

        /// <summary>
        /// The ModelInfo array is sent under the element name "models", the same name UpdateModels
        /// uses for full Model objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateModelInfos", ResponseElementName = "updateModelInfosResponse")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelInfo[] UpdateModelInfos([System.Xml.Serialization.XmlElementAttribute("models")] ModelInfo[] models)
        {
            // Returns new ModelInfo instances from the response, or an empty array on null.
            return (ModelInfo[])(this.Invoke("UpdateModelInfos", new object[] {
                        models})[0] ?? new ModelInfo[0]);
        }
    }
}
