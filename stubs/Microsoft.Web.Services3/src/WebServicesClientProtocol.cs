// Stand-in for Microsoft.Web.Services3 (WSE 3.0), which can't be had. The client protocol rests on
// System.Web.Services' SoapHttpClientProtocol, so calls really go over HTTP; before a request is
// sent, the output filters of the policy set with SetPolicy get the SOAP envelope (WS-Security
// header with the tokens). Responses are read as they come. Only the members the parts call.
using System;
using System.Net;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;

namespace Microsoft.Web.Services3
{
    /// <summary>
    /// A SOAP client proxy whose outgoing envelopes pass through the client output filters of its policy.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private Policy _Policy;

        public void SetPolicy(Policy policy)
        {
            _Policy = policy;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            return new SoapWebRequest(base.GetWebRequest(uri), ProcessOutputMessage);
        }

        /// <summary>
        /// Runs the client output filter of each assertion of the policy, in order, on the envelope.
        /// </summary>
        internal void ProcessOutputMessage(SoapEnvelope envelope)
        {
            if (_Policy == null)
                return;
            var context = new FilterCreationContext();
            foreach (PolicyAssertion assertion in _Policy.Assertions)
            {
                SoapFilter filter = assertion.CreateClientOutputFilter(context);
                if (filter == null)
                    continue;
                try
                {
                    if (filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
                        break;
                }
                finally
                {
                    (filter as IDisposable)?.Dispose();
                }
            }
        }
    }
}
