/*
 * Pairs a public and a private key, but the constructor keeps neither, so getPublic and getPrivate
 * return null.
 */
using System;
using java.io;
using System.Security.Cryptography;

namespace java.security
{
    public class KeyPair : Serializable
    {
        public KeyPair(PublicKey p1, PrivateKey p2)
        {
        }
        public PrivateKey getPrivate()
        {
            return null;
        }
        public PublicKey getPublic()
        {
            return null;
        }
    }
}
