/*
 * A key pair generator built on KeyPairGeneratorSpi. Each getInstance overload returns null for
 * any algorithm and provider, so a lookup never yields an instance to call on. The initialize
 * calls keep no key size or random source, and generateKeyPair, genKeyPair, getAlgorithm and
 * getProvider return null.
 */
using System;

namespace java.security
{
    public abstract class KeyPairGenerator : KeyPairGeneratorSpi
    {
        public static KeyPairGenerator getInstance(java.lang.String p1)
        {
            return null;
        }
        public static KeyPairGenerator getInstance(java.lang.String p1, java.lang.String p2)
        {
            return null;
        }
        public static KeyPairGenerator getInstance(java.lang.String p1, Provider p2)
        {
            return null;
        }
        public void initialize(int p1, SecureRandom p2)
        {
        }
        public void initialize(int p1)
        {
        }
        public java.lang.String getAlgorithm()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        public KeyPair generateKeyPair()
        {
            return null;
        }
        public KeyPair genKeyPair()
        {
            return null;
        }
        protected KeyPairGenerator()
        {
        }
    }
}
