/*
 * A serializable policy with an id and a URI; the constructors and setters keep nothing, so getId
 * returns 1 and getUri returns null.
 */
using System;

namespace com.obteto.security
{
    public class Policy : java.io.Serializable
    {
        public Policy()
        {
        }
        public Policy(java.lang.String p1)
        {
        }
        public int getId()
        {
            return 1;
        }
        public void setId(int p1)
        {
        }
        public java.lang.String getUri()
        {
            return null;
        }
        public void setUri(java.lang.String p1)
        {
        }

    }
}
