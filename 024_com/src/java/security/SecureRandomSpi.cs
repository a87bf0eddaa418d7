/*
 * A serializable abstract base for random generators, with only a no-argument constructor.
 */
using System;

namespace java.security
{
    public abstract class SecureRandomSpi : java.io.Serializable
    {
        public SecureRandomSpi()
        {
        }
    }
}
