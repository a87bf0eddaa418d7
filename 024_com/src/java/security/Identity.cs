using System;

namespace java.security
{
    /// <summary>
    /// An identity keeps no state, so equals is true only for this same object, false for null and
    /// any other; hashCode is always 1, which stays consistent with it. The constructors keep
    /// neither name nor scope, so getName returns null.
    /// </summary>
    public abstract class Identity:Principal, java.io.Serializable
    {
        public Identity()
        {
        }
        public Identity(java.lang.String p1, IdentityScope p2)
        {
        }
        public Identity(java.lang.String p1)
        {
        }
        public bool equals(java.lang.Object p1)
        {
            return ReferenceEquals(p1, this);
        }
        public java.lang.String toString(bool p1)
        {
            return null;
        }
        public java.lang.String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public PublicKey getPublicKey()
        {
            return null;
        }
        public java.lang.String getInfo()
        {
            return null;
        }
        public void setInfo(java.lang.String p1)
        {
        }
        /// <summary>
        /// Stores nothing; getPublicKey still returns null.
        /// </summary>
        public void setPublicKey(PublicKey p1)
        {
        }
    }
}
