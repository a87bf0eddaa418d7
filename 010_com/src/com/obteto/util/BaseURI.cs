/*
 * Abstract serializable base for URI types, with an int id and named parameters. setId discards
 * its value, and getId returns 1. isValid and isId return true. Every parameter lookup and
 * toString returns null.
 */
using com.obteto.util;
using java.lang;

namespace com.obteto.util
{
    public abstract class BaseURI : java.io.Serializable
    {
        public BaseURI()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        /// <summary>
        /// Returns 1 whatever setId received.
        /// </summary>
        public int getId()
        {
            return 1;
        }
        /// <summary>
        /// Returns true for any instance, so no URI is rejected by this check.
        /// </summary>
        public bool isValid()
        {
            return true;
        }
        public void setId(int id)
        {}
        /// <summary>
        /// Returns null rather than a parsed Integer, so unboxing the result to int needs a null
        /// check first.
        /// </summary>
        public java.lang.Integer getParameterAsInteger(java.lang.String name)
        {
            return null;
        }
        public java.lang.String[] getParameterNames()
        {
            return null;
        }
        public java.lang.String getParametersAsString()
        {
            return null;
        }
        public bool isId()
        {
            return true;
        }
        public java.lang.String getParameter(java.lang.String name)
        {
            return null;
        }
        /// <summary>
        /// Returns null even when a defaultValue is passed, so the default is never returned.
        /// </summary>
        public java.lang.String getParameter(java.lang.String name, java.lang.String defaultValue)
        {
            return null;
        }
    }
}
