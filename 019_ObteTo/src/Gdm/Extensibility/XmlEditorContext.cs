/*
 * Keeps one lazily created XML language and one schema resolver per built-in kind, shared by the
 * whole process, plus a default context that uses the plain-XML resolver. It also builds the
 * starting text for a new document of each schema kind and re-indents XML text. Each static getter
 * creates its object on first read and returns that same object afterwards.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Xml;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// What an XML editor validates against: its schema resolver. The shared resolvers of the
    /// built-in kinds (plain XML, XSD, XSLT, XHTML) and the XML language are kept here once.
    /// </summary>
    public class XmlEditorContext : EditorContext
    {
        /// <summary>
        /// Backing fields for the getters below; each stays null until its getter is first read.
        /// </summary>
        private static XmlEditorContext _Default;
        private static XmlSyntaxLanguage _XmlLanguage;
        private static XmlSchemaResolver _XmlResolver, _XsdResolver, _XsltResolver, _XhtmlResolver;

        /// <summary>
        /// The default context holds the same XmlResolver instance the static getter returns, not a
        /// resolver of its own.
        /// </summary>
        public static XmlEditorContext Default => _Default ?? (_Default = new XmlEditorContext { SchemaResolver = XmlResolver });

        public static XmlSyntaxLanguage XmlLanguage => _XmlLanguage ?? (_XmlLanguage = new XmlSyntaxLanguage());

        public static XmlSchemaResolver XmlResolver => _XmlResolver ?? (_XmlResolver = new XmlSchemaResolver());

        public static XmlSchemaResolver XsdResolver => _XsdResolver ?? (_XsdResolver = new XmlSchemaResolver());

        public static XmlSchemaResolver XsltResolver => _XsltResolver ?? (_XsltResolver = new XmlSchemaResolver());

        public static XmlSchemaResolver XhtmlResolver => _XhtmlResolver ?? (_XhtmlResolver = new XmlSchemaResolver());

        /// <summary>
        /// Set per instance; a null value is allowed and shows as HasSchemaResolver false.
        /// </summary>
        public XmlSchemaResolver SchemaResolver { get; set; }

        public bool HasSchemaResolver => SchemaResolver != null;

        /// <summary>The text a new document of the kind starts with.</summary>
        public static string GetDefaultTemplate(SchemaResolverKind schema)
        {
            // Every kind except XHTML starts with this declaration; XHTML starts with a doctype
            // instead. None, Xml and Template fall to the default case and get the declaration
            // alone.
            const string declaration = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n";
            switch (schema)
            {
                case SchemaResolverKind.XmlSchema:
                    return declaration + "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" elementFormDefault=\"qualified\">\r\n</xs:schema>\r\n";
                case SchemaResolverKind.XSLT:
                    return declaration + "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">\r\n  <xsl:template match=\"/\">\r\n  </xsl:template>\r\n</xsl:stylesheet>\r\n";
                case SchemaResolverKind.XHTML:
                    return "<!DOCTYPE html>\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n  <title></title>\r\n</head>\r\n<body>\r\n</body>\r\n</html>\r\n";
                default:
                    return declaration;
            }
        }

        /// <summary>Indents the XML text; text that is no well-formed XML comes back as it was.</summary>
        public static string FormatDocument(string text)
        {
            // Null and empty text come back as given, without parsing.
            if (string.IsNullOrEmpty(text)) return text;
            try
            {
                var document = new XmlDocument();
                document.LoadXml(text);
                var sb = new StringBuilder();
                // A declaration is written only when the input's first node was one, so the output
                // keeps or omits it as the input did.
                var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = document.FirstChild is not XmlDeclaration };
                using (var writer = XmlWriter.Create(sb, settings)) document.Save(writer);
                return sb.ToString();
            }
            catch (XmlException)
            {
                return text;
            }
        }
    }
}
