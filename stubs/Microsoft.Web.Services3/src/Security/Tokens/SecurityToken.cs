// Stand-in for Microsoft.Web.Services3.Security.Tokens (WSE 3.0): the token base class, the token
// collection of a Security header and the key factory. Only the members the parts call.
using System;
using System.Collections.ObjectModel;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;

namespace Microsoft.Web.Services3.Security.Tokens
{
    public abstract class SecurityToken
    {
        public string TokenType { get; }
        public string Id { get; set; } = "SecurityToken-" + Guid.NewGuid().ToString();

        protected SecurityToken(string tokenType)
        {
            TokenType = tokenType;
        }

        public virtual bool IsExpired
        {
            get { return false; }
        }

        public abstract bool IsCurrent { get; }
        public abstract KeyAlgorithm Key { get; }
        public abstract bool SupportsDataEncryption { get; }
        public abstract bool SupportsDigitalSignature { get; }

        public abstract bool Equals(SecurityToken token);
        public abstract override int GetHashCode();

        public override bool Equals(object obj)
        {
            return Equals(obj as SecurityToken);
        }

        /// <summary>
        /// The token as an element of the given document, ready to go into a Security header.
        /// </summary>
        public abstract XmlElement GetXml(XmlDocument document);
        public abstract void LoadXml(XmlElement element);
    }

    public class SecurityTokenCollection : Collection<SecurityToken>
    {
    }

    public static class SecurityTokenManager
    {
        /// <summary>
        /// A new key for a token of the given type: a fresh random symmetric key when a symmetric
        /// algorithm is asked for, else null.
        /// </summary>
        public static KeyAlgorithm CreateTokenKeyAlgorithm(string tokenType, Type algorithmType)
        {
            if (algorithmType != null && algorithmType.IsAssignableFrom(typeof(SymmetricKeyAlgorithm)))
                return new SymmetricKeyAlgorithm();
            return null;
        }
    }
}
