using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// Represents a transform handler.
    /// </summary>
    public abstract class TransformHandler : IException
    {
        #region Members

        static TransformManager _Manager = null;

        ExceptionEventArgs _Exception = null;

        int _Index = 0;

        object _Tag = null;

        #endregion

        #region Items
        
        /// <summary>
        /// Represents a transform item.
        /// </summary>        
        public class ItemInfo
        {
            /// <summary>
            /// Gets or sets Name Property.
            /// </summary>            
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets Uri Property.
            /// </summary>            
            public string Uri { get; set; }

            /// <summary>
            /// Gets or sets IconId Property.
            /// </summary>
            public int IconId { get; set; }

            /// <summary>
            /// Gets or sets Items Property.
            /// </summary>            
            public ItemInfo[] Items { get; set; }

            /// <summary>
            /// Gets or sets Tag Property.
            /// </summary>            
            public object Tag { get; set; }

            /// <summary>
            /// Gets a bool value indicating whether the Item Has Items.
            /// </summary>            
            public bool HasItems { get { return Items != null && Items.Length > 0; } }

            /// <summary> 
            /// Creates a new instance of the ItemInfo class.
            /// </summary>
            public ItemInfo(string name, string uri)
                : this(name, uri, 1730)
            {
            }

            /// <summary> 
            /// Creates a new instance of the ItemInfo class.
            /// </summary>
            public ItemInfo(string name, string uri, int iconId)
            {
                Name = name;
                Uri = uri;
                IconId = iconId;
            }

        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets the type of objects that provides the handler.
        /// </summary>
        public abstract Type Type { get; }

        /// <summary>
        /// Determines whether the handler provides the type of objects specified.
        /// </summary>
        public virtual bool CanHandle(Type type)
        {
            return Type == type;
        }

        /// <summary>
        /// Determines whether the handler provides the specified object type.
        /// </summary>
        public virtual bool CanHandle(string type)
        {
            // Either the short or the full type name is accepted. The comparison is ordinal and
            // case-sensitive.
            return string.CompareOrdinal(Type.Name, type) == 0 || string.CompareOrdinal(Type.FullName, type) == 0;
        }

        /// <summary>
        /// Gets the index of the handler.
        /// </summary>
        public int Index { get { return _Index; } internal set { _Index = value; } }

        /// <summary>
        /// Gets or sets Tag Property.
        /// </summary>
        public object Tag { get { return _Tag; } set { _Tag = value; } }

        #endregion

        #region Handler



        /// <summary>
        /// The manager is static, so every handler shares the last one passed in. Each call also
        /// adds the report handlers again, so calling this twice registers duplicates.
        /// </summary>
        internal static void Initialize(TransformManager manager)
        {
            _Manager = manager;

            ReportHandler.AddHandler(new ExceptionReportHandler());
            ReportHandler.AddHandler(new StringReportHandler());
            ReportHandler.AddHandler(new IntegerReportHandler());
            ReportHandler.AddHandler(new DoubleReportHandler());
            ReportHandler.AddHandler(new DateTimeReportHandler());
            ReportHandler.AddHandler(new BooleanReportHandler());
            // The batch book (the explorer's export book of data suppliers) is exported by the
            // server as it stands: no item handler lists or merges its content here.
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.Batch, "Batch", "Data suppliers as a batch book"));
            // The explorer's data views, its user data, transform and aspect views, and its saved
            // folders are exported the same way, as a workbook, an archive and a workspace.
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.Workbook, "Workbook", "Selected data as a workbook"));
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.Archive, "Archive", "Selected items as an archive"));
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.Workspace, "Workspace", "Saved folders as a workspace"));
        }

        /// <summary>
        /// Gets the owning manager.
        /// </summary>
        internal TransformManager Manager { get { return _Manager; } }

        /// <summary>
        /// Gets the associated API actions.
        /// </summary>
        internal GdmBaseActions API { get { return _Manager.API; } }

        /// <summary> 
        /// Applies the transform from  the specified Gdm item URI.
        /// </summary>
        protected string ApplyTransform(string uri, string content)
        {
            ClearException();

            // The error is read from the API after the call returns, so a failure reported by the
            // server replaces the error cleared just before. The cast assumes the API object is a
            // ServiceActions; any other type throws InvalidCastException here.
            if (_Manager != null) { string output = _Manager.API.ApplyTransform(uri, content); Exception = ((ServiceActions)_Manager.API).Exception; return output; }

            // With no manager set through Initialize, the call returns null and leaves this error
            // for callers to check with HasException.
            Exception = new ExceptionEventArgs("Server not initialized"); return null;
        }

        /// <summary> 
        /// Applies the specified transform.
        /// </summary>
        protected string ApplyTransform(Transform transform, string content)
        {
            ClearException();

            if (_Manager != null) { string output = _Manager.API.ApplyTransform(transform, content); Exception = ((ServiceActions)_Manager.API).Exception; return output; }

            Exception = new ExceptionEventArgs("Server not initialized"); return null;
        }

        /// <summary> 
        /// Gets the transform from the specified uri.
        /// </summary>
        protected string GetTransform(string uri)
        {
            ClearException();

            // A null transform from the server gives a null result without throwing. Whether that
            // counts as an error depends on what the API recorded.
            if (_Manager != null) { string output = _Manager.API.GetTransform(uri)?.Content; Exception = ((ServiceActions)_Manager.API).Exception; return output; }

            Exception = new ExceptionEventArgs("Server not initialized"); return null;
        }

        /// <summary>
        /// Resets the handler.
        /// </summary>
        protected internal virtual void Reset()
        {            
            // Only the stored error is cleared. Subclasses that override this should call the base
            // to keep that behaviour.
            _Exception = null;
        }

        /// <summary>
        /// Updates the handler.
        /// </summary>
        protected internal virtual void Update()
        {            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Parses a string into an XmlNode.
        /// </summary>
        public static XmlNode ParseXmlNode(string xml)
        {
			// Any parse failure, including null or empty input, yields null instead of an
			// exception. The node returned still belongs to the private document created here.
			try
			{
                XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
                return doc.DocumentElement;
			} catch
			{
                return null;
			}
        }

        /// <summary>
        /// Parses a string into an XmlDocument.
        /// </summary>
        public static XmlDocument GetNewXmlDoc(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                return doc;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Generates an XmlDocument from the specified node.
        /// </summary>
        public static XmlDocument GetNewXmlDoc(XmlNode node)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // ImportNode copies the node and its subtree into the new document. A null node,
                // or a node type that cannot be a document child, lands in the catch and gives
                // null.
                doc.AppendChild(doc.ImportNode(node, true));
                return doc;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Generates an XslDocument from the specified xslt source.
        /// </summary>
        public static XslCompiledTransform GetNewXslDoc(string xsl)
        {
            // Malformed XML becomes a null node here, and loading a null node fails and returns
            // null instead of an XsltException.
            return GetNewXslDoc(ParseXmlNode(xsl));
        }

        /// <summary>
        /// Generates an XslDocument from the specified node.
        /// </summary>
        public static XslCompiledTransform GetNewXslDoc(XmlNode node)
        {
            try
            {
                XslCompiledTransform doc = new XslCompiledTransform();
                doc.Load(node);
                return doc;
            }
            catch (XsltException)
            {
                throw;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the GDMX transform format of the file at the specified physical location.
        /// </summary>
        public static TransformFormat GetDocumentFormat(string filename)
        {
            // A missing file, unreadable XML or an unknown root tag all give TransformFormat.None
            // here. Only the root element is read, not the whole file.
            if (!File.Exists(filename)) return TransformFormat.None;

            try
            {
                string name = filename;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;

                using (XmlReader reader = XmlReader.Create(name, settings))
                {
                    // MoveToContent skips the declaration, comments and whitespace, so the name
                    // read here is the root element's qualified name, prefix included.
                    reader.MoveToContent();
                    return GetTagFormat(reader.Name);
                }
            }
            catch
            {
            }
            return TransformFormat.None;
        }

        /// <summary>
        /// Generates an empty XmlDocument of the specified format.
        /// </summary>
        public static XmlDocument GetNewXmlDoc(TransformFormat format)
        {
            XmlDocument document = new XmlDocument();
            // The root carries only the gdmx namespace declaration, so the prefixed tag from
            // GetTagName parses. GetDocumentFormat then reads the same tag back, since
            // GetTagFormat compares ignoring case.
            document.LoadXml("<" + GetTagName(format) + " xmlns:gdmx='http://www.vendor.example/GDMX'/>");
            return document;
        }

        /// <summary>
        /// Gets the GDMX transform format of the specified xml document.
        /// </summary>
        public static TransformFormat GetDocumentFormat(XmlDocument document)
        {
            return GetTagFormat(document?.DocumentElement?.Name);
        }

        /// <summary>
        /// Gets the transform format of the specified GDMX tag.
        /// </summary>
        public static TransformFormat GetTagFormat(string tagName)
        {
            // Matches the tag against "gdmx:" plus each enum name, ignoring case. With no match,
            // or a null tag, FirstOrDefault returns default(TransformFormat), the enum's zero
            // value, so callers cannot tell "unknown" from that member.
            return Enum.GetValues(typeof(TransformFormat)).Cast<TransformFormat>()
                .FirstOrDefault((tf) => { return string.Compare(tagName, "gdmx:" + tf.ToString(), StringComparison.OrdinalIgnoreCase) == 0; });
        }

        /// <summary>
        /// Gets the GDMX tag name of the specified transform format.
        /// </summary>
        public static string GetTagName(TransformFormat format)
        {
            // For a name starting with "GDMXGD", the six-character prefix is rewritten as
            // "GdmxGD". A numeric or digit-led suffix is lowercased; any other suffix keeps its
            // case. A value outside the enum falls to the else branch and yields the bare
            // "gdmx:GdmxGD".
            string name = format.ToString();
            if (name.StartsWith("GDMXGD", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(6); // remove the prefix
                if (Information.IsNumeric(name) || name.StartsWithDigit())
                    return "gdmx:GdmxGD" + name.ToLower();
                else
                    return "gdmx:GdmxGD" + name;
            }
            else
            {
                if (Enum.IsDefined(typeof(TransformFormat), format))
                    return "gdmx:" + format.ToString().Replace("GDMXGD", "GdmxGD");
                else
                    return "gdmx:GdmxGD";
            }
        }

        /// <summary>
        /// Gets the reader format of the specified source code.
        /// </summary>
        public static XmlDocumentKind GetDocumentKind(string content)
        {
            if (string.IsNullOrEmpty(content)) return XmlDocumentKind.None;

            try
            {
                StringReader reader2 = new StringReader(content);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                using (XmlReader reader = XmlReader.Create(reader2, settings))
                {
                    reader.MoveToContent();
                    // Matching uses the literal prefixes "xs:" and "xsl:". A schema or stylesheet
                    // written with other prefixes is classed as plain Xml.
                    if (string.Compare(reader.Name, "xs:schema", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Xsd;
                    if (string.Compare(reader.Name, "xsl:stylesheet", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Xslt;
                    if (string.Compare(reader.Name, "html", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Html;
                    // Any other root element counts as Xml. Content that fails to parse returns
                    // None.
                    if (!string.IsNullOrEmpty(reader.Name)) return XmlDocumentKind.Xml;
                }
            }
            catch
            {
            }
            return XmlDocumentKind.None;
        }

        /// <summary>
        /// Gets the reader format of the specified source XmlDocument.
        /// </summary>
        public static XmlDocumentKind GetDocumentKind(XmlDocument document)
        {
            // A document holding only a declaration or comments has child nodes but no
            // DocumentElement, so the lines below would throw.
            if ((document == null) || !document.HasChildNodes) return XmlDocumentKind.None;

            if (string.Compare(document.DocumentElement.Name, "xs:schema", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Xsd;
            if (string.Compare(document.DocumentElement.Name, "xsl:stylesheet", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Xslt;
            if (string.Compare(document.DocumentElement.Name, "html", StringComparison.OrdinalIgnoreCase) == 0) return XmlDocumentKind.Html;

            return XmlDocumentKind.Xml;
        }

        #endregion

        #region IException

        /// <summary>
        /// Clears the Exception.
        /// </summary>
        public void ClearException()
        {
            _Exception = null;
        }

        /// <summary>
        /// Gets a bool value indicating whether the handler has an exception.
        /// </summary>
        public bool HasException { get { return _Exception != null; } }

        /// <summary>
        /// Gets or sets Exception Property.
        /// </summary>
        public ExceptionEventArgs Exception { get { return _Exception; } protected internal set { _Exception = value; } }

        /// <summary>
        /// A plain exception is wrapped in ExceptionEventArgs, and one that already is one is
        /// stored as it stands. Assigning null stores null, because the "is" test fails and the
        /// wrap is given null.
        /// </summary>
        System.Exception IException.Exception { get { return Exception; } set { Exception = value is ExceptionEventArgs ? value as ExceptionEventArgs : new ExceptionEventArgs(value); } }

        #endregion
    }
}
