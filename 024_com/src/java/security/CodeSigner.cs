/*
 * A serializable code signer that equals any object, hashes to 1, and returns null from toString
 * and getTimestamp, so no signing time is available.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace java.security
{
    public class CodeSigner : java.io.Serializable
    {
        public bool equals(java.lang.Object p1)
        {
            return Convert.ToBoolean(1);
        }
        public java.lang.String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public Timestamp getTimestamp()
        {
            return null;
        }
    }
}
