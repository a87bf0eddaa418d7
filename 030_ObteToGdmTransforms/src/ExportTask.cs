using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using static ObteTo.Gdm.Core.CoreExtensions;
using static ObteTo.Gdm.Core.Strings;
using static ObteTo.Gdm.Base.BaseExtensions;
using static ObteTo.Gdm.Base.BaseGlobals;

namespace ObteTo.Gdm.Transforms
{
    public class ExportTask : ImportExportTask
    {
        #region Properties
        private string _OutputFile;
        [XmlElement(IsNullable = true)]
        public string OutputFile { get => _OutputFile; set => _OutputFile = value; }
        [XmlIgnore]
        public bool HasOutputFile => !string.IsNullOrEmpty(Trim(_OutputFile));
        #endregion
        #region save/load
        public override string ToXml() => ConvertToXml(this);
        /// <summary>
        /// Deserializes into a temporary instance and copies its fields into this one, so existing
        /// references to this task stay valid.
        /// </summary>
        public override void FromXml(string xml) => CopyFrom(ConvertFromXml<ExportTask>(xml));
        public override string ToJson() => ConvertToJson(this);
        public override void FromJson(string json) => CopyFrom(ConvertFromJson<ExportTask>(json));
        #endregion
        #region clone, copy
        public ExportTask Clone()
        {
            var task = new ExportTask();
            CopyTo(task);
            return task;
        }
        public void CopyFrom(ExportTask task)
        {
            base.CopyFrom(task);
            _OutputFile = task.OutputFile;
        }
        /// <summary>
        /// Delegates to the target's CopyFrom, so copying in either direction goes through one code
        /// path.
        /// </summary>
        public void CopyTo(ExportTask task) => task.CopyFrom(this);
        #endregion
        #region export merge
        internal bool MergeXml(string xml)
        {
            ClearException();
            // The target document is created on the first merge for the task's Format, so later
            // merges add to that same document.
            if (!HasXmlDocument) XmlDocument = TransformHandler.GetNewXmlDoc(Format);
            try
            {
                var doc = new XmlDocument(); doc.LoadXml(xml); doc.RemoveHeaders();
                if (doc.ChildNodes.Count > 0)
                {
                    var xn = XmlDocument.ImportNode(doc.ChildNodes[0], true);
                    var xh = xn.SelectSingleNode("header");
                    // A header that arrives alongside other content moves to the target root only
                    // if the root has none yet; otherwise it is dropped. PrependChild moves the
                    // node, which also takes it out of xn. A fragment holding only a header keeps
                    // it and passes it on to the handlers.
                    if (xh != null && xn.ChildNodes.Count > 1)
                    {
                        if (XmlDocument.ChildNodes[0].SelectSingleNode("header") == null)
                            XmlDocument.ChildNodes[0].PrependChild(xh);
                        else xn.RemoveChild(xh);
                    }
                    // Only handlers for the task's format that report items in the fragment merge
                    // them, each into the shared document.
                    if (xn.HasChildNodes)
                        foreach (var ie in ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasItems(xn)))
                            ie.Merge(XmlDocument, xn);
                    // The file is rewritten after every successful merge. False comes back when
                    // the fragment has no root node or an error was caught.
                    XmlDocument.Save(OutputFile);
                    return true;
                }
            }
            catch (System.Exception e)
            {
                Logger.Add(e, "ExportTask.MergeXml");
                Exception = new ExceptionEventArgs(e);
            }
            return false;
        }
        #endregion
        #region Export Data   
        // must export only requested single or multiple appsettings incl applicable dependencies for task
        internal string ExportAppSetting(string uri) => ExportAppSettings(new[] { uri });
        /// <summary>
        /// Each handler receives only the subset of uris it claims through GetUris. The document's
        /// XML is returned even after a caught error, so the output may be partial while Exception
        /// is set.
        /// </summary>
        internal string ExportAppSettings(IEnumerable<string> uris)
        {
            ClearException();
            var uriList = uris.AsArray();
            var xdoc = TransformHandler.GetNewXmlDoc(TransformFormat.GDMXGDAPP);
            var xnode = xdoc.ChildNodes[0];
            try
            {
                foreach (var ie in ImportExportHandler.GetHandlers(TransformFormat.GDMXGDAPP).Where(handler => handler.HasUris(uriList)))
                    ie.Export(xnode, ie.GetUris(uriList));
            }
            catch (System.Exception e)
            {
                Logger.Add(e, "ExportTask.ExportAppSettings");
                Exception = new ExceptionEventArgs(e);
            }
            return xdoc.OuterXml;
        }
        #endregion
        #region Export Data - sqlToData
        internal string GetRange() => Handler.GetRange(this);
        /// <summary>
        /// Without parameters the uri comes back unchanged.
        /// </summary>
        internal string SetParams(string uri) => HasParameters ? Handler.SetParams(this, uri) : uri;
        internal IEnumerable<string> SetParams(IEnumerable<string> uris) => HasParameters ? Handler.SetParams(this, uris) : uris;
        #endregion
        #region criteria
        [XmlIgnore]
        public bool HasCriteria => Uris?.Contains("criteria://*") ?? false;
        /// <summary>
        /// A null criteria leaves the task untouched. When the task has no uris, only the parameter
        /// is stored and HasCriteria stays false.
        /// </summary>
        public void SetCriteria(IReplicable criteria)
        {
            if (criteria == null) return;
            Parameters.SetValue("criteria://*", criteria.ToJson());
            if (HasUris && !Uris.Contains("criteria://*")) Uris.Insert(0, "criteria://*");
        }
        public void ClearCriteria()
        {
            if (HasParameters) Parameters.Remove("criteria://*");
            if (HasUris) Uris.Remove("criteria://*");
        }
        #endregion
        #region Framework Methods
        #region utility
        /// <summary>
        /// A task is valid only with a non-blank output file and at least one uri, on top of the
        /// base rules.
        /// </summary>
        public override bool IsValid => base.IsValid && HasOutputFile && HasUris;
        public override void ResolveFormat()
        {
            ClearException();
            base.ValidateUris();
            if (!HasUris) return;
            try
            {
                // The first format handler whose CanHandle accepts this task wins; if none does,
                // the format becomes None.
                if (!HasFormat) Format = ImportExportFormatHandler.GetHandlers().FirstOrDefault(handler => handler.CanHandle(this))?.Format ?? TransformFormat.None;
                // A format set after the uris were resolved (ExportData's) takes its own handler.
                if (!HasHandler || Handler.Format != Format) Handler = ImportExportFormatHandler.GetHandler(Format);
            }
            catch (System.Exception e)
            {
                Logger.Add(e, "ExportTask.ResolveFormat");
                Exception = new ExceptionEventArgs(e);
            }
        }
        public override void Reset()
        {
            _OutputFile = null;
            base.Reset();
        }
        #endregion
        #region constructors
        public ExportTask() : base() { }
        public ExportTask(string uri) : this(new[] { uri }) { }
        public ExportTask(IEnumerable<string> uris) : this()
        {
            Uris = new Base.StringCollection(uris);
            // Building a task from uris resolves its format and handler straight away.
            ResolveFormat();
        }
        public ExportTask(IEnumerable<string> uris, IReplicable criteria) : this(uris) => SetCriteria(criteria);
        protected internal ExportTask(TransformFormat format, ImportExportFormatHandler handler) : base(format, handler) { }
        #endregion
        #endregion
    }
}
