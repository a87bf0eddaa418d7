/*
 * Abstract root of the formatters. clone, format, parseObject and formatToCharacterIterator all
 * return null whatever the argument.
 */
using System;

namespace java.text
{
    public abstract class Format : java.io.Serializable, java.lang.Cloneable
    {
        public java.lang.Object clone() { return null; }
        public java.lang.String format(java.lang.Object p1) { return null; }
        public java.lang.Object parseObject(java.lang.String p1) { return null; }
        public AttributedCharacterIterator formatToCharacterIterator(java.lang.Object p1) { return null; }
    }
}
