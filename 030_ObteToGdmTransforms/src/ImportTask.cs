/*
 * Combines one or more XML input files into a single working document and answers URI-based
 * queries against it for an import. The InputFile value is a semicolon-separated list of paths;
 * ResolveFormat detects the task's Format and Handler from those files, and Consolidate then loads
 * each existing file whose detected format matches. Format-specific ImportExportHandler instances
 * do the per-item work: collecting URIs, merging items, copying subsets by URI and merging failed
 * items. Consolidate must fill XmlDocument before GetXmlContent, SetFailedContent or the header
 * copy can use it. Errors are logged and stored in Exception rather than thrown, and most entry
 * points call ClearException first, so Exception reflects only the latest call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using SysStr = System.String;

namespace ObteTo.Gdm.Transforms
{
    public class ImportTask : ImportExportTask
    {
        #region private

        /// <summary>
        /// Semicolon-separated list of input paths, e.g. "a.xml;b.xml"; each reader splits it,
        /// applies Distinct(true) and keeps only paths that exist on disk.
        /// </summary>
        private string _InputFile;
        /// <summary>
        /// Node cloned from the consolidated root, without its children, that collects items
        /// reported as failed; created lazily by SetFailedContent.
        /// </summary>
        private XmlNode _XmlFailed;
        /// <summary>
        /// Root element of the last report loaded by SetReportContent, or null if none was loaded
        /// or parsing failed.
        /// </summary>
        private XmlNode _XmlReport;

        #endregion

        #region public

        [XmlElement(IsNullable=true)]
        public string InputFile
        {
            get { return _InputFile; }
            set { _InputFile = value; }
        }

        [XmlIgnore]
        public bool HasInputFile
        {
            // A null or empty list after Strings.Trim counts as no input, which makes IsValid
            // false and makes the readers skip file work.
            get { return !SysStr.IsNullOrEmpty(Strings.Trim(_InputFile)); }
        }

        #endregion

        #region internal

        internal bool HasReport
        {
            get { return (_XmlReport != null); }
        }

        internal string GetReportContent()
        {
            return (_XmlReport == null) ? null : _XmlReport.OuterXml;
        }

        internal string GetFailedContent()
        {
            return (_XmlFailed == null) ? null : _XmlFailed.OuterXml;
        }

        internal bool HasFailed
        {
            get { return (_XmlFailed != null); }
        }

        #endregion

        #region interface - IBaseSerializer

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this, typeof(ImportTask));
        }

        /// <summary>
        /// Deserialises into a temporary instance and copies it through CopyFrom, so only the base
        /// state and InputFile are restored; the XmlIgnore members are not serialised.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ImportTask>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<ImportTask>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ImportTask>(json));
        }

        #endregion

        #region public

        public ImportTask Clone()
        {
            ImportTask task = new ImportTask();
            CopyTo(ref task);
            return task;
        }

        /// <summary>
        /// Copies base state plus the input file list only; the failed and report nodes are not
        /// copied, so a Clone starts without them.
        /// </summary>
        public void CopyFrom(ImportTask task)
        {
            base.CopyFrom(task);
            _InputFile = task.InputFile;
        }

        public void CopyTo(ref ImportTask task)
        {
            task.CopyFrom(this);
        }

        #endregion

        #region internal

        /// <summary>
        /// Builds XmlDocument by merging matching input files under one new root of the task's
        /// Format. Returns false without touching XmlDocument if Format, URIs or input files are
        /// missing, or if no handler added any child.
        /// </summary>
        internal bool Consolidate()
        {
            ClearException();

            // When no URIs are set yet, they are gathered from the input files first, so every
            // item found in them is a candidate for merging.
            if (!HasUris)
            {
                ReadInputUris();
            }

            if (!HasFormat || !HasUris || !HasInputFile)
            {
                return (false);
            }

            XmlDocument doc = TransformHandler.GetNewXmlDoc(Format);
            XmlNode node = doc.ChildNodes[0];
            XmlNode header = null;

            foreach (string filename in InputFile.Split(';').Distinct(true).Where(File.Exists))
            {
                try
                {
                    XmlDocument d = new XmlDocument();
                    d.Load(filename);
                    d.RemoveHeaders();

                    TransformFormat format = TransformHandler.GetDocumentFormat(d);
                    XmlNode n = doc.ImportNode(d.ChildNodes[0], true);

                    // The header comes from the first file that loads, whatever its format, and is
                    // placed at the front of the root after all merging.
                    if (header == null)
                    {
                        header = n.SelectSingleNode("header");
                    }
                    if (Format != format)
                    {
                        continue;
                    }

                    foreach (
                        ImportExportHandler handler in
                            ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasItems(n)))
                    {
                        // Each handler that finds its items in the file merges them into the
                        // shared root, limited to the task URIs that handler accepts.
                        handler.Consolidate(node, n, handler.GetUris(Uris));
                    }
                }
                catch (Exception ex)
                {
                    // A failing file is logged and recorded in Exception, and the loop moves on,
                    // so Exception holds the last failure while the other files are still merged.
                    Logger.Add(ex, "ImportTask.Consolidate");
                    Exception = new ExceptionEventArgs(ex);
                }
            }

            if (node.ChildNodes.Count == 0)
                return (false);

            if (header != null)
            {
                node.PrependChild(header);
            }
            doc.AppendChild(node);

            XmlDocument = doc;
            return (true);
        }

        /// <summary>
        /// Runs every GDMXGDAPP handler that finds items in the given content. Returns false only
        /// when no document could be built from the content; a handler exception is logged, and
        /// true is still returned.
        /// </summary>
        internal bool ImportAppSettings(SysStr content)
        {
            ClearException();

            XmlDocument doc = TransformHandler.GetNewXmlDoc(content);
            if (doc == null)
            {
                return (false);
            }

            try
            {
                foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(TransformFormat.GDMXGDAPP).Where(handler => handler.HasItems(doc)))
                {
                    handler.Import(doc, new SysStr[0]);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ImportTask.ImportAppSettings");
                Exception = new ExceptionEventArgs(ex);
            }

            return (true);
        }

        internal SysStr GetXmlContent(SysStr uri)
        {
            return (GetXmlContent(new[] { uri }));
        }

        /// <summary>
        /// Builds a new document of the task's Format that holds only the items matching the given
        /// URIs, copied out of XmlDocument, with the consolidated header in front. If a handler
        /// throws, the content gathered up to that point is still returned.
        /// </summary>
        internal SysStr GetXmlContent(IEnumerable<SysStr> uris)
        {
            ClearException();

            XmlDocument doc = TransformHandler.GetNewXmlDoc(Format);
            XmlNode node = doc.ChildNodes[0];

            try
            {
                SysStr[] lst = uris.AsArray();
                foreach (
                    ImportExportHandler handler in
                        ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasUris(lst)))
                {
                    XmlNode n = handler.CopyItems(XmlDocument, handler.GetUris(lst));

                    // When a handler returns a wrapper whose name equals its format's tag
                    // (compared case-insensitively), the wrapper's children are imported one by
                    // one so that no nested root appears; otherwise the node is imported as it is.
                    if (String.Compare(n.Name, TransformHandler.GetTagName(handler.Format), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foreach (XmlNode c in n)
                            node.AppendChild(doc.ImportNode(c, true));
                    }
                    else
                    {
                        node.AppendChild(doc.ImportNode(n, true));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ImportTask.GetXmlContent");
                Exception = new ExceptionEventArgs(ex);
            }

            AddHeaderNode(node);
            return (doc.OuterXml);
        }

        /// <summary>
        /// Copies the header of the consolidated root into the front of the given node; it does
        /// nothing if XmlDocument is missing or empty.
        /// </summary>
        private void AddHeaderNode(XmlNode node)
        {
            if (!HasXmlDocument || !XmlDocument.HasChildNodes)
            {
                return;
            }

            XmlNode header = XmlDocument.ChildNodes[0].SelectSingleNode("header");
            if (header != null)
            {
                // The header belongs to XmlDocument, so it must be imported into the node's own
                // document before it can be inserted.
                node.PrependChild(node.OwnerDocument.ImportNode(header, true));
            }
        }

        /// <summary>
        /// Reads URIs from the document or the files, then replaces them with the handler's root
        /// URIs, with duplicates removed.
        /// </summary>
        internal void ReadRootUris()
        {
            ReadUris();
            Uris = new StringCollection(Handler.GetRootUris(Uris).Distinct());
        }

        /// <summary>
        /// A loaded XmlDocument takes priority over the input files as the source of URIs.
        /// </summary>
        internal void ReadUris()
        {
            if (HasXmlDocument)
            {
                ReadDocumentUris(); return;
            }
            if (HasInputFile)
            {
                ReadInputUris();
            }
        }

        /// <summary>
        /// Replaces Uris with the URIs found in every existing input file of the matching format;
        /// files with no root node or of another format add nothing. If nothing matches, Uris
        /// becomes empty rather than keeping its old value.
        /// </summary>
        internal void ReadInputUris()
        {
            ClearException();

            var lst = new StringCollection();

            if (HasInputFile)
            {
                foreach (SysStr fn in _InputFile.Split(';').Distinct(true).Where(File.Exists))
                {
                    try
                    {
                        XmlDocument d = new XmlDocument();
                        d.Load(fn);
                        d.RemoveHeaders();

                        if (!d.HasChildNodes)
                        {
                            continue;
                        }

                        TransformFormat fmt = TransformHandler.GetDocumentFormat(d);
                        if (Format != fmt)
                        {
                            continue;
                        }

                        XmlNode n = d.ChildNodes[0];
                        foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasItems(n)))
                        {
                            lst.AddRange(handler.GetUris(n));
                        }
                        lst.RemoveDuplicates(true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Add(ex, "ImportTask.ReadInputUris");
                        Exception = new ExceptionEventArgs(ex);
                    }
                }
            }
            Uris = lst;
        }

        /// <summary>
        /// Same collection as ReadInputUris, but taken from the consolidated XmlDocument; a format
        /// mismatch or an empty document leaves Uris empty.
        /// </summary>
        internal void ReadDocumentUris()
        {
            ClearException();

            var lst = new StringCollection();

            if (HasXmlDocument && XmlDocument.HasChildNodes)
            {
                try
                {
                    TransformFormat format = TransformHandler.GetDocumentFormat(XmlDocument);
                    if (Format == format)
                    {
                        XmlNode n = XmlDocument.ChildNodes[0];
                        foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasItems(n)))
                        {
                            lst.AddRange(handler.GetUris(n));
                        }
                        lst.RemoveDuplicates(true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Add(ex, "ImportTask.ReadDocumentUris");
                    Exception = new ExceptionEventArgs(ex);
                }
            }
            Uris = lst;
        }

        internal void SetFailedContent(SysStr uri)
        {
            SetFailedContent(new[] { uri });
        }

        /// <summary>
        /// Adds the items for the given URIs to the failed node. On the first call that node is a
        /// shallow clone of the consolidated root plus a deep copy of its header, so XmlDocument
        /// must already be set.
        /// </summary>
        internal void SetFailedContent(IEnumerable<SysStr> uris)
        {
            ClearException();

            if (_XmlFailed == null)
            {
                _XmlFailed = XmlDocument.FirstChild.CloneNode(false);

                XmlNode node = XmlDocument.FirstChild.SelectSingleNode("header");
                if (node != null)
                {
                    _XmlFailed.PrependChild(node.CloneNode(true));
                }
            }

            try
            {
                SysStr[] lst = uris.AsArray();
                foreach (
                    ImportExportHandler handler in
                        ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasUris(lst)))
                {
                    XmlNode n = handler.CopyItems(XmlDocument, handler.GetUris(lst));

                    // Wrapper handling matches GetXmlContent: children of a format-tag wrapper are
                    // merged individually, so the failed node never gains a nested root.
                    if (String.Compare(n.Name, TransformHandler.GetTagName(handler.Format), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foreach (XmlNode c in n)
                            handler.MergeFailed(c, _XmlFailed);
                    }
                    else
                    {
                        handler.MergeFailed(n, _XmlFailed);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ImportTask.SetFailedContent");
                Exception = new ExceptionEventArgs(ex);
            }
        }

        /// <summary>
        /// Clears any earlier report first, so invalid or null content leaves HasReport false
        /// instead of keeping a stale report.
        /// </summary>
        internal void SetReportContent(SysStr content)
        {
            ClearException();

            _XmlReport = null;

            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(content);
                if (doc.HasChildNodes)
                {
                    _XmlReport = doc.ChildNodes[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ExportTask.SetReportContent");
                Exception = new ExceptionEventArgs(ex);
            }
        }

        /// <summary>
        /// Returns only the file names, without directories, of the listed paths that exist.
        /// </summary>
        internal StringCollection GetInputFilenames()
        {
            var lst = new StringCollection();

            if (!HasInputFile)
            {
                return (lst);
            }

            foreach (string fn in _InputFile.Split(';').Distinct(true).Where(File.Exists))
            {
                lst.Add(Path.GetFileName(fn));
            }

            return (lst);
        }

        /// <summary>
        /// Resolves the format if needed, then rewrites InputFile to hold only existing files whose
        /// detected format equals Format; without a resolvable format, InputFile is left unchanged.
        /// </summary>
        public void ResolveFiles()
        {
            if (!HasFormat)
            {
                ResolveFormat();
            }

            if (!HasFormat)
            {
                return;
            }

            if (HasInputFile)
            {
                InputFile = InputFile.Split(';').Distinct(true).Where(fn => File.Exists(fn) && (TransformHandler.GetDocumentFormat(fn) == Format)).Join(";");
            }
        }

        #region override - ImportExportTask

        [XmlIgnore]
        public override bool IsValid
        {
            get { return (base.IsValid && HasInputFile); }
        }

        /// <summary>
        /// Sets Format only when it is unset, taking the first existing file whose detected format
        /// is not None, and sets Handler only when it is missing. If no file qualifies,
        /// FirstOrDefault yields the default TransformFormat value.
        /// </summary>
        public override void ResolveFormat()
        {
            ClearException();
            base.ValidateUris();

            if (!HasInputFile)
            {
                return;
            }

            try
            {
                if (!HasFormat)
                {
                    Format = _InputFile.Split(';')
                                        .Distinct(true)
                                        .Where(File.Exists)
                                        .Select(TransformHandler.GetDocumentFormat)
                                        .FirstOrDefault(f => f != TransformFormat.None);
                }
                if (!HasHandler)
                {
                    Handler = ImportExportFormatHandler.GetHandler(Format);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ImportTask.ResolveFormat");
                Exception = new ExceptionEventArgs(ex);
            }
        }

        /// <summary>
        /// Clears the failed node and input list before the base reset.
        /// </summary>
        public override void Reset()
        {
            _XmlFailed = null;
            _InputFile = null;

            base.Reset();
        }

        #endregion

        #region constructors

        public ImportTask()
            : base()
        {
        }

        /// <summary>
        /// Resolving right after setting the file gives the new task its Format and Handler at
        /// once, ready for Consolidate.
        /// </summary>
        public ImportTask(SysStr filename)
            : this()
        {
            InputFile = filename;
            ResolveFormat();
        }

        protected internal ImportTask(TransformFormat format, ImportExportFormatHandler handler)
            : base(format, handler)
        {
        }

        #endregion

        #endregion
    }
}
