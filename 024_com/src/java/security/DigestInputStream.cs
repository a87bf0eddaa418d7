using System;
using java.io;

namespace java.security
{
    /// <summary>
    /// The constructor keeps neither stream nor digest, so there is nothing to read: reads report end
    /// of stream (-1) and update no digest.
    /// </summary>
    public class DigestInputStream:FilterInputStream
    {
        public DigestInputStream(InputStream p1, MessageDigest p2)
        {
        }
        public java.lang.String toString()
        {
            return null;
        }
        public int read()
        {
            return -1;
        }
        public int read(byte[] p1, int p2, int p3)
        {
            return -1;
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
    }
}
