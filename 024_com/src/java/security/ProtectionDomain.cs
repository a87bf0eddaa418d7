/*
 * A protection domain with only a no-argument constructor and no state.
 */
using System.Security.Policy;

namespace java.security
{
    public class ProtectionDomain
    {
        public ProtectionDomain()
        {
        }
    }
}
