/*
 * Wraps a curve-building server's service proxy for .NET and COM callers, covering shapes,
 * scripts, rule packages, curves and their definitions, groups, folders, products, contract data,
 * finaliser profiles, calendar types, units and reference lists. Most public methods follow one
 * pattern: clear the inherited error state, call the matching CurveActionsService member, and on
 * any exception store it in Exception and return a fallback (null, false, 0 or an empty
 * collection) instead of throwing. Callers must therefore read Exception after a call, because a
 * fallback can look exactly like a genuine empty answer. One proxy field is shared by every call;
 * it is built lazily through Service or eagerly by Connect, and is dropped by Disconnect.
 */
namespace ObteTo.Gcb.API
{
    using System;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Base;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients see only
    /// the implemented interfaces, and ComDefaultInterface makes _CurveActions the one they bind to
    /// by default. The fixed Guid keeps the COM class identifier the same across builds, so
    /// changing it breaks clients that registered against it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ObteTo.Gcb.API._CurveActions))]
    [GuidAttribute("413E6295-749B-4D93-991D-3EA8C3F15E59")]
    public class CurveActions : ObteTo.Gdm.API.ServiceActions, ObteTo.Gdm.API.IImportExportActions, ObteTo.Gdm.API.IServerConnection, ObteTo.Gdm.Core.IException, System.IDisposable, _CurveActions
    {
        /// <summary>
        /// Shared proxy behind every call in this class. It is null until Service builds it on
        /// first use, or until Connect builds it when early binding is set. Disconnect disposes and
        /// clears it, and Connect without early binding clears it, so the next Service access
        /// builds a fresh proxy from ServerUri.
        /// </summary>
        private ObteTo.Gcb.API.CurveActionsService _Service;

