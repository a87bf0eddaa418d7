/*
 * An abstract Identity scope whose system-scope and identity lookups return null for any
 * principal, and whose toString returns null.
 */
using System;

namespace java.security
{
    public abstract class IdentityScope : Identity
    {
        public java.lang.String toString()
        {
            return null;
        }
        public static IdentityScope getSystemScope()
        {
            return null;
        }
        public Identity getIdentity(Principal p1)
        {
            return null;
        }
        protected IdentityScope()
        {
        }
    }
}
