// Stand-in for Microsoft.Web.Services3.Security.Tokens.KerberosToken (WSE 3.0). A Kerberos ticket
// needs the Windows security provider, which is not here: the token is made with its target, but
// asking for its XML fails. Only the members the parts call.
using System;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum ImpersonationLevel
    {
        Impersonation = 0,
        Identification = 1,
        Delegation = 2
    }

    public class KerberosToken : SecurityToken
    {
        public const string TokenTypeUri = "http://docs.oasis-open.org/wss/oasis-wss-kerberos-token-profile-1.1#GSS_Kerberosv5_AP_REQ";

        public string TargetPrincipal { get; }
        public ImpersonationLevel ImpersonationLevel { get; }

        public KerberosToken(string targetPrincipal, ImpersonationLevel impersonationLevel)
            : base(TokenTypeUri)
        {
            TargetPrincipal = targetPrincipal;
            ImpersonationLevel = impersonationLevel;
        }

        /// <summary>
        /// The target is the host service principal of the machine in the domain.
        /// </summary>
        public KerberosToken(string machineName, string domain, ImpersonationLevel impersonationLevel)
            : this("host/" + machineName + "@" + domain, impersonationLevel)
        {
        }

        /// <summary>
        /// The name of the client in the ticket; there is no ticket here.
        /// </summary>
        public string ClientPrincipal
        {
            get { throw new NotSupportedException("Kerberos tickets are not available in the WSE stand-in."); }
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
            return token is KerberosToken other && other.TargetPrincipal == TargetPrincipal;
        }

        public override int GetHashCode()
        {
            return TargetPrincipal == null ? 0 : TargetPrincipal.GetHashCode();
        }

        public override XmlElement GetXml(XmlDocument document)
        {
            throw new NotSupportedException("Kerberos tickets are not available in the WSE stand-in; use a username token.");
        }

        public override void LoadXml(XmlElement element)
        {
            throw new NotSupportedException("The stand-in does not read tokens from XML.");
        }
    }
}
