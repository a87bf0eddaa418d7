/*
 * An abstract base for key pair generators, with only a no-argument constructor.
 */
using System.Security.Cryptography;
using java.io;

namespace java.security
{
    public abstract class KeyPairGeneratorSpi
    {
        public KeyPairGeneratorSpi()
        {
        }
    }
};
