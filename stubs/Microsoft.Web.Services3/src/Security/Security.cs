// Stand-in for Microsoft.Web.Services3.Security (WSE 3.0): the WS-Security header and the filter
// that writes it into outgoing envelopes. Only the members the parts call.
using System.Xml;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Security
{
    /// <summary>
    /// The wsse:Security header of a message: its actor, whether it must be understood, its tokens.
    /// </summary>
    public class Security
    {
        public const string NamespaceUri = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string UtilityNamespaceUri = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        private readonly SecurityTokenCollection _Tokens = new SecurityTokenCollection();

        public string Actor { get; }
        public bool MustUnderstand { get; set; } = true;

        public SecurityTokenCollection Tokens
        {
            get { return _Tokens; }
        }

        public Security(string actor)
        {
            Actor = actor ?? string.Empty;
        }

        /// <summary>
        /// The header element in the SOAP namespace of the envelope, holding the XML of each token.
        /// </summary>
        public XmlElement GetXml(SoapEnvelope envelope)
        {
            XmlElement element = envelope.CreateElement("wsse", "Security", NamespaceUri);
            string soapNs = envelope.Envelope.NamespaceURI;
            if (MustUnderstand)
                SetAttribute(envelope, element, "mustUnderstand", "1");
            if (Actor.Length > 0)
                SetAttribute(envelope, element, soapNs.EndsWith("soap-envelope") ? "role" : "actor", Actor);
            foreach (SecurityToken token in _Tokens)
                element.AppendChild(token.GetXml(envelope));
            return element;
        }

        private static void SetAttribute(SoapEnvelope envelope, XmlElement element, string name, string value)
        {
            XmlAttribute attribute = envelope.CreateAttribute(envelope.Envelope.Prefix, name, envelope.Envelope.NamespaceURI);
            attribute.Value = value;
            element.Attributes.Append(attribute);
        }
    }

    /// <summary>
    /// A filter that lets SecureMessage fill a Security header, then adds the header to the message.
    /// </summary>
    public abstract class SendSecurityFilter : SoapFilter
    {
        private readonly string _Actor;

        protected SendSecurityFilter(string serviceActor, bool isClientSide, string clientActor)
        {
            _Actor = isClientSide ? serviceActor : clientActor;
        }

        public abstract void SecureMessage(SoapEnvelope envelope, Security security);

        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
        {
            var security = new Security(_Actor);
            SecureMessage(envelope, security);
            envelope.Header.AppendChild(security.GetXml(envelope));
            return SoapFilterResult.Continue;
        }
    }
}
