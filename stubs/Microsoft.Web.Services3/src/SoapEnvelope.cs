// Stand-in for Microsoft.Web.Services3 (WSE 3.0): the SOAP envelope as an XML document, and the
// filter base class. Only the members the parts call.
using System.Xml;

namespace Microsoft.Web.Services3
{
    /// <summary>
    /// A SOAP message loaded as an XML document; the namespace is the one of its Envelope element.
    /// </summary>
    public class SoapEnvelope : XmlDocument
    {
        public XmlElement Envelope
        {
            get { return DocumentElement; }
        }

        public XmlElement Body
        {
            get { return Find("Body"); }
        }

        /// <summary>
        /// The Header element; created before the Body when the message has none.
        /// </summary>
        public XmlElement Header
        {
            get
            {
                XmlElement header = Find("Header");
                if (header == null && Envelope != null)
                {
                    header = CreateElement(Envelope.Prefix, "Header", Envelope.NamespaceURI);
                    Envelope.InsertBefore(header, Envelope.FirstChild);
                }
                return header;
            }
        }

        private XmlElement Find(string localName)
        {
            if (Envelope == null)
                return null;
            foreach (XmlNode node in Envelope.ChildNodes)
                if (node is XmlElement element && element.LocalName == localName && element.NamespaceURI == Envelope.NamespaceURI)
                    return element;
            return null;
        }
    }

    public enum SoapFilterResult
    {
        Continue,
        Terminate
    }

    /// <summary>
    /// A step of the message pipeline that can change an envelope before it is sent.
    /// </summary>
    public abstract class SoapFilter
    {
        public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
    }
}
