/*
 * A BaseURI subclass for rule package URIs. Its parameter and id methods are inherited. The string
 * passed to the constructor is ignored, and getUri and getCode return null.
 */
using com.obteto.util;
using com.obteto.intelligence;
using java.lang;

namespace com.obteto.intelligence
{
    public class RulePackageURI : com.obteto.util.BaseURI
    {
        public RulePackageURI(java.lang.String uri)
        {}
        public RulePackageURI()
        {}
        public java.lang.String getUri()
        {
            return null;
        }
        public java.lang.String getCode()
        {
            return null;
        }
    }
}
