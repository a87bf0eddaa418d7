/*
 * A FilterOutputStream whose writes pass no bytes on and feed no digest. on changes nothing,
 * setMessageDigest keeps nothing and getMessageDigest returns null, so a digest given here is
 * never updated.
 */
using System;
using java.io;

namespace java.security
{
    public class DigestOutputStream :FilterOutputStream
    {
        public java.lang.String toString()
        {
            return null;
        }
        public void write(int p1)
        {
        }
        public void write(byte[] p1, int p2, int p3)
        {
        }
        public MessageDigest getMessageDigest()
        {
            return null;
        }
        public void on(bool p1)
        {
        }
        public void setMessageDigest(MessageDigest p1)
        {
        }
        public DigestOutputStream()
        {
        }
    }
}
