/*
 * A serializable error code with a message pattern, a description pattern and methods that fill
 * them with arguments. Nothing is stored. The constructor and pattern setters discard their input,
 * and every getter and toString returns null.
 */
using com.obteto.util;
using java.util;
using java.lang;

namespace com.obteto.util
{
    public class ErrorCode : java.io.Serializable
    {
        public ErrorCode()
        {}
        /// <summary>
        /// The int code and the pattern are ignored. getCode returns a string, but it is null here.
        /// </summary>
        public ErrorCode(int code, java.lang.String messagePattern)
        {}
        public java.lang.String toString()
        {
            return null;
        }
        /// <summary>
        /// The arguments array is not read, and null is returned instead of a filled message.
        /// </summary>
        public java.lang.String getMessage(java.lang.Object[] arguments)
        {
            return null;
        }
        public java.lang.String getCode()
        {
            return null;
        }
        public java.lang.String getDescription(java.lang.Object[] arguments)
        {
            return null;
        }
        /// <summary>
        /// setDescriptionPattern and setMessagePattern are void and discard the pattern.
        /// </summary>
        public void setDescriptionPattern(java.lang.String pattern)
        {}
        public void setMessagePattern(java.lang.String pattern)
        {}
    }
}
