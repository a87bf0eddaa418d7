/*
 * Acts as a client proxy for a remote SOAP document-style service that lists, replaces and deletes
 * records for currencies, time zone, reason, link, calendar, event status, event, identity, model,
 * group and data types, and for units. Every method packs its parameters into an object array, one
 * slot per parameter, and passes that array with its own C# name to the inherited Invoke. Read and
 * update methods then cast the first element of the returned object array to the typed array and
 * substitute an empty array when that element is null. Delete methods send either integer ids or
 * string URIs and return nothing. The class declares no fields, so all connection state lives in
 * the ServiceAPI instance handed to the base constructor.
 */
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The class implements both service interfaces through these proxy methods, and the
    /// constructor at the bottom is its only constructor, so an instance can exist only on top of
    /// an existing ServiceAPI.
    /// </summary>
    internal class TypeCompositeService1 : ServiceAPI, ITypeCompositeService, ICompositeService
    {
        /// <summary>
        /// The attributes fix the wire format. The request element is getCurrencies and the
        /// response element is getCurrenciesResponse, both in the given namespace, and the result
        /// list is wrapped in an element named return whose items are named JavaLangstring.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getCurrencies", ResponseElementName = "getCurrenciesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetCurrencies(string providerCode)
        {
            // The single providerCode argument occupies slot 0 of the argument array. Invoke's
            // result is cast to object[], and element 0 holds the deserialized return list. If the
            // response carries no list, that element is null and the caller gets a zero-length
            // string array, so loops need no null check. The coalescing covers only that element,
            // so Invoke must yield an array with at least one slot.
            return ((string[])(((object[])this.Invoke("GetCurrencies", new object[] { providerCode }))[0])) ?? new string[0];
        }

        /// <summary>
        /// This operation takes no input, and its result uses the same return and JavaLangstring
        /// element names as GetCurrencies.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllCurrencyProviders", ResponseElementName = "getAllCurrencyProvidersResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetAllCurrencyProviders()
        {
            // new object[0] means zero parameters: the length of the argument array is the
            // parameter count sent, not a placeholder.
            return ((string[])(((object[])this.Invoke("GetAllCurrencyProviders", new object[0]))[0])) ?? new string[0];
        }

        /// <summary>
        /// The return attribute names the list element but gives no item name, so each entry is
        /// serialized under the default element naming for TimeZoneType.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllTimeZoneTypes", ResponseElementName = "getAllTimeZoneTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TimeZoneType[] GetAllTimeZoneTypes()
        {
            // A null list comes back as new TimeZoneType[0]. A present but empty list also has
            // length 0, so callers cannot tell these two cases apart.
            return ((TimeZoneType[])(((object[])this.Invoke("GetAllTimeZoneTypes", new object[0]))[0])) ?? new TimeZoneType[0];
        }

        /// <summary>
        /// Each id in the outgoing array is written as an item element named JavaLangint.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteTimeZoneTypes", ResponseElementName = "deleteTimeZoneTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteTimeZoneTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // The whole int array is one argument. For ids {3, 7} the call sends object[] { int[]
            // {3, 7} }, which has length 1, not two separate arguments. Any value Invoke returns
            // is discarded.
            this.Invoke("DeleteTimeZoneTypes", new object[] { ids });
        }

        /// <summary>
        /// The wire element name keeps the spelling deleteTimeZoneTypesForURIs while the C# name
        /// uses Uris. The string passed to Invoke matches the C# method name, not the attribute's
        /// request element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteTimeZoneTypesForURIs", ResponseElementName = "deleteTimeZoneTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteTimeZoneTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // Same shape as the id-based delete, but each URI string goes out as a JavaLangstring
            // item.
            this.Invoke("DeleteTimeZoneTypesForUris", new object[] { uris });
        }

        /// <summary>
        /// The input array is serialized as the single request parameter, and the updated records
        /// come back under a return element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateTimeZoneTypes", ResponseElementName = "updateTimeZoneTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TimeZoneType[] UpdateTimeZoneTypes(TimeZoneType[] timeZoneTypes)
        {
            // The method returns what the response carries, not the array passed in, so callers
            // should read results from the return value. An empty or missing response list yields
            // a zero-length array.
            return ((TimeZoneType[])(((object[])this.Invoke("UpdateTimeZoneTypes", new object[] { timeZoneTypes }))[0])) ?? new TimeZoneType[0];
        }

        /// <summary>
        /// The reason-type group follows the same four-operation pattern as time zone types: list
        /// all, delete by id, delete by URI, and update.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllReasonTypes", ResponseElementName = "getAllReasonTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ReasonType[] GetAllReasonTypes()
        {
            // Element 0 of Invoke's result is cast to ReasonType[]. Its runtime type must match,
            // or the cast throws InvalidCastException.
            return ((ReasonType[])(((object[])this.Invoke("GetAllReasonTypes", new object[0]))[0])) ?? new ReasonType[0];
        }

        /// <summary>
        /// Ids go out as JavaLangint items, exactly as in the other id-based deletes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteReasonTypes", ResponseElementName = "deleteReasonTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteReasonTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            this.Invoke("DeleteReasonTypes", new object[] { ids });
        }

        /// <summary>
        /// This is the URI-addressed counterpart of DeleteReasonTypes. The two methods use separate
        /// remote operations with different request element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteReasonTypesForURIs", ResponseElementName = "deleteReasonTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteReasonTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            this.Invoke("DeleteReasonTypesForUris", new object[] { uris });
        }

        /// <summary>
        /// Updates send the whole ReasonType array as one parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateReasonTypes", ResponseElementName = "updateReasonTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ReasonType[] UpdateReasonTypes(ReasonType[] reasonTypes)
        {
            // The updated list comes from the response, and null is replaced by new ReasonType[0].
            return ((ReasonType[])(((object[])this.Invoke("UpdateReasonTypes", new object[] { reasonTypes }))[0])) ?? new ReasonType[0];
        }

        /// <summary>
        /// The link-type operations repeat the pattern, though here the URI delete is declared
        /// before the id delete. Declaration order has no effect on the wire names, which come only
        /// from the attributes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllLinkTypes", ResponseElementName = "getAllLinkTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public LinkType[] GetAllLinkTypes()
        {
            // The list is typed as LinkType[], and an absent list gives a zero-length array.
            return ((LinkType[])(((object[])this.Invoke("GetAllLinkTypes", new object[0]))[0])) ?? new LinkType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteLinkTypesForURIs", ResponseElementName = "deleteLinkTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteLinkTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // uris becomes the single slot of the argument array, and the method returns nothing.
            this.Invoke("DeleteLinkTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteLinkTypes", ResponseElementName = "deleteLinkTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteLinkTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // ids is wrapped as one argument, so an empty int array still produces a one-slot
            // argument array.
            this.Invoke("DeleteLinkTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateLinkTypes", ResponseElementName = "updateLinkTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public LinkType[] UpdateLinkTypes(LinkType[] linkTypes)
        {
            // The result comes from the response, not from the linkTypes argument.
            return ((LinkType[])(((object[])this.Invoke("UpdateLinkTypes", new object[] { linkTypes }))[0])) ?? new LinkType[0];
        }

        /// <summary>
        /// Calendar types use the same list, delete and update operations, with element names
        /// derived from getAllCalendarTypes and related names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllCalendarTypes", ResponseElementName = "getAllCalendarTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public CalendarType[] GetAllCalendarTypes()
        {
            // An absent list is replaced by new CalendarType[0].
            return ((CalendarType[])(((object[])this.Invoke("GetAllCalendarTypes", new object[0]))[0])) ?? new CalendarType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteCalendarTypesForURIs", ResponseElementName = "deleteCalendarTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteCalendarTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // Each URI goes out under JavaLangstring item elements.
            this.Invoke("DeleteCalendarTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteCalendarTypes", ResponseElementName = "deleteCalendarTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteCalendarTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Each id goes out under JavaLangint item elements.
            this.Invoke("DeleteCalendarTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateCalendarTypes", ResponseElementName = "updateCalendarTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public CalendarType[] UpdateCalendarTypes(CalendarType[] calendarTypes)
        {
            // The method returns the response array, or a zero-length CalendarType array when the
            // response has none.
            return ((CalendarType[])(((object[])this.Invoke("UpdateCalendarTypes", new object[] { calendarTypes }))[0])) ?? new CalendarType[0];
        }

        /// <summary>
        /// Units have three read operations (all units, system units, and units filtered by a
        /// dimension string) alongside the usual delete and update operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllUnits", ResponseElementName = "getAllUnitsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Unit[] GetAllUnits()
        {
            // No parameters are sent, and the result is typed as Unit[].
            return ((Unit[])(((object[])this.Invoke("GetAllUnits", new object[0]))[0])) ?? new Unit[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getSystemUnits", ResponseElementName = "getSystemUnitsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Unit[] GetSystemUnits()
        {
            // This has the same shape as GetAllUnits but calls a separate remote operation with
            // its own element names, getSystemUnits and getSystemUnitsResponse.
            return ((Unit[])(((object[])this.Invoke("GetSystemUnits", new object[0]))[0])) ?? new Unit[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getUnits", ResponseElementName = "getUnitsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Unit[] GetUnits(string dimension)
        {
            // The dimension string fills slot 0 of the argument array. A filter that matches
            // nothing still returns a zero-length array whenever the response omits the list.
            return ((Unit[])(((object[])this.Invoke("GetUnits", new object[] { dimension }))[0])) ?? new Unit[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteUnitsForURIs", ResponseElementName = "deleteUnitsForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteUnitsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // The URIs for units are sent as one string-array argument.
            this.Invoke("DeleteUnitsForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteUnits", ResponseElementName = "deleteUnitsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteUnits([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // The ids for units are sent as one int-array argument.
            this.Invoke("DeleteUnits", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateUnits", ResponseElementName = "updateUnitsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Unit[] UpdateUnits(Unit[] units)
        {
            // The updated units are read back from slot 0 of the response array.
            return ((Unit[])(((object[])this.Invoke("UpdateUnits", new object[] { units }))[0])) ?? new Unit[0];
        }

        /// <summary>
        /// Event status types can be listed in full or filtered by an event type code, and they
        /// have an id-based delete and an update but no URI-based delete.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllEventStatusTypes", ResponseElementName = "getAllEventStatusTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public EventStatusType[] GetAllEventStatusTypes()
        {
            // An absent list gives new EventStatusType[0].
            return ((EventStatusType[])(((object[])this.Invoke("GetAllEventStatusTypes", new object[0]))[0])) ?? new EventStatusType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getEventStatusTypes", ResponseElementName = "getEventStatusTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public EventStatusType[] GetEventStatusTypes(string eventTypeCode)
        {
            // eventTypeCode is the only argument. The result cast and empty-array fallback match
            // the unfiltered read.
            return ((EventStatusType[])(((object[])this.Invoke("GetEventStatusTypes", new object[] { eventTypeCode }))[0])) ?? new EventStatusType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteEventStatusTypes", ResponseElementName = "deleteEventStatusTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteEventStatusTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // The ids are sent as JavaLangint items, and no result is read.
            this.Invoke("DeleteEventStatusTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateEventStatusTypes", ResponseElementName = "updateEventStatusTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public EventStatusType[] UpdateEventStatusTypes(EventStatusType[] eventStatusTypes)
        {
            // The method returns the response's array rather than the eventStatusTypes argument.
            return ((EventStatusType[])(((object[])this.Invoke("UpdateEventStatusTypes", new object[] { eventStatusTypes }))[0])) ?? new EventStatusType[0];
        }

        /// <summary>
        /// Event types follow the full pattern of list all, delete by URI, delete by id, and
        /// update.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllEventTypes", ResponseElementName = "getAllEventTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public EventType[] GetAllEventTypes()
        {
            // The list is typed as EventType[], and null becomes a zero-length array.
            return ((EventType[])(((object[])this.Invoke("GetAllEventTypes", new object[0]))[0])) ?? new EventType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteEventTypesForURIs", ResponseElementName = "deleteEventTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteEventTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // URIs are sent as one argument.
            this.Invoke("DeleteEventTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteEventTypes", ResponseElementName = "deleteEventTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteEventTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Ids are sent as one argument.
            this.Invoke("DeleteEventTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateEventTypes", ResponseElementName = "updateEventTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public EventType[] UpdateEventTypes(EventType[] eventTypes)
        {
            // The updated records are read from slot 0 of the response array.
            return ((EventType[])(((object[])this.Invoke("UpdateEventTypes", new object[] { eventTypes }))[0])) ?? new EventType[0];
        }

        /// <summary>
        /// Identity types follow the same four-operation pattern.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllIdentityTypes", ResponseElementName = "getAllIdentityTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public IdentityType[] GetAllIdentityTypes()
        {
            // An absent list gives new IdentityType[0].
            return ((IdentityType[])(((object[])this.Invoke("GetAllIdentityTypes", new object[0]))[0])) ?? new IdentityType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteIdentityTypesForURIs", ResponseElementName = "deleteIdentityTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteIdentityTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // URIs are serialized as JavaLangstring items.
            this.Invoke("DeleteIdentityTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteIdentityTypes", ResponseElementName = "deleteIdentityTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteIdentityTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Ids are serialized as JavaLangint items.
            this.Invoke("DeleteIdentityTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateIdentityTypes", ResponseElementName = "updateIdentityTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public IdentityType[] UpdateIdentityTypes(IdentityType[] identityTypes)
        {
            // The method returns the response array, not the identityTypes argument.
            return ((IdentityType[])(((object[])this.Invoke("UpdateIdentityTypes", new object[] { identityTypes }))[0])) ?? new IdentityType[0];
        }

        /// <summary>
        /// Model types follow the same four-operation pattern.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllModelTypes", ResponseElementName = "getAllModelTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ModelType[] GetAllModelTypes()
        {
            // An absent list gives new ModelType[0].
            return ((ModelType[])(((object[])this.Invoke("GetAllModelTypes", new object[0]))[0])) ?? new ModelType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteModelTypesForURIs", ResponseElementName = "deleteModelTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteModelTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // URIs are sent as the single argument, and nothing is returned.
            this.Invoke("DeleteModelTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteModelTypes", ResponseElementName = "deleteModelTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteModelTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Ids are sent as the single argument, and nothing is returned.
            this.Invoke("DeleteModelTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateModelTypes", ResponseElementName = "updateModelTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ModelType[] UpdateModelTypes(ModelType[] modelTypes)
        {
            // The cast requires element 0 to be a ModelType array or null.
            return ((ModelType[])(((object[])this.Invoke("UpdateModelTypes", new object[] { modelTypes }))[0])) ?? new ModelType[0];
        }

        /// <summary>
        /// Group types follow the same four-operation pattern.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllGroupTypes", ResponseElementName = "getAllGroupTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public GroupType[] GetAllGroupTypes()
        {
            // An absent list gives new GroupType[0].
            return ((GroupType[])(((object[])this.Invoke("GetAllGroupTypes", new object[0]))[0])) ?? new GroupType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteGroupTypesForURIs", ResponseElementName = "deleteGroupTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteGroupTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // URIs are wrapped as one slot of the argument array.
            this.Invoke("DeleteGroupTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteGroupTypes", ResponseElementName = "deleteGroupTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteGroupTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Ids are wrapped as one slot of the argument array.
            this.Invoke("DeleteGroupTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateGroupTypes", ResponseElementName = "updateGroupTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public GroupType[] UpdateGroupTypes(GroupType[] groupTypes)
        {
            // The updated group types are read back from the response, with null becoming an empty
            // array.
            return ((GroupType[])(((object[])this.Invoke("UpdateGroupTypes", new object[] { groupTypes }))[0])) ?? new GroupType[0];
        }

        /// <summary>
        /// Data types are the last group, and they follow the same list, delete by URI, delete by
        /// id, and update pattern.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "getAllDataTypes", ResponseElementName = "getAllDataTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public DataType[] GetAllDataTypes()
        {
            // An absent list gives new DataType[0].
            return ((DataType[])(((object[])this.Invoke("GetAllDataTypes", new object[0]))[0])) ?? new DataType[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteDataTypesForURIs", ResponseElementName = "deleteDataTypesForURIsResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteDataTypesForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris)
        {
            // URIs are sent as JavaLangstring items.
            this.Invoke("DeleteDataTypesForUris", new object[] { uris });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "deleteDataTypes", ResponseElementName = "deleteDataTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        public void DeleteDataTypes([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            // Ids are sent as JavaLangint items.
            this.Invoke("DeleteDataTypes", new object[] { ids });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName = "updateDataTypes", ResponseElementName = "updateDataTypesResponse", RequestNamespace = "http://www.vendor.example", ResponseNamespace = "http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public DataType[] UpdateDataTypes(DataType[] dataTypes)
        {
            // The method returns the response array, or a zero-length DataType array when the
            // response has none.
            return ((DataType[])(((object[])this.Invoke("UpdateDataTypes", new object[] { dataTypes }))[0])) ?? new DataType[0];
        }

        /// <summary>
        /// The given ServiceAPI is passed straight to the base constructor. Because this class adds
        /// no state, every Invoke call above depends entirely on how that object was set up.
        /// </summary>
        public TypeCompositeService1(ObteTo.Gdm.API.ServiceAPI service) : 
                base(service)
        {
        }
    }
}
