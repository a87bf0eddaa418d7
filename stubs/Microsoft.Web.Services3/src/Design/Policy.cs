// Stand-in for Microsoft.Web.Services3.Design (WSE 3.0): a policy is a list of assertions, each of
// which may create a filter for each side of the exchange. Only the members the parts call.
using System.Collections.Generic;

namespace Microsoft.Web.Services3.Design
{
    public class Policy
    {
        private readonly List<PolicyAssertion> _Assertions = new List<PolicyAssertion>();

        public IList<PolicyAssertion> Assertions
        {
            get { return _Assertions; }
        }

        public Policy()
        {
        }

        public Policy(params PolicyAssertion[] assertions)
        {
            if (assertions != null)
                _Assertions.AddRange(assertions);
        }
    }

    public abstract class PolicyAssertion
    {
        public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);
    }

    /// <summary>
    /// An assertion on message security; the actors name the SOAP role of each side (empty: the
    /// ultimate receiver).
    /// </summary>
    public abstract class SecurityPolicyAssertion : PolicyAssertion
    {
        public string ServiceActor { get; set; } = string.Empty;
        public string ClientActor { get; set; } = string.Empty;
    }

    public class FilterCreationContext
    {
    }
}
