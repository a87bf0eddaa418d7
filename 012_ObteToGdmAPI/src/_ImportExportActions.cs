/*
 * Declares server import and export operations, together with the connection and exception members
 * that the other action interfaces also declare. Exports select data by model search criteria, a
 * uri list or a single uri. Imports take file names alone, or file names with content strings.
 * Each import form has a TransformAndImport twin, and ExportAndTransform pairs a transform uri
 * with a uri list. All twelve import and export calls return a string.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// The interface inherits IServerConnection, IException and IDisposable and redeclares their
    /// kind of members, so they show in its own member list.
    /// </summary>
    [Guid("536F0474-73E4-4DDD-B898-53BEFF3565A2")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ImportExportActions : IServerConnection, IException, IDisposable {
        ServerUri ServerUri {
            get;
        }

        bool Connected {
            get;
        }

        string LoginId {
            get;
        }

        string Version {
            get;
        }

        string TimeZone {
            get;
        }

        string BuildVersion {
            get;
        }

        DateTime BuildDate {
            get;
        }

        bool TestConnection();

        bool HasException {
            get;
        }

        void ClearException();

        ExceptionEventArgs Exception {
            get;
        }

        void Reset();

        void Abort();

        void Disconnect();

        void Connect(ServerUri serverUri);

        void Reconnect(ServerUri serverUri);

        void CancelAsync(Object userState);

        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);

        /// <summary>
        /// Every export except ExportAndTransform takes a format string, and all four take a range
        /// string.
        /// </summary>
        string ExportUrisForCriteria(string format, ModelSearchCriteria criteria, string range);

        /// <summary>
        /// ExportAndTransform takes a transform uri in place of a format.
        /// </summary>
        string ExportAndTransform(string transformUri, StringCollection uris, string range);

        string ExportUris(string format, StringCollection uris, string range);

        string ExportUri(string format, string uri, string range);

        /// <summary>
        /// filenames and contents are two separate StringCollections. Nothing in the signature
        /// checks that they have the same count or order.
        /// </summary>
        string ImportFilesContent(string format, StringCollection filenames, StringCollection contents);

        string ImportFileContent(string format, string filename, string content);

        string ImportFiles(string format, StringCollection filenames);

        string ImportFile(string format, string filename);

        /// <summary>
        /// Each TransformAndImport call takes the same arguments as its matching Import call, with
        /// the transformer uri placed first.
        /// </summary>
        string TransformAndImportFilesContent(string transformerUri, string format, StringCollection filenames, StringCollection contents);

        string TransformAndImportFileContent(string transformerUri, string format, string filename, string content);

        string TransformAndImportFiles(string transformerUri, string format, StringCollection filenames);

        string TransformAndImportFile(string transformerUri, string format, string filename);
    }
}
