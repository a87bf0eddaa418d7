/*
 * Exposes get, create, update, move, copy and delete operations for structures, options, option
 * dates, option versions, option tenors and matrix tenors in two ways. Single-item calls go
 * through the inherited Invoke, passing the C# method name and an argument array. Their SOAP
 * request and response element names and namespace come from each method's SoapDocumentMethod
 * attribute. Calls that return a value take element zero of the object array Invoke returns and
 * cast it to the declared type, while the void deletes discard the result. Batch calls that take
 * id or URI arrays, and a few list lookups, skip Invoke and forward to CompositeService, returning
 * whatever it returns.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService
{
  /// <summary>
  /// Fetches one Structure by URI. The attribute maps the call onto the getStructureForURI request
  /// element and its getStructureForURIResponse partner in the vendor namespace, and the return
  /// value is read from an element named return. The empty first attribute argument is the SOAP
  /// action.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getStructureForURI", ResponseElementName="getStructureForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure GetStructureForUri(string uri)
  {
    // nameof keeps the string passed to Invoke in step with the method if it is renamed, while the
    // wire name stays fixed by RequestElementName. The result must be an object array with at
    // least one element. A null result, a result of another type or an empty array raises an
    // exception here instead of yielding a value.
    return (Structure)((object[])this.Invoke(nameof (GetStructureForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Same lookup as GetStructureForUri, keyed by numeric id instead of URI. It is a separate SOAP
  /// operation (getStructure), not a wrapper around the URI form.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getStructure", ResponseElementName="getStructureResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure GetStructure(int id)
  {
    // The int id is boxed into the argument array, so Invoke receives it as object. Only element
    // zero of the result is read and any further elements are ignored.
    return (Structure)((object[])this.Invoke(nameof (GetStructure), new object[] { id }))[0];
  }

  /// <summary>
  /// Returns a StructureInfo rather than a full Structure for the URI. The two are distinct
  /// operations with their own element names, and the info is not derived locally from
  /// GetStructureForUri.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getStructureInfoForURI", ResponseElementName="getStructureInfoForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public StructureInfo GetStructureInfoForUri(string uri)
  {
    return (StructureInfo)((object[])this.Invoke(nameof (GetStructureInfoForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Id-keyed counterpart of GetStructureInfoForUri, sent as getStructureInfo.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getStructureInfo", ResponseElementName="getStructureInfoResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public StructureInfo GetStructureInfo(int id)
  {
    return (StructureInfo)((object[])this.Invoke(nameof (GetStructureInfo), new object[] { id }))[0];
  }

  /// <summary>
  /// Moves the structure at structureURI into the model at toModelURI under the given name and
  /// returns the Structure carried by the response. The URIs and name are sent as given, with no
  /// checks in this method.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="moveStructureForURI", ResponseElementName="moveStructureForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure MoveStructureForUri(string structureURI, string toModelURI, string name)
  {
    // The three values are placed in the argument array in parameter order. Invoke receives them
    // by position, so reordering the parameters without the array, or the reverse, would send each
    // value under the wrong part.
    return (Structure)((object[])this.Invoke(nameof (MoveStructureForUri), new object[] { structureURI, toModelURI, name }))[0];
  }

  /// <summary>
  /// Id form of MoveStructureForUri. The two ints are boxed and the name stays a string, in the
  /// order structureId, toModelId, name.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="moveStructure", ResponseElementName="moveStructureResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure MoveStructure(int structureId, int toModelId, string name)
  {
    return (Structure)((object[])this.Invoke(nameof (MoveStructure), new object[] { structureId, toModelId, name }))[0];
  }

  /// <summary>
  /// Copies the source structure into the target model. newStructure and copyOptions are forwarded
  /// unchanged, so how the copy uses them is decided by the service, not here.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="copyStructureForURI", ResponseElementName="copyStructureForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure CopyStructureForUri(
    string structureURI,
    string toModelURI,
    Structure newStructure,
    int copyOptions)
  {
    // Four arguments, again strictly in parameter order: source URI, target model URI, the new
    // structure, then the copy options int.
    return (Structure)((object[])this.Invoke(nameof (CopyStructureForUri), new object[] { structureURI, toModelURI, newStructure, copyOptions }))[0];
  }

  /// <summary>
  /// Id-keyed twin of CopyStructureForUri, sent as copyStructure with the same four-argument order.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="copyStructure", ResponseElementName="copyStructureResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure CopyStructure(
    int structureId,
    int toModelId,
    Structure newStructure,
    int copyOptions)
  {
    return (Structure)((object[])this.Invoke(nameof (CopyStructure), new object[] { structureId, toModelId, newStructure, copyOptions }))[0];
  }

  /// <summary>
  /// Void, so there is no return element mapping. The only feedback a caller gets is an exception
  /// if Invoke throws.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteStructure", ResponseElementName="deleteStructureResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteStructure(int id)
  {
    // Invoke's result is not read, so no cast happens and a response without elements does not
    // fail here.
    this.Invoke(nameof (DeleteStructure), new object[] { id });
  }

  /// <summary>
  /// Sends the whole StructureInfo as the single argument. It returns the StructureInfo read from
  /// the response, which can differ from what was sent.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateStructureInfo", ResponseElementName="updateStructureInfoResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public StructureInfo UpdateStructureInfo(StructureInfo structure)
  {
    return (StructureInfo)((object[])this.Invoke(nameof (UpdateStructureInfo), new object[] { structure }))[0];
  }

  /// <summary>
  /// Full-Structure counterpart of UpdateStructureInfo. Callers should take the returned Structure
  /// as the stored state.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateStructure", ResponseElementName="updateStructureResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure UpdateStructure(Structure structure)
  {
    return (Structure)((object[])this.Invoke(nameof (UpdateStructure), new object[] { structure }))[0];
  }

  /// <summary>
  /// Creates a Structure at the given URI. The uri goes first and the structure second in the
  /// argument array, matching the parameter list.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createStructureForURI", ResponseElementName="createStructureForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Structure CreateStructureForUri(string uri, Structure structure)
  {
    return (Structure)((object[])this.Invoke(nameof (CreateStructureForUri), new object[] { uri, structure }))[0];
  }

  /// <summary>
  /// Batch lookup that does not use Invoke. The bare attribute sets no element names or namespace
  /// of its own, unlike the single-item methods, and the work is done by CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionTenorVersion[] GetOptionTenorVersionsForUris(string[] uris)
  {
    // The array and the result pass straight through. This method does not check for null or empty
    // input or the length of the returned array.
    return this.CompositeService.GetOptionTenorVersionsForUris(uris);
  }

  /// <summary>
  /// Id-array form of the batch lookup, also delegated to CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionTenorVersion[] GetOptionTenorVersions(int[] ids)
  {
    return this.CompositeService.GetOptionTenorVersions(ids);
  }

  /// <summary>
  /// Deletes several option tenor versions in one call through CompositeService. The single-item
  /// DeleteOptionTenorVersion instead goes through Invoke.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteOptionTenorVersions(int[] ids)
  {
    this.CompositeService.DeleteOptionTenorVersions(ids);
  }

  /// <summary>
  /// Single OptionTenorVersion by URI over SOAP. Its batch counterpart is
  /// GetOptionTenorVersionsForUris, which goes through CompositeService.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionTenorVersionForURI", ResponseElementName="getOptionTenorVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenorVersion GetOptionTenorVersionForUri(string uri)
  {
    return (OptionTenorVersion)((object[])this.Invoke(nameof (GetOptionTenorVersionForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Id-keyed single lookup, sent as getOptionTenorVersion.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionTenorVersion", ResponseElementName="getOptionTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenorVersion GetOptionTenorVersion(int id)
  {
    return (OptionTenorVersion)((object[])this.Invoke(nameof (GetOptionTenorVersion), new object[] { id }))[0];
  }

  /// <summary>
  /// Void delete of one tenor version. The result of Invoke is ignored.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteOptionTenorVersion", ResponseElementName="deleteOptionTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteOptionTenorVersion(int id)
  {
    this.Invoke(nameof (DeleteOptionTenorVersion), new object[] { id });
  }

  /// <summary>
  /// Sends the whole tenorVersion and returns the version from the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateOptionTenorVersion", ResponseElementName="updateOptionTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenorVersion UpdateOptionTenorVersion(OptionTenorVersion tenorVersion)
  {
    return (OptionTenorVersion)((object[])this.Invoke(nameof (UpdateOptionTenorVersion), new object[] { tenorVersion }))[0];
  }

  /// <summary>
  /// tenorUri is sent first and tenorVersion second. The created version comes back from element
  /// zero of the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createOptionTenorVersionForURI", ResponseElementName="createOptionTenorVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenorVersion CreateOptionTenorVersionForUri(
    string tenorUri,
    OptionTenorVersion tenorVersion)
  {
    return (OptionTenorVersion)((object[])this.Invoke(nameof (CreateOptionTenorVersionForUri), new object[] { tenorUri, tenorVersion }))[0];
  }

  /// <summary>
  /// Batch OptionTenor lookup by URIs, answered entirely by CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionTenor[] GetOptionTenorsForUris(string[] uris)
  {
    return this.CompositeService.GetOptionTenorsForUris(uris);
  }

  /// <summary>
  /// Batch OptionTenor lookup by ids, answered entirely by CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionTenor[] GetOptionTenors(int[] ids)
  {
    return this.CompositeService.GetOptionTenors(ids);
  }

  /// <summary>
  /// Batch tenor delete. Nothing is returned, and any failure surfaces only as an exception from
  /// CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteOptionTenors(int[] ids)
  {
    this.CompositeService.DeleteOptionTenors(ids);
  }

  /// <summary>
  /// Single OptionTenor by URI via Invoke and the getOptionTenorForURI element.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionTenorForURI", ResponseElementName="getOptionTenorForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenor GetOptionTenorForUri(string uri)
  {
    return (OptionTenor)((object[])this.Invoke(nameof (GetOptionTenorForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Single OptionTenor by id, sent as getOptionTenor.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionTenor", ResponseElementName="getOptionTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenor GetOptionTenor(int id)
  {
    return (OptionTenor)((object[])this.Invoke(nameof (GetOptionTenor), new object[] { id }))[0];
  }

  /// <summary>
  /// Deletes one tenor over SOAP and discards the result.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteOptionTenor", ResponseElementName="deleteOptionTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteOptionTenor(int id)
  {
    this.Invoke(nameof (DeleteOptionTenor), new object[] { id });
  }

  /// <summary>
  /// Sends the full tenor and returns the one from the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateOptionTenor", ResponseElementName="updateOptionTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenor UpdateOptionTenor(OptionTenor tenor)
  {
    return (OptionTenor)((object[])this.Invoke(nameof (UpdateOptionTenor), new object[] { tenor }))[0];
  }

  /// <summary>
  /// Creates a tenor under optionUri. Argument order is optionUri, then tenor.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createOptionTenorForURI", ResponseElementName="createOptionTenorForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionTenor CreateOptionTenorForUri(string optionUri, OptionTenor tenor)
  {
    return (OptionTenor)((object[])this.Invoke(nameof (CreateOptionTenorForUri), new object[] { optionUri, tenor }))[0];
  }

  /// <summary>
  /// Batch OptionVersion lookup for many URIs through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionVersion[] GetOptionVersionsForUris(string[] uris)
  {
    return this.CompositeService.GetOptionVersionsForUris(uris);
  }

  /// <summary>
  /// Takes one URI but returns an array, unlike GetOptionVersionForUri, which returns a single
  /// OptionVersion over SOAP. This one is served by CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionVersion[] GetOptionVersionsForUri(string uri)
  {
    return this.CompositeService.GetOptionVersionsForUri(uri);
  }

  /// <summary>
  /// Batch OptionVersion lookup by ids.
  /// </summary>
  [SoapDocumentMethod]
  public OptionVersion[] GetOptionVersions(int[] ids)
  {
    return this.CompositeService.GetOptionVersions(ids);
  }

  /// <summary>
  /// Batch OptionVersion delete through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteOptionVersions(int[] ids)
  {
    this.CompositeService.DeleteOptionVersions(ids);
  }

  /// <summary>
  /// Single OptionVersion by URI via Invoke. The response's first element is cast to OptionVersion.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionVersionForURI", ResponseElementName="getOptionVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionVersion GetOptionVersionForUri(string uri)
  {
    return (OptionVersion)((object[])this.Invoke(nameof (GetOptionVersionForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Id form of the single OptionVersion lookup.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionVersion", ResponseElementName="getOptionVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionVersion GetOptionVersion(int id)
  {
    return (OptionVersion)((object[])this.Invoke(nameof (GetOptionVersion), new object[] { id }))[0];
  }

  /// <summary>
  /// Single OptionVersion delete. The response is discarded.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteOptionVersion", ResponseElementName="deleteOptionVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteOptionVersion(int id)
  {
    this.Invoke(nameof (DeleteOptionVersion), new object[] { id });
  }

  /// <summary>
  /// Sends optionVersion whole and returns the version from the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateOptionVersion", ResponseElementName="updateOptionVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionVersion UpdateOptionVersion(OptionVersion optionVersion)
  {
    // Same rule as the other updates: only element zero of the response is cast and returned.
    return (OptionVersion)((object[])this.Invoke(nameof (UpdateOptionVersion), new object[] { optionVersion }))[0];
  }

  /// <summary>
  /// Creates an OptionVersion at uri. Arguments are uri, then optionVersion.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createOptionVersionForURI", ResponseElementName="createOptionVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionVersion CreateOptionVersionForUri(string uri, OptionVersion optionVersion)
  {
    return (OptionVersion)((object[])this.Invoke(nameof (CreateOptionVersionForUri), new object[] { uri, optionVersion }))[0];
  }

  /// <summary>
  /// Returns plain strings for a URI rather than OptionDate objects. The strings come from
  /// CompositeService unchanged.
  /// </summary>
  [SoapDocumentMethod]
  public string[] GetOptionOnDates(string uri)
  {
    return this.CompositeService.GetOptionOnDates(uri);
  }

  /// <summary>
  /// Batch OptionDate lookup by URIs through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionDate[] GetOptionDatesForUris(string[] uris)
  {
    return this.CompositeService.GetOptionDatesForUris(uris);
  }

  /// <summary>
  /// Batch OptionDate lookup by ids through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public OptionDate[] GetOptionDates(int[] ids)
  {
    return this.CompositeService.GetOptionDates(ids);
  }

  /// <summary>
  /// Batch OptionDate delete. No result is returned.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteOptionDates(int[] ids)
  {
    this.CompositeService.DeleteOptionDates(ids);
  }

  /// <summary>
  /// Single OptionDate by URI over SOAP, using the getOptionDateForURI element.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionDateForURI", ResponseElementName="getOptionDateForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionDate GetOptionDateForUri(string uri)
  {
    return (OptionDate)((object[])this.Invoke(nameof (GetOptionDateForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Single OptionDate by id, sent as getOptionDate.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionDate", ResponseElementName="getOptionDateResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionDate GetOptionDate(int id)
  {
    return (OptionDate)((object[])this.Invoke(nameof (GetOptionDate), new object[] { id }))[0];
  }

  /// <summary>
  /// Deletes one OptionDate. Invoke's result is not inspected.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteOptionDate", ResponseElementName="deleteOptionDateResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteOptionDate(int id)
  {
    this.Invoke(nameof (DeleteOptionDate), new object[] { id });
  }

  /// <summary>
  /// Sends the whole optionDate and returns the OptionDate from the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateOptionDate", ResponseElementName="updateOptionDateResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionDate UpdateOptionDate(OptionDate optionDate)
  {
    return (OptionDate)((object[])this.Invoke(nameof (UpdateOptionDate), new object[] { optionDate }))[0];
  }

  /// <summary>
  /// Creates an OptionDate at uri, passing uri first and optionDate second.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createOptionDateForURI", ResponseElementName="createOptionDateForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionDate CreateOptionDateForUri(string uri, OptionDate optionDate)
  {
    return (OptionDate)((object[])this.Invoke(nameof (CreateOptionDateForUri), new object[] { uri, optionDate }))[0];
  }

  /// <summary>
  /// Batch Option lookup by URIs through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public Option[] GetOptionsForUris(string[] uris)
  {
    return this.CompositeService.GetOptionsForUris(uris);
  }

  /// <summary>
  /// Batch Option lookup by ids through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public Option[] GetOptions(int[] ids)
  {
    return this.CompositeService.GetOptions(ids);
  }

  /// <summary>
  /// Batch OptionInfo lookup by URIs. It returns info objects rather than full Option objects.
  /// </summary>
  [SoapDocumentMethod]
  public OptionInfo[] GetOptionInfosForUris(string[] uris)
  {
    return this.CompositeService.GetOptionInfosForUris(uris);
  }

  /// <summary>
  /// Id-array form of GetOptionInfosForUris.
  /// </summary>
  [SoapDocumentMethod]
  public OptionInfo[] GetOptionInfos(int[] ids)
  {
    return this.CompositeService.GetOptionInfos(ids);
  }

  /// <summary>
  /// Batch Option delete, delegated to CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteOptions(int[] ids)
  {
    this.CompositeService.DeleteOptions(ids);
  }

  /// <summary>
  /// Single Option by URI via Invoke, with the return value read from the return element.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionForURI", ResponseElementName="getOptionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option GetOptionForUri(string uri)
  {
    return (Option)((object[])this.Invoke(nameof (GetOptionForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Single Option by id, sent as getOption.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOption", ResponseElementName="getOptionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option GetOption(int id)
  {
    return (Option)((object[])this.Invoke(nameof (GetOption), new object[] { id }))[0];
  }

  /// <summary>
  /// OptionInfo for one URI. It is a separate SOAP operation from GetOptionForUri, not a projection
  /// computed here.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionInfoForURI", ResponseElementName="getOptionInfoForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionInfo GetOptionInfoForUri(string uri)
  {
    return (OptionInfo)((object[])this.Invoke(nameof (GetOptionInfoForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Id-keyed OptionInfo lookup.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getOptionInfo", ResponseElementName="getOptionInfoResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public OptionInfo GetOptionInfo(int id)
  {
    return (OptionInfo)((object[])this.Invoke(nameof (GetOptionInfo), new object[] { id }))[0];
  }

  /// <summary>
  /// Moves the option at optionURI into the model at toModelURI under name. It follows the same
  /// three-argument order as MoveStructureForUri.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="moveOptionForURI", ResponseElementName="moveOptionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option MoveOptionForUri(string optionURI, string toModelURI, string name)
  {
    // The Option returned is element zero of the response, cast as with every other single-item
    // call.
    return (Option)((object[])this.Invoke(nameof (MoveOptionForUri), new object[] { optionURI, toModelURI, name }))[0];
  }

  /// <summary>
  /// Id form of MoveOptionForUri. Argument order is optionId, toModelId, name.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="moveOption", ResponseElementName="moveOptionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option MoveOption(int optionId, int toModelId, string name)
  {
    return (Option)((object[])this.Invoke(nameof (MoveOption), new object[] { optionId, toModelId, name }))[0];
  }

  /// <summary>
  /// Copies an option into the target model. newOption and copyOptions are passed through untouched
  /// as the third and fourth arguments.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="copyOptionForURI", ResponseElementName="copyOptionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option CopyOptionForUri(string optionURI, string toModelURI, Option newOption, int copyOptions)
  {
    // The argument array order must match the four parameters exactly. Invoke has no names to
    // match them by, only positions.
    return (Option)((object[])this.Invoke(nameof (CopyOptionForUri), new object[] { optionURI, toModelURI, newOption, copyOptions }))[0];
  }

  /// <summary>
  /// Id-keyed twin of CopyOptionForUri, sent as copyOption.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="copyOption", ResponseElementName="copyOptionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option CopyOption(int optionId, int toModelId, Option newOption, int copyOptions)
  {
    return (Option)((object[])this.Invoke(nameof (CopyOption), new object[] { optionId, toModelId, newOption, copyOptions }))[0];
  }

  /// <summary>
  /// Deletes one Option over SOAP. The result is discarded.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteOption", ResponseElementName="deleteOptionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteOption(int id)
  {
    this.Invoke(nameof (DeleteOption), new object[] { id });
  }

  /// <summary>
  /// Sends option whole and returns the Option the response carries.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateOption", ResponseElementName="updateOptionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option UpdateOption(Option option)
  {
    return (Option)((object[])this.Invoke(nameof (UpdateOption), new object[] { option }))[0];
  }

  /// <summary>
  /// Creates an Option at uri, with arguments uri, then option.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createOptionForURI", ResponseElementName="createOptionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public Option CreateOptionForUri(string uri, Option option)
  {
    return (Option)((object[])this.Invoke(nameof (CreateOptionForUri), new object[] { uri, option }))[0];
  }

  /// <summary>
  /// Batch MatrixTenorVersion lookup by URIs through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public MatrixTenorVersion[] GetMatrixTenorVersionsForUris(string[] uris)
  {
    return this.CompositeService.GetMatrixTenorVersionsForUris(uris);
  }

  /// <summary>
  /// Batch MatrixTenorVersion lookup by ids through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public MatrixTenorVersion[] GetMatrixTenorVersions(int[] ids)
  {
    return this.CompositeService.GetMatrixTenorVersions(ids);
  }

  /// <summary>
  /// Batch MatrixTenorVersion delete through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteMatrixTenorVersions(int[] ids)
  {
    this.CompositeService.DeleteMatrixTenorVersions(ids);
  }

  /// <summary>
  /// Single MatrixTenorVersion by URI over SOAP.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getMatrixTenorVersionForURI", ResponseElementName="getMatrixTenorVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenorVersion GetMatrixTenorVersionForUri(string uri)
  {
    return (MatrixTenorVersion)((object[])this.Invoke(nameof (GetMatrixTenorVersionForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Single MatrixTenorVersion by id, sent as getMatrixTenorVersion.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getMatrixTenorVersion", ResponseElementName="getMatrixTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenorVersion GetMatrixTenorVersion(int id)
  {
    return (MatrixTenorVersion)((object[])this.Invoke(nameof (GetMatrixTenorVersion), new object[] { id }))[0];
  }

  /// <summary>
  /// Deletes one matrix tenor version and ignores Invoke's result.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteMatrixTenorVersion", ResponseElementName="deleteMatrixTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteMatrixTenorVersion(int id)
  {
    this.Invoke(nameof (DeleteMatrixTenorVersion), new object[] { id });
  }

  /// <summary>
  /// Sends tenorVersion whole and returns the version from the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateMatrixTenorVersion", ResponseElementName="updateMatrixTenorVersionResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenorVersion UpdateMatrixTenorVersion(MatrixTenorVersion tenorVersion)
  {
    return (MatrixTenorVersion)((object[])this.Invoke(nameof (UpdateMatrixTenorVersion), new object[] { tenorVersion }))[0];
  }

  /// <summary>
  /// Creates a matrix tenor version, sending tenorUri first and tenorVersion second.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="createMatrixTenorVersionForURI", ResponseElementName="createMatrixTenorVersionForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenorVersion CreateMatrixTenorVersionForUri(
    string tenorUri,
    MatrixTenorVersion tenorVersion)
  {
    return (MatrixTenorVersion)((object[])this.Invoke(nameof (CreateMatrixTenorVersionForUri), new object[] { tenorUri, tenorVersion }))[0];
  }

  /// <summary>
  /// Expression-bodied pass-through. It returns the MatrixTenorInfo array for one URI exactly as
  /// CompositeService gives it.
  /// </summary>
  [SoapDocumentMethod]
  public MatrixTenorInfo[] GetMatrixTenorInfosForUri(string uri) => this.CompositeService.GetMatrixTenorInfosForUri(uri);

  /// <summary>
  /// Batch MatrixTenor lookup by URIs, forwarded without any checks.
  /// </summary>
  [SoapDocumentMethod]
  public MatrixTenor[] GetMatrixTenorsForUris(string[] uris) => this.CompositeService.GetMatrixTenorsForUris(uris);

  /// <summary>
  /// Batch MatrixTenor lookup by ids, forwarded the same way.
  /// </summary>
  [SoapDocumentMethod]
  public MatrixTenor[] GetMatrixTenors(int[] ids) => this.CompositeService.GetMatrixTenors(ids);

  /// <summary>
  /// Batch MatrixTenor delete through CompositeService.
  /// </summary>
  [SoapDocumentMethod]
  public void DeleteMatrixTenors(int[] ids)
  {
    this.CompositeService.DeleteMatrixTenors(ids);
  }

  /// <summary>
  /// Single MatrixTenor by URI via Invoke and the getMatrixTenorForURI element.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getMatrixTenorForURI", ResponseElementName="getMatrixTenorForURIResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenor GetMatrixTenorForUri(string uri)
  {
    return (MatrixTenor)((object[])this.Invoke(nameof (GetMatrixTenorForUri), new object[] { uri }))[0];
  }

  /// <summary>
  /// Single MatrixTenor by id, sent as getMatrixTenor.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="getMatrixTenor", ResponseElementName="getMatrixTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenor GetMatrixTenor(int id)
  {
    return (MatrixTenor)((object[])this.Invoke(nameof (GetMatrixTenor), new object[] { id }))[0];
  }

  /// <summary>
  /// Deletes one MatrixTenor. No result is read, so only an exception signals failure.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="deleteMatrixTenor", ResponseElementName="deleteMatrixTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  public void DeleteMatrixTenor(int id)
  {
    this.Invoke(nameof (DeleteMatrixTenor), new object[] { id });
  }

  /// <summary>
  /// Sends the full tenor and returns the MatrixTenor from element zero of the response.
  /// </summary>
  [SoapDocumentMethod("", RequestElementName="updateMatrixTenor", ResponseElementName="updateMatrixTenorResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
  [return: XmlElement("return")]
  public MatrixTenor UpdateMatrixTenor(MatrixTenor tenor)
  {
    return (MatrixTenor)((object[])this.Invoke(nameof (UpdateMatrixTenor), new object[] { tenor }))[0];
  }
}
}
