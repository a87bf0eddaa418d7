/*
 * Describes one collation pattern entry. equals is true for any argument, hashCode is 1, toString
 * is null, and both append methods leave the buffer unchanged.
 */
using System;

namespace java.text
{
    public class PatternEntry
    {
        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return null; }
        public int hashCode() { return 1; }
        public void appendQuotedChars(java.lang.StringBuffer p1) { }
        public void appendQuotedExtension(java.lang.StringBuffer p1) { }
    }
}
