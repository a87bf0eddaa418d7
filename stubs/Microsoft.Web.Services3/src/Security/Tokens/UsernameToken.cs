// Stand-in for Microsoft.Web.Services3.Security.Tokens.UsernameToken (WSE 3.0): the WS-Security
// UsernameToken profile (plain text or SHA-1 digest password, nonce, creation time), plus any extra
// elements. Only the members the parts call.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;
using Microsoft.Web.Services3.Xml;

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendNone = 0,
        SendHashed = 1,
        SendPlainText = 2
    }

    public class UsernameToken : SecurityToken
    {
        public const string TokenTypeUri = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#UsernameToken";
        private const string PasswordTextType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";
        private const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";

        private readonly XmlElementCollection _AnyElements = new XmlElementCollection();

        public string Username { get; }
        public string Password { get; }
        public PasswordOption PasswordOption { get; }
        public byte[] Nonce { get; }
        public DateTime Created { get; }

        /// <summary>
        /// Further elements written inside the token after the standard ones.
        /// </summary>
        public XmlElementCollection AnyElements
        {
            get { return _AnyElements; }
        }

        public UsernameToken(string username, string password, PasswordOption passwordOption)
            : base(TokenTypeUri)
        {
            Username = username ?? string.Empty;
            Password = password;
            PasswordOption = passwordOption;
            Nonce = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(Nonce);
            Created = DateTime.UtcNow;
        }

        public override bool IsCurrent
        {
            get { return true; }
        }

        public override KeyAlgorithm Key
        {
            get { return null; }
        }

        public override bool SupportsDataEncryption
        {
            get { return false; }
        }

        public override bool SupportsDigitalSignature
        {
            get { return false; }
        }

        public override bool Equals(SecurityToken token)
        {
            return token is UsernameToken other && other.GetType() == GetType()
                && other.Username == Username && other.Password == Password;
        }

        public override int GetHashCode()
        {
            return Username.GetHashCode();
        }

        public override XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("wsse", "UsernameToken", Security.NamespaceUri);
            XmlAttribute id = document.CreateAttribute("wsu", "Id", Security.UtilityNamespaceUri);
            id.Value = Id;
            element.Attributes.Append(id);
            AppendText(element, "wsse", "Username", Security.NamespaceUri, Username);
            string created = XmlConvert.ToString(Created, "yyyy-MM-ddTHH:mm:ssZ");
            if (PasswordOption != PasswordOption.SendNone && Password != null)
            {
                bool hashed = PasswordOption == PasswordOption.SendHashed;
                XmlElement password = AppendText(element, "wsse", "Password", Security.NamespaceUri,
                    hashed ? ComputeDigest(created) : Password);
                password.SetAttribute("Type", hashed ? PasswordDigestType : PasswordTextType);
            }
            AppendText(element, "wsse", "Nonce", Security.NamespaceUri, Convert.ToBase64String(Nonce));
            AppendText(element, "wsu", "Created", Security.UtilityNamespaceUri, created);
            foreach (XmlElement any in _AnyElements)
                element.AppendChild(any.OwnerDocument == document ? any.CloneNode(true) : document.ImportNode(any, true));
            return element;
        }

        /// <summary>
        /// Reading a token back from XML always throws in this stub, unlike WSE, whose
        /// UsernameToken loads the username, password, nonce and creation time from such an
        /// element, so a received token can't be rebuilt here.
        /// </summary>
        public override void LoadXml(XmlElement element)
        {
            throw new NotSupportedException("The stand-in does not read tokens from XML.");
        }

        /// <summary>
        /// Base64 of SHA-1 over nonce, creation time and password, as the profile says.
        /// </summary>
        private string ComputeDigest(string created)
        {
            byte[] text = Encoding.UTF8.GetBytes(created + Password);
            byte[] data = new byte[Nonce.Length + text.Length];
            Buffer.BlockCopy(Nonce, 0, data, 0, Nonce.Length);
            Buffer.BlockCopy(text, 0, data, Nonce.Length, text.Length);
            using (var sha1 = SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(data));
        }

        private static XmlElement AppendText(XmlElement parent, string prefix, string name, string ns, string text)
        {
            XmlElement child = parent.OwnerDocument.CreateElement(prefix, name, ns);
            child.InnerText = text;
            parent.AppendChild(child);
            return child;
        }
    }
}
