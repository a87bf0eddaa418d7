/*
 * Provides a COM-visible client facade over ModelActionsService for reading, creating, updating,
 * moving, copying and deleting model items by integer id or by URI: structures, options, matrices,
 * tenors, curves, their versions and dates, versions, profiles, models, model properties and model
 * links. Nearly every working method clears the stored exception, makes one Service call, wraps
 * any returned array in a typed collection, and on failure records the exception in the inherited
 * Exception property instead of throwing, returning an empty collection, null, false or zero.
 * Explicit _ModelActions members turn COM collection types into calls to the public IEnumerable
 * overloads, so the error handling is written once. The Service object is built lazily from
 * ServerUri and is replaced or released by Connect and Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The fixed Guid keeps the COM class identity stable for registered clients, and
    /// ClassInterfaceType.None means COM callers see only the _ModelActions interface. That is why
    /// many operations appear twice: an explicit interface member taking Int32Collection or
    /// StringCollection, and a public overload taking IEnumerable that holds the real logic.
    /// </summary>
    [Guid("68D3B581-D50C-4297-84C7-3A99A78BFCBB"), ComDefaultInterface(typeof(_ModelActions)), ClassInterface(ClassInterfaceType.None)]
    public class ModelActions : ServiceActions, _ModelActions
    {
         #region StructureVersions
        /// <summary>
        /// COM entry point for id lookups. The Int32Collection is handed to the
        /// IEnumerable&lt;int&gt; overload below, so the clear, call and catch sequence is not
        /// repeated here.
        /// </summary>
        StructureVersions _ModelActions.GetStructureVersions(Int32Collection ids)
        {
            return GetStructureVersions(ids);
        }
        /// <summary>
        /// Fetches the structure versions for several ids in one service request. An exception from
        /// AsArray, from the service or from the wrapping constructor is caught, and the caller
        /// then gets an empty StructureVersions, so Exception must be checked to tell a failure
        /// from a lookup that found nothing.
        /// </summary>
        public StructureVersions GetStructureVersions(IEnumerable<int> ids)
        {
            // Clearing first makes Exception describe only this call. A caller that needs an
            // earlier error must read it before issuing the next request, because every guarded
            // method resets it on entry.
            ClearException();
            try
            {
                // AsArray produces the array form the service signature takes, and the returned
                // array is wrapped in the typed collection that .NET and COM callers use.
                return new StructureVersions(Service.GetStructureVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                // The exception is stored rather than rethrown, which suits COM clients that
                // cannot catch .NET exceptions cleanly; they inspect Exception after a call that
                // returned an empty or false result.
                Exception = new Base.ExceptionEventArgs(Ex);
                // An empty collection instead of null lets callers enumerate or read Count without
                // a null check, even after a failure.
                return new StructureVersions();
            }
        }

        /// <summary>
        /// COM entry point for URI lookups; it has its own interface name because COM has no
        /// overloading, and it forwards to the IEnumerable&lt;string&gt; overload.
        /// </summary>
        StructureVersions _ModelActions.GetStructureVersionsForUris(StringCollection uris)
        {
            return GetStructureVersions(uris);
        }
        /// <summary>
        /// Same pattern as the id version, but the service is asked through its ForUris operation,
        /// so each string is resolved as a URI on the server side.
        /// </summary>
        public StructureVersions GetStructureVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // The URI array goes out in one request; the order and number of the returned
                // items is whatever the service sends back.
                return new StructureVersions(Service.GetStructureVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StructureVersions();
            }
        }

        /// <summary>
        /// A single URI can yield several structure versions, so this returns a collection rather
        /// than one object. On failure the result is empty, not null.
        /// </summary>
        public StructureVersions GetStructureVersions(string uri)
        {
            ClearException();
            try
            {
                // The ForUri variant takes one string and returns an array, which is wrapped like
                // the batch results.
                return new StructureVersions(Service.GetStructureVersionsForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StructureVersions();
            }
        }

        /// <summary>
        /// Single-item reads return the service object directly. Null here means either that the
        /// service itself returned null or that an exception was recorded, so check Exception to
        /// tell them apart.
        /// </summary>
        public StructureVersion GetStructureVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetStructureVersion(id);
            }
            catch (Exception Ex)
            {
                // On failure the caller receives null; the reason is kept in Exception until the
                // next guarded call clears it.
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the URI lookup of one structure version; it forwards to the string overload
        /// below.
        /// </summary>
        StructureVersion _ModelActions.GetStructureVersionForUri(string uri)
        {
            return GetStructureVersion(uri);
        }
        /// <summary>
        /// Resolves one structure version from its URI. The same null-on-failure rule as the id
        /// version applies.
        /// </summary>
        public StructureVersion GetStructureVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetStructureVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Convenience overload: GetIds pulls the Id of each version and the id-based batch delete
        /// does the work, so one service request removes them all.
        /// </summary>
        public bool DeleteStructureVersions(IEnumerable<StructureVersion> versions)
        {
            return DeleteStructureVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for the batch delete by ids.
        /// </summary>
        bool _ModelActions.DeleteStructureVersions(Int32Collection ids)
        {
            return DeleteStructureVersions(ids);
        }
        /// <summary>
        /// Deletes several structure versions in one request. True only means the service call
        /// raised no exception; there is no per-item result, so a partial outcome on the server
        /// cannot be seen here.
        /// </summary>
        public bool DeleteStructureVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The service call returns nothing, so success is inferred from the absence of an
                // exception.
                Service.DeleteStructureVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // False signals that Exception now holds the error raised by the request.
                return false;
            }
        }

        /// <summary>
        /// version.Id is read here, before the guarded overload runs, so a null argument throws to
        /// the caller instead of being recorded in Exception.
        /// </summary>
        public bool DeleteStructureVersion(StructureVersion version)
        {
            return DeleteStructureVersion(version.Id);
        }
        /// <summary>
        /// Deletes one structure version by id; true means the request completed without an
        /// exception.
        /// </summary>
        public bool DeleteStructureVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteStructureVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// On success the caller's variable is replaced by the object the service sends back, so
        /// any values the server fills in or changes become visible. On failure the assignment
        /// never runs and the caller keeps the object it passed in.
        /// </summary>
        public bool UpdateStructureVersion(ref StructureVersion version)
        {
            ClearException();
            try
            {
                // The returned object is a different reference from the one sent; code holding the
                // old reference elsewhere will not see the server's changes.
                version = Service.UpdateStructureVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a structure version under a parent URI; it forwards to
        /// CreateStructureVersion.
        /// </summary>
        bool _ModelActions.CreateStructureVersionForUri(string uri, ref StructureVersion version)
        {
            return CreateStructureVersion(uri, ref version);
        }
        /// <summary>
        /// Creates a structure version under the item identified by uri. The passed version acts as
        /// the template for the request and is replaced by the service's result when the call
        /// succeeds.
        /// </summary>
        public bool CreateStructureVersion(string uri, ref StructureVersion version)
        {
            ClearException();
            try
            {
                // If the service throws, version is left as the caller's original template, which
                // can be corrected and sent again.
                version = Service.CreateStructureVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the dates the service lists for the structure at uri, converted from strings to
        /// date values.
        /// </summary>
        public Base.DateCollection GetStructureOnDates(string uri)
        {
            ClearException();
            try
            {
                // The collection is built locally and returned only after every element parsed, so
                // the caller never sees a half-filled list.
                Base.DateCollection Dates = new Base.DateCollection();
                // Each string from the service goes through CoreGlobals.ParseDateTime; one
                // unparsable element throws, the loop stops and the catch returns an empty
                // collection, discarding dates already parsed.
                foreach (string Element in Service.GetStructureOnDates(uri))
                    Dates.Add(CoreGlobals.ParseDateTime(Element));
                return Dates;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // Empty rather than null, as with the other collection reads, so callers can
                // iterate without a null check.
                return new Base.DateCollection();
            }
        }
        #endregion

        #region StructureDates
        /// <summary>
        /// COM entry point for structure dates by id; it forwards to the IEnumerable&lt;int&gt;
        /// overload.
        /// </summary>
        StructureDates _ModelActions.GetStructureDates(Int32Collection ids)
        {
            return GetStructureDates(ids);
        }
        /// <summary>
        /// Reads several structure dates by id in a single request. An empty StructureDates can
        /// mean no matches or a recorded failure; Exception tells which.
        /// </summary>
        public StructureDates GetStructureDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The service array is wrapped in StructureDates so COM callers get a collection
                // object rather than a raw array.
                return new StructureDates(Service.GetStructureDates(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // Failure yields an empty collection and the exception is kept in Exception.
                return new StructureDates();
            }
        }

        /// <summary>
        /// COM entry point for structure dates by URI list.
        /// </summary>
        StructureDates _ModelActions.GetStructureDatesForUris(StringCollection uris)
        {
            return GetStructureDates(uris);
        }
        /// <summary>
        /// URI form of the batch read, sent through the service's ForUris operation.
        /// </summary>
        public StructureDates GetStructureDates(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // One request covers all URIs; the service decides how unknown URIs are answered.
                return new StructureDates(Service.GetStructureDatesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StructureDates();
            }
        }

        /// <summary>
        /// Single structure date by id. Null is returned on failure, and may also come straight
        /// from the service.
        /// </summary>
        public StructureDate GetStructureDate(int id)
        {
            ClearException();
            try
            {
                // The service result is passed through without wrapping because it is a single
                // object, not an array.
                return Service.GetStructureDate(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // Null signals failure here; the error is in Exception.
                return null;
            }
        }

        /// <summary>
        /// COM name for the single structure date URI lookup.
        /// </summary>
        StructureDate _ModelActions.GetStructureDateForUri(string uri)
        {
            return GetStructureDate(uri);
        }
        /// <summary>
        /// Resolves one structure date from a URI; same null-on-failure rule as the id form.
        /// </summary>
        public StructureDate GetStructureDate(string uri)
        {
            ClearException();
            try
            {
                // The service's ForUri operation does the lookup.
                return Service.GetStructureDateForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the Id of each structure date and deletes them in one request through the id
        /// overload.
        /// </summary>
        public bool DeleteStructureDates(IEnumerable<StructureDate> structureDates)
        {
            // GetIds runs here, outside the guarded overload, so an exception it raises reaches
            // the caller directly.
            return DeleteStructureDates(structureDates.GetIds());
        }
        bool _ModelActions.DeleteStructureDates(Int32Collection ids)
        {
            return DeleteStructureDates(ids);
        }
        /// <summary>
        /// Batch delete of structure dates by id; true only means no exception was raised.
        /// </summary>
        public bool DeleteStructureDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // There is no per-id result, so the caller cannot learn from this call which ids
                // existed.
                Service.DeleteStructureDates(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                // Failure is recorded and reported as false.
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads structureDate.Id before the guarded overload, so a null argument throws to the
        /// caller.
        /// </summary>
        public bool DeleteStructureDate(StructureDate structureDate)
        {
            return DeleteStructureDate(structureDate.Id);
        }
        /// <summary>
        /// Single delete by id with the same true or false contract as the batch delete.
        /// </summary>
        public bool DeleteStructureDate(int id)
        {
            ClearException();
            try
            {
                // A void service call; success is inferred from the absence of an exception.
                Service.DeleteStructureDate(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the structure date to the service and, on success, replaces the caller's reference
        /// with the returned object.
        /// </summary>
        public bool UpdateStructureDate(ref StructureDate structureDate)
        {
            ClearException();
            try
            {
                // When the service throws, this assignment is skipped and the caller keeps its
                // original object.
                structureDate = Service.UpdateStructureDate(structureDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for creating a structure date under a parent URI.
        /// </summary>
        bool _ModelActions.CreateStructureDateForUri(string uri, ref StructureDate structureDate)
        {
            return CreateStructureDate(uri, ref structureDate);
        }
        /// <summary>
        /// Creates a structure date under uri; the argument is the template in and the created
        /// object out.
        /// </summary>
        public bool CreateStructureDate(string uri, ref StructureDate structureDate)
        {
            ClearException();
            try
            {
                // The service result replaces the template only after a successful call.
                structureDate = Service.CreateStructureDateForUri(uri, structureDate);
                return true;
            }
            catch (Exception Ex)
            {
                // On failure the template is left unchanged for a retry.
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Structures
        /// <summary>
        /// COM entry point for full structures by id; forwards to the IEnumerable&lt;int&gt;
        /// overload.
        /// </summary>
        Structures _ModelActions.GetStructures(Int32Collection ids)
        {
            return GetStructures(ids);
        }
        /// <summary>
        /// Reads full Structure objects for several ids in one request. The lighter StructureInfo
        /// reads further down are the other way to list structures.
        /// </summary>
        public Structures GetStructures(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The returned array is wrapped in Structures.
                return new Structures(Service.GetStructures(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // Empty on failure, with the error in Exception.
                return new Structures();
            }
        }
        
        /// <summary>
        /// COM entry point for full structures by URI list.
        /// </summary>
        Structures _ModelActions.GetStructuresForUris(StringCollection uris)
        {
            return GetStructures(uris);
        }
        /// <summary>
        /// URI form of the full structure batch read.
        /// </summary>
        public Structures GetStructures(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // All URIs go to the service in one request.
                return new Structures(Service.GetStructuresForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Structures();
            }
        }

        /// <summary>
        /// Full structure by id; null on failure or when the service returns null.
        /// </summary>
        public Structure GetStructure(int id)
        {
            ClearException();
            try
            {
                // Passed through directly as a single object.
                return Service.GetStructure(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single structure URI lookup.
        /// </summary>
        Structure _ModelActions.GetStructureForUri(string uri)
        {
            return GetStructure(uri);
        }
        /// <summary>
        /// Resolves one full structure from a URI.
        /// </summary>
        public Structure GetStructure(string uri)
        {
            ClearException();
            try
            {
                // The lookup is done by the service's ForUri operation.
                return Service.GetStructureForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region StructureInfos
        /// <summary>
        /// COM entry point for structure infos by id.
        /// </summary>
        StructureInfos _ModelActions.GetStructureInfos(Int32Collection ids)
        {
            return GetStructureInfos(ids);
        }
        /// <summary>
        /// Reads StructureInfo records for several ids; the delete, move and copy overloads below
        /// accept these records.
        /// </summary>
        public StructureInfos GetStructureInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The array is wrapped in StructureInfos.
                return new StructureInfos(Service.GetStructureInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StructureInfos();
            }
        }

        /// <summary>
        /// Single StructureInfo by id; null on failure.
        /// </summary>
        public StructureInfo GetStructureInfo(int id)
        {
            ClearException();
            try
            {
                // The service object is returned as is.
                return Service.GetStructureInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point for structure infos by URI list.
        /// </summary>
        StructureInfos _ModelActions.GetStructureInfosForUris(StringCollection uris)
        {
            return GetStructureInfos(uris);
        }
        /// <summary>
        /// URI form of the StructureInfo batch read.
        /// </summary>
        public StructureInfos GetStructureInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // One service request for all URIs.
                return new StructureInfos(Service.GetStructureInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StructureInfos();
            }
        }

        /// <summary>
        /// COM name for the single StructureInfo URI lookup.
        /// </summary>
        StructureInfo _ModelActions.GetStructureInfoForUri(string uri)
        {
            return GetStructureInfo(uri);
        }
        /// <summary>
        /// Resolves one StructureInfo from a URI; null on failure.
        /// </summary>
        public StructureInfo GetStructureInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetStructureInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes structures given as StructureInfo records by collecting their ids and calling
        /// the id overload.
        /// </summary>
        public bool DeleteStructures(IEnumerable<StructureInfo> structures)
        {
            return DeleteStructures(structures.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting structures by id.
        /// </summary>
        bool _ModelActions.DeleteStructures(Int32Collection ids)
        {
            return DeleteStructures(ids);
        }
        /// <summary>
        /// Batch delete of structures; true means the request raised no exception.
        /// </summary>
        public bool DeleteStructures(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // One request for all ids, with no per-id outcome.
                Service.DeleteStructures(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads structure.Id outside the guarded overload, so a null argument throws to the
        /// caller.
        /// </summary>
        public bool DeleteStructure(StructureInfo structure)
        {
            return DeleteStructure(structure.Id);
        }
        /// <summary>
        /// Deletes one structure by id.
        /// </summary>
        public bool DeleteStructure(int id)
        {
            ClearException();
            try
            {
                // Success is inferred from the void service call returning normally.
                Service.DeleteStructure(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Moves a structure to another model and keeps its current name by passing structure.Name
        /// as the new name.
        /// </summary>
        public Structure MoveStructure(StructureInfo structure, ModelInfo model)
        {
            return MoveStructure(structure.Id, model.Id, structure.Name);
        }
        /// <summary>
        /// Same move, but with a caller-chosen name for the structure in the target model.
        /// </summary>
        public Structure MoveStructure(StructureInfo structure, ModelInfo model, string name)
        {
            return MoveStructure(structure.Id, model.Id, name);
        }
        /// <summary>
        /// Moves by ids and returns the structure as the service reports it after the move. Null
        /// means failure, with the reason in Exception.
        /// </summary>
        public Structure MoveStructure(int structureId, int modelId, string name)
        {
            ClearException();
            try
            {
                // The service result is returned directly; the StructureInfo the caller passed in,
                // if any, is not updated.
                return Service.MoveStructure(structureId, modelId, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for moving a structure by URIs.
        /// </summary>
        Structure _ModelActions.MoveStructureForUri(string structureUri, string modelUri, string name)
        {
            return MoveStructure(structureUri, modelUri, name);
        }
        /// <summary>
        /// URI form of the move: the structure and the target model are both named by URI.
        /// </summary>
        public Structure MoveStructure(string structureUri, string modelUri, string name)
        {
            ClearException();
            try
            {
                // Returns the moved structure from the service, or null through the catch below.
                return Service.MoveStructureForUri(structureUri, modelUri, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies a structure into the given model using ids taken from both records; options
        /// chooses how the copy is made.
        /// </summary>
        public bool CopyStructure(StructureInfo structure, ModelInfo model, ref Structure newStructure, CopyOption options)
        {
            return CopyStructure(structure.Id, model.Id, ref newStructure, options);
        }
        /// <summary>
        /// newStructure is sent to the service together with the source id, target model id and
        /// options, and is replaced by the service's result when the call succeeds.
        /// </summary>
        public bool CopyStructure(int structureId, int modelId, ref Structure newStructure, CopyOption options)
        {
            ClearException();
            try
            {
                // CopyOption travels as its integer value, so the enum values must match what the
                // service expects.
                newStructure = Service.CopyStructure(structureId, modelId, newStructure, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                // On failure newStructure keeps whatever the caller passed in.
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying a structure by URIs.
        /// </summary>
        bool _ModelActions.CopyStructureForUri(string structureUri, string modelUri, ref Structure newStructure, CopyOption options)
        {
            return CopyStructure(structureUri, modelUri, ref newStructure, options);
        }
        /// <summary>
        /// URI form of the copy; the same in/out rule for newStructure applies.
        /// </summary>
        public bool CopyStructure(string structureUri, string modelUri, ref Structure newStructure, CopyOption options)
        {
            ClearException();
            try
            {
                // The options enum is cast to int for the service, as in the id form.
                newStructure = Service.CopyStructureForUri(structureUri, modelUri, newStructure, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for updating a StructureInfo; it maps to the UpdateStructure overload that
        /// takes a StructureInfo.
        /// </summary>
        bool _ModelActions.UpdateStructureInfo(ref StructureInfo structure)
        {
            return UpdateStructure(ref structure);
        }
        /// <summary>
        /// Updates a structure's info record and replaces the caller's reference with the record
        /// the service returns.
        /// </summary>
        public bool UpdateStructure(ref StructureInfo structure)
        {
            ClearException();
            try
            {
                // The lighter info record has its own service operation, separate from the full
                // structure update below.
                structure = Service.UpdateStructureInfo(structure);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// There is no separate service create call for a structure without a parent URI: creation
        /// sends the same UpdateStructure request as an update.
        /// </summary>
        public bool CreateStructure(ref Structure structure)
        {
            return UpdateStructure(ref structure);
        }
        /// <summary>
        /// Sends a full Structure and replaces the caller's reference with the returned one on
        /// success.
        /// </summary>
        public bool UpdateStructure(ref Structure structure)
        {
            ClearException();
            try
            {
                // On an exception this assignment is skipped, so the caller's object is left as it
                // was.
                structure = Service.UpdateStructure(structure);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a structure under a parent URI.
        /// </summary>
        bool _ModelActions.CreateStructureForUri(string uri, ref Structure structure)
        {
            return CreateStructure(uri, ref structure);
        }
        /// <summary>
        /// Creates a structure under the item at uri; the argument is the template in and the
        /// created structure out.
        /// </summary>
        public bool CreateStructure(string uri, ref Structure structure)
        {
            ClearException();
            try
            {
                // The service's ForUri create operation is used here instead of the update
                // operation that CreateStructure(ref Structure) sends.
                structure = Service.CreateStructureForUri(uri, structure);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
         
        #region OptionTenorVersions
        /// <summary>
        /// COM entry point for option tenor versions by id.
        /// </summary>
        OptionTenorVersions _ModelActions.GetOptionTenorVersions(Int32Collection ids)
        {
            return GetOptionTenorVersions(ids);
        }
        /// <summary>
        /// Reads option tenor versions for several ids in one request; empty on failure.
        /// </summary>
        public OptionTenorVersions GetOptionTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The returned array is wrapped in OptionTenorVersions.
                return new OptionTenorVersions(Service.GetOptionTenorVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionTenorVersions();
            }
        }

        /// <summary>
        /// COM entry point for option tenor versions by URI list.
        /// </summary>
        OptionTenorVersions _ModelActions.GetOptionTenorVersionsForUris(StringCollection uris)
        {
            return GetOptionTenorVersions(uris);
        }
        /// <summary>
        /// URI form of the batch read.
        /// </summary>
        public OptionTenorVersions GetOptionTenorVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // One service request for all URIs.
                return new OptionTenorVersions(Service.GetOptionTenorVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionTenorVersions();
            }
        }

        /// <summary>
        /// Single option tenor version by id; null on failure.
        /// </summary>
        public OptionTenorVersion GetOptionTenorVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetOptionTenorVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single URI lookup.
        /// </summary>
        OptionTenorVersion _ModelActions.GetOptionTenorVersionForUri(string uri)
        {
            return GetOptionTenorVersion(uri);
        }
        /// <summary>
        /// Resolves one option tenor version from a URI.
        /// </summary>
        public OptionTenorVersion GetOptionTenorVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionTenorVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects ids from the version objects and deletes them in one request.
        /// </summary>
        public bool DeleteOptionTenorVersions(IEnumerable<OptionTenorVersion> versions)
        {
            return DeleteOptionTenorVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for the batch delete by ids.
        /// </summary>
        bool _ModelActions.DeleteOptionTenorVersions(Int32Collection ids)
        {
            return DeleteOptionTenorVersions(ids);
        }
        /// <summary>
        /// Batch delete; true means no exception was raised by the request.
        /// </summary>
        public bool DeleteOptionTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // No per-item outcome comes back from the service.
                Service.DeleteOptionTenorVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        public bool DeleteOptionTenorVersion(OptionTenorVersion version)
        {
            return DeleteOptionTenorVersion(version.Id);
        }
        public bool DeleteOptionTenorVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteTenorVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates an option tenor version; the caller's reference is replaced by the service's
        /// result on success.
        /// </summary>
        public bool UpdateOptionTenorVersion(ref OptionTenorVersion version)
        {
            ClearException();
            try
            {
                // Skipped on failure, so the caller keeps its object.
                version = Service.UpdateOptionTenorVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating an option tenor version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateOptionTenorVersionForUri(string uri, ref OptionTenorVersion version)
        {
            return CreateOptionTenorVersion(uri, ref version);
        }
        /// <summary>
        /// Creates an option tenor version under uri; the argument goes in as a template and comes
        /// back as the created object.
        /// </summary>
        public bool CreateOptionTenorVersion(string uri, ref OptionTenorVersion version)
        {
            ClearException();
            try
            {
                // Replacement happens only when the service call returns normally.
                version = Service.CreateOptionTenorVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region OptionTenors
        /// <summary>
        /// COM entry point for option tenors by id.
        /// </summary>
        OptionTenors _ModelActions.GetOptionTenors(Int32Collection ids)
        {
            return GetOptionTenors(ids);
        }
        /// <summary>
        /// Reads full OptionTenor objects for several ids.
        /// </summary>
        public OptionTenors GetOptionTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The array is wrapped in OptionTenors.
                return new OptionTenors(Service.GetOptionTenors(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionTenors();
            }
        }

        /// <summary>
        /// COM entry point for option tenors by URI list.
        /// </summary>
        OptionTenors _ModelActions.GetOptionTenorsForUris(StringCollection uris)
        {
            return GetOptionTenors(uris);
        }
        /// <summary>
        /// URI form of the option tenor batch read.
        /// </summary>
        public OptionTenors GetOptionTenors(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new OptionTenors(Service.GetOptionTenorsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionTenors();
            }
        }

        /// <summary>
        /// Single option tenor by id; null on failure.
        /// </summary>
        public OptionTenor GetOptionTenor(int id)
        {
            ClearException();
            try
            {
                return Service.GetOptionTenor(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single option tenor URI lookup.
        /// </summary>
        OptionTenor _ModelActions.GetOptionTenorForUri(string uri)
        {
            return GetOptionTenor(uri);
        }
        /// <summary>
        /// Resolves one option tenor from a URI.
        /// </summary>
        public OptionTenor GetOptionTenor(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionTenorForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes option tenors given as OptionTenorInfo records; only their ids are sent.
        /// </summary>
        public bool DeleteOptionTenors(IEnumerable<OptionTenorInfo> tenors)
        {
            return DeleteOptionTenors(tenors.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting option tenors by id.
        /// </summary>
        bool _ModelActions.DeleteOptionTenors(Int32Collection ids)
        {
            return DeleteOptionTenors(ids);
        }
        /// <summary>
        /// Batch delete of option tenors; true means the request raised no exception.
        /// </summary>
        public bool DeleteOptionTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteOptionTenors(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads tenor.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteOptionTenor(OptionTenorInfo tenor)
        {
            return DeleteOptionTenor(tenor.Id);
        }
        /// <summary>
        /// Deletes one option tenor by id.
        /// </summary>
        public bool DeleteOptionTenor(int id)
        {
            ClearException();
            try
            {
                Service.DeleteOptionTenor(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates an option tenor and replaces the caller's reference with the service's result.
        /// </summary>
        public bool UpdateOptionTenor(ref OptionTenor tenor)
        {
            ClearException();
            try
            {
                tenor = Service.UpdateOptionTenor(tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating an option tenor under a parent URI.
        /// </summary>
        bool _ModelActions.CreateOptionTenorForUri(string uri, ref OptionTenor tenor)
        {
            return CreateOptionTenor(uri, ref tenor);
        }
        /// <summary>
        /// Creates an option tenor under uri using the argument as template; on success it holds
        /// the created tenor.
        /// </summary>
        public bool CreateOptionTenor(string uri, ref OptionTenor tenor)
        {
            ClearException();
            try
            {
                // Left unchanged when the service throws.
                tenor = Service.CreateOptionTenorForUri(uri, tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region OptionVersions
        /// <summary>
        /// COM entry point for option versions by id.
        /// </summary>
        OptionVersions _ModelActions.GetOptionVersions(Int32Collection ids)
        {
            return GetOptionVersions(ids);
        }
        /// <summary>
        /// Reads option versions for several ids; empty on failure.
        /// </summary>
        public OptionVersions GetOptionVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in OptionVersions for COM and .NET callers.
                return new OptionVersions(Service.GetOptionVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionVersions();
            }
        }

        /// <summary>
        /// COM entry point for option versions by URI list.
        /// </summary>
        OptionVersions _ModelActions.GetOptionVersionsForUris(StringCollection uris)
        {
            return GetOptionVersions(uris);
        }
        /// <summary>
        /// URI form of the option version batch read.
        /// </summary>
        public OptionVersions GetOptionVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new OptionVersions(Service.GetOptionVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionVersions();
            }
        }

        /// <summary>
        /// Lists the option versions found under a single URI, so a collection is returned rather
        /// than one object.
        /// </summary>
        public OptionVersions GetOptionVersions(string uri)
        {
            ClearException();
            try
            {
                // The ForUri operation returns an array here, which is wrapped like the batch
                // results.
                return new OptionVersions(Service.GetOptionVersionsForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionVersions();
            }
        }

        /// <summary>
        /// Single option version by id; null on failure.
        /// </summary>
        public OptionVersion GetOptionVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetOptionVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single option version URI lookup.
        /// </summary>
        OptionVersion _ModelActions.GetOptionVersionForUri(string uri)
        {
            return GetOptionVersion(uri);
        }
        /// <summary>
        /// Resolves one option version from a URI.
        /// </summary>
        public OptionVersion GetOptionVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the version ids and deletes them in one request.
        /// </summary>
        public bool DeleteOptionVersions(IEnumerable<OptionVersion> versions)
        {
            return DeleteOptionVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting option versions by id.
        /// </summary>
        bool _ModelActions.DeleteOptionVersions(Int32Collection ids)
        {
            return DeleteOptionVersions(ids);
        }
        /// <summary>
        /// Batch delete of option versions; true means no exception.
        /// </summary>
        public bool DeleteOptionVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteOptionVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads version.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteOptionVersion(OptionVersion version)
        {
            return DeleteOptionVersion(version.Id);
        }
        /// <summary>
        /// Deletes one option version by id.
        /// </summary>
        public bool DeleteOptionVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteOptionVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates an option version; on success the caller's reference becomes the service's
        /// result.
        /// </summary>
        public bool UpdateOptionVersion(ref OptionVersion version)
        {
            ClearException();
            try
            {
                version = Service.UpdateOptionVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating an option version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateOptionVersionForUri(string uri, ref OptionVersion version)
        {
            return CreateOptionVersion(uri, ref version);
        }
        /// <summary>
        /// Creates an option version under uri with the argument as template and result.
        /// </summary>
        public bool CreateOptionVersion(string uri, ref OptionVersion version)
        {
            ClearException();
            try
            {
                // Replaced only after a successful service call.
                version = Service.CreateOptionVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the dates the service lists for the option at uri, parsed into date values.
        /// </summary>
        public Base.DateCollection GetOptionOnDates(string uri)
        {
            ClearException();
            try
            {
                // Built locally so a parse failure never hands back a partial list.
                Base.DateCollection Dates = new Base.DateCollection();
                // Each element goes through CoreGlobals.ParseDateTime; the first one that fails
                // ends the loop and the catch returns an empty collection.
                foreach (string Element in Service.GetOptionOnDates(uri))
                    Dates.Add(CoreGlobals.ParseDateTime(Element));
                return Dates;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                // Empty on failure, with the error in Exception.
                return new Base.DateCollection();
            }
        }
        #endregion
        
        #region OptionDates
        /// <summary>
        /// COM entry point for option dates by id.
        /// </summary>
        OptionDates _ModelActions.GetOptionDates(Int32Collection ids)
        {
            return GetOptionDates(ids);
        }
        /// <summary>
        /// Reads option dates for several ids in one request.
        /// </summary>
        public OptionDates GetOptionDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in OptionDates.
                return new OptionDates(Service.GetOptionDates(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionDates();
            }
        }

        /// <summary>
        /// COM entry point for option dates by URI list.
        /// </summary>
        OptionDates _ModelActions.GetOptionDatesForUris(StringCollection uris)
        {
            return GetOptionDates(uris);
        }
        /// <summary>
        /// URI form of the option date batch read.
        /// </summary>
        public OptionDates GetOptionDates(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new OptionDates(Service.GetOptionDatesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionDates();
            }
        }

        /// <summary>
        /// Single option date by id; null on failure.
        /// </summary>
        public OptionDate GetOptionDate(int id)
        {
            ClearException();
            try
            {
                return Service.GetOptionDate(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single option date URI lookup.
        /// </summary>
        OptionDate _ModelActions.GetOptionDateForUri(string uri)
        {
            return GetOptionDate(uri);
        }
        /// <summary>
        /// Resolves one option date from a URI.
        /// </summary>
        public OptionDate GetOptionDate(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionDateForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the ids of the option dates and deletes them in one request.
        /// </summary>
        public bool DeleteOptionDates(IEnumerable<OptionDate> optionDates)
        {
            return DeleteOptionDates(optionDates.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting option dates by id.
        /// </summary>
        bool _ModelActions.DeleteOptionDates(Int32Collection ids)
        {
            return DeleteOptionDates(ids);
        }
        /// <summary>
        /// Batch delete of option dates; true means no exception.
        /// </summary>
        public bool DeleteOptionDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteOptionDates(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads optionDate.Id outside the guarded overload, so a null argument throws to the
        /// caller.
        /// </summary>
        public bool DeleteOptionDate(OptionDate optionDate)
        {
            return DeleteOptionDate(optionDate.Id);
        }
        /// <summary>
        /// Deletes one option date by id.
        /// </summary>
        public bool DeleteOptionDate(int id)
        {
            ClearException();
            try
            {
                Service.DeleteOptionDate(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates an option date and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateOptionDate(ref OptionDate optionDate)
        {
            ClearException();
            try
            {
                optionDate = Service.UpdateOptionDate(optionDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating an option date under a parent URI.
        /// </summary>
        bool _ModelActions.CreateOptionDateForUri(string uri, ref OptionDate optionDate)
        {
            return CreateOptionDate(uri, ref optionDate);
        }
        /// <summary>
        /// Creates an option date under uri with the argument as template and result.
        /// </summary>
        public bool CreateOptionDate(string uri, ref OptionDate optionDate)
        {
            ClearException();
            try
            {
                // The caller's object is replaced only when the request succeeds.
                optionDate = Service.CreateOptionDateForUri(uri, optionDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Options
        /// <summary>
        /// COM entry point for full options by id.
        /// </summary>
        Options _ModelActions.GetOptions(Int32Collection ids)
        {
            return GetOptions(ids);
        }
        /// <summary>
        /// Reads full Option objects for several ids; OptionInfo reads below give the lighter
        /// records.
        /// </summary>
        public Options GetOptions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in Options.
                return new Options(Service.GetOptions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Options();
            }
        }

        /// <summary>
        /// COM entry point for full options by URI list.
        /// </summary>
        Options _ModelActions.GetOptionsForUris(StringCollection uris)
        {
            return GetOptions(uris);
        }
        /// <summary>
        /// URI form of the full option batch read.
        /// </summary>
        public Options GetOptions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Options(Service.GetOptionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Options();
            }
        }

        /// <summary>
        /// Single full option by id; null on failure.
        /// </summary>
        public Option GetOption(int id)
        {
            ClearException();
            try
            {
                return Service.GetOption(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single option URI lookup.
        /// </summary>
        Option _ModelActions.GetOptionForUri(string uri)
        {
            return GetOption(uri);
        }
        /// <summary>
        /// Resolves one full option from a URI.
        /// </summary>
        public Option GetOption(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region OptionInfos
        /// <summary>
        /// COM entry point for option infos by id.
        /// </summary>
        OptionInfos _ModelActions.GetOptionInfos(Int32Collection ids)
        {
            return GetOptionInfos(ids);
        }
        /// <summary>
        /// Reads OptionInfo records for several ids; these records feed the delete, move and copy
        /// overloads below.
        /// </summary>
        public OptionInfos GetOptionInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new OptionInfos(Service.GetOptionInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionInfos();
            }
        }

        /// <summary>
        /// Single OptionInfo by id; null on failure.
        /// </summary>
        public OptionInfo GetOptionInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetOptionInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point for option infos by URI list.
        /// </summary>
        OptionInfos _ModelActions.GetOptionInfosForUris(StringCollection uris)
        {
            return GetOptionInfos(uris);
        }
        /// <summary>
        /// URI form of the OptionInfo batch read.
        /// </summary>
        public OptionInfos GetOptionInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new OptionInfos(Service.GetOptionInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new OptionInfos();
            }
        }

        /// <summary>
        /// COM name for the single OptionInfo URI lookup.
        /// </summary>
        OptionInfo _ModelActions.GetOptionInfoForUri(string uri)
        {
            return GetOptionInfo(uri);
        }
        /// <summary>
        /// Resolves one OptionInfo from a URI.
        /// </summary>
        public OptionInfo GetOptionInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetOptionInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes options given as OptionInfo records by sending only their ids.
        /// </summary>
        public bool DeleteOptions(IEnumerable<OptionInfo> options)
        {
            return DeleteOptions(options.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting options by id.
        /// </summary>
        bool _ModelActions.DeleteOptions(Int32Collection ids)
        {
            return DeleteOptions(ids);
        }
        /// <summary>
        /// Batch delete of options; true means no exception.
        /// </summary>
        public bool DeleteOptions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteOptions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads option.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteOption(OptionInfo option)
        {
            return DeleteOption(option.Id);
        }
        /// <summary>
        /// Deletes one option by id.
        /// </summary>
        public bool DeleteOption(int id)
        {
            ClearException();
            try
            {
                Service.DeleteOption(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Moves an option to another model, passing option.Name so the option keeps its current
        /// name.
        /// </summary>
        public Option MoveOption(OptionInfo option, ModelInfo model)
        {
            return MoveOption(option.Id, model.Id, option.Name);
        }
        /// <summary>
        /// Same move with a caller-chosen name in the target model.
        /// </summary>
        public Option MoveOption(OptionInfo option, ModelInfo model, string name)
        {
            return MoveOption(option.Id, model.Id, name);
        }
        /// <summary>
        /// Moves by ids and returns the option as reported after the move; null means failure.
        /// </summary>
        public Option MoveOption(int optionId, int modelId, string name)
        {
            ClearException();
            try
            {
                // The OptionInfo the caller passed in, if any, is not updated by this call.
                return Service.MoveOption(optionId, modelId, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for moving an option by URIs.
        /// </summary>
        Option _ModelActions.MoveOptionForUri(string optionUri, string modelUri, string name)
        {
            return MoveOption(optionUri, modelUri, name);
        }
        /// <summary>
        /// URI form of the move for options.
        /// </summary>
        public Option MoveOption(string optionUri, string modelUri, string name)
        {
            ClearException();
            try
            {
                return Service.MoveOptionForUri(optionUri, modelUri, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies an option into the given model, using the ids of both records.
        /// </summary>
        public bool CopyOption(OptionInfo option, ModelInfo model, ref Option newOption, CopyOption options)
        {
            return CopyOption(option.Id, model.Id, ref newOption, options);
        }
        /// <summary>
        /// newOption is sent along as part of the request and replaced by the service's result when
        /// the copy succeeds.
        /// </summary>
        public bool CopyOption(int optionId, int modelId, ref Option newOption, CopyOption options)
        {
            ClearException();
            try
            {
                // CopyOption is sent as its integer value.
                newOption = Service.CopyOption(optionId, modelId, newOption, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                // On failure newOption keeps the caller's value.
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying an option by URIs.
        /// </summary>
        bool _ModelActions.CopyOptionForUri(string optionUri, string modelUri, ref Option newOption, CopyOption options)
        {
            return CopyOption(optionUri, modelUri, ref newOption, options);
        }
        /// <summary>
        /// URI form of the copy; same in/out rule for newOption.
        /// </summary>
        public bool CopyOption(string optionUri, string modelUri, ref Option newOption, CopyOption options)
        {
            ClearException();
            try
            {
                newOption = Service.CopyOptionForUri(optionUri, modelUri, newOption, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating an option without a parent URI sends the same UpdateOption request as an
        /// update.
        /// </summary>
        public bool CreateOption(ref Option option)
        {
            return UpdateOption(ref option);
        }
        /// <summary>
        /// Sends the option and replaces the caller's reference with the returned object on
        /// success.
        /// </summary>
        public bool UpdateOption(ref Option option)
        {
            ClearException();
            try
            {
                option = Service.UpdateOption(option);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating an option under a parent URI.
        /// </summary>
        bool _ModelActions.CreateOptionForUri(string uri, ref Option option)
        {
            return CreateOption(uri, ref option);
        }
        /// <summary>
        /// Creates an option under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateOption(string uri, ref Option option)
        {
            ClearException();
            try
            {
                // This path uses the service's ForUri create operation rather than UpdateOption.
                option = Service.CreateOptionForUri(uri, option);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region MatrixTenorVersions
        /// <summary>
        /// COM entry point for matrix tenor versions by id.
        /// </summary>
        MatrixTenorVersions _ModelActions.GetMatrixTenorVersions(Int32Collection ids)
        {
            return GetMatrixTenorVersions(ids);
        }
        /// <summary>
        /// Reads matrix tenor versions for several ids; empty on failure.
        /// </summary>
        public MatrixTenorVersions GetMatrixTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in MatrixTenorVersions.
                return new MatrixTenorVersions(Service.GetMatrixTenorVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixTenorVersions();
            }
        }

        /// <summary>
        /// COM entry point for matrix tenor versions by URI list; the parameter is named uri but
        /// holds several URIs.
        /// </summary>
        MatrixTenorVersions _ModelActions.GetMatrixTenorVersionsForUris(StringCollection uri)
        {
            return GetMatrixTenorVersions(uri);
        }
        /// <summary>
        /// URI form of the batch read; uri is a sequence here, sent as one array.
        /// </summary>
        public MatrixTenorVersions GetMatrixTenorVersions(IEnumerable<string> uri)
        {
            ClearException();
            try
            {
                return new MatrixTenorVersions(Service.GetMatrixTenorVersionsForUris(uri.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixTenorVersions();
            }
        }

        /// <summary>
        /// Single matrix tenor version by id; null on failure.
        /// </summary>
        public MatrixTenorVersion GetMatrixTenorVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrixTenorVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single URI lookup.
        /// </summary>
        MatrixTenorVersion _ModelActions.GetMatrixTenorVersionForUri(string uri)
        {
            return GetMatrixTenorVersion(uri);
        }
        /// <summary>
        /// Resolves one matrix tenor version from a URI.
        /// </summary>
        public MatrixTenorVersion GetMatrixTenorVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixTenorVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the version ids and deletes them in one request.
        /// </summary>
        public bool DeleteMatrixTenorVersions(IEnumerable<MatrixTenorVersion> versions)
        {
            return DeleteMatrixTenorVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting matrix tenor versions by id.
        /// </summary>
        bool _ModelActions.DeleteMatrixTenorVersions(Int32Collection ids)
        {
            return DeleteMatrixTenorVersions(ids);
        }
        /// <summary>
        /// Batch delete of matrix tenor versions; true means no exception.
        /// </summary>
        public bool DeleteMatrixTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixTenorVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        public bool DeleteMatrixTenorVersion(MatrixTenorVersion version)
        {
            return DeleteMatrixTenorVersion(version.Id);
        }
        public bool DeleteMatrixTenorVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteTenorVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a matrix tenor version and replaces the caller's reference with the service's
        /// result.
        /// </summary>
        public bool UpdateMatrixTenorVersion(ref MatrixTenorVersion version)
        {
            ClearException();
            try
            {
                version = Service.UpdateMatrixTenorVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a matrix tenor version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateMatrixTenorVersionForUri(string uri, ref MatrixTenorVersion version)
        {
            return CreateMatrixTenorVersion(uri, ref version);
        }
        /// <summary>
        /// Creates a matrix tenor version under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateMatrixTenorVersion(string uri, ref MatrixTenorVersion version)
        {
            ClearException();
            try
            {
                // Replaced only when the request succeeds.
                version = Service.CreateMatrixTenorVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion

        #region MatrixTenorInfos
        /// <summary>
        /// COM name for listing matrix tenor infos under one URI.
        /// </summary>
        MatrixTenorInfos _ModelActions.GetMatrixTenorInfosForUri(string uri)
        {
            return GetMatrixTenorInfos(uri);
        }
        /// <summary>
        /// Lists matrix tenor infos under a single URI; this region has no id-based or batch form.
        /// </summary>
        public MatrixTenorInfos GetMatrixTenorInfos(string uri)
        {
            ClearException();
            try
            {
                // The returned array is wrapped in MatrixTenorInfos; on failure an empty
                // collection is returned instead.
                return new MatrixTenorInfos(Service.GetMatrixTenorInfosForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixTenorInfos();
            }
        }
        #endregion
        
        #region MatrixTenors
        /// <summary>
        /// COM entry point for matrix tenors by id.
        /// </summary>
        MatrixTenors _ModelActions.GetMatrixTenors(Int32Collection ids)
        {
            return GetMatrixTenors(ids);
        }
        /// <summary>
        /// Reads full matrix tenors for several ids.
        /// </summary>
        public MatrixTenors GetMatrixTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in MatrixTenors.
                return new MatrixTenors(Service.GetMatrixTenors(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixTenors();
            }
        }

        /// <summary>
        /// COM entry point for matrix tenors by URI list.
        /// </summary>
        MatrixTenors _ModelActions.GetMatrixTenorsForUris(StringCollection uris)
        {
            return GetMatrixTenors(uris);
        }
        /// <summary>
        /// URI form of the matrix tenor batch read.
        /// </summary>
        public MatrixTenors GetMatrixTenors(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new MatrixTenors(Service.GetMatrixTenorsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixTenors();
            }
        }

        /// <summary>
        /// Single matrix tenor by id; null on failure.
        /// </summary>
        public MatrixTenor GetMatrixTenor(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrixTenor(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single matrix tenor URI lookup.
        /// </summary>
        MatrixTenor _ModelActions.GetMatrixTenorForUri(string uri)
        {
            return GetMatrixTenor(uri);
        }
        /// <summary>
        /// Resolves one matrix tenor from a URI.
        /// </summary>
        public MatrixTenor GetMatrixTenor(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixTenorForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes matrix tenors given as MatrixTenorInfo records by sending their ids.
        /// </summary>
        public bool DeleteMatrixTenors(IEnumerable<MatrixTenorInfo> tenors)
        {
            return DeleteMatrixTenors(tenors.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting matrix tenors by id.
        /// </summary>
        bool _ModelActions.DeleteMatrixTenors(Int32Collection ids)
        {
            return DeleteMatrixTenors(ids);
        }
        /// <summary>
        /// Batch delete of matrix tenors; true means no exception.
        /// </summary>
        public bool DeleteMatrixTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixTenors(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads tenor.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteMatrixTenor(MatrixTenorInfo tenor)
        {
            return DeleteMatrixTenor(tenor.Id);
        }
        /// <summary>
        /// Deletes one matrix tenor by id.
        /// </summary>
        public bool DeleteMatrixTenor(int id)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixTenor(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a matrix tenor and replaces the caller's reference with the service's result.
        /// </summary>
        public bool UpdateMatrixTenor(ref MatrixTenor tenor)
        {
            ClearException();
            try
            {
                tenor = Service.UpdateMatrixTenor(tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a matrix tenor under a parent URI.
        /// </summary>
        bool _ModelActions.CreateMatrixTenorForUri(string uri, ref MatrixTenor tenor)
        {
            return CreateMatrixTenor(uri, ref tenor);
        }
        /// <summary>
        /// Creates a matrix tenor under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateMatrixTenor(string uri, ref MatrixTenor tenor)
        {
            ClearException();
            try
            {
                tenor = Service.CreateMatrixTenorForUri(uri, tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region MatrixVersions
        /// <summary>
        /// COM entry point for setting the status of several matrix versions by URI.
        /// </summary>
        bool _ModelActions.SetMatrixVersionsStatus(StringCollection uris, VersionStatus status)
        {
            return SetMatrixVersionsStatus(uris, status);
        }
        /// <summary>
        /// Sets one status on every matrix version named in uris in a single request; true means no
        /// exception, with no per-URI outcome.
        /// </summary>
        public bool SetMatrixVersionsStatus(IEnumerable<string> uris, VersionStatus status)
        {
            ClearException();
            try
            {
                // VersionStatus travels as its integer value, so the enum must match the service's
                // numbering.
                Service.SetMatrixVersionsStatus(uris.AsArray(), (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the status of one matrix version by URI.
        /// </summary>
        public bool SetMatrixVersionStatus(string uri, VersionStatus status)
        {
            ClearException();
            try
            {
                // Same integer cast of the status as the batch form.
                Service.SetMatrixVersionStatus(uri, (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for matrix versions by id.
        /// </summary>
        MatrixVersions _ModelActions.GetMatrixVersions(Int32Collection ids)
        {
            return GetMatrixVersions(ids);
        }
        /// <summary>
        /// Reads matrix versions for several ids; empty on failure.
        /// </summary>
        public MatrixVersions GetMatrixVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in MatrixVersions.
                return new MatrixVersions(Service.GetMatrixVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixVersions();
            }
        }

        /// <summary>
        /// COM entry point for matrix versions by URI list.
        /// </summary>
        MatrixVersions _ModelActions.GetMatrixVersionsForUris(StringCollection uris)
        {
            return GetMatrixVersions(uris);
        }
        /// <summary>
        /// URI form of the matrix version batch read.
        /// </summary>
        public MatrixVersions GetMatrixVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new MatrixVersions(Service.GetMatrixVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixVersions();
            }
        }

        /// <summary>
        /// Lists the matrix versions under a single URI, hence the collection result.
        /// </summary>
        public MatrixVersions GetMatrixVersions(string uri)
        {
            ClearException();
            try
            {
                // The ForUri operation returns an array here, which is wrapped like the batch
                // results.
                return new MatrixVersions(Service.GetMatrixVersionsForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixVersions();
            }
        }

        /// <summary>
        /// Single matrix version by id; null on failure.
        /// </summary>
        public MatrixVersion GetMatrixVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrixVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single matrix version URI lookup.
        /// </summary>
        MatrixVersion _ModelActions.GetMatrixVersionForUri(string uri)
        {
            return GetMatrixVersion(uri);
        }
        /// <summary>
        /// Resolves one matrix version from a URI.
        /// </summary>
        public MatrixVersion GetMatrixVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the version ids and deletes them in one request.
        /// </summary>
        public bool DeleteMatrixVersions(IEnumerable<MatrixVersion> versions)
        {
            return DeleteMatrixVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting matrix versions by id.
        /// </summary>
        bool _ModelActions.DeleteMatrixVersions(Int32Collection ids)
        {
            return DeleteMatrixVersions(ids);
        }
        /// <summary>
        /// Batch delete of matrix versions; true means no exception.
        /// </summary>
        public bool DeleteMatrixVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads version.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteMatrixVersion(MatrixVersion version)
        {
            return DeleteMatrixVersion(version.Id);
        }
        /// <summary>
        /// Deletes one matrix version by id.
        /// </summary>
        public bool DeleteMatrixVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a matrix version and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateMatrixVersion(ref MatrixVersion version)
        {
            ClearException();
            try
            {
                version = Service.UpdateMatrixVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a matrix version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateMatrixVersionForUri(string uri, ref MatrixVersion version)
        {
            return CreateMatrixVersion(uri, ref version);
        }
        /// <summary>
        /// Creates a matrix version under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateMatrixVersion(string uri, ref MatrixVersion version)
        {
            ClearException();
            try
            {
                version = Service.CreateMatrixVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion

        #region MatrixDates
        /// <summary>
        /// COM entry point for setting the status of several matrix dates by URI.
        /// </summary>
        bool _ModelActions.SetMatrixDatesStatus(StringCollection uris, VersionStatus status)
        {
            return SetMatrixDatesStatus(uris, status);
        }
        /// <summary>
        /// Sets one status on all matrix dates in uris in one request; true means no exception.
        /// </summary>
        public bool SetMatrixDatesStatus(IEnumerable<string> uris, VersionStatus status)
        {
            ClearException();
            try
            {
                // The status is cast to int for the service call.
                Service.SetMatrixDatesStatus(uris.AsArray(), (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the status of one matrix date by URI.
        /// </summary>
        public bool SetMatrixDateStatus(string uri, VersionStatus status)
        {
            ClearException();
            try
            {
                Service.SetMatrixDateStatus(uri, (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the dates the service lists for the matrix at uri, parsed into date values.
        /// </summary>
        public Base.DateCollection GetMatrixOnDates(string uri)
        {
            ClearException();
            try
            {
                // Filled locally so a parse failure returns nothing partial.
                Base.DateCollection Dates = new Base.DateCollection();
                // One unparsable string from the service ends the loop and sends control to the
                // catch, which returns an empty collection.
                foreach (string Element in Service.GetMatrixOnDates(uri))
                    Dates.Add(CoreGlobals.ParseDateTime(Element));
                return Dates;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Base.DateCollection();
            }
        }
        
        /// <summary>
        /// COM entry point for matrix dates by id.
        /// </summary>
        MatrixDates _ModelActions.GetMatrixDates(Int32Collection ids)
        {
            return GetMatrixDates(ids);
        }
        /// <summary>
        /// Reads matrix dates for several ids in one request.
        /// </summary>
        public MatrixDates GetMatrixDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new MatrixDates(Service.GetMatrixDates(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixDates();
            }
        }

        /// <summary>
        /// COM entry point for matrix dates by URI list.
        /// </summary>
        MatrixDates _ModelActions.GetMatrixDatesForUris(StringCollection uris)
        {
            return GetMatrixDates(uris);
        }
        /// <summary>
        /// URI form of the matrix date batch read.
        /// </summary>
        public MatrixDates GetMatrixDates(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new MatrixDates(Service.GetMatrixDatesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixDates();
            }
        }

        /// <summary>
        /// Single matrix date by id; null on failure.
        /// </summary>
        public MatrixDate GetMatrixDate(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrixDate(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single matrix date URI lookup.
        /// </summary>
        MatrixDate _ModelActions.GetMatrixDateForUri(string uri)
        {
            return GetMatrixDate(uri);
        }
        /// <summary>
        /// Resolves one matrix date from a URI.
        /// </summary>
        public MatrixDate GetMatrixDate(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixDateForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the matrix date ids and deletes them in one request.
        /// </summary>
        public bool DeleteMatrixDates(IEnumerable<MatrixDate> matrixDates)
        {
            return DeleteMatrixDates(matrixDates.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting matrix dates by id.
        /// </summary>
        bool _ModelActions.DeleteMatrixDates(Int32Collection ids)
        {
            return DeleteMatrixDates(ids);
        }
        /// <summary>
        /// Batch delete of matrix dates; true means no exception.
        /// </summary>
        public bool DeleteMatrixDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixDates(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads matrixDate.Id outside the guarded overload, so a null argument throws to the
        /// caller.
        /// </summary>
        public bool DeleteMatrixDate(MatrixDate matrixDate)
        {
            return DeleteMatrixDate(matrixDate.Id);
        }
        /// <summary>
        /// Deletes one matrix date by id.
        /// </summary>
        public bool DeleteMatrixDate(int id)
        {
            ClearException();
            try
            {
                Service.DeleteMatrixDate(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a matrix date and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateMatrixDate(ref MatrixDate matrixDate)
        {
            ClearException();
            try
            {
                matrixDate = Service.UpdateMatrixDate(matrixDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a matrix date under a parent URI.
        /// </summary>
        bool _ModelActions.CreateMatrixDateForUri(string uri, ref MatrixDate matrixDate)
        {
            return CreateMatrixDate(uri, ref matrixDate);
        }
        /// <summary>
        /// Creates a matrix date under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateMatrixDate(string uri, ref MatrixDate matrixDate)
        {
            ClearException();
            try
            {
                matrixDate = Service.CreateMatrixDateForUri(uri, matrixDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Matrix logs
        /// <summary>
        /// Returns the process log text the service holds for the item with this id. Null means
        /// failure or that the service returned null; Exception tells which.
        /// </summary>
        public string GetMatrixProcessLog(int id)
        {
            ClearException();
            try
            {
                // The log comes back as one string, passed through unchanged.
                return Service.GetMatrixProcessLog(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for reading a matrix process log by URI.
        /// </summary>
        string _ModelActions.GetMatrixProcessLogForUri(string uri)
        {
            return GetMatrixProcessLog(uri);
        }
        /// <summary>
        /// URI form of the process log read; same null-on-failure rule.
        /// </summary>
        public string GetMatrixProcessLog(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixProcessLogForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region Matrices
        /// <summary>
        /// COM entry point for full matrices by id.
        /// </summary>
        Matrices _ModelActions.GetMatrices(Int32Collection ids)
        {
            return GetMatrices(ids);
        }
        /// <summary>
        /// Reads full Matrix objects for several ids; MatrixInfo reads below give lighter records.
        /// </summary>
        public Matrices GetMatrices(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in Matrices.
                return new Matrices(Service.GetMatrices(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Matrices();
            }
        }

        /// <summary>
        /// COM entry point for full matrices by URI list.
        /// </summary>
        Matrices _ModelActions.GetMatricesForUris(StringCollection uris)
        {
            return GetMatrices(uris);
        }
        /// <summary>
        /// URI form of the full matrix batch read.
        /// </summary>
        public Matrices GetMatrices(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Matrices(Service.GetMatricesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Matrices();
            }
        }

        /// <summary>
        /// Single full matrix by id; null on failure.
        /// </summary>
        public Matrix GetMatrix(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrix(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single matrix URI lookup.
        /// </summary>
        Matrix _ModelActions.GetMatrixForUri(string uri)
        {
            return GetMatrix(uri);
        }
        /// <summary>
        /// Resolves one full matrix from a URI.
        /// </summary>
        public Matrix GetMatrix(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region MatrixInfos
        /// <summary>
        /// COM entry point for matrix infos by id.
        /// </summary>
        MatrixInfos _ModelActions.GetMatrixInfos(Int32Collection ids)
        {
            return GetMatrixInfos(ids);
        }
        /// <summary>
        /// Reads MatrixInfo records for several ids; these feed the delete, move and copy overloads
        /// below.
        /// </summary>
        public MatrixInfos GetMatrixInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new MatrixInfos(Service.GetMatrixInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixInfos();
            }
        }

        /// <summary>
        /// Single MatrixInfo by id; null on failure.
        /// </summary>
        public MatrixInfo GetMatrixInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetMatrixInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point for matrix infos by URI list.
        /// </summary>
        MatrixInfos _ModelActions.GetMatrixInfosForUris(StringCollection uris)
        {
            return GetMatrixInfos(uris);
        }
        /// <summary>
        /// URI form of the MatrixInfo batch read.
        /// </summary>
        public MatrixInfos GetMatrixInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new MatrixInfos(Service.GetMatrixInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new MatrixInfos();
            }
        }

        /// <summary>
        /// COM name for the single MatrixInfo URI lookup.
        /// </summary>
        MatrixInfo _ModelActions.GetMatrixInfoForUri(string uri)
        {
            return GetMatrixInfo(uri);
        }
        /// <summary>
        /// Resolves one MatrixInfo from a URI.
        /// </summary>
        public MatrixInfo GetMatrixInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetMatrixInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes matrices given as MatrixInfo records by sending their ids.
        /// </summary>
        public bool DeleteMatrices(IEnumerable<MatrixInfo> matrices)
        {
            return DeleteMatrices(matrices.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting matrices by id.
        /// </summary>
        bool _ModelActions.DeleteMatrices(Int32Collection ids)
        {
            return DeleteMatrices(ids);
        }
        /// <summary>
        /// Batch delete of matrices; true means no exception.
        /// </summary>
        public bool DeleteMatrices(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteMatrices(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads matrix.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteMatrix(MatrixInfo matrix)
        {
            return DeleteMatrix(matrix.Id);
        }
        /// <summary>
        /// Deletes one matrix by id.
        /// </summary>
        public bool DeleteMatrix(int id)
        {
            ClearException();
            try
            {
                Service.DeleteMatrix(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Moves a matrix to another model, passing matrix.Name so the name stays the same.
        /// </summary>
        public Matrix MoveMatrix(MatrixInfo matrix, ModelInfo model)
        {
            return MoveMatrix(matrix.Id, model.Id, matrix.Name);
        }
        /// <summary>
        /// Same move with a caller-chosen name in the target model.
        /// </summary>
        public Matrix MoveMatrix(MatrixInfo matrix, ModelInfo model, string name)
        {
            return MoveMatrix(matrix.Id, model.Id, name);
        }
        /// <summary>
        /// Moves by ids and returns the matrix as reported after the move; null means failure.
        /// </summary>
        public Matrix MoveMatrix(int matrixId, int modelId, string name)
        {
            ClearException();
            try
            {
                return Service.MoveMatrix(matrixId, modelId, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for moving a matrix by URIs.
        /// </summary>
        Matrix _ModelActions.MoveMatrixForUri(string matrixUri, string modelUri, string name)
        {
            return MoveMatrix(matrixUri, modelUri, name);
        }
        /// <summary>
        /// URI form of the matrix move.
        /// </summary>
        public Matrix MoveMatrix(string matrixUri, string modelUri, string name)
        {
            ClearException();
            try
            {
                return Service.MoveMatrixForUri(matrixUri, modelUri, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies a matrix into the given model using the ids of both records.
        /// </summary>
        public bool CopyMatrix(MatrixInfo matrix, ModelInfo model, ref Matrix newMatrix, CopyOption options)
        {
            return CopyMatrix(matrix.Id, model.Id, ref newMatrix, options);
        }
        /// <summary>
        /// newMatrix goes to the service with the request and is replaced by the result on success.
        /// </summary>
        public bool CopyMatrix(int matrixId, int modelId, ref Matrix newMatrix, CopyOption options)
        {
            ClearException();
            try
            {
                // CopyOption is sent as an int.
                newMatrix = Service.CopyMatrix(matrixId, modelId, newMatrix, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying a matrix by URIs.
        /// </summary>
        bool _ModelActions.CopyMatrixForUri(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options)
        {
            return CopyMatrix(matrixUri, modelUri, ref newMatrix, options);
        }
        /// <summary>
        /// URI form of the matrix copy; same in/out rule for newMatrix.
        /// </summary>
        public bool CopyMatrix(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options)
        {
            ClearException();
            try
            {
                newMatrix = Service.CopyMatrixForUri(matrixUri, modelUri, newMatrix, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a matrix without a parent URI sends the same UpdateMatrix request as an update.
        /// </summary>
        public bool CreateMatrix(ref Matrix matrix)
        {
            return UpdateMatrix(ref matrix);
        }
        /// <summary>
        /// Sends the matrix and replaces the caller's reference with the returned one on success.
        /// </summary>
        public bool UpdateMatrix(ref Matrix matrix)
        {
            ClearException();
            try
            {
                matrix = Service.UpdateMatrix(matrix);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a matrix under a parent URI.
        /// </summary>
        bool _ModelActions.CreateMatrixForUri(string uri, ref Matrix matrix)
        {
            return CreateMatrix(uri, ref matrix);
        }
        /// <summary>
        /// Creates a matrix under uri through the service's ForUri create operation.
        /// </summary>
        public bool CreateMatrix(string uri, ref Matrix matrix)
        {
            ClearException();
            try
            {
                matrix = Service.CreateMatrixForUri(uri, matrix);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region TenorVersions
        /// <summary>
        /// COM entry point for tenor versions by id.
        /// </summary>
        TenorVersions _ModelActions.GetTenorVersions(Int32Collection ids)
        {
            return GetTenorVersions(ids);
        }
        /// <summary>
        /// Reads tenor versions for several ids; empty on failure.
        /// </summary>
        public TenorVersions GetTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in TenorVersions.
                return new TenorVersions(Service.GetTenorVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new TenorVersions();
            }
        }

        /// <summary>
        /// COM entry point for tenor versions by URI list.
        /// </summary>
        TenorVersions _ModelActions.GetTenorVersionsForUris(StringCollection uris)
        {
            return GetTenorVersions(uris);
        }
        /// <summary>
        /// URI form of the tenor version batch read.
        /// </summary>
        public TenorVersions GetTenorVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new TenorVersions(Service.GetTenorVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new TenorVersions();
            }
        }

        /// <summary>
        /// COM name for listing the tenor versions under one URI, forwarding to the single string
        /// overload.
        /// </summary>
        TenorVersions _ModelActions.GetTenorVersionsForUri(string uri)
        {
            return GetTenorVersions(uri);
        }
        /// <summary>
        /// Lists the tenor versions under one URI; unlike the single lookups, this returns a
        /// collection, empty on failure.
        /// </summary>
        public TenorVersions GetTenorVersions(string uri)
        {
            ClearException();
            try
            {
                // The ForUri operation returns an array here.
                return new TenorVersions(Service.GetTenorVersionsForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new TenorVersions();
            }
        }

        /// <summary>
        /// Single tenor version by id; null on failure.
        /// </summary>
        public TenorVersion GetTenorVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetTenorVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single tenor version URI lookup.
        /// </summary>
        TenorVersion _ModelActions.GetTenorVersionForUri(string uri)
        {
            return GetTenorVersion(uri);
        }
        /// <summary>
        /// Resolves one tenor version from a URI.
        /// </summary>
        public TenorVersion GetTenorVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetTenorVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the tenor version ids and deletes them in one request.
        /// </summary>
        public bool DeleteTenorVersions(IEnumerable<TenorVersion> versions)
        {
            return DeleteTenorVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting tenor versions by id.
        /// </summary>
        bool _ModelActions.DeleteTenorVersions(Int32Collection ids)
        {
            return DeleteTenorVersions(ids);
        }
        /// <summary>
        /// Batch delete of tenor versions; true means no exception.
        /// </summary>
        public bool DeleteTenorVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteTenorVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads version.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteTenorVersion(TenorVersion version)
        {
            return DeleteTenorVersion(version.Id);
        }
        /// <summary>
        /// Deletes one tenor version by id.
        /// </summary>
        public bool DeleteTenorVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteTenorVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a tenor version and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateTenorVersion(ref TenorVersion version)
        {
            ClearException();
            try
            {
                version = Service.UpdateTenorVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a tenor version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateTenorVersionForUri(string uri, ref TenorVersion version)
        {
            return CreateTenorVersion(uri, ref version);
        }
        /// <summary>
        /// Creates a tenor version under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateTenorVersion(string uri, ref TenorVersion version)
        {
            ClearException();
            try
            {
                version = Service.CreateTenorVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region TenorInfos
        /// <summary>
        /// COM name for listing tenor infos under one URI.
        /// </summary>
        TenorInfos _ModelActions.GetTenorInfosForUri(string uri)
        {
            return GetTenorInfos(uri);
        }
        /// <summary>
        /// Lists tenor infos under a single URI; this region has only this URI form.
        /// </summary>
        public TenorInfos GetTenorInfos(string uri)
        {
            ClearException();
            try
            {
                // Wrapped in TenorInfos; an empty collection is returned on failure.
                return new TenorInfos(Service.GetTenorInfosForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new TenorInfos();
            }
        }
        #endregion
        
        #region Tenors
        /// <summary>
        /// COM entry point for tenors by id.
        /// </summary>
        Tenors _ModelActions.GetTenors(Int32Collection ids)
        {
            return GetTenors(ids);
        }
        /// <summary>
        /// Reads full tenors for several ids.
        /// </summary>
        public Tenors GetTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in Tenors.
                return new Tenors(Service.GetTenors(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Tenors();
            }
        }

        /// <summary>
        /// COM entry point for tenors by URI list.
        /// </summary>
        Tenors _ModelActions.GetTenorsForUris(StringCollection uris)
        {
            return GetTenors(uris);
        }
        /// <summary>
        /// URI form of the tenor batch read.
        /// </summary>
        public Tenors GetTenors(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Tenors(Service.GetTenorsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Tenors();
            }
        }

        /// <summary>
        /// Single tenor by id; null on failure.
        /// </summary>
        public Tenor GetTenor(int id)
        {
            ClearException();
            try
            {
                return Service.GetTenor(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single tenor URI lookup.
        /// </summary>
        Tenor _ModelActions.GetTenorForUri(string uri)
        {
            return GetTenor(uri);
        }
        /// <summary>
        /// Resolves one tenor from a URI.
        /// </summary>
        public Tenor GetTenor(string uri)
        {
            ClearException();
            try
            {
                return Service.GetTenorForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes tenors given as TenorInfo records by sending their ids.
        /// </summary>
        public bool DeleteTenors(IEnumerable<TenorInfo> tenors)
        {
            return DeleteTenors(tenors.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting tenors by id.
        /// </summary>
        bool _ModelActions.DeleteTenors(Int32Collection ids)
        {
            return DeleteTenors(ids);
        }
        /// <summary>
        /// Batch delete of tenors; true means no exception.
        /// </summary>
        public bool DeleteTenors(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteTenors(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads tenor.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteTenor(TenorInfo tenor)
        {
            return DeleteTenor(tenor.Id);
        }
        /// <summary>
        /// Deletes one tenor by id.
        /// </summary>
        public bool DeleteTenor(int id)
        {
            ClearException();
            try
            {
                Service.DeleteTenor(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a tenor and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateTenor(ref Tenor tenor)
        {
            ClearException();
            try
            {
                tenor = Service.UpdateTenor(tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a tenor under a parent URI.
        /// </summary>
        bool _ModelActions.CreateTenorForUri(string uri, ref Tenor tenor)
        {
            return CreateTenor(uri, ref tenor);
        }
        /// <summary>
        /// Creates a tenor under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateTenor(string uri, ref Tenor tenor)
        {
            ClearException();
            try
            {
                tenor = Service.CreateTenorForUri(uri, tenor);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region CurveVersions
        /// <summary>
        /// COM entry point for setting the status of several curve versions by URI.
        /// </summary>
        bool _ModelActions.SetCurveVersionsStatus(StringCollection uris, VersionStatus status)
        {
            return SetCurveVersionsStatus(uris, status);
        }
        /// <summary>
        /// Sets one status on every curve version in uris in one request; true means no exception,
        /// with no per-URI result.
        /// </summary>
        public bool SetCurveVersionsStatus(IEnumerable<string> uris, VersionStatus status)
        {
            ClearException();
            try
            {
                // The status enum is sent as its integer value.
                Service.SetCurveVersionsStatus(uris.AsArray(), (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the status of one curve version by URI.
        /// </summary>
        public bool SetCurveVersionStatus(string uri, VersionStatus status)
        {
           ClearException();
            try
            {
                Service.SetCurveVersionStatus(uri, (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for curve versions by id.
        /// </summary>
        CurveVersions _ModelActions.GetCurveVersions(Int32Collection ids)
        {
            return GetCurveVersions(ids);
        }
        /// <summary>
        /// Reads curve versions for several ids; empty on failure.
        /// </summary>
        public CurveVersions GetCurveVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in CurveVersions.
                return new CurveVersions(Service.GetCurveVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveVersions();
            }
        }

        /// <summary>
        /// COM entry point for curve versions by URI list.
        /// </summary>
        CurveVersions _ModelActions.GetCurveVersionsForUris(StringCollection uris)
        {
            return GetCurveVersions(uris);
        }
        /// <summary>
        /// URI form of the curve version batch read.
        /// </summary>
        public CurveVersions GetCurveVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new CurveVersions(Service.GetCurveVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveVersions();
            }
        }

        /// <summary>
        /// Lists the curve versions under a single URI, hence a collection result.
        /// </summary>
        public CurveVersions GetCurveVersions(string uri)
        {
            ClearException();
            try
            {
                return new CurveVersions(Service.GetCurveVersionsForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveVersions();
            }
        }

        /// <summary>
        /// Single curve version by id; null on failure.
        /// </summary>
        public CurveVersion GetCurveVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetCurveVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single curve version URI lookup.
        /// </summary>
        CurveVersion _ModelActions.GetCurveVersionForUri(string uri)
        {
            return GetCurveVersion(uri);
        }
        /// <summary>
        /// Resolves one curve version from a URI.
        /// </summary>
        public CurveVersion GetCurveVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the curve version ids and deletes them in one request.
        /// </summary>
        public bool DeleteCurveVersions(IEnumerable<CurveVersion> versions)
        {
            return DeleteCurveVersions(versions.GetIds());
        }

        /// <summary>
        /// COM entry point for deleting curve versions by id.
        /// </summary>
        bool _ModelActions.DeleteCurveVersions(Int32Collection ids)
        {
            return DeleteCurveVersions(ids);
        }
        /// <summary>
        /// Batch delete of curve versions; true means no exception.
        /// </summary>
        public bool DeleteCurveVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteCurveVersions(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads version.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteCurveVersion(CurveVersion version)
        {
            return DeleteCurveVersion(version.Id);
        }
        /// <summary>
        /// Deletes one curve version by id.
        /// </summary>
        public bool DeleteCurveVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteCurveVersion(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a curve version and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateCurveVersion(ref CurveVersion version)
        {
            ClearException();
            try
            {
                version = Service.UpdateCurveVersion(version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a curve version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateCurveVersionForUri(string uri, ref CurveVersion version)
        {
            return CreateCurveVersion(uri, ref version);
        }
        /// <summary>
        /// Creates a curve version under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateCurveVersion(string uri, ref CurveVersion version)
        {
            ClearException();
            try
            {
                version = Service.CreateCurveVersionForUri(uri, version);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region CurveDates
        /// <summary>
        /// COM entry point for setting the status of several curve dates by URI.
        /// </summary>
        bool _ModelActions.SetCurveDatesStatus(StringCollection uris, VersionStatus status)
        {
            return SetCurveDatesStatus(uris, status);
        }
        /// <summary>
        /// Sets one status on all curve dates in uris in one request; true means no exception.
        /// </summary>
        public bool SetCurveDatesStatus(IEnumerable<string> uris, VersionStatus status)
        {
            ClearException();
            try
            {
                // The status is cast to int for the service.
                Service.SetCurveDatesStatus(uris.AsArray(), (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the status of one curve date by URI.
        /// </summary>
        public bool SetCurveDateStatus(string uri, VersionStatus status)
        {
            ClearException();
            try
            {
                Service.SetCurveDateStatus(uri, (int)status);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the dates the service lists for the curve at uri, parsed into date values.
        /// </summary>
        public Base.DateCollection GetCurveOnDates(string uri)
        {
            ClearException();
            try
            {
                // Built locally so the caller never receives a partly parsed list.
                Base.DateCollection Dates = new Base.DateCollection();
                // One unparsable element throws, and the catch then returns an empty collection in
                // place of the dates parsed so far.
                foreach (string Element in Service.GetCurveOnDates(uri))
                    Dates.Add(CoreGlobals.ParseDateTime(Element));
                return Dates;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Base.DateCollection();
            }
        }
        
        /// <summary>
        /// COM entry point for curve dates by id.
        /// </summary>
        CurveDates _ModelActions.GetCurveDates(Int32Collection ids)
        {
            return GetCurveDates(ids);
        }
        /// <summary>
        /// Reads curve dates for several ids in one request.
        /// </summary>
        public CurveDates GetCurveDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new CurveDates(Service.GetCurveDates(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveDates();
            }
        }

        /// <summary>
        /// COM entry point for curve dates by URI list.
        /// </summary>
        CurveDates _ModelActions.GetCurveDatesForUris(StringCollection uris)
        {
            return GetCurveDates(uris);
        }
        /// <summary>
        /// URI form of the curve date batch read.
        /// </summary>
        public CurveDates GetCurveDates(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new CurveDates(Service.GetCurveDatesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveDates();
            }
        }

        /// <summary>
        /// COM name for listing the curve dates under one URI.
        /// </summary>
        CurveDates _ModelActions.GetCurveDatesForUri(string uri)
        {
            return GetCurveDates(uri);
        }
        /// <summary>
        /// Lists the curve dates under a single URI; empty on failure.
        /// </summary>
        public CurveDates GetCurveDates(string uri)
        {
            ClearException();
            try
            {
                // The ForUri operation returns an array that is wrapped like the batch results.
                return new CurveDates(Service.GetCurveDatesForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveDates();
            }
        }

        /// <summary>
        /// Single curve date by id; null on failure.
        /// </summary>
        public CurveDate GetCurveDate(int id)
        {
            ClearException();
            try
            {
                return Service.GetCurveDate(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single curve date URI lookup.
        /// </summary>
        CurveDate _ModelActions.GetCurveDateForUri(string uri)
        {
            return GetCurveDate(uri);
        }
        /// <summary>
        /// Resolves one curve date from a URI.
        /// </summary>
        public CurveDate GetCurveDate(string uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveDateForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Collects the curve date ids and deletes them in one request.
        /// </summary>
        public bool DeleteCurveDates(IEnumerable<CurveDate> curveDates)
        {
            return DeleteCurveDates(curveDates.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting curve dates by id.
        /// </summary>
        bool _ModelActions.DeleteCurveDates(Int32Collection ids)
        {
            return DeleteCurveDates(ids);
        }
        /// <summary>
        /// Batch delete of curve dates; true means no exception.
        /// </summary>
        public bool DeleteCurveDates(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteCurveDates(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads curveDate.Id outside the guarded overload, so a null argument throws to the
        /// caller.
        /// </summary>
        public bool DeleteCurveDate(CurveDate curveDate)
        {
            return DeleteCurveDate(curveDate.Id);
        }
        /// <summary>
        /// Deletes one curve date by id.
        /// </summary>
        public bool DeleteCurveDate(int id)
        {
            ClearException();
            try
            {
                Service.DeleteCurveDate(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a curve date and replaces the caller's reference on success.
        /// </summary>
        public bool UpdateCurveDate(ref CurveDate curveDate)
        {
            ClearException();
            try
            {
                curveDate = Service.UpdateCurveDate(curveDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a curve date under a parent URI.
        /// </summary>
        bool _ModelActions.CreateCurveDateForUri(string uri, ref CurveDate curveDate)
        {
            return CreateCurveDate(uri, ref curveDate);
        }
        /// <summary>
        /// Creates a curve date under uri; the argument is template in and result out.
        /// </summary>
        public bool CreateCurveDate(string uri, ref CurveDate curveDate)
        {
            ClearException();
            try
            {
                curveDate = Service.CreateCurveDateForUri(uri, curveDate);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Curve logs
        /// <summary>
        /// Returns the curve process log text for this id. Null means failure or a null service
        /// answer; check Exception.
        /// </summary>
        public string GetCurveProcessLog(int id)
        {
            ClearException();
            try
            {
                return Service.GetCurveProcessLog(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for reading a curve process log by URI.
        /// </summary>
        string _ModelActions.GetCurveProcessLogForUri(string uri)
        {
            return GetCurveProcessLog(uri);
        }
        /// <summary>
        /// URI form of the curve process log read.
        /// </summary>
        public string GetCurveProcessLog(string uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveProcessLogForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region Curves
        /// <summary>
        /// COM entry point for full curves by id.
        /// </summary>
        Curves _ModelActions.GetCurves(Int32Collection ids)
        {
            return GetCurves(ids);
        }
        /// <summary>
        /// Reads full Curve objects for several ids; CurveInfo reads below give lighter records.
        /// </summary>
        public Curves GetCurves(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in Curves.
                return new Curves(Service.GetCurves(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Curves();
            }
        }

        /// <summary>
        /// COM entry point for full curves by URI list.
        /// </summary>
        Curves _ModelActions.GetCurvesForUris(StringCollection uris)
        {
            return GetCurves(uris);
        }
        /// <summary>
        /// URI form of the full curve batch read.
        /// </summary>
        public Curves GetCurves(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Curves(Service.GetCurvesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Curves();
            }
        }

        /// <summary>
        /// Single full curve by id; null on failure.
        /// </summary>
        public Curve GetCurve(int id)
        {
            ClearException();
            try
            {
                return Service.GetCurve(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single curve URI lookup.
        /// </summary>
        Curve _ModelActions.GetCurveForUri(string uri)
        {
            return GetCurve(uri);
        }
        /// <summary>
        /// Resolves one full curve from a URI.
        /// </summary>
        public Curve GetCurve(string uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region CurveInfos
        /// <summary>
        /// COM entry point for curve infos by id.
        /// </summary>
        CurveInfos _ModelActions.GetCurveInfos(Int32Collection ids)
        {
            return GetCurveInfos(ids);
        }
        /// <summary>
        /// Reads CurveInfo records for several ids; these feed the delete, move and copy overloads
        /// below.
        /// </summary>
        public CurveInfos GetCurveInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new CurveInfos(Service.GetCurveInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveInfos();
            }
        }

        /// <summary>
        /// Single CurveInfo by id; null on failure.
        /// </summary>
        public CurveInfo GetCurveInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetCurveInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point for curve infos by URI list.
        /// </summary>
        CurveInfos _ModelActions.GetCurveInfosForUris(StringCollection uris)
        {
            return GetCurveInfos(uris);
        }
        /// <summary>
        /// URI form of the CurveInfo batch read.
        /// </summary>
        public CurveInfos GetCurveInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new CurveInfos(Service.GetCurveInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new CurveInfos();
            }
        }

        /// <summary>
        /// COM name for the single CurveInfo URI lookup.
        /// </summary>
        CurveInfo _ModelActions.GetCurveInfoForUri(string uri)
        {
            return GetCurveInfo(uri);
        }
        /// <summary>
        /// Resolves one CurveInfo from a URI.
        /// </summary>
        public CurveInfo GetCurveInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes curves given as CurveInfo records by sending their ids.
        /// </summary>
        public bool DeleteCurves(IEnumerable<CurveInfo> curves)
        {
            return DeleteCurves(curves.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting curves by id.
        /// </summary>
        bool _ModelActions.DeleteCurves(Int32Collection ids)
        {
            return DeleteCurves(ids);
        }
        /// <summary>
        /// Batch delete of curves; true means no exception.
        /// </summary>
        public bool DeleteCurves(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteCurves(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads curve.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteCurve(CurveInfo curve)
        {
            return DeleteCurve(curve.Id);
        }
        /// <summary>
        /// Deletes one curve by id.
        /// </summary>
        public bool DeleteCurve(int id)
        {
            ClearException();
            try
            {
                Service.DeleteCurve(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Moves a curve to another model, passing curve.Name so the name is kept.
        /// </summary>
        public Curve MoveCurve(CurveInfo curve, ModelInfo model)
        {
            return MoveCurve(curve.Id, model.Id, curve.Name);
        }
        /// <summary>
        /// Same move with a caller-chosen name in the target model.
        /// </summary>
        public Curve MoveCurve(CurveInfo curve, ModelInfo model, string name)
        {
            return MoveCurve(curve.Id, model.Id, name);
        }
        /// <summary>
        /// Moves by ids and returns the curve as reported after the move; null means failure.
        /// </summary>
        public Curve MoveCurve(int curveId, int modelId, string name)
        {
            ClearException();
            try
            {
                return Service.MoveCurve(curveId, modelId, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for moving a curve by URIs.
        /// </summary>
        Curve _ModelActions.MoveCurveForUri(string curveUri, string modelUri, string name)
        {
            return MoveCurve(curveUri, modelUri, name);
        }
        /// <summary>
        /// URI form of the curve move.
        /// </summary>
        public Curve MoveCurve(string curveUri, string modelUri, string name)
        {
            ClearException();
            try
            {
                return Service.MoveCurveForUri(curveUri, modelUri, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies a curve into the given model using the ids of both records.
        /// </summary>
        public bool CopyCurve(CurveInfo curve, ModelInfo model, ref Curve newCurve, CopyOption options)
        {
            return CopyCurve(curve.Id, model.Id, ref newCurve, options);
        }
        /// <summary>
        /// newCurve goes to the service with the request and is replaced by the result on success.
        /// </summary>
        public bool CopyCurve(int curveId, int modelId, ref Curve newCurve, CopyOption options)
        {
            ClearException();
            try
            {
                // CopyOption is sent as an int.
                newCurve = Service.CopyCurve(curveId, modelId, newCurve, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying a curve by URIs.
        /// </summary>
        bool _ModelActions.CopyCurveForUri(string curveUri, string modelUri, ref Curve newCurve, CopyOption options)
        {
            return CopyCurve(curveUri, modelUri, ref newCurve, options);
        }
        /// <summary>
        /// URI form of the curve copy; same in/out rule for newCurve.
        /// </summary>
        public bool CopyCurve(string curveUri, string modelUri, ref Curve newCurve, CopyOption options)
        {
            ClearException();
            try
            {
                newCurve = Service.CopyCurveForUri(curveUri, modelUri, newCurve, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for updating a CurveInfo; it maps to the UpdateCurve overload that takes a
        /// CurveInfo.
        /// </summary>
        bool _ModelActions.UpdateCurveInfo(ref CurveInfo curve)
        {
            return UpdateCurve(ref curve);
        }
        /// <summary>
        /// Updates a curve's info record through its own service operation and replaces the
        /// caller's reference on success.
        /// </summary>
        public bool UpdateCurve(ref CurveInfo curve)
        {
            ClearException();
            try
            {
                curve = Service.UpdateCurveInfo(curve);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a curve without a parent URI sends the same UpdateCurve request as an update.
        /// </summary>
        public bool CreateCurve(ref Curve curve)
        {
            return UpdateCurve(ref curve);
        }
        /// <summary>
        /// Sends the full curve and replaces the caller's reference with the returned one on
        /// success.
        /// </summary>
        public bool UpdateCurve(ref Curve curve)
        {
            ClearException();
            try
            {
                curve = Service.UpdateCurve(curve);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a curve under a parent URI.
        /// </summary>
        bool _ModelActions.CreateCurveForUri(string uri, ref Curve curve)
        {
            return CreateCurve(uri, ref curve);
        }
        /// <summary>
        /// Creates a curve under uri through the service's ForUri create operation.
        /// </summary>
        public bool CreateCurve(string uri, ref Curve curve)
        {
            ClearException();
            try
            {
                curve = Service.CreateCurveForUri(uri, curve);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Misc Stuff
        /// <summary>
        /// COM name for reading the formula of the model at a URI.
        /// </summary>
        string _ModelActions.GetFormulaForModelUri(string uri)
        {
            return GetFormulaForModel(uri);
        }
        /// <summary>
        /// Returns the formula text the service holds for the model at uri; null on failure.
        /// </summary>
        public string GetFormulaForModel(string uri)
        {
            ClearException();
            try
            {
                return Service.GetFormulaForModelUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region Versions
        /// <summary>
        /// COM entry point for full versions by id.
        /// </summary>
        Versions _ModelActions.GetVersions(Int32Collection ids)
        {
            return GetVersions(ids);
        }
        /// <summary>
        /// Reads full versions for several ids; the VersionInfo reads below give lighter records.
        /// </summary>
        public Versions GetVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // Wrapped in Versions.
                return new Versions(Service.GetVersions(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Versions();
            }
        }

        /// <summary>
        /// COM entry point for full versions by URI list.
        /// </summary>
        Versions _ModelActions.GetVersionsForUris(StringCollection uris)
        {
            return GetVersions(uris);
        }
        /// <summary>
        /// URI form of the full version batch read.
        /// </summary>
        public Versions GetVersions(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Versions(Service.GetVersionsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Versions();
            }
        }

        /// <summary>
        /// Single full version by id; null on failure.
        /// </summary>
        public Version GetVersion(int id)
        {
            ClearException();
            try
            {
                return Service.GetVersion(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single version URI lookup.
        /// </summary>
        Version _ModelActions.GetVersionForUri(string uri)
        {
            return GetVersion(uri);
        }
        /// <summary>
        /// Resolves one full version from a URI.
        /// </summary>
        public Version GetVersion(string uri)
        {
            ClearException();
            try
            {
                return Service.GetVersionForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion
        
        #region VersionInfos
        /// <summary>
        /// COM entry point for version infos by id.
        /// </summary>
        VersionInfos _ModelActions.GetVersionInfos(Int32Collection ids)
        {
            return GetVersionInfos(ids);
        }
        /// <summary>
        /// Reads VersionInfo records for several ids.
        /// </summary>
        public VersionInfos GetVersionInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new VersionInfos(Service.GetVersionInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new VersionInfos();
            }
        }

        /// <summary>
        /// COM entry point for version infos by URI list.
        /// </summary>
        VersionInfos _ModelActions.GetVersionInfosForUris(StringCollection uris)
        {
            return GetVersionInfos(uris);
        }
        /// <summary>
        /// URI form of the VersionInfo batch read.
        /// </summary>
        public VersionInfos GetVersionInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new VersionInfos(Service.GetVersionInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new VersionInfos();
            }
        }

        /// <summary>
        /// Single VersionInfo by id; null on failure.
        /// </summary>
        public VersionInfo GetVersionInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetVersionInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single VersionInfo URI lookup.
        /// </summary>
        VersionInfo _ModelActions.GetVersionInfoForUri(string uri)
        {
            return GetVersionInfo(uri);
        }
        /// <summary>
        /// Resolves one VersionInfo from a URI.
        /// </summary>
        public VersionInfo GetVersionInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetVersionInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes the given versions with deleteData set to false; use the overload below to pass
        /// true.
        /// </summary>
        public bool DeleteVersions(IEnumerable<VersionInfo> versions)
        {
            return DeleteVersions(versions.GetIds(), false);
        }
        /// <summary>
        /// Collects the version ids and forwards the caller's deleteData choice.
        /// </summary>
        public bool DeleteVersions(IEnumerable<VersionInfo> versions, bool deleteData)
        {
            return DeleteVersions(versions.GetIds(), deleteData);
        }
        /// <summary>
        /// Id form with deleteData defaulting to false.
        /// </summary>
        public bool DeleteVersions(IEnumerable<int> ids)
        {
            return DeleteVersions(ids, false);
        }
        /// <summary>
        /// COM entry point; COM callers must always pass deleteData explicitly.
        /// </summary>
        bool _ModelActions.DeleteVersions(Int32Collection ids, bool deleteData)
        {
            return DeleteVersions(ids, deleteData);
        }
        /// <summary>
        /// Every version delete ends here or in the URI or single-item forms below; the deleteData
        /// flag is passed to the service unchanged.
        /// </summary>
        public bool DeleteVersions(IEnumerable<int> ids, bool deleteData)
        {
            ClearException();
            try
            {
                // One request removes all ids; there is no per-id result.
                Service.DeleteVersions(ids.AsArray(),deleteData);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// URI form with deleteData defaulting to false.
        /// </summary>
        public bool DeleteVersions(IEnumerable<string> uris)
        {
            return DeleteVersions(uris, false);
        }
        /// <summary>
        /// COM entry point for deleting versions by URI with an explicit deleteData flag.
        /// </summary>
        bool _ModelActions.DeleteVersionsForUris(StringCollection uris, bool deleteData)
        {
            return DeleteVersions(uris,deleteData);
        }
        /// <summary>
        /// Deletes the versions at the given URIs in one request, forwarding deleteData.
        /// </summary>
        public bool DeleteVersions(IEnumerable<string> uris, bool deleteData)
        {
            ClearException();
            try
            {
                Service.DeleteVersionsForUris(uris.AsArray(), deleteData);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes one version by URI with deleteData false.
        /// </summary>
        public bool DeleteVersion(string uri)
        {
            return DeleteVersion(uri, false);
        }
        /// <summary>
        /// COM name for the single URI delete with an explicit flag.
        /// </summary>
        bool _ModelActions.DeleteVersionForUri(string uri, bool deleteData)
        {
            return DeleteVersion(uri, deleteData);
        }
        /// <summary>
        /// Deletes one version by URI; true means the request raised no exception.
        /// </summary>
        public bool DeleteVersion(string uri, bool deleteData)
        {
            ClearException();
            try
            {
                Service.DeleteVersionForUri(uri, deleteData);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes one version by id with deleteData false.
        /// </summary>
        public bool DeleteVersion(int id)
        {
            return DeleteVersion(id, false);
        }
        /// <summary>
        /// Reads version.Id outside the guarded overload, so a null argument throws to the caller;
        /// deleteData is false.
        /// </summary>
        public bool DeleteVersion(VersionInfo version)
        {
            return DeleteVersion(version.Id, false);
        }
        /// <summary>
        /// Same as above but with the caller's deleteData choice.
        /// </summary>
        public bool DeleteVersion(VersionInfo version, bool deleteData)
        {
            return DeleteVersion(version.Id, deleteData);
        }
        /// <summary>
        /// Single version delete by id, forwarding deleteData to the service.
        /// </summary>
        public bool DeleteVersion(int id, bool deleteData)
        {
            ClearException();
            try
            {
                Service.DeleteVersion(id, deleteData);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Copies a version into the given profile, using the version id and the profile id.
        /// </summary>
        public bool CopyVersion(VersionInfo version, Profile profile, ref Version newVersion, CopyOption options)
        {
            return CopyVersion(version.Id, profile.Id, ref newVersion, options);
        }
        /// <summary>
        /// newVersion goes to the service with the request and is replaced by the copy's result on
        /// success; on failure it keeps the caller's value.
        /// </summary>
        public bool CopyVersion(int versionId, int profileId, ref Version newVersion, CopyOption options)
        {
            ClearException();
            try
            {
                // The copy options travel as their integer value.
                newVersion = Service.CopyVersion(versionId, profileId, newVersion, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying a version by URIs.
        /// </summary>
        bool _ModelActions.CopyVersionForUri(string versionUri, string profileUri, ref Version newVersion, CopyOption options)
        {
            return CopyVersion(versionUri, profileUri, ref newVersion, options);
        }
        /// <summary>
        /// URI form of the version copy; the target is named by profileUri.
        /// </summary>
        public bool CopyVersion(string versionUri, string profileUri, ref Version newVersion, CopyOption options)
        {
            ClearException();
            try
            {
                newVersion = Service.CopyVersionForUri(versionUri, profileUri, newVersion, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates several versions with no NormeZas, which the overload below sends as a null
        /// array.
        /// </summary>
        public bool UpdateVersions(ref Versions versions)
        {
            return UpdateVersions(ref versions, null);
        }
        /// <summary>
        /// normeZas is optional; null is sent as a null array, not an empty one.
        /// </summary>
        public bool UpdateVersions(ref Versions versions, NormeZas normeZas)
        {
            // As elsewhere, clearing first ties Exception to this call only.
            ClearException();
            try
            {
                // On success the caller's collection is replaced by a new Versions built from the
                // service's answer, so item count and order follow the service. On failure the
                // caller's collection is untouched.
                versions = new Versions(Service.UpdateVersions(versions.ToArray(), normeZas?.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a version without a parent URI sends the same update request as UpdateVersion.
        /// </summary>
        public bool CreateVersion(ref Version version)
        {
            return UpdateVersion(ref version);
        }
        /// <summary>
        /// Updates one version with no NormeZa.
        /// </summary>
        public bool UpdateVersion(ref Version version)
        {
            return UpdateVersion(ref version, null);
        }
        /// <summary>
        /// Creation with a NormeZa, again through the update request.
        /// </summary>
        public bool CreateVersion(ref Version version, NormeZa normeZa)
        {
            return UpdateVersion(ref version, normeZa);
        }
        /// <summary>
        /// Sends the version and the optional NormeZa and replaces the caller's reference with the
        /// service's result on success.
        /// </summary>
        public bool UpdateVersion(ref Version version, NormeZa normeZa)
        {
            ClearException();
            try
            {
                // normeZa is passed as given, null included.
                version = Service.UpdateVersion(version, normeZa);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creates versions under several URIs with no NormeZas.
        /// </summary>
        public bool CreateVersions(IEnumerable<string> uris, Versions versions)
        {
            return CreateVersions(uris, versions, null);
        }
        /// <summary>
        /// COM entry point for the batch create under URIs.
        /// </summary>
        bool _ModelActions.CreateVersionsForUris(StringCollection uris, Versions versions, NormeZas normeZas)
        {
            return CreateVersions(uris, versions, normeZas);
        }
        /// <summary>
        /// Creates versions under the given URIs in one request. The service result is not read
        /// back, so the caller's versions collection is not updated with created values.
        /// </summary>
        public bool CreateVersions(IEnumerable<string> uris, Versions versions, NormeZas normeZas)
        {
            ClearException();
            try
            {
                // The URI array, the version array and the optional NormeZa array are sent
                // together; pairing of URIs with versions is left to the service.
                Service.CreateVersionsForUris(uris.AsArray(), versions.ToArray(), normeZas?.ToArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creates one version under uri with no NormeZa.
        /// </summary>
        public bool CreateVersion(string uri, ref Version version)
        {
            return CreateVersion(uri, ref version, null);
        }
        /// <summary>
        /// COM name for creating a version under a parent URI.
        /// </summary>
        bool _ModelActions.CreateVersionForUri(string uri, ref Version version, NormeZa normeZa)
        {
            return CreateVersion(uri, ref version, normeZa);
        }
        /// <summary>
        /// Creates a version under uri with an optional NormeZa; the argument is template in and
        /// result out.
        /// </summary>
        public bool CreateVersion(string uri, ref Version version, NormeZa normeZa)
        {
            ClearException();
            try
            {
                // Replaced only when the service call returns normally.
                version = Service.CreateVersionForUri(uri, version, normeZa);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion

        #region Profiles
        /// <summary>
        /// COM entry point for full profiles by URI list.
        /// </summary>
        Profiles _ModelActions.GetProfilesForUris(StringCollection uris)
        {
            return GetProfiles(uris);
        }
        /// <summary>
        /// Reads full profiles for several URIs; this region has no batch read by ids.
        /// </summary>
        public Profiles GetProfiles(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // Wrapped in Profiles.
                return new Profiles(Service.GetProfilesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Profiles();
            }
        }

        /// <summary>
        /// Single full profile by id; null on failure.
        /// </summary>
        public Profile GetProfile(int id)
        {
            ClearException();
            try
            {
                return Service.GetProfile(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single profile URI lookup.
        /// </summary>
        Profile _ModelActions.GetProfileForUri(string uri)
        {
            return GetProfile(uri);
        }
        /// <summary>
        /// Resolves one full profile from a URI.
        /// </summary>
        public Profile GetProfile(string uri)
        {
            ClearException();
            try
            {
                return Service.GetProfileForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }
        #endregion

        #region ProfileInfos
        /// <summary>
        /// COM entry point for profile infos by id.
        /// </summary>
        ProfileInfos _ModelActions.GetProfileInfos(Int32Collection ids)
        {
            return GetProfileInfos(ids);
        }
        /// <summary>
        /// Reads ProfileInfo records for several ids.
        /// </summary>
        public ProfileInfos GetProfileInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new ProfileInfos(Service.GetProfileInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ProfileInfos();
            }
        }

        /// <summary>
        /// COM entry point for profile infos by URI list.
        /// </summary>
        ProfileInfos _ModelActions.GetProfileInfosForUris(StringCollection uris)
        {
            return GetProfileInfos(uris);
        }
        /// <summary>
        /// URI form of the ProfileInfo batch read.
        /// </summary>
        public ProfileInfos GetProfileInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new ProfileInfos(Service.GetProfileInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ProfileInfos();
            }
        }

        /// <summary>
        /// Single ProfileInfo by id; null on failure.
        /// </summary>
        public ProfileInfo GetProfileInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetProfileInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single ProfileInfo URI lookup.
        /// </summary>
        ProfileInfo _ModelActions.GetProfileInfoForUri(string uri)
        {
            return GetProfileInfo(uri);
        }
        /// <summary>
        /// Resolves one ProfileInfo from a URI.
        /// </summary>
        public ProfileInfo GetProfileInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetProfileInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes profiles given as ProfileInfo records by sending their ids.
        /// </summary>
        public bool DeleteProfiles(IEnumerable<ProfileInfo> profiles)
        {
            return DeleteProfiles(profiles.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting profiles by id.
        /// </summary>
        bool _ModelActions.DeleteProfiles(Int32Collection ids)
        {
            return DeleteProfiles(ids);
        }
        /// <summary>
        /// Batch delete of profiles by id; true means no exception.
        /// </summary>
        public bool DeleteProfiles(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteProfiles(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for deleting profiles by URI.
        /// </summary>
        bool _ModelActions.DeleteProfilesForUris(StringCollection uris)
        {
            return DeleteProfiles(uris);
        }
        /// <summary>
        /// Batch delete of profiles by URI in one request.
        /// </summary>
        public bool DeleteProfiles(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                Service.DeleteProfilesForUris(uris.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads profile.Id outside the guarded overload, so a null argument throws to the caller.
        /// </summary>
        public bool DeleteProfile(ProfileInfo profile)
        {
            return DeleteProfile(profile.Id);
        }
        /// <summary>
        /// Deletes one profile by id.
        /// </summary>
        public bool DeleteProfile(int id)
        {
            ClearException();
            try
            {
                Service.DeleteProfile(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for deleting one profile by URI.
        /// </summary>
        bool _ModelActions.DeleteProfileForUri(string uri)
        {
            return DeleteProfile(uri);
        }
        /// <summary>
        /// Deletes one profile by URI; true means no exception.
        /// </summary>
        public bool DeleteProfile(string uri)
        {
            ClearException();
            try
            {
                Service.DeleteProfileForUri(uri);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Moves a profile to another model, passing profile.Name so the name is kept.
        /// </summary>
        public Profile MoveProfile(ProfileInfo profile, ModelInfo model)
        {
            return MoveProfile(profile.Id, model.Id, profile.Name);
        }
        /// <summary>
        /// Same move with a caller-chosen name.
        /// </summary>
        public Profile MoveProfile(ProfileInfo profile, ModelInfo model, string name)
        {
            return MoveProfile(profile.Id, model.Id, name);
        }
        /// <summary>
        /// Moves by ids and returns the profile as reported after the move; null means failure.
        /// </summary>
        public Profile MoveProfile(int profileId, int modelId, string name)
        {
            ClearException();
            try
            {
                return Service.MoveProfile(profileId, modelId, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for moving a profile by URIs.
        /// </summary>
        Profile _ModelActions.MoveProfileForUri(string profileUri, string modelUri, string name)
        {
            return MoveProfile(profileUri, modelUri, name);
        }
        /// <summary>
        /// URI form of the profile move.
        /// </summary>
        public Profile MoveProfile(string profileUri, string modelUri, string name)
        {
            ClearException();
            try
            {
                return Service.MoveProfileForUri(profileUri, modelUri, name);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies a profile into the given model using the ids of both records.
        /// </summary>
        public bool CopyProfile(ProfileInfo profile, ModelInfo model, ref Profile newProfile, CopyOption options)
        {
            return CopyProfile(profile.Id, model.Id, ref newProfile, options);
        }
        /// <summary>
        /// newProfile goes to the service with the request and is replaced by the result on
        /// success.
        /// </summary>
        public bool CopyProfile(int profileId, int modelId, ref Profile newProfile, CopyOption options)
        {
            ClearException();
            try
            {
                newProfile = Service.CopyProfile(profileId, modelId, newProfile, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for copying a profile by URIs.
        /// </summary>
        bool _ModelActions.CopyProfileForUri(string profileUri, string modelUri, ref Profile newProfile, CopyOption options)
        {
            return CopyProfile(profileUri, modelUri, ref newProfile, options);
        }
        /// <summary>
        /// URI form of the profile copy; same in/out rule for newProfile.
        /// </summary>
        public bool CopyProfile(string profileUri, string modelUri, ref Profile newProfile, CopyOption options)
        {
            ClearException();
            try
            {
                newProfile = Service.CopyProfileForUri(profileUri, modelUri, newProfile, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Updates several profiles in one request; on success the caller's collection is replaced
        /// by a new one built from the service's answer.
        /// </summary>
        public bool UpdateProfiles(ref Profiles profiles)
        {
            ClearException();
            try
            {
                // If the service throws, profiles still refers to the caller's original
                // collection.
                profiles = new Profiles(Service.UpdateProfiles(profiles.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a profile without a parent URI sends the same update request.
        /// </summary>
        public bool CreateProfile(ref Profile profile)
        {
            return UpdateProfile(ref profile);
        }
        /// <summary>
        /// Sends one profile and replaces the caller's reference with the returned one on success.
        /// </summary>
        public bool UpdateProfile(ref Profile profile)
        {
            ClearException();
            try
            {
                profile = Service.UpdateProfile(profile);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a profile under a parent URI.
        /// </summary>
        bool _ModelActions.CreateProfileForUri(string uri, ref Profile profile)
        {
            return CreateProfile(uri, ref profile);
        }
        /// <summary>
        /// Creates a profile under uri through the service's ForUri create operation.
        /// </summary>
        public bool CreateProfile(string uri, ref Profile profile)
        {
            ClearException();
            try
            {
                profile = Service.CreateProfileForUri(uri, profile);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Template Models
        /// <summary>
        /// Returns the service's count of models for a template code, with isView passed through.
        /// Zero is also the failure value, so a zero result needs an Exception check.
        /// </summary>
        public int GetModelCountForTemplate(string code, bool isView)
        {
            ClearException();
            try
            {
                return Service.GetModelCountForTemplate(code, isView);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return 0;
            }
        }

        /// <summary>
        /// COM name for listing the models of a template; it forwards to GetModels(string).
        /// </summary>
        Models _ModelActions.GetModelsForTemplate(string templateCode)
        {
            return GetModels(templateCode);
        }

        /// <summary>
        /// A single string here is a template code, not a URI: it lists the models of that
        /// template. Empty on failure.
        /// </summary>
        public Models GetModels(string templateCode)
        {
            ClearException();
            try
            {
                return new Models(Service.GetModelsForTemplate(templateCode));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Models();
            }
        }

        /// <summary>
        /// COM entry point for models by id.
        /// </summary>
        Models _ModelActions.GetModels(Int32Collection ids)
        {
            return GetModels(ids);
        }
        /// <summary>
        /// Reads models for several ids in one request.
        /// </summary>
        public Models GetModels(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new Models(Service.GetModels(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Models();
            }
        }

        /// <summary>
        /// COM entry point for models by URI list.
        /// </summary>
        Models _ModelActions.GetModelsForUris(StringCollection uris)
        {
            return GetModels(uris);
        }
        /// <summary>
        /// URI form of the model batch read; note that GetModels(string) above is the template
        /// form, not a single URI.
        /// </summary>
        public Models GetModels(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new Models(Service.GetModelsForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Models();
            }
        }

        /// <summary>
        /// Reads one model through the service's details operation by id; null on failure.
        /// </summary>
        public Model GetModelDetails(int id)
        {
            ClearException();
            try
            {
                return Service.GetModelDetails(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for reading model details by URI.
        /// </summary>
        Model _ModelActions.GetModelDetailsForUri(string uri)
        {
            return GetModelDetails(uri);
        }
        /// <summary>
        /// URI form of the model details read.
        /// </summary>
        public Model GetModelDetails(string uri)
        {
            ClearException();
            try
            {
                return Service.GetModelDetailsForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Reads one model through the plain GetModel operation; GetModelDetails above is a
        /// separate service operation.
        /// </summary>
        public Model GetModel(int id)
        {
            ClearException();
            try
            {
                return Service.GetModel(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for reading a model by URI.
        /// </summary>
        Model _ModelActions.GetModelForUri(string uri)
        {
            return GetModel(uri);
        }
        /// <summary>
        /// Resolves one model from a URI; null on failure.
        /// </summary>
        public Model GetModel(string uri)
        {
            ClearException();
            try
            {
                return Service.GetModelForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Copies a model using its id; unlike the other copy methods there is no target model.
        /// </summary>
        public bool CopyModel(ModelInfo model, ref Model newModel, CopyOption options)
        {
            return CopyModel(model.Id, ref newModel, options);
        }
        /// <summary>
        /// newModel goes to the service with the request and is replaced by the result on success.
        /// </summary>
        public bool CopyModel(int modelId, ref Model newModel, CopyOption options)
        {
            ClearException();
            try
            {
                newModel = Service.CopyModel(modelId, newModel, (int)options);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
       
        /// <summary>
        /// Creating models sends the same batch update request.
        /// </summary>
        public bool CreateModels(ref Models models)
        {
            return UpdateModels(ref models);
        }
        /// <summary>
        /// Updates several models and replaces the caller's collection with one built from the
        /// service's answer on success.
        /// </summary>
        public bool UpdateModels(ref Models models)
        {
            ClearException();
            try
            {
                models = new Models(Service.UpdateModels(models.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Sends a model through the details update operation and replaces the caller's reference
        /// on success.
        /// </summary>
        public bool UpdateModelDetails(ref Model model)
        {
            ClearException();
            try
            {
                model = Service.UpdateModelDetails(model);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a model sends the same UpdateModel request.
        /// </summary>
        public bool CreateModel(ref Model model)
        {
            return UpdateModel(ref model);
        }
        /// <summary>
        /// Updates one model through the plain update operation, separate from UpdateModelDetails
        /// above.
        /// </summary>
        public bool UpdateModel(ref Model model)
        {
            ClearException();
            try
            {
                model = Service.UpdateModel(model);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region Searching And Property
        /// <summary>
        /// Searches model properties by criteria and returns one page; page and pageSize are passed
        /// to the service unchanged, so paging rules are the service's.
        /// </summary>
        public ModelProperties SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                // The returned array is wrapped in ModelProperties; an empty one is returned on
                // failure.
                return new ModelProperties(Service.SearchModelProperties(criteria, page, pageSize));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelProperties();
            }
        }

        /// <summary>
        /// Paged search that returns a ModelPropertyTable straight from the service; a new empty
        /// table is returned on failure.
        /// </summary>
        public ModelPropertyTable SearchCollectionProperties(PropertySearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                return Service.SearchCollectionProperties(criteria, page, pageSize);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyTable();
            }
        }

        /// <summary>
        /// Lists the versions of one property on one model, both given by id.
        /// </summary>
        public ModelPropertyVersions GetModelPropertyVersions(int modelId, int propertyId)
        {
            ClearException();
            try
            {
                return new ModelPropertyVersions(Service.GetModelPropertyVersions(modelId, propertyId));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyVersions();
            }
        }

        /// <summary>
        /// COM entry point for reading all properties of several models by URI.
        /// </summary>
        PropertyTable _ModelActions.GetAllModelPropertiesForUris(StringCollection uris)
        {
            return GetAllModelProperties(uris);
        }
        /// <summary>
        /// Returns one PropertyTable for all the given model URIs; a new empty table on failure.
        /// </summary>
        public PropertyTable GetAllModelProperties(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return Service.GetAllModelPropertiesForUris(uris.AsArray());
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new PropertyTable();
            }
        }

        /// <summary>
        /// Sends a whole PropertyTable back to the service; nothing is read back, so the caller's
        /// table is not refreshed.
        /// </summary>
        public bool UpdateAllModelProperties(PropertyTable table)
        {
            ClearException();
            try
            {
                Service.UpdateAllModelProperties(table);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Single model, no extra property names: an empty string array is passed rather than null.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(int modelId, string propertyName)
        {
            return GetCollectionPropertiesTable(modelId, propertyName, new string[0]);
        }
        /// <summary>
        /// Wraps the single id in an Int32Collection of one element, so one model goes down the
        /// same batch path as many.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(int modelId, string propertyName, IEnumerable<string> propertyNames)
        {
            return GetCollectionPropertiesTable(new Int32Collection(new[] { modelId }), propertyName, propertyNames);
        }
        /// <summary>
        /// Several models with an empty property name list.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<int> modelIds, string propertyName)
        {
            return GetCollectionPropertiesTable(modelIds, propertyName, new string[0]);
        }
        /// <summary>
        /// COM entry point that takes all three arguments explicitly.
        /// </summary>
        ViewPropertyTable _ModelActions.GetCollectionPropertiesTable(Int32Collection modelIds, string propertyName, StringCollection propertyNames)
        {
            return GetCollectionPropertiesTable(modelIds, propertyName, propertyNames);
        }
        /// <summary>
        /// Every id-based GetCollectionPropertiesTable overload ends here. Both sequences become
        /// arrays for one service request; a new empty ViewPropertyTable is returned on failure.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<int> modelIds, string propertyName, IEnumerable<string> propertyNames)
        {
            ClearException();
            try
            {
                return Service.GetCollectionPropertiesTable(modelIds.AsArray(), propertyName, propertyNames.AsArray());
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ViewPropertyTable();
            }
        }
        
        /// <summary>
        /// Single model URI wrapped in a one-element StringCollection, then routed through the
        /// URI-list overload.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(string modelUri, string propertyName)
        {
            return GetCollectionPropertiesTable(new StringCollection(new[] { modelUri }), propertyName);
        }
        /// <summary>
        /// Same wrapping of one URI, with the caller's property names.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(string modelUri, string propertyName, IEnumerable<string> propertyNames)
        {
            return GetCollectionPropertiesTable(new StringCollection(new[] { modelUri }), propertyName, propertyNames);
        }
        /// <summary>
        /// URI list with an empty property name array.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<string> modelUris, string propertyName)
        {
            return GetCollectionPropertiesTable(modelUris, propertyName, new string[0]);
        }
        /// <summary>
        /// COM entry point for the URI form with all arguments explicit.
        /// </summary>
        ViewPropertyTable _ModelActions.GetCollectionPropertiesTableForUris(StringCollection modelUris, string propertyName, StringCollection propertyNames)
        {
            return GetCollectionPropertiesTable(modelUris, propertyName, propertyNames);
        }
        /// <summary>
        /// Every URI-based overload ends here and uses the service's ForUris table operation.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<string> modelUris, string propertyName, IEnumerable<string> propertyNames)
        {
            ClearException();
            try
            {
                return Service.GetCollectionPropertyTableForUris(modelUris.AsArray(), propertyName, propertyNames.AsArray());
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ViewPropertyTable();
            }
        }
        /// <summary>
        /// COM entry point for reading property tables of several models by URI for one property
        /// name.
        /// </summary>
        ModelPropertyTables _ModelActions.GetModelPropertyTablesForUris(StringCollection uris, string propertyName)
        {
            return GetModelPropertyTables(uris, propertyName);
        }
        /// <summary>
        /// Returns one table per model as a ModelPropertyTables collection; empty on failure.
        /// </summary>
        public ModelPropertyTables GetModelPropertyTables(IEnumerable<string> uris, string propertyName)
        {
            ClearException();
            try
            {
                return new ModelPropertyTables(Service.GetModelPropertyTablesForUris(uris.AsArray(), propertyName));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyTables();
            }
        }

        /// <summary>
        /// Reads model.Id outside the guarded overload, so a null model throws to the caller.
        /// </summary>
        public ModelPropertyTable GetModelPropertyTable(ModelInfo model, string propertyName)
        {
            return GetModelPropertyTable(model.Id, propertyName);
        }
        /// <summary>
        /// Reads the table for one property of one model by id; an empty table on failure.
        /// </summary>
        public ModelPropertyTable GetModelPropertyTable(int id, string propertyName)
        {
            ClearException();
            try
            {
                return Service.GetModelPropertyTable(id, propertyName);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyTable();
            }
        }

        /// <summary>
        /// COM name for the URI form of the property table read.
        /// </summary>
        ModelPropertyTable _ModelActions.GetModelPropertyTableForUri(string uri, string propertyName)
        {
            return GetModelPropertyTable(uri, propertyName);
        }
        /// <summary>
        /// URI form of the single property table read.
        /// </summary>
        public ModelPropertyTable GetModelPropertyTable(string uri, string propertyName)
        {
            ClearException();
            try
            {
                return Service.GetModelPropertyTableForUri(uri, propertyName);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyTable();
            }
        }

        /// <summary>
        /// Reads model.Id outside the guarded overload, so a null model throws to the caller.
        /// </summary>
        public ModelPropertyValues GetModelProperties(ModelInfo model)
        {
            return GetModelProperties(model.Id);
        }
        /// <summary>
        /// Reads all property values of one model by id, wrapped in ModelPropertyValues.
        /// </summary>
        public ModelPropertyValues GetModelProperties(int id)
        {
            ClearException();
            try
            {
                return new ModelPropertyValues(Service.GetModelProperties(id));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyValues();
            }
        }

        /// <summary>
        /// COM name for reading a model's properties by URI.
        /// </summary>
        ModelPropertyValues _ModelActions.GetModelPropertiesForUri(string uri)
        {
            return GetModelProperties(uri);
        }
        /// <summary>
        /// URI form of the property value read.
        /// </summary>
        public ModelPropertyValues GetModelProperties(string uri)
        {
            ClearException();
            try
            {
                return new ModelPropertyValues(Service.GetModelPropertiesForUri(uri));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyValues();
            }
        }

        /// <summary>
        /// COM entry point for reading properties of several models by URI.
        /// </summary>
        ModelPropertyValues _ModelActions.GetModelPropertiesForUris(StringCollection uris)
        {
            return GetModelProperties(uris);
        }
        /// <summary>
        /// Returns the values for all given URIs in one flat collection.
        /// </summary>
        public ModelPropertyValues GetModelProperties(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new ModelPropertyValues(Service.GetModelPropertiesForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyValues();
            }
        }

        /// <summary>
        /// COM entry point for reading one named property across several models.
        /// </summary>
        ModelPropertyValues _ModelActions.GetModelPropertyForUris(StringCollection uris, string propertyName)
        {
            return GetModelProperty(uris, propertyName);
        }
        /// <summary>
        /// Reads a single property name for every model URI in one request.
        /// </summary>
        public ModelPropertyValues GetModelProperty(IEnumerable<string> uris, string propertyName)
        {
            ClearException();
            try
            {
                return new ModelPropertyValues(Service.GetModelPropertyForUris(uris.AsArray(), propertyName));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelPropertyValues();
            }
        }

        /// <summary>
        /// Reads model.Id outside the guarded overload, so a null model throws to the caller.
        /// </summary>
        public bool UpdateModelPropertyTable(ModelInfo model, ref ModelPropertyTable table)
        {
            return UpdateModelPropertyTable(model.Id, ref table);
        }
        /// <summary>
        /// Sends one property table for a model and replaces the caller's table with the service's
        /// answer on success.
        /// </summary>
        public bool UpdateModelPropertyTable(int id, ref ModelPropertyTable table)
        {
            ClearException();
            try
            {
                table = Service.UpdateModelPropertyTable(id, table);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for updating several property tables by model ids.
        /// </summary>
        bool _ModelActions.UpdateModelPropertyTables(Int32Collection ids, ref ModelPropertyTables tables)
        {
            return UpdateModelPropertyTables(ids, ref tables);
        }
        /// <summary>
        /// Sends ids and tables as parallel arrays; pairing by position is left to the service. On
        /// success the caller's collection is replaced.
        /// </summary>
        public bool UpdateModelPropertyTables(IEnumerable<int> ids, ref ModelPropertyTables tables)
        {
            ClearException();
            try
            {
                tables = new ModelPropertyTables(Service.UpdateModelPropertyTables(ids.AsArray(), tables.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for updating one property table by model URI.
        /// </summary>
        bool _ModelActions.UpdateModelPropertyTableForUri(string uri, ref ModelPropertyTable table)
        {
            return UpdateModelPropertyTable(uri, ref table);
        }
        /// <summary>
        /// URI form of the single table update with the same replace-on-success rule.
        /// </summary>
        public bool UpdateModelPropertyTable(string uri, ref ModelPropertyTable table)
        {
            ClearException();
            try
            {
                table = Service.UpdateModelPropertyTableForUri(uri, table);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for updating several property tables by model URIs.
        /// </summary>
        bool _ModelActions.UpdateModelPropertyTablesForUris(StringCollection uris, ref ModelPropertyTables tables)
        {
            return UpdateModelPropertyTables(uris, ref tables);
        }
        /// <summary>
        /// URI form of the batch table update; URIs and tables are sent as parallel arrays.
        /// </summary>
        public bool UpdateModelPropertyTables(IEnumerable<string> uris, ref ModelPropertyTables tables)
        {
            ClearException();
            try
            {
                tables = new ModelPropertyTables(Service.UpdateModelPropertyTablesForUris(uris.AsArray(), tables.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads model.Id outside the guarded overload, so a null model throws to the caller.
        /// </summary>
        public bool UpdateModelProperties(ModelInfo model, ref ModelPropertyValues values)
        {
            return UpdateModelProperties(model.Id, ref values);
        }
        /// <summary>
        /// Sends a model's property values and replaces the caller's collection with the service's
        /// answer on success.
        /// </summary>
        public bool UpdateModelProperties(int id, ref ModelPropertyValues values)
        {
            ClearException();
            try
            {
                values = new ModelPropertyValues(Service.UpdateModelProperties(id, values.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for updating property values by model URI.
        /// </summary>
        bool _ModelActions.UpdateModelPropertiesForUri(string uri, ref ModelPropertyValues values)
        {
            return UpdateModelProperties(uri, ref values);
        }
        /// <summary>
        /// URI form of the property value update.
        /// </summary>
        public bool UpdateModelProperties(string uri, ref ModelPropertyValues values)
        {
            ClearException();
            try
            {
                values = new ModelPropertyValues(Service.UpdateModelPropertiesForUri(uri, values.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion
        
        #region ModelLinks
        /// <summary>
        /// Lists every link the service reports for the model, wrapped in ModelLinks; empty on
        /// failure.
        /// </summary>
        public ModelLinks GetAllModelLinks(int modelId)
        {
            ClearException();
            try
            {
                return new ModelLinks(Service.GetAllModelLinks(modelId));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelLinks();
            }
        }

        /// <summary>
        /// Lists only the links the service returns for links from this model.
        /// </summary>
        public ModelLinks GetLinksFromModel(int modelId)
        {
            ClearException();
            try
            {
                return new ModelLinks(Service.GetLinksFromModel(modelId));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelLinks();
            }
        }

        /// <summary>
        /// Lists only the links the service returns for links to this model.
        /// </summary>
        public ModelLinks GetLinksToModel(int modelId)
        {
            ClearException();
            try
            {
                return new ModelLinks(Service.GetLinksToModel(modelId));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelLinks();
            }
        }

        /// <summary>
        /// Reads one link by id; null on failure.
        /// </summary>
        public ModelLink GetModelLink(int id)
        {
            ClearException();
            try
            {
                return Service.GetModelLink(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point for links by id.
        /// </summary>
        ModelLinks _ModelActions.GetModelLinks(Int32Collection ids)
        {
            return GetModelLinks(ids);
        }
        /// <summary>
        /// Reads several links by id in one request.
        /// </summary>
        public ModelLinks GetModelLinks(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new ModelLinks(Service.GetModelLinks(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelLinks();
            }
        }

        /// <summary>
        /// Reads link.Id outside the guarded overload, so a null link throws to the caller.
        /// </summary>
        public bool DeleteModelLink(ModelLink link)
        {
            return DeleteModelLink(link.Id);
        }
        /// <summary>
        /// Deletes one link by id; true means no exception.
        /// </summary>
        public bool DeleteModelLink(int id)
        {
            ClearException();
            try
            {
                Service.DeleteModelLink(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Collects the link ids and deletes them in one request.
        /// </summary>
        public bool DeleteModelLinks(IEnumerable<ModelLink> links)
        {
            return DeleteModelLinks(links.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting links by id.
        /// </summary>
        bool _ModelActions.DeleteModelLinks(Int32Collection ids)
        {
            return DeleteModelLinks(ids);
        }
        /// <summary>
        /// Batch delete of links; true means no exception.
        /// </summary>
        public bool DeleteModelLinks(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteModelLinks(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating a link sends the same update request.
        /// </summary>
        public bool CreateModelLink(ref ModelLink link)
        {
            return UpdateModelLink(ref link);
        }
        /// <summary>
        /// Sends one link and replaces the caller's reference with the returned one on success.
        /// </summary>
        public bool UpdateModelLink(ref ModelLink link)
        {
            ClearException();
            try
            {
                link = Service.UpdateModelLink(link);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Creating several links sends the same batch update request.
        /// </summary>
        public bool CreateModelLinks(ref ModelLinks links)
        {
            return UpdateModelLinks(ref links);
        }
        /// <summary>
        /// Sends several links and replaces the caller's collection with a new one built from the
        /// service's answer on success.
        /// </summary>
        public bool UpdateModelLinks(ref ModelLinks links)
        {
            ClearException();
            try
            {
                links = new ModelLinks(Service.UpdateModelLinks(links.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion

        #region Model Info
        /// <summary>
        /// COM entry point; it forwards to the public method of the same signature.
        /// </summary>
        StringCollection _ModelActions.SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize)
        {
            return SearchModelUris(criteria, page, pageSize);
        }
        /// <summary>
        /// Returns one page of model URIs matching the criteria; page and pageSize pass through
        /// unchanged. Empty on failure.
        /// </summary>
        public StringCollection SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                return new StringCollection(Service.SearchModelUris(criteria, page, pageSize));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Paged search that returns FormulaModels built from the service's answer.
        /// </summary>
        public FormulaModels SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                return new FormulaModels(Service.SearchFormulaModels(criteria, page, pageSize));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new FormulaModels();
            }
        }

        /// <summary>
        /// Paged search returning ModelInfo records for ModelSearchCriteria.
        /// </summary>
        public ModelInfos SearchModels(ModelSearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                return new ModelInfos(Service.SearchModels(criteria, page, pageSize));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelInfos();
            }
        }

        /// <summary>
        /// COM name for the event-based model search.
        /// </summary>
        ModelInfos _ModelActions.SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize)
        {
            return SearchModels(criteria, page, pageSize);
        }
        /// <summary>
        /// Same paging contract, but driven by EventSearchCriteria and the service's event search.
        /// </summary>
        public ModelInfos SearchModels(EventSearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                return new ModelInfos(Service.SearchModelsForEvents(criteria, page, pageSize));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelInfos();
            }
        }

        /// <summary>
        /// Validates with a default ValidationCriteria.
        /// </summary>
        public Base.StringCollection ValidateUris(IEnumerable<string> uris)
        {                      
            return ValidateUris(uris, new Base.ValidationCriteria());  
        }
        /// <summary>
        /// Validates with criteria built from a base type.
        /// </summary>
        public Base.StringCollection ValidateUris(IEnumerable<string> uris, Base.BaseType baseType)
        {
            return ValidateUris(uris, new Base.ValidationCriteria(baseType));
        }
        /// <summary>
        /// Validates with criteria built from option flags.
        /// </summary>
        public Base.StringCollection ValidateUris(IEnumerable<string> uris, Base.ValidationCriteriaOption options)
        {
            return ValidateUris(uris, new Base.ValidationCriteria(options));
        }
        /// <summary>
        /// Validates with default criteria, then passes the validated list and attributes to
        /// ModelUri.GetModelUris and wraps what that returns.
        /// </summary>
        public Base.StringCollection ValidateUris(IEnumerable<string> uris, Base.BaseTypeAttribute attributes)
        {
            return new Base.StringCollection(ModelUri.GetModelUris(ValidateUris(uris, new Base.ValidationCriteria()), attributes));
        }
        
        /// <summary>
        /// COM entry point; the result is wrapped in a new StringCollection.
        /// </summary>
        Base.StringCollection _ModelActions.ValidateUris(Base.StringCollection uris, Base.ValidationCriteria criteria)
        {
            return new Base.StringCollection(ValidateUris(uris, criteria));
        }
        /// <summary>
        /// Asks the service which of the given URIs are valid under the criteria. For servers below
        /// 4.4.4 with the flag tested below, the answer is realigned so each result position
        /// matches an input position.
        /// </summary>
        public Base.StringCollection ValidateUris(IEnumerable<string> uris, Base.ValidationCriteria criteria)
        {
            ClearException();
            try
            {
                // The realignment runs only when VersionInfo reports below 4.4.4 and the caller
                // set this flag; otherwise the service's answer is returned as is in the else
                // branch.
                if (VersionInfo.IsLessThan("4.4.4") && criteria.OptionFlags.HasFlag((Base.ValidationCriteriaOption)2048 /* UniqueUris, the first option after Range */))
                {
                    // The input is turned into an array once, so the service call and the count
                    // check below see the same items.
                    string[] InputUris = uris.AsArray();
                    Base.StringCollection ValidUris = new Base.StringCollection(Service.ValidateUris(InputUris, criteria));
                    // If the counts match, the service answer is taken as already aligned.
                    // Example: 3 inputs and 3 results come back untouched; 3 inputs and 2 results
                    // go through the matching below and give a 3-entry list.
                    if (ValidUris.Count == InputUris.Length)
                        return ValidUris;

                    // Starts from a copy of the inputs so that position i of the result answers
                    // input i; each entry is overwritten in place.
                    Base.StringCollection uniqueUris = new Base.StringCollection(InputUris);
                    for (int i = 0; i < uniqueUris.Count; i++)
                    {
                        // Looks for a valid URI that starts with the input text, so a valid result
                        // that extends the input still counts as a match.
                        int j = ValidUris.IndexOfStartingWith(p => p, uniqueUris[i], true);
                        if (j == -1)
                        {
                            // Parsing the input lets the code drop URI parts one at a time and
                            // retry the prefix search.
                            ModelUri Uri = new ModelUri(uniqueUris[i]);
                            if (Uri.HasTenorVersion)
                            {
                                // The first fallback removes the tenor version and searches again
                                // with the shorter URI.
                                Uri.TenorVersion = null;
                                j = ValidUris.IndexOfStartingWith(p => p, Uri.GetUri(), true);
                            }
                            // The curve date is removed only if the previous search still failed;
                            // the tenor version stays removed because the same ModelUri object is
                            // changed.
                            if (j == -1 && Uri.HasCurveDate)
                            {
                                Uri.CurveDate = null;
                                j = ValidUris.IndexOfStartingWith(p => p, Uri.GetUri(), true);
                            }
                            // Last fallback: the version is removed as well, leaving the shortest
                            // form. Example: a URI with version, curve date and tenor version can
                            // be tried in four forms, each shorter than the one before.
                            if (j == -1 && Uri.HasVersion)
                            {
                                Uri.Version = null;
                                j = ValidUris.IndexOfStartingWith(p => p, Uri.GetUri(), true);
                            }
                        }
                        // Matched positions take the service's form of the URI, not the input
                        // text; unmatched ones become an empty string. Two inputs may map to the
                        // same valid entry.
                        uniqueUris[i] = j > -1 ? ValidUris[j] : string.Empty;
                    }
                    // The result has exactly as many entries as the input.
                    return uniqueUris;
                }
                else
                    return new Base.StringCollection(Service.ValidateUris(uris.AsArray(), criteria));
            }
            catch (Exception Ex)
            {
                // On failure an empty collection is returned, so the alignment with the input is
                // lost and Exception holds the reason.
                Exception = new Base.ExceptionEventArgs(Ex);
                return new Base.StringCollection();
            }
        }

        /// <summary>
        /// Translates alias URIs with keepInvalid false, so aliases that cannot be resolved become
        /// empty strings.
        /// </summary>
        public Base.StringCollection TranslateUris(IEnumerable<string> uris)
        {
            return TranslateUris(uris, false);
        }
        /// <summary>
        /// Replaces alias URIs with the URIs they resolve to and leaves other entries as they are.
        /// The result always has the same count and order as the input.
        /// </summary>
        public Base.StringCollection TranslateUris(IEnumerable<string> uris, bool keepInvalid)
        {
            ClearException();
            // The copy is made before the try so the catch can still return it; after a failure
            // the caller gets the input with whatever translation had already been applied.
            Base.StringCollection Uris = new Base.StringCollection(uris);
            try
            {
                // Without any alias URI the copy is returned unchanged and no service call is
                // made.
                if (Base.UriBase.ContainsAliasUris(Uris))
                {
                    // Only servers at 4.4.4 or above resolve aliases; the else branch handles
                    // older servers.
                    if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                    {
                        // Only the entries starting with the alias prefix are validated, with the
                        // AliasUris option. The pairing below assumes that this filter and
                        // IsAliasUri pick the same entries in the same order. If validation fails
                        // it returns an empty list and sets Exception, and the loop then leaves
                        // every alias as it was.
                        Base.StringCollection ValidUris = new Base.StringCollection(ValidateUris(Uris.StartingWith(p => p, "alias://", true), Base.ValidationCriteriaOption.AliasUris));
                        // i walks the input and j the validated list. The loop also ends once j
                        // reaches ValidUris.Count, so any alias after that point keeps its input
                        // text. Example: inputs A1, P, A2 (A1 and A2 aliases) and results R1 and
                        // empty: A1 becomes R1, P stays, A2 becomes empty, or stays A2 when
                        // keepInvalid is true.
                        for (int i = 0, j = 0; i < Uris.Count && j < ValidUris.Count; i++)
                        {
                            // Non-alias entries are skipped without advancing j, which keeps the
                            // two indexes paired.
                            if (Base.UriBase.IsAliasUri(Uris[i]))
                            {
                                if (j < ValidUris.Count)
                                {
                                    // A non-empty answer replaces the alias; an empty one means
                                    // the alias did not resolve, and keepInvalid decides whether
                                    // the alias text stays or is blanked.
                                    if (!string.IsNullOrEmpty(ValidUris[j]))
                                        Uris[i] = ValidUris[j];
                                    else if (!keepInvalid)
                                        Uris[i] = string.Empty;
                                    // j advances once per alias entry, matched or not, so the next
                                    // alias reads the next validated result.
                                    j++;
                                }
                                else if (!keepInvalid)
                                    Uris[i] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Older servers cannot resolve aliases, so every alias entry is blanked,
                        // whatever keepInvalid says.
                        for (int i = 0; i < Uris.Count; i++)
                        {
                            if (Base.UriBase.IsAliasUri(Uris[i]))
                                Uris[i] = string.Empty;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The error is recorded, but the partly translated collection is still returned
                // below instead of an empty one.
                Exception = new Base.ExceptionEventArgs(Ex);
            }
            // Returned on every path, success or failure.
            return Uris;
        }
        
        /// <summary>
        /// COM entry point for model infos by id.
        /// </summary>
        ModelInfos _ModelActions.GetModelInfos(Int32Collection ids)
        {
            return GetModelInfos(ids);
        }
        /// <summary>
        /// Reads ModelInfo records for several ids in one request.
        /// </summary>
        public ModelInfos GetModelInfos(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                return new ModelInfos(Service.GetModelInfos(ids.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelInfos();
            }
        }

        /// <summary>
        /// COM entry point for model infos by URI list.
        /// </summary>
        ModelInfos _ModelActions.GetModelInfosForUris(StringCollection uris)
        {
            return GetModelInfos(uris);
        }
        /// <summary>
        /// URI form of the ModelInfo batch read.
        /// </summary>
        public ModelInfos GetModelInfos(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new ModelInfos(Service.GetModelInfosForUris(uris.AsArray()));
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return new ModelInfos();
            }
        }

        /// <summary>
        /// Single ModelInfo by id; null on failure.
        /// </summary>
        public ModelInfo GetModelInfo(int id)
        {
            ClearException();
            try
            {
                return Service.GetModelInfo(id);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// COM name for the single ModelInfo URI lookup.
        /// </summary>
        ModelInfo _ModelActions.GetModelInfoForUri(string uri)
        {
            return GetModelInfo(uri);
        }
        /// <summary>
        /// Resolves one ModelInfo from a URI.
        /// </summary>
        public ModelInfo GetModelInfo(string uri)
        {
            ClearException();
            try
            {
                return Service.GetModelInfoForUri(uri);
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes models given as ModelInfo records by sending their ids.
        /// </summary>
        public bool DeleteModels(IEnumerable<ModelInfo> models)
        {
            return DeleteModels(models.GetIds());
        }
        /// <summary>
        /// COM entry point for deleting models by id.
        /// </summary>
        bool _ModelActions.DeleteModels(Int32Collection ids)
        {
            return DeleteModels(ids);
        }
        /// <summary>
        /// Batch delete of models by id; true means no exception.
        /// </summary>
        public bool DeleteModels(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteModels(ids.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point for deleting models by URI.
        /// </summary>
        bool _ModelActions.DeleteModelsForUris(StringCollection uris)
        {
            return DeleteModels(uris);
        }
        /// <summary>
        /// Batch delete of models by URI in one request.
        /// </summary>
        public bool DeleteModels(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                Service.DeleteModelForUris(uris.AsArray());
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// Reads model.Id outside the guarded overload, so a null model throws to the caller.
        /// </summary>
        public bool DeleteModel(ModelInfo model)
        {
            return DeleteModel(model.Id);
        }
        /// <summary>
        /// Deletes one model by id.
        /// </summary>
        public bool DeleteModel(int id)
        {
            ClearException();
            try
            {
                Service.DeleteModel(id);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for deleting one model by URI.
        /// </summary>
        bool _ModelActions.DeleteModelForUri(string uri)
        {
            return DeleteModel(uri);
        }
        /// <summary>
        /// Deletes one model by URI; true means no exception.
        /// </summary>
        public bool DeleteModel(string uri)
        {
            ClearException();
            try
            {
                Service.DeleteModelForUri(uri);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }

        /// <summary>
        /// COM name for creating a ModelInfo; creation goes through the update path.
        /// </summary>
        bool _ModelActions.CreateModelInfo(ref ModelInfo model)
        {
            return CreateModel(ref model);
        }
        /// <summary>
        /// Creating a single ModelInfo sends the same request as updating it.
        /// </summary>
        public bool CreateModel(ref ModelInfo model)
        {
            return UpdateModel(ref model);
        }
        
        /// <summary>
        /// COM name for updating a single ModelInfo.
        /// </summary>
        bool _ModelActions.UpdateModelInfo(ref ModelInfo model)
        {
            return UpdateModel(ref model);
        }
        /// <summary>
        /// Updates one ModelInfo by sending a one-element batch. True only when the batch call
        /// succeeds and exactly one record comes back. Example: if the service returns 0 or 2
        /// records the result is false, model is unchanged, and Exception stays clear because the
        /// batch call itself succeeded.
        /// </summary>
        public bool UpdateModel(ref ModelInfo model)
        {   
            // Wrapping the single record lets the batch service operation serve both the single
            // and the batch case.
            ModelInfos Models = new ModelInfos(new[] { model });
            if (UpdateModels(ref Models))
                if (Models.Count == 1)
                {
                    // The caller's reference is replaced by the single record returned.
                    model = Models[0];
                    return true;
                }
            // Reached when the batch call failed, in which case Exception is set, or when the
            // count was not 1.
            return false;
        }
        
        /// <summary>
        /// COM name for creating several ModelInfo records.
        /// </summary>
        bool _ModelActions.CreateModelInfos(ref ModelInfos models)
        {
            return CreateModels(ref models);
        }
        /// <summary>
        /// Creating ModelInfo records sends the same batch update request.
        /// </summary>
        public bool CreateModels(ref ModelInfos models)
        {
            return UpdateModels(ref models);
        }
        
        /// <summary>
        /// COM name for updating several ModelInfo records.
        /// </summary>
        bool _ModelActions.UpdateModelInfos(ref ModelInfos models)
        {
            return UpdateModels(ref models);
        }
        /// <summary>
        /// Sends the records in one request and replaces the caller's collection with a new one
        /// built from the service's answer on success.
        /// </summary>
        public bool UpdateModels(ref ModelInfos models)
        {
            ClearException();
            try
            {
                // If the service throws, models still refers to the caller's original collection.
                models = new ModelInfos(Service.UpdateModelInfos(models.ToArray()));
                return true;
            }
            catch (Exception Ex)
            {
                Exception = new Base.ExceptionEventArgs(Ex);
                return false;
            }
        }
        #endregion

        #region ServiceActions
        /// <summary>
        /// Returns a ModelActions made by the base class's generic NewInstance.
        /// </summary>
        public ModelActions NewInstance()
        {
            return base.NewInstance<ModelActions>();
        }
        /// <summary>
        /// Same, passing a timeout to the base class's NewInstance.
        /// </summary>
        public ModelActions NewInstance(int timeout)
        {
            return base.NewInstance<ModelActions>(timeout);
        }
        /// <summary>
        /// Same, passing credentials to the base class's NewInstance.
        /// </summary>
        public ModelActions NewInstance(string username, string password)
        {
            return base.NewInstance<ModelActions>(username, password);
        }
        /// <summary>
        /// Same, passing server options to the base class's NewInstance.
        /// </summary>
        public ModelActions NewInstance(ServerOption options)
        {
            return base.NewInstance<ModelActions>(options);
        }
        
        /// <summary>
        /// Read through the Service property, so reading it can create the service object if none
        /// exists yet.
        /// </summary>
        public override ServiceInfo ServiceInfo
        {
            get
            {
                return Service.ServiceInfo;
            }
        }
        
        #endregion

        #region Service

        public Type GetType()
        {
            return typeof(ModelActions);
        }

        /// <summary>
        /// Backing field for Service; null until first use, after a non-early-binding Connect, or
        /// after Disconnect.
        /// </summary>
        private ModelActionsService _Service;
        /// <summary>
        /// Every service call in this class goes through this property, so the lazy creation below
        /// covers them all.
        /// </summary>
        public ModelActionsService Service
        {
            get
            {
                // The first access builds a service from ServerUri as it is at that moment; later
                // accesses reuse the same object until Connect or Disconnect clears it.
                return _Service ?? (_Service = new ModelActionsService(ServerUri));
            }
        }
        /// <summary>
        /// Connect sets up the service binding for uri before the base class handles the
        /// connection.
        /// </summary>
        public override void Connect(ServerUri uri)
        {
            // With early binding a service bound to uri is created now. Otherwise the current one
            // is disposed and cleared, so the next use of Service builds a fresh one from
            // ServerUri.
            if (uri.EarlyBinding)
                _Service = new ModelActionsService(uri);
            else { _Service?.Dispose(); _Service = null; }
            // The base class runs after the service field has been set up for this uri.
            base.Connect(uri);
        }
        /// <summary>
        /// Releases the service before the base class disconnects.
        /// </summary>
        public override void Disconnect()
        {
            _Service?.Dispose();
            // Clearing the field means a later call through Service builds a new service instead
            // of using the disposed one.
            _Service = null;
            base.Disconnect();
        }
        /// <summary>
        /// Aborts the current service if one exists; the null-conditional avoids creating a service
        /// just to abort it.
        /// </summary>
        public override void Abort()
        {
            _Service?.Abort();
            base.Abort();
        }
        /// <summary>
        /// Passes the cancellation token object to the existing service, if any, and then to the
        /// base class.
        /// </summary>
        public override void CancelAsync(object userState)
        {
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }
        /// <summary>
        /// Hands the new password to the existing service, if one exists, and then to the base
        /// class.
        /// </summary>
        protected override void SetPassword(string password)
        {
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        /// <summary>
        /// Default constructor aimed at a local server on port 80.
        /// </summary>
        public ModelActions() : this("http://localhost:80/") { }
        /// <summary>
        /// Parses the string into a ServerUri and continues down the constructor chain.
        /// </summary>
        public ModelActions(string uri) : this(new ServerUri(uri)) { }
        /// <summary>
        /// No host ServiceActions is given on this path.
        /// </summary>
        public ModelActions(ServerUri uri) : this(null, uri) { }
        /// <summary>
        /// The host goes to the base constructor; Connect then runs so the service state matches
        /// uri before the instance is used.
        /// </summary>
        public ModelActions(ServiceActions host, ServerUri uri)
            : base(host)
        {
            Connect(uri);
        }
        #endregion
    }
}
