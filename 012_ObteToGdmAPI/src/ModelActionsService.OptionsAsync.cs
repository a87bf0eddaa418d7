/*
 * Gives the model-actions service client two kinds of entry points: Task-returning wrappers for
 * option, option-date, option-version, option-tenor and matrix-tenor operations, and blocking SOAP
 * calls for structure, structure-version and structure-date operations. Each wrapper passes its
 * arguments unchanged to the synchronous method of the same name, running it on a thread-pool
 * thread through Task.Run so an awaiting caller is not blocked during the remote call. Each SOAP
 * method packs its arguments in order into an object array, passes that array with its own method
 * name to the inherited Invoke, and casts the first element of the returned array to its result
 * type. Array-returning calls substitute an empty array for a null result, single-item calls pass
 * a null straight through, and delete calls discard the result.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService
    {
    
        /// <summary>
        /// EditorBrowsableState.Advanced keeps this member out of IntelliSense unless advanced
        /// members are shown, but it stays public and callable. Task.Run queues the synchronous
        /// call on the thread pool, so the remote call still blocks a pool thread for its whole
        /// duration rather than running as truly asynchronous I/O.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionTenor> CreateOptionTenorForUriAsync(string optionUri, OptionTenor tenor)
        {
            // If CreateOptionTenorForUri throws, nothing here catches the exception. Task.Run
            // stores it in the returned task, and awaiting that task rethrows it. No
            // CancellationToken is accepted, so once queued the call cannot be cancelled from this
            // method.
            return Task.Run(() => CreateOptionTenorForUri(optionUri, tenor));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion[]> GetOptionVersionsForUrisAsync(string[] uris)
        {
            // The lambda captures the reference to the uris array, not a copy of it. If the caller
            // changes the array's elements before the pool thread reads them, the changed values
            // are the ones passed on.
            return Task.Run(() => GetOptionVersionsForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion[]> GetOptionVersionsForUriAsync(string uri)
        {
            // A single uri still yields an array of versions, the same result shape as the batch
            // overload above.
            return Task.Run(() => GetOptionVersionsForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion[]> GetOptionVersionsAsync(int[] ids)
        {
            // The ids array is forwarded as-is. Whatever the synchronous GetOptionVersions does
            // with a null or empty array decides this task's result.
            return Task.Run(() => GetOptionVersions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionVersionsAsync(int[] ids)
        {
            // The non-generic Task carries no value. It completes when DeleteOptionVersions
            // returns and faults if that call throws, so awaiting it is the only way a caller
            // learns the delete failed.
            return Task.Run(() => DeleteOptionVersions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion> GetOptionVersionForUriAsync(string uri)
        {
            // Unlike the array getters, this forwards a single-item result exactly as
            // GetOptionVersionForUri produces it.
            return Task.Run(() => GetOptionVersionForUri(uri));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion> GetOptionVersionAsync(int id)
        {
            // id is an int, so the lambda captures the value at call time. Later changes to the
            // caller's variable cannot affect the request.
            return Task.Run(() => GetOptionVersion(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionVersionAsync(int id)
        {
            // Fire-and-forget use of this task, with no await, would silently drop any exception
            // thrown by DeleteOptionVersion.
            return Task.Run(() => DeleteOptionVersion(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion> UpdateOptionVersionAsync(OptionVersion optionVersion)
        {
            // The task's result is whatever UpdateOptionVersion returns, which may be a different
            // instance from the optionVersion argument.
            return Task.Run(() => UpdateOptionVersion(optionVersion));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionVersion> CreateOptionVersionForUriAsync(string uri, OptionVersion optionVersion)
        {
            // uri and optionVersion are forwarded in the same order as the synchronous signature.
            // Swapping them would not compile, because the types differ.
            return Task.Run(() => CreateOptionVersionForUri(uri, optionVersion));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<string[]> GetOptionOnDatesAsync(string uri)
        {
            // The string[] result is passed through unparsed. Any interpretation of its entries is
            // left to the caller.
            return Task.Run(() => GetOptionOnDates(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate[]> GetOptionDatesForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetOptionDatesForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate[]> GetOptionDatesAsync(int[] ids)
        {
            return Task.Run(() => GetOptionDates(ids));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionDatesAsync(int[] ids)
        {
            // Deleting several option dates is a single call on one pool thread, not one task per
            // id.
            return Task.Run(() => DeleteOptionDates(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate> GetOptionDateForUriAsync(string uri)
        {
            return Task.Run(() => GetOptionDateForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate> GetOptionDateAsync(int id)
        {
            return Task.Run(() => GetOptionDate(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionDateAsync(int id)
        {
            return Task.Run(() => DeleteOptionDate(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate> UpdateOptionDateAsync(OptionDate optionDate)
        {
            // The optionDate reference is captured by the lambda. Changes the caller makes to that
            // object before the pool thread runs can be seen by UpdateOptionDate.
            return Task.Run(() => UpdateOptionDate(optionDate));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionDate> CreateOptionDateForUriAsync(string uri, OptionDate optionDate)
        {
            return Task.Run(() => CreateOptionDateForUri(uri, optionDate));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option[]> GetOptionsForUrisAsync(string[] uris)
        {
            // Both the by-uri and by-id Option batch getters follow the same Task.Run pattern, so
            // they behave alike with respect to threading and exceptions.
            return Task.Run(() => GetOptionsForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option[]> GetOptionsAsync(int[] ids)
        {
            return Task.Run(() => GetOptions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionInfo[]> GetOptionInfosForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetOptionInfosForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionInfo[]> GetOptionInfosAsync(int[] ids)
        {
            // The Info variants return OptionInfo rather than Option. This wrapper only changes
            // how the call is scheduled, not which of the two shapes comes back.
            return Task.Run(() => GetOptionInfos(ids));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionsAsync(int[] ids)
        {
            return Task.Run(() => DeleteOptions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> GetOptionForUriAsync(string uri)
        {
            return Task.Run(() => GetOptionForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> GetOptionAsync(int id)
        {
            return Task.Run(() => GetOption(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionInfo> GetOptionInfoForUriAsync(string uri)
        {
            return Task.Run(() => GetOptionInfoForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<OptionInfo> GetOptionInfoAsync(int id)
        {
            return Task.Run(() => GetOptionInfo(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> MoveOptionForUriAsync(string optionURI, string toModelURI, string name)
        {
            // The three arguments reach MoveOptionForUri in declaration order. toModelURI and name
            // are both strings, so swapping them at a call site compiles silently and sends the
            // wrong values.
            return Task.Run(() => MoveOptionForUri(optionURI, toModelURI, name));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> MoveOptionAsync(int optionId, int toModelId, string name)
        {
            // This is the id-based counterpart of MoveOptionForUriAsync. Here toModelId and
            // optionId are both ints, so argument order at the call site matters just as much.
            return Task.Run(() => MoveOption(optionId, toModelId, name));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> CopyOptionForUriAsync(string optionURI, string toModelURI, Option newOption, int copyOptions)
        {
            // copyOptions is forwarded unchanged as an int. Its meaning is decided entirely by
            // CopyOptionForUri, and nothing here validates it.
            return Task.Run(() => CopyOptionForUri(optionURI, toModelURI, newOption, copyOptions));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> CopyOptionAsync(int optionId, int toModelId, Option newOption, int copyOptions)
        {
            // The explicit this qualifier calls the same instance method the unqualified calls
            // elsewhere would.
            return Task.Run(() => this.CopyOption(optionId, toModelId, newOption, copyOptions));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteOptionAsync(int id)
        {
            // Deleting a single option by id follows the same fault-on-await behavior as the other
            // delete wrappers.
            return Task.Run(() => DeleteOption(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> UpdateOptionAsync(Option option)
        {
            return Task.Run(() => UpdateOption(option));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<Option> CreateOptionForUriAsync(string uri, Option option)
        {
            return Task.Run(() => CreateOptionForUri(uri, option));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion[]> GetMatrixTenorVersionsForUrisAsync(string[] uris)
        {
            // The matrix-tenor-version wrappers mirror the option-version set: batch by uris,
            // batch by ids, single by uri or id, update, delete, and create-for-uri.
            return Task.Run(() => GetMatrixTenorVersionsForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion[]> GetMatrixTenorVersionsAsync(int[] ids)
        {
            return Task.Run(() => GetMatrixTenorVersions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteMatrixTenorVersionsAsync(int[] ids)
        {
            return Task.Run(() => DeleteMatrixTenorVersions(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion> GetMatrixTenorVersionForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixTenorVersionForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion> GetMatrixTenorVersionAsync(int id)
        {
            return Task.Run(() => GetMatrixTenorVersion(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteMatrixTenorVersionAsync(int id)
        {
            return Task.Run(() => DeleteMatrixTenorVersion(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion> UpdateMatrixTenorVersionAsync(MatrixTenorVersion tenorVersion)
        {
            return Task.Run(() => UpdateMatrixTenorVersion(tenorVersion));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorVersion> CreateMatrixTenorVersionForUriAsync(string tenorUri, MatrixTenorVersion tenorVersion)
        {
            // The tenorUri parameter name differs from the uri used elsewhere, but the value is
            // passed on in the same position.
            return Task.Run(() => CreateMatrixTenorVersionForUri(tenorUri, tenorVersion));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenorInfo[]> GetMatrixTenorInfosForUriAsync(string uri)
        {
            // A single uri returns an array of MatrixTenorInfo. It does not return one item.
            return Task.Run(() => GetMatrixTenorInfosForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenor[]> GetMatrixTenorsForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetMatrixTenorsForUris(uris));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenor[]> GetMatrixTenorsAsync(int[] ids)
        {
            return Task.Run(() => GetMatrixTenors(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteMatrixTenorsAsync(int[] ids)
        {
            // This is one batch delete call. Partial failure across ids surfaces only as whatever
            // single exception DeleteMatrixTenors throws.
            return Task.Run(() => DeleteMatrixTenors(ids));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenor> GetMatrixTenorForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixTenorForUri(uri));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenor> GetMatrixTenorAsync(int id)
        {
            return Task.Run(() => GetMatrixTenor(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task DeleteMatrixTenorAsync(int id)
        {
            return Task.Run(() => DeleteMatrixTenor(id));
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Task<MatrixTenor> UpdateMatrixTenorAsync(MatrixTenor tenor)
        {
            // This is the last async wrapper. The Structure operations below are exposed only as
            // blocking calls, with no Task-returning counterparts in this file.
            return Task.Run(() => UpdateMatrixTenor(tenor));
        }
    
        /// <summary>
        /// RequestElementName and ResponseElementName give the XML wrapper element names of the
        /// SOAP document message, and they are camelCase while the string passed to Invoke is the
        /// PascalCase method name. XmlElementAttribute on the array parameter makes XmlSerializer
        /// write each uri as a repeated element, not nested inside an array wrapper.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureVersionsForURIs", ResponseElementName="getStructureVersionsForURIsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion[] GetStructureVersionsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris)
        {
            // The ?? sits inside the cast's parentheses, so a null first element is replaced by a
            // zero-length array before casting. For example, a null response element becomes an
            // array with Length 0, and a caller's foreach runs zero times. A non-null element of
            // another type would throw InvalidCastException.
            return (StructureVersion[])(Invoke("GetStructureVersionsForUris", new object[] {
                    uris})[0] ?? new StructureVersion[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureVersionsForURI", ResponseElementName="getStructureVersionsForURIResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion[] GetStructureVersionsForUri(string uri)
        {
            // Wraps the single uri in a one-element argument array. The result is still an array
            // of versions, with the same empty-array fallback.
            return (StructureVersion[])(Invoke("GetStructureVersionsForUri", new object[] {
                    uri})[0] ?? new StructureVersion[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureVersions", ResponseElementName="getStructureVersionsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion[] GetStructureVersions([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // The ids array becomes the only element of the argument array, so the whole int[] is
            // serialized as one parameter.
            return (StructureVersion[])(Invoke("GetStructureVersions", new object[] {
                    ids})[0] ?? new StructureVersion[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="deleteStructureVersions", ResponseElementName="deleteStructureVersionsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        public void DeleteStructureVersions([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // Invoke's return array is ignored. Any exception Invoke throws reaches the caller
            // directly, since nothing here catches it.
            Invoke("DeleteStructureVersions", new object[] {
                    ids});
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureVersionForURI", ResponseElementName="getStructureVersionForURIResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion GetStructureVersionForUri(string uri)
        {
            // There is no ?? here, so a null first element is cast to null and returned. Callers
            // must check for null before using the result.
            return (StructureVersion)(Invoke("GetStructureVersionForUri", new object[] {
                    uri})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureVersion", ResponseElementName="getStructureVersionResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion GetStructureVersion(int id)
        {
            // The int id is boxed into the object array handed to Invoke.
            return (StructureVersion)(Invoke("GetStructureVersion", new object[] {
                    id})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="deleteStructureVersion", ResponseElementName="deleteStructureVersionResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        public void DeleteStructureVersion(int id)
        {
            // As with the batch delete, this returns nothing, and a failure can only surface as an
            // exception.
            Invoke("DeleteStructureVersion", new object[] {
                    id});
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="updateStructureVersion", ResponseElementName="updateStructureVersionResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion UpdateStructureVersion(StructureVersion structureVersion)
        {
            // The result is whatever the response's first element holds, not the structureVersion
            // argument. A caller wanting the stored values should use the returned object.
            return (StructureVersion)(Invoke("UpdateStructureVersion", new object[] {
                    structureVersion})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="createStructureVersionForURI", ResponseElementName="createStructureVersionForURIResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureVersion CreateStructureVersionForUri(string uri, StructureVersion structureVersion)
        {
            // Invoke receives the arguments positionally, so the array order uri then
            // structureVersion must match the parameter order declared on this method.
            return (StructureVersion)(Invoke("CreateStructureVersionForUri", new object[] {
                    uri,
                    structureVersion})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureOndates", ResponseElementName="getStructureOndatesResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetStructureOnDates(string uri)
        {
            // The returned strings are passed through unparsed, and a null result becomes an empty
            // string array.
            return (string[])(Invoke("GetStructureOnDates", new object[] {
                    uri})[0] ?? new string[0]);
        }

        [SoapDocumentMethodAttribute("", RequestElementName="getStructureDatesForURIs", ResponseElementName="getStructureDatesForURIsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate[] GetStructureDatesForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris)
        {
            // This uses the same empty-array fallback as the other plural getters, here for
            // StructureDate.
            return (StructureDate[])(Invoke("GetStructureDatesForUris", new object[] {
                    uris})[0] ?? new StructureDate[0]);
        }

        [SoapDocumentMethodAttribute("", RequestElementName="getStructureDates", ResponseElementName="getStructureDatesResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate[] GetStructureDates([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // Batch lookup by ids. A null response yields a StructureDate array with Length 0,
            // never null.
            return (StructureDate[])(Invoke("GetStructureDates", new object[] {
                    ids})[0] ?? new StructureDate[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="deleteStructureDates", ResponseElementName="deleteStructureDatesResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        public void DeleteStructureDates([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // This is the batch delete for structure dates. Nothing is returned and nothing is
            // caught.
            Invoke("DeleteStructureDates", new object[] {
                    ids});
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureDateForURI", ResponseElementName="getStructureDateForURIResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate GetStructureDateForUri(string uri)
        {
            // Single lookup by uri, which may return null because no fallback is applied.
            return (StructureDate)(Invoke("GetStructureDateForUri", new object[] {
                    uri})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureDate", ResponseElementName="getStructureDateResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate GetStructureDate(int id)
        {
            // Single lookup by id, which may likewise return null.
            return (StructureDate)(Invoke("GetStructureDate", new object[] {
                    id})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="deleteStructureDate", ResponseElementName="deleteStructureDateResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        public void DeleteStructureDate(int id)
        {
            Invoke("DeleteStructureDate", new object[] {
                    id});
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="updateStructureDate", ResponseElementName="updateStructureDateResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate UpdateStructureDate(StructureDate structureDate)
        {
            // Returns the updated StructureDate taken from the response, cast directly. A null
            // first element gives a null result.
            return (StructureDate)(Invoke("UpdateStructureDate", new object[] {
                    structureDate})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="createStructureDateForURI", ResponseElementName="createStructureDateForURIResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureDate CreateStructureDateForUri(string uri, StructureDate structureDate)
        {
            // uri and structureDate go into the argument array in declaration order, and the
            // created item comes back as the first response element.
            return (StructureDate)(Invoke("CreateStructureDateForUri", new object[] {
                    uri,
                    structureDate})[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructuresForURIs", ResponseElementName="getStructuresForURIsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Structure[] GetStructuresForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris)
        {
            // Full Structure objects by uri, with an empty array instead of null.
            return (Structure[])(Invoke("GetStructuresForUris", new object[] {
                    uris})[0] ?? new Structure[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructures", ResponseElementName="getStructuresResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Structure[] GetStructures([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // Full Structure objects by id, with the same fallback.
            return (Structure[])(Invoke("GetStructures", new object[] {
                    ids})[0] ?? new Structure[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureInfosForURIs", ResponseElementName="getStructureInfosForURIsResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureInfo[] GetStructureInfosForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris)
        {
            // Returns StructureInfo rather than Structure for the same uris, and a null response
            // gives an empty array.
            return (StructureInfo[])(Invoke("GetStructureInfosForUris", new object[] {
                    uris})[0] ?? new StructureInfo[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="getStructureInfos", ResponseElementName="getStructureInfosResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StructureInfo[] GetStructureInfos([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // The id-based StructureInfo batch. The cast and fallback work exactly as in
            // GetStructureInfosForUris.
            return (StructureInfo[])(Invoke("GetStructureInfos", new object[] {
                    ids})[0] ?? new StructureInfo[0]);
        }
    
        [SoapDocumentMethodAttribute("", RequestElementName="deleteStructures", ResponseElementName="deleteStructuresResponse", RequestNamespace="http://www.vendorgroup.example", ResponseNamespace="http://www.vendorgroup.example")]
        public void DeleteStructures([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            // The batch structure delete discards Invoke's result like every other delete here, so
            // success is signalled only by returning without an exception.
            Invoke("DeleteStructures", new object[] {
                    ids});
        }
    }
}
