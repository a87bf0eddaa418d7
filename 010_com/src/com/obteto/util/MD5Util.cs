/*
 * Static helpers for an MD5 hex digest of text and for hex text of a byte array. Both return null
 * for any input.
 */
using com.obteto.util;
using java.lang;

namespace com.obteto.util
{
    public class MD5Util
    {
        public MD5Util()
        {}
        public static java.lang.String md5Hex(java.lang.String text)
        {
            return null;
        }
        public static java.lang.String hex(byte[] bytes)
        {
            return null;
        }
    }
}
