/*
 * An abstract digest base offering a no-argument constructor and a clone method that returns null.
 */
using System;
using java.io;
using System.Security.Cryptography;
namespace java.security
{
    public abstract class MessageDigestSpi
    {
        public MessageDigestSpi()
        {
        }
        public java.lang.Object clone()
        {
            return null;
        }
    }
}
