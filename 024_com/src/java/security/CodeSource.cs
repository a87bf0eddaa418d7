/*
 * A serializable code source that equals any object and implies any other source, null included;
 * hashCode is 1, while toString and getCodeSigners return null.
 */
using System;
using System.Security.Policy;

namespace java.security
{
    public class CodeSource : java.io.Serializable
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
        public bool implies(CodeSource p1)
        {
            return Convert.ToBoolean(1);
        }
        public CodeSigner[] getCodeSigners()
        {
            return null;
        }
    }
}
