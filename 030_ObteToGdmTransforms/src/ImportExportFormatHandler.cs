/*
 * Base class for import and export format handlers, plus a static registry that maps each
 * TransformFormat to one handler. The virtual members give do-nothing defaults: no options, a
 * default icon, no parameters, validation that passes, no search, expand or paste support, and URI
 * lists passed through unchanged. Subclasses override only what their format supports. CanHandle
 * matches a task to a handler by requiring task URIs that UriBase.AreGdmxUris accepts for the
 * handler's Format. NewHandler builds a fixed-value handler from plain arguments, and that handler
 * joins the registry only once it is passed to AddHandler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Transforms
{
    public abstract class ImportExportFormatHandler : TransformHandler
    {
        public const string CRITERIA_URI = "criteria://*";
        public const string RANGE_PARAM = "Range";

        /// <summary>
        /// Registry shared by all handlers. It is keyed by format, so at most one handler exists
        /// per format; the capacity of 15 only presizes it.
        /// </summary>
        private static readonly Dictionary<TransformFormat, ImportExportFormatHandler> _Handlers = new Dictionary<TransformFormat, ImportExportFormatHandler>(15);

        #region TransformHandler impl

        public abstract TransformFormat Format { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }
        /// <summary>
        /// Every import/export handler reports the TransformFormat enum as its handled type,
        /// whatever its Format is.
        /// </summary>
        public override Type Type { get { return typeof(TransformFormat); } }

        #endregion TransformHandler impl

        #region Options

        public virtual ImportExportOption Options { get { return ImportExportOption.None; } }

        public virtual Icon Icon { get { return GlobalResources.LoadGlbResIcon(974); } }

        public virtual int IconId { get { return 974; } }

        #endregion Options

        #region Service methods

        public virtual IImportExportActions NewImportExportActions(ServerUri uri)
        {
            return null;
        }

        #endregion Service methods

        #region Export parameters

        /// <summary>
        /// True only when the override returns a non-null, non-empty list; with the base value of
        /// null it is false.
        /// </summary>
        public bool HasExportParameters { get { return ExportParameters != null && ExportParameters.Count > 0; } }

        public virtual PropertyItems ExportParameters { get { return null; } }

        /// <summary>
        /// The base export-parameter hooks are empty, so formats without ExportParameters need not
        /// override them.
        /// </summary>
        public virtual void SetParameters(ExportTask task)
        {
            // no implementation
        }

        public virtual void GetParameters(ExportTask task)
        {
            // no implementation
        }

        /// <summary>
        /// Accepts any task unless a subclass overrides it.
        /// </summary>
        public virtual bool Validate(ExportTask task)
        {
            return true;
        }

        #endregion Export parameters

        #region Import parameters

        public bool HasImportParameters { get { return ImportParameters != null && ImportParameters.Count > 0; } }

        public virtual PropertyItems ImportParameters { get { return null; } }

        public virtual void SetParameters(ImportTask task)
        {
            // no implementation
        }

        public virtual void GetParameters(ImportTask task)
        {
            // no implementation
        }

        public virtual bool Validate(ImportTask task)
        {
            return true;
        }

        #endregion Import parameters

        #region Import and export methods

        /// <summary>
        /// Wraps the single URI in an array for the list overload and returns its first result, or
        /// null when that overload returns nothing.
        /// </summary>
        public string SetParams(ImportExportTask task, string uri)
        {
            return SetParams(task, new string[] { uri }).FirstOrDefault();
        }

        /// <summary>
        /// The base version returns the input sequence itself, unchanged.
        /// </summary>
        public virtual IEnumerable<string> SetParams(ImportExportTask task, IEnumerable<string> uris)
        {
            return uris;
        }

        /// <summary>
        /// Reads the Range parameter. A null Parameters collection gives null through ?., and any
        /// value that RangeUri.IsRangeUri rejects is replaced by RangeUri.GetDefault().
        /// </summary>
        public virtual string GetRange(ImportExportTask task)
        {
            string result = task.Parameters?.GetValue(RANGE_PARAM, true);
            return RangeUri.IsRangeUri(result) ? result : RangeUri.GetDefault();
        }

        #endregion Import and export methods

        #region Search and criteria methods

        public virtual bool HasCriteria { get { return false; } }

        public virtual bool CanSearch { get { return false; } }

        public virtual IEnumerable<ItemInfo> Search()
        {
            return new ItemInfo[0];
        }

        public virtual IEnumerable<string> ExecSearch(ExportTask task)
        {
            return new string[0];
        }

        /// <summary>
        /// Null means the format supplies no export criteria.
        /// </summary>
        public virtual object ExportCriteria(IImportExportActions actions, ExportTask task)
        {
            return null;
        }

        #endregion Search and criteria methods

        #region Activity navigation implementations

        public virtual bool CanExpand { get { return false; } }

        public virtual IEnumerable<ItemInfo> ExpandItems(IEnumerable<string> uris, string uri)
        {
            return new ItemInfo[0];
        }

        public virtual bool ExpandItems(IReadOnlyCollection<ItemInfo> items)
        {
            return false;
        }

        public virtual IEnumerable<ItemInfo> GetItems(IEnumerable<string> uris)
        {
            return new ItemInfo[0];
        }

        /// <summary>
        /// The base version treats every given URI as a root.
        /// </summary>
        public virtual IEnumerable<string> GetRootUris(IEnumerable<string> uris)
        {
            return uris;
        }

        public virtual bool CanRemove { get { return false; } }

        public virtual bool CanPaste { get { return false; } }

        public virtual IEnumerable<ItemInfo> PasteItems(IEnumerable<string> uris, IEnumerable<string> newUris)
        {
            return new ItemInfo[0];
        }

        #endregion Activity navigation implementations

        public virtual bool CanExport { get { return true; } }

        /// <summary>
        /// A task without URIs is never handled; otherwise UriBase.AreGdmxUris decides, using this
        /// handler's Format.
        /// </summary>
        public virtual bool CanHandle(ExportTask task) { return task.HasUris && UriBase.AreGdmxUris(task.Uris, Format); }

        public virtual bool CanImport { get { return true; } }

        public virtual bool CanHandle(ImportTask task) { return task.HasUris && UriBase.AreGdmxUris(task.Uris, Format); }

        #region Static helper methods

        /// <summary>
        /// Export and Import filter the registry by CanExport or CanImport, and any other action
        /// returns every handler. The results keep the Format order of GetHandlers and are
        /// evaluated lazily, so registry changes made before enumeration show up.
        /// </summary>
        internal static IEnumerable<ImportExportFormatHandler> GetHandlers(TaskAction action)
        {
            switch(action)
            {
                case TaskAction.Export:
                    return GetHandlers().Where(p => p.CanExport);
                case TaskAction.Import:
                    return GetHandlers().Where(p => p.CanImport);
            }
            return GetHandlers();
        }

        public static bool HasHandler(TransformFormat format)
        {
            return _Handlers.ContainsKey(format);
        }

        /// <summary>
        /// Returns null rather than throwing for a format that is not registered.
        /// </summary>
        public static ImportExportFormatHandler GetHandler(TransformFormat format)
        {
            if(_Handlers.ContainsKey(format)) return _Handlers[format];
            return null;
        }

        /// <summary>
        /// Sorted by the numeric value of Format, so the order follows the TransformFormat values,
        /// not the order of registration.
        /// </summary>
        public static IEnumerable<ImportExportFormatHandler> GetHandlers()
        {
            return _Handlers.Values.OrderBy(p => p.Format);
        }

        /// <summary>
        /// Null handlers, Format None and values outside the TransformFormat enum are ignored
        /// without notice. Removing first lets a new handler for a format replace the old one
        /// instead of making Dictionary.Add throw on the duplicate key.
        /// </summary>
        public static void AddHandler(ImportExportFormatHandler handler)
        {
            if(handler == null || handler.Format == TransformFormat.None || !Enum.IsDefined(typeof(TransformFormat), handler.Format))
                return;
            _Handlers.Remove(handler.Format);
            _Handlers.Add(handler.Format, handler);
        }

        public static void RemoveHandler(TransformFormat format)
        {
            _Handlers.Remove(format);
        }

        /// <summary>
        /// Calls Update on each registered handler; ResetHandlers does the same with Reset.
        /// </summary>
        public static void UpdateHandlers()
        {
            _Handlers.Values.ForEach(p => p.Update());
        }

        public static void ResetHandlers()
        {
            _Handlers.Values.ForEach(p => p.Reset());
        }

        /// <summary>
        /// The shorter overloads default options to None, and this one also defaults to a null icon
        /// with id 974, so all of them end in the six-argument version.
        /// </summary>
        public static ImportExportFormatHandler NewHandler(TransformFormat format, string name, string description)
        {
            return NewHandler(format, name, description, null, 974, ImportExportOption.None);
        }

        public static ImportExportFormatHandler NewHandler(TransformFormat format, string name, string description, Icon icon, int iconId)
        {
            return NewHandler(format, name, description, icon, iconId, ImportExportOption.None);
        }

        /// <summary>
        /// A null icon is replaced by resource icon 974. The handler comes back unregistered, so
        /// AddHandler must be called before GetHandler can find it.
        /// </summary>
        public static ImportExportFormatHandler NewHandler(TransformFormat format, string name, string description, Icon icon, int iconId, ImportExportOption options)
        {
            return new ImportExportFormatHandlerImpl(format, name, description, icon ?? GlobalResources.LoadGlbResIcon(974), iconId, options);
        }

        /// <summary>
        /// Fixed-value handler: each overridden property returns what the constructor stored, and
        /// all other behaviour comes from the base defaults.
        /// </summary>
        private class ImportExportFormatHandlerImpl : ImportExportFormatHandler
        {
            #region ImportExportFormatHandler impl

            private readonly TransformFormat _Format;
            private readonly ImportExportOption _Options;
            private readonly string _Name;
            private readonly string _Description;
            private readonly Icon _Icon;
            private readonly int _IconId;

            public override TransformFormat Format { get { return this._Format; } }
            public override ImportExportOption Options { get { return this._Options; } }
            public override string Name { get { return this._Name; } }
            public override string Description { get { return this._Description; } }
            public override Icon Icon { get { return this._Icon; } }
            public override int IconId { get { return this._IconId; } }

            public ImportExportFormatHandlerImpl(TransformFormat format, string name, string description, Icon icon, int iconId, ImportExportOption options)
            {
                this._Format = format;
                this._Name = name;
                this._Description = description;
                this._Icon = icon;
                this._IconId = iconId;
                this._Options = options;
            }

            #endregion ImportExportFormatHandler impl
        }

        #endregion Static helper methods
    }
}