        /// <summary>
        /// Returns the server's process log text for the shape at uri. If the proxy call throws,
        /// the result is null and the error is kept in Exception, so check Exception to tell a
        /// failure from a null answer.
        /// </summary>
        public System.String GetShapeProcessLog(System.String uri)
        {
            // Runs before the proxy call, so whatever error state it resets is cleared first and
            // the catch below can record only this call's failure.
            ClearException();
            try
            {
                return Service.GetShapeProcessLog(uri);
            }
            catch (Exception ex)
            {
                // Any exception from the proxy call is caught here, wrapped in ExceptionEventArgs
                // and stored in the inherited Exception property; nothing is rethrown, so the
                // caller learns of the failure only through that property and the fallback return.
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.VersionInformations GetShapeVersions(System.String uri)
        {
            ClearException();
            try
            {
                // Wraps the raw version array from the proxy in a VersionInformations collection
                // so COM and .NET callers get the collection type rather than an array.
                return new ObteTo.Gcb.API.VersionInformations(Service.GetShapeVersions(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // On failure the caller gets an empty VersionInformations rather than null, so
                // code can iterate without a null check; an empty result is only trustworthy when
                // Exception is unset.
                return new ObteTo.Gcb.API.VersionInformations();
            }
        }

        public ObteTo.Gdm.Base.DateCollection GetShapeOnDates(System.String uri)
        {
            ClearException();
            try
            {
                // The raw on-dates from the proxy are handed to DateCollection together with
                // CoreGlobals.DefaultCulture, so every date list built in this class receives the
                // same culture instead of one chosen per caller.
                return new ObteTo.Gdm.Base.DateCollection(Service.GetShapeOnDates(uri), CoreGlobals.DefaultCulture);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // A failed call yields an empty DateCollection, which cannot be told apart from a
                // shape with no on-dates except by checking Exception.
                return new ObteTo.Gdm.Base.DateCollection();
            }
        }

        public System.Boolean BuildShape(System.String uri, System.DateTime ondate, System.String message)
        {
            // Formats the date with the custom pattern dd-MM-yyyy before calling the string
            // overload, so the 7th day of the 3rd month of year Y becomes 07-03-Y.
            // DateTime.ToString(string) uses the current culture's calendar for these fields.
            return BuildShape(uri, ondate.ToString("dd-MM-yyyy"), message);
        }

        public System.Boolean BuildShape(System.String uri, System.String ondate, System.String message)
        {
            ClearException();
            try
            {
                // Success means only that the proxy call returned without throwing; no result from
                // the server is read here.
                Service.BuildShape(uri, ondate, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Explicit interface members are reachable only through the _CurveActions interface, which
        /// COM clients use. This one accepts the COM-visible StringCollection and forwards it to
        /// the public overload as a sequence of strings.
        /// </summary>
        ObteTo.Gcb.API.Shapes _CurveActions.GetShapes(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetShapes(uris);
        }

        public ObteTo.Gcb.API.Shapes GetShapes(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // AsArray turns the caller's sequence into the array the proxy takes, and the
                // returned array is wrapped in a Shapes collection; an exception thrown while
                // converting is caught like a server error.
                return new ObteTo.Gcb.API.Shapes(Service.GetShapes(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Failure returns an empty Shapes collection rather than null.
                return new ObteTo.Gcb.API.Shapes();
            }
        }

        public ObteTo.Gcb.API.Shape GetShape(System.String uri)
        {
            ClearException();
            try
            {
                // The proxy's Shape is returned as is; on failure the result is null with the
                // error in Exception.
                return Service.GetShape(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteShapes(ObteTo.Gdm.Base.StringCollection uris)
        {
            return DeleteShapes(uris);
        }

        /// <summary>
        /// Deletes every shape named in uris with a single proxy call; true means the call
        /// returned, and false means Exception holds the error.
        /// </summary>
        public System.Boolean DeleteShapes(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                Service.DeleteShapes(uris.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Single-item counterpart of DeleteShapes, sending one uri to the proxy's own delete
        /// member.
        /// </summary>
        public System.Boolean DeleteShape(System.String uri)
        {
            ClearException();
            try
            {
                Service.DeleteShape(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// The ref parameter receives the server's copy of the updated shapes. The assignment
        /// happens only after the proxy returns, so on failure the caller's variable still holds
        /// the collection it passed in.
        /// </summary>
        public System.Boolean UpdateShapes(ref ObteTo.Gcb.API.Shapes shapes)
        {
            ClearException();
            try
            {
                // The caller's variable is replaced by a new Shapes collection built from the
                // returned array, so other references to the old collection do not see any values
                // the server changed.
                shapes = new ObteTo.Gcb.API.Shapes(Service.UpdateShapes(shapes.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Non-ref overload: the array returned by the proxy is discarded, so values set by the
        /// server are not visible to the caller; use the ref overload to receive them.
        /// </summary>
        public System.Boolean UpdateShapes(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.Shape> shapes)
        {
            ClearException();
            try
            {
                Service.UpdateShapes(shapes.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateShape(ref ObteTo.Gcb.API.Shape shape)
        {
            ClearException();
            try
            {
                // On success the caller's variable is replaced by the Shape the server returns; if
                // the call throws, the variable keeps the object the caller passed.
                shape = Service.UpdateShape(shape);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.ShapeDefinitions GetAllShapeDefinitions()
        {
            ClearException();
            try
            {
                // Fetches every shape definition in one call and wraps the array in a
                // ShapeDefinitions collection; failure gives an empty collection.
                return new ObteTo.Gcb.API.ShapeDefinitions(Service.GetAllShapeDefinitions());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ShapeDefinitions();
            }
        }

        public ObteTo.Gcb.API.ShapeDefinition GetShapeDefinition(System.String uri)
        {
            ClearException();
            try
            {
                return Service.GetShapeDefinition(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        /// <summary>
        /// COM entry point that forwards the StringCollection to the public sequence overload
        /// below.
        /// </summary>
        Boolean _CurveActions.DeleteShapeDefinitions(ObteTo.Gdm.Base.StringCollection uris)
        {
            return DeleteShapeDefinitions(uris);
        }

        public System.Boolean DeleteShapeDefinitions(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                Service.DeleteShapeDefinitions(uris.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteShapeDefinition(System.String uri)
        {
            ClearException();
            try
            {
                Service.DeleteShapeDefinition(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Same ref contract as UpdateShapes: the collection is replaced by the server's result
        /// only when the proxy call returns.
        /// </summary>
        public System.Boolean UpdateShapeDefinitions(ref ObteTo.Gcb.API.ShapeDefinitions definitions)
        {
            ClearException();
            try
            {
                definitions = new ObteTo.Gcb.API.ShapeDefinitions(Service.UpdateShapeDefinitions(definitions.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// The proxy's returned definitions are dropped here; callers needing the server's copy
        /// must use the ref overload.
        /// </summary>
        public System.Boolean UpdateShapeDefinitions(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.ShapeDefinition> definitions)
        {
            ClearException();
            try
            {
                Service.UpdateShapeDefinitions(definitions.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Creation goes through the same proxy member as updating, so a new definition and an
        /// existing one take one path, and the caller's variable is replaced by the server's copy
        /// on success.
        /// </summary>
        public System.Boolean CreateShapeDefinition(ref ObteTo.Gcb.API.ShapeDefinition definition)
        {
            return UpdateShapeDefinition(ref definition);
        }

        public System.Boolean UpdateShapeDefinition(ref ObteTo.Gcb.API.ShapeDefinition definition)
        {
            ClearException();
            try
            {
                // The assignment runs only after the proxy returns, so a failed update leaves the
                // caller's definition unchanged.
                definition = Service.UpdateShapeDefinition(definition);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.ScriptInfos GetAllScriptVersionInfos(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the version infos for the script at uri wrapped in ScriptInfos; failure
                // gives an empty collection.
                return new ObteTo.Gcb.API.ScriptInfos(Service.GetAllScriptVersionInfos(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ScriptInfos();
            }
        }

        public ObteTo.Gcb.API.Script GetScriptVersion(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // The version number is passed to the proxy unchanged, with no range check here; a
                // rejected number surfaces as a null return and a stored exception.
                return Service.GetScriptVersion(uri, version);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteScriptVersions(System.String uri, ObteTo.Gdm.Base.Int32Collection versions, System.String reason)
        {
            return DeleteScriptVersions(uri, versions, reason);
        }

        /// <summary>
        /// The version numbers and reason go to the server in one call; the COM overload above
        /// reaches this through the Int32Collection it receives.
        /// </summary>
        public System.Boolean DeleteScriptVersions(System.String uri, System.Collections.Generic.IEnumerable<System.Int32> versions, System.String reason)
        {
            ClearException();
            try
            {
                Service.DeleteScriptVersions(uri, versions.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.ScriptInfos GetAllScriptInfos()
        {
            ClearException();
            try
            {
                // Returns the info records for all scripts, wrapped in ScriptInfos.
                return new ObteTo.Gcb.API.ScriptInfos(Service.GetAllScriptInfos());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ScriptInfos();
            }
        }

        public ObteTo.Gcb.API.Scripts GetAllScripts()
        {
            ClearException();
            try
            {
                // Returns the full scripts, wrapped in Scripts; an empty collection on failure.
                return new ObteTo.Gcb.API.Scripts(Service.GetAllScripts());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.Scripts();
            }
        }

        ObteTo.Gcb.API.Scripts _CurveActions.GetScripts(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetScripts(uris);
        }

        public ObteTo.Gcb.API.Scripts GetScripts(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // The proxy member for a list of uris is GetScriptsForUris; the public name drops
                // that suffix.
                return new ObteTo.Gcb.API.Scripts(Service.GetScriptsForUris(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.Scripts();
            }
        }

        public System.String CompileScript(ObteTo.Gcb.API.Script script)
        {
            ClearException();
            try
            {
                // Returns the text the proxy produces for the script, or null when the call
                // throws, so a null result needs a check of Exception.
                return Service.CompileScript(script);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean RevertScript(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // Sends the uri and version number to the proxy's RevertScript; RollbackScript
                // below takes the same arguments and calls a separate proxy member.
                Service.RevertScript(uri, version);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean RollbackScript(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                Service.RollbackScript(uri, version);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// The state is a raw Int32 passed through unchanged; this class defines no constants or
        /// checks for it.
        /// </summary>
        public System.Boolean SetScriptVersionState(System.String uri, System.Int32 version, System.Int32 state)
        {
            ClearException();
            try
            {
                Service.SetScriptVersionState(uri, version, state);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.Script GetLatestScript(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the proxy's result for GetLatestScript, kept separate from GetScript
                // below, which calls a different proxy member.
                return Service.GetLatestScript(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.Script GetScript(System.String uri)
        {
            ClearException();
            try
            {
                return Service.GetScript(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteScripts(ObteTo.Gdm.Base.StringCollection uris, System.String reason)
        {
            return DeleteScripts(uris, reason);
        }

        /// <summary>
        /// The reason text travels with the uris to the server in one call.
        /// </summary>
        public System.Boolean DeleteScripts(System.Collections.Generic.IEnumerable<System.String> uris, System.String reason)
        {
            ClearException();
            try
            {
                Service.DeleteScripts(uris.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Single-item form of DeleteScripts, also taking a reason.
        /// </summary>
        public System.Boolean DeleteScript(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                Service.DeleteScript(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Creation and update share the proxy's UpdateScript call, so the caller's variable
        /// receives the server's copy in both cases.
        /// </summary>
        public System.Boolean CreateScript(ref ObteTo.Gcb.API.Script script)
        {
            return UpdateScript(ref script);
        }

        public System.Boolean UpdateScript(ref ObteTo.Gcb.API.Script script)
        {
            ClearException();
            try
            {
                // The script is replaced only after the proxy returns; on failure the caller keeps
                // the script it passed.
                script = Service.UpdateScript(script);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.String ExportUris(System.String format, System.Collections.Generic.IEnumerable<System.String> uris, System.String range)
        {
            return ExportUris(format, uris);
        }

        /// <summary>
        /// The TransformFormat value is turned into text with ToString so the string-format
        /// overload below does the work.
        /// </summary>
        public System.String ExportUris(ObteTo.Gdm.Base.TransformFormat format, System.Collections.Generic.IEnumerable<System.String> uris)
        {
            return ExportUris(format.ToString(), uris);
        }

        /// <summary>
        /// COM entry point forwarding a string format and StringCollection to the public overload.
        /// </summary>
        System.String _CurveActions.ExportUris(System.String format, ObteTo.Gdm.Base.StringCollection uris)
        {
            return ExportUris(format, uris);
        }

        public System.String ExportUris(System.String format, System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // Returns the exported text from the proxy, or null with the error kept in
                // Exception.
                return Service.ExportUris(format, uris.AsArray());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.String ExportUri(ObteTo.Gdm.Base.TransformFormat format, System.String uri, System.String range)
        {
            return ExportUri(format.ToString(), uri);
        }

        public System.String ExportUri(System.String format, System.String uri, System.String range)
        {
            return ExportUri(format, uri);
        }

        /// <summary>
        /// Converts the format to text and forwards to the string overload below.
        /// </summary>
        public System.String ExportUri(ObteTo.Gdm.Base.TransformFormat format, System.String uri)
        {
            return ExportUri(format.ToString(), uri);
        }

        public System.String ExportUri(System.String format, System.String uri)
        {
            ClearException();
            try
            {
                // Exports one uri and returns the server's text, or null on failure.
                return Service.ExportUri(format, uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.String ImportFilesContent(ObteTo.Gdm.Base.TransformFormat format, System.Collections.Generic.IEnumerable<System.String> filenames, System.Collections.Generic.IEnumerable<System.String> contents)
        {
            // Converts the format with ToString and forwards to the string overload.
            return ImportFilesContent(format.ToString(), filenames, contents);
        }

        System.String _CurveActions.ImportFilesContent(System.String format, ObteTo.Gdm.Base.StringCollection filenames, ObteTo.Gdm.Base.StringCollection contents)
        {
            return ImportFilesContent(format, filenames, contents);
        }

        public System.String ImportFilesContent(System.String format, System.Collections.Generic.IEnumerable<System.String> filenames, System.Collections.Generic.IEnumerable<System.String> contents)
        {
            ClearException();
            try
            {
                // Filenames and contents go to the proxy as two separate arrays; nothing here
                // checks that they have the same length, so any pairing between them is left to
                // the server.
                return Service.ImportFilesContent(format, filenames.AsArray(), contents.AsArray());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Failure returns null rather than an empty string.
                return null;
            }
        }

        public System.String ImportFileContent(ObteTo.Gdm.Base.TransformFormat format, System.String filename, System.String content)
        {
            return ImportFileContent(format.ToString(), filename, content);
        }

        public System.String ImportFileContent(System.String format, System.String filename, System.String content)
        {
            ClearException();
            try
            {
                // Single-file form; returns the server's text for the import or null on failure.
                return Service.ImportFileContent(format, filename, content);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.RunValidations(ObteTo.Gdm.Base.StringCollection uris, System.Int32 ondates)
        {
            return RunValidations(uris, ondates);
        }

        /// <summary>
        /// The ondates integer is passed through unchanged; its meaning is defined by the server,
        /// not by this class.
        /// </summary>
        public System.Boolean RunValidations(System.Collections.Generic.IEnumerable<System.String> uris, System.Int32 ondates)
        {
            ClearException();
            try
            {
                Service.RunValidations(uris.AsArray(), ondates);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        ObteTo.Gcb.API.ValidationResult _CurveActions.RunValidationReport(ObteTo.Gdm.Base.StringCollection uris, System.Int32 ondates)
        {
            return RunValidationReport(uris, ondates);
        }

        /// <summary>
        /// Returns the proxy's ValidationResult, or null when the call throws.
        /// </summary>
        public ObteTo.Gcb.API.ValidationResult RunValidationReport(System.Collections.Generic.IEnumerable<System.String> uris, System.Int32 ondates)
        {
            ClearException();
            try
            {
                return Service.RunValidationReport(uris.AsArray(), ondates);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.ClearValidationInformation(ObteTo.Gdm.Base.StringCollection uris, System.Int32 ondates)
        {
            return ClearValidationInformation(uris, ondates);
        }

        /// <summary>
        /// Sends the uris and ondates integer to the proxy's ClearValidationInformation; true means
        /// only that the call returned.
        /// </summary>
        public System.Boolean ClearValidationInformation(System.Collections.Generic.IEnumerable<System.String> uris, System.Int32 ondates)
        {
            ClearException();
            try
            {
                Service.ClearValidationInformation(uris.AsArray(), ondates);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point taking a CurveDefinitions collection and forwarding it as a sequence of
        /// CurveDefinition to the public overload.
        /// </summary>
        ObteTo.Gcb.API.ValidationResult _CurveActions.RunValidationTest(ObteTo.Gcb.API.CurveDefinitions definitions, System.Int32 ondates)
        {
            return RunValidationTest(definitions, ondates);
        }

        public ObteTo.Gcb.API.ValidationResult RunValidationTest(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.CurveDefinition> definitions, System.Int32 ondates)
        {
            ClearException();
            try
            {
                // The definitions are converted to an array and validated together with the
                // ondates integer; the result is null on failure.
                return Service.RunValidationTest(definitions.AsArray(), ondates);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.ValidationStatistics GetCurveStatistics(System.String uri, System.Int32 ondates)
        {
            ClearException();
            try
            {
                // Returns the proxy's statistics for one curve, or null with the error in
                // Exception.
                return Service.GetCurveStatistics(uri, ondates);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.TestCases GetTestCasesForRulePackage(System.String uri)
        {
            ClearException();
            try
            {
                // Test cases for a rule package, wrapped in TestCases; failure gives an empty
                // collection.
                return new ObteTo.Gcb.API.TestCases(Service.GetTestCasesForRulePackage(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.TestCases();
            }
        }

        public ObteTo.Gcb.API.TestCases GetTestCasesForCurve(System.String uri)
        {
            ClearException();
            try
            {
                // Same as the rule-package form but asks the proxy for the test cases of a curve.
                return new ObteTo.Gcb.API.TestCases(Service.GetTestCasesForCurve(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.TestCases();
            }
        }

        public ObteTo.Gcb.API.TestCase GetTestCase(System.String uri)
        {
            ClearException();
            try
            {
                // Returns one test case by uri, or null on failure.
                return Service.GetTestCase(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteTestCase(System.String uri)
        {
            ClearException();
            try
            {
                // Deletes one test case; true only if the proxy call returned.
                Service.DeleteTestCase(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateTestCases(ref ObteTo.Gcb.API.TestCases testCases)
        {
            ClearException();
            try
            {
                // The caller's TestCases is replaced by a new collection built from the server's
                // returned array, and only when the call succeeds.
                testCases = new ObteTo.Gcb.API.TestCases(Service.UpdateTestCases(testCases.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateTestCase(ref ObteTo.Gcb.API.TestCase testCase)
        {
            // Creation shares UpdateTestCase, so new and existing test cases go through the same
            // proxy member.
            return UpdateTestCase(ref testCase);
        }

        public System.Boolean UpdateTestCase(ref ObteTo.Gcb.API.TestCase testCase)
        {
            ClearException();
            try
            {
                // On success the caller's test case becomes the server's copy; on failure it is
                // left as passed.
                testCase = Service.UpdateTestCase(testCase);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.LiveCurveStateInfo GetLiveCurveState(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the live state record for the curve at uri, or null on failure.
                return Service.GetLiveCurveState(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean ForceCurveSnapshot(System.String uri)
        {
            ClearException();
            try
            {
                // Passes the uri to the proxy's ForceCurveSnapshot; the group-wide form further
                // down calls ForceCurveSnapshotForGroup.
                Service.ForceCurveSnapshot(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetCurveProfiles(System.String uri)
        {
            ClearException();
            try
            {
                // Wraps the proxy's profile strings for the curve in a StringCollection; failure
                // gives an empty one.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetCurveProfiles(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gcb.API.CurveAudit GetCurveAudit(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the audit record for one curve, or null on failure.
                return Service.GetCurveAudit(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.CurveInfos SearchCurves(ObteTo.Gcb.API.CurveSearchCriteria criteria, System.Int32 page, System.Int32 pageSize)
        {
            ClearException();
            try
            {
                // Page and page size pass through unchanged; no bounds are checked here, and a
                // failed search returns an empty CurveInfos.
                return new ObteTo.Gcb.API.CurveInfos(Service.SearchCurves(criteria, page, pageSize));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveInfos();
            }
        }

        public System.Boolean SaveCurves(ref ObteTo.Gcb.API.Curves curves, System.String reason)
        {
            ClearException();
            try
            {
                // The cast to IEnumerable<Curve> binds AsArray as the sequence extension for the
                // Curves collection; the caller's collection is replaced by the server's saved
                // curves only after the proxy returns.
                curves = new ObteTo.Gcb.API.Curves(Service.SaveCurves(((System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.Curve>) curves).AsArray(), reason));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean SaveCurves(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.Curve> curves, System.String reason)
        {
            ClearException();
            try
            {
                // The proxy's returned curves are discarded, so server-assigned values are lost;
                // use the ref overload to receive them.
                Service.SaveCurves(curves.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean SaveCurve(ObteTo.Gcb.API.Curve curve, System.String reason)
        {
            ClearException();
            try
            {
                // Saves one curve with a reason; the curve is not a ref parameter, so the caller
                // does not receive any copy from the server.
                Service.SaveCurve(curve, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        Boolean _CurveActions.DeleteCurves(ObteTo.Gdm.Base.StringCollection uris, System.String reason)
        {
            return DeleteCurves(uris, reason);
        }

        public System.Boolean DeleteCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes many curves in one call, carrying the reason with them.
                Service.DeleteCurves(uris.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteCurve(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                // Single-curve form of DeleteCurves.
                Service.DeleteCurve(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        ObteTo.Gdm.Base.StringCollection _CurveActions.GetCurveVersionUris(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetCurveVersionUris(uris);
        }

        public ObteTo.Gdm.Base.StringCollection GetCurveVersionUris(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // Returns the version uris for the given curve uris in a StringCollection; failure
                // gives an empty one.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetCurveVersionUris(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gcb.API.VersionInformations GetCurveVersions(System.String uri)
        {
            ClearException();
            try
            {
                // Version infos for one curve wrapped in VersionInformations; failure gives an
                // empty collection.
                return new ObteTo.Gcb.API.VersionInformations(Service.GetCurveVersions(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.VersionInformations();
            }
        }

        public ObteTo.Gdm.Base.DateCollection GetCurveOnDates(System.String uri)
        {
            ClearException();
            try
            {
                // Builds the curve's on-dates with CoreGlobals.DefaultCulture, as the shape
                // on-dates method does.
                return new ObteTo.Gdm.Base.DateCollection(Service.GetCurveOnDates(uri), CoreGlobals.DefaultCulture);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.DateCollection();
            }
        }

        ObteTo.Gcb.API.CurveMatrix _CurveActions.GetCombinedCurves(ObteTo.Gdm.Base.StringCollection uris, System.String options)
        {
            return GetCombinedCurves(uris, options);
        }

        /// <summary>
        /// Returns a CurveMatrix combining the given curves; options is passed as raw text, and the
        /// result is null on failure.
        /// </summary>
        public ObteTo.Gcb.API.CurveMatrix GetCombinedCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.String options)
        {
            ClearException();
            try
            {
                return Service.GetCombinedCurves(uris.AsArray(), options);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        ObteTo.Gcb.API.Curves _CurveActions.GetCurves(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetCurves(uris);
        }

        public ObteTo.Gcb.API.Curves GetCurves(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // Fetches many curves in one call and wraps them in Curves.
                return new ObteTo.Gcb.API.Curves(Service.GetCurves(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.Curves();
            }
        }

        public ObteTo.Gcb.API.Curve GetCurve(System.String uri)
        {
            ClearException();
            try
            {
                // Returns one curve, or null on failure.
                return Service.GetCurve(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.Curve BuildDynamicCurve(ObteTo.Gcb.API.CurveDefinition definition, System.DateTime ondate)
        {
            // Formats the date as dd-MM-yyyy and forwards to the string overload.
            return BuildDynamicCurve(definition, ondate.ToString("dd-MM-yyyy"));
        }

        public ObteTo.Gcb.API.Curve BuildDynamicCurve(ObteTo.Gcb.API.CurveDefinition definition, System.String ondate)
        {
            ClearException();
            try
            {
                // Returns the curve the server builds from the definition and date text, or null
                // when the call throws.
                return Service.BuildDynamicCurve(definition, ondate);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean BuildCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.DateTime startDate, System.DateTime endDate, System.String reason)
        {
            // Formats both ends of the range with the same dd-MM-yyyy pattern before calling the
            // string overload, so start and end reach the server in one format.
            return BuildCurves(uris, startDate.ToString("dd-MM-yyyy"), endDate.ToString("dd-MM-yyyy"), reason);
        }

        /// <summary>
        /// The COM member is named BuildCurvesForRange but maps onto the public four-argument
        /// BuildCurves overload.
        /// </summary>
        Boolean _CurveActions.BuildCurvesForRange(ObteTo.Gdm.Base.StringCollection uris, System.String startDate, System.String endDate, System.String reason)
        {
            return BuildCurves(uris, startDate, endDate, reason);
        }

        public System.Boolean BuildCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.String startDate, System.String endDate, System.String reason)
        {
            ClearException();
            try
            {
                // The four-argument public BuildCurves calls the proxy's BuildCurvesForRange,
                // while the three-argument one calls the proxy's BuildCurves; argument count alone
                // chooses which.
                Service.BuildCurvesForRange(uris.AsArray(), startDate, endDate, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean BuildCurve(System.String uri, System.DateTime startDate, System.DateTime endDate, System.String reason)
        {
            // Formats both dates with dd-MM-yyyy and forwards to the string range overload.
            return BuildCurve(uri, startDate.ToString("dd-MM-yyyy"), endDate.ToString("dd-MM-yyyy"), reason);
        }

        /// <summary>
        /// COM name BuildCurveForRange maps onto the public four-argument BuildCurve overload.
        /// </summary>
        Boolean _CurveActions.BuildCurveForRange(System.String uri, System.String startDate, System.String endDate, System.String reason)
        {
            return BuildCurve(uri, startDate, endDate, reason);
        }

        public System.Boolean BuildCurve(System.String uri, System.String startDate, System.String endDate, System.String reason)
        {
            ClearException();
            try
            {
                // Calls the proxy's range member for a single uri; the three-argument BuildCurve
                // below calls the single-date member.
                Service.BuildCurveForRange(uri, startDate, endDate, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean BuildCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.DateTime ondate, System.String reason)
        {
            // Formats the single date with dd-MM-yyyy and forwards to the string overload.
            return BuildCurves(uris, ondate.ToString("dd-MM-yyyy"), reason);
        }

        /// <summary>
        /// COM entry point forwarding the StringCollection and date text to the public single-date
        /// overload.
        /// </summary>
        Boolean _CurveActions.BuildCurves(ObteTo.Gdm.Base.StringCollection uris, System.String ondate, System.String reason)
        {
            return BuildCurves(uris, ondate, reason);
        }

        public System.Boolean BuildCurves(System.Collections.Generic.IEnumerable<System.String> uris, System.String ondate, System.String reason)
        {
            ClearException();
            try
            {
                // Builds all given curves for one date in a single proxy call.
                Service.BuildCurves(uris.AsArray(), ondate, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean BuildCurve(System.String uri, System.DateTime ondate, System.String reason)
        {
            // Formats the date with dd-MM-yyyy and forwards to the string overload below.
            return BuildCurve(uri, ondate.ToString("dd-MM-yyyy"), reason);
        }

        public System.Boolean BuildCurve(System.String uri, System.String ondate, System.String reason)
        {
            ClearException();
            try
            {
                // Builds one curve for one date with a reason; true only if the proxy call
                // returned.
                Service.BuildCurve(uri, ondate, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.DebugRuleExecution DebugCurveDefinition(ObteTo.Gcb.API.CurveDefinition definition, ObteTo.Gcb.API.TestCase testCase)
        {
            ClearException();
            try
            {
                // Returns the proxy's debug trace for running the definition against the test
                // case, or null on failure.
                return Service.DebugCurveDefinition(definition, testCase);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.RulePackageInfos GetAllRulePackageVersionInfos(System.String uri)
        {
            ClearException();
            try
            {
                // Version infos for one rule package, wrapped in RulePackageInfos.
                return new ObteTo.Gcb.API.RulePackageInfos(Service.GetAllRulePackageVersionInfos(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.RulePackageInfos();
            }
        }

        public ObteTo.Gcb.API.RulePackage GetRulePackageVersion(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // The version number is sent unchanged; a null return means the call threw.
                return Service.GetRulePackageVersion(uri, version);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteRulePackageVersions(System.String uri, ObteTo.Gdm.Base.Int32Collection versions, System.String reason)
        {
            return DeleteRulePackageVersions(uri, versions, reason);
        }

        public System.Boolean DeleteRulePackageVersions(System.String uri, System.Collections.Generic.IEnumerable<System.Int32> versions, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes the listed versions of one rule package in a single call, with a reason.
                Service.DeleteRulePackageVersions(uri, versions.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.String GetRulePackageDocumentation(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the package's documentation text, or null on failure.
                return Service.GetRulePackageDocumentation(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean SetRulePackageDocumentation(System.String uri, System.String documentation)
        {
            ClearException();
            try
            {
                // The documentation text is sent to the server as given; true means the call
                // returned.
                Service.SetRulePackageDocumentation(uri, documentation);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.RulePackageInfos GetAllRulePackageInfos()
        {
            ClearException();
            try
            {
                // Info records for every rule package, wrapped in RulePackageInfos.
                return new ObteTo.Gcb.API.RulePackageInfos(Service.GetAllRulePackageInfos());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.RulePackageInfos();
            }
        }

        public ObteTo.Gcb.API.RulePackages GetAllRulePackages()
        {
            ClearException();
            try
            {
                // Every rule package in full, wrapped in RulePackages.
                return new ObteTo.Gcb.API.RulePackages(Service.GetAllRulePackages());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.RulePackages();
            }
        }

        ObteTo.Gcb.API.RulePackages _CurveActions.GetRulePackages(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetRulePackages(uris);
        }

        public ObteTo.Gcb.API.RulePackages GetRulePackages(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // Calls the proxy's GetRulePackagesForUris, which the public name shortens.
                return new ObteTo.Gcb.API.RulePackages(Service.GetRulePackagesForUris(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.RulePackages();
            }
        }

        public ObteTo.Gcb.API.RuleErrors CompileRulePackage(ObteTo.Gcb.API.RulePackage rulePackage)
        {
            ClearException();
            try
            {
                // Wraps the compile errors in RuleErrors. On failure an empty RuleErrors is
                // returned too, so an empty result means no errors only when Exception is unset.
                return new ObteTo.Gcb.API.RuleErrors(Service.CompileRulePackage(rulePackage));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.RuleErrors();
            }
        }

        public ObteTo.Gcb.API.DebugRuleExecution DebugRulePackage(ObteTo.Gcb.API.RulePackage rulePackage, ObteTo.Gcb.API.TestCase testCase)
        {
            ClearException();
            try
            {
                // Returns the proxy's debug trace for the package run against the test case, or
                // null on failure.
                return Service.DebugRulePackage(rulePackage, testCase);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean RevertRulePackage(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // Passes uri and version to the proxy's RevertRulePackage; RollbackRulePackage
                // below takes the same arguments and calls a separate proxy member.
                Service.RevertRulePackage(uri, version);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean RollbackRulePackage(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                Service.RollbackRulePackage(uri, version);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean SetRulePackageVersionState(System.String uri, System.Int32 version, System.Int32 state)
        {
            ClearException();
            try
            {
                // The state integer goes to the server unchanged, as in the script and curve
                // definition forms.
                Service.SetRulePackageVersionState(uri, version, state);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean LockRule(System.String uri)
        {
            ClearException();
            try
            {
                // Passes the uri to the proxy's LockRule; UnlockRule below does the same with its
                // own proxy member.
                Service.LockRule(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UnlockRule(System.String uri)
        {
            ClearException();
            try
            {
                Service.UnlockRule(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.RulePackage GetLatestRulePackage(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the proxy's GetLatestRulePackage result, separate from GetRulePackage,
                // which calls a different proxy member.
                return Service.GetLatestRulePackage(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.RulePackage GetRulePackage(System.String uri)
        {
            ClearException();
            try
            {
                return Service.GetRulePackage(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteRulePackages(ObteTo.Gdm.Base.StringCollection uris, System.String reason)
        {
            return DeleteRulePackages(uris, reason);
        }

        public System.Boolean DeleteRulePackages(System.Collections.Generic.IEnumerable<System.String> uris, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes the listed packages in one call, carrying the reason.
                Service.DeleteRulePackages(uris.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteRulePackage(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                Service.DeleteRulePackage(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Creation shares UpdateRulePackage, so the caller receives the server's copy of a new
        /// package the same way as for an edit.
        /// </summary>
        public System.Boolean CreateRulePackage(ref ObteTo.Gcb.API.RulePackage rulePackage)
        {
            return UpdateRulePackage(ref rulePackage);
        }

        public System.Boolean UpdateRulePackage(ref ObteTo.Gcb.API.RulePackage rulePackage)
        {
            ClearException();
            try
            {
                // Replaces the caller's package only after the proxy returns; a failure leaves it
                // unchanged.
                rulePackage = Service.UpdateRulePackage(rulePackage);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.CurveFolders GetAllCurveFolders()
        {
            ClearException();
            try
            {
                // Every curve folder, wrapped in CurveFolders; failure gives an empty collection.
                return new ObteTo.Gcb.API.CurveFolders(Service.GetAllCurveFolders());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveFolders();
            }
        }

        public ObteTo.Gcb.API.CurveFolders GetUserCurveFolders()
        {
            ClearException();
            try
            {
                // Calls the proxy's GetUserCurveFolders, a separate member from the all-folders
                // call above.
                return new ObteTo.Gcb.API.CurveFolders(Service.GetUserCurveFolders());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveFolders();
            }
        }

        public ObteTo.Gcb.API.CurveFolder GetCurveFolder(System.String uri)
        {
            ClearException();
            try
            {
                // Returns one folder, or null on failure.
                return Service.GetCurveFolder(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteCurveFolder(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes one folder with a reason; true only if the proxy call returned.
                Service.DeleteCurveFolder(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateCurveFolder(ref ObteTo.Gcb.API.CurveFolder folder)
        {
            // Creation shares UpdateCurveFolder and its ref contract.
            return UpdateCurveFolder(ref folder);
        }

        public System.Boolean UpdateCurveFolder(ref ObteTo.Gcb.API.CurveFolder folder)
        {
            ClearException();
            try
            {
                folder = Service.UpdateCurveFolder(folder);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean ForceCurveSnapshotForGroup(System.String uri)
        {
            ClearException();
            try
            {
                // Group-wide snapshot trigger, taking a group uri instead of a curve uri.
                Service.ForceCurveSnapshotForGroup(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteSnapshotsForGroup(System.String uri, System.Int32 qty, System.String reason, System.Boolean includeLive)
        {
            ClearException();
            try
            {
                // Quantity, reason and the includeLive flag are passed straight to the server;
                // nothing here limits qty.
                Service.DeleteSnapshotsForGroup(uri, qty, reason, includeLive);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean ApproveGroup(System.String uri, System.DateTime ondate, System.String message)
        {
            // Formats the date with dd-MM-yyyy and forwards to the string overload; the unapprove,
            // lock and unlock group methods below use the same pair of overloads.
            return ApproveGroup(uri, ondate.ToString("dd-MM-yyyy"), message);
        }

        public System.Boolean ApproveGroup(System.String uri, System.String ondate, System.String message)
        {
            ClearException();
            try
            {
                // Approves the group for the date text with a message; true only if the proxy call
                // returned.
                Service.ApproveGroup(uri, ondate, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UnapproveGroup(System.String uri, System.DateTime ondate, System.String message)
        {
            return UnapproveGroup(uri, ondate.ToString("dd-MM-yyyy"), message);
        }

        public System.Boolean UnapproveGroup(System.String uri, System.String ondate, System.String message)
        {
            ClearException();
            try
            {
                // Reverses group approval for the date text; success means only that the proxy
                // returned.
                Service.UnapproveGroup(uri, ondate, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean LockGroup(System.String uri, System.DateTime ondate, System.String message)
        {
            return LockGroup(uri, ondate.ToString("dd-MM-yyyy"), message);
        }

        public System.Boolean LockGroup(System.String uri, System.String ondate, System.String message)
        {
            ClearException();
            try
            {
                // Locks the group for the date text, carrying the message.
                Service.LockGroup(uri, ondate, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UnlockGroup(System.String uri, System.DateTime ondate, System.String message)
        {
            return UnlockGroup(uri, ondate.ToString("dd-MM-yyyy"), message);
        }

        public System.Boolean UnlockGroup(System.String uri, System.String ondate, System.String message)
        {
            ClearException();
            try
            {
                // Unlocks the group for the date text, carrying the message.
                Service.UnlockGroup(uri, ondate, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point passing the date as text straight to the public string overload.
        /// </summary>
        Boolean _CurveActions.TriggerFinalisers(ObteTo.Gdm.Base.StringCollection uris, System.String ondate)
        {
            return TriggerFinalisers(uris, ondate);
        }

        public System.Boolean TriggerFinalisers(System.Collections.Generic.IEnumerable<System.String> uris, System.DateTime ondate)
        {
            // Formats the date with dd-MM-yyyy and forwards to the string overload.
            return TriggerFinalisers(uris, ondate.ToString("dd-MM-yyyy"));
        }

        public System.Boolean TriggerFinalisers(System.Collections.Generic.IEnumerable<System.String> uris, System.String ondate)
        {
            ClearException();
            try
            {
                // Triggers finalisers for all listed uris on one date in a single call.
                Service.TriggerFinalisers(uris.AsArray(), ondate);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.CurveGroupStatuses GetAllGroupStatuses()
        {
            // Passes a null date string, so the proxy receives null for ondate; the cast names the
            // string overload as the target.
            return GetAllGroupStatuses((System.String)null);
        }

        public ObteTo.Gcb.API.CurveGroupStatuses GetAllGroupStatuses(System.DateTime ondate)
        {
            // Formats the date with dd-MM-yyyy before forwarding.
            return GetAllGroupStatuses(ondate.ToString("dd-MM-yyyy"));
        }

        public ObteTo.Gcb.API.CurveGroupStatuses GetAllGroupStatuses(System.String ondate)
        {
            ClearException();
            try
            {
                // Wraps the statuses in CurveGroupStatuses; failure gives an empty collection.
                return new ObteTo.Gcb.API.CurveGroupStatuses(Service.GetAllGroupStatuses(ondate));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveGroupStatuses();
            }
        }

        public ObteTo.Gcb.API.CurveGroupStatus GetGroupStatus(System.String uri)
        {
            // Forwards a null date string to the three-argument overload.
            return GetGroupStatus(uri, (System.String)null);
        }

        public ObteTo.Gcb.API.CurveGroupStatus GetGroupStatus(System.String uri, System.DateTime ondate)
        {
            // Formats the date with dd-MM-yyyy before forwarding.
            return GetGroupStatus(uri, ondate.ToString("dd-MM-yyyy"));
        }

        public ObteTo.Gcb.API.CurveGroupStatus GetGroupStatus(System.String uri, System.String ondate)
        {
            ClearException();
            try
            {
                // Returns one group's status for the date text, which may be null when reached
                // from the one-argument overload.
                return Service.GetGroupStatus(uri, ondate);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.CurveGroups GetAllGroups()
        {
            ClearException();
            try
            {
                // Every curve group, wrapped in CurveGroups.
                return new ObteTo.Gcb.API.CurveGroups(Service.GetAllGroups());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveGroups();
            }
        }

        public ObteTo.Gcb.API.CurveGroup GetGroup(System.String uri)
        {
            ClearException();
            try
            {
                // Returns one group, or null on failure.
                return Service.GetGroup(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteGroup(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes one group with a reason.
                Service.DeleteGroup(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateGroup(ref ObteTo.Gcb.API.CurveGroup group)
        {
            // Creation shares UpdateGroup, so the caller's group is replaced by the server's copy
            // on success.
            return UpdateGroup(ref group);
        }

        public System.Boolean UpdateGroup(ref ObteTo.Gcb.API.CurveGroup group)
        {
            ClearException();
            try
            {
                group = Service.UpdateGroup(group);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetCurveHierarchy()
        {
            ClearException();
            try
            {
                // Returns the proxy's hierarchy strings in a StringCollection; failure gives an
                // empty one.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetCurveHierarchy());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public System.Boolean ApproveCurve(System.String uri, System.String message)
        {
            ClearException();
            try
            {
                // Curve-level approval takes only uri and message, unlike the group form, which
                // also takes a date.
                Service.ApproveCurve(uri, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UnapproveCurve(System.String uri, System.String message)
        {
            ClearException();
            try
            {
                // Undoes curve approval; same argument shape as ApproveCurve.
                Service.UnapproveCurve(uri, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean LockCurve(System.String uri, System.String message)
        {
            ClearException();
            try
            {
                // Locks one curve with a message; no date is involved at curve level.
                Service.LockCurve(uri, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UnlockCurve(System.String uri, System.String message)
        {
            ClearException();
            try
            {
                // Unlocks one curve with a message.
                Service.UnlockCurve(uri, message);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.CurveDefinitionInfos GetAllCurveDefinitionVersionInfos(System.String uri)
        {
            ClearException();
            try
            {
                // Version infos for one curve definition, wrapped in CurveDefinitionInfos.
                return new ObteTo.Gcb.API.CurveDefinitionInfos(Service.GetAllCurveDefinitionVersionInfos(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveDefinitionInfos();
            }
        }

        /// <summary>
        /// COM member GetForwardContractsForDefinition maps onto the public GetForwardContracts
        /// with a date string.
        /// </summary>
        ObteTo.Gcb.API.ForwardContracts _CurveActions.GetForwardContractsForDefinition(System.String uri, System.String onDate)
        {
            return GetForwardContracts(uri, onDate);
        }

        public ObteTo.Gcb.API.ForwardContracts GetForwardContracts(System.String uri, System.DateTime onDate)
        {
            // Formats the date with dd-MM-yyyy and forwards to the string overload.
            return GetForwardContracts(uri, onDate.ToString("dd-MM-yyyy"));
        }

        public ObteTo.Gcb.API.ForwardContracts GetForwardContracts(System.String uri, System.String onDate)
        {
            ClearException();
            try
            {
                // Wraps the forward contracts for the definition on that date; failure gives an
                // empty ForwardContracts.
                return new ObteTo.Gcb.API.ForwardContracts(Service.GetForwardContractsForDefinition(uri, onDate));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ForwardContracts();
            }
        }

        public ObteTo.Gcb.API.CurveDefinition GetCurveDefinitionVersion(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // Returns one numbered version of the definition, or null on failure.
                return Service.GetCurveDefinitionVersion(uri, version);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        Boolean _CurveActions.DeleteCurveDefinitionVersions(System.String uri, ObteTo.Gdm.Base.Int32Collection versions, System.String reason)
        {
            return DeleteCurveDefinitionVersions(uri, versions, reason);
        }

        public System.Boolean DeleteCurveDefinitionVersions(System.String uri, System.Collections.Generic.IEnumerable<System.Int32> versions, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes the listed versions of one definition in a single call, with a reason.
                Service.DeleteCurveDefinitionVersions(uri, versions.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.String GetCurveDocumentation(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the curve's documentation text, or null on failure.
                return Service.GetCurveDocumentation(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean SetCurveDocumentation(System.String uri, System.String documentation)
        {
            ClearException();
            try
            {
                // Sends the documentation text unchanged; true means the call returned.
                Service.SetCurveDocumentation(uri, documentation);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.CurveDefinitionInfos GetAllCurveDefinitionInfos()
        {
            ClearException();
            try
            {
                // Info records for every curve definition.
                return new ObteTo.Gcb.API.CurveDefinitionInfos(Service.GetAllCurveDefinitionInfos());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveDefinitionInfos();
            }
        }

        public ObteTo.Gcb.API.CurveDefinitions SearchCurveDefinitions(System.String expression)
        {
            ClearException();
            try
            {
                // The search expression is sent as raw text; its syntax is defined by the server.
                // Failure gives an empty CurveDefinitions.
                return new ObteTo.Gcb.API.CurveDefinitions(Service.SearchCurveDefinitions(expression));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveDefinitions();
            }
        }

        public ObteTo.Gcb.API.CurveDefinitions GetAllCurveDefinitions()
        {
            ClearException();
            try
            {
                // Every curve definition in full.
                return new ObteTo.Gcb.API.CurveDefinitions(Service.GetAllCurveDefinitions());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveDefinitions();
            }
        }

        ObteTo.Gcb.API.CurveDefinitions _CurveActions.GetCurveDefinitions(ObteTo.Gdm.Base.StringCollection uris)
        {
            return GetCurveDefinitions(uris);
        }

        public ObteTo.Gcb.API.CurveDefinitions GetCurveDefinitions(System.Collections.Generic.IEnumerable<System.String> uris)
        {
            ClearException();
            try
            {
                // Calls the proxy's GetCurveDefinitionsForUris for the given uris.
                return new ObteTo.Gcb.API.CurveDefinitions(Service.GetCurveDefinitionsForUris(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.CurveDefinitions();
            }
        }

        public ObteTo.Gcb.API.CurveDefinition GetLatestCurveDefinition(System.String uri)
        {
            ClearException();
            try
            {
                // Returns the proxy's GetLatestCurveDefinition result, separate from
                // GetCurveDefinition below, which calls a different proxy member.
                return Service.GetLatestCurveDefinition(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.CurveDefinition GetCurveDefinition(System.String uri)
        {
            ClearException();
            try
            {
                return Service.GetCurveDefinition(uri);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean SetCurveDefinitionVersionState(System.String uri, System.Int32 version, System.Int32 state)
        {
            ClearException();
            try
            {
                // The state integer is passed through unchanged, as in the script and rule package
                // forms.
                Service.SetCurveDefinitionVersionState(uri, version, state);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean RollbackCurveDefinition(System.String uri, System.Int32 version)
        {
            ClearException();
            try
            {
                // Sends uri and version to the proxy's RollbackCurveDefinition.
                Service.RollbackCurveDefinition(uri, version);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        Boolean _CurveActions.DeleteCurveDefinitions(ObteTo.Gdm.Base.StringCollection uris, System.String reason)
        {
            return DeleteCurveDefinitions(uris, reason);
        }

        public System.Boolean DeleteCurveDefinitions(System.Collections.Generic.IEnumerable<System.String> uris, System.String reason)
        {
            ClearException();
            try
            {
                // Deletes the listed definitions in one call, carrying the reason.
                Service.DeleteCurveDefinitions(uris.AsArray(), reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteCurveDefinition(System.String uri, System.String reason)
        {
            ClearException();
            try
            {
                // Single-item form of DeleteCurveDefinitions.
                Service.DeleteCurveDefinition(uri, reason);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateCurveDefinitions(ref ObteTo.Gcb.API.CurveDefinitions definitions)
        {
            ClearException();
            try
            {
                // Replaces the caller's collection with the server's returned definitions, only
                // after the call succeeds.
                definitions = new ObteTo.Gcb.API.CurveDefinitions(Service.UpdateCurveDefinitions(definitions.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateCurveDefinitions(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.CurveDefinition> definitions)
        {
            ClearException();
            try
            {
                // The returned definitions are dropped; use the ref overload to receive the
                // server's copy.
                Service.UpdateCurveDefinitions(definitions.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateCurveDefinition(ref ObteTo.Gcb.API.CurveDefinition definition)
        {
            // Creation shares UpdateCurveDefinition and its ref contract.
            return UpdateCurveDefinition(ref definition);
        }

        public System.Boolean UpdateCurveDefinition(ref ObteTo.Gcb.API.CurveDefinition definition)
        {
            ClearException();
            try
            {
                // On failure the caller's definition stays as passed.
                definition = Service.UpdateCurveDefinition(definition);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Overrides the base member so the version text comes from this class's proxy, with the
        /// same catch-and-null fallback as the other calls.
        /// </summary>
        public override System.String GetBuildVersion()
        {
            ClearException();
            try
            {
                return Service.GetBuildVersion();
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.ProductFolders GetProductFolders(System.String source)
        {
            // Forwards a null folderId, so the proxy receives null for it.
            return GetProductFolders(source, null);
        }

        public ObteTo.Gcb.API.ProductFolders GetProductFolders(System.String source, System.String folderId)
        {
            // Sets Exception to null directly instead of calling ClearException, as several
            // product, finaliser log and audit methods below also do.
            Exception = null;
            try
            {
                // Wraps the folders for the source and folder id in ProductFolders; failure gives
                // an empty collection.
                return new ObteTo.Gcb.API.ProductFolders(Service.GetProductFolders(source, folderId));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ProductFolders();
            }
        }

        public ObteTo.Gcb.API.ProductSearchResults GetProducts(System.String source, ObteTo.Gcb.API.ProductSearchCriteria criteria, System.Int32 page, System.Int32 pageSize)
        {
            Exception = null;
            try
            {
                // Returns the proxy's result object directly; on failure a new empty
                // ProductSearchResults is returned rather than null.
                return Service.GetProducts(source, criteria, page, pageSize);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ProductSearchResults();
            }
        }

        public ObteTo.Gcb.API.ContractData GetLatestContractData(System.String product, System.String profile)
        {
            // Uses DateTime.Today, the local machine's date, formatted as dd-MM-yyyy, so the
            // answer depends on the client's clock and time zone.
            return GetLatestContractData(product, profile, System.DateTime.Today.ToString("dd-MM-yyyy"));
        }

        public ObteTo.Gcb.API.ContractData GetLatestContractData(System.String product, System.String profile, System.String ondate)
        {
            ClearException();
            try
            {
                // Calls the proxy's GetLatestContractDataForProduct with product, profile and date
                // text.
                return Service.GetLatestContractDataForProduct(product, profile, ondate);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetProductSources()
        {
            Exception = null;
            try
            {
                // Returns the product source names in a StringCollection; failure gives an empty
                // one.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetProductSources());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetProductFilters(System.String source)
        {
            Exception = null;
            try
            {
                // Filters for one source, from the proxy's GetProductFiltersForSource.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetProductFiltersForSource(source));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetProductFilters()
        {
            Exception = null;
            try
            {
                // Filters without a source argument, from the proxy's own GetProductFilters.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetProductFilters());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        /// <summary>
        /// Paged search that takes page, page size and FetchSize from criteria and returns a
        /// SearchResult; the plain overloads below return one page and the count as separate calls.
        /// </summary>
        public ObteTo.Gdm.Base.SearchResult<ObteTo.Gcb.API.ProductInfos> SearchProducts(ObteTo.Gdm.Base.SearchCriteria<ObteTo.Gcb.API.ProductSearchCriteria> criteria)
        {
            ClearException();
            try
            {
                // The total count is fetched only when FetchSize is set or on the first page,
                // which saves a count query on every later page. Both delegates call the service
                // directly, so an error in either reaches the catch here and stays in Exception.
                return SearchResult<ObteTo.Gcb.API.ProductInfos>.Execute(() => Service.SearchProductsCount(criteria.Criteria), () => new ObteTo.Gcb.API.ProductInfos(Service.SearchProducts(criteria.Criteria, criteria.Page, criteria.PageSize)), criteria.FetchSize || criteria.Page == 1);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Failure returns a SearchResult wrapping an empty ProductInfos rather than null.
                return new SearchResult<ObteTo.Gcb.API.ProductInfos>(new ObteTo.Gcb.API.ProductInfos());
            }
        }

        public ObteTo.Gcb.API.ProductInfos SearchProducts(ObteTo.Gcb.API.ProductSearchCriteria criteria, System.Int32 page, System.Int32 pageSize)
        {
            Exception = null;
            try
            {
                // Page and page size are sent unchanged; no bounds check here.
                return new ObteTo.Gcb.API.ProductInfos(Service.SearchProducts(criteria, page, pageSize));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ProductInfos();
            }
        }

        public System.Int32 SearchProductsCount(ObteTo.Gcb.API.ProductSearchCriteria criteria)
        {
            Exception = null;
            try
            {
                // Returns the match count; a failed call returns 0, which reads the same as no
                // matches unless Exception is checked.
                return Service.SearchProductsCount(criteria);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return 0;
            }
        }

        /// <summary>
        /// COM entry point forwarding the StringCollection, date text and options to the string
        /// overload.
        /// </summary>
        ObteTo.Gcb.API.CurveMatrix _CurveActions.GetCombinedContractDatas(ObteTo.Gdm.Base.StringCollection uris, System.String ondate, System.String options)
        {
            return GetCombinedContractDatas(uris, ondate, options);
        }

        public ObteTo.Gcb.API.CurveMatrix GetCombinedContractDatas(System.Collections.Generic.IEnumerable<System.String> uris, System.DateTime ondate, System.String options)
        {
            // Formats the date with dd-MM-yyyy before forwarding.
            return GetCombinedContractDatas(uris, ondate.ToString("dd-MM-yyyy"), options);
        }

        public ObteTo.Gcb.API.CurveMatrix GetCombinedContractDatas(System.Collections.Generic.IEnumerable<System.String> uris, System.String ondate, System.String options)
        {
            ClearException();
            try
            {
                // Returns the combined contract data matrix, or null on failure.
                return Service.GetCombinedContractDatas(uris.AsArray(), ondate, options);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gdm.Base.DateCollection GetContractOnDates(System.String product, System.String profile)
        {
            ClearException();
            try
            {
                // Builds the contract on-dates with CoreGlobals.DefaultCulture, as the curve and
                // shape forms do.
                return new ObteTo.Gdm.Base.DateCollection(Service.GetContractOnDates(product, profile), CoreGlobals.DefaultCulture);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.DateCollection();
            }
        }

        public ObteTo.Gcb.API.Product GetProduct(System.String product)
        {
            ClearException();
            try
            {
                // Returns one product, or null on failure.
                return Service.GetProduct(product);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.CurveMatrix GetCombinedDatas(System.String product, System.String profile, System.String startOndate, System.String endOndate, System.String options)
        {
            ClearException();
            try
            {
                // The start and end dates are raw strings sent unchanged; unlike the DateTime
                // overloads elsewhere, no formatting is applied here.
                return Service.GetCombinedDatasForProduct(product, profile, startOndate, endOndate, options);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.ContractDataInfos GetContractDataInfos(System.String product, System.String profile, System.String startOndate, System.String endOndate)
        {
            ClearException();
            try
            {
                // Contract data infos between the two date strings, wrapped in ContractDataInfos.
                return new ObteTo.Gcb.API.ContractDataInfos(Service.GetContractDataInfosForProduct(product, profile, startOndate, endOndate));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ContractDataInfos();
            }
        }

        public ObteTo.Gcb.API.ContractDataSeries GetContractDataSeries(System.String product, System.String profile)
        {
            ClearException();
            try
            {
                // Returns the proxy's series object directly, or null on failure.
                return Service.GetContractDataSeriesForProduct(product, profile);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.ContractData GetContractData(System.String product, System.String profile)
        {
            // Forwards a null ondate, so the proxy receives null for the date.
            return GetContractData(product, profile, null);
        }

        public ObteTo.Gcb.API.ContractData GetContractData(System.String product, System.String profile, System.String ondate)
        {
            ClearException();
            try
            {
                // Calls the proxy's GetContractDataForProduct with the date text, which may be
                // null.
                return Service.GetContractDataForProduct(product, profile, ondate);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public ObteTo.Gcb.API.ProfileInfos GetProfiles(System.String product)
        {
            ClearException();
            try
            {
                // Profiles for one product, wrapped in ProfileInfos.
                return new ObteTo.Gcb.API.ProfileInfos(Service.GetProfilesForProduct(product));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ProfileInfos();
            }
        }

        public ObteTo.Gcb.API.Products GetAllProducts()
        {
            ClearException();
            try
            {
                // Every product, wrapped in Products.
                return new ObteTo.Gcb.API.Products(Service.GetAllProducts());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.Products();
            }
        }

        Boolean _CurveActions.DeleteProducts(ObteTo.Gdm.Base.StringCollection products)
        {
            return DeleteProducts(products);
        }

        public System.Boolean DeleteProducts(System.Collections.Generic.IEnumerable<System.String> products)
        {
            ClearException();
            try
            {
                // Deletes all listed products in one call; no reason argument is taken here,
                // unlike the curve deletes.
                Service.DeleteProducts(products.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteProduct(System.String product)
        {
            ClearException();
            try
            {
                // Single-product form of DeleteProducts.
                Service.DeleteProduct(product);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        Boolean _CurveActions.DeleteContractDatas(System.String product, System.String profile, ObteTo.Gdm.Base.StringCollection ondates)
        {
            return DeleteContractDatas(product, profile, ondates);
        }

        public System.Boolean DeleteContractDatas(System.String product, System.String profile, System.Collections.Generic.IEnumerable<System.String> ondates)
        {
            ClearException();
            try
            {
                // The on-date strings are sent as an array, unchanged, to the proxy's
                // DeleteContractDatasForProduct.
                Service.DeleteContractDatasForProduct(product, profile, ondates.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        Boolean _CurveActions.DeleteContractSeriesDataForProduct(System.String product, System.String profile, System.String start, System.String end)
        {
            return DeleteContractSeriesDataForProduct(product, profile, start, end);
        }

        /// <summary>
        /// Deletes contract series data between start and end, passed as raw strings.
        /// </summary>
        public System.Boolean DeleteContractSeriesDataForProduct(System.String product, System.String profile, System.String start, System.String end)
        {
            ClearException();
            try
            {
                Service.DeleteContractSeriesDataForProduct(product, profile, start, end);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean DeleteContractData(System.String product, System.String profile)
        {
            // Forwards a null ondate to the three-argument overload.
            return DeleteContractData(product, profile, null);
        }

        public System.Boolean DeleteContractData(System.String product, System.String profile, System.String ondate)
        {
            ClearException();
            try
            {
                // Sends product, profile and the date text, which may be null, to the proxy's
                // DeleteContractDataForProduct.
                Service.DeleteContractDataForProduct(product, profile, ondate);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateProducts(ref ObteTo.Gcb.API.Products products)
        {
            ClearException();
            try
            {
                // Replaces the caller's Products with the server's returned array only after the
                // call succeeds.
                products = new ObteTo.Gcb.API.Products(Service.UpdateProducts(products.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateProducts(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.Product> products)
        {
            ClearException();
            try
            {
                // The proxy's returned products are discarded here.
                Service.UpdateProducts(products.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateProduct(ref ObteTo.Gcb.API.Product product)
        {
            ClearException();
            try
            {
                // On success the caller's product becomes the server's copy; on failure it is left
                // as passed.
                product = Service.UpdateProduct(product);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateContractDataSeries(ref ObteTo.Gcb.API.ContractDataSeries series)
        {
            ClearException();
            try
            {
                // The series is replaced by the server's returned object only when the proxy
                // returns.
                series = Service.UpdateContractDataSeries(series);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateContractDatas(ref ObteTo.Gcb.API.ContractDatas contracts)
        {
            ClearException();
            try
            {
                // Same ref contract as UpdateProducts, for contract data.
                contracts = new ObteTo.Gcb.API.ContractDatas(Service.UpdateContractDatas(contracts.ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateContractDatas(System.Collections.Generic.IEnumerable<ObteTo.Gcb.API.ContractData> contracts)
        {
            ClearException();
            try
            {
                // Returned contract data is discarded; use the ref overload to receive it.
                Service.UpdateContractDatas(contracts.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean UpdateContractData(ref ObteTo.Gcb.API.ContractData contract)
        {
            ClearException();
            try
            {
                // On failure the caller's contract stays as passed.
                contract = Service.UpdateContractData(contract);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gcb.API.FinaliserLogs GetFinaliserLogs(ObteTo.Gcb.API.FinaliserLogFilter criteria, System.Int32 page)
        {
            Exception = null;
            try
            {
                // Finaliser logs for one page of the filter, wrapped in FinaliserLogs; failure
                // gives an empty collection.
                return new ObteTo.Gcb.API.FinaliserLogs(Service.GetFinaliserLogs(criteria, page));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.FinaliserLogs();
            }
        }

        public ObteTo.Gdm.Base.SearchResult<ObteTo.Gcb.API.AuditLogs> SearchAudit(ObteTo.Gdm.Base.SearchCriteria<ObteTo.Gcb.API.AuditLogFilter> criteria)
        {
            ClearException();
            try
            {
                // Same paging pattern as SearchProducts: the count runs only on page 1 or when
                // FetchSize is set, and an error in either call reaches the catch here.
                return SearchResult<ObteTo.Gcb.API.AuditLogs>.Execute(() => Service.SearchAuditCount(criteria.Criteria), () => new ObteTo.Gcb.API.AuditLogs(Service.SearchAudit(criteria.Criteria, criteria.Page, criteria.PageSize)), criteria.FetchSize || criteria.Page == 1);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Failure returns a SearchResult wrapping an empty AuditLogs rather than null.
                return new SearchResult<ObteTo.Gcb.API.AuditLogs>(new ObteTo.Gcb.API.AuditLogs());
            }
        }

        public ObteTo.Gcb.API.AuditLogs SearchAudit(ObteTo.Gcb.API.AuditLogFilter criteria, System.Int32 page, System.Int32 pageSize)
        {
            Exception = null;
            try
            {
                // One page of audit entries; page and page size pass through unchanged.
                return new ObteTo.Gcb.API.AuditLogs(Service.SearchAudit(criteria, page, pageSize));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.AuditLogs();
            }
        }

        public System.Int32 SearchAuditCount(ObteTo.Gcb.API.AuditLogFilter criteria)
        {
            Exception = null;
            try
            {
                // Returns the audit match count, or 0 on failure, so a zero needs a check of
                // Exception.
                return Service.SearchAuditCount(criteria);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return 0;
            }
        }

        public ObteTo.Gcb.API.ServiceInfos GetAllServices()
        {
            ClearException();
            try
            {
                // Every service info record, wrapped in ServiceInfos.
                return new ObteTo.Gcb.API.ServiceInfos(Service.GetAllServices());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.ServiceInfos();
            }
        }

        public ObteTo.Gcb.API.FinaliserProfiles GetAllFinaliserProfiles()
        {
            ClearException();
            try
            {
                // Every finaliser profile, wrapped in FinaliserProfiles.
                return new ObteTo.Gcb.API.FinaliserProfiles(Service.GetAllFinaliserProfiles());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.FinaliserProfiles();
            }
        }

        public ObteTo.Gcb.API.FinaliserProfile GetFinaliserProfile(System.String code)
        {
            ClearException();
            try
            {
                // Looks the profile up by its code; null on failure.
                return Service.GetFinaliserProfile(code);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteFinaliserProfile(System.String code)
        {
            ClearException();
            try
            {
                // Deletes one profile by code; no reason argument is taken.
                Service.DeleteFinaliserProfile(code);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateFinaliserProfile(ref ObteTo.Gcb.API.FinaliserProfile profile)
        {
            // Creation shares UpdateFinaliserProfile and its ref contract.
            return UpdateFinaliserProfile(ref profile);
        }

        public System.Boolean UpdateFinaliserProfile(ref ObteTo.Gcb.API.FinaliserProfile profile)
        {
            ClearException();
            try
            {
                // The caller's profile becomes the server's copy only after the proxy returns.
                profile = Service.UpdateFinaliserProfile(profile);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gdm.API.CalendarTypes GetAllCalendarTypes()
        {
            ClearException();
            try
            {
                // Every calendar type, wrapped in the Gdm CalendarTypes collection.
                return new ObteTo.Gdm.API.CalendarTypes(Service.GetAllCalendarTypes());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.API.CalendarTypes();
            }
        }

        public ObteTo.Gdm.API.CalendarType GetCalendarType(System.String code)
        {
            ClearException();
            try
            {
                // Returns one calendar type by code, or null on failure.
                return Service.GetCalendarType(code);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteCalendarType(System.String code)
        {
            ClearException();
            try
            {
                // Deletes one calendar type by code.
                Service.DeleteCalendarType(code);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            // Creation shares UpdateCalendarType, so the caller's object is replaced by the
            // server's copy on success.
            return UpdateCalendarType(ref type);
        }

        public System.Boolean UpdateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            ClearException();
            try
            {
                type = Service.UpdateCalendarType(type);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public ObteTo.Gdm.API.Units GetAllUnits()
        {
            ClearException();
            try
            {
                // Every unit, wrapped in the Gdm Units collection.
                return new ObteTo.Gdm.API.Units(Service.GetAllUnits());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.API.Units();
            }
        }

        public ObteTo.Gcb.API.SimpleProperties GetCompanyProperties()
        {
            ClearException();
            try
            {
                // Returns the proxy's properties object directly; on failure a new empty
                // SimpleProperties is returned instead of null.
                return Service.GetCompanyProperties();
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gcb.API.SimpleProperties();
            }
        }

        public ObteTo.Gdm.API.Unit GetUnit(System.String code)
        {
            ClearException();
            try
            {
                // Returns one unit by code, or null on failure.
                return Service.GetUnit(code);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public System.Boolean DeleteUnit(System.String code)
        {
            ClearException();
            try
            {
                // Deletes one unit by code.
                Service.DeleteUnit(code);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Boolean CreateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            // Creation shares UpdateUnit and its ref contract.
            return UpdateUnit(ref unit);
        }

        public System.Boolean UpdateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            ClearException();
            try
            {
                // The caller's unit becomes the server's copy only after the proxy returns.
                unit = Service.UpdateUnit(unit);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public System.Data.DataTable GetRolloverExpires(ObteTo.Gdm.Base.RangeUri range)
        {
            // Turns the range object into its uri text with GetUri and forwards to the string
            // overload.
            return GetRolloverExpires(range.GetUri());
        }

        /// <summary>
        /// Returns a two-column DataTable of rollover entries, each row holding the index text and
        /// its date, built from the same proxy call that GetRolloverIndexes uses.
        /// </summary>
        public System.Data.DataTable GetRolloverExpires(System.String range)
        {
            ClearException();
            // The table and its columns are built before the try, so a failure part-way through
            // the loop returns the table with the rows already added, not an empty one.
            System.Data.DataTable result = new System.Data.DataTable();
            // Column order matters: rows below are filled by position, index 0 for the Index text
            // and index 1 for the Value date.
            result.Columns.Add(new System.Data.DataColumn("Index", typeof(string)));
            result.Columns.Add(new System.Data.DataColumn("Value", typeof(DateTime)));
            try
            {
                // Each entry from GetRolloverIndexes is expected as two fields joined by a
                // semicolon, index text first and date text second.
                foreach (System.String s in Service.GetRolloverIndexes(range))
                {
                    System.String[] t = s.Split(';');
                    // Entries that do not split into exactly two parts are skipped without error:
                    // "a;b" gives a row, while "a" or "a;b;c" give none.
                    if (t.Length == 2)
                    {
                        System.Data.DataRow v = result.NewRow();
                        v[0] = t[0];
                        // The date text is parsed by CoreGlobals.ParseDateTime and cut to its
                        // Date, so any time of day is dropped; if parsing throws, the loop stops
                        // and the catch keeps the rows added so far.
                        v[1] = CoreGlobals.ParseDateTime(t[1]).Date;
                        result.Rows.Add(v);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Returns the partly filled table after storing the error, so callers must check
                // Exception before trusting the row count.
                return result;
            }
        }

        public ObteTo.Gdm.Base.DateCollection GetRolloverIndexes(ObteTo.Gdm.Base.RangeUri range)
        {
            // Turns the range object into uri text with GetUri and forwards.
            return GetRolloverIndexes(range.GetUri());
        }

        /// <summary>
        /// Uses the same semicolon-separated entries as GetRolloverExpires but keeps only the
        /// parsed dates, dropping the index text.
        /// </summary>
        public ObteTo.Gdm.Base.DateCollection GetRolloverIndexes(System.String range)
        {
            ClearException();
            try
            {
                System.String[] strings = Service.GetRolloverIndexes(range);
                ObteTo.Gdm.Base.DateCollection result = new ObteTo.Gdm.Base.DateCollection();
                // Capacity is set to the number of raw entries, which is an upper bound, since
                // malformed entries are skipped below.
                result.Capacity = strings.Length;
                foreach (System.String s in strings)
                {
                    System.String[] t = s.Split(';');
                    // Only two-part entries are kept, and the second part is parsed with the time
                    // of day dropped; an entry such as "a;b" adds one date.
                    if (t.Length == 2)
                        result.Add(CoreGlobals.ParseDateTime(t[1]).Date);
                }
                return result;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Unlike GetRolloverExpires, a failure here returns a new empty collection and
                // discards any dates parsed before the error.
                return new ObteTo.Gdm.Base.DateCollection();
            }
        }

        public ObteTo.Gdm.Base.DateCollection GetHolidayIndexes(ObteTo.Gdm.Base.RangeUri range)
        {
            // Turns the range object into uri text and forwards.
            return GetHolidayIndexes(range.GetUri());
        }

        public ObteTo.Gdm.Base.DateCollection GetHolidayIndexes(System.String range)
        {
            ClearException();
            try
            {
                // Builds the holiday dates directly from the proxy's strings with
                // CoreGlobals.DefaultCulture; no splitting is done, unlike the rollover methods.
                return new ObteTo.Gdm.Base.DateCollection(Service.GetHolidayIndexes(range), CoreGlobals.DefaultCulture);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.DateCollection();
            }
        }

        /// <summary>
        /// Builds a two-level tree from the currency strings: each distinct first field becomes a
        /// top node and each distinct third field under it a child node.
        /// </summary>
        public ObteTo.Gdm.Base.NodeItems GetAllCurrencyProviders()
        {
            ClearException();
            // The result is created before the try so that a failure while building returns the
            // nodes added so far rather than null.
            ObteTo.Gdm.Base.NodeItems result = new ObteTo.Gdm.Base.NodeItems();
            try
            {
                // Keys are compared with OrdinalIgnoreCase, so "abc" and "ABC" share one top node,
                // named after whichever spelling appears first.
                Dictionary<System.String, NodeItem> nodes = new Dictionary<System.String, NodeItem>(StringComparer.OrdinalIgnoreCase);
                // GetAllCurrencies catches its own errors, records them in Exception and returns
                // an empty collection, so a server failure leaves this tree empty with Exception
                // set, and the catch below sees only errors raised while building the tree.
                foreach (String s in GetAllCurrencies())
                {
                    // Each entry is expected as three fields separated by vertical bars; the
                    // middle field is never read.
                    String[] l = s.Split('|');
                    // Entries without exactly three fields, or whose first field is blank or
                    // whitespace, are skipped: "P|x|C" is used, "P|C" and " |x|C" are not.
                    if (l.Length == 3 && !String.IsNullOrWhiteSpace(l[0]))
                    {
                        if (!nodes.ContainsKey(l[0]))
                        {
                            // Top nodes are numbered by order of first appearance, starting at 1,
                            // because the id is the dictionary count plus one before adding.
                            NodeItem n = new ObteTo.Gdm.Base.NodeItem(nodes.Count + 1, l[0], String.Empty);
                            nodes.Add(l[0], n);
                            result.Add(n);
                        }
                        // Looks the parent up through the case-insensitive dictionary, so later
                        // entries with a different case still reach the first node made.
                        NodeItem parent = nodes[l[0]];
                        // A blank third field adds no child, and a value ChildItems.Contains
                        // already reports is skipped; new children are numbered from 1 within each
                        // parent. With "P|x|A", "p|y|B", "P|z|A", node P gets children A numbered
                        // 1 and B numbered 2.
                        if (!String.IsNullOrWhiteSpace(l[2]) && !parent.ChildItems.Contains(l[2]))
                            parent.ChildItems.Add(new ObteTo.Gdm.Base.NodeItem(parent.ChildItems.Count + 1, l[2], String.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
            }
            // Returned whether or not building failed; check Exception to know whether the tree is
            // complete.
            return result;
        }

        public ObteTo.Gdm.Base.StringCollection GetAllCurrencies()
        {
            ClearException();
            try
            {
                // Returns the raw currency strings that GetAllCurrencyProviders splits on vertical
                // bars.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetAllCurrencies());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gdm.Base.StringCollection GetAllCategories()
        {
            ClearException();
            try
            {
                // Returns the category names in a StringCollection; failure gives an empty one.
                return new ObteTo.Gdm.Base.StringCollection(Service.GetAllCategories());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ObteTo.Gdm.Base.StringCollection();
            }
        }

        public ObteTo.Gcb.API.CurveActions NewInstance()
        {
            // Delegates to the base class's generic NewInstance, typed to CurveActions; the three
            // overloads below pass a timeout, credentials or server options to the matching base
            // overload.
            return base.NewInstance<CurveActions>();
        }

        public ObteTo.Gcb.API.CurveActions NewInstance(System.Int32 timeout)
        {
            // Passes the timeout value unchanged to the base overload.
            return base.NewInstance<CurveActions>(timeout);
        }

        public ObteTo.Gcb.API.CurveActions NewInstance(System.String username, System.String password)
        {
            // Passes the username and password unchanged to the base overload.
            return base.NewInstance<CurveActions>(username, password);
        }

        public ObteTo.Gcb.API.CurveActions NewInstance(ServerOption options)
        {
            // Passes the server options unchanged to the base overload.
            return base.NewInstance<CurveActions>(options);
        }

        /// <summary>
        /// Reading this property goes through Service and so builds the proxy if none exists; it
        /// has no catch, so an error from the proxy reaches the caller instead of being stored in
        /// Exception.
        /// </summary>
        public override ObteTo.Gdm.API.ServiceInfo ServiceInfo
        {
            get
            {
                return Service.ServiceInfo;
            }
        }

        public CurveActionsService Service
        {
            get
            {
                // Builds the proxy from the current ServerUri on first access and reuses it until
                // Connect or Disconnect clears the field; the next read after that builds a new
                // proxy.
                return _Service ?? (_Service = new CurveActionsService(ServerUri));
            }
        }

        public override void Connect(ServerUri uri)
        {
            // With early binding the proxy is made at connect time. Otherwise the old one is
            // dropped and a new one is made on first use through Service.
            if (uri.EarlyBinding)
                _Service = new CurveActionsService(uri);
            else
                _Service = null;
            // base.Connect runs after the field is set, so a lazily built proxy reads ServerUri on
            // first use, after the base class has handled the new uri.
            base.Connect(uri);
        }

        public override void Disconnect()
        {
            // Disposes the proxy only if one was built; the null-conditional call makes Disconnect
            // work even when Service was never read.
            _Service?.Dispose();
            // Clearing the field means a later call through Service builds a fresh proxy instead
            // of reusing the disposed one.
            _Service = null;
            base.Disconnect();
        }

        public override void Abort()
        {
            // Aborts the proxy only if it exists, then lets the base class abort; the field is not
            // cleared, so the same proxy is reused afterwards.
            _Service?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            // Cancels pending asynchronous work for userState on the proxy, if one exists, before
            // the base class does the same.
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        protected override void SetPassword(string password)
        {
            // Passes the password to an existing proxy before the base class handles it; when no
            // proxy exists yet, only the base call runs.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        /// <summary>
        /// Parameterless constructor for COM creation; it connects to a fixed local default server
        /// uri through the string constructor.
        /// </summary>
        public CurveActions()
            : this("http://localhost:80/")
        { }

        /// <summary>
        /// Parses the text into a ServerUri and chains on.
        /// </summary>
        public CurveActions(string uri)
            : this(new ServerUri(uri))
        { }

        /// <summary>
        /// Chains to the two-argument constructor with no host.
        /// </summary>
        public CurveActions(ServerUri uri)
            : this(null, uri)
        { }

        /// <summary>
        /// Passes the host, which may be null from the other constructors, to the base class and
        /// then connects.
        /// </summary>
        public CurveActions(ServiceActions host, ServerUri uri)
            : base(host)
        {
            // Connect runs in the constructor, so every instance is connected at creation; with
            // early binding the proxy is built here, and otherwise on first Service access.
            Connect(uri);
        }
    }
}
