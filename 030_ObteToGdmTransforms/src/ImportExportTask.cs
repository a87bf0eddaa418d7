using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// ImportExportTask: base class for tasks that import or export documents in XML or JSON format.
    /// </summary>
    [Serializable]
    public abstract class ImportExportTask : TransformTask
    {
        #region members
        private System.Xml.XmlDocument _XmlDoc;
        private dynamic _JsonDoc;
        private TransformFormat _Format;
        private ImportExportFormatHandler _Handler;
        private ServerUri _Server;
        private TaskOption _Options;
        private StringCollection _Uris;
        #endregion

        #region overrides 
        /// <summary>
        /// Serialize the task to xml text
        /// </summary>
        /// <returns>an XML string</returns>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Create a task instance from xml text.
        /// </summary>
        /// <param name="xml">the source xml text</param>
        public override void FromXml(string xml)
        {
            // The text is deserialized into a temporary task and then copied into this instance.
            // This object is filled in place rather than being replaced.
            CopyFrom(BaseGlobals.ConvertFromXml<ImportExportTask>(xml));
        }

        /// <summary>
        /// Serialize the task to a json text
        /// </summary>
        /// <returns>a json string</returns>
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Create a task instance from json text.
        /// </summary>
        /// <param name="xml">the source json text</param>
        public override void FromJson(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ImportExportTask>(xml));
        }

        /// <summary>
        /// Copies properties from the specified task
        /// </summary>
        /// <param name="task">the source task</param>
        public virtual void CopyFrom(ImportExportTask task)
        {
            base.CopyFrom(task);
            _Format = task.Format;
            _Handler = task.Handler;
            _Options = task.Options;
            _XmlDoc = task.XmlDocument;
            _JsonDoc = task.JsonDocument;

            // The location and the URI list are cloned, so the two tasks do not share them.
            // Format, handler, options and the loaded XML and JSON documents are copied by
            // reference and stay shared. When the source has no server, this task keeps its own.
            if (task.HasServer)
                _Server = task.Server.Clone();

            // HasUris is false for an empty collection as well as a null one. A source with no
            // URIs therefore leaves this task's existing list in place instead of emptying it.
            if (task.HasUris)
                _Uris = task.Uris.Clone();
        }

        /// <summary>
        /// Copies properties to the specified task.
        /// </summary>
        /// <param name="task">the target task</param>
        public virtual void CopyTo(ImportExportTask task)
        {
            // This goes through the target's CopyFrom, so any override in the target's type
            // decides what gets copied.
            task.CopyFrom(this);
        }
        #endregion

        #region task properties
        /// <summary>
        /// The file format.
        /// </summary>
        public TransformFormat Format { get { return _Format; } set { _Format = value; } }

        /// <summary>
        /// Gets if the file format is defined
        /// </summary>
        public bool HasFormat { get { return (int)_Format > 0; } }

        /// <summary>
        /// Gets the format name
        /// </summary>
        public string FormatName { get { return _Handler?.Name; } }

        /// <summary>
        /// Gets or sets the URI strings of the documents in the package
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public StringCollection Uris { get { return _Uris; } set { _Uris = value; } }

        /// <summary>
        /// Gets if there are URIs defined.
        /// </summary>
        public bool HasUris { get { return _Uris != null && _Uris.Count > 0; } }
        #endregion

        #region internal properties
        /// <summary>
        /// Gets or sets the format handler
        /// </summary>
        protected internal ImportExportFormatHandler Handler { get { return _Handler; } set { _Handler = value; } }

        /// <summary>
        /// Gets if the format handler is defined.
        /// </summary>
        protected internal bool HasHandler { get { return _Handler != null; } }

        /// <summary>
        /// Gets or sets the output location.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ServerUri Server { get { return _Server; } set { _Server = value; } }

        /// <summary>
        /// Gets if the location has been assigned
        /// </summary>
        public bool HasServer { get { return _Server != null; } }

        /// <summary>
        /// Gets or sets the output location URI.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ServerUri
        {
            get
            {
                // The getter always emits the encrypted form of the location, so XML or JSON text
                // produced by ToXml or ToJson never carries the plain server URI. The setter below
                // accepts both that encrypted text and a plain URI.
                return _Server == null ? null : CoreGlobals.Encrypt(_Server.Uri);
            }
            set
            {
                // A null value leaves the current location untouched rather than clearing it. Use
                // Reset or the Server property to remove a location.
                if (value == null)
                    return;

                // Plain URIs are recognised first, so decryption is only tried on text that is not
                // already a URI. If decryption or construction throws, the exception is swallowed
                // and _Server keeps whatever value it had before.
                if (UriBase.IsUri(value))
                    _Server = new ServerUri(value);
                else
                {
                    try
                    {
                        _Server = new ServerUri(CoreGlobals.Decrypt(value));
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region task options
        /// <summary>
        /// Gets or sets the options of the task.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TaskOption Options { get { return _Options; } set { _Options = value; } }

        /// <summary>
        /// Gets or sets if the task is run without showing any UI
        /// </summary>
        public bool NoUI { get { return _Options.HasFlag(TaskOption.NoUI); } set { _Options = value ? _Options |= TaskOption.NoUI : _Options &= ~TaskOption.NoUI; } }

        /// <summary>
        /// Gets or sets if all line details are to be logged
        /// </summary>
        public bool ShowDetails { get { return _Options.HasFlag(TaskOption.ShowDetails); } set { _Options = value ? _Options |= TaskOption.ShowDetails : _Options &= ~TaskOption.ShowDetails; } }

        /// <summary>
        /// Gets or sets if any errors during process execution are to be ignored
        /// </summary>
        public bool IgnoreErrors { get { return _Options.HasFlag(TaskOption.IgnoreErrors); } set { _Options = value ? _Options |= TaskOption.IgnoreErrors : _Options &= ~TaskOption.IgnoreErrors; } }

        /// <summary>
        /// Gets or sets if the task should continue after XML serialization errors
        /// </summary>
        public bool SkipXmlErrors { get { return _Options.HasFlag(TaskOption.SkipXmlErrors); } set { _Options = value ? _Options |= TaskOption.SkipXmlErrors : _Options &= ~TaskOption.SkipXmlErrors; } }

        /// <summary>
        /// Gets or sets if the task runs interactively
        /// </summary>
        public bool Interactive { get { return _Options.HasFlag(TaskOption.Interactive); } set { _Options = value ? _Options |= TaskOption.Interactive : _Options &= ~TaskOption.Interactive; } }

        /// <summary>
        /// Gets or sets if existing data is to be overridden
        /// </summary>
        public bool Override { get { return _Options.HasFlag(TaskOption.Override); } set { _Options = value ? _Options |= TaskOption.Override : _Options &= ~TaskOption.Override; } }
        #endregion

        #region internal members
        /// <summary>
        /// This is null when no XML document is loaded.
        /// </summary>
        internal string XmlContent => _XmlDoc?.OuterXml;
        internal bool HasXmlDocument => _XmlDoc != null;
        internal System.Xml.XmlDocument XmlDocument { get { return _XmlDoc; } set { _XmlDoc = value; } }

        /// <summary>
        /// This is null when no JSON document is loaded.
        /// </summary>
        internal string JsonContent => _JsonDoc?.ToString(0);
        /// <summary>
        /// This relies on BaseGlobals.IsJsonObject rather than a null test. A non-null value that
        /// is not a JSON object still counts as having no document.
        /// </summary>
        internal bool HasJsonDocument => BaseGlobals.IsJsonObject(_JsonDoc);
        internal dynamic JsonDocument { get { return _JsonDoc; } set { _JsonDoc = value; } }
        #endregion

        #region public members
        /// <summary>
        /// Determines if the task is ready to be executed,
        /// Options: Format, Handler, Location.
        /// </summary>
        public override bool IsValid => HasFormat && HasHandler && HasServer;

        /// <summary>
        /// Tries to figure out the actual file format.
        /// </summary>
        public virtual void ResolveFormat()
        {
            ClearException();
            // Any stored exception is cleared before the URIs are checked, so a later failure is
            // not confused with an earlier one.
            ValidateUris();

        }

        /// <summary>
        /// Filters out any duplicate or invalid URI strings.
        /// </summary>
        public virtual void ValidateUris()
        {
            // A null or empty list is left as is. Otherwise a new collection replaces the old one,
            // so code still holding the previous list does not see it filtered.
            if (HasUris)
                Uris = new StringCollection(UriBase.ValidateUris(Uris));
        }

        /// <summary>
        /// Clears all contents
        /// </summary>
        public override void Reset()
        {
            // The local fields are cleared first, and then the base class clears its own state.
            _XmlDoc = null;
            _JsonDoc = null;
            // The default enum value is zero, so HasFormat becomes false and IsValid fails until a
            // format is set again.
            _Format = default(TransformFormat);
            _Options = TaskOption.None;
            _Handler = null;
            _Server = null;
            _Uris = null;
            base.Reset();
        }
        #endregion

        #region construction
        /// <summary>
        /// This parameterless constructor is what the XML serializer uses when it rebuilds a task
        /// from text.
        /// </summary>
        protected ImportExportTask()
        { }

        /// <summary>
        /// Creates a task instance with the specified format and handler.
        /// </summary>
        /// <param name="format">the source format</param>
        /// <param name="handler">the format handler</param>
        protected ImportExportTask(TransformFormat format, ImportExportFormatHandler handler)
        {
            // Only the format and handler are set here. The server stays null, so IsValid remains
            // false until a location is assigned.
            _Format = format;
            _Handler = handler;
        }
        #endregion
    }

    /// <summary>
    /// A file import/export status item.
    /// </summary>
    internal class ImportExportTaskItem
    {
        #region members
        /// <summary>
        /// Each item holds one processed document's id, URI, action, status and any exception.
        /// Nothing here validates the values, so a null URI or exception is kept as given.
        /// </summary>
        private int _Id;
        private string _Uri;
        private TaskAction _Action;
        private string _ActionText;
        private TaskStatus _Status;
        private StringCollection _Uris;
        private System.Exception _Exception;
        private object _Tag;
        #endregion

        #region public
        /// <summary>
        /// Gets or sets the item id
        /// </summary>
        public int Id { get { return _Id; } set { _Id = value; } }

        /// <summary>
        /// Gets or sets the adorned item uri.
        /// </summary>
        public string Uri { get { return _Uri; } set { _Uri = value; } }

        /// <summary>
        /// Gets or sets the process action.
        /// </summary>
        public TaskAction Action { get { return _Action; } set { _Action = value; } }

        /// <summary>
        /// Gets or sets text description of the action.
        /// </summary>
        public string ActionText { get { return _ActionText; } set { _ActionText = value; } }

        /// <summary>
        /// Gets or sets if the task is ready to proceed.
        /// </summary>
        public TaskStatus Status { get { return _Status; } set { _Status = value; } }

        /// <summary>
        /// Gets the status as text.
        /// </summary>
        public string StatusText { get { return _Status.ToString(); } }

        /// <summary>
        /// Gets if the task has URIs
        /// </summary>
        public bool HasUris => _Uris != null && _Uris.Count > 0;

        /// <summary>
        /// Gets or sets the task URIs
        /// </summary>
        public StringCollection Uris { get { return _Uris; } set { _Uris = value; } }

        /// <summary>
        /// Gets if the task aborted unexpectedly.
        /// </summary>
        public bool HasException => _Exception != null;

        /// <summary>
        /// Gets or sets the task exception if encountered.
        /// </summary>
        public Exception Exception { get { return _Exception; } set { _Exception = value; } }

        /// <summary>
        /// Gets or sets the task tag for additional information.
        /// </summary>
        public object Tag { get { return _Tag; } set { _Tag = value; } }
        #endregion

        /// <summary>
        /// Creates an itm instance, given the parameters.
        /// </summary>
        /// <param name="id">the index in the array</param>
        /// <param name="uri">the task uri</param>
        /// <param name="action">the specific action being taken</param>
        /// <param name="actionText">the text description of the action</param>
        /// <param name="status">the status of the task</param>
        public ImportExportTaskItem(int id, string uri, TaskAction action, string actionText, TaskStatus status)
        {
            _Id = id;
            _Uri = uri;
            _Action = action;
            _ActionText = actionText;
            _Status = status;
        }
    }
}
