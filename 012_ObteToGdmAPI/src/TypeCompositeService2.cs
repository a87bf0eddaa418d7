#pragma warning disable 1591

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Exposes the operations through two interfaces while taking all transport behaviour from
    /// ServiceAPI, so this type adds only the per-operation attributes and the result unpacking.
    /// </summary>
    internal class TypeCompositeService2 : ServiceAPI,
        ITypeCompositeService, ICompositeService
    {
        /// <summary>
        /// Builds the wrapper on top of an existing ServiceAPI instance, which is handed unchanged
        /// to the base constructor; the class has no setup of its own and no fields.
        /// </summary>
        public TypeCompositeService2(ServiceAPI service)
            : base(service)
        { }

        /// <summary>
        /// Every method attribute here passes an empty string as its first argument, and each
        /// request and response element sits in the same namespace. The name given to Invoke
        /// matches the C# method name, while the wire element name in the attribute is the
        /// camelCase form, so a rename must keep the method and both attribute names in step.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getCurrencies", ResponseElementName = "getCurrenciesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public string[] GetCurrencies(string providerCode)
        {
            // The providerCode is the single entry in the argument array. Slot 0 of the object
            // array that Invoke returns holds the reply; if it is null, for example when the
            // response carries no return elements, the caller gets string[0] instead.
            return ((string[]) (((object[]) this.Invoke("GetCurrencies",
                                            new object[]
                                                {
                                                    providerCode
                                                }))
                                [0]) ?? new string[ 0]);
        }

        /// <summary>
        /// Takes no arguments, so an empty object array is passed to Invoke; the list of provider
        /// codes comes back as repeated elements named "return", per the XmlElement attribute on
        /// the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllCurrencyProviders",
            ResponseElementName = "getAllCurrencyProvidersResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public string[] GetAllCurrencyProviders()
        {
            // A reply that is not an object array, or whose first slot is not a string array,
            // makes the casts throw InvalidCastException rather than return empty; only a null in
            // slot 0 falls back to an empty array.
            return ((string[]) (((object[]) this.Invoke("GetAllCurrencyProviders",
                                            new object[ 0]))[ 0]) ??
                new string[ 0]);
        }

        /// <summary>
        /// Fetches every time-zone type in one call with no filter argument; a fresh empty array is
        /// allocated on each call whose reply is null, so callers may change the result without
        /// affecting later calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllTimeZoneTypes", ResponseElementName =
                                           "getAllTimeZoneTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public TimeZoneType[] GetAllTimeZoneTypes()
        {
            // The same unpacking as the other getters: cast object[], take element 0, cast to
            // TimeZoneType[], then replace a null with an empty TimeZoneType array.
            return ((TimeZoneType[]) (((object[]) this.Invoke("GetAllTimeZoneTypes",
                                                  new object[ 0]))[ 0]) ??
                new TimeZoneType[ 0]);
        }

        /// <summary>
        /// Removes time-zone types by integer id. Because the parameter has an unnamed XmlElement
        /// attribute, the array is written as repeated sibling elements named ids rather than one
        /// wrapper element, so ids {3, 7} become two ids elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteTimeZoneTypes", ResponseElementName =
                                           "deleteTimeZoneTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTimeZoneTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // The ids array is passed as-is inside a one-element object array; no check is made
            // here for null or empty input, and the return value of Invoke is ignored.
            this.Invoke("DeleteTimeZoneTypes", new object[]
                                                   {
                                                       ids
                                                   });
        }

        /// <summary>
        /// Deletes time-zone types by URI string instead of by numeric id; the request element is
        /// deleteTimeZoneTypesForURIs, with URIs in capitals, while the C# name and the Invoke name
        /// use Uris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteTimeZoneTypesForURIs",
            ResponseElementName = "deleteTimeZoneTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTimeZoneTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // The uris array is the sole argument; with the unnamed XmlElement attribute it is
            // sent as a flat run of uris elements, and the method returns nothing to confirm what
            // was deleted.
            this.Invoke("DeleteTimeZoneTypesForUris", new object[]
                                                          {
                                                              uris
                                                          });
        }

        /// <summary>
        /// Sends a batch of time-zone types and returns the array read from slot 0 of the reply,
        /// which is not necessarily the same instances passed in.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateTimeZoneTypes", ResponseElementName =
                                           "updateTimeZoneTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public TimeZoneType[] UpdateTimeZoneTypes(
            [System.Xml.Serialization.XmlElementAttribute] TimeZoneType[]
                timeZoneTypes)
        {
            // A null in slot 0, for instance when nothing comes back for the update, still yields
            // an empty TimeZoneType array, so a caller cannot tell an empty reply from an update
            // that echoes no items.
            return ((TimeZoneType[])
                    (((object[]) this.Invoke("UpdateTimeZoneTypes",
                                 new object[]
                                     {
                                         timeZoneTypes
                                     }))[
                        0]) ?? new TimeZoneType[ 0]);
        }

        /// <summary>
        /// Lists all reason types with no filter; the reply items are expected as sibling elements
        /// named "return".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllReasonTypes", ResponseElementName =
                                         "getAllReasonTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public ReasonType[] GetAllReasonTypes()
        {
            // An empty object array is the argument list for a call with no parameters; the first
            // slot of the reply is cast to ReasonType[] and null becomes an empty array.
            return ((ReasonType[]) (((object[]) this.Invoke("GetAllReasonTypes",
                                                new object[ 0]))[ 0]) ??
                new ReasonType[ 0]);
        }

        /// <summary>
        /// Removes reason types by numeric id, sent as repeated ids elements because of the
        /// XmlElement attribute on the array parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteReasonTypes", ResponseElementName =
                                         "deleteReasonTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteReasonTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Only the ids array is packed; anything Invoke returns is dropped.
            this.Invoke("DeleteReasonTypes", new object[]
                                                 {
                                                     ids
                                                 });
        }

        /// <summary>
        /// The URI-based counterpart of DeleteReasonTypes, for callers that hold URIs rather than
        /// numeric ids.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteReasonTypesForURIs",
            ResponseElementName = "deleteReasonTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteReasonTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // Passes the uris array untouched; an empty array is forwarded just like a populated
            // one, with no local short-cut.
            this.Invoke("DeleteReasonTypesForUris", new object[]
                                                        {
                                                            uris
                                                        });
        }

        /// <summary>
        /// Submits reason types for update and returns the ReasonType array found in the first slot
        /// of the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateReasonTypes", ResponseElementName =
                                         "updateReasonTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public ReasonType[] UpdateReasonTypes(
            [System.Xml.Serialization.XmlElementAttribute] ReasonType[]
                reasonTypes)
        {
            // Example: sending two reason types puts two reasonTypes elements in the request; if
            // slot 0 of the reply is null the method returns new ReasonType[0].
            return ((ReasonType[]) (((object[]) this.Invoke("UpdateReasonTypes",
                                                new object[]
                                                    {
                                                        reasonTypes
                                                    }))[
                0]) ?? new ReasonType[0]);
        }

        /// <summary>
        /// Returns all link types; like every getter here it hands back an empty array rather than
        /// null when the reply slot is null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllLinkTypes", ResponseElementName =
                                       "getAllLinkTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public LinkType[] GetAllLinkTypes()
        {
            // Casts slot 0 of the reply to LinkType[], allocating an empty LinkType array only
            // when that slot is null.
            return ((LinkType[]) (((object[]) this.Invoke("GetAllLinkTypes",
                                              new object[ 0]))[ 0]) ??
                new LinkType[ 0]);
        }

        /// <summary>
        /// Deletes link types by URI; this method appears before the id-based DeleteLinkTypes, but
        /// the two are separate operations and neither calls the other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteLinkTypesForURIs",
            ResponseElementName = "deleteLinkTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteLinkTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // The uris array is the single packed argument and the call returns nothing.
            this.Invoke("DeleteLinkTypesForUris", new object[]
                                                      {
                                                          uris
                                                      });
        }

        /// <summary>
        /// Removes link types by integer id, serialised as repeated ids elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteLinkTypes", ResponseElementName =
                                       "deleteLinkTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteLinkTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Invoke's result is not read, so the caller learns of a failure only through whatever
            // Invoke itself throws.
            this.Invoke("DeleteLinkTypes", new object[]
                                               {
                                                   ids
                                               });
        }

        /// <summary>
        /// Sends an array of link types and returns the LinkType array taken from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateLinkTypes", ResponseElementName =
                                       "updateLinkTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public LinkType[] UpdateLinkTypes(
            [System.Xml.Serialization.XmlElementAttribute] LinkType[]
                linkTypes)
        {
            // Element 0 of the object array from Invoke holds the updated list; null there is
            // turned into an empty LinkType array.
            return ((LinkType[]) (((object[]) this.Invoke("UpdateLinkTypes",
                                              new object[]
                                                  {
                                                      linkTypes
                                                  }))[ 0]) ??
                new LinkType[ 0]);
        }

        /// <summary>
        /// Retrieves all calendar types in one unfiltered call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllCalendarTypes", ResponseElementName =
                                           "getAllCalendarTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public CalendarType[] GetAllCalendarTypes()
        {
            // Follows the shared getter pattern: cast, take slot 0, cast to CalendarType[], then
            // default a null to an empty array.
            return ((CalendarType[]) (((object[]) this.Invoke("GetAllCalendarTypes",
                                                  new object[ 0]))[ 0]) ??
                new CalendarType[ 0]);
        }

        /// <summary>
        /// Removes calendar types by URI, sent in a deleteCalendarTypesForURIs request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteCalendarTypesForURIs",
            ResponseElementName = "deleteCalendarTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteCalendarTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // Forwards the uris array without change and ignores the result.
            this.Invoke("DeleteCalendarTypesForUris", new object[]
                                                          {
                                                              uris
                                                          });
        }

        /// <summary>
        /// Removes calendar types by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteCalendarTypes", ResponseElementName =
                                           "deleteCalendarTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteCalendarTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Each id becomes its own ids element in the request because of the unnamed XmlElement
            // attribute.
            this.Invoke("DeleteCalendarTypes", new object[]
                                                   {
                                                       ids
                                                   });
        }

        /// <summary>
        /// Updates a batch of calendar types and returns the CalendarType array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateCalendarTypes", ResponseElementName =
                                           "updateCalendarTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public CalendarType[] UpdateCalendarTypes(
            [System.Xml.Serialization.XmlElementAttribute] CalendarType[]
                calendarTypes)
        {
            // With the calendarTypes array in the argument list, a null in reply slot 0 becomes
            // new CalendarType[0], matching the other update methods.
            return ((CalendarType[])
                    (((object[]) this.Invoke("UpdateCalendarTypes",
                                 new object[]
                                     {
                                         calendarTypes
                                     }))[
                        0]) ?? new CalendarType[ 0]);
        }

        /// <summary>
        /// Returns every unit with no filter, in contrast to GetSystemUnits and GetUnits further
        /// down, which call separate operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllUnits", ResponseElementName = "getAllUnitsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public Unit[] GetAllUnits()
        {
            // The reply's first slot is cast to Unit[]; a null there gives an empty Unit array.
            return ((Unit[]) (((object[]) this.Invoke("GetAllUnits",
                                          new object[ 0]))[ 0]) ??
                new Unit[ 0]);
        }

        /// <summary>
        /// Calls the getSystemUnits operation, a separate request from getAllUnits; any difference
        /// between their results is decided by the remote side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getSystemUnits", ResponseElementName =
                                      "getSystemUnitsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public Unit[] GetSystemUnits()
        {
            // Same unpacking as GetAllUnits: no arguments go out, and a null reply slot becomes an
            // empty Unit array.
            return ((Unit[]) (((object[]) this.Invoke("GetSystemUnits",
                                          new object[ 0]))[ 0]) ??
                new Unit[ 0]);
        }

        /// <summary>
        /// Asks for units filtered by a dimension string, the only unit query here that takes an
        /// argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getUnits", ResponseElementName =
                                "getUnitsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public Unit[] GetUnits(string dimension)
        {
            // The dimension string is placed in the argument array as given, including null or
            // empty; for example GetUnits("length") sends one dimension element and returns the
            // Unit array from slot 0, or Unit[0] if that is null.
            return ((Unit[]) (((object[]) this.Invoke("GetUnits", new object[]
                                                          {
                                                              dimension
                                                          }))[0]) ??
                new Unit[0]);
        }

        /// <summary>
        /// Deletes units by URI through the deleteUnitsForURIs request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteUnitsForURIs",
            ResponseElementName = "deleteUnitsForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteUnitsForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // The uris array is packed alone and Invoke's return value is ignored.
            this.Invoke("DeleteUnitsForUris", new object[]
                                                  {
                                                      uris
                                                  });
        }

        /// <summary>
        /// Deletes units by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteUnits", ResponseElementName =
                                   "deleteUnitsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteUnits(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Sends the ids as a flat list of ids elements; no result is returned to the caller.
            this.Invoke("DeleteUnits", new object[]
                                           {
                                               ids
                                           });
        }

        /// <summary>
        /// Updates units and returns the Unit array read from the first slot of the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateUnits", ResponseElementName =
                                   "updateUnitsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public Unit[] UpdateUnits(
            [System.Xml.Serialization.XmlElementAttribute] Unit[]
                units)
        {
            // The units array is the only argument; null in reply slot 0 becomes an empty Unit
            // array.
            return ((Unit[]) (((object[]) this.Invoke("UpdateUnits",
                                          new object[]
                                              {
                                                  units
                                              }))[0]) ?? new Unit[0]);
        }

        /// <summary>
        /// Returns all event status types with no event-type filter; GetEventStatusTypes below
        /// narrows the list by event type code.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllEventStatusTypes",
            ResponseElementName = "getAllEventStatusTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public EventStatusType[] GetAllEventStatusTypes()
        {
            // Standard unpacking to EventStatusType[], with an empty array substituted for null.
            return ((EventStatusType[]) (((object[]) this.Invoke("GetAllEventStatusTypes",
                                                     new object[ 0]))[ 0]) ??
                new EventStatusType[ 0]);
        }

        /// <summary>
        /// Fetches the status types tied to one event type code, which is passed as the single
        /// argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getEventStatusTypes",
            ResponseElementName = "getEventStatusTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public EventStatusType[] GetEventStatusTypes(string eventTypeCode)
        {
            // The eventTypeCode string goes out unchanged; the caller always gets an array, empty
            // when slot 0 of the reply is null.
            return ((EventStatusType[]) (((object[]) this.Invoke("GetEventStatusTypes",
                                                     new object[]
                                                         {
                                                             eventTypeCode
                                                         }))[
                0]) ?? new EventStatusType[0]);
        }

        /// <summary>
        /// Removes event status types by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteEventStatusTypes",
            ResponseElementName = "deleteEventStatusTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteEventStatusTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // The ids array is the sole argument and the reply is discarded.
            this.Invoke("DeleteEventStatusTypes", new object[]
                                                      {
                                                          ids
                                                      });
        }

        /// <summary>
        /// Updates event status types and returns the array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateEventStatusTypes",
            ResponseElementName = "updateEventStatusTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public EventStatusType[] UpdateEventStatusTypes(
            [System.Xml.Serialization.XmlElementAttribute]
                EventStatusType[] eventStatusTypes)
        {
            // Slot 0 of the Invoke result is cast to EventStatusType[]; null falls back to new
            // EventStatusType[0].
            return ((EventStatusType[])
                    (((object[]) this.Invoke("UpdateEventStatusTypes",
                                 new object[]
                                     {
                                         eventStatusTypes
                                     }))[
                        0]) ?? new EventStatusType[0]);
        }

        /// <summary>
        /// Lists every event type in one call without arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllEventTypes", ResponseElementName =
                                        "getAllEventTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public EventType[] GetAllEventTypes()
        {
            // Casts reply slot 0 to EventType[] and replaces a null with an empty array.
            return ((EventType[]) (((object[]) this.Invoke("GetAllEventTypes",
                                               new object[ 0]))[ 0]) ??
                new EventType[ 0]);
        }

        /// <summary>
        /// Deletes event types by URI rather than by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteEventTypesForURIs",
            ResponseElementName = "deleteEventTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteEventTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // Passes the uris array as the only argument and ignores the result.
            this.Invoke("DeleteEventTypesForUris", new object[]
                                                       {
                                                           uris
                                                       });
        }

        /// <summary>
        /// Deletes event types by integer id, sent as repeated ids elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteEventTypes", ResponseElementName =
                                        "deleteEventTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteEventTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // No value is read back from Invoke for this delete.
            this.Invoke("DeleteEventTypes", new object[]
                                                {
                                                    ids
                                                });
        }

        /// <summary>
        /// Updates event types and returns the EventType array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateEventTypes", ResponseElementName =
                                        "updateEventTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public EventType[] UpdateEventTypes(
            [System.Xml.Serialization.XmlElementAttribute] EventType[]
                eventTypes)
        {
            // For example, one event type sent yields one eventTypes element; if slot 0 of the
            // reply is null the method returns an empty EventType array.
            return ((EventType[]) (((object[]) this.Invoke("UpdateEventTypes",
                                               new object[]
                                                   {
                                                       eventTypes
                                                   }))[
                0]) ?? new EventType[0]);
        }

        /// <summary>
        /// Returns all identity types with no filter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllIdentityTypes",
            ResponseElementName = "getAllIdentityTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public IdentityType[] GetAllIdentityTypes()
        {
            // The first reply slot becomes IdentityType[], or an empty array if it is null.
            return ((IdentityType[]) (((object[]) this.Invoke("GetAllIdentityTypes",
                                                  new object[ 0]))[ 0]) ??
                new IdentityType[ 0]);
        }

        /// <summary>
        /// Deletes identity types by URI through deleteIdentityTypesForURIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteIdentityTypesForURIs",
            ResponseElementName = "deleteIdentityTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteIdentityTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // The uris array is forwarded as-is and Invoke's result is dropped.
            this.Invoke("DeleteIdentityTypesForUris", new object[]
                                                          {
                                                              uris
                                                          });
        }

        /// <summary>
        /// Deletes identity types by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteIdentityTypes",
            ResponseElementName = "deleteIdentityTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteIdentityTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Each entry in ids becomes a separate ids element on the wire; nothing is returned.
            this.Invoke("DeleteIdentityTypes", new object[]
                                                   {
                                                       ids
                                                   });
        }

        /// <summary>
        /// Updates identity types and returns the array read from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateIdentityTypes",
            ResponseElementName = "updateIdentityTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public IdentityType[] UpdateIdentityTypes(
            [System.Xml.Serialization.XmlElementAttribute] IdentityType[]
                identityTypes)
        {
            // Null in slot 0 of the reply becomes new IdentityType[0], so the caller never needs a
            // null check.
            return ((IdentityType[])
                    (((object[]) this.Invoke("UpdateIdentityTypes",
                                 new object[]
                                     {
                                         identityTypes
                                     }))[
                        0]) ?? new IdentityType[0]);
        }

        /// <summary>
        /// Lists all model types in one unfiltered request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllModelTypes", ResponseElementName =
                                        "getAllModelTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public ModelType[] GetAllModelTypes()
        {
            // Casts reply slot 0 to ModelType[] with an empty-array fallback for null.
            return ((ModelType[]) (((object[]) this.Invoke("GetAllModelTypes",
                                               new object[ 0]))[ 0]) ??
                new ModelType[ 0]);
        }

        /// <summary>
        /// Deletes model types by URI instead of by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteModelTypesForURIs",
            ResponseElementName = "deleteModelTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteModelTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // Only the uris array is sent; the return value of Invoke is not used.
            this.Invoke("DeleteModelTypesForUris", new object[]
                                                       {
                                                           uris
                                                       });
        }

        /// <summary>
        /// Deletes model types by integer id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteModelTypes", ResponseElementName =
                                        "deleteModelTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteModelTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // The ids array travels as repeated ids elements and the method returns nothing.
            this.Invoke("DeleteModelTypes", new object[]
                                                {
                                                    ids
                                                });
        }

        /// <summary>
        /// Updates model types and returns the ModelType array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateModelTypes", ResponseElementName =
                                        "updateModelTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public ModelType[] UpdateModelTypes(
            [System.Xml.Serialization.XmlElementAttribute] ModelType[]
                modelTypes)
        {
            // With modelTypes as the only argument, a null in slot 0 of the reply gives an empty
            // ModelType array.
            return ((ModelType[]) (((object[]) this.Invoke("UpdateModelTypes",
                                               new object[]
                                                   {
                                                       modelTypes
                                                   }))[
                0]) ?? new ModelType[0]);
        }

        /// <summary>
        /// Returns all group types, with no parameters sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllGroupTypes", ResponseElementName =
                                        "getAllGroupTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public GroupType[] GetAllGroupTypes()
        {
            // Unpacks slot 0 of the reply to GroupType[], or to an empty array when it is null.
            return ((GroupType[]) (((object[]) this.Invoke("GetAllGroupTypes",
                                               new object[ 0]))[ 0]) ??
                new GroupType[ 0]);
        }

        /// <summary>
        /// Deletes group types by URI via deleteGroupTypesForURIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteGroupTypesForURIs",
            ResponseElementName = "deleteGroupTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteGroupTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // Forwards the uris array unchanged; the call returns no confirmation.
            this.Invoke("DeleteGroupTypesForUris", new object[]
                                                       {
                                                           uris
                                                       });
        }

        /// <summary>
        /// Deletes group types by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteGroupTypes", ResponseElementName =
                                        "deleteGroupTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteGroupTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // Sends the ids as a flat sequence of ids elements and drops the reply.
            this.Invoke("DeleteGroupTypes", new object[]
                                                {
                                                    ids
                                                });
        }

        /// <summary>
        /// Updates group types and returns the GroupType array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateGroupTypes", ResponseElementName =
                                        "updateGroupTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public GroupType[] UpdateGroupTypes(
            [System.Xml.Serialization.XmlElementAttribute] GroupType[]
                groupTypes)
        {
            // The groupTypes array is the single argument; null in reply slot 0 becomes new
            // GroupType[0].
            return ((GroupType[]) (((object[]) this.Invoke("UpdateGroupTypes",
                                               new object[]
                                                   {
                                                       groupTypes
                                                   }))[
                0]) ?? new GroupType[0]);
        }

        /// <summary>
        /// Lists every data type in one call with no arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "getAllDataTypes", ResponseElementName =
                                       "getAllDataTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public DataType[] GetAllDataTypes()
        {
            // Casts the first reply slot to DataType[], with an empty-array fallback for null.
            return ((DataType[]) (((object[]) this.Invoke("GetAllDataTypes",
                                              new object[ 0]))[ 0]) ??
                new DataType[ 0]);
        }

        /// <summary>
        /// Deletes data types by URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteDataTypesForURIs",
            ResponseElementName = "deleteDataTypesForURIsResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteDataTypesForUris(
            [System.Xml.Serialization.XmlElementAttribute] string[] uris)
        {
            // The uris array is packed alone and Invoke's result is ignored.
            this.Invoke("DeleteDataTypesForUris", new object[]
                                                      {
                                                          uris
                                                      });
        }

        /// <summary>
        /// Deletes data types by numeric id, written as repeated ids elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "deleteDataTypes", ResponseElementName =
                                       "deleteDataTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteDataTypes(
            [System.Xml.Serialization.XmlElementAttribute] int[] ids)
        {
            // No result is read from this delete; exceptions from Invoke are the only signal of
            // failure.
            this.Invoke("DeleteDataTypes", new object[]
                                               {
                                                   ids
                                               });
        }

        /// <summary>
        /// Updates data types and returns the DataType array from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("",
            RequestElementName =
                "updateDataTypes", ResponseElementName =
                                       "updateDataTypesResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return:
            System.Xml.Serialization.XmlElementAttribute(
                "return")]
        public DataType[] UpdateDataTypes(
            [System.Xml.Serialization.XmlElementAttribute] DataType[]
                dataTypes)
        {
            // Follows the shared update pattern: send dataTypes, take slot 0 of the reply as
            // DataType[], and return an empty array if it is null.
            return ((DataType[]) (((object[]) this.Invoke("UpdateDataTypes",
                                              new object[]
                                                  {
                                                      dataTypes
                                                  }))[0]) ?? new DataType[0]);
        }
    }
}
