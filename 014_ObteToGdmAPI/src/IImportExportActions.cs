/*
 * Contract for moving content in and out of a server connection. Imports take file names with
 * their contents and return a string. Exports take one or more URIs, optionally limited by a range
 * string, and return a string. Each call has a TransformFormat form and a string form, except the
 * multi-URI ExportUris, which takes only a string format.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public interface IImportExportActions : IServerConnection {
        string ImportFilesContent(TransformFormat format, IEnumerable<string> filenames, IEnumerable<string> contents);

        string ImportFilesContent(string format, IEnumerable<string> filenames, IEnumerable<string> contents);

        string ImportFileContent(TransformFormat format, string filename, string content);

        string ImportFileContent(string format, string filename, string content);

        string ExportUris(string format, IEnumerable<string> uris);

        /// <summary>
        /// The range string is an extra argument; the two-argument overload leaves it out.
        /// </summary>
        string ExportUris(string format, IEnumerable<string> uris, string range);

        string ExportUri(TransformFormat format, string uri);
        string ExportUri(TransformFormat format, string uri, string range);

        string ExportUri(string format, string uri);
        string ExportUri(string format, string uri, string range);
    }
}
